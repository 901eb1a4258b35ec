/*
 * Runs a Revit dialog that inspects the shared parameters of either the active project or a
 * checked set of family and template files, lists them with element counts, and lets the user
 * export, copy or delete them. Each inspected document becomes a DocumentInfo cached in
 * mDocumentInfoDictionary under its file name, so filtering, redisplay and the Files list's count
 * column read the cache instead of reopening files. Inspecting one document runs
 * AssociateElementsToParameters, then FindWhatElementsReferenceParameter, then DisplayResults. A
 * file the dialog opens itself is inspected and then closed without saving, after the project
 * document has been made active again. Window size, splitter position, folder, options and column
 * widths are restored in mForm_Load and saved in MainForm_FormClosing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using OfficeOpenXml;

using AlviVex;
using SharedParametersCheck.Properties;

using JR.Utils.GUI.Forms;

using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;



namespace SharedParametersCheck
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The document the form was opened on; its PathName is used to make it active again after
        /// other files are opened, and its file name is the cache key in project mode.
        /// </summary>
        Autodesk.Revit.DB.Document mProjectDoc = null;
        /// <summary>
        /// Used to walk the documents already open in the session and to open and activate files by
        /// path.
        /// </summary>
        Autodesk.Revit.UI.UIApplication mUiApp = null;
		Dictionary<string, SharedParameterInfo> mAllSharedParameterDict = null;
        /// <summary>
        /// Wraps the results list so that columns can be looked up by header text through ColumnNum
        /// and sorted by type.
        /// </summary>
        ListViewUtils mResultsListViewUtils = null;
        /// <summary>
        /// Same wrapper for the files list, which also handles Select All and Clear Selection
        /// through CheckAll.
        /// </summary>
        ListViewUtils mFilesListViewUtils = null;
        /// <summary>
        /// Stays null until the first folder listing; SetFilesLabel treats null as "none listed",
        /// and ListFiles reads its mFileList.
        /// </summary>
        QUASALIAFolderSearch mFolderSearch = null;
        /// <summary>
        /// Built in mForm_Load, not in the constructor; its mCancelled flag is set by the cancel
        /// picture box and checked by the long loops between steps.
        /// </summary>
        QUASALIAProgressBar mProgressBarUtils = null;
        /// <summary>
        /// Keyed by file name only (no folder), so once a name has an entry, a later file with the
        /// same name is not inspected again and ListFiles shows the cached count for it.
        /// </summary>
        Dictionary<string, DocumentInfo> mDocumentInfoDictionary = null;
        
        const string MSGBOXTITLE = "Shared Parameters Inspector";


        /// <summary>
        /// InitializeComponent must run before the ListViewUtils wrappers are built, because it
        /// creates the list views they wrap.
        /// </summary>
        public MainForm(Autodesk.Revit.DB.Document theDoc, Autodesk.Revit.UI.UIApplication uiapp)
        {
            mProjectDoc = theDoc;
            mUiApp = uiapp;

            InitializeComponent();
            mResultsListViewUtils = new ListViewUtils(mResultsListView, true);
            mFilesListViewUtils = new ListViewUtils(mFilesListView, true);
			
			mAllSharedParameterDict = new Dictionary<string, SharedParameterInfo>();
            mDocumentInfoDictionary = new Dictionary<string, DocumentInfo>();
        }

        /// <summary>
        /// The order of restoring matters: the folder text and the sub-folder and backup options
        /// are restored before the radio buttons are set, because checking the family radio button
        /// lists files at once through its CheckedChanged handler, using those values and
        /// mProgressBarUtils.
        /// </summary>
        private void mForm_Load(object sender, EventArgs e)
        {
            // POSITION WINDOW
            this.Text = this.Text + string.Format(" [{0} {1}]",
           Properties.Resources.Version, Properties.Resources.Date);


            // Width and height come from user settings and are written back in
            // MainForm_FormClosing.
            this.Width = Properties.Settings.Default.Width;
            this.Height = Properties.Settings.Default.Height;

            //Set up tool tips

            mToolTipOptions.SetToolTip(mOptionsGroupBox, "Choose whether to check the Shared Parameters\nin the current project, or a selection\nof Family and/or Template files");
            mToolTipCheckResults.SetToolTip(mCheckButton, "Check the Shared Parameters in the current project");
            mToolTipCurrentProject.SetToolTip(mCurrentProjectRadioButton, "Check the Shared Parameters in the current project");
            mToolTipFiles.SetToolTip(mFamilyFilesRadioButton, "Check the Shared Parameters in a selection of family and template files");
            mToolTipFilter.SetToolTip(mFilterTextBox, "Enter a keyword to filter the Files List by the File Name.\nFor multiple keywords, seperate with a comma.\nFile list will be updated after leaving textbox");
            mToolTipFilter.SetToolTip(mFilesFilterPictureBox, "Enter a keyword to filter the Files List by the File Name.\nFor multiple keywords, seperate with a comma.\nFiles list will be updated after leaving textbox");
            mToolTipFileList.SetToolTip(mFilesLabel, "List of Family and/or Template Files to Check");
            mToolTipFileList.SetToolTip(mFilesListView, "List of Family and/or Template Files to Check");
            mToolTipResultsFilter.SetToolTip(mResultsFilterPictureBox, "Enter a keyword to filter the Results List by the Parameter Name.\nFor multiple keywords, seperate with a comma.\nResults list will be updated after leaving textbox");
            mToolTipResultsFilter.SetToolTip(mResultsFilterTextBox, "Enter a keyword to filter the Results List by the Parameter Name.\nFor multiple keywords, seperate with a comma.\nResults list will be updated after leaving textbox");
            mToolTipCheckResultsList.SetToolTip(mResultsLabel, "Shared Parameter Check Results");
            mToolTipCheckResultsList.SetToolTip(mResultsListView, "Shared Parameter Check Results");
            mToolTipDeleteParameter.SetToolTip(mDeleteParameterPictureBox, "Delete a Shared Parameter");
            mToolTipCopyParameter.SetToolTip(mCopyParameterPictureBox, "Copy a Shared Parameter to the Clipboard so that it\ncan be pasted into a Shared Parameter TXT file");
            mToolTipExcelExport.SetToolTip(mExcelPictureBox, "Export Results to Excel");
            mToolTipOpenFiles.SetToolTip(mOpenFileButton, "Open selected files");
            mToolTipSubFolder.SetToolTip(mSubFolderCheckBox, "Search for files in sub-folders too - careful, this could take a while!");
            mToolTipIgnoreBackups.SetToolTip(mIgnoreBackupFilesCheckBox, "Ignore files such as familyname.0001.rfa");

            // Now centre it in parent window
            this.CenterToParent();

            // The progress helper is created here, before the radio buttons are set, because a
            // file listing started by them calls Start, Update and End on it.
            mProgressBarUtils = new QUASALIAProgressBar(this, mProgressBar, mCancelPictureBox, mCheckModelProgressLabel, false);


            //Get Project or Family Info

            mProjectBased = Properties.Settings.Default.ProjectBased;
            mSubFolderCheckBox.Checked = Properties.Settings.Default.SubFolders;

            // No CheckedChanged handler is attached yet at this point, so restoring the value does
            // not trigger a file listing. The handler is attached as the last step of this method.
            mIgnoreBackupFilesCheckBox.Checked = Settings.Default.IgnoreBackupFiles;


            // Columns are added in code so that each one gets a data type used for sorting. Every
            // later lookup finds a column by this header text, so renaming a header means changing
            // each ColumnNum call as well.
            mFilesListView.Columns.Clear();
            mFilesListViewUtils.ColumnAdd("Name", 200,LVCS_DataType.Alpha);
            mFilesListViewUtils.ColumnAdd("Sub Folder", 200, LVCS_DataType.Alpha);
            mFilesListViewUtils.ColumnAdd("Shared Param Count", 200, LVCS_DataType.Integer);
            mFilesListViewUtils.ColumnAdd("Date", 200, LVCS_DataType.DateTime);
            mFilesListViewUtils.ColumnAdd("Size", 200, LVCS_DataType.FileSize);

            // Saved widths are applied after the defaults above, so a saved value overrides the
            // width given in ColumnAdd.
            mFilesListViewUtils.SetColumnWidthsToDefaults(Settings.Default.FilesColumnWidths);

            // The results columns are also looked up by header text; DisplayResults, the delete
            // and copy handlers and the Excel export all depend on these six names.
            mResultsListView.Columns.Clear();
            mResultsListViewUtils.ColumnAdd("File Name", 200, LVCS_DataType.Alpha);
            mResultsListViewUtils.ColumnAdd("Name", 210, LVCS_DataType.Alpha);
            mResultsListViewUtils.ColumnAdd("Type", 50, LVCS_DataType.Alpha);
            mResultsListViewUtils.ColumnAdd("GUID", 100, LVCS_DataType.Alpha);
            mResultsListViewUtils.ColumnAdd("Element Count", 50, LVCS_DataType.Numeric);
            mResultsListViewUtils.ColumnAdd("On What", 200, LVCS_DataType.Alpha);

            mResultsListViewUtils.SetColumnWidthsToDefaults(Settings.Default.ResultsColumnWidths);

            // Zero means no splitter position has been saved, and the designer value of 231 is
            // kept.
            if (Settings.Default.SplitterDistance > 0)
            {
                // Setting SplitterDistance can throw when the saved value doesn't fit the
                // 150-pixel minimum of each panel at the current height; in that case the value is
                // dropped and the designer value stays.
                try
                {
                    mSplitContainer.SplitterDistance = Settings.Default.SplitterDistance;
                }
                catch { }
            }



            //Load the previous folder name

            mSubFolderCheckBox.Click -= new System.EventHandler(this.mSubFolderCheckBox_Click);

            // A saved folder is restored only if it still exists, so mFolderTextBox stays empty
            // rather than pointing at a missing path.
            if (Directory.Exists(Properties.Settings.Default.Folder))
            {
                mFolderTextBox.Text = Properties.Settings.Default.Folder;
            }

            // The files panel starts disabled; SetupUI enables it only in files mode, and a
            // listing that finds files enables it too.
            mSplitContainer.Panel1.Enabled = false;

            // Setting Checked raises CheckedChanged, which runs SetupUI and, when the family radio
            // button becomes checked, lists the files in the restored folder.
            mCurrentProjectRadioButton.Checked = mProjectBased;
            mFamilyFilesRadioButton.Checked = !mProjectBased;
            // Called explicitly so that the controls are set even when neither radio button's
            // Checked value changed above.
            SetupUI();



            // Reattached after the form state has been restored; the handler was removed above.
            mSubFolderCheckBox.Click += new System.EventHandler(this.mSubFolderCheckBox_Click);

            // Attached here rather than in the designer so that restoring
            // mIgnoreBackupFilesCheckBox.Checked above doesn't start a listing.
            mIgnoreBackupFilesCheckBox.CheckedChanged += new System.EventHandler(this.mIgnoreBackupFilesCheckBox_CheckedChanged);
        }

        /// <summary>
        /// Draws straight onto the control through CreateGraphics instead of the Graphics of a
        /// Paint event, so the line is lost whenever the control repaints and has to be drawn
        /// again. The pen is 3 pixels wide and dark gray, and both the pen and the graphics object
        /// are disposed after one line.
        /// </summary>
        private void AddLine(Control c, Point p1, Point p2)
        {
            Graphics g = c.CreateGraphics();
            Pen p = new Pen(Color.DarkGray, 3);
            g.DrawLine(p, p1, p2);
            p.Dispose();
            g.Dispose();
        }



        /// <summary>
        /// In project mode, the project is inspected only the first time; later clicks find its
        /// file name in the cache and add nothing. In files mode, each checked file is opened if
        /// needed, inspected once, and its count written back into the Files list. In both modes
        /// the results list is added to, not cleared, and then sorted.
        /// </summary>
        void mCheckButton_Click(object sender, EventArgs e)
        {
            if (mCurrentProjectRadioButton.Checked)
            {
                String filename = Path.GetFileName(mProjectDoc.PathName);
                DocumentInfo documentInfo = null;
                if (mDocumentInfoDictionary.ContainsKey(filename) == false)
                {
                    // The null file info marks this entry as the project, and the delete handler
                    // uses that to see that it can't reopen the file.
                    documentInfo = new DocumentInfo(mProjectDoc, null);
                    // The project path passes true so that each stage shows its own progress run;
                    // the files path passes false because a progress run is already counting
                    // files.
                    AssociateElementsToParameters(documentInfo,true);
                    mDocumentInfoDictionary.Add(documentInfo.mFileName, documentInfo);
                    FindWhatElementsReferenceParameter(documentInfo,true);
                    DisplayResults(documentInfo,  true);
                }
            }
            else
            {

                if (mFilesListView.CheckedItems.Count > 0)
                {
                    // A header name that isn't found falls back to column 0, the default passed
                    // in.
                    int fileNameColNum = mFilesListViewUtils.ColumnNum("Name", 0);
                    int paramCountColNum = mFilesListViewUtils.ColumnNum("Shared Param Count", 0);

                    mProgressBarUtils.Start("Checking files", mFilesListView.CheckedItems.Count);

                    foreach (ListViewItem lvi in mFilesListView.CheckedItems)
                    {
                        // Cancel is checked once before each file, so the file being processed is
                        // finished before the loop stops.
                        if (mProgressBarUtils.mCancelled)
                        {
                            break;
                        }

                        // ListFiles put the QUASALIAFileInfo in the Tag of the Name sub-item; the
                        // full path is rebuilt from its directory and file name.
                        QUASALIAFileInfo fileInfo = (QUASALIAFileInfo)lvi.SubItems[fileNameColNum].Tag;
                        String pathName = System.IO.Path.Combine(fileInfo.mFileInfo.DirectoryName, fileInfo.mFileName);
                        Boolean wasOpened = false;
                        Autodesk.Revit.DB.Document theDoc = null;

                      

                        // An open document counts as this file when the file names match, whatever
                        // folder it is in.
                        foreach (Autodesk.Revit.DB.Document doc in mUiApp.Application.Documents)
                        {
                            if (Path.GetFileName(doc.PathName).Equals(fileInfo.mFileName))
                            {
                                wasOpened = true;
                                theDoc = doc;
                                break;
                            }
                        }
                        if (wasOpened == false)
                        {
                            try
                            {
                                // OpenAndActivateDocument makes the file the active document,
                                // which is why the project is activated again before it is closed
                                // below.
                                theDoc = mUiApp.OpenAndActivateDocument(pathName).Document;
                            }
                            catch (System.Exception ex)
                            {
                                JR.Utils.GUI.Forms.FlexibleMessageBox.Show(string.Format("Unable to open file: '{0}'\nException: {1}\nPerhaps saved with a later version of Revit.", pathName, ex.Message),
                         MSGBOXTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                // A file that can't be opened is reported and skipped, and the
                                // loop moves on to the next checked file.
                                continue;
                            }
                            
                        }

                        String filename = Path.GetFileName(theDoc.PathName);
                        DocumentInfo documentInfo = null;
                        if (mDocumentInfoDictionary.ContainsKey(filename) == false)
                        {
                            documentInfo = new DocumentInfo(theDoc, fileInfo);
                            int numParameters = documentInfo.mDocumentSharedParameterDict.Count;
                            // A file with no shared parameters skips the three stages but is still
                            // counted as 0 and cached, so it isn't opened again.
                            if (numParameters > 0)
                            {
                                AssociateElementsToParameters(documentInfo, false);
                                FindWhatElementsReferenceParameter(documentInfo, false);
                                DisplayResults(documentInfo, false);
                            }
                            // The text shows the count, the Tag holds it as an int for sorting by
                            // Integer, and mStatus keeps it on the file info so a later ListFiles
                            // can show it too.
                            lvi.SubItems[paramCountColNum].Text = numParameters.ToString();
                            lvi.SubItems[paramCountColNum].Tag = numParameters;
                            fileInfo.mStatus = numParameters.ToString();

                            mDocumentInfoDictionary.Add(filename, documentInfo);
                        }

                        // Only files this loop opened are closed, and without saving. The project
                        // is made active first so that the document being closed is no longer the
                        // active one.
                        if (wasOpened == false)
                        {
                            mUiApp.OpenAndActivateDocument(mProjectDoc.PathName);

                            theDoc.Close(false);
                        }
                        mProgressBarUtils.Update(1);


                    }
                    mProgressBarUtils.End();
                }
                else
                {
                    MessageBox.Show("First select one or more files that you wish to inspect.",

                        MSGBOXTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }

            // The results are re-sorted with the list's current sorter, because rows from this run
            // were added at the end.
            mResultsListView.Sort();

            SetupUI();
        }

        /// <summary>
        /// Clears and rebuilds the results list from every cached DocumentInfo, in dictionary
        /// order, with progress off. DisplayResults applies the current results filter and leaves
        /// out deleted parameters while it adds rows.
        /// </summary>
        private void DisplayAllResults()
        {
            mResultsListView.Items.Clear();
            foreach (KeyValuePair<String, DocumentInfo> kvPair in mDocumentInfoDictionary)
            {
                DocumentInfo documentInfo = kvPair.Value;
                DisplayResults(documentInfo, false);
            }
        }

        /// <summary>
        /// For each element, each of its shared parameters whose GUID is in the document's
        /// dictionary gets that element added to its mElements. An element with three matching
        /// shared parameters therefore goes into three lists. Cancel, checked only when progress is
        /// on, stops the inner loop at once and the outer loop at the next element.
        /// </summary>
        private void AssociateElementsToParameters(DocumentInfo documentInfo, Boolean progress)
        {
            if (progress)
            {
                mProgressBarUtils.Start("Finding Elements", documentInfo.mAllElements.Count);
            }

            foreach (Element e in documentInfo.mAllElements)
            {
                if (progress && mProgressBarUtils.mCancelled)
                {
                    break;
                }
                foreach (Autodesk.Revit.DB.Parameter parameter in e.Parameters)
                {
                    if (progress && mProgressBarUtils.mCancelled)
                    {
                        break;
                    }
                    if (parameter.IsShared == true)
                    {
                        // The GUID string in its default ToString form is the key, the same form
                        // FindWhatElementsReferenceParameter and DisplayResults use.
                        String guid = parameter.GUID.ToString();
                        if (documentInfo.mDocumentSharedParameterDict.ContainsKey(guid))
                        {
                            documentInfo.mDocumentSharedParameterDict[guid].mElements.Add(e);
                        }
                    }
                }
                if (progress)
                {
                    mProgressBarUtils.Update(1);
                }
            }
            if (progress)
            {
                mProgressBarUtils.End();
            }
        }

        /// <summary>
        /// For each SharedParameterElement in the document whose GUID is in the dictionary, calls
        /// WhatElements on its SharedParameterInfo. Elements that fail IsValidObject, which is the
        /// case for elements deleted after the DocumentInfo was built, are skipped, and
        /// non-shared-parameter elements are skipped by the cast.
        /// </summary>
        private void FindWhatElementsReferenceParameter(DocumentInfo documentInfo, Boolean progress)
        {
            foreach (Autodesk.Revit.DB.Element e in documentInfo.mSharedParameterElements)
            {
                if (e.IsValidObject)
                {

                    var spe = e as SharedParameterElement;
                    if (spe != null)
                    {

                        string guid = spe.GuidValue.ToString();
                        if (documentInfo.mDocumentSharedParameterDict.ContainsKey(guid))
                        {
                            SharedParameterInfo spi = documentInfo.mDocumentSharedParameterDict[guid];
                            if (spi != null)
                            {
                                spi.WhatElements();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one results row for each parameter in the document's dictionary that isn't marked
        /// deleted and matches the results filter. Each row stores its SharedParameterInfo in the
        /// Tag, which the delete handler reads.
        /// </summary>
        private void DisplayResults(DocumentInfo documentInfo,Boolean progress)
        {
            // An empty filter after Trim shows every parameter; otherwise ContainsFilterWord
            // decides.
            String resultsFilter = mResultsFilterTextBox.Text.Trim();

            int fileColNum = mResultsListViewUtils.ColumnNum("File Name", 0);
            int nameColNum = mResultsListViewUtils.ColumnNum("Name", 0);
            int typeColNum = mResultsListViewUtils.ColumnNum("Type", 0);
            int guidColNum = mResultsListViewUtils.ColumnNum("GUID", 0);
            int elementCountColNum = mResultsListViewUtils.ColumnNum("Element Count", 0);
            int whatColNum = mResultsListViewUtils.ColumnNum("On What", 0);

            // One row array is reused for every parameter and reset to empty strings each time, so
            // a column not set below doesn't keep the previous parameter's value.
            String[] row = new String[mResultsListView.Columns.Count];

            if (progress)
            {
                mProgressBarUtils.Start("Building List", documentInfo.mSharedParameterElements.Count);
            }

            foreach (KeyValuePair<String, SharedParameterInfo> kvPair in documentInfo.mDocumentSharedParameterDict)
            {
                String guid = kvPair.Key;
                SharedParameterInfo spi = kvPair.Value;

                // The results filter is applied while rows are built. Changing the filter
                // therefore needs DisplayAllResults to rebuild every row from the cache, which
                // leaves out the parameters deleted since.
                if (!spi.mDeleted && (resultsFilter.Equals("") || ContainsFilterWord(spi.mName, resultsFilter)))
                {
                    ListViewItem lvi = null;

                    for (int i = 0; i < mResultsListView.Columns.Count; i++)
                    {
                        row[i] = "";
                    }

                    row[fileColNum] = documentInfo.mFileName;
                    row[nameColNum] = spi.mName;
                    row[typeColNum] = spi.mParameterType;
                    row[guidColNum] = guid;
                    row[elementCountColNum] = spi.ElementsCount();
                    row[whatColNum] = spi.mOnWhat;

                    lvi = new ListViewItem(row);

                    // The delete handler reads the SharedParameterInfo back from this Tag instead
                    // of matching on the row text.
                    lvi.Tag = spi;

                    mResultsListView.Items.Add(lvi);

                    if (progress)
                    {
                        mProgressBarUtils.Update(1);
                    }
                }
            }
            if (progress)
            {
                mProgressBarUtils.End();
            }
            
        }

     

        /// <summary>
        /// The browser starts at the current folder text. On OK, the chosen path is written to
        /// mFolderTextBox, and the Leave handler is called directly, which lists files in files
        /// mode.
        /// </summary>
        private void mFolderButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = mFolderTextBox.Text;
            if ((!string.IsNullOrEmpty(mFolderTextBox.Text)) && Directory.Exists(mFolderTextBox.Text))
            {
                fbd.SelectedPath = mFolderTextBox.Text;
            }
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                mFolderTextBox.Text = fbd.SelectedPath;
                mFolderTextBox_Leave(null, null);
            }
        }

        /// <summary>
        /// Both radio buttons share one handler. The shared handler lists files only when the
        /// sender is the family radio button and that button is checked, so one toggle causes at
        /// most one listing.
        /// </summary>
        private void mCurrentProjectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            mFamilyFilesRadioButton_CheckedChanged(sender, e);

        }

        /// <summary>
        /// Derives every mode-dependent control state from mCurrentProjectRadioButton: the folder
        /// controls and the files panel are enabled only in files mode, and the Check button's text
        /// and tooltip switch between project and files wording. It also refreshes the files label
        /// and the filter clear icons, and redraws the panel borders.
        /// </summary>
        private void SetupUI()
        {
            mFolderButton.Enabled = !mCurrentProjectRadioButton.Checked;
            mFolderTextBox.Enabled = !mCurrentProjectRadioButton.Checked;
            mSubFolderCheckBox.Enabled = !mCurrentProjectRadioButton.Checked;
            mIgnoreBackupFilesCheckBox.Enabled = !mCurrentProjectRadioButton.Checked;

            mSplitContainer.Panel1.Enabled = !mCurrentProjectRadioButton.Checked;

            mToolTipCheckResults.SetToolTip(mCheckButton, (mCurrentProjectRadioButton.Checked)?"Check the Shared Parameters in the current project" : "Check the Shared Parameters in a selection of family and template files");

            mCheckButton.Text = (mCurrentProjectRadioButton.Checked) ? "Inspect Current Project" : "Inspect Selected Files";

            SetFilesLabel();

            mFilesFilterClearPictureBox.Visible = !mFilterTextBox.Text.Equals("");

            mResultsFilterClearPictureBox.Visible = !mResultsFilterTextBox.Text.Equals("");

            // Called with null arguments; MainForm_Paint ignores both and draws straight onto the
            // panels.
            MainForm_Paint(null, null);
        }


        /// <summary>
        /// Produces one of three texts. With no search done it shows the "none listed" hint; when
        /// every found file is shown it shows "Files (40) - 3 selected"; and when the filter hides
        /// some files it shows "Files (Filtered: 12/40) 3 selected" for 12 shown out of 40 found,
        /// with 3 checked.
        /// </summary>
        private void SetFilesLabel()
        {
            if (mFilesListView == null || mFolderSearch == null || mFolderSearch.mFileList == null)
            {
                mFilesLabel.Text = "Files - none listed, choose a folder with RFA and/or RTE files";
            }
            else
            {
                if (mFilesListView.Items.Count == mFolderSearch.mFileList.Count)
                {
                    mFilesLabel.Text = string.Format("Files ({0}) - {1} selected", mFilesListView.Items.Count, mFilesListView.CheckedItems.Count);
                }
                else
                {
                    mFilesLabel.Text = string.Format("Files (Filtered: {0}/{1}) {2} selected", mFilesListView.Items.Count, mFolderSearch.mFileList.Count, mFilesListView.CheckedItems.Count);
                }
            }
        }

        /// <summary>
        /// Runs SetupUI for any toggle, then lists files when the family radio button has become
        /// checked. The sender is identified by comparing its Text with the family radio button's
        /// text.
        /// </summary>
        private void mFamilyFilesRadioButton_CheckedChanged(object sender, EventArgs e)
        {

            SetupUI();
            RadioButton rb = sender as RadioButton;
            if (rb.Text.Equals(mFamilyFilesRadioButton.Text) && mFamilyFilesRadioButton.Checked)
            {
                mListFilesButton_Click(null, null);
            }

        }

        /// <summary>
        /// Writes the form state back to user settings; mForm_Load reads the same keys. The folder
        /// is stored trimmed, and ProjectBased comes from the current project radio button.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Width = this.Width;
            Properties.Settings.Default.Height = this.Height;
            Properties.Settings.Default.SplitterDistance = mSplitContainer.SplitterDistance;
            Properties.Settings.Default.Folder = mFolderTextBox.Text.Trim();
            Properties.Settings.Default.SubFolders = mSubFolderCheckBox.Checked;
            Properties.Settings.Default.IgnoreBackupFiles = mIgnoreBackupFilesCheckBox.Checked;
            Properties.Settings.Default.ProjectBased = mCurrentProjectRadioButton.Checked;

            Properties.Settings.Default.ResultsColumnWidths = mResultsListViewUtils.SaveColumnWidths();
            Properties.Settings.Default.FilesColumnWidths = mFilesListViewUtils.SaveColumnWidths();

            Properties.Settings.Default.Save();
        }



        /// <summary>
        /// Wired to no button; it is called when the family radio button is checked, the sub-folder
        /// option is clicked, the ignore-backups option changes, or the folder text is left. When
        /// the folder doesn't exist, nothing happens and the list is left as it is. Otherwise the
        /// list is cleared, the user can cancel at two prompts, and files are listed only if the
        /// search finds at least one.
        /// </summary>
        private void mListFilesButton_Click(object sender, EventArgs e)
        {
            String theFolder = mFolderTextBox.Text.Trim();


            //Check if the folder is a root folder, subfolder search only if confirmed by user.
            if (Directory.Exists(theFolder))
            {
                mFilesListView.Items.Clear();

                // The sub-folder warning appears only when the folder is a root directory and
                // sub-folders are on; answering No returns with the list already cleared.
                if (QUASALIAFolderSearch.IsRootDirectory(theFolder) == true && mSubFolderCheckBox.Checked)
                {
                    if (MessageBox.Show(string.Format("Do you really want to specify a root folder ({0}) and all it's sub-folders?\nIt could take sometime to search the folders!", theFolder),
                        MSGBOXTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
                // Both extensions are passed to the search as one comma-separated pattern.
                String filePattern = "*.rfa,*.rte";
                mFolderSearch = new QUASALIAFolderSearch(theFolder, filePattern, mSubFolderCheckBox.Checked, mProgressBarUtils);

                if (mIgnoreBackupFilesCheckBox.Checked)
                {
                    // Leaves out names ending in a dot, four digits and .rte or .rfa, for example
                    // "Door.0001.rfa"; "Door.rfa" is kept.
                    mFolderSearch.mPatternToIgnore = @"\.\d{4}\.rte$|\.\d{4}\.rfa$";
                }

                // Folders are counted before files are searched, so the user can stop at the next
                // prompt before a large tree is walked.
                mFolderSearch.DirectoryCount(true);

               

                // More than 25 folders asks for confirmation; 25 or fewer goes straight on to the
                // file search.
                if (mFolderSearch.mDirectoryCount > 25)
                {
                    if (MessageBox.Show(string.Format("There are {0} folders - are you really sure you want to continue?", mFolderSearch.mDirectoryCount),
                        MSGBOXTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
                Int64 resultCount = mFolderSearch.PerformFileSearch(false);
                if (resultCount > 0)
                {
                    mSplitContainer.Panel1.Enabled = true;
                    ListFiles();
                }
            }

        }

        /// <summary>
        /// Rebuilds the files list from mFolderSearch.mFileList, keeping only the names that match
        /// the files filter, and shows a parameter count for each file that has already been
        /// inspected. mFolderSearch must be set before this runs. Both handlers are removed while
        /// rows are added, so that adding rows doesn't call SetupUI through ItemChecked, and are
        /// reattached at the end.
        /// </summary>
        private void ListFiles()
        {
            //Remove event handlers while adding items to list
            mFilesListView.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.mFilesListView_ItemChecked);
            mFilterTextBox.Leave -= new System.EventHandler(this.mFilterTextBox_Leave);

            mFilesListView.Items.Clear();

            int fileNameColNum = mFilesListViewUtils.ColumnNum("Name", 0);
            int subFolderColNum = mFilesListViewUtils.ColumnNum("Sub Folder", 0);
            int paramCountColNum = mFilesListViewUtils.ColumnNum("Shared Param Count", 0);
            int dateColNum = mFilesListViewUtils.ColumnNum("Date", 0);
            int fileSizeColNum = mFilesListViewUtils.ColumnNum("Size", 0);

            string[] row = new string[mFilesListView.Columns.Count];


            String filesFilter = mFilterTextBox.Text.Trim();

            // The progress total is the full file count, while the loop below advances it only for
            // files that pass the filter.
            mProgressBarUtils.Start("Listing Files", mFolderSearch.mFileList.Count);

            foreach (QUASALIAFileInfo fi in mFolderSearch.mFileList)
            {
                if (mProgressBarUtils.mCancelled)
                {
                    break;
                }

                if (filesFilter.Equals("") || ContainsFilterWord(fi.mFileName, filesFilter))
                {
                    ListViewItem lvi = null;

                    // -1 means the file hasn't been inspected. A cached DocumentInfo takes
                    // priority; otherwise mStatus is parsed, so "7" gives 7 and text that isn't a
                    // number falls back to -1.
                    int status = -1;

                    if (mDocumentInfoDictionary.ContainsKey(fi.mFileName))
                    {
                        status = mDocumentInfoDictionary[fi.mFileName].mDocumentSharedParameterDict.Count;
                    }
                    else
                    {
                        if (fi.mStatus.Equals("Not yet Inspected") == false)
                        {
                            try
                            {
                                status = Convert.ToInt32(fi.mStatus);
                            }
                            catch
                            {
                                status = -1;
                            }
                        }
                        else
                        {
                            status = -1;
                        }
                    }

                    for (int i = 0; i < mFilesListView.Columns.Count; i++)
                    {
                        row[i] = "";
                    }

                    row[subFolderColNum] = fi.mDirectoryInfo.mSubFolder;
                    row[fileNameColNum] = fi.mFileName;
                    // -1 is shown as "Not yet Inspected"; any other value is shown as the number.
                    row[paramCountColNum] = (status == -1) ? "Not yet Inspected" : status.ToString();
                    row[dateColNum] = fi.DateString();
                    row[fileSizeColNum] = fi.SizeString();

                    lvi = new ListViewItem(row);

                    mFilesListView.Items.Add(lvi);

                    // The Tags keep the raw values behind the formatted text: the file info object
                    // for checking and opening, the length in bytes, the last write time, and the
                    // count, which is -1 when the file hasn't been inspected.
                    lvi.SubItems[fileNameColNum].Tag = fi;
                    lvi.SubItems[fileSizeColNum].Tag = fi.mFileInfo.Length;
                    lvi.SubItems[dateColNum].Tag = fi.mFileInfo.LastWriteTime;
                    lvi.SubItems[paramCountColNum].Tag = status;

                    mProgressBarUtils.Update(1);
                }
            }

            mProgressBarUtils.End();

            // SetupUI updates the files label counts, since the handlers were removed while rows
            // were added.
            SetupUI();
            //Reinstate the event handler
            mFilesListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.mFilesListView_ItemChecked);
            mFilterTextBox.Leave += new System.EventHandler(this.mFilterTextBox_Leave);

        }


        void mResultsListView_ColumnClick(Object sender, ColumnClickEventArgs e)
        {
            //Sort the items acording to the column that was clicked
            mResultsListViewUtils.SortColumn(e.Column, SortOrder.None);
        }

        private void mFilesListView_ColumnClick(Object sender, ColumnClickEventArgs e)
        {
            //Sort the items acording to the column that was clicked
            mFilesListViewUtils.SortColumn(e.Column, SortOrder.None);
        }

 

        /// <summary>
        /// Closing raises FormClosing, which saves the settings.
        /// </summary>
        private void mCloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// UseShellExecute lets the operating system open the address in the default browser.
        /// </summary>
        private void mLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "https://www.alvivex.com";
            System.Diagnostics.Process.Start(new ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = url
            });
        }

        private void mCheckAllButton_Click(object sender, EventArgs e)
        {
            // SetFilesLabel is called afterwards so the "selected" count shows the new check
            // state.
            mFilesListViewUtils.CheckAll(true);
            SetFilesLabel();
        }

        private void mUncheckButton_Click(object sender, EventArgs e)
        {
            mFilesListViewUtils.CheckAll(false);
            SetFilesLabel();
        }

 

        /// <summary>
        /// Only shows or hides the clear icon; the list is filtered again when the text box is
        /// left.
        /// </summary>
        private void mFilterTextBox_TextChanged(object sender, EventArgs e)
        {
            mFilesFilterClearPictureBox.Visible = !mFilterTextBox.Text.Equals("");
        }

        private void mCancelPictureBox_Click(object sender, EventArgs e)
        {
            // Only sets the flag; each long loop reads mCancelled at its next check and stops
            // there.
            mProgressBarUtils.mCancelled = true;
        }

        /// <summary>
        /// Leaving the filter box rebuilds the files list from the last search results with the new
        /// filter, without searching the disk again.
        /// </summary>
        private void mFilterTextBox_Leave(object sender, EventArgs e)
        {
            ListFiles();
        }

        /// <summary>
        /// Turning sub-folders on or off runs the whole folder search again.
        /// </summary>
        private void mSubFolderCheckBox_Click(object sender, EventArgs e)
        {

            mListFilesButton_Click(null, null);
        }

        private void mFolderTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Draws a rectangle around each split panel as four separate lines, from corner to corner
        /// along each edge. For a panel 972 wide and 231 high, the lines run (0,0)-(972,0),
        /// (0,231)-(972,231), (0,0)-(0,231) and (972,0)-(972,231). Because AddLine draws through
        /// CreateGraphics, these lines last only until the panel next repaints.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            Point p1 = new Point(0, 0);
            Point p2 = new Point(mSplitContainer.Panel1.Width, 0);
            Point p3 = new Point(0, mSplitContainer.Panel1.Height);
            Point p4 = new Point(mSplitContainer.Panel1.Width, mSplitContainer.Panel1.Height);

            AddLine(mSplitContainer.Panel1, p1, p2);
            AddLine(mSplitContainer.Panel1, p3, p4);
            AddLine(mSplitContainer.Panel1, p1, p3);
            AddLine(mSplitContainer.Panel1, p2, p4);

            p1 = new Point(0, 0);
            p2 = new Point(mSplitContainer.Panel2.Width, 0);
            p3 = new Point(0, mSplitContainer.Panel2.Height);
            p4 = new Point(mSplitContainer.Panel2.Width, mSplitContainer.Panel2.Height);

            AddLine(mSplitContainer.Panel2, p1, p2);
            AddLine(mSplitContainer.Panel2, p3, p4);
            AddLine(mSplitContainer.Panel2, p1, p3);
            AddLine(mSplitContainer.Panel2, p2, p4);
        }

        /// <summary>
        /// Panel sizes change when the splitter moves, so the borders are drawn again at the new
        /// edges.
        /// </summary>
        private void mSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            MainForm_Paint(null, null);
        }

        /// <summary>
        /// Export needs at least one row in the results list; the save dialog offers only .xlsx,
        /// and any exception from writing the file is shown as an error.
        /// </summary>
        private void mExcelPictureBox_Click(object sender, EventArgs e)
        {
            if (mResultsListView.Items.Count > 0)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = "xlsx";
                dlg.Filter = "Excel files (*.xlsx)|*.xlsx";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        WriteExcelFile(dlg.FileName);
                    }
                    catch (Exception xlExp)
                    {
                        MessageBox.Show("Error exporting Excel: " + xlExp.Message, MSGBOXTITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("There are no Inspection Results to export", MSGBOXTITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds an EPPlus package on a temporary file name, writes the results headers in row 1
        /// and each visible results row below, then saves a copy to the chosen file. Rows hidden by
        /// the results filter are not in the list and so are not exported. It returns false only
        /// when no temporary name could be made; a failed save is reported and still returns true.
        /// </summary>
        private Boolean WriteExcelFile(String filename)
        {
            ExcelPackage excelPackage = null;
            ExcelWorkbook excelWorkbook = null;

            String tempFilename = AlviVex.QUASALIATempFile.GetTempFileName("xlsx");

            if (tempFilename != null)
            {
                excelPackage = new ExcelPackage(new FileInfo(tempFilename));
                excelWorkbook = excelPackage.Workbook;

                ExcelWorksheet excelWorksheet = excelWorkbook.Worksheets.Add("Shared Parameter Check");
                // Row 1 is the header row: bold text on a solid gold fill.
                excelWorksheet.Row(1).Style.Font.Bold = true;
                excelWorksheet.Row(1).Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                excelWorksheet.Row(1).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Gold);

                int columnNum = 1;

                // Headers are written in column index order, starting at cell column 1.
                foreach (ColumnHeader columnHeader in mResultsListView.Columns)
                {
                    excelWorksheet.Cells[1, columnNum++].Value = columnHeader.Text;
                }

                // Data starts on row 2, below the headers.
                int rowNum = 2;

                foreach (ListViewItem lvItem in mResultsListView.Items)
                {
                    // Cell indexes start at 1, so sub-item i goes to column i + 1.
                    for (columnNum = 0; columnNum < lvItem.SubItems.Count; columnNum++)
                    {
                        String cellValue = lvItem.SubItems[columnNum].Text;
                        // A null sub-item text is written as an empty string.
                        if (cellValue == null)
                        {
                            cellValue = "";
                        }
                        excelWorksheet.Cells[rowNum, columnNum + 1].Value = cellValue;
                    }
                    rowNum++;
                }

                // The auto filter covers everything from cell (1,1) down to rowNum and across past
                // the last column.
                excelWorksheet.Cells[1, 1, rowNum, mResultsListView.Columns.Count + 1].AutoFilter = true;
                excelWorksheet.Cells.AutoFitColumns();

                try
                {
                    FileInfo excelFile = new FileInfo(filename);
                    excelPackage.SaveAs(excelFile);
                    MessageBox.Show("Saved to: " + filename, MSGBOXTITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch
                {
                    MessageBox.Show("Unable to save to " + filename, MSGBOXTITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                GC.Collect();
                GC.WaitForPendingFinalizers();

                excelWorksheet.Dispose();
                excelWorkbook.Dispose();
                excelPackage.Dispose();

                return true;
            }

            MessageBox.Show("Unable to create temporary file", MSGBOXTITLE,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;

        }

 

        /// <summary>
        /// Only shows or hides the clear icon; the results are rebuilt when the text box is left.
        /// </summary>
        private void mResultsFilterTextBox_TextChanged(object sender, EventArgs e)
        {
            mResultsFilterClearPictureBox.Visible = !mResultsFilterTextBox.Text.Equals("");
        }

        /// <summary>
        /// Runs SetupUI on every check change so the files label shows the new selected count.
        /// </summary>
        private void mFilesListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SetupUI();
        }

        private void mResultsListView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clearing the files filter through the icon relists every found file straight away
        /// instead of waiting for focus to leave the text box.
        /// </summary>
        private void mFilesFilterClearPictureBox_Click(object sender, EventArgs e)
        {
            mFilterTextBox.Text = "";
            mFilterTextBox_Leave(null, null);
        }

        /// <summary>
        /// Clearing the results filter rebuilds every cached result row at once.
        /// </summary>
        private void mResultsFilterClearPictureBox_Click(object sender, EventArgs e)
        {
            mResultsFilterTextBox.Text = "";
            mResultsFilterTextBox_Leave(null, null);
        }

        /// <summary>
        /// Every cached document is rebuilt with the current filter.
        /// </summary>
        private void mResultsFilterTextBox_Leave(object sender, EventArgs e)
        {
            DisplayAllResults();
        }

        /// <summary>
        /// Needs exactly one selected result row. After confirmation, it finds the row's document
        /// among the open ones by file name. An open document is changed in place and left open
        /// without saving. A closed document is opened only if the user agrees, then the parameter
        /// is deleted and the user can choose to save and close it.
        /// </summary>
        private void mDeleteParameterPictureBox_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selItems = mResultsListView.SelectedItems;


            if (selItems != null && selItems.Count == 1)
            {
                ListViewItem lvi = selItems[0];

                int nameColNum = mResultsListViewUtils.ColumnNum("Name", 0);
                int fileNameColNum = mResultsListViewUtils.ColumnNum("File Name", 0);

                SharedParameterInfo spi = (SharedParameterInfo)lvi.Tag;
                // The count comes from the mElements list filled during inspection, not from the
                // document as it is now.
                int numElements = spi.mElements.Count;



                String message = "Are you really sure you want to delete the Shared Parameter: '" + lvi.SubItems[nameColNum].Text + "'?";

                // One element gives the singular wording, more than one gives the plural, and zero
                // adds no sentence about references, only the final warning.
                if (numElements == 1)
                {
                    message += "\n\nThe Shared Parameter is referenced by " + numElements.ToString() + " element.";
                    message += "\n\nDeleting the Shared Parameter will also delete the associated parameter value on the element!";
                }
                else if (numElements > 0)
                {
                    message += "\n\nThe Shared Parameter is referenced by " + numElements.ToString() + " elements.";
                    message += "\n\nDeleting the Shared Parameter will also delete any associated parameter values on the elements!";
                }
                message += "\n\nONLY CONTINUE IF YOU'RE SURE IT IS OK TO DELETE!!";

                if (FlexibleMessageBox.Show(message,
                        MSGBOXTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    // The row's File Name text is the key for both the cache and the match against
                    // open documents.
                    String filename = lvi.SubItems[fileNameColNum].Text;

                    DocumentInfo documentInfo = null;

                    if(mDocumentInfoDictionary.ContainsKey(filename))
                    {
                        documentInfo = mDocumentInfoDictionary[filename];
                    }

                    Boolean wasOpened = false;
                    Autodesk.Revit.DB.Document theDoc = null;

                    foreach (Autodesk.Revit.DB.Document doc in mUiApp.Application.Documents)
                    {
                        if (Path.GetFileName(doc.PathName).Equals(filename))
                        {
                            wasOpened = true;
                            theDoc = doc;
                            break;
                        }
                    }

                    // When the document is already open, the deletion runs there directly, and the
                    // close prompt below doesn't apply.
                    if (wasOpened)
                    {
                        DeleteParameter(lvi, theDoc, spi);
                    }
                    else
                    {

                        message = string.Format("The file '{0}' is not currently open. Would you like to open it?", filename);

                        if (MessageBox.Show(message,
                        MSGBOXTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The project's cache entry was created with a null file info, so for
                            // the project this branch can't reopen the file, theDoc stays null and
                            // nothing is deleted.
                            QUASALIAFileInfo fileInfo = documentInfo.mFileInfo;

                            if (fileInfo != null)
                            {

                                String pathName = System.IO.Path.Combine(fileInfo.mFileInfo.DirectoryName, fileInfo.mFileName);

                                try
                                {
                                    theDoc = mUiApp.OpenAndActivateDocument(pathName).Document;
                                }
                                catch (System.Exception ex)
                                {
                                    JR.Utils.GUI.Forms.FlexibleMessageBox.Show(string.Format("Unable to open file: '{0}'\nException: {1}\nPerhaps saved with a later version of Revit.", pathName, ex.Message),
                             MSGBOXTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    return;
                                }

                                // The project is made active again, while the opened file stays
                                // open so that it can be changed and then saved and closed.
                                mUiApp.OpenAndActivateDocument(mProjectDoc.PathName);
                            }
                        }
                    }

                    // Only a document opened by this handler gets the deletion here, followed by
                    // the offer to save and close.
                    if (theDoc != null && wasOpened == false)
                    {

                        if (DeleteParameter(lvi, theDoc, spi))
                        {

                            if (wasOpened == false)
                            {

                                message = string.Format("The parameter '{0}' has been deleted\nWould you like to close and save '{1}'?", spi.mName, filename);

                                if (MessageBox.Show(message,
                                MSGBOXTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Close(true) saves the document; answering No leaves it open
                                    // with the unsaved deletion.
                                    theDoc.Close(true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("First select a parameter in the Inspection Results list", MSGBOXTITLE,
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Looks up the element by spi.mId and, if it exists, deletes it in a Transaction that is
        /// committed either way. Success is judged by whether the id is in the set Delete returns;
        /// on success the SharedParameterInfo is marked mDeleted, so later rebuilds leave it out,
        /// and its row is removed. When the element is not found, nothing is changed.
        /// </summary>
        private Boolean DeleteParameter(ListViewItem lvi, Autodesk.Revit.DB.Document doc, SharedParameterInfo spi)
        {
            Element paramElement = doc.GetElement(spi.mId);

            if (paramElement != null)
            {
                using (Transaction trans = new Transaction(doc, "Delete Shared Parameter"))
                {
                    {
                        trans.Start();
                        ICollection<ElementId> deleted = doc.Delete(spi.mId);
                        if (deleted.Contains(spi.mId))
                        {
                            spi.mDeleted = true;
                            mResultsListView.Items.Remove(lvi);
                        }
                        else
                        {
                            MessageBox.Show("Problem deleting: " + spi.mName, MSGBOXTITLE,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        trans.Commit();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a shared parameter file PARAM line from the selected row's GUID, Name and Type
        /// text and puts it on the clipboard with tab separators. The same line is shown to the
        /// user with arrows in place of the tabs, because tabs can't be seen in the message box.
        /// </summary>
        private void mCopyParameterPictureBox_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selItems = mResultsListView.SelectedItems;


            if (selItems != null && selItems.Count == 1)
            {
                ListViewItem lvi = selItems[0];

                int nameColNum = mResultsListViewUtils.ColumnNum("Name", 0);
                int typeColNum = mResultsListViewUtils.ColumnNum("Type", 0);
                int guidColNum = mResultsListViewUtils.ColumnNum("GUID", 0);


                String paramName = lvi.SubItems[nameColNum].Text;
                String paramType = lvi.SubItems[typeColNum].Text;
                String paramGUID = lvi.SubItems[guidColNum].Text;

                // Placeholder {3} is the separator. For GUID g, name "Width" and type text T, the
                // line is PARAM, g, Width, T, an empty field, 1, 1, another empty field, 1 and 0,
                // all separated by {3}.
                String template = "PARAM{3}{0}{3}{1}{3}{2}{3}{3}1{3}1{3}{3}1{3}0";



                String arrowLine = string.Format(template, paramGUID, paramName, paramType, "→");
                Clipboard.SetText(string.Format(template, paramGUID,paramName, paramType, "\t"));


                JR.Utils.GUI.Forms.FlexibleMessageBox.Show("The following line (with tabs denoted as arrows) has been copied to the clipboard:\n\n" + arrowLine + "\n\nThis can be pasted into a Shared Parameters TXT file."
                   +"\n\nNote: With Revit 2022 the parameter type needs to be changed to match strings used by Shared Parameter Files" , MSGBOXTITLE,
                 MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                JR.Utils.GUI.Forms.FlexibleMessageBox.Show("First select a parameter in the Inspection Results list", MSGBOXTITLE,
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// An empty or missing folder clears the files list and stops. An existing folder is listed
        /// only in files mode; in project mode the typed path is kept but nothing is searched.
        /// </summary>
        private void mFolderTextBox_Leave(object sender, EventArgs e)
        {
            String theFolder = mFolderTextBox.Text.Trim();

            if (theFolder.Equals("") || !Directory.Exists(theFolder))
            {
                mFilesListView.Items.Clear();
                return;
            }

            if (mFamilyFilesRadioButton.Checked)
            {
                mListFilesButton_Click(null, null);
            }
        }


       


        /// <summary>
        /// Shows a new non-modal help window on each call.
        /// </summary>
        private void mHelpPictureBox_Click(object sender, EventArgs e)
        {
            mHelpForm hlpFrm = new mHelpForm();
            hlpFrm.Show();
        }

        /// <summary>
        /// Toggling the backup filter runs a new search, since the pattern to ignore is set only
        /// when mFolderSearch is created.
        /// </summary>
        private void mIgnoreBackupFilesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mListFilesButton_Click(null, null);
        }

        /// <summary>
        /// Opens up to 10 checked files in the session, making the project active again after each
        /// one, and skips any file already open. It ends with one message listing the files that
        /// were already open and the paths that were opened. More than 10 checked files, or none,
        /// only shows a prompt.
        /// </summary>
        private void mOpenFileButton_Click(object sender, EventArgs e)
        {
            if (mFilesListView.CheckedItems.Count > 10)
            {
           
                    MessageBox.Show("Please select 10 or less files",
                    MSGBOXTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {

                if (mFilesListView.CheckedItems.Count > 0)
                {
                    String opened = "";
                    String alreadyOpen = "";
                    int fileNameColNum = mFilesListViewUtils.ColumnNum("Name", 0);

                    foreach (ListViewItem lvi in mFilesListView.CheckedItems)
                    {
                        QUASALIAFileInfo fileInfo = (QUASALIAFileInfo)lvi.SubItems[fileNameColNum].Tag;
                        // The path here is built from mDirectoryInfo.mDirectoryName, while
                        // mCheckButton_Click builds it from mFileInfo.DirectoryName.
                        String pathName = System.IO.Path.Combine(fileInfo.mDirectoryInfo.mDirectoryName, fileInfo.mFileName);
                        Boolean wasOpened = false;

                        // As elsewhere in this form, a document counts as already open when its
                        // file name matches, whatever its folder.
                        foreach (Autodesk.Revit.DB.Document doc in mUiApp.Application.Documents)
                        {
                            if (Path.GetFileName(doc.PathName).Equals(fileInfo.mFileName))
                            {
                                wasOpened = true;
                                if (alreadyOpen.Equals(""))
                                {
                                    alreadyOpen = fileInfo.mFileName;
                                }
                                else
                                {
                                    alreadyOpen += ("\n" + fileInfo.mFileName);
                                }

                                break;
                            }
                        }
                        if (wasOpened == false)
                        {
                            UIDocument uiDoc = null;
                            try
                            {
                                uiDoc = mUiApp.OpenAndActivateDocument(pathName);
                            }
                            catch (System.Exception ex)
                            {
                                JR.Utils.GUI.Forms.FlexibleMessageBox.Show(string.Format("Unable to open file: '{0}'\nException: {1}\nPerhaps saved with a later version of Revit.", pathName, ex.Message),
                         MSGBOXTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                continue;
                            }
                            if (uiDoc != null)
                            {
                                // The project is made active again after each file opens; the
                                // opened files stay open.
                                mUiApp.OpenAndActivateDocument(mProjectDoc.PathName);

                                if (opened.Equals(""))
                                {
                                    opened = pathName;
                                }
                                else
                                {
                                    opened += ("\n" + pathName);
                                }
                            }
                        }
                    }

                    // The two lists are joined with a blank line only when both are non-empty.
                    // With only opened files, the message starts directly with "The following
                    // files have been opened:"; with neither, no message is shown.
                    String message = "";

                    if (!alreadyOpen.Equals(""))
                    {
                        message = "The following files were already open:\n" + alreadyOpen;
                    }

                    if (!message.Equals(""))
                    {
                        message += "\n\n";
                    }

                    if (!opened.Equals(""))
                    {
                        message += "The following files have been opened:\n" + opened;
                    }

                    if (!message.Equals(""))
                    {
                        JR.Utils.GUI.Forms.FlexibleMessageBox.Show(message,
                        MSGBOXTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else
                {
                    MessageBox.Show("Select one or more files (max 10) in the list to open",
                    MSGBOXTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void mFilesListView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void MainForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Clicking the filter icon only focuses the text box; filtering happens when focus leaves
        /// it.
        /// </summary>
        private void mFilesFilterPictureBox_Click(object sender, EventArgs e)
        {
            mFilterTextBox.Focus();
        }

        private void mResultsFilterPictureBox_Click(object sender, EventArgs e)
        {
            mResultsFilterTextBox.Focus();
        }

        /// <summary>
        /// Case-insensitive substring match against comma-separated words, where any single word
        /// matching is enough. For the filter "door, win", the name "Window_Tag.rfa" becomes
        /// "WINDOW_TAG.RFA", which contains "WIN", so the result is true. Empty words are ignored,
        /// so a filter of only commas matches nothing, while callers treat an empty filter as
        /// matching everything.
        /// </summary>
        public bool ContainsFilterWord(String name, String filter)
        {
            String[] filters = filter.Trim().ToUpper().Split(',');

            String itemName = name.ToUpper();

            foreach (String filterWord in filters)
            {
                String trimmedWord = filterWord.Trim();
                if (!trimmedWord.Equals(""))
                {
                    if (itemName.Contains(trimmedWord))
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        

        /// <summary>
        /// The designer wires this handler to the help picture box; it opens a new non-modal help
        /// window on each click.
        /// </summary>
        private void mHelpPictureBox_Click_1(object sender, EventArgs e)
        {
            mHelpForm hlpFrm = new mHelpForm();
            hlpFrm.Show();
        }
    }
}
