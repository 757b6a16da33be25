using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitHost;
using Xunit;

namespace ElvoLor.Tests
{
    // The example host as a user runs it: the model it builds, a ribbon command found by its class name and run
    // on the selection; the window the command opens is closed, as the user would close it.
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
            string Messaggio = "";
            Result Esito = Result.Failed;
            List<string> Finestre = Dialoghi.Esegui(() => Esito = Comandi.Esegui("Kernel.BIM_Dati_Generali", App, Muri, ref Messaggio));

            Assert.Equal(Result.Succeeded, Esito);
            Assert.Contains(Finestre, t => t.Contains("Dati generali"));
            Assert.Equal(Muri, App.ActiveUIDocument.Selection.GetElementIds());
            Assert.True(File.Exists(Path.Combine(Cartella, "progetto.dei")));
        }
    }
}
