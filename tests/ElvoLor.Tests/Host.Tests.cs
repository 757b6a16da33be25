using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitHost;
using Xunit;

namespace ElvoLor.Tests
{
    // The example host as a user runs it: the model it builds, a ribbon command found by its class name and run
    // on the selection; every window the command opens is closed by a timer, as the user would close it.
    public class Host_Tests
    {
        [Fact]
        public void Il_comando_gira_sul_modello_e_salva_il_dei_accanto()
        {
            Assert.Equal(24, Comandi.Elenco().Length);
            Assert.Contains("Kernel.BIM_Dati_Generali", Comandi.Elenco().Select(t => t.FullName));

            string Cartella = Path.Combine(Path.GetTempPath(), "ElvoLor_Host_" + Guid.NewGuid().ToString("N"));
            UIApplication App = Modello.Crea(Cartella);
            List<ElementId> Muri = new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(Wall)).ToElementIds().ToList();
            List<string> Finestre = new List<string>();
            DateTime Limite = DateTime.Now.AddSeconds(30);
            bool Scaduto = false;
            Timer Chiusura = new Timer { Interval = 200 };
            Chiusura.Tick += (s, e) =>
            {
                foreach (Form Aperta in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    Finestre.Add(Aperta.Text);
                    if (DateTime.Now < Limite)
                    {
                        Aperta.Close();
                    }
                    else
                    {
                        Scaduto = true;
                        Aperta.Dispose();
                    }
                }
            };
            Chiusura.Start();
            string Messaggio = "";
            Result Esito;
            try
            {
                Esito = Comandi.Esegui("Kernel.BIM_Dati_Generali", App, Muri, ref Messaggio);
            }
            finally
            {
                Chiusura.Stop();
            }

            Assert.False(Scaduto);
            Assert.Equal(Result.Succeeded, Esito);
            Assert.Contains(Finestre, t => t.Contains("Dati generali"));
            Assert.Equal(Muri, App.ActiveUIDocument.Selection.GetElementIds());
            Assert.True(File.Exists(Path.Combine(Cartella, "Progetto.dei")));
        }
    }
}
