using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Xunit;
using WinForms = System.Windows.Forms;

namespace ElvoLor.Tests
{
    // The export's tests: the example host's model with measurement rules saved in its .dei as the add-in saves
    // them, the command run as the host runs it.
    internal static class Export_Comune
    {
        public static List<ElementId> Elementi<T>(UIApplication App) where T : Element
        {
            return new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(T)).ToElementIds().ToList();
        }

        // The rules a user saves in Form_Misurazioni_Dcl: a wall row on the type "Muro esterno 30", one on "Muro interno 12"
        // whose length is a formula, the window's opening as a deduction (negative) on the wall that hosts it, a row on
        // the floor; written to progetto.dei.
        public static void Salva_Regole(UIApplication App)
        {
            RRD rrd = new RRD();
            rrd.AggiornaContesto(new ExternalCommandData(App), null, false);
            Array.Clear(Dichiarazioni_Globali.TblEP, 0, Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(Dichiarazioni_Globali.TblFrm, 0, Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(Dichiarazioni_Globali.TblCmpt, 0, Dichiarazioni_Globali.TblCmpt.Length);
            Dichiarazioni_Globali.MaxEP = Dichiarazioni_Globali.MaxFrm = Dichiarazioni_Globali.MaxCmpt = 0;
            // As Form_Misurazioni_Dcl writes it: phase "created", no super/category/sub-category, no WBS code.
            const string Fase = "C$Nessuna$Nessuna$Nessuna$";
            long Ep_Muro = Dichiarazioni_Globali.CaricaEpDrop(Voce_Ep("A.01", "Muratura in blocchi", "45.50"), null, "");
            long Ep_Pavimento = Dichiarazioni_Globali.CaricaEpDrop(Voce_Ep("B.02", "Pavimento in gres", "30"), null, "");
            long Muratura = rrd.CaricaFormula(-1, Ep_Muro, "Muratura", "", "Muratura esterna", "", "$Lung$", "", "", "$H$", false, true, "Muri", Fase, "", false);
            long Vano = rrd.CaricaFormula(-1, Ep_Muro, "Vano finestra", "", "Vano finestra", "", "1,2", "", "", "1,5", true, true, "Muri", Fase, "", false);
            long Tramezzo = rrd.CaricaFormula(-1, Ep_Muro, "Tramezzo", "", "Tramezzo doppio", "", "$Lung$*2", "", "", "$H$", false, true, "Muri", Fase, "", false);
            long Pavimento = rrd.CaricaFormula(-1, Ep_Pavimento, "Pavimento", "", "Pavimento aula", "", "$Area$", "", "", "", false, false, "Pavimenti", Fase, "", false);
            Element Muro_1 = App.ActiveUIDocument.Document.GetElement(Elementi<Wall>(App)[0]);
            rrd.AssociaEntFrm("F", RRD_Revit.TrovaFamiglia("Muri", Muro_1), Muratura, "Muri", 1);
            rrd.AssociaEntFrm("F", RRD_Revit.TrovaFamiglia("Muri", App.ActiveUIDocument.Document.GetElement(Elementi<Wall>(App)[2])), Tramezzo, "Muri", 1);
            rrd.AssociaEntFrm("E", Muro_1.Id.ToString(), Vano, "Muri", 2);
            rrd.AssociaEntFrm("E", Elementi<Floor>(App)[0].ToString(), Pavimento, "Pavimenti", 1);
            Assert.True(Dichiarazioni_Globali.ScriviDatabase(""));
            Dichiarazioni_Globali.FCarDb = false;
        }

        private static string Voce_Ep(string Tariffa, string Descrizione, string Prezzo)
        {
            return "<Tariffa>" + Tariffa + "</Tariffa><DesRidotta>" + Descrizione + "</DesRidotta><DesBreve>" + Descrizione + "</DesBreve><DesEstesa>" + Descrizione
                + "</DesEstesa><UnMisura>m²</UnMisura><Prezzo1>" + Prezzo + "</Prezzo1>";
        }

        // The model with its rules saved, preference "ER" (review the grid before the estimate is written) on as the
        // preferences dialog saves it, the Italian number format, and LANG for the Office program the export starts;
        // no Office file generated yet in the session, the category file in the install folder as the add-in's start
        // (Form_Main.LoadPrg) leaves it.
        public static UIApplication Prepara(out string Cartella)
        {
            Dichiarazioni_Globali.UltimoComputoGenerato = Dichiarazioni_Globali.EstensioneFileDiComputoOffice = "";
            RRD.VerificaPresenzaFileCat(RRD.SetPrgPath() + "ElvoLor.cat");
            Cartella = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("LANG", "it_IT.UTF-8");
            UIApplication App = RevitHost.Modello.Crea(Cartella);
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

        // Tariff, description, the four values and the deduction flag of each grid row.
        public static List<string> Righe(WinForms.Form F)
        {
            return Dialoghi.Controllo<WinForms.DataGridView>(F, "GridElenco").Rows.Cast<WinForms.DataGridViewRow>()
                .Select(R => string.Join(" | ", new[] { 3, 8, 10, 12, 14, 16, 18 }.Select(c => Convert.ToString(R.Cells[c].Value)))).ToList();
        }

        // Ends any "ElvoLor - Office.exe" this process started (the export waits on it without pumping messages).
        public static void Termina_Office()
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
    }
}
