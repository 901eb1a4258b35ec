// Stand-in for the Revit API application, ribbon and command types: not Revit, a plain host
// stand-in that the launcher in stubs/Revit drives.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
    }

    public class Application
    {
        internal Document mActiveDocument;

        public List<Document> Documents { get; } = new List<Document>();

        /// <summary>
        /// Gives the document already open at that path, else reads it from the file.
        /// </summary>
        internal Document Open(string pathName)
        {
            string fullPath = System.IO.Path.GetFullPath(pathName);
            Document doc = Documents.Find(d => d.PathName.Equals(fullPath));
            if (doc == null)
            {
                doc = Document.Load(fullPath);
                doc.mApplication = this;
                Documents.Add(doc);
            }
            return doc;
        }
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.ApplicationServices;
    using System.Windows.Media.Imaging;

    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Name { get; }
        public string Text { get; }
        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    public class PushButton
    {
        public PushButton(PushButtonData data, bool inSlideOut)
        {
            Data = data;
            InSlideOut = inSlideOut;
        }

        public PushButtonData Data { get; }
        public bool InSlideOut { get; }
        public string ToolTip { get; set; }
        public BitmapImage LargeImage { get; set; }
    }

    public class RibbonPanel
    {
        bool mSlideOut;

        public RibbonPanel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<PushButton> Items { get; } = new List<PushButton>();

        public PushButton AddItem(PushButtonData data)
        {
            PushButton button = new PushButton(data, mSlideOut);
            Items.Add(button);
            return button;
        }

        /// <summary>
        /// Items added after this call go into the panel's slide-out.
        /// </summary>
        public void AddSlideOut()
        {
            mSlideOut = true;
        }
    }

    public class UIControlledApplication
    {
        List<RibbonPanel> mPanels;

        public UIControlledApplication(Guid addInId, List<RibbonPanel> panels)
        {
            ActiveAddInId = addInId;
            mPanels = panels;
        }

        public ControlledApplication ControlledApplication { get; } = new ControlledApplication();

        public Guid ActiveAddInId { get; }

        public List<RibbonPanel> GetRibbonPanels()
        {
            return new List<RibbonPanel>(mPanels);
        }

        public RibbonPanel CreateRibbonPanel(string name)
        {
            RibbonPanel panel = new RibbonPanel(name);
            mPanels.Add(panel);
            return panel;
        }
    }

    public class UIDocument
    {
        public UIDocument(Document doc)
        {
            Document = doc;
        }

        public Document Document { get; }
    }

    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public UIDocument ActiveUIDocument
        {
            get { return Application.mActiveDocument == null ? null : new UIDocument(Application.mActiveDocument); }
        }

        public UIDocument OpenAndActivateDocument(string pathName)
        {
            Application.mActiveDocument = Application.Open(pathName);
            return new UIDocument(Application.mActiveDocument);
        }
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }
}
