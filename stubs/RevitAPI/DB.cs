// Stand-in for the Revit API (host program): Autodesk.Revit.DB core, a document holding elements with ids,
// categories, types, levels, materials and parameters, with collectors, filters and transactions over that data.
// Members that exist only in the stand-in (for the host to give an element its data) have Italian names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        private readonly long valore;
        public ElementId(long id) { valore = id; }
        public int IntegerValue => (int)valore;
        public static ElementId InvalidElementId { get; } = new ElementId(-1);
        public override bool Equals(object obj) => obj is ElementId o && o.valore == valore;
        public override int GetHashCode() => valore.GetHashCode();
        public override string ToString() => valore.ToString();
        public static bool operator ==(ElementId a, ElementId b) => ReferenceEquals(a, b) || (a is object && a.Equals(b));
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Document : IDisposable
    {
        private readonly List<Element> elementi = new List<Element>();
        private long prossimo_Id = 1;

        public Document(string pathName) { PathName = pathName; }
        public string PathName { get; set; }
        public string Title => System.IO.Path.GetFileNameWithoutExtension(PathName.Replace('\\', '/'));
        public bool IsModelInCloud { get; set; }
        public View ActiveView { get; set; }
        public ProjectInfo ProjectInformation => elementi.OfType<ProjectInfo>().FirstOrDefault();
        public IEnumerable<Phase> Phases => elementi.OfType<Phase>();
        public List<Transaction> Transazioni { get; } = new List<Transaction>();
        internal IEnumerable<Element> Elementi => elementi;

        public T Aggiungi<T>(T element) where T : Element
        {
            if (element.Id == null) { element.Id = new ElementId(prossimo_Id); }
            prossimo_Id = Math.Max(prossimo_Id, element.Id.IntegerValue) + 1;
            element.Document = this;
            elementi.Add(element);
            return element;
        }

        public Element GetElement(ElementId id) => id == null ? null : elementi.FirstOrDefault(e => e.Id == id);
        public Element GetElement(Reference reference) => GetElement(reference?.ElementId);

        /// <summary>
        /// Removes only the element itself and returns just its id, with no open transaction
        /// required; Revit also deletes dependent elements, returns all their ids and refuses
        /// changes made outside a transaction.
        /// </summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            Element element = GetElement(elementId);
            if (element == null) { throw new ArgumentException("Elemento inesistente: " + elementId); }
            elementi.Remove(element);
            return new List<ElementId> { elementId };
        }

        /// <summary>
        /// The file's contents and the load options are ignored: one Family and one FamilySymbol
        /// named after the file are added, unlike Revit, which loads the family's real types from
        /// the file.
        /// </summary>
        public bool LoadFamily(string filename, IFamilyLoadOptions familyLoadOptions, out Family family)
        {
            family = null;
            if (!System.IO.File.Exists(filename)) { return false; }
            string nome = System.IO.Path.GetFileNameWithoutExtension(filename.Replace('\\', '/'));
            family = Aggiungi(new Family { Name = nome });
            Aggiungi(new FamilySymbol { Name = nome, Family = family });
            return true;
        }

        /// <summary>
        /// Empty in this stub, unlike Revit, which regenerates the model.
        /// </summary>
        public void Regenerate() { }
        public void Close(bool saveModified) { }
        public void Dispose() { }
    }

    public class Element : IDisposable
    {
        private readonly Dictionary<ElementId, Quantita_Materiale> materiali = new Dictionary<ElementId, Quantita_Materiale>();

        public Element() { Parameters = new ParameterSet(); }
        public Document Document { get; internal set; }
        public ElementId Id { get; set; }
        public string Name { get; set; } = "";
        public Category Category { get; set; }
        public ParameterSet Parameters { get; }
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
        public ElementId DemolishedPhaseId { get; set; } = ElementId.InvalidElementId;
        public Location Location { get; set; }
        public BoundingBoxXYZ Ingombro { get; set; }

        public ElementId GetTypeId() => TypeId;
        public ElementId ChangeTypeId(ElementId typeId)
        {
            TypeId = typeId;
            Name = Document.GetElement(typeId).Name;
            return typeId;
        }

        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Definition.Name == name);
        public Parameter get_Parameter(BuiltInParameter parameterId) => Parameters.FirstOrDefault(p => p.BuiltInParameter == parameterId);

        /// <summary>
        /// Returns the same box whatever view is passed, while Revit gives the box as shown in that
        /// view.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view) => Ingombro;
        public bool CanBeHidden(View view) => Category != null;
        public Geometria_Elemento get_Geometry(Options options) => Ingombro == null ? null : new Geometria_Elemento(Ingombro);

        public void Imposta_Materiale(ElementId materialId, double area, double volume, bool pittura = false)
        {
            materiali[materialId] = new Quantita_Materiale { Area = area, Volume = volume, Pittura = pittura };
        }
        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials) => materiali.Where(m => m.Value.Pittura == returnPaintMaterials).Select(m => m.Key).ToList();
        public double GetMaterialArea(ElementId materialId, bool usePaintMaterial) =>
            materiali.TryGetValue(materialId, out Quantita_Materiale q) && q.Pittura == usePaintMaterial ? q.Area : 0;
        public double GetMaterialVolume(ElementId materialId) =>
            materiali.TryGetValue(materialId, out Quantita_Materiale q) && !q.Pittura ? q.Volume : 0;

        /// <summary>
        /// All four flags are ignored, so every family instance or opening hosted by this element
        /// counts, whereas Revit filters inserts by them.
        /// </summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document.Elementi.Where(e => (e as FamilyInstance)?.Host == this || (e as Opening)?.Host == this).Select(e => e.Id).ToList();

        public void Dispose() { }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares its ParameterSet and material table with
        /// the original, whereas a Revit copy has parameters of its own.
        /// </summary>
        internal Element Copia()
        {
            Element copia = (Element)MemberwiseClone();
            copia.Id = null;
            return copia;
        }

        private struct Quantita_Materiale
        {
            public double Area, Volume;
            public bool Pittura;
        }
    }

    public class Category
    {
        public Category(BuiltInCategory builtInCategory, string name) { BuiltInCategory = builtInCategory; Name = name; }
        public string Name { get; set; }
        public BuiltInCategory BuiltInCategory { get; }
    }

    public enum BuiltInCategory { INVALID, OST_Parts, OST_Ramps, OST_Rooms }

    public enum BuiltInParameter { INVALID, ALL_MODEL_MARK }

    public enum StorageType { Integer, Double, String, ElementId }

    public class Definition
    {
        public Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public class Parameter
    {
        private object valore;

        public Parameter(string name, StorageType storageType, object value, BuiltInParameter builtInParameter = BuiltInParameter.INVALID)
        {
            Definition = new Definition(name); StorageType = storageType; valore = value; BuiltInParameter = builtInParameter;
        }
        public Parameter(string name, object value, BuiltInParameter builtInParameter = BuiltInParameter.INVALID)
            : this(name, value is string ? StorageType.String : value is int ? StorageType.Integer : value is ElementId ? StorageType.ElementId : StorageType.Double, value, builtInParameter)
        {
        }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public BuiltInParameter BuiltInParameter { get; }
        public string Testo_Valore { get; set; }
        public bool HasValue => valore != null;

        public double AsDouble() => valore is IConvertible ? Convert.ToDouble(valore) : 0;
        public int AsInteger() => valore is IConvertible ? Convert.ToInt32(valore) : 0;
        public string AsString() => StorageType == StorageType.String ? (string)valore : null;
        public string AsValueString() => Testo_Valore ?? (valore is ElementId id ? id.ToString() : Convert.ToString(valore, System.Globalization.CultureInfo.InvariantCulture));
        public bool Set(string value) { valore = value; Testo_Valore = null; return true; }
    }

    public class ParameterSet : IEnumerable<Parameter>
    {
        private readonly List<Parameter> parametri = new List<Parameter>();
        public void Insert(Parameter item) => parametri.Add(item);
        public bool IsEmpty => parametri.Count == 0;
        public ParameterSetIterator ForwardIterator() => new ParameterSetIterator(parametri);
        public IEnumerator<Parameter> GetEnumerator() => parametri.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ParameterSetIterator
    {
        private readonly List<Parameter> parametri;
        private int posizione = -1;
        internal ParameterSetIterator(List<Parameter> parametri) { this.parametri = parametri; }
        public bool MoveNext() => ++posizione < parametri.Count;
        public void Reset() => posizione = -1;
        public object Current => parametri[posizione];
    }

    /// <summary>
    /// Empty in this stub, unlike Revit's ElementSet, which is a collection of elements.
    /// </summary>
    public class ElementSet
    {
    }

    public class ElementSetIterator
    {
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passa(Element element);
    }

    public class ElementIsElementTypeFilter : ElementFilter
    {
        private readonly bool inverted;
        public ElementIsElementTypeFilter(bool inverted) { this.inverted = inverted; }
        internal override bool Passa(Element element) => (element is ElementType) != inverted;
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly ElementFilter primo, secondo;
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) { primo = filter1; secondo = filter2; }
        internal override bool Passa(Element element) => primo.Passa(element) || secondo.Passa(element);
    }

    /// <summary>
    /// Iterating or counting works with no filter applied, where Revit throws
    /// InvalidOperationException until at least one filter has been applied.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        private IEnumerable<Element> elementi;

        public FilteredElementCollector(Document document) { elementi = document.Elementi.ToList(); }
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            View vista = document.GetElement(viewId) as View;
            elementi = document.Elementi.Where(e => !(e is View) && (vista == null || !vista.Nasconde(e.Id))).ToList();
        }

        public FilteredElementCollector OfClass(Type type) { elementi = elementi.Where(e => type.IsInstanceOfType(e)).ToList(); return this; }
        public FilteredElementCollector OfCategory(BuiltInCategory category) { elementi = elementi.Where(e => e.Category != null && e.Category.BuiltInCategory == category).ToList(); return this; }
        public FilteredElementCollector WhereElementIsNotElementType() { elementi = elementi.Where(e => !(e is ElementType)).ToList(); return this; }
        public FilteredElementCollector WherePasses(ElementFilter filter) { elementi = elementi.Where(filter.Passa).ToList(); return this; }
        public IList<Element> ToElements() => elementi.ToList();
        public ICollection<ElementId> ToElementIds() => elementi.Select(e => e.Id).ToList();
        public int GetElementCount() => elementi.Count();
        public IEnumerator<Element> GetEnumerator() => elementi.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    // Each started transaction stays in its document's list with its state: "Avviata", "Confermata" or "Annullata"
    // (disposed without commit).
    public class Transaction : IDisposable
    {
        private readonly Document documento;

        public Transaction(Document document) { documento = document; }
        public Transaction(Document document, string name) { documento = document; Nome = name; }
        public string Nome { get; private set; }
        public string Stato { get; private set; } = "";

        /// <summary>
        /// Start and Commit return nothing here, while in Revit both return a TransactionStatus.
        /// </summary>
        public void Start() { Stato = "Avviata"; documento.Transazioni.Add(this); }
        public void Start(string name) { Nome = name; Start(); }
        public void Commit() { Stato = "Confermata"; }
        /// <summary>
        /// Only relabels the transaction: edits made since Start stay in the document, unlike
        /// Revit, which rolls them back.
        /// </summary>
        public void Dispose() { if (Stato == "Avviata") { Stato = "Annullata"; } }
    }

    public class CopyPasteOptions
    {
        internal IDuplicateTypeNamesHandler Gestore { get; private set; }
        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) { Gestore = handler; }
    }

    public class Transform
    {
        public static Transform Identity { get; } = new Transform();
    }

    public static class ElementTransformUtils
    {
        /// <summary>
        /// The transform is ignored and each element is copied where it is, while Revit applies the
        /// transform to the copies.
        /// </summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            List<ElementId> copiati = new List<ElementId>();
            foreach (ElementId id in elementsToCopy)
            {
                Element originale = sourceDocument.GetElement(id);
                if (destinationDocument.Elementi.Any(e => e.GetType() == originale.GetType() && e.Name == originale.Name)
                    && options.Gestore?.OnDuplicateTypeNamesFound(new DuplicateTypeNamesHandlerArgs()) == DuplicateTypeAction.UseDestinationTypes)
                {
                    continue;
                }
                copiati.Add(destinationDocument.Aggiungi(originale.Copia()).Id);
            }
            return copiati;
        }
    }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
    }

    public enum ViewType { FloorPlan, CeilingPlan, EngineeringPlan, DrawingSheet, DraftingView, Detail, ThreeD }

    public class View : Element
    {
        private readonly HashSet<ElementId> nascosti = new HashSet<ElementId>();
        private readonly HashSet<ElementId> nascosti_Temporanei = new HashSet<ElementId>();

        public ViewType ViewType { get; set; }
        internal bool Nasconde(ElementId id) => nascosti.Contains(id) || nascosti_Temporanei.Contains(id);
        public void HideElements(ICollection<ElementId> elementIds) { nascosti.UnionWith(elementIds); }
        public void UnhideElements(ICollection<ElementId> elementIds) { nascosti.ExceptWith(elementIds); }
        public void HideElementTemporary(ElementId elementId) { nascosti_Temporanei.Add(elementId); }
    }

    public class Options
    {
        public View View { get; set; }
        public bool ComputeReferences { get; set; }
    }

    public class Geometria_Elemento
    {
        private readonly BoundingBoxXYZ ingombro;
        internal Geometria_Elemento(BoundingBoxXYZ ingombro) { this.ingombro = ingombro; }
        public BoundingBoxXYZ GetBoundingBox() => ingombro;
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator *(XYZ a, double k) => new XYZ(a.X * k, a.Y * k, a.Z * k);
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    public class Curve
    {
        private readonly XYZ inizio, fine;
        public Curve(XYZ inizio, XYZ fine) { this.inizio = inizio; this.fine = fine; }
        /// <summary>
        /// Interpolates in a straight line and ignores the normalized flag, whereas Revit evaluates
        /// the curve's own shape and reads a raw parameter when the flag is false.
        /// </summary>
        public XYZ Evaluate(double parameter, bool normalized) => inizio + (fine - inizio) * parameter;
    }

    public class Location
    {
    }

    public class LocationPoint : Location
    {
        public XYZ Point { get; set; }
    }

    public class LocationCurve : Location
    {
        public Curve Curve { get; set; }
    }
}
