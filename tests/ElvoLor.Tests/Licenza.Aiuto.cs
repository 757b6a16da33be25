using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace ElvoLor.Tests
{
    // The licence area as the program joins it: the Kernel in the install folder with its language table, the
    // licence servers pointed (registry settings) at the stand-in on this machine, the dialogs driven from a timer.
    internal sealed class Licenza_Aiuto : IDisposable
    {
        public readonly Licenze.Server_Licenze Server = new Licenze.Server_Licenze();
        public readonly List<string> Messaggi = new List<string>();

        public Licenza_Aiuto()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            RRD.SetPrgPath();
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            Dichiarazioni_Globali.RkParametri.SetValue("Indirizzo server licenze", Server.Indirizzo_Ftp);
            Dichiarazioni_Globali.RkParametri.SetValue("Indirizzo portale DEI", Server.Indirizzo_Dei);
        }

        // The settings stay on this machine; the DEI state and credentials a test leaves are cleared so that no later
        // shutdown signs out to a stopped server.
        public void Dispose()
        {
            Server.Dispose();
            Dichiarazioni_Globali.Stato_Validità_Licenza = "";
            Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori = "";
            Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori = "";
        }

        // Runs Azione; every other visible form is handed to Guida once, after the timer's tick. Message boxes are
        // answered Yes (or OK), their text kept. Past Secondi everything is closed, the splash let go, and it throws.
        public void Esegui(Action Azione, Action<Form> Guida, int Secondi = 30)
        {
            HashSet<Form> Viste = new HashSet<Form>();
            Stopwatch Tempo = Stopwatch.StartNew();
            bool Scaduto = false;
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 100 };
            Timer.Tick += (s, e) =>
            {
                if (Tempo.Elapsed.TotalSeconds > Secondi)
                {
                    Scaduto = true;
                    License_Manager.Form_Licenze.ftp.DialogoVisibile = false;
                }
                foreach (Form Aperta in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    FieldInfo Testo = Aperta.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (Scaduto)
                    {
                        Aperta.Close();
                    }
                    else if (Testo != null)
                    {
                        Messaggi.Add((string)Testo.GetValue(Aperta));
                        MessageBoxButtons Pulsanti = (MessageBoxButtons)Aperta.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Aperta);
                        Aperta.DialogResult = Pulsanti == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                        Aperta.Close();
                    }
                    else if (!Viste.Contains(Aperta) && Guida != null)
                    {
                        Viste.Add(Aperta);
                        Aperta.BeginInvoke(new Action(() => Guida(Aperta)));
                    }
                }
            };
            Timer.Start();
            try
            {
                Azione();
            }
            finally
            {
                Timer.Stop();
                Timer.Dispose();
            }
            if (Scaduto)
            {
                throw new TimeoutException("Dialogo non chiuso; messaggi: " + string.Join(" | ", Messaggi));
            }
        }
    }
}
