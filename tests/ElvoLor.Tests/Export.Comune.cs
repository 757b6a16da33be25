using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using WinForms = System.Windows.Forms;

namespace ElvoLor.Tests
{
    // The export's tests: a small model (until examples/RevitHost's Modello lands), its measurement rules saved
    // in the .dei as the add-in saves them, the command run as the host runs it, and a driver for its dialogs.
    internal static class Export_Comune
    {
        private const double Piede = 0.3048;

        // Two levels, walls of two types, a floor; quantities in feet as the host gives them.
        public static UIApplication Modello(string Cartella)
        {
            Directory.CreateDirectory(Cartella);
            Document Doc = new Document(Cartella + "\\Progetto.rvt");
            Level Terra = Doc.Aggiungi(new Level { Name = "Piano terra" });
            Doc.Aggiungi(new Level { Name = "Piano primo" });
            WallType Muro_30 = Doc.Aggiungi(new WallType { Name = "Muro 30" });
            Muro_30.Parameters.Insert(new Parameter("Larghezza", 0.3 / Piede));
            WallType Muro_12 = Doc.Aggiungi(new WallType { Name = "Muro 12" });
            Muro_12.Parameters.Insert(new Parameter("Larghezza", 0.12 / Piede));
            Muro(Doc, Muro_30, Terra, 5, 3);
            Muro(Doc, Muro_30, Terra, 4, 3);
            Muro(Doc, Muro_12, Terra, 2.5, 3);
            FloorType Solaio = Doc.Aggiungi(new FloorType { Name = "Pavimento 5 cm" });
            Floor Pavimento = Doc.Aggiungi(new Floor { Category = new Category(BuiltInCategory.INVALID, "Pavimenti"), TypeId = Solaio.Id, LevelId = Terra.Id });
            Pavimento.Parameters.Insert(new Parameter("Area", 20 / Piede / Piede));
            Pavimento.Parameters.Insert(new Parameter("Volume", 1 / Piede / Piede / Piede));
            Pavimento.Parameters.Insert(new Parameter("Perimetro", 18 / Piede));
            Doc.Aggiungi(new ProjectInfo());
            Application App = new Application();
            App.Documents.Add(Doc);
            return new UIApplication(App) { ActiveUIDocument = new UIDocument(Doc) };
        }

        private static void Muro(Document Doc, WallType Tipo, Level Livello, double Lunghezza, double Altezza)
        {
            Wall M = Doc.Aggiungi(new Wall { Category = new Category(BuiltInCategory.INVALID, "Muri"), TypeId = Tipo.Id, LevelId = Livello.Id, Name = Tipo.Name });
            M.Parameters.Insert(new Parameter("Lunghezza", Lunghezza / Piede));
            M.Parameters.Insert(new Parameter("Altezza non collegata", Altezza / Piede));
            M.Parameters.Insert(new Parameter("Area", Lunghezza * Altezza / Piede / Piede));
        }

        public static List<ElementId> Elementi<T>(UIApplication App) where T : Element
        {
            return new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(T)).ToElementIds().ToList();
        }

        // The rules a user saves in Form_Misurazioni_Dcl: on the type "Muro 30" a wall row and a deduction
        // (negative) row, on the floor instance a floor row; written to Progetto.dei beside the model.
        public static void Salva_Regole(UIApplication App)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            RRD rrd = new RRD();
            rrd.AggiornaContesto(new ExternalCommandData(App), null, false);
            Array.Clear(Dichiarazioni_Globali.TblEP, 0, Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(Dichiarazioni_Globali.TblFrm, 0, Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(Dichiarazioni_Globali.TblCmpt, 0, Dichiarazioni_Globali.TblCmpt.Length);
            Dichiarazioni_Globali.MaxEP = Dichiarazioni_Globali.MaxFrm = Dichiarazioni_Globali.MaxCmpt = 0;
            long Ep_Muro = Dichiarazioni_Globali.CaricaEpDrop(Voce_Ep("A.01", "Muratura in blocchi", "45.50"), null, "");
            long Ep_Pavimento = Dichiarazioni_Globali.CaricaEpDrop(Voce_Ep("B.02", "Pavimento in gres", "30"), null, "");
            long Muratura = rrd.CaricaFormula(-1, Ep_Muro, "Muratura", "", "Muratura esterna", "", "$Lung$", "", "", "$H$", false, true, "Muri", "", "", false);
            long Vano = rrd.CaricaFormula(-1, Ep_Muro, "Vano finestra", "", "Vano finestra", "", "1,2", "", "", "1,5", true, true, "Muri", "", "", false);
            long Pavimento = rrd.CaricaFormula(-1, Ep_Pavimento, "Pavimento", "", "Pavimento aula", "", "$Area$", "", "", "", false, false, "Pavimenti", "", "", false);
            string Muro_30 = RRD_Revit.TrovaFamiglia("Muri", App.ActiveUIDocument.Document.GetElement(Elementi<Wall>(App)[0]));
            rrd.AssociaEntFrm("F", Muro_30, Muratura, "Muri", 1);
            rrd.AssociaEntFrm("F", Muro_30, Vano, "Muri", 2);
            rrd.AssociaEntFrm("E", Elementi<Floor>(App)[0].ToString(), Pavimento, "Pavimenti", 1);
            Assert_Vero(Dichiarazioni_Globali.ScriviDatabase(""));
            Dichiarazioni_Globali.FCarDb = false;
        }

        private static string Voce_Ep(string Tariffa, string Descrizione, string Prezzo)
        {
            return "<Tariffa>" + Tariffa + "</Tariffa><DesRidotta>" + Descrizione + "</DesRidotta><DesBreve>" + Descrizione + "</DesBreve><DesEstesa>" + Descrizione
                + "</DesEstesa><UnMisura>m²</UnMisura><Prezzo1>" + Prezzo + "</Prezzo1>";
        }

        private static void Assert_Vero(bool Valore)
        {
            if (!Valore) throw new InvalidOperationException("Progetto.dei non scritto");
        }

        // The model with its rules saved, preference "ER" (review the grid before the estimate is written) on as the
        // preferences dialog saves it, the Italian number format, and LANG for the Office program the export starts.
        public static UIApplication Prepara(string Cartella)
        {
            Environment.SetEnvironmentVariable("LANG", "it_IT.UTF-8");
            UIApplication App = Modello(Cartella);
            Salva_Regole(App);
            Dichiarazioni_Globali.CaricaPreferenze(false);
            new RRD().SetPref("ER", true);
            RRD.SalvaPreferenze();
            return App;
        }

        public static List<ElementId> Selezione(UIApplication App)
        {
            return Elementi<Wall>(App).Concat(Elementi<Floor>(App)).ToList();
        }

        public static T Controllo<T>(WinForms.Form F, string Nome) where T : WinForms.Control
        {
            return (T)F.Controls.Find(Nome, true)[0];
        }

        // Tariff, description, the four values and the deduction flag of each grid row.
        public static List<string> Righe(WinForms.Form F)
        {
            return Controllo<WinForms.DataGridView>(F, "GridElenco").Rows.Cast<WinForms.DataGridViewRow>()
                .Select(R => string.Join(" | ", new[] { 3, 8, 10, 12, 14, 16, 18 }.Select(c => Convert.ToString(R.Cells[c].Value)))).ToList();
        }

        // The host's click on a command button: the selection set, Execute with the command data.
        public static Result Esegui(IExternalCommand Comando, UIApplication App, ICollection<ElementId> Selezione)
        {
            App.ActiveUIDocument.Selection.SetElementIds(Selezione);
            string Messaggio = "";
            return Comando.Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
        }

        public static string Cartella_Nuova()
        {
            return Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
        }
    }

    // Plays the user at the dialogs: every form that appears is handed once to Azione, which returns the user's
    // answer (run posted, outside the timer's tick, so that the dialogs it opens are met in turn) or null to close it. Past the time limit every form is closed and any "ElvoLor - Office.exe"
    // this process started is ended, so that no test can hang.
    internal sealed class Pilota : IDisposable
    {
        private readonly WinForms.Timer Orologio = new WinForms.Timer { Interval = 300 };
        private readonly HashSet<WinForms.Form> Gestiti = new HashSet<WinForms.Form>();
        private readonly Func<WinForms.Form, Action> Azione;
        private readonly Timer Sentinella;
        private readonly DateTime Limite;
        public readonly List<string> Visti = new List<string>();
        public bool Scaduto { get; private set; }

        public Pilota(Func<WinForms.Form, Action> Azione, int Secondi = 120)
        {
            this.Azione = Azione;
            Limite = DateTime.Now.AddSeconds(Secondi);
            Orologio.Tick += Passo;
            Orologio.Start();
            Sentinella = new Timer(_ => Termina_Office(), null, Secondi * 1000 + 5000, 5000);
        }

        private void Passo(object sender, EventArgs e)
        {
            foreach (WinForms.Form F in WinForms.Application.OpenForms.Cast<WinForms.Form>().ToList())
            {
                if (DateTime.Now > Limite)
                {
                    Scaduto = true;
                    F.Close();
                    continue;
                }
                if (!F.Visible || !Gestiti.Add(F)) continue;
                Visti.Add(F.GetType().Name + ": " + F.Text + " " + Testo_Messaggio(F));
                Action Risposta = Azione(F);
                if (Risposta == null) F.Close(); else F.BeginInvoke(Risposta);
            }
        }

        public static string Testo_Messaggio(WinForms.Form F)
        {
            return Convert.ToString(F.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(F));
        }

        private static void Termina_Office()
        {
            int Io = Process.GetCurrentProcess().Id;
            foreach (string Cartella in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string Comando = File.ReadAllText(Cartella + "/cmdline");
                    string[] Stato = File.ReadAllText(Cartella + "/stat").Split(')')[1].Trim().Split(' ');
                    if (Comando.Contains("ElvoLor - Office.exe") && Stato[1] == Io.ToString())
                    {
                        Process.GetProcessById(Convert.ToInt32(Path.GetFileName(Cartella))).Kill();
                    }
                }
                catch
                {
                }
            }
        }

        public void Dispose()
        {
            Orologio.Stop();
            Orologio.Dispose();
            Sentinella.Dispose();
        }
    }
}
