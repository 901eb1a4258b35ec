/*
 * Provides WinForms ListView helpers and a progress bar wrapper. ListViewUtils installs a
 * ListViewColumnSorter as the list's item sorter; ColumnAdd registers each column's data type
 * under its header text, and Compare looks that type up from the header of the sort column, so
 * both depend on header text staying unique and unchanged. Column widths live in one dictionary
 * keyed by header text or by index string, loaded from and saved as "name\twidth" strings.
 * QUASALIAProgressBar disables the form's controls around a long loop on the UI thread, pumps
 * messages with DoEvents, and exposes mCancelled for the loop to poll.
 */
using System;
using System.Collections.Specialized;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
namespace AlviVex
{
    public class ListViewUtils
    {
        ListView mListView;
        /// <summary>
        /// Shared by the name-keyed and the index-keyed width methods; it keeps widths for columns
        /// not currently shown, so saving writes them back out too.
        /// </summary>
        Dictionary<string, int> mColumnWidthDictionary;
        public ListViewColumnSorter mColumnSorter;
        public ListViewUtils(ListView lv, bool sorting = true)
        {
            mListView = lv;
            mColumnWidthDictionary = new Dictionary<string, int>();
            SetSorting(sorting);
        }
        public void SetSorting(bool sorting)
        {
            if (sorting)
            {
                // Turning sorting on creates a fresh sorter, so data types registered by earlier
                // ColumnAdd calls are not carried over and those columns compare as Alpha.
                mColumnSorter = new ListViewColumnSorter(mListView);
                mListView.ListViewItemSorter = mColumnSorter;
            }
            else
            {
                mColumnSorter = null;
                mListView.ListViewItemSorter = null;
            }
        }
        /// <summary>
        /// With SortOrder.None the call acts like a header click: the same column flips its order,
        /// while a new column starts ascending. For example, column 2 ascending and (2, None) gives
        /// descending; (3, None) then gives column 3 ascending. Any other order forces that column
        /// and order. Does nothing when sorting is off.
        /// </summary>
        public void SortColumn(int colnum, SortOrder sortOrderOverride)
        {
            if(mColumnSorter == null)
                return;
            if (sortOrderOverride == SortOrder.None)
            {
                if (colnum == mColumnSorter.SortColumn)
                {
                    if (mColumnSorter.Order == SortOrder.Ascending)
                    {
                        mColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        mColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    mColumnSorter.SortColumn = colnum;
                    mColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                mColumnSorter.SortColumn = colnum;
                mColumnSorter.Order = sortOrderOverride;
            }
            // Reorders the items using Compare with the column and order just set.
            mListView.Sort();
        }

        /// <summary>
        /// A width loaded earlier by SetColumnWidthsToDefaults wins over defWidth, so loading
        /// widths before adding columns makes them apply; the data type is stored under the header
        /// text.
        /// </summary>
        public void ColumnAdd(string name, int defWidth, LVCS_DataType dataType)
        {
            int colWidth = defWidth;
            if (mColumnWidthDictionary.ContainsKey(name))
                colWidth = mColumnWidthDictionary[name];
            mListView.Columns.Add(name, colWidth);
            if (mColumnSorter != null)
                mColumnSorter.AddColumnDataType(name, dataType);
        }


        //used for loading saved column widths from the last program execution 
        //reading in strings of the form "Column Name\tWidth"
        public void SetColumnWidthsToDefaults(StringCollection strCol)
        {
            if (strCol != null)
            {
                foreach (string s in strCol)
                {
                    // Lines that do not split into exactly two tab-separated parts are skipped, a
                    // width Convert.ToInt32 cannot parse throws and is skipped, and a later line
                    // for the same name overwrites an earlier one: "Size\t80" stores 80,
                    // "Size\tabc" is ignored.
                    string[] sp = s.Split('\t');
                    if (sp.Length == 2)
                    {
                        string key = sp[0].Trim();//Column name
                        try
                        {
                            int val = Convert.ToInt32(sp[1].Trim());//Column width
                            if (mColumnWidthDictionary.ContainsKey(key))
                            {
                                mColumnWidthDictionary[key] = val;
                            }
                            else
                            {
                                mColumnWidthDictionary.Add(key, val);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            // Applied only to columns that already exist; any column without a stored width is
            // reset to 100, not left at its current width.
            foreach (System.Windows.Forms.ColumnHeader colHead in mListView.Columns)
            {
                int colWidth = 100;
                if (mColumnWidthDictionary.ContainsKey(colHead.Text))//Column name will be key
                    colWidth = mColumnWidthDictionary[colHead.Text];
                colHead.Width = colWidth;
            }
        }
        /// <summary>
        /// Current widths overwrite stored ones, and entries for names no longer shown are still
        /// written, so they survive to the next load.
        /// </summary>
        public StringCollection SaveColumnWidths()
        {
            foreach (System.Windows.Forms.ColumnHeader colHead in mListView.Columns)
            {
                string key = colHead.Text;
                if (mColumnWidthDictionary.ContainsKey(key))
                {
                    mColumnWidthDictionary[key] = colHead.Width;
                }
                else
                {
                    mColumnWidthDictionary.Add(key, colHead.Width);//Column name is the key
                }
            }

            StringCollection strColkey = new StringCollection();
            foreach (KeyValuePair<string, int> entry in mColumnWidthDictionary)
            {
                string key = entry.Key;//Column name
                int val = entry.Value;//Column width
                strColkey.Add(string.Format("{0}\t{1}",key, val));//Construct a string of the form "Column Name\tWidth" and save it
            }
            return strColkey;
        }





        /// <summary>
        /// Same line format as the name-keyed version, but keys are column positions "0", "1", …,
        /// so widths follow position rather than header text. It uses the same dictionary as the
        /// name-keyed methods.
        /// </summary>
        public void SetColumnWidthsToDefaultsByIndex(StringCollection strCol)
        {
            if (strCol != null)
            {
                foreach (string s in strCol)
                {
                    string[] sp = s.Split('\t');
                    if (sp.Length == 2)
                    {
                        string key = sp[0].Trim();
                        try
                        {
                            int val = Convert.ToInt32(sp[1].Trim());
                            if (mColumnWidthDictionary.ContainsKey(key))
                            {
                                mColumnWidthDictionary[key] = val;
                            }
                            else
                            {
                                mColumnWidthDictionary.Add(key, val);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            for (int index = 0; index < mListView.Columns.Count; index++)
            {
                System.Windows.Forms.ColumnHeader colHead = mListView.Columns[index];
                string key = string.Format("{0}", index);
                int colWidth = 100;
                if (mColumnWidthDictionary.ContainsKey(key))
                    colWidth = mColumnWidthDictionary[key];
                colHead.Width = colWidth;
            }
        }
        public StringCollection SaveColumnWidthsByIndex()
        {
            for (int index = 0; index < mListView.Columns.Count; index++)
            {
                System.Windows.Forms.ColumnHeader colHead = mListView.Columns[index];
                string key = string.Format("{0}", index);
                if (mColumnWidthDictionary.ContainsKey(key))
                {
                    mColumnWidthDictionary[key] = colHead.Width;
                }
                else
                {
                    mColumnWidthDictionary.Add(key, colHead.Width);
                }
            }

            StringCollection strColkey = new StringCollection();
            foreach (KeyValuePair<string, int> entry in mColumnWidthDictionary)
            {
                string key = entry.Key;
                int val = entry.Value;
                strColkey.Add(string.Format("{0}\t{1}", key, val));
            }
            return strColkey;
        }

        /// <summary>
        /// Returns the index of the first column at or after startColNum whose header text equals
        /// name exactly, with case counting, or -1. For headers Name, Size, Name with name "Name"
        /// and start 1, it returns 2.
        /// </summary>
        public int ColumnNum(string name, int startColNum = 0)
        {
            int colnum = 0;
            foreach (System.Windows.Forms.ColumnHeader ch in mListView.Columns)
            {
                if (colnum >= startColNum)
                {
                    if (ch.Text.Equals(name) == true)
                    {
                        return colnum;
                    }
                }
                colnum++;
            }
            return -1;
        }
        public void CheckAll(bool chk)
        {
            foreach(System.Windows.Forms.ListViewItem item in mListView.Items)
            {
                item.Checked = chk;
            }
        }
    }
    public class ListViewColumnSorter : System.Collections.IComparer
    {
        int mColumnNumber;//The column number to be sorted
        SortOrder mSortOrder;//The sort order
        CaseInsensitiveComparer mComparer;//The object to be used for all comparisons
        ListView mTheListView;
        /// <summary>
        /// Maps header text to a data type; Compare treats a header missing here as Alpha.
        /// </summary>
        Dictionary<string, LVCS_DataType> mDataTypeDictionary;
        //Constructor
        public ListViewColumnSorter(ListView lv)
        {
            mColumnNumber = 0;
            mSortOrder = SortOrder.Ascending;
            mComparer = new CaseInsensitiveComparer();
            mTheListView = lv;
            mDataTypeDictionary = new Dictionary<string, LVCS_DataType>();
        }
        public void AddColumnDataType(string colHeader, LVCS_DataType dt)
        {
            if (mDataTypeDictionary.ContainsKey(colHeader) == false)
            {
                mDataTypeDictionary.Add(colHeader, dt);
            }
            else
            {
                mDataTypeDictionary[colHeader] = dt;
            }
        }

        // This method is inherited from the IComparer interface.
        public int Compare(object o1, object o2)
        {
            //Determine the data type to be used for comparison
            string colHeader = mTheListView.Columns[mColumnNumber].Text;
            // The data type is chosen by the header text of the sort column, so two columns
            // sharing a header also share a type.
            LVCS_DataType dtOverride = LVCS_DataType.Alpha;
            if (mDataTypeDictionary.ContainsKey(colHeader) == true)
                dtOverride = mDataTypeDictionary[colHeader];

            ListViewItem item1 = (ListViewItem)o1;
            ListViewItem item2 = (ListViewItem)o2;

            // Determine the data type to be used for sorting.
            if (dtOverride == LVCS_DataType.Alpha) //use AlphaNumeric (CaseInsensitive)
            {
                // CaseInsensitiveComparer compares the text ignoring case under the current
                // culture; descending just negates the result.
                int result = mComparer.Compare(item1.SubItems[mColumnNumber].Text, item2.SubItems[mColumnNumber].Text);
                if (mSortOrder != SortOrder.Ascending)
                {
                    result = -result;
                }
                return result;
            }
            else if (dtOverride == LVCS_DataType.DateTime)
            {
                try
                {
                    // Both tags must hold a boxed DateTime; a null or other-typed tag throws, and
                    // the pair then counts as equal.
                    DateTime dt1 = (DateTime)item1.SubItems[mColumnNumber].Tag;
                    DateTime dt2 = (DateTime)item2.SubItems[mColumnNumber].Tag;
                    int result = DateTime.Compare(dt1, dt2);
                    if(mSortOrder == SortOrder.Ascending)
                        return result;
                    return -result;
                }
                catch
                {
                    return 0;
                }
            }
            else if(dtOverride == LVCS_DataType.Integer)
            {
                try
                {
                    // Unboxing needs exactly a boxed int, so a tag holding a long throws and the
                    // pair counts as equal.
                    int int1 = (int)item1.SubItems[mColumnNumber].Tag;
                    int int2 = (int)item2.SubItems[mColumnNumber].Tag;
                    if (mSortOrder == SortOrder.Ascending)
                        return int1.CompareTo(int2);
                    return int2.CompareTo(int1);
                }
                catch
                {
                    return 0;
                }
            }
            else if (dtOverride == LVCS_DataType.FileSize)
            {
                try
                {
                    // A null tag counts as 0 bytes, so rows without a size sort together with
                    // empty files; a non-null tag must be a boxed long.
                    long fs1 = 0;
                    long fs2 = 0;
                    if(item1.SubItems[mColumnNumber].Tag != null)
                        fs1 = (long)item1.SubItems[mColumnNumber].Tag;
                    if (item2.SubItems[mColumnNumber].Tag != null)
                        fs2 = (long)item2.SubItems[mColumnNumber].Tag;
                    if(mSortOrder == SortOrder.Ascending)
                        return fs1.CompareTo(fs2);
                    return fs2.CompareTo(fs1);
                }
                catch
                {
                    return 0;
                }
            }
            else//By default, treat the strings as double.
            {
                // Other data types parse the text as a double under the current culture; empty or
                // unparsable text becomes -1, so in ascending order it comes before 0. "12.5"
                // against "" compares 12.5 with -1 and returns 1.
                double d1 = -1;
                double d2 = -1;
                string str1 = item1.SubItems[mColumnNumber].Text.Trim();
                if(str1.Equals("") == false)
                    {
                    try
                    {
                        //handle the case where we stored a double.
                        d1 = Convert.ToDouble(str1);
                    }
                    catch
                    {
                        d1 = -1;
                    }
                }
                string str2 = item2.SubItems[mColumnNumber].Text.Trim();
                if (str2.Equals("") == false)
                {
                    try
                    {
                        //handle the case where we stored a double.
                        d2 = Convert.ToDouble(str2);
                    }
                    catch
                    {
                        d2 = -1;
                    }
                }
                if (mSortOrder == SortOrder.Ascending)
                {
                    return d1.CompareTo(d2);
                }
                return d2.CompareTo(d1);
            }
        }

        // The Order property sets the method for sorting.
        public SortOrder Order
        {
            set
            {
                mSortOrder = value;
            }
            get
            {
                return mSortOrder;
            }
        }


        // The SortColumn property sets the column number to sort.
        public int SortColumn
        {
            // Setting the column does not re-sort. The value must be a valid column index, since
            // Compare uses it to index both Columns and SubItems.
            set
            {
                mColumnNumber = value;
            }
            get
            {
                return mColumnNumber;
            }
        }
    }

    public class QUASALIAProgressBar
    {
        /// <summary>
        /// 1 or 10; progress counts are divided by it so the bar's maximum stays at or below 32000
        /// for large totals.
        /// </summary>
        int mProgressScale;
        /// <summary>
        /// Start clears this and nothing in this class sets it to true; the folder search loops
        /// stop once it is true.
        /// </summary>
        public bool mCancelled;
        long mProgressCount;
        DateTime mDt;
        string mProgressMessage;
        System.Windows.Forms.Cursor mCursor;
        System.Windows.Forms.Form mForm;
        System.Windows.Forms.Control mCancelButton;
        System.Windows.Forms.Label mProgressLabel;
        System.Windows.Forms.ProgressBar mProgressBar;
        public QUASALIAProgressBar(System.Windows.Forms.Form theForm, System.Windows.Forms.ProgressBar progressBar, System.Windows.Forms.Control cancelButton, System.Windows.Forms.Label progressLabel, bool visible)
        {
            mForm = theForm;
            mProgressBar = progressBar;
            mCancelButton = cancelButton;
            mProgressLabel = progressLabel;
            // The visible flag sets only the starting visibility; Start shows all three controls
            // and End hides them again.
            mProgressBar.Visible = visible;
            mCancelButton.Visible = visible;
            mProgressLabel.Visible = visible;
        }

        public void Start(string msg, long progressTotal)
        {
            mProgressMessage = msg;
            mProgressCount = 0;
            mCancelled = false;
            // Totals above 32000 are divided by 10, so 50000 gives a maximum of 5000.
            if (progressTotal > 32000)
            {
                mProgressScale = 10;
            }
            else
                mProgressScale = 1;

            mCursor = System.Windows.Forms.Cursor.Current;
            // Goes only two levels deep: a top-level control with no children is disabled, a
            // container keeps its own state while its direct children are disabled, and deeper
            // controls are left unchanged.
            foreach (System.Windows.Forms.Control c in mForm.Controls)
            {
                if (c.Controls.Count == 0)
                {
                    ProgressEnableControls(c, false);
                }
                else
                {
                    foreach(System.Windows.Forms.Control cc in c.Controls)
                    {
                        ProgressEnableControls(cc, false);
                    }
                }
            }
            mCancelButton.Visible = true;
            mProgressLabel.Visible = true;
            // A total of zero or less keeps the bar's previous Maximum.
            if (progressTotal > 0)
                mProgressBar.Maximum = Convert.ToInt32(progressTotal / mProgressScale);
            mProgressBar.Step = 1;
            mProgressBar.Value = 0;
            mProgressBar.Visible = true;
            mProgressBar.Enabled = true;
            mProgressBar.Refresh();

            mCancelled = false;
            // Lets the form repaint and handle pending input before the long loop begins.
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// A control whose Tag equals "ProgressControl" gets the opposite state, so it stays
        /// enabled while the others are disabled and the reverse.
        /// </summary>
        public void ProgressEnableControls(System.Windows.Forms.Control c, bool enable)
        {
            if (c.Tag != null && c.Tag.Equals("ProgressControl"))
                c.Enabled = !enable;
            else
                c.Enabled = enable;
        }
        public void End()
        {
            // Fills the bar, then enables every top-level control and its direct children whatever
            // their state was before Start, tagged controls included.
            mProgressBar.Value = mProgressBar.Maximum;
            foreach (System.Windows.Forms.Control c in mForm.Controls)
            {
                c.Enabled = true;
                foreach(System.Windows.Forms.Control cc in c.Controls)
                {
                    cc.Enabled = true;
                }
            }
            mProgressBar.Visible = false;
            mCancelButton.Visible = false;
            mProgressLabel.Visible = false;
        }
        /// <summary>
        /// Counts are turned into bar units by integer division: with scale 10, a count of 25 gives
        /// prog 2 and a label like "Scanning Files: 2 / 5000".
        /// </summary>
        public void Update(int inc = 1)
        {
            mProgressCount += inc;
            int prog = Convert.ToInt32(mProgressCount / mProgressScale);
            DateTime dt = DateTime.Now;
            // The bar is redrawn at most every 100 milliseconds. mDt starts at its default value,
            // so the first update always redraws.
            if (((DateTime.Now) - mDt).TotalMilliseconds >= 100 && prog != 0)
            {
                mProgressLabel.Text = string.Format("{0}: {1} / {2}", mProgressMessage, prog, mProgressBar.Maximum);
                // ProgressBar.Value rejects anything above Maximum, so larger values are not
                // written and the bar stays where it was.
                if (prog <= mProgressBar.Maximum)
                    mProgressBar.Value = prog;
                // Stepping Value up one and back down leaves it at prog. The guard keeps Value + 1
                // within Maximum: prog is at most the count, and the count is below Maximum here.
                if (mProgressCount < mProgressBar.Maximum)
                {
                    mProgressBar.Value += 1;
                    mProgressBar.Value -= 1;
                }
                // Pending clicks are processed only on these redraws, so a cancel request is seen
                // at most about every 100 milliseconds.
                System.Windows.Forms.Application.DoEvents();
                // Records the time of this redraw; the next one waits until 100 milliseconds have
                // passed.
                mDt = dt;
            }
        }
    }
}
