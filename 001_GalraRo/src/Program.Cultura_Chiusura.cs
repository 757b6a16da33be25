/*
 * Holds run-wide settings shared by the program and handles the thread culture and forced
 * shutdown. New_Test_Conformità_Unita should run before number handling: it saves the thread
 * cultures and, if the separators are not "." for grouping and "," for decimals, switches the
 * thread to it-IT with those separators. Ripristino_Unita later puts the saved cultures back.
 * ChiudiForzatamente closes the wait form, resizes one window to the primary screen, kills the
 * office process recorded for this run and ends the process. Formatta_Stringa swaps separators
 * depending on whether the text holds an operator.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using AR = Microsoft.Office.Interop.Excel.XlHAlign;
using Word = Microsoft.Office.Interop.Word;
using WordApp = Microsoft.Office.Interop.Word.Application;


#pragma warning disable CA1416

namespace GalraRo
{
    public static partial class Program
    {
        public static string Titolo = "ElvoLor";

        public static bool Massimizza_Schermo = false;

        /// <summary>
        /// Window handle passed to SetWindowPos in ChiudiForzatamente; the value -1 skips that
        /// resize.
        /// </summary>
        public static int Hwnd_Bim = 0;

        public static bool Office_Attivo = false;

        /// <summary>
        /// Compared against "Xlsx" and "Docx" in ChiudiForzatamente to choose which office object
        /// is shut down.
        /// </summary>
        public static string Formato = "";

        public static bool RevitFind = false;

        public static bool Nessuna = false;

        public static string Valuta = "€";

        public static string ValutaWord = "€";

        public static bool CRB = false;

        public static string CRB_Level = "";

        public static string CRB_eBKP_Typ = "";

        public static bool WBS_Trovata = false;

        public static bool Descrizione_Breve_Trovata = false;

        public static bool Descrizione_Estesa_Trovata = false;

        /// <summary>
        /// CI_Decimale and CI_Separatore are the two characters Formatta_Stringa swaps between.
        /// </summary>
        public static string CI_Decimale = ".";

        public static string CI_Separatore = ",";

        public static string Formula_Prodotto = "=PRODOTTO";

        public static string Formula_Somma = "=SOMMA";

        public static string Formula_Concatena = "=CONCATENATE";

        public static string Formula_Riga = "R";

        public static string Formula_Colonna = "C";

        public static int Decimali = 2;

        public static bool Separa_Schermo = true;

        public static string Win_Decimali = "";

        public static string Separatore = "";

        /// <summary>
        /// Non-null only between a culture change made by New_Test_Conformità_Unita and the restore
        /// in Ripristino_Unita.
        /// </summary>
        public static CultureInfo Current_ci = null;

        private static CultureInfo Current_UI_ci = null;

        public static Microsoft.Office.Interop.Excel.Application Applicazione_Excel = null;

        public static WordApp Applicazione_Word = null;

        /// <summary>
        /// Process name searched in ChiudiForzatamente; only a process with
        /// Id_Processo_Applicazione under this name is killed.
        /// </summary>
        public static string Applicazione = "";

        // Id of the office process started for this run (0 when none was told apart).
        public static int Id_Processo_Applicazione = 0;

        public static string Formatta_Stringa(string Str)
        {
            // Text with an operator has "." turned into "," and other text has "," turned into
            // ".". For example, "1.5*2" becomes "1,5*2" and "1,5" becomes "1.5". A leading minus
            // also counts as an operator, so "-1.5" becomes "-1,5". A null Str throws here.
            if (Str.Contains("+") || Str.Contains("-") || Str.Contains("*") || Str.Contains("/"))
            {
                Str = Str.Replace(CI_Decimale, CI_Separatore);
            }
            else
            {
                Str = Str.Replace(CI_Separatore, CI_Decimale);
            }
            return Str;
        }

        /// <summary>
        /// Ripristino delle unità di sistema 
        /// </summary>
        public static void Ripristino_Unita()
        {
            try
            {
                // When New_Test_Conformità_Unita changed nothing, Current_ci is null and nothing
                // is restored. The UI culture falls back to Current_ci when no separate UI culture
                // was saved.
                if (Current_ci != null)
                {
                    Thread.CurrentThread.CurrentUICulture = Current_UI_ci ?? Current_ci;
                    Thread.CurrentThread.CurrentUICulture = Current_UI_ci ?? Current_ci;
                    Thread.CurrentThread.CurrentCulture = Current_ci;

                }
            }
            catch
            {
            }
            finally
            {
                // Runs even when a culture assignment throws, so a second call does nothing.
                Current_ci = null;
            }
        }

        public static void ChiudiForzatamente(Form Attendere, int CodiceUscita)
        {
            if (Attendere != null && Attendere.Visible)
            {
                Attendere.Close();
                // Pumps pending messages so the form actually closes before the process is killed
                // and exited.
                System.Windows.Forms.Application.DoEvents();
            }

            if (Separa_Schermo)
            {
                int Larghezza_Schermo = Screen.PrimaryScreen.WorkingArea.Width;
                int Altezza_Schermo = Screen.PrimaryScreen.WorkingArea.Height;
                if (Hwnd_Bim != -1)
                {
                    try
                    {
                        // Moves the window to the top-left corner and sizes it to the primary
                        // screen's working area, excluding the taskbar.
                        SetWindowPos(Hwnd_Bim, 0, 0, 0, Larghezza_Schermo, Altezza_Schermo, 20);
                    }
                    catch
                    {
                    }
                }
            }

            int hwnd_excel = 0;
            try
            {
                if (Formato == "Xlsx")
                {
                    // If Applicazione_Excel is null this throws, and the catch leaves hwnd_excel
                    // at 0, so the Excel kill below is skipped.
                    hwnd_excel = Applicazione_Excel.Hwnd;
                }

                if (Formato == "Docx")
                {
                    Process[] P = Array.FindAll(Process.GetProcessesByName(Applicazione), Q => Q.Id == Id_Processo_Applicazione);
                    if (P.Length > 0)
                    {
                        Applicazione_Word.Visible = true;
                        System.Windows.Forms.Application.DoEvents();

                        // Only the process started for this run is killed; the user's own
                        // instances stay running.
                        P[0].Kill();
                        // Resetting to 0 keeps the Excel branch below from running after Word was
                        // handled.
                        hwnd_excel = 0;
                    }
                }
            }
            catch
            {
            }
            // Only reached with a nonzero value in the Xlsx case, when Excel returned a handle.
            if (hwnd_excel != 0)
            {
                try
                {
                    Process[] Processi = null;
                    Processi = Array.FindAll(Process.GetProcessesByName(Applicazione), Q => Q.Id == Id_Processo_Applicazione);
                    if (Processi.Length > 0)
                    {
                        Applicazione_Excel.Visible = true;

                        Processi[0].Kill();
                    }
                }
                catch
                {
                }
            }
            // Ends the whole process with the given code; failures in the office steps above are
            // swallowed so they cannot prevent this.
            Environment.Exit(CodiceUscita);
        }

        public static bool New_Test_Conformità_Unita()
        {
            // Captures the culture and UI culture before any change so Ripristino_Unita can put them back;
            // cleared again below when no change is made, which makes restore a no-op.
            Current_ci = Thread.CurrentThread.CurrentCulture;
            Current_UI_ci = Thread.CurrentThread.CurrentUICulture;
            // Win_Decimali receives the group separator and Separatore the decimal separator. The
            // expected pair is "." and ",". For example, en-US gives "," and ".", which fails both
            // checks.
            Win_Decimali = NumberFormatInfo.CurrentInfo.NumberGroupSeparator.ToString().Trim();
            Separatore = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString().Trim();

            bool Errore = false;
            if (Win_Decimali != ".")
            {
                Errore = true;
            }

            if (Separatore != ",")
            {
                Errore = true;
            }
            // The culture already matches, so nothing is changed and clearing Current_ci makes
            // Ripristino_Unita a no-op. The return value false means no error.
            if (!Errore)
            {
                Current_ci = null;
                return false;
            }

            CultureInfo cultureInfo = new CultureInfo("it-IT");
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            try
            {
                // A culture built with new CultureInfo is writable, so the separators can be
                // forced even if the culture's own defaults differ.
                cultureInfo.NumberFormat.NumberGroupSeparator = ".";
                cultureInfo.NumberFormat.NumberDecimalSeparator = ",";
            }
            catch
            {
            }
            try
            {
                // The culture is assigned again after its separators were set, so the thread uses
                // the updated object.
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                Thread.CurrentThread.CurrentCulture = cultureInfo;
            }
            catch
            {
            }
            // Checks again through NumberFormatInfo.CurrentInfo to confirm the thread now uses the
            // forced separators.
            string A = NumberFormatInfo.CurrentInfo.NumberGroupSeparator.ToString().Trim();
            string B = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString().Trim();
            Errore = false;

            if (A != ".")
            {
                Errore = true;
            }
            if (B != ",")
            {
                Errore = true;
            }
            if (Errore)
            {
                MessageBox.Show("Error in language windows setting (Decimal and Separator)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Returns true only when the forced culture still does not give "." and ","; callers
            // treat true as failure.
            return Errore;
        }
    }
}
#pragma warning restore CA1416
