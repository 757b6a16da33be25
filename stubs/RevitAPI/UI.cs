// Stand-in for the Revit API (host program): Autodesk.Revit.UI, .UI.Selection, .Attributes and .ApplicationServices,
// the application, its documents, the active document with the user's selection, and the ribbon panels an add-in
// creates (kept in the Autodesk.Windows ribbon). Members that exist only in the stand-in have Italian names.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }
    public enum RegenerationOption { Manual }
    public enum JournalingMode { NoCommandData }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute { public TransactionAttribute(TransactionMode mode) { Mode = mode; } public TransactionMode Mode { get; } }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute { public RegenerationAttribute(RegenerationOption option) { Option = option; } public RegenerationOption Option { get; } }

    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute { public JournalingAttribute(JournalingMode mode) { Mode = mode; } public JournalingMode Mode { get; } }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber { get; set; } = "2025";
        public List<Document> Documents { get; } = new List<Document>();

        /// <summary>
        /// An unopened path gives an empty document; the file is never read, while Revit loads the
        /// model from it.
        /// </summary>
        public Document OpenDocumentFile(string modelPath)
        {
            Document documento = Documents.FirstOrDefault(d => string.Equals(d.PathName, modelPath, StringComparison.OrdinalIgnoreCase));
            if (documento != null) { return documento; }
            if (!System.IO.File.Exists(modelPath)) { throw new System.IO.FileNotFoundException(modelPath); }
            documento = new Document(modelPath);
            Documents.Add(documento);
            return documento;
        }
    }

    public enum Lingua_Revit { Italian, English_USA, English_GB, Spanish, German, French }

    public class ControlledApplication
    {
        public Lingua_Revit Language { get; set; } = Lingua_Revit.Italian;
        /// <summary>
        /// Nothing in this stub ever raises this event, unlike Revit, which raises it while
        /// processing failures.
        /// </summary>
        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed, Cancelled }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIApplication(Autodesk.Revit.ApplicationServices.Application application) { Application = application; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }

        public void CreateRibbonTab(string tabName)
        {
            if (Autodesk.Windows.ComponentManager.Ribbon.Tabs.Any(t => t.Id == tabName)) { throw new ArgumentException("Scheda già presente: " + tabName); }
            Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(new Autodesk.Windows.RibbonTab { Id = tabName });
        }

        /// <summary>
        /// A new panel is added even when the tab already has one with that name, which Revit
        /// rejects with an exception.
        /// </summary>
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName) => RibbonPanel.Crea(tabName, panelName);
        public RibbonPanel CreateRibbonPanel(string panelName) => RibbonPanel.Crea(RibbonPanel.Scheda_Componenti_Aggiuntivi, panelName);
    }

    public class UIControlledApplication
    {
        public Autodesk.Revit.ApplicationServices.ControlledApplication ControlledApplication { get; } = new Autodesk.Revit.ApplicationServices.ControlledApplication();
        public RibbonPanel CreateRibbonPanel(string panelName) => RibbonPanel.Crea(RibbonPanel.Scheda_Componenti_Aggiuntivi, panelName);
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(document); }
        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public View ActiveView { get => Document.ActiveView; set => Document.ActiveView = value; }
        public void RefreshActiveView() { }
        public ICollection<ElementId> Elementi_Mostrati { get; private set; } = new List<ElementId>();
        public void ShowElements(ICollection<ElementId> elementIds) { Elementi_Mostrati = new List<ElementId>(elementIds); }
        public void ShowElements(ElementId elementId) { Elementi_Mostrati = new List<ElementId> { elementId }; }
    }

    public enum ContextualHelpType { Url }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { }
    }

    public class PushButtonData
    {
        /// <summary>
        /// Only the text is kept: name, assembly and class are ignored, while Revit uses the
        /// assembly and class to run the command.
        /// </summary>
        public PushButtonData(string name, string text, string assemblyName, string className) { Text = text; }
        internal string Text { get; }
        public string ToolTip { get; set; }
        public object Image { get; set; }
        public object LargeImage { get; set; }
        public void SetContextualHelp(ContextualHelp contextualHelp) { }
    }

    public class PushButton
    {
        private readonly Autodesk.Windows.RibbonItem voce;

        internal PushButton(PushButtonData dati, Autodesk.Windows.RibbonItem voce)
        {
            this.voce = voce;
            voce.Text = dati.Text; voce.ToolTip = dati.ToolTip; voce.Image = dati.Image; voce.LargeImage = dati.LargeImage;
        }
        public string ToolTip { get => voce.ToolTip as string; set => voce.ToolTip = value; }
        public object Image { get => voce.Image; set => voce.Image = value; }
        public object LargeImage { get => voce.LargeImage; set => voce.LargeImage = value; }
        public void SetContextualHelp(ContextualHelp contextualHelp) { }
    }

    public class RibbonPanel
    {
        internal const string Scheda_Componenti_Aggiuntivi = "add-ins";
        private readonly Autodesk.Windows.RibbonPanel pannello;

        private RibbonPanel(Autodesk.Windows.RibbonPanel pannello) { this.pannello = pannello; }

        internal static RibbonPanel Crea(string tabName, string panelName)
        {
            Autodesk.Windows.RibbonControl barra = Autodesk.Windows.ComponentManager.Ribbon;
            Autodesk.Windows.RibbonTab scheda = barra.Tabs.FirstOrDefault(t => t.Id == tabName);
            if (scheda == null) { scheda = new Autodesk.Windows.RibbonTab { Id = tabName }; barra.Tabs.Add(scheda); }
            Autodesk.Windows.RibbonPanel pannello = new Autodesk.Windows.RibbonPanel();
            pannello.Source.Id = "CustomCtrl_%" + tabName + "%" + panelName;
            scheda.Panels.Add(pannello);
            return new RibbonPanel(pannello) { Title = panelName };
        }

        public string Title { get; set; }

        public PushButton AddItem(PushButtonData itemData)
        {
            Autodesk.Windows.RibbonItem voce = new Autodesk.Windows.RibbonItem();
            pannello.Source.Items.Add(voce);
            return new PushButton(itemData, voce);
        }

        public void AddSeparator() { }

        /// <summary>
        /// Adds three ordinary items, not one stacked column as Revit does.
        /// </summary>
        public IList<PushButton> AddStackedItems(PushButtonData item1, PushButtonData item2, PushButtonData item3) => new List<PushButton> { AddItem(item1), AddItem(item2), AddItem(item3) };
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Element }

    public class Selection
    {
        private readonly Document documento;
        private List<ElementId> ids = new List<ElementId>();

        internal Selection(Document document) { documento = document; }

        // What the user would pick next, in order; an empty queue is a pick cancelled with Esc.
        public Queue<ElementId> Scelte_Utente { get; } = new Queue<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(ids);
        public void SetElementIds(ICollection<ElementId> elementIds) { ids = elementIds.Where(id => id != ElementId.InvalidElementId).ToList(); }

        /// <summary>
        /// On an empty queue this throws System.OperationCanceledException, whereas Revit throws
        /// Autodesk.Revit.Exceptions.OperationCanceledException.
        /// </summary>
        public Reference PickObject(ObjectType objectType, string statusPrompt)
        {
            if (Scelte_Utente.Count == 0) { throw new OperationCanceledException(statusPrompt); }
            return new Reference(documento.GetElement(Scelte_Utente.Dequeue()));
        }

        public IList<Element> PickElementsByRectangle(string statusPrompt)
        {
            if (Scelte_Utente.Count == 0) { throw new OperationCanceledException(statusPrompt); }
            List<Element> scelti = new List<Element>();
            while (Scelte_Utente.Count > 0) { scelti.Add(documento.GetElement(Scelte_Utente.Dequeue())); }
            return scelti;
        }
    }
}
