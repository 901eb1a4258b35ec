/*
 * Builds a per-document index of the shared parameters defined in an open Revit model, keyed by
 * parameter GUID. The constructor collects every SharedParameterElement and every element type and
 * instance, then turns each parameter's spec TypeId into a short data-type label through a lookup
 * table. The table must exist before the loop runs, because the label conversion reads it.
 * Duplicate GUIDs and any exception are reported in message boxes rather than thrown.
 */
namespace SharedParametersCheck
{
  using System;
  using System.Collections.Generic;
  using Autodesk.Revit.DB;
  using System.Windows.Forms;
  using Autodesk.Revit.UI;
  using Microsoft.Win32;
  using System.IO;
  using AlviVex;

  public class DocumentInfo
  {
    public string mFileName;
    public ICollection<Element> mSharedParameterElements;
    public Document mDoc;
    public ICollection<Element> mAllElements;
    public Dictionary<string, SharedParameterInfo> mDocumentSharedParameterDict;
    public QUASALIAFileInfo mFileInfo;
    private Dictionary<string, string> mDataTypeDictionary;

    public DocumentInfo(Document doc, QUASALIAFileInfo fi)
    {
      // If anything below throws, the error is only shown to the user, and fields not yet assigned
      // stay null.
      try
      {
        mFileInfo = fi;
        mDoc = doc;
        mFileName = Path.GetFileName(mDoc.PathName);
        // Must run before the parameter loop, since convertDataType reads the table it fills.
        buildDataTypeDictionary();
        FilteredElementCollector collector = new FilteredElementCollector(mDoc);

        mSharedParameterElements = collector.OfClass(typeof(SharedParameterElement)).ToElements();

        // Joining element types and instances gives every element in the model, which mAllElements
        // holds for matching against parameters.
        var typeCollector = new FilteredElementCollector(mDoc).WhereElementIsElementType();
        var instanceCollector = new FilteredElementCollector(mDoc).WhereElementIsNotElementType();

        mAllElements = typeCollector.UnionWith(instanceCollector).ToElements();


        mDocumentSharedParameterDict = new Dictionary<string, SharedParameterInfo>();
        foreach (Element e in mSharedParameterElements)
        {
          SharedParameterElement spe = e as SharedParameterElement;

          if (spe != null)
          {
            string guid = spe.GuidValue.ToString();


            var internalDefinition = spe.GetDefinition();

            // Example: a TypeId of autodesk.spec.aec:length followed by a hyphen and suffix
            // becomes aec:length after the prefix strip and the cut at the hyphen, then LENGTH via
            // the table.
            string dataType = internalDefinition.GetDataType().TypeId;
            // Only the dotted prefix is removed, so ids such as autodesk.spec:spec.bool keep their
            // colon form and still match their table keys.
            dataType = dataType.Replace("autodesk.spec.", "");
            var i = dataType.IndexOf('-');
            if (i >= 0)
            {
              dataType = dataType.Substring(0, i);
            }
            dataType = convertDataType(dataType);


            // The first parameter seen with a GUID is kept, and each later one with that GUID only
            // raises a warning.
            if (!mDocumentSharedParameterDict.ContainsKey(guid))
            {
              SharedParameterInfo spi = new SharedParameterInfo(spe.Name, guid, spe, dataType);
              mDocumentSharedParameterDict.Add(guid, spi);
            }
            else
            {
              MessageBox.Show("Duplicate Guid: " + guid, "Shared Parameters Check", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Exception in DocumentInfo: " + ex.Message, "Shared Parameters Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Returns the mapped label when the trimmed id is in the table, otherwise the trimmed id
    /// unchanged.
    /// </summary>
    private string convertDataType(string dt)
    {
      string r = dt;
      if (mDataTypeDictionary.ContainsKey(dt))
      {
        r = mDataTypeDictionary[dt];
      }


      return r;
    }

    /// <summary>
    /// Keys are the trimmed spec ids produced in the constructor, and values are the labels stored
    /// on each SharedParameterInfo.
    /// </summary>
    private void buildDataTypeDictionary()
    {
      mDataTypeDictionary = new Dictionary<string, string>();
      mDataTypeDictionary.Add("aec:area","AREA" );
      mDataTypeDictionary.Add("aec:angle","ANGLE" );
      mDataTypeDictionary.Add("aec:costPerArea","COST_PER_AREA" );
      mDataTypeDictionary.Add("aec:distance","DISTANCE" );
      mDataTypeDictionary.Add("aec:fillPattern","FILL_PATTERN" );
      mDataTypeDictionary.Add("aec:length","LENGTH" );
      mDataTypeDictionary.Add("aec:massDensity","MASS_DENSITY" );
      mDataTypeDictionary.Add("aec:material","MATERIAL" );
      mDataTypeDictionary.Add("aec:multilineText","MULTILINETEXT" );
      mDataTypeDictionary.Add("aec:number","NUMBER" );
      mDataTypeDictionary.Add("aec:rotationAngle","ROTATION_ANGLE" );
      mDataTypeDictionary.Add("aec:slope", "SLOPE");
      mDataTypeDictionary.Add("aec:speed","SPEED" );
      mDataTypeDictionary.Add("aec.structural:acceleration","ACCELERATION");
      mDataTypeDictionary.Add("aec.structural:areaForce","AREA_FORCE");
      mDataTypeDictionary.Add("aec.structural:areaSpringCoefficient","AREA_SPRING_COEFFICIENT");
      mDataTypeDictionary.Add("aec:time","TIME" );
      mDataTypeDictionary.Add("aec:volume","VOLUME" );
      mDataTypeDictionary.Add("autodesk.spec:spec.bool","YESNO" );
      mDataTypeDictionary.Add("autodesk.spec:spec.int64","INTEGER" );
      mDataTypeDictionary.Add("autodesk.spec:spec.string","TEXT" );
      mDataTypeDictionary.Add("measurable:currency","CURRENCY");
      mDataTypeDictionary.Add("reference:image","IMAGE");
      mDataTypeDictionary.Add("string:url","URL");
    }
  }
}
