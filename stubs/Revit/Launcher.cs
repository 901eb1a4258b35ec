// Stand-in for the Revit host program, not Revit: `Revit.exe <manifest.addin> [<document>]`.
// It reads the manifest, loads the add-in's assembly, calls OnStartup, shows each ribbon panel's
// buttons and the active document, runs a clicked command by its class name, and calls
// OnShutdown when its window closes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public class Launcher
    {
        public List<RibbonPanel> mPanels = new List<RibbonPanel>();
        public UIApplication mUiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        UIControlledApplication mControlledApp;
        IExternalApplication mAddIn;

        public Launcher(string manifestPath)
        {
            XmlDocument manifest = new XmlDocument();
            manifest.Load(manifestPath);
            XmlNode addIn = manifest.SelectSingleNode("/RevitAddIns/AddIn[@Type='Application']");
            string assemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifestPath)), addIn["Assembly"].InnerText);
            // As the host does, assemblies that the add-in needs are also looked for beside it.
            string addInFolder = Path.GetDirectoryName(assemblyPath);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(addInFolder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            mAddIn = (IExternalApplication)Assembly.LoadFrom(assemblyPath).CreateInstance(addIn["FullClassName"].InnerText);
            mControlledApp = new UIControlledApplication(new Guid(addIn["AddInId"].InnerText), mPanels);
        }

        public Result Start()
        {
            return mAddIn.OnStartup(mControlledApp);
        }

        public Result Shutdown()
        {
            return mAddIn.OnShutdown(mControlledApp);
        }

        /// <summary>
        /// Creates the command class that the button names, from its assembly, and executes it.
        /// </summary>
        public Result Run(PushButtonData data)
        {
            object command = Assembly.LoadFrom(data.AssemblyName).CreateInstance(data.ClassName);
            string message = "";
            return ((IExternalCommand)command).Execute(new ExternalCommandData(mUiApp), ref message, new ElementSet());
        }
    }

    class HostForm : Form
    {
        Launcher mLauncher;
        Label mDocumentLabel = new Label();

        public HostForm(Launcher launcher)
        {
            mLauncher = launcher;
            Text = "Revit (stand-in host)";
            ClientSize = new Size(600, 220);
            FlowLayoutPanel ribbon = new FlowLayoutPanel();
            ribbon.Dock = DockStyle.Fill;
            foreach (RibbonPanel panel in launcher.mPanels)
            {
                GroupBox box = new GroupBox();
                box.Text = panel.Name;
                box.Size = new Size(300, 160);
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.Dock = DockStyle.Fill;
                foreach (PushButton item in panel.Items)
                {
                    Button button = new Button();
                    button.Text = item.Data.Text;
                    button.Size = new Size(130, 50);
                    PushButtonData data = item.Data;
                    button.Click += (sender, e) => RunCommand(data);
                    buttons.Controls.Add(button);
                }
                box.Controls.Add(buttons);
                ribbon.Controls.Add(box);
            }
            mDocumentLabel.Dock = DockStyle.Bottom;
            Controls.Add(ribbon);
            Controls.Add(mDocumentLabel);
            ShowActiveDocument();
            FormClosed += (sender, e) => mLauncher.Shutdown();
        }

        void RunCommand(PushButtonData data)
        {
            Result result = mLauncher.Run(data);
            ShowActiveDocument();
            mDocumentLabel.Text += "   Last command: " + result;
        }

        void ShowActiveDocument()
        {
            UIDocument uiDoc = mLauncher.mUiApp.ActiveUIDocument;
            mDocumentLabel.Text = uiDoc == null ? "No active document" : "Active document: " + Path.GetFileName(uiDoc.Document.PathName);
        }

        [STAThread]
        static void Main(string[] args)
        {
            Launcher launcher = new Launcher(args[0]);
            launcher.Start();
            if (args.Length > 1)
            {
                launcher.mUiApp.OpenAndActivateDocument(args[1]);
            }
            Application.Run(new HostForm(launcher));
        }
    }
}
