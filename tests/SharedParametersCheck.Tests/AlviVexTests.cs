using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlviVex;
using Autodesk.Revit.DB;
using Xunit;

namespace SharedParametersCheck.Tests
{
    public class AlviVexTests
    {
        [Fact]
        public void ColumnSorterOrdersEachDataTypeAndASecondClickReverses()
        {
            ListView list = new ListView();
            Assert.NotEqual(IntPtr.Zero, list.Handle);
            ListViewUtils utils = new ListViewUtils(list, true);
            utils.ColumnAdd("Name", 100, LVCS_DataType.Alpha);
            utils.ColumnAdd("Count", 100, LVCS_DataType.Numeric);
            utils.ColumnAdd("Params", 100, LVCS_DataType.Integer);
            utils.ColumnAdd("Date", 100, LVCS_DataType.DateTime);
            utils.ColumnAdd("Size", 100, LVCS_DataType.FileSize);
            // Each row: text of each column, then the tags of Params, Date and Size.
            object[][] rows =
            {
                new object[] { "b", "10", "", "", "", 2, new DateTime(2021, 1, 1), 300L },
                new object[] { "A", "9", "", "", "", 30, new DateTime(2023, 1, 1), 20L },
                new object[] { "c", "", "", "", "", -1, new DateTime(2022, 1, 1), 1000L },
            };
            foreach (object[] row in rows)
            {
                ListViewItem item = new ListViewItem(row.Take(5).Cast<string>().ToArray());
                item.SubItems[2].Tag = row[5];
                item.SubItems[3].Tag = row[6];
                item.SubItems[4].Tag = row[7];
                list.Items.Add(item);
            }

            string[] Order()
            {
                return Ui.Column(list, 0);
            }

            // Column 0 starts as the sort column, so its first click reverses it.
            utils.SortColumn(0, SortOrder.None);
            Assert.Equal(new[] { "c", "b", "A" }, Order());
            utils.SortColumn(0, SortOrder.None);
            Assert.Equal(new[] { "A", "b", "c" }, Order());
            utils.SortColumn(1, SortOrder.None);
            Assert.Equal(new[] { "c", "A", "b" }, Order());
            utils.SortColumn(2, SortOrder.None);
            Assert.Equal(new[] { "c", "b", "A" }, Order());
            utils.SortColumn(3, SortOrder.None);
            Assert.Equal(new[] { "b", "c", "A" }, Order());
            utils.SortColumn(4, SortOrder.None);
            Assert.Equal(new[] { "A", "b", "c" }, Order());
            utils.SortColumn(4, SortOrder.None);
            Assert.Equal(new[] { "c", "b", "A" }, Order());
        }

        [Fact]
        public void ColumnWidthsAreSavedAndRestoredByName()
        {
            ListView first = new ListView();
            ListViewUtils firstUtils = new ListViewUtils(first, true);
            firstUtils.ColumnAdd("Name", 200, LVCS_DataType.Alpha);
            firstUtils.ColumnAdd("Size", 200, LVCS_DataType.FileSize);
            first.Columns[1].Width = 75;
            StringCollection saved = firstUtils.SaveColumnWidths();

            // As MainForm does: the columns first, then the saved widths; a column with none gets 100.
            ListView second = new ListView();
            ListViewUtils secondUtils = new ListViewUtils(second, true);
            secondUtils.ColumnAdd("Size", 50, LVCS_DataType.FileSize);
            secondUtils.ColumnAdd("Name", 50, LVCS_DataType.Alpha);
            secondUtils.ColumnAdd("Date", 50, LVCS_DataType.DateTime);
            secondUtils.SetColumnWidthsToDefaults(saved);

            Assert.Equal(new[] { 75, 200, 100 }, second.Columns.Cast<ColumnHeader>().Select(c => c.Width));
            Assert.Equal(2, secondUtils.ColumnNum("Date"));
            Assert.Equal(-1, secondUtils.ColumnNum("Sub Folder"));
        }

        [Fact]
        public void FolderSearchKeepsPatternsSubFoldersAndTheBackupRule()
        {
            string folder = Ui.TempFolder();
            foreach (string name in new[] { "Chair.rfa", "Chair.0001.rfa", "Chair.03.rfa", "Office.rte", "Office.0012.rte", "notes.txt", "Sub/Lamp.rfa" })
            {
                Ui.WriteDocument(folder, name, "# empty");
            }

            string Names(QUASALIAFolderSearch search)
            {
                return string.Join(",", search.mFileList.Select(f => f.mFileName).OrderBy(n => n));
            }

            QUASALIAFolderSearch top = new QUASALIAFolderSearch(folder, "*.rfa,*.rte", false);
            Assert.Equal(0, top.DirectoryCount(false));
            Assert.Equal(5, top.PerformFileSearch(false));
            Assert.Equal("Chair.0001.rfa,Chair.03.rfa,Chair.rfa,Office.0012.rte,Office.rte", Names(top));

            QUASALIAFolderSearch all = new QUASALIAFolderSearch(folder, "*.rfa,*.rte", true);
            all.mPatternToIgnore = @"\.\d{4}\.rte$|\.\d{4}\.rfa$";
            Assert.Equal(1, all.DirectoryCount(false));
            Assert.Equal(4, all.PerformFileSearch(false));
            Assert.Equal("Chair.03.rfa,Chair.rfa,Lamp.rfa,Office.rte", Names(all));
            Assert.EndsWith("Sub", all.mFileList.First(f => f.mFileName == "Lamp.rfa").mDirectoryInfo.mSubFolder);

            QUASALIAFolderSearch missing = new QUASALIAFolderSearch(Path.Combine(folder, "none"), "*.rfa", true);
            Assert.Equal(0, missing.DirectoryCount(false));
            Assert.Equal(-1, missing.PerformFileSearch(false));
        }

        [Fact]
        public void ProgressBarTakesLargeTotalsAndItsCancelStopsTheFolderScan()
        {
            Form form = new Form();
            ProgressBar bar = new ProgressBar();
            PictureBox cancel = new PictureBox();
            Label label = new Label();
            form.Controls.AddRange(new Control[] { bar, cancel, label });
            QUASALIAProgressBar progress = new QUASALIAProgressBar(form, bar, cancel, label, false);

            progress.Start("Scanning Files", 400000);
            progress.Update(400000);
            Assert.Equal(40000, bar.Value);
            progress.End();

            string folder = Ui.TempFolder();
            Ui.WriteDocument(folder, "Chair.rfa", "# empty");
            Ui.WriteDocument(folder, "Sub/Lamp.rfa", "# empty");
            QUASALIAFolderSearch search = new QUASALIAFolderSearch(folder, "*.rfa", true, progress);
            Assert.Equal(1, search.DirectoryCount(false));
            // Cancel is clicked as the scan starts: the root's files are kept, no sub-folder is read.
            Timer timer = new Timer();
            timer.Interval = 1;
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                progress.mCancelled = true;
            };
            timer.Start();
            System.Threading.Thread.Sleep(50);
            Assert.Equal(1, search.PerformFileSearch(false));
            Assert.Equal("Chair.rfa", search.mFileList.Single().mFileName);
            timer.Dispose();
            form.Dispose();
        }

        [Fact]
        public void SizeStringUsesThePowerOf1024BelowTheSize()
        {
            string folder = Ui.TempFolder();
            string SizeOf(int bytes)
            {
                string path = Path.Combine(folder, bytes + ".rfa");
                File.WriteAllBytes(path, new byte[bytes]);
                return new QUASALIAFileInfo(path, null, new FileInfo(path)).SizeString();
            }

            Assert.Equal("0B", SizeOf(0));
            Assert.Equal("1023B", SizeOf(1023));
            Assert.Equal((1.5).ToString() + "KB", SizeOf(1536));
            Assert.Equal("2MB", SizeOf(2 * 1024 * 1024));
        }

        [Fact]
        public void DocumentInfoNamesTheDataTypes()
        {
            string path = Ui.WriteDocument(Ui.TempFolder(), "Types.rvt",
                "1|param|Width|6d3b0a3e-0000-4000-8000-000000000001|autodesk.spec.aec:length-2.0.0",
                "2|param|Odd|6d3b0a3e-0000-4000-8000-000000000002|autodesk.spec.aec:unknownThing-1.0.0",
                "3|param|Flag|6d3b0a3e-0000-4000-8000-000000000003|autodesk.spec:spec.bool-1.0.0");
            DocumentInfo info = new DocumentInfo(Document.Load(path), null);

            Assert.Equal("Types.rvt", info.mFileName);
            Assert.Equal(new[] { "LENGTH", "aec:unknownThing", "YESNO" }, info.mDocumentSharedParameterDict.Values.Select(p => p.mParameterType));
        }
    }
}
