/*
 * Covers the help window and the form options that persist from one MainForm to the next. The
 * constructor opens a project because MainForm needs an active document. One test opens help from
 * its picture and checks that the text reads as plain content. The other test changes layout and
 * options, closes the form and checks that a fresh form restores them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RevitHost;
using Xunit;

namespace SharedParametersCheck.Tests
{
    public class HelpAndSettingsTests
    {
        Launcher mLauncher = Ui.StartHost();

        public HelpAndSettingsTests()
        {
            mLauncher.mUiApp.OpenAndActivateDocument(Ui.WriteDocument(Ui.TempFolder(), "Project.rvt", "1|element|Wall|"));
        }

        [Fact]
        public void HelpShowsTheHelpFileBesideTheAddIn()
        {
            MainForm form = Ui.ShowMainForm(mLauncher);

            Ui.Click(form, "mHelpPictureBox");

            // The help form is not modal, so it is found among the open forms; Single also proves
            // only one was opened.
            Form help = Application.OpenForms.OfType<mHelpForm>().Single();
            string text = Ui.Find<RichTextBox>(help, "mRichTextBox").Text;
            Assert.StartsWith("Shared Parameters Inspector", text);
            Assert.Contains("Ignore Backup Files", text);
            // No "\par" in the text shows the file was loaded as rich text rather than shown raw.
            Assert.DoesNotContain("\\par", text);
            help.Dispose();
            form.Dispose();
        }

        [Fact]
        public void ClosingSavesTheLayoutAndOptionsThatTheNextFormRestores()
        {
            string folder = Ui.TempFolder();
            MainForm first = Ui.ShowMainForm(mLauncher);
            first.Width = 950;
            Ui.Find<SplitContainer>(first, "mSplitContainer").SplitterDistance = 260;
            Ui.Find<TextBox>(first, "mFolderTextBox").Text = folder;
            Ui.Find<CheckBox>(first, "mSubFolderCheckBox").Checked = true;
            Ui.Find<CheckBox>(first, "mIgnoreBackupFilesCheckBox").Checked = true;
            Ui.Find<ListView>(first, "mFilesListView").Columns[0].Width = 123;
            Ui.Find<ListView>(first, "mResultsListView").Columns[1].Width = 77;
            // Close rather than Dispose, because closing is what stores the settings.
            first.Close();

            // Built directly rather than through ShowMainForm, which resets the settings first and
            // would erase what is being tested.
            MainForm second = new MainForm(mLauncher.mUiApp.ActiveUIDocument.Document, mLauncher.mUiApp);
            second.Show();
            Application.DoEvents();

            Assert.Equal(950, second.Width);
            Assert.Equal(260, Ui.Find<SplitContainer>(second, "mSplitContainer").SplitterDistance);
            Assert.Equal(folder, Ui.Find<TextBox>(second, "mFolderTextBox").Text);
            Assert.True(Ui.Find<CheckBox>(second, "mSubFolderCheckBox").Checked);
            Assert.True(Ui.Find<CheckBox>(second, "mIgnoreBackupFilesCheckBox").Checked);
            Assert.Equal(123, Ui.Find<ListView>(second, "mFilesListView").Columns[0].Width);
            Assert.Equal(77, Ui.Find<ListView>(second, "mResultsListView").Columns[1].Width);
            second.Dispose();
            // Resetting keeps these saved values from carrying into later tests.
            Ui.ResetSettings();
        }
    }
}
