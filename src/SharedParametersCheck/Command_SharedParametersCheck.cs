/*
 * Opens the shared-parameter inspector for the active document. With no document open, it shows a
 * message and returns Cancelled. Otherwise it passes the document and the UI application to
 * MainForm and waits in ShowDialog until the form closes, then returns Succeeded.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Windows.Forms;


namespace SharedParametersCheck
{
    [Transaction(TransactionMode.Manual)]
    public class Command_SharedParametersCheck : IExternalCommand
    {
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // ActiveUIDocument is null when no project or family is open in Revit.
            if (revit.Application.ActiveUIDocument == null)
            {
                MessageBox.Show("Tool requires an open document.",
                          "AEC BIM Tools",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Information);
                return Result.Cancelled;
            }

            //Get application and document objects
            UIDocument uidoc = revit.Application.ActiveUIDocument;
            UIApplication uiapp = revit.Application;

            MainForm mainForm = new MainForm(uidoc.Document, uiapp);
            mainForm.ShowDialog();

            return Result.Succeeded;
        }
    }
}
