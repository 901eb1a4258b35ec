// Stand-in for the Revit API database types (Autodesk.Revit.DB): not Revit, a plain host stand-in.
// A document is a text file, one element a line, fields split by '|', '#' starting a comment:
//   <id>|param|<name>|<guid>|<data type id>          a SharedParameterElement
//   <id>|type|<family name>|<type name>|<parameters> a FamilySymbol
//   <id>|instance|<name>|<parameters>                a FamilyInstance
//   <id>|element|<name>|<parameters>                 any other element
// <parameters> is comma-separated: a GUID is a shared parameter, any other word one that is not.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        public int IntegerValue { get; }

        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public override bool Equals(object obj)
        {
            return obj is ElementId other && other.IntegerValue == IntegerValue;
        }

        public override int GetHashCode()
        {
            return IntegerValue;
        }

        public override string ToString()
        {
            return IntegerValue.ToString();
        }
    }

    public class ElementSet
    {
    }

    public class ForgeTypeId
    {
        public string TypeId { get; }

        public ForgeTypeId(string typeId)
        {
            TypeId = typeId;
        }
    }

    public class InternalDefinition
    {
        ForgeTypeId mDataType;

        public InternalDefinition(ForgeTypeId dataType)
        {
            mDataType = dataType;
        }

        public ForgeTypeId GetDataType()
        {
            return mDataType;
        }
    }

    public class Parameter
    {
        internal string mWord;

        public Parameter(string word)
        {
            mWord = word;
            Guid guid;
            IsShared = Guid.TryParse(word, out guid);
            GUID = guid;
        }

        public bool IsShared { get; }

        public Guid GUID { get; }
    }

    public class Element
    {
        public Element(ElementId id, string name, IEnumerable<Parameter> parameters)
        {
            Id = id;
            Name = name;
            Parameters = parameters.ToList();
            IsValidObject = true;
        }

        public ElementId Id { get; }

        public string Name { get; }

        public List<Parameter> Parameters { get; }

        public bool IsValidObject { get; internal set; }
    }

    public class ElementType : Element
    {
        public ElementType(ElementId id, string name, IEnumerable<Parameter> parameters) : base(id, name, parameters)
        {
        }
    }

    public class FamilySymbol : ElementType
    {
        public FamilySymbol(ElementId id, string familyName, string name, IEnumerable<Parameter> parameters) : base(id, name, parameters)
        {
            FamilyName = familyName;
        }

        public string FamilyName { get; }
    }

    public class FamilyInstance : Element
    {
        public FamilyInstance(ElementId id, string name, IEnumerable<Parameter> parameters) : base(id, name, parameters)
        {
        }
    }

    public class SharedParameterElement : Element
    {
        InternalDefinition mDefinition;

        public SharedParameterElement(ElementId id, string name, Guid guid, string dataType) : base(id, name, new Parameter[0])
        {
            GuidValue = guid;
            mDefinition = new InternalDefinition(new ForgeTypeId(dataType));
        }

        public Guid GuidValue { get; }

        public InternalDefinition GetDefinition()
        {
            return mDefinition;
        }
    }

    public class Document
    {
        internal List<Element> mElements = new List<Element>();
        internal ApplicationServices.Application mApplication;
        internal bool mInTransaction;

        public string PathName { get; }

        Document(string pathName)
        {
            PathName = pathName;
        }

        /// <summary>
        /// Reads a document file; throws where the file is missing or a line is not an element.
        /// </summary>
        public static Document Load(string pathName)
        {
            Document doc = new Document(Path.GetFullPath(pathName));
            foreach (string line in File.ReadAllLines(pathName))
            {
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                string[] f = text.Split('|');
                ElementId id = new ElementId(int.Parse(f[0]));
                switch (f[1])
                {
                    case "param":
                        doc.mElements.Add(new SharedParameterElement(id, f[2], Guid.Parse(f[3]), f[4]));
                        break;
                    case "type":
                        doc.mElements.Add(new FamilySymbol(id, f[2], f[3], ReadParameters(f, 4)));
                        break;
                    case "instance":
                        doc.mElements.Add(new FamilyInstance(id, f[2], ReadParameters(f, 3)));
                        break;
                    case "element":
                        doc.mElements.Add(new Element(id, f[2], ReadParameters(f, 3)));
                        break;
                    default:
                        throw new InvalidDataException("Not a document line: " + text);
                }
            }
            return doc;
        }

        static IEnumerable<Parameter> ReadParameters(string[] fields, int index)
        {
            string list = fields.Length > index ? fields[index] : "";
            return list.Split(',').Select(w => w.Trim()).Where(w => w.Length > 0).Select(w => new Parameter(w));
        }

        public Element GetElement(ElementId id)
        {
            return mElements.FirstOrDefault(e => e.Id.Equals(id));
        }

        public ICollection<ElementId> Delete(ElementId id)
        {
            if (!mInTransaction)
            {
                throw new InvalidOperationException("The document is changed outside a transaction.");
            }
            List<ElementId> deleted = new List<ElementId>();
            Element element = GetElement(id);
            if (element != null)
            {
                mElements.Remove(element);
                element.IsValidObject = false;
                deleted.Add(id);
                SharedParameterElement spe = element as SharedParameterElement;
                if (spe != null)
                {
                    foreach (Element e in mElements)
                    {
                        e.Parameters.RemoveAll(p => p.IsShared && p.GUID == spe.GuidValue);
                    }
                }
            }
            return deleted;
        }

        /// <summary>
        /// Closes the document, writing it back first when saveModified is true. The active
        /// document cannot be closed.
        /// </summary>
        public bool Close(bool saveModified)
        {
            if (mApplication != null && mApplication.mActiveDocument == this)
            {
                throw new InvalidOperationException("The active document cannot be closed.");
            }
            if (saveModified)
            {
                File.WriteAllLines(PathName, mElements.Select(Line));
            }
            if (mApplication != null)
            {
                mApplication.Documents.Remove(this);
            }
            return true;
        }

        static string Line(Element e)
        {
            string parameters = string.Join(",", e.Parameters.Select(p => p.mWord));
            if (e is SharedParameterElement spe)
            {
                return string.Join("|", e.Id, "param", e.Name, spe.GuidValue, spe.GetDefinition().GetDataType().TypeId);
            }
            if (e is FamilySymbol fs)
            {
                return string.Join("|", e.Id, "type", fs.FamilyName, e.Name, parameters);
            }
            return string.Join("|", e.Id, e is FamilyInstance ? "instance" : "element", e.Name, parameters);
        }
    }

    public class FilteredElementCollector
    {
        List<Element> mElements;

        public FilteredElementCollector(Document doc)
        {
            mElements = new List<Element>(doc.mElements);
        }

        FilteredElementCollector Keep(Func<Element, bool> test)
        {
            mElements = mElements.Where(test).ToList();
            return this;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            return Keep(e => type.IsInstanceOfType(e));
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            return Keep(e => e is ElementType);
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            return Keep(e => !(e is ElementType));
        }

        public FilteredElementCollector UnionWith(FilteredElementCollector other)
        {
            mElements = mElements.Union(other.mElements).ToList();
            return this;
        }

        public IList<Element> ToElements()
        {
            return mElements;
        }
    }

    public class Transaction : IDisposable
    {
        Document mDoc;

        public Transaction(Document doc, string name)
        {
            mDoc = doc;
        }

        public void Start()
        {
            mDoc.mInTransaction = true;
        }

        public void Commit()
        {
            mDoc.mInTransaction = false;
        }

        public void Dispose()
        {
            mDoc.mInTransaction = false;
        }
    }
}
