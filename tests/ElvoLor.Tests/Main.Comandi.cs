using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;
using View = Autodesk.Revit.DB.View;

namespace ElvoLor.Tests
{
    // The jobs of Form_Main's commands, each through its command's Execute on the small model.
    public class Main_Comandi
    {
        private static ICollection<ElementId> Ids(params Element[] Elementi)
        {
            return Elementi.Select(e => e.Id).ToList();
        }

        private static List<ElementId> Visibili(UIApplication App)
        {
            return new FilteredElementCollector(App.ActiveUIDocument.Document, Main_Host.Pianta.Id).ToElementIds().ToList();
        }

        [Fact]
        public void Dati_Generali_Salvati_Nel_Dei_E_Riproposti()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            string Messaggio = "";
            Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Dati_Generali", App, null, ref Messaggio), F =>
            {
                if (!(F is KernelDG.Form_Dati_Generali)) { return false; }
                Main_Host.Controllo<TextBox>(F, "Txt_Oggetto").Text = "Scuola media";
                Main_Host.Controllo<TextBox>(F, "Txt_Comune").Text = "Roma";
                Main_Host.Controllo<Button>(F, "Btn_OK").PerformClick();
                return true;
            });
            string Dei = File.ReadAllText(Path.Combine(Main_Host.Cartella, "Progetto.dei"));
            Assert.Contains("<Oggetto>Scuola media</Oggetto>", Dei);
            Assert.Contains("<Comune>Roma</Comune>", Dei);

            Dichiarazioni_Globali.Oggetto = "";
            Dichiarazioni_Globali.FCarDb = false;
            string Riproposto = null;
            Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Dati_Generali", App, null, ref Messaggio), F =>
            {
                if (!(F is KernelDG.Form_Dati_Generali)) { return false; }
                Riproposto = Main_Host.Controllo<TextBox>(F, "Txt_Oggetto").Text;
                F.Close();
                return true;
            });
            Assert.Equal("Scuola media", Riproposto);
        }

        [Fact]
        public void Mostra_Nascondi_Nasconde_O_Isola_Gli_Elementi_Misurati()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString());
            string Messaggio = "";
            List<string> Visti = Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Show_Elementi", App, null, ref Messaggio), F =>
            {
                if (!(F is KernelMain.Form_Visualizza_Nascondi)) { return false; }
                Main_Host.Controllo<Button>(F, "Btn_Applica").PerformClick();
                return true;
            });
            Assert.Contains(cl.Str(5086) + " 1", Visti);
            Assert.DoesNotContain(Main_Host.Muro.Id, Visibili(App));
            Assert.Contains(Main_Host.Muro_2.Id, Visibili(App));

            Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Show_Elementi", App, null, ref Messaggio), F =>
            {
                if (!(F is KernelMain.Form_Visualizza_Nascondi)) { return false; }
                Main_Host.Controllo<RadioButton>(F, "Opt_Visualizza_Associate").Checked = true;
                Main_Host.Controllo<Button>(F, "Btn_Applica").PerformClick();
                return true;
            });
            Assert.DoesNotContain(Main_Host.Porta.Id, Visibili(App));
            Assert.DoesNotContain(Main_Host.Muro_2.Id, Visibili(App));
        }

        [Fact]
        public void Etichette_ID_Create_Per_Gli_Elementi_Selezionati()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString());
            string Messaggio = "";
            List<string> Visti = Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Etichette", App, Ids(Main_Host.Muro), ref Messaggio), F =>
            {
                if (!(F is KernelID.RRID)) { return false; }
                Main_Host.Controllo<Button>(F, "BtnApplica").PerformClick();
                return true;
            });
            IndependentTag Etichetta = Assert.Single(new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(IndependentTag)).Cast<IndependentTag>());
            Assert.Equal("ElvoLor - Id Entità", Etichetta.Name);
            Assert.Equal("Id: " + Main_Host.Muro.Id, Etichetta.TagText);
            Assert.Equal(Main_Host.Muro.Id.ToString(), Main_Host.Muro.LookupParameter("Id univoco").AsString());
            Assert.Contains(cl.Str(4833) + " 1 " + cl.Str(4834) + "!", Visti);
        }

        [Fact]
        public void Informazioni_Mostra_Prodotto_E_Release()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            string Messaggio = "", Testo = null;
            Main_Host.Con_Dialoghi(() => Main_Host.Esegui("Kernel.BIM_Informazioni", App, null, ref Messaggio), F =>
            {
                if (!(F is Kernel.Form_Informazioni)) { return false; }
                Testo = Main_Host.Controllo<Label>(F, "Lbl_Informazioni").Text;
                Main_Host.Controllo<Button>(F, "Btn_OK").PerformClick();
                return true;
            });
            Assert.StartsWith("ElvoLor rel. ", Testo);
        }

        // The page or file each web command hands to the shell; a recording xdg-open stands first in PATH, and where
        // Mono's shell start fails the code shows the address instead: either way nothing is opened.
        [Theory]
        [InlineData("Kernel.BIM_Upg_Internet", DialogResult.None, "https://shop.vendor.example/prezzari.php")]
        [InlineData("Kernel.BIM_Avvia_Dei", DialogResult.None, "https://prezzari.example/prezzari.php")]
        [InlineData("Kernel.BIM_Avvia_BeC", DialogResult.None, "https://www.bimandco.com/it/fabbricanti/1157-garnotia/cataloghi")]
        [InlineData("Kernel.BIM_Guida", DialogResult.Yes, "https://www.youtube.com/playlist?list=PL3Y0yk67htS1-k4ZayBCcnIoCKX3IG_5G")]
        [InlineData("Kernel.BIM_Guida", DialogResult.No, "<install>ElvoLor - Manuale.pdf")]
        [InlineData("Kernel.BIM_Supporto", DialogResult.Yes, "<install>")]
        [InlineData("Kernel.BIM_Novita", DialogResult.Yes, "https://products.example/")]
        [InlineData("Kernel.BIM_Buy", DialogResult.None, "https://products.example/")]
        public void Comandi_Web_Passano_La_Pagina_Alla_Shell(string Comando, DialogResult Risposta, string Pagina)
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            string Registro = Main_Host.Shell_Registrata();
            Pagina = Pagina.Replace("<install>", RRD.SetPrgPath());
            string Messaggio = "";
            List<string> Visti = Main_Host.Con_Dialoghi(() => Main_Host.Esegui(Comando, App, null, ref Messaggio), F => Main_Host.Rispondi(F, Risposta == DialogResult.None ? DialogResult.OK : Risposta));
            string Aperte = File.Exists(Registro) ? File.ReadAllText(Registro) : "";
            Assert.True(Aperte.Contains(Pagina) || Visti.Any(v => v.Contains(Pagina)), Pagina + " non passata alla shell: " + string.Join(" | ", Visti));
        }

        [Theory]
        [InlineData("Kernel.BIM_Avvia_Excel", "Office/Template Excel it.xltx")]
        [InlineData("Kernel.BIM_Avvia_Word", "Office/Template Word it.dotx")]
        public void Avvia_Office_Apre_Il_Modello_Con_La_Shell(string Comando, string Modello)
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            string Registro = Main_Host.Shell_Registrata();
            string Messaggio = "";
            List<string> Visti = Main_Host.Con_Dialoghi(() => Main_Host.Esegui(Comando, App, null, ref Messaggio));
            Assert.DoesNotContain(Visti, v => v.StartsWith(cl.Str(1571)));
            string Aperte = File.Exists(Registro) ? File.ReadAllText(Registro) : "";
            Assert.True(Aperte.Contains(Modello) || Visti.Any(v => v.StartsWith(cl.Str(1582))), string.Join(" | ", Visti));
        }

        [Fact]
        public void Avvia_Chiudi_Output_Legge_Le_Misurazioni_Senza_Aprire_Nulla()
        {
            UIApplication App = Main_Host.Nuovo_Modello();
            Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString());
            string Messaggio = "";
            Dichiarazioni_Globali.FPriM = false;
            List<string> Visti = Main_Host.Con_Dialoghi(() => Assert.Equal(Result.Succeeded, Main_Host.Esegui("Kernel.BIM_Avvia_Chiudi_Output", App, null, ref Messaggio)));
            Assert.Empty(Visti.Where(v => !v.StartsWith(cl.Str(123))));
            Assert.Equal(Main_Host.Muro.Id.ToString(), Dichiarazioni_Globali.TblCmpt[1].IdEnt);
        }
    }
}
