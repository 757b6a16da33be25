using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;

namespace ElvoLor.Tests
{
    // The rules and error paths Form_Main's jobs rest on.
    public class Main_Regole
    {
        private static int Etichette(UIApplication App)
        {
            return new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(IndependentTag)).GetElementCount();
        }

        private static List<string> Etichetta_Tutto(UIApplication App)
        {
            string Messaggio = "";
            return Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Etichette", App, null, ref Messaggio), F =>
            {
                if (!(F is KernelID.RRID)) { return false; }
                Main_Host.Controllo<Button>(F, "BtnApplica").PerformClick();
                return true;
            });
        }

        [Fact]
        public void Parametri_Globali_Presenti_Oppure_Copiati_Dal_Modello_Dei_Parametri()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            Assert.True(KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App)));

            Document Vuoto = new Document(Main_Host.Cartella + "\\Vuoto.rvt");
            App.Application.Documents.Add(Vuoto);
            UIApplication App_Vuoto = new UIApplication(App.Application) { ActiveUIDocument = new UIDocument(Vuoto) };
            bool Esito = true;
            List<string> Visti = Main_Host.Con_Dialoghi(() => Esito = KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App_Vuoto)));
            Assert.False(Esito);
            Assert.Contains(Visti, v => v.StartsWith("Err. n° 4128") && v.Contains("ElvoLor - Modello parametri - Ver 2025.rte"));

            Document Modello = new Document(Dichiarazioni_Globali.Prg_Path + "Parametri condivisi\\ElvoLor - Modello parametri - Ver 2025.rte");
            App.Application.Documents.Add(Modello);
            foreach (string Nome in Main_Host.Parametri_Tipo.Concat(new[] { "Id univoco" }))
            {
                Modello.Aggiungi(new SharedParameterElement { Name = Nome, GuidValue = Guid.NewGuid() });
            }
            Modello.Aggiungi(new SharedParameterElement { Name = "Dismesso", GuidValue = new Guid("ff710c02-1ca4-44e4-bfaf-1b0d401c3640") });
            Visti = Main_Host.Con_Dialoghi(() => Esito = KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App_Vuoto)));
            Assert.True(Esito);
            Assert.Contains(Visti, v => v.StartsWith("Err. n° 6129"));
            Assert.Equal(Main_Host.Parametri_Tipo.Concat(new[] { "Id univoco" }).OrderBy(n => n),
                new FilteredElementCollector(Vuoto).OfClass(typeof(SharedParameterElement)).Select(e => e.Name).OrderBy(n => n));

            Visti = Main_Host.Con_Dialoghi(() => Esito = KernelMain.Form_Main.VerificaParametriGlobali(new ExternalCommandData(App_Vuoto)));
            Assert.True(Esito);
            Assert.Empty(Visti);
        }

        [Fact]
        public void Mostra_Nascondi_Con_Filtro_Solo_Le_Tariffe_Elencate()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString());
            foreach (string Filtro in new[] { "B.02", "B.02;A.01" })
            {
                string Messaggio = "";
                List<string> Visti = Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Show_Elementi", App, null, ref Messaggio), F =>
                {
                    if (!(F is KernelMain.Form_Visualizza_Nascondi)) { return false; }
                    Main_Host.Controllo<RadioButton>(F, "Opt_Nascondi_Associate").Checked = true;
                    Main_Host.Controllo<CheckBox>(F, "Chk_Filtra_Tariffe").Checked = true;
                    Main_Host.Controllo<TextBox>(F, "Txt_Tariffe").Text = Filtro;
                    Main_Host.Controllo<Button>(F, "Btn_Applica").PerformClick();
                    return true;
                });
                Assert.Contains(cl.Str(5086) + (Filtro == "B.02" ? " 0" : " 1"), Visti);
            }
            Assert.DoesNotContain(Main_Host.Muro.Id, new FilteredElementCollector(App.ActiveUIDocument.Document, Main_Host.Pianta.Id).ToElementIds());
        }

        [Fact]
        public void Etichette_Di_Tutta_La_Vista_Solo_Per_Gli_Elementi_Misurati_E_Senza_Doppioni()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString(), RRD_Revit.TrovaFamiglia(RRD_Revit.CalcCat(Main_Host.Porta), Main_Host.Porta));
            Etichetta_Tutto(App);
            List<string> Visti = Etichetta_Tutto(App);
            Assert.Equal(2, Etichette(App));
            Assert.Contains(cl.Str(4833) + " 2 " + cl.Str(4834) + "!", Visti);
            Assert.Equal("Id: " + Main_Host.Porta.Id, Main_Host.Porta.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString());
            Assert.Equal("", Main_Host.Muro_2.LookupParameter("Id univoco").AsString());
        }

        [Fact]
        public void Etichette_Rifiutate_Fuori_Dalle_Viste_Di_Pianta()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString());
            Main_Host.Pianta.ViewType = ViewType.ThreeD;
            List<string> Visti = Etichetta_Tutto(App);
            Assert.Equal(new[] { cl.Str(454) }, Visti.Where(v => !v.StartsWith(cl.Str(123))));
            Assert.Equal(0, Etichette(App));
        }

        [Fact]
        public void Progetto_Mai_Salvato_Rifiutato_Senza_Scrivere_Il_Dei()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            App.ActiveUIDocument.Document.PathName = "";
            string Messaggio = "";
            List<string> Visti = Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Dati_Generali", App, null, ref Messaggio));
            Assert.Contains(cl.Str(1710), Visti);
            Assert.DoesNotContain("ElvoLor - Dati generali di progetto", Visti);
            Assert.Empty(Directory.GetFiles(Main_Host.Cartella, "*.dei"));
        }
    }
}
