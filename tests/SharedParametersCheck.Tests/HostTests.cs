/*
 * Tests the add-in's startup and its two ribbon commands through Launcher, which loads the
 * manifest beside the test assembly. On a host without the panel, startup creates it with About
 * and then the inspector, the inspector in the slide-out and neither with a large image. An
 * existing panel of that name receives only the inspector. The commands are run through
 * Launcher.Run, with their modal windows answered by Ui.Answer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using RevitHost;
using Xunit;

namespace SharedParametersCheck.Tests
{
    public class HostTests
    {
        [Fact]
        public void StartupOnANewPanelAddsAboutThenTheInspectorInTheSlideOut()
        {
            Launcher launcher = Ui.StartHost();

            RibbonPanel panel = Assert.Single(launcher.mPanels);
            Assert.Equal("AEC BIM Tools", panel.Name);
            Assert.Equal(new[] { "About", "Shared Parameters\nInspector" }, panel.Items.Select(b => b.Data.Text));
            Assert.Equal(new[] { false, true }, panel.Items.Select(b => b.InSlideOut));
            Assert.All(panel.Items, b => Assert.Null(b.LargeImage));
        }

        [Fact]
        public void StartupOnAnExistingPanelAddsOnlyTheInspector()
        {
            // Built without StartHost so panels can be added before Start runs.
            Launcher launcher = new Launcher(AppDomain.CurrentDomain.BaseDirectory + "/SharedParametersCheck.addin");
            launcher.mPanels.Add(new RibbonPanel("Other"));
            launcher.mPanels.Add(new RibbonPanel("AEC BIM Tools"));

            Assert.Equal(Result.Succeeded, launcher.Start());

            Assert.Equal(2, launcher.mPanels.Count);
            // Still two panels, so no new one was created; the existing one gets the inspector
            // alone, and "Other" is left as it was.
            PushButton button = Assert.Single(launcher.mPanels[1].Items);
            Assert.Equal("Shared Parameters\nInspector", button.Data.Text);
            // The button's class name resolves in the add-in assembly to an IExternalCommand type,
            // and its assembly name is that assembly's full path.
            Type command = typeof(AppExternal).Assembly.GetType(button.Data.ClassName);
            Assert.True(typeof(IExternalCommand).IsAssignableFrom(command));
            Assert.Equal(typeof(AppExternal).Assembly.Location, button.Data.AssemblyName);
        }

        [Fact]
        public void AboutShowsTheAboutBoxModally()
        {
            Launcher launcher = Ui.StartHost();
            Result result = Result.Failed;

            // The About box is answered OK; its title, "About", is the text recorded.
            var shown = Ui.Answer(() => result = launcher.Run(Ui.Button(launcher, "About")), DialogResult.OK);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "About" }, shown);
        }

        [Fact]
        public void InspectorWithoutADocumentSaysSoAndIsCancelled()
        {
            Launcher launcher = Ui.StartHost();
            Result result = Result.Failed;

            // No document is open, so the command shows its message and returns Cancelled.
            var shown = Ui.Answer(() => result = launcher.Run(Ui.Button(launcher, "Shared Parameters\nInspector")), DialogResult.OK);

            Assert.Equal(Result.Cancelled, result);
            Assert.Equal(new[] { "Tool requires an open document." }, shown);
        }

        [Fact]
        public void InspectorWithADocumentOpensTheInspectorModally()
        {
            Launcher launcher = Ui.StartHost();
            launcher.mUiApp.OpenAndActivateDocument(Ui.WriteDocument(Ui.TempFolder(), "Project.rvt", "1|element|Wall|"));
            // The command builds MainForm itself, so settings are reset first to make it start
            // from the defaults.
            Ui.ResetSettings();
            Result result = Result.Failed;

            // Closing the inspector with Cancel still returns Succeeded; the one modal window is
            // the inspector, whose title starts as checked.
            var shown = Ui.Answer(() => result = launcher.Run(Ui.Button(launcher, "Shared Parameters\nInspector")), DialogResult.Cancel);

            Assert.Equal(Result.Succeeded, result);
            Assert.Single(shown);
            Assert.StartsWith("Shared Parameters Inspector [", shown[0]);
        }
    }
}
