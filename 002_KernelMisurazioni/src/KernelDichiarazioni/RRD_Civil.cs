using System;
using Autodesk.AutoCAD.EditorInput;

namespace KernelDichiarazioni
{
    /// <summary>
    /// Civil 3D side: the entities picked by the user and the reader of the drawing's data file.
    /// </summary>
    public class RRD_Civil
    {
        public static PromptSelectionResult Selection;

        /// <summary>
        /// Reads the drawing's .dei file, which has the project's format and sits beside the
        /// drawing (RRD.Revit holds the drawing's folder and name), into the tables.
        /// </summary>
        public static bool LeggiDatabase_Civil()
        {
            return RRD_Revit.LeggiDatabase_Revit("C");
        }
    }
}
