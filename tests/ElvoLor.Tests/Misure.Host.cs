using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ElvoLor.Tests
{
    // The measurement jobs as a user runs them: the example host's model with its file in a temp folder, a command run
    // as the host runs it, and the dialogs it shows driven from a timer (message boxes answered and their texts kept).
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

        public static string File_Dei => Path.Combine(Cartella, "Progetto.dei");

        // Runs the command on the selection; each form it opens (not a message box) goes once to Guida, which drives it
        // as a user would and closes it. Message boxes are answered OK or Yes and their text is kept.
        // Anything still open after Secondi is closed, and the test fails.
        public static Result Esegui(string Comando, IEnumerable<ElementId> Selezione, Action<Form> Guida, int Secondi = 30)
        {
            Messaggi.Clear();
            Finestre.Clear();
            HashSet<Form> Viste = new HashSet<Form>();
            Stopwatch Tempo = Stopwatch.StartNew();
            bool Scaduto = false;
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 100 };
            Exception Errore = null;
            Timer.Tick += (s, e) =>
            {
                foreach (Form Aperta in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (Tempo.Elapsed.TotalSeconds > Secondi)
                    {
                        Scaduto = true;
                        if (Aperta.Modal)
                        {
                            Aperta.Dispose();
                        }
                        continue;
                    }
                    if (!Aperta.Visible || Viste.Contains(Aperta))
                    {
                        continue;
                    }
                    FieldInfo Testo = Aperta.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (Testo != null)
                    {
                        Viste.Add(Aperta);
                        Messaggi.Add((string)Testo.GetValue(Aperta));
                        Aperta.DialogResult = Risposta(Aperta);
                        Aperta.Close();
                    }
                    else if (Aperta.Modal)
                    {
                        Viste.Add(Aperta);
                        Finestre.Add(Aperta.GetType().Name);
                        // Out of the tick: a timer does not tick again while its handler runs (Mono), and Guida may open dialogs.
                        Aperta.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                Guida(Aperta);
                            }
                            catch (Exception Ecc)
                            {
                                Errore = Errore ?? Ecc;
                                Aperta.Dispose();
                            }
                        }));
                    }
                }
            };
            Timer.Start();
            try
            {
                string Messaggio = "";
                return RevitHost.Comandi.Esegui(Comando, App, Selezione.ToList(), ref Messaggio);
            }
            finally
            {
                Timer.Stop();
                Timer.Dispose();
                if (Errore != null)
                {
                    throw new Exception("Guida: " + Errore.Message, Errore);
                }
                if (Scaduto)
                {
                    throw new TimeoutException("Dialogo non chiuso; messaggi: " + string.Join(" | ", Messaggi));
                }
            }
        }

        private static DialogResult Risposta(Form Messaggio)
        {
            FieldInfo Pulsanti = Messaggio.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
            MessageBoxButtons Tipo = (MessageBoxButtons)Pulsanti.GetValue(Messaggio);
            return Tipo == MessageBoxButtons.YesNo || Tipo == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
        }

        // Opens the grid menu with its button and clicks the item with that text.
        public static void Voce_Menu(Form Finestra, string Testo)
        {
            Evento(Finestra, "TgBtnGriglia_Click", Controllo<Control>(Finestra, "TgBtnGriglia"));
            ContextMenuStrip Menu = (ContextMenuStrip)Finestra.GetType().GetField("MenuGridStrip", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Finestra);
            Menu.Items.Cast<ToolStripItem>().First(v => v.Text == Testo).Select();
            Evento(Finestra, "MenuGridStrip_Click", Menu);
        }

        // "Aggiungi" from the grid menu, the rule's fields typed in, "Salva".
        public static void Nuova_Regola(Form Finestra, string Nome, string Tariffa, string Parti_Uguali = "", string Lunghezza = "$$p$Lunghezza$$", string HPeso = "$$p$Altezza non collegata$$")
        {
            Voce_Menu(Finestra, "Aggiungi");
            Controllo<TextBox>(Finestra, "TxNomeFrm").Text = Nome;
            Controllo<TextBox>(Finestra, "TxTariffa").Text = Tariffa;
            Controllo<TextBox>(Finestra, "TxDescSintetica").Text = "Voce " + Tariffa;
            Controllo<ComboBox>(Finestra, "TxUnMis").Text = "m2";
            Controllo<TextBox>(Finestra, "TxPrezzo").Text = "45,50";
            Controllo<TextBox>(Finestra, "TxParUg").Text = Parti_Uguali;
            Controllo<TextBox>(Finestra, "TxLunghezza").Text = Lunghezza;
            Controllo<TextBox>(Finestra, "TxHPeso").Text = HPeso;
            Evento(Finestra, "BtnSalva_Click", Controllo<Control>(Finestra, "BtnSalva"));
        }

        // The grid as the user sees it: tariff, description and name of each row.
        public static string[] Righe(Form Finestra)
        {
            return Controllo<DataGridView>(Finestra, "GridFormule").Rows.Cast<DataGridViewRow>().Where(r => r.Cells[2].Value != null && r.Cells[2].Value.ToString() != "")
                .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value).ToArray();
        }

        // A click on the grid row showing the rule of that name.
        public static void Seleziona_Riga(Form Finestra, string Nome)
        {
            DataGridView Griglia = Controllo<DataGridView>(Finestra, "GridFormule");
            DataGridViewRow Riga = Griglia.Rows.Cast<DataGridViewRow>().First(r => (r.Cells[2].Value ?? "").ToString() == Nome);
            Griglia.ClearSelection();
            Riga.Selected = true;
            Griglia.CurrentCell = Riga.Cells[2];
        }

        // The file dialog (Mono shows it as a form): the path typed in the name box, then "Open".
        public static void Scegli_File(Form Dialogo, string Percorso)
        {
            List<Control> Tutti = new List<Control>();
            Action<Control> Raccogli = null;
            Raccogli = c => { foreach (Control Figlio in c.Controls) { Tutti.Add(Figlio); Raccogli(Figlio); } };
            Raccogli(Dialogo);
            Tutti.OfType<ComboBox>().First(c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown).Text = Percorso;
            Tutti.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
        }

        // A control of the form by name, wherever it sits.
        public static T Controllo<T>(Form Finestra, string Nome) where T : Control
        {
            return (T)Finestra.Controls.Find(Nome, true).First();
        }

        // Calls a handler of the form (private, as the designer wires it) the way its control's event would.
        public static void Evento(object Oggetto, string Gestore, object Mittente = null)
        {
            MethodInfo Metodo = Oggetto.GetType().GetMethod(Gestore, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            Metodo.Invoke(Oggetto, Metodo.GetParameters().Length == 0 ? null : new object[] { Mittente, EventArgs.Empty });
        }
    }
}
