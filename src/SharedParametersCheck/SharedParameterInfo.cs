/*
 * Holds one shared parameter's name, GUID, element, id and data-type label, along with a list of
 * model elements tied to it. WhatElements reduces that list to a sorted, comma-separated summary
 * of distinct element kinds in mOnWhat.
 */
namespace SharedParametersCheck
{
  using System;
  using System.Collections.Generic;
  using Autodesk.Revit.DB;
  using System.Windows.Forms;
  using Autodesk.Revit.UI;
  using Microsoft.Win32;

  public class SharedParameterInfo
  {
    const string MSGBOXTITLE = "Shared Parameters Check";
    public List<Element> mElements = new List<Element>();
    public string mOnWhat = "";
    public string mGuid;
    public string mName;
    public ElementId mId;
    public SharedParameterElement mElement;
    public string mParameterType = "";
    public bool mDeleted;

    public SharedParameterInfo(string name, string guid, SharedParameterElement elem, string pt)

    {
      mName = name;
      mGuid = guid;

      mElement = elem;
      mParameterType = pt;
      mId = elem.Id;
    }

    public string ElementsCount()
    {
      return mElements.Count.ToString();
    }

    public void WhatElements()
    {
      List<string> l = new List<string>();

      // The label is the last dotted segment of the element's ToString, refined for family symbols
      // and instances.
      foreach (Element e in mElements)
      {
        string s = e.ToString();
        string[] sa = s.Split(new char[] {'.'});
        var typeLabel = sa[sa.Length-1];
        if (typeLabel.Equals("FamilySymbol")) 
        { 
          FamilySymbol fs = e as FamilySymbol;
          // Family symbols are labelled as family name, colon, symbol name.
          typeLabel = fs.FamilyName + ": " + fs.Name;
        }
        else if (typeLabel.Equals("FamilyInstance"))
        {
          FamilyInstance fi = e as FamilyInstance;
          typeLabel = typeLabel + "(" + fi.Name + ")";
        }

        // Duplicates are dropped, so many walls give one Wall entry.
        if (!l.Contains(typeLabel))
        {
          l.Add(typeLabel);
        }
      }

      l.Sort();

      // Example: two walls and a FamilyInstance named X give FamilyInstance(X),Wall, and an empty
      // element list leaves an empty string.
      mOnWhat = "";
      foreach (string ss in l)
      {
        if (mOnWhat.Equals(""))
        {
          mOnWhat = ss;
        }
        else
        {
          mOnWhat = mOnWhat + "," + ss;
        }
      }


    }
  }
}
