/*
 * Holds the form's shared static state: column indexes, row and control heights, menu settings,
 * selection strings and three Windows Forms timers, all shared by every instance of the form
 * within the process.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Clipboard = System.Windows.Forms.Clipboard;
using DataFormats = System.Windows.Forms.DataFormats;
using Timer = System.Windows.Forms.Timer;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
       
        /// <summary>
        /// Created once at type initialization, so every form instance shares this timer; a Windows
        /// Forms timer raises Tick on the UI thread that pumps messages.
        /// </summary>
        public static Timer Tm = new Timer();

        public static int Val_ea_Grid = 0;

        /// <summary>
        /// These column indexes are mutable static fields rather than constants, so a change at
        /// runtime affects every instance that reads them.
        /// </summary>
        public static int IDX_COL_N = 0;

        public static int IDX_COL_ARTICOLO = 1;

        public static int IDX_COL_TARIFFA = 0;

        public static int IDX_COL_DESC = 1;

        public static int IDX_COL_NOME = 2;

        public static int IDX_COL_MUL = 3;

        public static int IDX_COL_STI = 4;

        public static int IDX_COL_IDEP = 5;

        public static int IDX_COL_IDFRM = 6;

        public static int ALT_RIGA = 15;

        public static int AltezzaControllo = 62;

        public static string TipoMenu = "Standard";

        public static string Tipo_Variabile = "";

        public static string Intestazione_Menu = "";

        public static bool UsoEsclusivo = false;

        public static string ElencoMaterialiAssociati = "";

        public static string Elenco_Misure_Mep_Selezionate = "";

        public static string Range_Valori_Selezionati = "";

        private static Timer myTimer = new Timer();

        /// <summary>
        /// Private, unlike Tm, so only code in this class can start or stop it.
        /// </summary>
        private static Timer TimerClipBoard = new Timer();
    }
}
