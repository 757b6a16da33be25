using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using Xunit.Abstractions;
using WinForms = System.Windows.Forms;
using static ElvoLor.Tests.Export_Comune;

namespace ElvoLor.Tests
{
    public class Export_Tests
    {
        private readonly ITestOutputHelper Uscita;

        public Export_Tests(ITestOutputHelper Uscita)
        {
            this.Uscita = Uscita;
        }

        private static T Controllo<T>(WinForms.Form F, string Nome) where T : WinForms.Control
        {
            return (T)F.Controls.Find(Nome, true)[0];
        }

        [Fact]
        public void Esporta_in_Excel_dalla_griglia()
        {
            string Cartella = Cartella_Nuova();
            UIApplication App = Modello(Cartella);
            Salva_Regole(App);
            Preferenza_Elenco(true);
            foreach (string L in File.ReadAllLines(Cartella + "\\Progetto.dei")) Uscita.WriteLine("DEI " + L);
            string Computo = Path.Combine(Cartella, "Computo.xlsx");
            List<string[]> Righe = new List<string[]>();
            List<ElementId> Selezione = Elementi<Wall>(App).Concat(Elementi<Floor>(App)).ToList();

            Result Esito;
            using (Pilota P = new Pilota(F =>
            {
                if (F is KernelSelezione.Form_Sel_Cmpt)
                {
                    return () =>
                    {
                        Controllo<WinForms.TextBox>(F, "Txt_File_Generato_Office").Text = Computo;
                        Controllo<WinForms.Button>(F, "Btn_Prosegui").PerformClick();
                    };
                }
                if (F is KernelElEntExp.Form_ElEntExp)
                {
                    return () =>
                    {
                    WinForms.DataGridView Griglia = Controllo<WinForms.DataGridView>(F, "GridElenco");
                    foreach (WinForms.DataGridViewRow R in Griglia.Rows)
                    {
                        Righe.Add(new[] { 3, 8, 10, 12, 14, 16, 18 }.Select(c => System.Convert.ToString(R.Cells[c].Value)).ToArray());
                    }
                    Controllo<WinForms.Button>(F, "Btn_Genera_Computo").PerformClick();
                    };
                }
                return null;
            }))
            {
                Esito = Esegui(new Kernel.BIM_Esporta_Misurazioni(), App, Selezione);
                foreach (string V in P.Visti) Uscita.WriteLine(V);
                Assert.False(P.Scaduto);
            }
            foreach (string[] R in Righe) Uscita.WriteLine(string.Join(" | ", R));
            Assert.Equal(Result.Succeeded, Esito);
            Assert.True(File.Exists(Computo));
            foreach (var C in GalraRo_Avvio.Celle(Computo, "Computo")) Uscita.WriteLine("CELLA " + C.Key + " = " + C.Value.Valore + " | " + C.Value.Formula);
            foreach (string L in File.ReadAllLines(GalraRo_Avvio.Install + "/ElvoLor.Tmp")) Uscita.WriteLine("TMP " + L);
        }
    }
}
