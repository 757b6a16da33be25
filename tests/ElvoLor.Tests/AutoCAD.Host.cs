using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using KernelDichiarazioni;
using static ElvoLor.Tests.Dialoghi;

namespace ElvoLor.Tests
{
    // The AutoCAD jobs as a user runs them: the example's drawing in a temp folder, a command of ElvoLor.dll run
    // on a pick, the forms it opens driven by Guida.
    internal static class AutoCAD_Host
    {
        public static string Cartella;
        public static Document Documento;

        public static Document Crea()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            Cartella = Path.Combine(Path.GetTempPath(), "ElvoLor_AutoCAD_" + Guid.NewGuid().ToString("N"));
            Documento = AutoCADHost.Disegno.Crea(Cartella);
            Dichiarazioni_Globali.FCarDb = false;
            return Documento;
        }

        public static string File_Dei => Path.Combine(Cartella, "Disegno.dei");

        // The rules a user saves in the measurement form, written to the drawing's .dei: on the lines of layer MURI
        // (M.01, their length) and on the circle alone (C.01, its area).
        public static void Salva_Regole()
        {
            RRD.Revit = new Rvt { FilePath = Cartella.Replace('/', '\\') + "\\", FileName = "Disegno" };
            RRD rrd = new RRD();
            Array.Clear(Dichiarazioni_Globali.TblEP, 0, Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(Dichiarazioni_Globali.TblFrm, 0, Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(Dichiarazioni_Globali.TblCmpt, 0, Dichiarazioni_Globali.TblCmpt.Length);
            Dichiarazioni_Globali.MaxEP = Dichiarazioni_Globali.MaxFrm = Dichiarazioni_Globali.MaxCmpt = 0;
            string Fase = "C$" + Kernel_Lingua.cl.Str(1155) + "$" + Kernel_Lingua.cl.Str(1155) + "$" + Kernel_Lingua.cl.Str(1155) + "$" + Kernel_Lingua.cl.Str(1156);
            long Ep_Muri = Dichiarazioni_Globali.CaricaEpDrop("<Tariffa>M.01</Tariffa><DesRidotta>Muratura</DesRidotta><DesBreve>Muratura</DesBreve><DesEstesa>Muratura</DesEstesa><UnMisura>m</UnMisura><Prezzo1>10</Prezzo1>", null, "");
            long Ep_Cerchio = Dichiarazioni_Globali.CaricaEpDrop("<Tariffa>C.01</Tariffa><DesRidotta>Pozzetto</DesRidotta><DesBreve>Pozzetto</DesBreve><DesEstesa>Pozzetto</DesEstesa><UnMisura>m2</UnMisura><Prezzo1>20</Prezzo1>", null, "");
            long Muri = rrd.CaricaFormula(-1, Ep_Muri, "Muri", "", "Muro", "", "$Lung$", "", "", "", false, true, "Linea", Fase, "", false);
            long Pozzetto = rrd.CaricaFormula(-1, Ep_Cerchio, "Pozzetto", "", "Pozzetto", "", "$Area$", "", "", "", false, true, "Cerchio", Fase, "", false);
            rrd.AssociaEntFrm("F", "Linea:MURI", Muri, "Linea", 1);
            rrd.AssociaEntFrm("E", Entita<Circle>()[0].Handle.ToString(), Pozzetto, "Cerchio", 1);
            Dichiarazioni_Globali.ScriviDatabase("");
            Dichiarazioni_Globali.FCarDb = false;
        }

        // The drawing's entities of one class (as the example builds them, in order).
        public static List<T> Entita<T>() where T : Entity
        {
            List<T> Elenco = new List<T>();
            using (Transaction Tr = Documento.TransactionManager.StartTransaction())
            {
                foreach (ObjectId Id in Documento.Editor.SelectAll().Value.GetObjectIds())
                {
                    if (Tr.GetObject(Id, OpenMode.ForRead) is T Ent)
                    {
                        Elenco.Add(Ent);
                    }
                }
            }
            return Elenco;
        }

        // Runs the command on the pick, the user at its dialogs (Dialoghi); returns what they showed.
        public static List<string> Esegui(string Comando, IEnumerable<Entity> Selezione, Action<Form> Guida = null, int Secondi = 60)
        {
            return Dialoghi.Esegui(() => AutoCADHost.Comandi.Esegui(Comando, Selezione.Select(Ent => Ent.Id)), Guida, null, Secondi);
        }

        // In the measurement form: "Aggiungi" from the grid's menu, the rule's fields typed in, "Salva".
        public static void Nuova_Regola(Form Finestra, string Tariffa, string Lunghezza)
        {
            Evento(Finestra, "TgBtnGriglia_Click", Controllo<Control>(Finestra, "TgBtnGriglia"));
            ContextMenuStrip Menu = (ContextMenuStrip)Finestra.GetType().GetField("MenuGridStrip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Finestra);
            Menu.Items.Cast<ToolStripItem>().First(Voce => Voce.Text == "Aggiungi").Select();
            Evento(Finestra, "MenuGridStrip_Click", Menu);
            Controllo<TextBox>(Finestra, "TxTariffa").Text = Tariffa;
            Controllo<TextBox>(Finestra, "TxDescSintetica").Text = "Voce " + Tariffa;
            Controllo<ComboBox>(Finestra, "TxUnMis").Text = "m";
            Controllo<TextBox>(Finestra, "TxPrezzo").Text = "10,00";
            Controllo<TextBox>(Finestra, "TxLunghezza").Text = Lunghezza;
            Evento(Finestra, "BtnSalva_Click", Controllo<Control>(Finestra, "BtnSalva"));
            Finestra.Close();
        }
    }
}
