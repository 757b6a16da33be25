using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ElvoLor.Tests
{
    // The user at the dialogs a job opens. A timer answers each message box (Yes/OK, or what Risposta gives for
    // its text) and hands each modal form, once shown, to Guida through BeginInvoke, so that the dialogs Guida
    // opens are driven in turn; without Guida the form is closed. Modeless forms are left alone unless Non_Modali.
    // Past Secondi whatever is open is closed, Al_Limite (if any) runs every second from another thread to unblock
    // a job that pumps no messages, and the test fails.
    internal static class Dialoghi
    {
        private const BindingFlags Campo = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        // The text of each message box and the title of each other dialog, in the order shown.
        public static List<string> Visti = new List<string>();

        public static List<string> Esegui(Action Azione, Action<Form> Guida = null, Func<string, DialogResult> Risposta = null, int Secondi = 30, Action Al_Limite = null, bool Non_Modali = false)
        {
            List<string> Testi = Visti = new List<string>();
            HashSet<Form> Gestiti = new HashSet<Form>();
            DateTime Limite = DateTime.Now.AddSeconds(Secondi);
            bool Scaduto = false;
            Exception Errore = null;
            Timer Timer = new Timer { Interval = 100 };
            Timer.Tick += (s, e) =>
            {
                foreach (Form F in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (DateTime.Now > Limite)
                    {
                        Scaduto = true;
                        F.Close();
                        continue;
                    }
                    string Testo = Messaggio(F);
                    // A form is driven once its Load (which may pump messages) has ended.
                    if (Gestiti.Contains(F) || Testo == null && !((F.Modal || Non_Modali) && (bool)typeof(Form).GetField("shown_raised", Campo).GetValue(F)))
                    {
                        continue;
                    }
                    Gestiti.Add(F);
                    Testi.Add(Testo ?? F.Text);
                    if (Testo != null)
                    {
                        MessageBoxButtons Pulsanti = (MessageBoxButtons)F.GetType().GetField("msgbox_buttons", Campo).GetValue(F);
                        DialogResult Scelta = Risposta?.Invoke(Testo) ?? DialogResult.None;
                        F.DialogResult = Scelta != DialogResult.None ? Scelta : Pulsanti == MessageBoxButtons.YesNo || Pulsanti == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                        F.Close();
                        continue;
                    }
                    // A dialog shown again (file dialogs are) is driven again.
                    F.VisibleChanged += (o, a) => Gestiti.Remove(F);
                    F.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            if (Guida == null) F.Close(); else Guida(F);
                        }
                        catch (Exception Eccezione)
                        {
                            Errore = Errore ?? Eccezione;
                            F.Close();
                        }
                    }));
                }
            };
            System.Threading.Timer Guardia = new System.Threading.Timer(_ => { Scaduto = true; Al_Limite?.Invoke(); }, null, Secondi * 1000, 1000);
            Timer.Start();
            try
            {
                Azione();
            }
            finally
            {
                Timer.Stop();
                Timer.Dispose();
                Guardia.Dispose();
            }
            if (Scaduto)
            {
                throw new TimeoutException("Dialoghi rimasti aperti: " + string.Join(" | ", Testi));
            }
            if (Errore != null)
            {
                throw new Exception("Guida: " + Errore.Message, Errore);
            }
            return Testi;
        }

        // Mono's message box is a form holding its text in a field; other forms give null.
        public static string Messaggio(Form F)
        {
            return (string)F.GetType().GetField("msgbox_text", Campo)?.GetValue(F);
        }

        public static T Controllo<T>(Control Finestra, string Nome) where T : Control
        {
            return (T)Finestra.Controls.Find(Nome, true).First();
        }

        // Calls a handler of the form (private, as the designer wires it) the way its control's event would.
        public static void Evento(object Oggetto, string Gestore, object Mittente = null)
        {
            Oggetto.GetType().GetMethod(Gestore, Campo).Invoke(Oggetto, new object[] { Mittente, EventArgs.Empty });
        }

        // Answers a file dialog (Mono shows it as a modal form) with the given file, as if typed and confirmed.
        public static void Scegli_File(Form Dialogo, string Percorso)
        {
            object Proprietario = Dialogo.GetType().GetField("owner", Campo).GetValue(Dialogo);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Campo).GetValue(Proprietario)).Text = Percorso;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Campo).Invoke(Proprietario, new object[] { null, EventArgs.Empty });
        }

        // Answers a colour dialog (Mono shows it as a modal form) with the given colour.
        public static void Scegli_Colore(Form Dialogo, System.Drawing.Color Colore)
        {
            ((ColorDialog)Dialogo.GetType().GetField("owner", Campo).GetValue(Dialogo)).Color = Colore;
            Dialogo.DialogResult = DialogResult.OK;
        }
    }
}
