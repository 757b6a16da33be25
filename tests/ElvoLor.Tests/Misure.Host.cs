using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ElvoLor.Tests
{
    // The measurement jobs as a user runs them: the example host's model with its file in a temp folder, a command run
    // as the host runs it, its dialogs driven by Dialoghi.
    internal static class Misure_Host
    {
        public static string Cartella;
        public static UIApplication App;
        public static Wall Muro, Muro_Sottile;
        public static FamilyInstance Porta;
        public static Material Laterizio;
        public static readonly List<string> Messaggi = new List<string>();
        public static readonly List<string> Finestre = new List<string>();

        // The example host's model in a new temp folder; the elements the tests pick from it.
        public static UIApplication Crea_Modello()
        {
            Cartella = Path.Combine(Path.GetTempPath(), "ElvoLor_Misure_" + Guid.NewGuid().ToString("N"));
            App = RevitHost.Modello.Crea(Cartella);
            List<Element> Elementi = new FilteredElementCollector(App.ActiveUIDocument.Document).ToElements().ToList();
            Muro = Elementi.OfType<Wall>().First(m => m.Name == "Muro esterno 30");
            Muro_Sottile = Elementi.OfType<Wall>().First(m => m.Name == "Muro interno 12");
            Porta = Elementi.OfType<FamilyInstance>().First(e => e.Category.Name == "Porte");
            Laterizio = Elementi.OfType<Material>().First(m => m.Name == "Laterizio");

            // A new session: nothing of an earlier model in memory.
            KernelDichiarazioni.Dichiarazioni_Globali.FCarDb = false;
            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            Array.Clear(KernelDichiarazioni.Dichiarazioni_Globali.TblEP, 0, KernelDichiarazioni.Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm, 0, KernelDichiarazioni.Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt, 0, KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt.Length);
            KernelDichiarazioni.Dichiarazioni_Globali.MaxEP = 0;
            KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm = 0;
            KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = 0;
            return App;
        }

        public static string File_Dei => Path.Combine(Cartella, "progetto.dei");

        // Runs the command on the selection through the host, its dialogs driven by Dialoghi: each form it opens goes
        // to Guida; message boxes are answered OK or Yes and their texts kept in Messaggi, the forms' types in Finestre.
        public static Result Esegui(string Comando, IEnumerable<ElementId> Selezione, Action<Form> Guida)
        {
            Result Esito = Result.Failed;
            List<string> Titoli = new List<string>();
            Finestre.Clear();
            List<string> Visti = Dialoghi.Esegui(() =>
            {
                string Messaggio = "";
                Esito = RevitHost.Comandi.Esegui(Comando, App, Selezione.ToList(), ref Messaggio);
            }, F =>
            {
                Titoli.Add(F.Text);
                Finestre.Add(F.GetType().Name);
                Guida(F);
            });
            Messaggi.Clear();
            Messaggi.AddRange(Visti);
            Titoli.ForEach(t => Messaggi.Remove(t));
            return Esito;
        }

        // Opens the grid menu with its button and clicks the item with that text.
        public static void Voce_Menu(Form Finestra, string Testo)
        {
            Dialoghi.Evento(Finestra, "TgBtnGriglia_Click", Dialoghi.Controllo<Control>(Finestra, "TgBtnGriglia"));
            ContextMenuStrip Menu = (ContextMenuStrip)Finestra.GetType().GetField("MenuGridStrip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Finestra);
            Menu.Items.Cast<ToolStripItem>().First(v => v.Text == Testo).Select();
            Dialoghi.Evento(Finestra, "MenuGridStrip_Click", Menu);
        }

        // "Aggiungi" from the grid menu, the rule's fields typed in, "Salva".
        public static void Nuova_Regola(Form Finestra, string Nome, string Tariffa, string Parti_Uguali = "", string Lunghezza = "$$p$Lunghezza$$", string HPeso = "$$p$Altezza non collegata$$")
        {
            Voce_Menu(Finestra, "Aggiungi");
            Dialoghi.Controllo<TextBox>(Finestra, "TxNomeFrm").Text = Nome;
            Dialoghi.Controllo<TextBox>(Finestra, "TxTariffa").Text = Tariffa;
            Dialoghi.Controllo<TextBox>(Finestra, "TxDescSintetica").Text = "Voce " + Tariffa;
            Dialoghi.Controllo<ComboBox>(Finestra, "TxUnMis").Text = "m2";
            Dialoghi.Controllo<TextBox>(Finestra, "TxPrezzo").Text = "45,50";
            Dialoghi.Controllo<TextBox>(Finestra, "TxParUg").Text = Parti_Uguali;
            Dialoghi.Controllo<TextBox>(Finestra, "TxLunghezza").Text = Lunghezza;
            Dialoghi.Controllo<TextBox>(Finestra, "TxHPeso").Text = HPeso;
            Dialoghi.Evento(Finestra, "BtnSalva_Click", Dialoghi.Controllo<Control>(Finestra, "BtnSalva"));
        }

        // The grid as the user sees it: tariff, description and name of each row.
        public static string[] Righe(Form Finestra)
        {
            return Dialoghi.Controllo<DataGridView>(Finestra, "GridFormule").Rows.Cast<DataGridViewRow>().Where(r => r.Cells[2].Value != null && r.Cells[2].Value.ToString() != "")
                .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value).ToArray();
        }

        // A click on the grid row showing the rule of that name.
        public static void Seleziona_Riga(Form Finestra, string Nome)
        {
            DataGridView Griglia = Dialoghi.Controllo<DataGridView>(Finestra, "GridFormule");
            DataGridViewRow Riga = Griglia.Rows.Cast<DataGridViewRow>().First(r => (r.Cells[2].Value ?? "").ToString() == Nome);
            Griglia.ClearSelection();
            Riga.Selected = true;
            Griglia.CurrentCell = Riga.Cells[2];
        }
    }
}
