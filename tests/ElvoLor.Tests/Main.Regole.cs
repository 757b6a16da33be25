/*
 * Tests the rules and refusals that Form_Main's jobs rest on. VerificaParametriGlobali is checked
 * on a model that has the shared parameters and on an empty one, both before and after the
 * parameter template exists. The tariff filter of Mostra/Nascondi, tagging a whole view without
 * doubles, refusal outside plan views or for a project never saved, and the shared-parameter
 * conflict handler of Kernel.Command are covered as well. Every test starts from Nuovo_Modello,
 * and the tag tests share the two helpers below.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;
using static ElvoLor.Tests.Dialoghi;
using static ElvoLor.Tests.Main_Host;

namespace ElvoLor.Tests
{
    // The rules and error paths Form_Main's jobs rest on.
    public class Main_Regole
    {
        /// <summary>
        /// Counts every IndependentTag in the active document, whatever the view.
        /// </summary>
        private static int Etichette()
        {
            return new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(IndependentTag)).GetElementCount();
        }

        /// <summary>
        /// Runs the tag command with no selection, so it works on the whole view, and confirms with
        /// BtnApplica.
        /// </summary>
        private static List<string> Etichetta_Tutto()
        {
            return Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Etichette"), F => Controllo<Button>(F, "BtnApplica").PerformClick());
        }

        [Fact]
        public void Parametri_Globali_Presenti_Oppure_Copiati_Dal_Modello_Dei_Parametri()
        {
            Nuovo_Modello();
            // Prg_Path has to point to the install folder, because the parameter template is
            // looked up beneath it.
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            // The example model already carries the parameters, so the check succeeds.
            Assert.True(KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App)));

            Document Vuoto = new Document(Cartella + "\\Vuoto.rvt");
            App.Application.Documents.Add(Vuoto);
            UIApplication App_Vuoto = new UIApplication(App.Application) { ActiveUIDocument = new UIDocument(Vuoto) };
            bool Esito = true;
            // With no template document present, the check fails with error 4128, which names the
            // template file.
            List<string> Testi = Dialoghi.Esegui(() => Esito = KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App_Vuoto)));
            Assert.False(Esito);
            Assert.Contains(Testi, v => v.StartsWith("Err. n° 4128") && v.Contains("ElvoLor - Modello parametri - Ver 2025.rte"));

            string[] Parametri = { cl.Par_Tipo_A, cl.Par_Tipo_B, cl.Par_Tipo_C, cl.Par_Tipo_D, cl.Par_Tipo_E, "Id univoco" };
            // The template is created at the path that error named, holding the six parameters
            // plus one extra.
            Document Modello = new Document(Dichiarazioni_Globali.Prg_Path + "Parametri condivisi\\ElvoLor - Modello parametri - Ver 2025.rte");
            App.Application.Documents.Add(Modello);
            foreach (string Nome in Parametri)
            {
                Modello.Aggiungi(new SharedParameterElement { Name = Nome, GuidValue = Guid.NewGuid() });
            }
            // "Dismesso" has a fixed GUID, and the assert below requires that it is not copied.
            Modello.Aggiungi(new SharedParameterElement { Name = "Dismesso", GuidValue = new Guid("ff710c02-1ca4-44e4-bfaf-1b0d401c3640") });
            Testi = Dialoghi.Esegui(() => Esito = KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App_Vuoto)));
            Assert.True(Esito);
            // The copy is reported with a message starting "Err. n° 6129", yet the result is true.
            Assert.Contains(Testi, v => v.StartsWith("Err. n° 6129"));
            // The empty document must end up with exactly the six listed names.
            Assert.Equal(Parametri.OrderBy(n => n), new FilteredElementCollector(Vuoto).OfClass(typeof(SharedParameterElement)).Select(e => e.Name).OrderBy(n => n));

            // On a third run the parameters are present, so the check is true and shows nothing.
            Testi = Dialoghi.Esegui(() => Esito = KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App_Vuoto)));
            Assert.True(Esito);
            Assert.Empty(Testi);
        }

        [Fact]
        public void Mostra_Nascondi_Con_Filtro_Solo_Le_Tariffe_Elencate()
        {
            Nuovo_Modello();
            Associa("A.01", Muro.Id.ToString());
            // The tariff list is separated by semicolons: "B.02" matches no associated element
            // (count 0), while "B.02;A.01" matches the wall (count 1).
            foreach (string Filtro in new[] { "B.02", "B.02;A.01" })
            {
                List<string> Testi = Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Show_Elementi"), F =>
                {
                    Controllo<RadioButton>(F, "Opt_Nascondi_Associate").Checked = true;
                    Controllo<CheckBox>(F, "Chk_Filtra_Tariffe").Checked = true;
                    Controllo<TextBox>(F, "Txt_Tariffe").Text = Filtro;
                    Controllo<Button>(F, "Btn_Applica").PerformClick();
                });
                Assert.Contains(cl.Str(5086) + (Filtro == "B.02" ? " 0" : " 1"), Testi);
            }
            Assert.DoesNotContain(Muro.Id, Visibili());
        }

        [Fact]
        public void Etichette_Di_Tutta_La_Vista_Solo_Per_Gli_Elementi_Misurati_E_Senza_Doppioni()
        {
            Nuovo_Modello();
            // The door is associated by the type name that TrovaFamiglia returns, not by its id,
            // so the rule reaches it through its family.
            Associa("A.01", Muro.Id.ToString(), RRD_Revit.TrovaFamiglia(RRD_Revit.CalcCat(Porta), Porta));
            Etichetta_Tutto();
            // The second pass still reports 2 yet leaves only 2 tags, so already tagged elements
            // get no second tag.
            List<string> Testi = Etichetta_Tutto();
            Assert.Equal(2, Etichette());
            Assert.Contains(cl.Str(4833) + " 2 " + cl.Str(4834) + "!", Testi);
            // The door's tag text is stored in its Mark parameter.
            Assert.Equal("Id: " + Porta.Id, Porta.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString());
            // The unmeasured inner wall gets an empty "Id univoco".
            Assert.Equal("", Muro_2.LookupParameter("Id univoco").AsString());
        }

        [Fact]
        public void Etichette_Rifiutate_Fuori_Dalle_Viste_Di_Pianta()
        {
            Nuovo_Modello();
            Associa("A.01", Muro.Id.ToString());
            // Turning the active plan into a 3D view makes the command refuse with cl.Str(454)
            // alone and create no tag.
            Pianta.ViewType = ViewType.ThreeD;
            List<string> Testi = Etichetta_Tutto();
            Assert.Equal(new[] { cl.Str(454) }, Testi.Where(v => !v.StartsWith(cl.Str(123))));
            Assert.Equal(0, Etichette());
        }

        [Fact]
        public void Progetto_Mai_Salvato_Rifiutato_Senza_Scrivere_Il_Dei()
        {
            Nuovo_Modello();
            // An empty PathName makes the project look never saved.
            App.ActiveUIDocument.Document.PathName = "";
            List<string> Testi = Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Dati_Generali"));
            Assert.Contains(cl.Str(1710), Testi);
            // The form's title never shows, so the form was never opened, and no .dei is written.
            Assert.DoesNotContain("ElvoLor - Dati generali di progetto", Testi);
            Assert.Empty(Directory.GetFiles(Cartella, "*.dei"));
        }
        [Fact]
        public void Conflitto_Di_Parametri_Condivisi_Confermato_Con_Un_Solo_Avviso()
        {
            // OnStartup subscribes the handler after the ribbon's WPF image, which Mono can't load: it is reached directly.
            var Gestore = typeof(Kernel.Command).GetMethod("ControlledApplication_FailuresProcessing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Kernel.Command Comando = new Kernel.Command();
            // Builds event arguments carrying one failure message with the given text.
            Func<string, FailuresProcessingEventArgs> Errore = Testo => new FailuresProcessingEventArgs(new List<FailureMessageAccessor> { new FailureMessageAccessor(Testo) });
            FailuresProcessingEventArgs Conflitto = Errore("Il parametro condiviso X non è stato caricato perché risulterebbero in conflitto con il nome di un parametro");
            // The same conflict in English must be recognised as well.
            FailuresProcessingEventArgs Secondo = Errore("The shared parameter Y was not loaded because it conflicts with the existing name Y");
            FailuresProcessingEventArgs Altro = Errore("Muri sovrapposti");
            // Cleared before the run, and the asserts expect one warning for two conflicts.
            Dichiarazioni_Globali.MessaggioParametriCondivisi = false;

            List<string> Testi = Dialoghi.Esegui(() =>
            {
                foreach (FailuresProcessingEventArgs Argomenti in new[] { Conflitto, Secondo, Altro })
                {
                    // The sender is null, so the handler has only the arguments to work with.
                    Gestore.Invoke(Comando, new object[] { null, Argomenti });
                }
            });

            // Both conflicts are committed, while the unrelated failure only gets Continue.
            Assert.Equal((FailureProcessingResult.ProceedWithCommit, FailureProcessingResult.ProceedWithCommit, FailureProcessingResult.Continue), (Conflitto.Risultato, Secondo.Risultato, Altro.Risultato));
            Assert.Single(Testi);
            // The single warning holds the first conflict's text in lower case.
            Assert.Contains("il parametro condiviso x", Testi[0]);
        }
    }
}
