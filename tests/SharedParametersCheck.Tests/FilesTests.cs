/*
 * Exercises MainForm's family-file mode on a temp folder. The folder holds two families, a
 * numbered backup copy, a template, a file that cannot be read and a family in a sub-folder, while
 * a project is the active document as the command expects. The constructor writes the files, pins
 * two modification times so date sorting has a fixed order, opens the project and shows the form.
 * Each test then lists the folder, checks items and clicks controls by name. Modal boxes are
 * answered through Ui.Answer, and the texts they showed are compared with the expected prompts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using RevitHost;
using Xunit;

namespace SharedParametersCheck.Tests
{
    /// <summary>
    /// MainForm on family and template files, as the inspector command opens it.
    /// </summary>
    public class FilesTests : IDisposable
    {
        /// <summary>
        /// Each GUID appears both in a parameter line and in the type or element lines that use it,
        /// so the same constant ties a parameter to its users.
        /// </summary>
        const string WIDTH = "6d3b0a3e-0000-4000-8000-000000000201";
        const string SEATS = "6d3b0a3e-0000-4000-8000-000000000202";
        const string RATING = "6d3b0a3e-0000-4000-8000-000000000203";

        /// <summary>
        /// Field initializers run before the constructor body, so the host is started and mFolder
        /// exists before the constructor writes files into it.
        /// </summary>
        Launcher mLauncher = Ui.StartHost();
        string mProject;
        string mFolder = Ui.TempFolder();
        MainForm mForm;
        ListView mFiles;

        public FilesTests()
        {
            // The project sits in its own temp folder, so it never shows up in the listing of
            // mFolder.
            mProject = Ui.WriteDocument(Ui.TempFolder(), "Project.rvt", "1|element|Wall|");
            // Type Standard uses Width and Seats, and type Wide uses Width and the non-shared
            // Mark. This gives Width two users and Seats one, the counts that the inspection test
            // expects.
            Ui.WriteDocument(mFolder, "Chair.rfa",
                "11|param|Width|" + WIDTH + "|autodesk.spec.aec:length-2.0.0",
                "12|param|Seats|" + SEATS + "|autodesk.spec:spec.int64-2.0.0",
                "21|type|Chair|Standard|" + WIDTH + "," + SEATS,
                "22|type|Chair|Wide|" + WIDTH + ",Mark");
            // The numbered-suffix name is the file that the Ignore Backup Files option hides.
            Ui.WriteDocument(mFolder, "Chair.0001.rfa", "11|param|Width|" + WIDTH + "|autodesk.spec.aec:length-2.0.0");
            Ui.WriteDocument(mFolder, "Office.rte", "11|param|Fire Rating|" + RATING + "|autodesk.spec:spec.string-2.0.0", "31|element|Wall|" + RATING);
            // This content cannot be opened as a document, which produces the "Unable to open
            // file" message in the inspect and open tests.
            Ui.WriteDocument(mFolder, "Broken.rfa", "this is not a document");
            // WriteDocument creates the Lighting sub-folder; Lamp.rfa is listed only while the
            // sub-folder option is on.
            Ui.WriteDocument(mFolder, "Lighting/Lamp.rfa", "11|param|Width|" + WIDTH + "|autodesk.spec.aec:length-2.0.0");
            // Office.rte is made older than Chair.rfa, so a date sort puts Office first and Chair
            // second, ahead of the files written at test time.
            File.SetLastWriteTime(Path.Combine(mFolder, "Office.rte"), new DateTime(2020, 5, 1));
            File.SetLastWriteTime(Path.Combine(mFolder, "Chair.rfa"), new DateTime(2022, 5, 1));
            // MainForm is built on the active document, so the project must be open and active
            // before the form is created.
            mLauncher.mUiApp.OpenAndActivateDocument(mProject);
            mForm = Ui.ShowMainForm(mLauncher);
            mFiles = Ui.Find<ListView>(mForm, "mFilesListView");
        }

        public void Dispose()
        {
            mForm.Dispose();
        }

        /// <summary>
        /// Selects family-file mode, types the folder and raises OnLeave on the box, the event
        /// after which the form lists that folder.
        /// </summary>
        void ListFolder(string folder)
        {
            Ui.Find<RadioButton>(mForm, "mFamilyFilesRadioButton").Checked = true;
            TextBox box = Ui.Find<TextBox>(mForm, "mFolderTextBox");
            box.Text = folder;
            Ui.Raise(box, "OnLeave", EventArgs.Empty);
        }

        string Label()
        {
            return Ui.Find<Label>(mForm, "mFilesLabel").Text;
        }

        /// <summary>
        /// Joins column 0 in its current display order, so assertions on it check both the file
        /// names and their order.
        /// </summary>
        string Names()
        {
            return string.Join(",", Ui.Column(mFiles, 0));
        }

        /// <summary>
        /// Sets every item's check to whether its name is among the arguments; called with no
        /// names, it unchecks them all.
        /// </summary>
        void Check(params string[] names)
        {
            foreach (ListViewItem item in mFiles.Items)
            {
                item.Checked = names.Contains(item.Text);
            }
        }

        [Fact]
        public void ListingShowsTheFilesWithTheBackupAndSubFolderOptions()
        {
            // Folder: the dialog starts at the folder in the box, and OK lists it.
            Ui.Find<RadioButton>(mForm, "mFamilyFilesRadioButton").Checked = true;
            // The folder button opens a folder dialog, the one modal window here; answering it OK
            // lists the folder typed in the box.
            Ui.Find<TextBox>(mForm, "mFolderTextBox").Text = mFolder;
            var shown = Ui.Answer(() => Ui.Click(mForm, "mFolderButton"), DialogResult.OK);
            Assert.Single(shown);

            // Only the top folder is listed, in name order: Lamp.rfa is missing while sub-folders
            // are off, and the project lives elsewhere.
            Assert.Equal("Broken.rfa,Chair.0001.rfa,Chair.rfa,Office.rte", Names());
            Assert.Equal("Files (4) - 0 selected", Label());
            ListViewItem chair = mFiles.Items.Cast<ListViewItem>().First(i => i.Text == "Chair.rfa");
            FileInfo file = new FileInfo(Path.Combine(mFolder, "Chair.rfa"));
            // The second column is empty for a file directly in the listed folder; for Lamp.rfa
            // below it ends with the sub-folder name.
            Assert.Equal("", chair.SubItems[1].Text);
            Assert.Equal("Not yet Inspected", chair.SubItems[2].Text);
            // The date column is the short date and short time joined by a space, and the size is
            // the byte length followed by "B".
            Assert.Equal(file.LastWriteTime.ToShortDateString() + " " + file.LastWriteTime.ToShortTimeString(), chair.SubItems[3].Text);
            Assert.Equal(file.Length + "B", chair.SubItems[4].Text);

            // Setting the box alone relists the files and drops Chair.0001.rfa, with no other
            // click needed.
            Ui.Find<CheckBox>(mForm, "mIgnoreBackupFilesCheckBox").Checked = true;
            Assert.Equal("Broken.rfa,Chair.rfa,Office.rte", Names());

            // The click toggles the box on and relists with sub-folders, so Lamp.rfa joins the
            // others in name order.
            Ui.Click(mForm, "mSubFolderCheckBox");
            Assert.True(Ui.Find<CheckBox>(mForm, "mSubFolderCheckBox").Checked);
            Assert.Equal("Broken.rfa,Chair.rfa,Lamp.rfa,Office.rte", Names());
            Assert.EndsWith("Lighting", mFiles.Items.Cast<ListViewItem>().First(i => i.Text == "Lamp.rfa").SubItems[1].Text);

            // A second click turns sub-folders off again and restores the top-folder listing.
            Ui.Click(mForm, "mSubFolderCheckBox");
            Assert.Equal("Broken.rfa,Chair.rfa,Office.rte", Names());
        }

        [Fact]
        public void MoreThan25FoldersAskFirst()
        {
            // Twenty-six sub-folders are more than the 25 that the form lists without asking
            // first.
            string many = Ui.TempFolder();
            for (int i = 0; i < 26; i++)
            {
                Directory.CreateDirectory(Path.Combine(many, "Folder" + i));
            }
            Ui.WriteDocument(many, "Folder7/Desk.rfa", "1|element|Desk|");
            ListFolder(many);
            CheckBox subFolders = Ui.Find<CheckBox>(mForm, "mSubFolderCheckBox");

            // Answering No to the count prompt leaves the list empty, even though the one family
            // exists.
            var shown = Ui.Answer(() => Ui.Click(mForm, "mSubFolderCheckBox"), DialogResult.No);
            Assert.Equal(new[] { "There are 26 folders - are you really sure you want to continue?" }, shown);
            Assert.Empty(mFiles.Items);

            // The box is unchecked first, so the next click is sure to turn sub-folders on again.
            subFolders.Checked = false;
            Ui.Answer(() => Ui.Click(mForm, "mSubFolderCheckBox"), DialogResult.Yes);
            // After Yes, the walk finds the only family, Desk.rfa, in Folder7.
            Assert.Equal("Desk.rfa", Names());
        }

        [Fact]
        public void FilesFilterKeepsNamesWithAnyWordAndTheClearPictureShowsAll()
        {
            ListFolder(mFolder);
            TextBox filter = Ui.Find<TextBox>(mForm, "mFilterTextBox");

            // The words are split on commas and matched without regard to case: "chair" keeps both
            // Chair files and "RTE" keeps Office.rte, while Broken.rfa matches neither.
            filter.Text = "chair, RTE";
            Ui.Raise(filter, "OnLeave", EventArgs.Empty);
            Assert.Equal("Chair.0001.rfa,Chair.rfa,Office.rte", Names());
            // While filtered, the label shows shown/total and drops the dash of the unfiltered
            // form.
            Assert.Equal("Files (Filtered: 3/4) 0 selected", Label());

            // The clear picture removes the filter, and all four files are back.
            Ui.Click(mForm, "mFilesFilterClearPictureBox");
            Assert.Equal("Files (4) - 0 selected", Label());
        }

        [Fact]
        public void SelectAllAndClearSelectionCheckEveryFile()
        {
            ListFolder(mFolder);

            // Check-all also updates the selected count in the label, here 4 of 4.
            Ui.Click(mForm, "mCheckAllButton");
            Assert.All(mFiles.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            Assert.Equal("Files (4) - 4 selected", Label());

            Ui.Click(mForm, "mUncheckButton");
            Assert.Empty(mFiles.CheckedItems);
            Assert.Equal("Files (4) - 0 selected", Label());
        }

        [Fact]
        public void InspectSelectedFilesOpensEachAndClosesItAgain()
        {
            ListFolder(mFolder);
            // Broken.rfa is checked on purpose so that one file fails to open; Chair.0001.rfa
            // stays unchecked.
            Check("Chair.rfa", "Broken.rfa", "Office.rte");

            // With no answers given, Ui.Answer closes every box with OK.
            var shown = Ui.Answer(() => Ui.Click(mForm, "mCheckButton"));

            Assert.Single(shown);
            // The failure for Broken.rfa is the only box shown, and the other checked files are
            // still inspected.
            Assert.StartsWith("Unable to open file: '" + Path.Combine(mFolder, "Broken.rfa") + "'", shown[0]);
            ListView results = Ui.Find<ListView>(mForm, "mResultsListView");
            // Rows are sorted before comparing because their order is not fixed; each is
            // file|name|type|count. Width has 2 from Chair's two types, Seats 1, and Fire Rating 1
            // from the wall element.
            Assert.Equal(new[] { "Chair.rfa|Seats|INTEGER|1", "Chair.rfa|Width|LENGTH|2", "Office.rte|Fire Rating|TEXT|1" },
                results.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems[0].Text, i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[4].Text)).OrderBy(r => r));
            // Files opened only for inspection are closed again, leaving just the project open and
            // active.
            Assert.Equal(new[] { mProject }, mLauncher.mUiApp.Application.Documents.Select(d => d.PathName));
            Assert.Equal(mProject, mLauncher.mUiApp.ActiveUIDocument.Document.PathName);

            // The counts stay when the list is filtered and listed again.
            TextBox filter = Ui.Find<TextBox>(mForm, "mFilterTextBox");
            // Relisting through the filter keeps the results: column 2 shows 2 shared parameters
            // for Chair.rfa and 1 for Office.rte, while Chair.0001.rfa was never inspected.
            filter.Text = "chair, office";
            Ui.Raise(filter, "OnLeave", EventArgs.Empty);
            Assert.Equal(new[] { "Not yet Inspected", "2", "1" }, Ui.Column(mFiles, 2));

            // With nothing checked, inspect refuses and shows the select message.
            Check();
            shown = Ui.Answer(() => Ui.Click(mForm, "mCheckButton"));
            Assert.Equal(new[] { "First select one or more files that you wish to inspect." }, shown);
        }

        [Fact]
        public void OpenFilesOpensUpTo10BehindTheProject()
        {
            ListFolder(mFolder);
            // Office.rte is opened and then the project is re-activated, so Office is already open
            // but not active.
            mLauncher.mUiApp.OpenAndActivateDocument(Path.Combine(mFolder, "Office.rte"));
            mLauncher.mUiApp.OpenAndActivateDocument(mProject);
            Check("Broken.rfa", "Chair.rfa", "Office.rte");

            // Two boxes appear: the open failure for Broken.rfa, then a summary.
            var shown = Ui.Answer(() => Ui.Click(mForm, "mOpenFileButton"));

            Assert.Equal(2, shown.Count);
            Assert.StartsWith("Unable to open file: '" + Path.Combine(mFolder, "Broken.rfa") + "'", shown[0]);
            // The summary names already-open files by file name and newly opened ones by full
            // path.
            Assert.Equal("The following files were already open:\nOffice.rte\n\nThe following files have been opened:\n" + Path.Combine(mFolder, "Chair.rfa"), shown[1]);
            // The open documents are the project, Office.rte and Chair.rfa; the project stays
            // active because new files open behind it.
            Assert.Equal(3, mLauncher.mUiApp.Application.Documents.Count);
            Assert.Equal(mProject, mLauncher.mUiApp.ActiveUIDocument.Document.PathName);

            // Inspecting a file that is open uses it and leaves it open.
            Check("Chair.rfa", "Office.rte");
            // Both checked files are already open. Inspection uses them without closing, so three
            // documents remain and three results come back: Seats, Width and Fire Rating.
            Ui.Click(mForm, "mCheckButton");
            Assert.Equal(3, mLauncher.mUiApp.Application.Documents.Count);
            Assert.Equal(3, Ui.Find<ListView>(mForm, "mResultsListView").Items.Count);

            Check();
            shown = Ui.Answer(() => Ui.Click(mForm, "mOpenFileButton"));
            Assert.Equal(new[] { "Select one or more files (max 10) in the list to open" }, shown);

            // Eleven files are one over the limit of 10, so opening is refused and the document
            // count stays at 3.
            string eleven = Ui.TempFolder();
            for (int i = 0; i < 11; i++)
            {
                Ui.WriteDocument(eleven, "Family" + i + ".rfa", "1|element|Desk|");
            }
            ListFolder(eleven);
            Ui.Click(mForm, "mCheckAllButton");
            shown = Ui.Answer(() => Ui.Click(mForm, "mOpenFileButton"));
            Assert.Equal(new[] { "Please select 10 or less files" }, shown);
            Assert.Equal(3, mLauncher.mUiApp.Application.Documents.Count);
        }

        [Fact]
        public void AColumnClickSortsTheFilesByTextCountDateAndSize()
        {
            ListFolder(mFolder);
            Check("Chair.rfa", "Office.rte");
            // Chair.rfa and Office.rte are inspected so the count column holds real values to
            // sort.
            Ui.Answer(() => Ui.Click(mForm, "mCheckButton"));

            // Clicking the name column here gives descending name order, the reverse of how the
            // listing showed them.
            Ui.Raise(mFiles, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal("Office.rte,Chair.rfa,Chair.0001.rfa,Broken.rfa", Names());
            Ui.Raise(mFiles, "OnColumnClick", new ColumnClickEventArgs(2));
            // Column 2's Tag holds an int: -1 for a file not inspected, otherwise the parameter
            // count. The click sorts by that number, not by the shown text.
            Assert.Equal(new[] { -1, -1, 1, 2 }, mFiles.Items.Cast<ListViewItem>().Select(i => (int)i.SubItems[2].Tag));
            // Office.rte (2020) sorts before Chair.rfa (2022); the other files were written at
            // test time, so they come later.
            Ui.Raise(mFiles, "OnColumnClick", new ColumnClickEventArgs(3));
            Assert.Equal("Office.rte", mFiles.Items[0].Text);
            Assert.Equal("Chair.rfa", mFiles.Items[1].Text);
            Ui.Raise(mFiles, "OnColumnClick", new ColumnClickEventArgs(4));
            // Sizes are read from the Tag as longs. The first click sorts ascending and a second
            // click on the same column reverses the order.
            long[] sizes = mFiles.Items.Cast<ListViewItem>().Select(i => (long)i.SubItems[4].Tag).ToArray();
            Assert.Equal(sizes.OrderBy(s => s), sizes);
            Ui.Raise(mFiles, "OnColumnClick", new ColumnClickEventArgs(4));
            Assert.Equal(sizes.Reverse(), mFiles.Items.Cast<ListViewItem>().Select(i => (long)i.SubItems[4].Tag));
        }

        [Fact]
        public void DeleteInAClosedFileOpensItAndSavesItOnYes()
        {
            ListFolder(mFolder);
            // Chair.rfa is closed again after inspection, so deleting from it has to reopen it.
            Check("Chair.rfa");
            Ui.Click(mForm, "mCheckButton");
            ListView results = Ui.Find<ListView>(mForm, "mResultsListView");
            results.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "Seats").Selected = true;

            // Three Yes answers confirm the delete, agree to open the closed file, then agree to
            // close and save it.
            var shown = Ui.Answer(() => Ui.Click(mForm, "mDeleteParameterPictureBox"), DialogResult.Yes, DialogResult.Yes, DialogResult.Yes);

            Assert.Equal(3, shown.Count);
            // Seats is used only by type Standard, hence one element.
            Assert.Contains("referenced by 1 element.", shown[0]);
            Assert.Equal("The file 'Chair.rfa' is not currently open. Would you like to open it?", shown[1]);
            Assert.Equal("The parameter 'Seats' has been deleted\nWould you like to close and save 'Chair.rfa'?", shown[2]);
            Assert.Equal(new[] { "Width" }, Ui.Column(results, 1));
            // After the save, Chair.rfa is closed again and only the project remains open.
            Assert.Equal(new[] { mProject }, mLauncher.mUiApp.Application.Documents.Select(d => d.PathName));

            // The family is reloaded from disk and read through DocumentInfo. This shows the
            // deletion was saved, not just dropped from the list, and type 21 no longer carries
            // Seats.
            Document saved = Document.Load(Path.Combine(mFolder, "Chair.rfa"));
            DocumentInfo again = new DocumentInfo(saved, null);
            Assert.Equal(new[] { "Width" }, again.mDocumentSharedParameterDict.Values.Select(p => p.mName));
            Assert.DoesNotContain(saved.GetElement(new ElementId(21)).Parameters, p => p.GUID == new Guid(SEATS));
        }
    }
}
