/*
 * Starts the module that generates an Office document: Main checks its command-line switches,
 * finds the install folder, reads the interface language and hands the switches to Codice. With
 * exactly one argument, the values "debuge", "debugw" or "/DEBUG" are replaced by a fixed set of
 * 16 simulated switches for an Excel or Word run, and any other single argument ends the program
 * with an error. The language comes from the last line of a text file that is looked up in three
 * places. Any exception from Codice is shown in that language. Two Excel helpers get or rename a
 * worksheet by index and write a cross-sheet R1C1 reference formula.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace GalraRo
{

    public static partial class Program
    {

        /// <summary>
        /// Win32 call that moves, resizes or changes the Z-order of a window; ExactSpelling makes
        /// the runtime bind only to the export named exactly SetWindowPos, with no A/W suffix
        /// lookup.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = false, ExactSpelling = true)]
        public static extern int SetWindowPos(Int32 hwnd, Int32 hWndInsertAfter, Int32 X, Int32 Y, Int32 Cx, Int32 Cy, Int32 wFlags);

        /// <summary>
        /// Fills RECT with the window's bounds in screen coordinates and returns false on failure;
        /// SetLastError = true lets Marshal.GetLastWin32Error report the cause afterwards.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool GetWindowRect(IntPtr hwnd, out RECT lpRect);

        /// <summary>
        /// Name of the language file in the install folder; the last line of this file becomes the
        /// culture code that picks the message language.
        /// </summary>
        public const string FileLan = "ElvoLor.lan";
        /// <summary>
        /// The leading backslash is part of the name, so Replace strips the path separator together
        /// with the executable name and leaves a folder path with no trailing slash.
        /// </summary>
        public const string FileExe_32 = "\\ElvoLor - Office.exe";
        public const string FileExe_64 = "\\ElvoLor - Office x 64.exe";
        public const string Azienda_Rec = "Studio Esempio (RM)";
        public const string Azienda_Tel = "+39 06 - 00.000.00";
        public const string Azienda_email = "abbonamenti@studio-esempio.example";

        // Punto di ingresso principale dell'applicazione.
        [STAThread]
        private static void Main(string[] Parametri)
        {

            // A single argument is treated only as a debug switch; with two or more arguments this
            // block is skipped and the switches go through as given.
            if (Parametri.Length == 1)
            {

                // Lowercasing makes "debuge", "DEBUGE" and "DebugE" all match; answering No ends
                // the program before any file or Office work starts.
                if ((Parametri[0].ToString().ToLower() == "debuge"))
                {

                    if (MessageBox.Show("Questo modulo è stato avviato in modalità debug ad uso interno dello staff Studio Esempio (RM)\n\nSimulazione generazione computo per MS Excel\n\nPrima di proseguire accertarsi di disporre del file temporaneo\n\nDesiderate proseguire con il debug in questo istante?", "Modulo avviato in debug - Richiesta per l'operatore", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }

                    // Array.Resize makes a 16-slot array that keeps the original first element,
                    // then every slot is overwritten so the switches match a full caller-supplied
                    // set.
                    Array.Resize(ref Parametri, 16);

                    Parametri[0] = "/DEBUGE";

                    Parametri[1] = "/Lingua:it-IT";
                    Parametri[2] = "/Decimali:2";
                    Parametri[3] = "/Tipologia:C";
                    Parametri[4] = "/hwnd:-1";
                    Parametri[5] = "/File_Template:C:\\MCS\\ZalviRa OFFICE for REVIT\\Office\\Template\\Template_it.xltx";
                    Parametri[6] = @"/File_Tmp:C:\MCS\ZalviRa OFFICE for REVIT\ZalviRa OFFICE for REVIT.tmp";
                    Parametri[7] = "/File_Office:C:\\MCS\\ZalviRa OFFICE for REVIT\\Text.xlsx";
                    Parametri[8] = "/Formato:Xlsx";
                    Parametri[9] = "/Separa_Schermo:1";
                    Parametri[10] = "/Massimizza_Schermo:1";
                    Parametri[11] = "/Des_Breve:1";
                    Parametri[12] = "/Des_Estesa:1";
                    Parametri[13] = "/RevitFind:1";
                    Parametri[14] = "/Nessuna:1";
                    Parametri[15] = "/Valuta:€";

                }


                // Exclusive with the branch above: once that branch has run, Parametri[0] is
                // "/DEBUGE", which lowercases to "/debuge" and does not match here.
                if ((Parametri[0].ToString().ToLower() == "debugw"))
                {

                    if (MessageBox.Show("Questo modulo è stato avviato in modalità debug ad uso interno dello staff Studio Esempio (RM)\n\nSimulazione generazione computo per MS Word\n\nPrima di proseguire accertarsi di disporre del file temporaneo:\n\nC:\\MCS\\ZalviRa OFFICE for REVIT\\ZalviRa OFFICE for REVIT.tmp\n\nDesiderate proseguire con il debug in questo istante?", "Modulo avviato in debug - Richiesta per l'operatore", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }

                    Array.Resize(ref Parametri, 16);

                    Parametri[0] = "/DEBUGW";

                    Parametri[1] = "/Lingua:it-IT";
                    Parametri[2] = "/Decimali:2";
                    Parametri[3] = "/Tipologia:C";
                    Parametri[4] = "/hwnd:-1";
                    Parametri[5] = "/File_Template:C:\\MCS\\ZalviRa OFFICE for REVIT\\Office\\Template\\Template_it.dotx";
                    Parametri[6] = @"/File_Tmp:C:\MCS\ZalviRa OFFICE for REVIT\ZalviRa OFFICE for REVIT.tmp";
                    Parametri[7] = "/File_Office:C:\\MCS\\ZalviRa OFFICE for REVIT\\Text.docx";
                    Parametri[8] = "/Formato:Docx";
                    Parametri[9] = "/Separa_Schermo:1";
                    Parametri[10] = "/Massimizza_Schermo:1";
                    Parametri[11] = "/Des_Breve:1";
                    Parametri[12] = "/Des_Estesa:1";
                    Parametri[13] = "/RevitFind:1";
                    Parametri[14] = "/Nessuna:1";
                    Parametri[15] = "/Valuta:€";
                }



                // Unlike the two switches above, this comparison is exact and case-sensitive, so
                // "/debug" in lowercase falls into the rejection branch below; this mode also
                // lists all 16 simulated switches.
                if ((Parametri[0] == "/DEBUG"))
                {
                    Array.Resize(ref Parametri, 16);

                    Parametri[0] = "/DEBUG";

                    Parametri[1] = "/Lingua:it-IT";
                    Parametri[2] = "/Decimali:2";
                    Parametri[3] = "/Tipologia:C";
                    Parametri[4] = "/hwnd:-1";
                    Parametri[5] = "/File_Template:C:\\MCS\\ZalviRa OFFICE for REVIT\\Office\\Template\\Template_it.xltx";
                    Parametri[6] = @"/File_Tmp:C:\MCS\ZalviRa OFFICE for REVIT\ZalviRa OFFICE for REVIT.tmp";
                    Parametri[7] = "/File_Office:C:\\MCS\\ZalviRa OFFICE for REVIT\\Text.xlsx";
                    Parametri[8] = "/Formato:Xlsx";
                    Parametri[9] = "/Separa_Schermo:1";
                    Parametri[10] = "/Massimizza_Schermo:1";
                    Parametri[11] = "/Des_Breve:1";
                    Parametri[12] = "/Des_Estesa:1";
                    Parametri[13] = "/RevitFind:1";
                    Parametri[14] = "/Nessuna:1";
                    Parametri[15] = "/Valuta:€";

                    MessageBox.Show("Elenco parametri simulati:\n\n" + Parametri[0].ToString() + "\n" + Parametri[1].ToString() + "\n" + Parametri[2].ToString() + "\n" + Parametri[3].ToString() + "\n" + Parametri[4].ToString() + "\n" + Parametri[5].ToString() + "\n" + Parametri[6].ToString() + "\n" + Parametri[7].ToString() + "\n" + Parametri[8].ToString() + "\n" + Parametri[9].ToString() + "\n" + Parametri[10].ToString() + "\n" + Parametri[11].ToString() + "\n" + Parametri[12].ToString() + "\n" + Parametri[13].ToString() + "\n" + Parametri[14].ToString() + "\n" + Parametri[15].ToString());
                }
                else if (Parametri[0] != "/DEBUGE" && Parametri[0] != "/DEBUGW")
                {

                    // Reached for any single argument other than the three debug forms; a
                    // rewritten "/DEBUGE" or "/DEBUGW" from the branches above passes the guard
                    // and continues.
                    string MessAvvio = "Questo modulo rappresenta una estensione del software " + GalraRo.Program.Titolo + " e non può essere avviato manualmente!\n\nAccertarsi di aver installato MS Office";
                    String CampoAvvio = "Messaggio per l'operatore";
                    System.Windows.Forms.MessageBox.Show(MessAvvio, CampoAvvio, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;

                }

            }

            // An empty argument list gets the same refusal as an unknown single switch; past this
            // point Parametri always has at least one element, so Parametri[0] is safe to read.
            if ((Parametri.Length == 0))
            {
                string MessVuoto = "Questo modulo rappresenta una estensione del software " + GalraRo.Program.Titolo + " e non può essere avviato manualmente!\n\nAccertarsi di aver installato MS Office";
                String CampoVuoto = "Messaggio per l'operatore";
                System.Windows.Forms.MessageBox.Show(MessVuoto, CampoVuoto, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // The numbered step messages appear only in "/DEBUG" mode, not in "/DEBUGE" or
            // "/DEBUGW" mode.
            if (Parametri[0] == "/DEBUG")
                System.Windows.Forms.MessageBox.Show("Step 1");

            // Default language; it stays in effect when no language file is found or when the file
            // has no lines.
            string Lingua = "it-IT";

            string Mess = "";
            string Campo = "";

            // First guess for the install folder is the working directory, which depends on how
            // the caller launched the process.
            string Prg_Path = System.Environment.CurrentDirectory;

            Prg_Path = Prg_Path.Trim();

            if (Parametri[0] == "/DEBUG")
                System.Windows.Forms.MessageBox.Show("Step 2\n\nPrg_Path: " + Prg_Path);

            #region "Lettura file sorgente per capire dove sono installati i file del programma"

            // Second guess: the folder of the running executable, found by stripping the 32-bit
            // executable name. The third check below tries the 64-bit name only if this still
            // finds no file.
            if (System.IO.File.Exists(Prg_Path + "\\" + FileLan) == false)
            {
                if (Parametri[0] == "/DEBUG")
                    System.Windows.Forms.MessageBox.Show("Step 3\n\nPrg_Path: " + Prg_Path);

                try
                {
                    // MainModule.FileName is the full path of the running executable, including
                    // its file name.
                    Prg_Path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                    // Removing the 32-bit executable name from the full module path leaves the
                    // install folder. For example, "C:\X\ElvoLor - Office.exe" becomes "C:\X". If
                    // the name does not match, the string is left as the full executable path.
                    Prg_Path = Prg_Path.Replace(FileExe_32, "");
                    if (Parametri[0] == "/DEBUG")
                        System.Windows.Forms.MessageBox.Show("Step 4\n\nPrg_Path: " + Prg_Path);
                }
                catch (Exception ex)
                {
                    // Campo is still empty at this point, so the error dialog has no caption.
                    System.Windows.Forms.MessageBox.Show("Errore n. 22 nella lettura del file lan:\n\n" + Prg_Path + "\\" + FileLan + "\n\nDettaglio dell'errore:" + ex.Message.ToString(), Campo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

            }

            // Third guess, for the 64-bit build. If its name does not match either, Prg_Path stays
            // the full executable path, the existence check below fails, and the language stays
            // "it-IT".
            if (System.IO.File.Exists(Prg_Path + "\\" + FileLan) == false)
            {
                if (Parametri[0] == "/DEBUG")
                    System.Windows.Forms.MessageBox.Show("Step 3\n\nPrg_Path: " + Prg_Path);

                try
                {
                    Prg_Path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                    Prg_Path = Prg_Path.Replace(FileExe_64, "");
                    if (Parametri[0] == "/DEBUG")
                        System.Windows.Forms.MessageBox.Show("Step 4\n\nPrg_Path: " + Prg_Path);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Errore n. 23 nella lettura del file lan:\n\n" + Prg_Path + "\\" + FileLan + "\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString(), Campo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;

                }
            }


            if (Parametri[0] == "/DEBUG")
                System.Windows.Forms.MessageBox.Show("Step 5\n\nPrg_Path: " + Prg_Path);

            // The language file is read only when one of the three guesses found it; Prg_Path is
            // otherwise only used in the messages above.
            if (System.IO.File.Exists(Prg_Path + "\\" + FileLan) == true)
            {

                if (Parametri[0] == "/DEBUG")
                    System.Windows.Forms.MessageBox.Show("Step 6");

                // Every line overwrites Lingua, so only the last line counts: a file holding
                // "it-IT" then "en-GB" gives "en-GB". Lines are not trimmed, so a trailing space
                // stops any of the language codes below from matching.
                System.IO.StreamReader leggi = new System.IO.StreamReader(Prg_Path + "\\" + FileLan);

                String linea = "";
                while ((linea = leggi.ReadLine()) != null)
                {

                    Lingua = linea;

                }
                leggi.Close();


                if (Parametri[0] == "/DEBUG")
                    System.Windows.Forms.MessageBox.Show("Step 7\n\nCodice_Lingua: " + Lingua);

            }

            #endregion

            #region "Scrittura tabelle"

            // Everything Codice throws is caught here and turned into a localized error dialog
            // instead of an unhandled crash.
            try
            {

                if (Parametri.Length == 0)
                {
                    Mess = "Questo modulo rappresenta una estensione del software " + GalraRo.Program.Titolo + " e non può essere avviato manualmente!\n\nAccertarsi di aver installato MS Office";
                    Campo = "Messaggio per l'operatore";

                    if (Lingua == "it-IT")
                    {

                        Mess = "Questo modulo rappresenta una estensione del software " + GalraRo.Program.Titolo + " e non può essere avviato manualmente!\n\nAccertarsi di aver installato MS Office";
                        Campo = "Messaggio per l'operatore";

                    }
                    else
                    {
                        if (Lingua == "en-GB")
                        {

                            Mess = "This module is an extension of the " + GalraRo.Program.Titolo + " software and cannot be started manually!\n\nMake sure you have installed MS Office";
                            Campo = "Message for the operator";

                        }
                        else
                        {
                            if (Lingua == "es-ES")
                            {


                                Mess = "¡Este módulo es una extensión del software " + GalraRo.Program.Titolo + " y no se puede iniciar manualmente!\n\nAsegúrese de haber instalado MS Office";
                                Campo = "Mensaje para el operador";

                            }
                            else
                            {
                                if (Lingua == "fr-FR")
                                {

                                    Mess = "Ce module est une extension du logiciel " + GalraRo.Program.Titolo + " et ne peut pas être démarré manuellement!\n\nAssurez-vous d'avoir installé MS Office";
                                    Campo = "Message pour l'opérateur";

                                }
                                else
                                {
                                    if (Lingua == "de-DE")
                                    {

                                        Mess = "Dieses Modul ist eine Erweiterung der " + GalraRo.Program.Titolo + " und kann nicht manuell gestartet werden!\n\nStellen Sie sicher, dass Sie MS Office";
                                        Campo = "Nachricht für den Bediener";
                                    }
                                }
                            }


                        }
                    }

                    System.Windows.Forms.MessageBox.Show(Mess, Campo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {

                    if (Parametri[0] == "/DEBUG")
                        System.Windows.Forms.MessageBox.Show("Step 8\n\nCall Codice");

                    // Codice receives the whole switch array; in the three debug modes that is the
                    // 16 simulated switches, not the single argument typed at the command line.
                    Codice(Parametri);
                }
            }
            catch (Exception ex)
            {

                // In "/DEBUG" mode the raw exception text is shown first, before the localized
                // dialog.
                if (Parametri[0] == "/DEBUG")
                    System.Windows.Forms.MessageBox.Show("Step 9\n\nCatch Msg\n\n" + ex.Message.ToString());


                // Italian is the fallback: a language code that matches none of the five checks
                // below keeps these Italian texts.
                Mess = "Questo modulo rappresenta una estensione del software " + GalraRo.Program.Titolo + " e non può essere avviato manualmente!\n\nAccertarsi di aver installato MS Office";
                Campo = "Messaggio per l'operatore";

                if (Lingua == "it-IT")
                {

                    Mess = "Questo modulo rappresenta una estensione del software " + GalraRo.Program.Titolo + " e non può essere avviato manualmente!\n\nAccertarsi di aver installato MS Office";
                    Campo = "Messaggio per l'operatore";

                }
                else
                {
                    if (Lingua == "en-GB")
                    {

                        Mess = "This module is an extension of the " + GalraRo.Program.Titolo + " software and cannot be started manually!\n\nMake sure you have installed MS Office";
                        Campo = "Message for the operator";

                    }
                    else
                    {
                        if (Lingua == "es-ES")
                        {


                            Mess = "¡Este módulo es una extensión del software " + GalraRo.Program.Titolo + " y no se puede iniciar manualmente!\n\nAsegúrese de haber instalado MS Office";
                            Campo = "Mensaje para el operador";

                        }
                        else
                        {
                            if (Lingua == "fr-FR")
                            {

                                Mess = "Ce module est une extension du logiciel " + GalraRo.Program.Titolo + " et ne peut pas être démarré manuellement!\n\nAssurez-vous d'avoir installé MS Office";
                                Campo = "Message pour l'opérateur";

                            }
                            else
                            {
                                if (Lingua == "de-DE")
                                {

                                    Mess = "Dieses Modul ist eine Erweiterung der " + GalraRo.Program.Titolo + " und kann nicht manuell gestartet werden!\n\nStellen Sie sicher, dass Sie MS Office";
                                    Campo = "Nachricht für den Bediener";
                                }
                            }
                        }


                    }
                }

                // The exception text is appended under the localized message, so the operator sees
                // the real cause after the generic start-up text.
                System.Windows.Forms.MessageBox.Show(Mess + "\n\n" + ex.Message.ToString(), Campo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            }
            #endregion
        }

        // ==================================================================================
        // Crea foglio di lavoro nuovo:
        // ==================================================================================

        #region "Crea Foglio di lavoro"
        public static Microsoft.Office.Interop.Excel.Worksheet CreaFoglioExcel(String NomeNuovoFoglio, Microsoft.Office.Interop.Excel.Workbook DocumentoOffice, bool Nuovo, int IdFoglio)
        {
            // Stays null until the indexer succeeds, so a failing index lookup makes the method
            // return null.
            Microsoft.Office.Interop.Excel.Worksheet Mod1 = null;


            try
            {
                // With Nuovo false the sheet is returned under its current name and
                // NomeNuovoFoglio is ignored.
                if (Nuovo == false)
                {
                    // The Excel interop Worksheets collection is 1-based, so IdFoglio 1 is the
                    // first sheet; the cast is needed because the indexer returns object.
                    return (Microsoft.Office.Interop.Excel.Worksheet)DocumentoOffice.Worksheets[IdFoglio];
                }

                Mod1 = (Microsoft.Office.Interop.Excel.Worksheet)DocumentoOffice.Worksheets[IdFoglio];
                // Excel refuses a name already used by another sheet in the workbook. The
                // exception is swallowed below, so the caller then gets the sheet under its old
                // name.
                Mod1.Name = NomeNuovoFoglio;
                return Mod1;

            }
            catch
            {

            }
            // Reached only after an exception: the result is null if the index lookup failed, or
            // the not-yet-renamed sheet if only the rename failed.
            return Mod1;

        }
        #endregion

        /// <summary>
        /// Makes the destination cell show the value of a source cell on another sheet by writing a
        /// reference formula, not by copying the value, so the destination follows later changes to
        /// the source.
        /// </summary>
        public static void Riferimento(Worksheet FoglioOr,
                                                         int RigOr,
                                                         int ColOr,
                                                         Worksheet FoglioDes,
                                                         int RigDes,
                                                         int ColDes)

        {
            // A Range built from the same cell twice covers that one cell. With FoglioOr.Name
            // "Dati", RigOr 3 and ColOr 2, the formula is "=('Dati'!" + Formula_Riga + "3" +
            // Formula_Colonna + "2)". FormulaR1C1Local reads the formula in the user's Excel
            // language, so the row and column markers in Formula_Riga and Formula_Colonna must
            // match that language. The quotes let sheet names with spaces work.
            FoglioDes.Range[FoglioDes.Cells[RigDes, ColDes], FoglioDes.Cells[RigDes, ColDes]].FormulaR1C1Local = "=('" + FoglioOr.Name + "'!" + Formula_Riga + RigOr.ToString() + Formula_Colonna + ColOr.ToString() + ")";
        }
    }
}
