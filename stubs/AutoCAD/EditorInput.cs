// Stand-in for AutoCAD (host program): the command line's selection prompts. The user's pick
// is the list Selezione, filled by whoever plays the user.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        Cancel,
        Error
    }

    public class PromptSelectionOptions
    {
        public bool SingleOnly { get; set; }
        public bool SinglePickInSpace { get; set; }
        public string MessageForAdding { get; set; }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] Ids;

        internal SelectionSet(IEnumerable<ObjectId> Ids)
        {
            this.Ids = Ids.ToArray();
        }

        public int Count => Ids.Length;

        public ObjectId[] GetObjectIds()
        {
            return (ObjectId[])Ids.Clone();
        }
    }

    public class PromptSelectionResult
    {
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }

        internal PromptSelectionResult(PromptStatus Status, SelectionSet Value)
        {
            this.Status = Status;
            this.Value = Value;
        }
    }

    public class SelectionFilter
    {
        internal readonly TypedValue[] Valori;

        public SelectionFilter(TypedValue[] Valori)
        {
            this.Valori = Valori;
        }

        internal bool Accetta(Entity Ent)
        {
            foreach (TypedValue V in Valori)
            {
                string Testo = Convert.ToString(V.Valore);
                if (V.Codice == 0 && !string.Equals(Ent.Classe_Dxf, Testo, StringComparison.OrdinalIgnoreCase)) return false;
                if (V.Codice == 8 && !string.Equals(Ent.Layer, Testo, StringComparison.OrdinalIgnoreCase)) return false;
            }
            return true;
        }
    }

    public class Editor
    {
        private readonly Document Documento;

        /// <summary>
        /// The objects the user picks at the next GetSelection prompt, which takes them: a later
        /// prompt finds the list empty, which means the user cancels it, unless it is filled again.
        /// </summary>
        public List<ObjectId> Selezione { get; } = new List<ObjectId>();

        internal Editor(Document Documento)
        {
            this.Documento = Documento;
        }

        public PromptSelectionResult GetSelection(PromptSelectionOptions Opzioni)
        {
            List<ObjectId> Ids = Selezione.Where(Id => Id.Oggetto != null && !Id.Oggetto.IsErased).ToList();
            Selezione.Clear();
            if (Opzioni.SingleOnly && Ids.Count > 1) Ids = Ids.Take(1).ToList();
            if (Ids.Count == 0) return new PromptSelectionResult(PromptStatus.Cancel, null);
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(Ids));
        }

        public PromptSelectionResult SelectAll()
        {
            return SelectAll(null);
        }

        public PromptSelectionResult SelectAll(SelectionFilter Filtro)
        {
            List<ObjectId> Ids = Documento.Database.Oggetti.OfType<Entity>()
                .Where(E => !E.IsErased && (Filtro == null || Filtro.Accetta(E)))
                .Select(E => E.Id).ToList();
            if (Ids.Count == 0) return new PromptSelectionResult(PromptStatus.Error, null);
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(Ids));
        }

        /// <summary>
        /// Redraws the drawing; the stand-in has nothing on screen.
        /// </summary>
        public void Regen()
        {
        }
    }
}
