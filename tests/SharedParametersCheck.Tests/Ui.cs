using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using RevitHost;
using SharedParametersCheck;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SharedParametersCheck.Tests
{
    /// <summary>
    /// Drives the add-in's windows as a user would: answers the modal boxes that open, raises the
    /// events that the designer wires, and writes stand-in documents.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs the action and answers each modal window that opens meanwhile, in turn, with the
        /// given answers (a DialogResult, or a path typed into a file dialog); returns the texts
        /// that they showed.
        /// </summary>
        public static List<string> Answer(Action action, params object[] answers)
        {
            List<string> shown = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !answered.Contains(f));
                if (form == null)
                {
                    return;
                }
                answered.Add(form);
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                shown.Add(text == null ? form.Text : (string)text.GetValue(form));
                object answer = shown.Count <= answers.Length ? answers[shown.Count - 1] : DialogResult.OK;
                if (answer is string path)
                {
                    // Mono's file dialog: the path typed into its file name box, then Save.
                    object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Control Field(string name)
                    {
                        return (Control)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    }
                    Field("fileNameComboBox").Text = path;
                    ((Button)Field("openSaveButton")).PerformClick();
                    return;
                }
                form.DialogResult = (DialogResult)answer;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises a control's event through its protected On... method, as a click or a focus
        /// change would.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            control.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == onMethod && m.GetParameters().Length == 1)
                .Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static void Click(Control parent, string name)
        {
            Raise(Find<Control>(parent, name), "OnClick", EventArgs.Empty);
        }

        public static string[] Column(ListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "spc-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteDocument(string folder, string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        public static Launcher StartHost()
        {
            Launcher launcher = new Launcher(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharedParametersCheck.addin"));
            launcher.Start();
            return launcher;
        }

        public static PushButtonData Button(Launcher launcher, string text)
        {
            return launcher.mPanels.SelectMany(p => p.Items).First(b => b.Data.Text == text).Data;
        }

        /// <summary>
        /// MainForm on the active document, built as the inspector command builds it, and shown
        /// without blocking; the saved settings are the defaults.
        /// </summary>
        public static MainForm ShowMainForm(Launcher launcher)
        {
            ResetSettings();
            MainForm form = new MainForm(launcher.mUiApp.ActiveUIDocument.Document, launcher.mUiApp);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void ResetSettings()
        {
            Type settings = typeof(MainForm).Assembly.GetType("SharedParametersCheck.Properties.Settings");
            object current = settings.GetProperty("Default").GetValue(null);
            settings.GetMethod("Reset").Invoke(current, null);
        }
    }
}
