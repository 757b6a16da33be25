// Stand-in for AutoCAD (host program): the application with its open drawings. The active
// document is set by whoever plays the host (the example or a test).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Database Database { get; }
        public Editor Editor { get; }
        public TransactionManager TransactionManager => Database.TransactionManager;

        /// <summary>
        /// Command lines sent to the host, in order; the stand-in runs none of them.
        /// </summary>
        public List<string> Comandi_Inviati { get; } = new List<string>();

        public Document()
        {
            Database = new Database();
            Editor = new Editor(this);
        }

        public void SendStringToExecute(string Comando, bool Attiva, bool Racchiudi, bool Eco)
        {
            Comandi_Inviati.Add(Comando);
        }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
