/*
 * Shows the about dialog modally when its ribbon button is clicked and always returns Succeeded to
 * Revit, without reading or changing any document.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Windows;

namespace SharedParametersCheck
{
    [Transaction(TransactionMode.Manual)]
    public class Command_About : IExternalCommand
    {
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            AlviVex.AboutForm aboutform = new AlviVex.AboutForm();
            aboutform.ShowDialog();

            return Result.Succeeded;
        }
    }
}
