/*
 * Exercises MainForm on the current project, which holds four shared parameters: one used by types
 * and an instance, one by an element, one by an instance, and one by nothing. The constructor
 * writes and opens the project, then shows the form. The helpers inspect, read a result row by
 * parameter name, select a row and apply the results filter. The tests cover listing, filtering,
 * sorting, deleting, clipboard copy, Excel export and the messages shown when nothing is selected
 * or nothing exists to export.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using OfficeOpenXml;
using RevitHost;
using Xunit;

namespace SharedParametersCheck.Tests
{
    /// <summary>
    /// MainForm on the current project, as the inspector command opens it.
    /// </summary>
    public class ProjectTests : IDisposable
    {
        const string WIDTH = "6d3b0a3e-0000-4000-8000-000000000101";
        const string RATING = "6d3b0a3e-0000-4000-8000-000000000102";
        const string ACCESSIBLE = "6d3b0a3e-0000-4000-8000-000000000103";
        const string SPARE = "6d3b0a3e-0000-4000-8000-000000000104";

        Launcher mLauncher = Ui.StartHost();
        MainForm mForm;
        ListView mResults;

        public ProjectTests()
        {
            // Each user line ends with the parameters it carries, shared GUIDs mixed with
            // non-shared names. Width has 3 users (two types and the Chair instance), and Spare
            // has none.
            string project = Ui.WriteDocument(Ui.TempFolder(), "Project.rvt",
                "# a project",
                "101|param|Width|" + WIDTH + "|autodesk.spec.aec:length-2.0.0",
                "102|param|Fire Rating|" + RATING + "|autodesk.spec:spec.string-2.0.0",
                "103|param|Is Accessible|" + ACCESSIBLE + "|autodesk.spec:spec.bool-1.0.0",
                "104|param|Spare|" + SPARE + "|autodesk.spec:spec.int64-2.0.0",
                "201|type|Desk|1200x600|" + WIDTH + ",Mark",
                "202|type|Chair|Standard|" + WIDTH,
                "301|instance|Chair|" + WIDTH + "," + ACCESSIBLE,
                "401|element|Wall|" + RATING + ",Comments");
            mLauncher.mUiApp.OpenAndActivateDocument(project);
            mForm = Ui.ShowMainForm(mLauncher);
            mResults = Ui.Find<ListView>(mForm, "mResultsListView");
        }

        public void Dispose()
        {
            mForm.Dispose();
        }

        void Inspect()
        {
            Ui.Click(mForm, "mCheckButton");
        }

        /// <summary>
        /// Finds the row by the name column and joins all its cells with "|"; it returns null when
        /// no row matches, which the delete tests rely on.
        /// </summary>
        string Row(string name)
        {
            ListViewItem item = mResults.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[1].Text == name);
            return item == null ? null : string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        void Select(string name)
        {
            mResults.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == name).Selected = true;
        }

        /// <summary>
        /// The results filter is applied when the box raises OnLeave.
        /// </summary>
        void FilterResults(string words)
        {
            TextBox filter = Ui.Find<TextBox>(mForm, "mResultsFilterTextBox");
            filter.Text = words;
            Ui.Raise(filter, "OnLeave", EventArgs.Empty);
        }

        [Fact]
        public void InspectCurrentProjectListsEachParameterOnce()
        {
            Inspect();
            // Inspecting twice still gives four rows, so a second inspection replaces the results
            // rather than adding to them.
            Inspect();

            Assert.Equal(4, mResults.Items.Count);
            // Users are listed by kind: "Family: Type" for a type, "FamilyInstance(Family)" for an
            // instance and "Element" otherwise. Spare shows count 0 and an empty list.
            Assert.Equal("Project.rvt|Width|LENGTH|" + WIDTH + "|3|Chair: Standard,Desk: 1200x600,FamilyInstance(Chair)", Row("Width"));
            Assert.Equal("Project.rvt|Fire Rating|TEXT|" + RATING + "|1|Element", Row("Fire Rating"));
            Assert.Equal("Project.rvt|Is Accessible|YESNO|" + ACCESSIBLE + "|1|FamilyInstance(Chair)", Row("Is Accessible"));
            Assert.Equal("Project.rvt|Spare|INTEGER|" + SPARE + "|0|", Row("Spare"));
        }

        [Fact]
        public void ResultsFilterKeepsNamesWithAnyWordAndTheClearPictureShowsAll()
        {
            Inspect();

            // Surrounding spaces and case are ignored, so " width " and "RATING" keep Width and
            // Fire Rating; the clear picture is visible while a filter is set.
            FilterResults(" width ,RATING");
            Assert.Equal(new[] { "Fire Rating", "Width" }, Ui.Column(mResults, 1).OrderBy(n => n));
            Assert.True(Ui.Find<PictureBox>(mForm, "mResultsFilterClearPictureBox").Visible);

            Ui.Click(mForm, "mResultsFilterClearPictureBox");
            Assert.Equal(4, mResults.Items.Count);
            Assert.Equal("", Ui.Find<TextBox>(mForm, "mResultsFilterTextBox").Text);
        }

        [Fact]
        public void FilterWordsAreCommaSeparatedCaseInsensitiveAndSkipBlanks()
        {
            // The test calls the matcher directly: "DOOR" matches "Door" regardless of case, blank
            // entries between commas are skipped, and ",," matches nothing.
            Assert.True(mForm.ContainsFilterWord("Door Width", "wall, DOOR"));
            Assert.False(mForm.ContainsFilterWord("Door Width", "wall, , height"));
            Assert.False(mForm.ContainsFilterWord("Door Width", ",,"));
        }

        [Fact]
        public void AColumnClickSortsTheResultsAndASecondReverses()
        {
            Inspect();

            // The first click on a column sorts ascending and a second click on the same column
            // reverses it; a click on the count column sorts 0, 1, 1, 3.
            Ui.Raise(mResults, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "Fire Rating", "Is Accessible", "Spare", "Width" }, Ui.Column(mResults, 1));
            Ui.Raise(mResults, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "Width", "Spare", "Is Accessible", "Fire Rating" }, Ui.Column(mResults, 1));
            Ui.Raise(mResults, "OnColumnClick", new ColumnClickEventArgs(4));
            Assert.Equal(new[] { "0", "1", "1", "3" }, Ui.Column(mResults, 4));
        }

        [Fact]
        public void DeleteRemovesTheParameterInATransactionAndItStaysGone()
        {
            Inspect();
            Select("Width");

            // One Yes is enough here because the project is already open, so there are no open or
            // save prompts as there are for a closed family.
            var shown = Ui.Answer(() => Ui.Click(mForm, "mDeleteParameterPictureBox"), DialogResult.Yes);

            Assert.Single(shown);
            Assert.Contains("'Width'", shown[0]);
            Assert.Contains("referenced by 3 elements", shown[0]);
            Assert.Null(Row("Width"));
            Document doc = mLauncher.mUiApp.ActiveUIDocument.Document;
            // The parameter element 101 is gone and the Chair instance no longer has Width, so the
            // deletion reached the document.
            Assert.Null(doc.GetElement(new ElementId(101)));
            Assert.DoesNotContain(doc.GetElement(new ElementId(301)).Parameters, p => p.GUID == new Guid(WIDTH));

            // Clearing the filter relists from the stored results, and Width stays gone, leaving
            // three rows.
            FilterResults("");
            Assert.Null(Row("Width"));
            Assert.Equal(3, mResults.Items.Count);
        }

        [Fact]
        public void DeleteAnsweredNoKeepsTheParameter()
        {
            Inspect();
            Select("Spare");

            var shown = Ui.Answer(() => Ui.Click(mForm, "mDeleteParameterPictureBox"), DialogResult.No);

            // Spare has no users, so its prompt omits "referenced by"; answering No keeps both the
            // row and element 104.
            Assert.DoesNotContain("referenced by", shown[0]);
            Assert.NotNull(Row("Spare"));
            Assert.NotNull(mLauncher.mUiApp.ActiveUIDocument.Document.GetElement(new ElementId(104)));
        }

        [Fact]
        public void CopyPutsThePARAMLineOnTheClipboard()
        {
            Inspect();
            Select("Fire Rating");

            var shown = Ui.Answer(() => Ui.Click(mForm, "mCopyParameterPictureBox"));

            // The clipboard gets a tab-separated PARAM line; the message shows the same line with
            // each tab drawn as an arrow.
            Assert.Equal("PARAM\t" + RATING + "\tFire Rating\tTEXT\t\t1\t1\t\t1\t0", Clipboard.GetText());
            Assert.Contains("PARAM→" + RATING + "→Fire Rating→TEXT→→1→1→→1→0", shown[0]);
        }

        [Fact]
        public void ExportWritesTheHeaderAndARowPerResult()
        {
            Inspect();
            string path = Path.Combine(Ui.TempFolder(), "results.xlsx");

            // The first window is the save dialog, answered by typing the path, and the OK answers
            // the confirmation that follows.
            var shown = Ui.Answer(() => Ui.Click(mForm, "mExcelPictureBox"), path, DialogResult.OK);

            Assert.Equal("Saved to: " + path, shown[1]);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                // The sheet has a header in row 1, then one row per result in rows 2 to 5 in any
                // order, and nothing in row 6.
                ExcelWorksheet sheet = package.Workbook.Worksheets["Shared Parameter Check"];
                Assert.Equal(new object[] { "File Name", "Name", "Type", "GUID", "Element Count", "On What" },
                    Enumerable.Range(1, 6).Select(c => sheet.Cells[1, c].Value));
                Assert.Equal(new[] { "Fire Rating", "Is Accessible", "Spare", "Width" },
                    Enumerable.Range(2, 4).Select(r => (string)sheet.Cells[r, 2].Value).OrderBy(n => n));
                Assert.Null(sheet.Cells[6, 2].Value);
            }
        }

        [Fact]
        public void NothingSelectedOrNothingToExportGivesItsMessage()
        {
            // Nothing has been inspected or selected, so each click shows one message, answered
            // OK, in the order of the clicks.
            var shown = Ui.Answer(() =>
            {
                Ui.Click(mForm, "mExcelPictureBox");
                Ui.Click(mForm, "mDeleteParameterPictureBox");
                Ui.Click(mForm, "mCopyParameterPictureBox");
            });

            Assert.Equal(new[]
            {
                "There are no Inspection Results to export",
                "First select a parameter in the Inspection Results list",
                "First select a parameter in the Inspection Results list",
            }, shown);
        }
    }
}
