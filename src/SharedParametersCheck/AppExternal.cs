/*
 * Adds this add-in's buttons to the Revit ribbon at startup. OnStartup looks through the
 * application's ribbon panels for one with a fixed name and creates it only if none is found; in
 * that case it also adds an About button and a slide-out. It then adds the Shared Parameters
 * Inspector button to whichever panel it found or created. Both buttons point at command classes
 * in this same assembly, and each gets a large image from a PNG beside the DLL when that file
 * exists. OnShutdown does nothing.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Media.Imaging;


namespace SharedParametersCheck
{
    public class AppExternal : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            Autodesk.Revit.ApplicationServices.ControlledApplication cApp = application.ControlledApplication;
            System.Guid currentAppId = application.ActiveAddInId;
            //Create ribbon panel
            List<RibbonPanel> myPanels = application.GetRibbonPanels();
            RibbonPanel myPanel = null;
            // If several panels match, the last one is kept; if none match, myPanel stays null and
            // the panel is created below.
            foreach (RibbonPanel tmpPanel in myPanels)
            {
                if (tmpPanel.Name.Equals("AEC BIM Tools"))
                {
                    myPanel = tmpPanel;
                }
            }

            string dllPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string imagePath = Path.GetDirectoryName(dllPath);
            // When the panel already exists, the About button and slide-out are not added again by
            // this code.
            if (myPanel == null)
            {
                myPanel = application.CreateRibbonPanel("AEC BIM Tools");
                PushButton myButtonAbout = myPanel.AddItem(new PushButtonData("AlviVexAboutBox", "About", dllPath, "SharedParametersCheck.Command_About")) as PushButton;
                myButtonAbout.ToolTip = "AEC BIM Tools About Box";
                // Create an instance of BitmapImage for the large picture
                try
                {
                    String myImagePath = Path.Combine(imagePath, "AlviVexLogo32.png");
                    if (File.Exists(myImagePath))
                    {
                        BitmapImage myImage = new BitmapImage(new Uri(myImagePath));
                        myButtonAbout.LargeImage = myImage;
                    }
                }
                catch (Exception excp) { }
                // Items added to the panel after this call appear in its slide-out section, so the
                // inspector button below lands there.
                myPanel.AddSlideOut();
            }

            // Revit uses dllPath and the full class name to find the IExternalCommand to run on a
            // click, so the string must match the class name in this assembly.
            PushButton myButton = myPanel.AddItem(new PushButtonData("AlviVexShareParametersCheck", "Shared Parameters\nInspector", dllPath, "SharedParametersCheck.Command_SharedParametersCheck")) as PushButton;
            myButton.ToolTip = ("Reads Shared Parameter information from the current project\nor a selection of family and/or template files.\nParameters can be deleted or copied.\nParameter informaton can be exported to an Excel report.");

            // Create an instance of BitmapImage for the large picture
            try
            {
                // A missing file is skipped, and any exception while loading the image is
                // swallowed, which leaves the button without a picture.
                String myImagePath = Path.Combine(imagePath, "SharedPropertiesCheck32.png");
                if (File.Exists(myImagePath))
                {
                    BitmapImage myImage = new BitmapImage(new Uri(myImagePath));
                    myButton.LargeImage = myImage;
                }
            }
            catch (Exception excp) { }

            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
