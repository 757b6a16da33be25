using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Kernel_Lingua;
using KernelDichiarazioni;
using License_Manager;
using Xunit;
using static ElvoLor.Tests.Dialoghi;

namespace ElvoLor.Tests
{
    public class Licenza_Tests : IDisposable
    {
        private readonly Licenza_Aiuto Aiuto = new Licenza_Aiuto();

        // BIM.IO_BIM is internal to the Kernel.
        private static object IO_BIM(string Campo) => typeof(Form_Licenze).Assembly.GetType("BIM.IO_BIM").GetField(Campo).GetValue(null);

        private static string File_Licenza => Dichiarazioni_Globali.Prg_Path + IO_BIM("FileLic");

        private static string Dati_Dei(params string[] Credenziali)
        {
            // Fields joined with "$|$". Machine and user come from the environment; date and
            // version are fixed.
            return "Revit$|$IT$|$" + string.Join("$|$", Credenziali) + "$|$" + Environment.MachineName + "$|$" + Environment.UserName + "$|$20240506$|$25.0";
        }

        public void Dispose()
        {
            Aiuto.Dispose();
        }

        // CaricaModulo64Bit, as the add-in's start runs it, waits pumping messages until the modeless splash lets it
        // go; Guida is the user there. Past the limit the wait is let go and the test fails.
        private static List<string> Avvio(Action<Kernel.Form_SplashScreen> Guida)
        {
            // The last action clears DialogoVisibile, which lets the splash's wait end when the 30
            // seconds run out.
            return Esegui(KernelMain.Form_Main.CaricaModulo64Bit, F => Guida((Kernel.Form_SplashScreen)F), null, 30, () => Form_Licenze.ftp.DialogoVisibile = false, true);
        }

        [Fact]
        public void VerificaLicenza_con_prodotto_da_non_autorizzare_abilita_ogni_modulo()
        {
            Assert.False((bool)IO_BIM("Prodotto_Da_Autorizzare"));
            // Set to the opposite values first, so the assertions prove that VerificaLicenza
            // changed them.
            Dichiarazioni_Globali.ZalviRa_RP_Pro = Dichiarazioni_Globali.ZalviRa_RP_MEP = Dichiarazioni_Globali.ZalviRa_RP_IFC = false;
            Form_Licenze.QtaEntitàGestibili = 10;

            Assert.True(Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path));

            Assert.Equal("User", Form_Licenze.TipoUtilizzo);
            Assert.Equal(cl.Str(3453), Form_Licenze.Tipologia_Licenza);
            Assert.Equal(0, Form_Licenze.QtaEntitàGestibili);
            Assert.True(Dichiarazioni_Globali.ZalviRa_RP_Pro && Dichiarazioni_Globali.ZalviRa_RP_MEP && Dichiarazioni_Globali.ZalviRa_RP_IFC);
            Assert.False(File.Exists(File_Licenza));
        }

        [Fact]
        public void Dialogo_licenze_richiesta_e_codici_di_attivazione_rifiutati()
        {
            // Precondition for the first message: the configurator is not in the program folder.
            Assert.False(File.Exists(Dichiarazioni_Globali.Prg_Path + "Configuratore.exe"));
            Form_Licenze Dialogo = new Form_Licenze(false, "");

            List<string> Messaggi = Esegui(() =>
            {
                Dialogo.Show();
                Controllo<Button>(Dialogo, "Btn_Richiedi").PerformClick();
                Controllo<Button>(Dialogo, "Btn_Introduci").PerformClick();
                Controllo<TextBox>(Dialogo, "Text_Codice").Text = "lu12345678901234";
                Controllo<Button>(Dialogo, "Btn_Avanti").PerformClick();
                Controllo<TextBox>(Dialogo, "Text_Codice").Text = "wu1234clcsutente#esempio.it";
                Controllo<Button>(Dialogo, "Btn_Avanti").PerformClick();
            });

            // Three messages in order: no configurator, then one message for each code refused.
            Assert.Equal(new[] { Dichiarazioni_Globali.ConfiguratoreExeMancante, cl.Str(4741), cl.Str(4744) + "." + Form_Licenze.ftp.Errore_Cloud }, Messaggi);
            Assert.Contains(Aiuto.Server.Ricevute(), r => r.StartsWith("FTP USER "));
            Assert.False(Dialogo.IsDisposed);
            Assert.False(File.Exists(File_Licenza));
            Dialogo.Close();
        }

        [Fact]
        public void Log_delle_licenze_senza_file_di_licenza()
        {
            string Log = null;

            List<string> Visti = Esegui(() => new Form_Licenze(true, ""), F =>
            {
                Controllo<TextBox>(F, "Txt_Pw_Admin").Text = "amministratore";
                Controllo<Button>(F, "Btn_Leggi").PerformClick();
                Log = Controllo<TextBox>(F, "Txt_Log").Text;
                F.Close();
            });

            Assert.Equal(("\n  " + cl.Str(4721) + "\n\n  " + cl.Str(4722) + "!\n\n  " + cl.Str(4723) + "\n\n  " + cl.Str(4724) + ".")
                .Replace("\n", Environment.NewLine), Log);
            Assert.Single(Visti);
        }

        [Fact]
        public void Splash_senza_credenziali_DEI_prosegue_senza_portale()
        {
            Kernel.Form_SplashScreen Splash = null;
            bool Campi_Dei_Visibili = false;

            List<string> Visti = Avvio(F =>
            {
                Splash = F;
                Campi_Dei_Visibili = Splash.Txt_Dei_LogIn.Visible && Splash.Txt_Dei_Pw.Visible;
                // Empty credentials: the assertions below expect no request to the server and the
                // state "Dei_No".
                Splash.Txt_Dei_LogIn.Text = "";
                Splash.Txt_Dei_Pw.Text = "";
                Splash.Btn_Prosegui.PerformClick();
            });

            Assert.True(Campi_Dei_Visibili);
            Assert.False(Splash.Visible);
            Assert.False(Form_Licenze.ftp.DialogoVisibile);
            Assert.Equal(new[] { "ElvoLor", cl.Str(5500) }, Visti);
            Assert.Equal("Dei_No", Dichiarazioni_Globali.Stato_Validità_Licenza);
            Assert.Empty(Aiuto.Server.Ricevute());
        }

        [Fact]
        public void Login_DEI_rifiutato_dal_portale_poi_logout_alla_chiusura()
        {
            List<string> Visti = Avvio(Splash =>
            {
                Splash.Txt_Dei_LogIn.Text = "utente.prova";
                Splash.Txt_Dei_Pw.Text = "segreta";
                Splash.Btn_Prosegui.PerformClick();
            });

            // The login line carries both user and password.
            Assert.Equal(new[] { "DEI login " + Dati_Dei("utente.prova", "segreta") }, Aiuto.Server.Ricevute());
            Assert.Equal(new[] { "ElvoLor", "Utente utente.prova non abilitato\n\n" + cl.Str(5508) }, Visti);
            Assert.Equal("Dei_No", Dichiarazioni_Globali.Stato_Validità_Licenza);
            Assert.False(Form_Licenze.ftp.DialogoVisibile);

            Result Esito = Result.Failed;
            // Shutdown signs out because the splash left the user name set.
            Visti = Esegui(() => Esito = new Kernel.Command().OnShutdown(null));

            Assert.Equal(Result.Succeeded, Esito);

            // The logout, second line received, carries the user only.
            Assert.Equal("DEI logout " + Dati_Dei("utente.prova"), Aiuto.Server.Ricevute()[1]);
            Assert.Empty(Visti);
        }
    }
}
