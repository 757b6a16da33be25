/*
 * Holds a single static Boolean, Listino_CRB, as program-wide shared state.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

class Kernel_CRB
{
    /// <summary>
    /// Starts false, as static fields do, until a caller assigns it.
    /// </summary>
    public static Boolean Listino_CRB;
}
