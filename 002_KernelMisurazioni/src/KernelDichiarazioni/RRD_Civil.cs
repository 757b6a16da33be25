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

        public static bool LeggiDatabase_Civil()
        {
            throw new NotImplementedException();
        }
    }
}
