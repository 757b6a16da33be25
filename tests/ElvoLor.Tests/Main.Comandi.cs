/*
 * Runs Form_Main's commands through Main_Host.Esegui, each on a new model from Nuovo_Modello. It
 * drives the forms each command opens through Dialoghi.Esegui, then checks the effect on the
 * model, on progetto.dei, on the recording shell's log or on the message texts returned.
 * Nuovo_Modello resets the global filters and makes a new temp folder, so Cartella, Muro, Muro_2,
 * Porta and Pianta belong to the current test alone. Associa has to run before any command that
 * reads measurements. Shell_Registrata has to run before a web command, so that its recording
 * xdg-open comes first in PATH.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;
using static ElvoLor.Tests.Dialoghi;
using static ElvoLor.Tests.Main_Host;

namespace ElvoLor.Tests
{
    // The jobs of Form_Main's commands, each through the example host's command run on its model.
    public class Main_Comandi
    {
        [Fact]
        public void Dati_Generali_Salvati_Nel_Dei_E_Riproposti()
        {
            Nuovo_Modello();
            // The callback fills Txt_Oggetto and Txt_Comune and confirms with Btn_OK, and the
            // command then writes progetto.dei into Cartella.
            Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Dati_Generali"), F =>
            {
                Controllo<TextBox>(F, "Txt_Oggetto").Text = "Scuola media";
                Controllo<TextBox>(F, "Txt_Comune").Text = "Roma";
                Controllo<Button>(F, "Btn_OK").PerformClick();
            });
            string Dei = File.ReadAllText(Path.Combine(Cartella, "progetto.dei"));
            Assert.Contains("<Oggetto>Scuola media</Oggetto>", Dei);
            Assert.Contains("<Comune>Roma</Comune>", Dei);

            // Clearing Oggetto and FCarDb leaves nothing in memory, as in a new session, so the
            // text shown next can only come from the .dei.
            Dichiarazioni_Globali.Oggetto = "";
            Dichiarazioni_Globali.FCarDb = false;
            string Riproposto = null;
            Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Dati_Generali"), F =>
            {
                // The form is closed without Btn_OK, so nothing is saved a second time.
                Riproposto = Controllo<TextBox>(F, "Txt_Oggetto").Text;
                F.Close();
            });
            Assert.Equal("Scuola media", Riproposto);
        }

        [Fact]
        public void Mostra_Nascondi_Nasconde_O_Isola_Gli_Elementi_Misurati()
        {
            Nuovo_Modello();
            Associa("A.01", Muro.Id.ToString());
            // With the default options, the message joins cl.Str(5086) with " 1" for the single
            // associated wall, and that wall is hidden in Pianta.
            List<string> Testi = Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Show_Elementi"), F => Controllo<Button>(F, "Btn_Applica").PerformClick());
            Assert.Contains(cl.Str(5086) + " 1", Testi);
            Assert.DoesNotContain(Muro.Id, Visibili());
            Assert.Contains(Muro_2.Id, Visibili());

            // Opt_Visualizza_Associate leaves only associated elements visible, so the door is
            // hidden too, although it sits in the associated wall.
            Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Show_Elementi"), F =>
            {
                Controllo<RadioButton>(F, "Opt_Visualizza_Associate").Checked = true;
                Controllo<Button>(F, "Btn_Applica").PerformClick();
            });
            Assert.DoesNotContain(Porta.Id, Visibili());
            Assert.DoesNotContain(Muro_2.Id, Visibili());
        }

        [Fact]
        public void Etichette_ID_Create_Per_Gli_Elementi_Selezionati()
        {
            Nuovo_Modello();
            Associa("A.01", Muro.Id.ToString());
            // Muro is passed as the selection, so only it is tagged.
            List<string> Testi = Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Etichette", Muro), F => Controllo<Button>(F, "BtnApplica").PerformClick());
            // Assert.Single requires exactly one IndependentTag in the whole document.
            IndependentTag Etichetta = Assert.Single(new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(IndependentTag)).Cast<IndependentTag>());
            Assert.Equal("ElvoLor - Id Entità", Etichetta.Name);
            Assert.Equal("Id: " + Muro.Id, Etichetta.TagText);
            // Besides the tag, the wall's "Id univoco" parameter receives the element id.
            Assert.Equal(Muro.Id.ToString(), Muro.LookupParameter("Id univoco").AsString());
            Assert.Contains(cl.Str(4833) + " 1 " + cl.Str(4834) + "!", Testi);
        }

        [Fact]
        public void Informazioni_Mostra_Prodotto_E_Release()
        {
            Nuovo_Modello();
            string Testo = null;
            Dialoghi.Esegui(() => Main_Host.Esegui("Kernel.BIM_Informazioni"), F =>
            {
                Testo = Controllo<Label>(F, "Lbl_Informazioni").Text;
                Controllo<Button>(F, "Btn_OK").PerformClick();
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
            // "<install>" becomes RRD.SetPrgPath(), so local files are compared by their full
            // path.
            Nuovo_Modello();
            string Registro = Shell_Registrata();
            Pagina = Pagina.Replace("<install>", RRD.SetPrgPath());
            // No form callback is given, and every message box is answered with Risposta; for
            // Kernel.BIM_Guida, Yes and No lead to different targets.
            List<string> Testi = Dialoghi.Esegui(() => Main_Host.Esegui(Comando), null, Testo => Risposta);
            // The log is missing when no shell start ran, and it then counts as empty.
            string Aperte = File.Exists(Registro) ? File.ReadAllText(Registro) : "";
            // Either the shell log or a message text has to hold the address.
            Assert.True(Aperte.Contains(Pagina) || Testi.Any(v => v.Contains(Pagina)), Pagina + " non passata alla shell: " + string.Join(" | ", Testi));
        }

        [Theory]
        [InlineData("Kernel.BIM_Avvia_Excel", "Office/Template Excel it.xltx")]
        [InlineData("Kernel.BIM_Avvia_Word", "Office/Template Word it.dotx")]
        public void Avvia_Office_Apre_Il_Modello_Con_La_Shell(string Comando, string Modello)
        {
            Nuovo_Modello();
            string Registro = Shell_Registrata();
            List<string> Testi = Dialoghi.Esegui(() => Main_Host.Esegui(Comando));
            // No message may start with cl.Str(1571), while a message starting with cl.Str(1582)
            // counts as an alternative to the shell log.
            Assert.DoesNotContain(Testi, v => v.StartsWith(cl.Str(1571)));
            string Aperte = File.Exists(Registro) ? File.ReadAllText(Registro) : "";
            Assert.True(Aperte.Contains(Modello) || Testi.Any(v => v.StartsWith(cl.Str(1582))), string.Join(" | ", Testi));
        }

        [Fact]
        public void Avvia_Chiudi_Output_Legge_Le_Misurazioni_Senza_Aprire_Nulla()
        {
            Nuovo_Modello();
            Associa("A.01", Muro.Id.ToString());
            Dichiarazioni_Globali.FPriM = false;
            // The assert sits inside the action, so the command's Result is checked while the
            // dialogs are being driven.
            List<string> Testi = Dialoghi.Esegui(() => Assert.Equal(Result.Succeeded, Main_Host.Esegui("Kernel.BIM_Avvia_Chiudi_Output")));
            // Only messages starting with cl.Str(123) are allowed.
            Assert.Empty(Testi.Where(v => !v.StartsWith(cl.Str(123))));
            // Associa numbers its row <i>1</i>, and the loaded TblCmpt holds it at index 1 with
            // the wall's id.
            Assert.Equal(Muro.Id.ToString(), Dichiarazioni_Globali.TblCmpt[1].IdEnt);
        }
    }
}
