/*
 * Part of the measurement form: the handlers that let the user pick Revit parameters, drive the
 * formula grid and start an Office template or web page next to the Revit window. Label clicks
 * route to Seleziona_Parametro_Combo or RRD_Revit, and each one writes the clicked control's back
 * colour to Dichiarazioni_Globali.ColoreDiFondo first. mmAvvia_Office picks a template file and
 * calls Esegui_Office, which waits for the launched window and places it on the right half of the
 * screen. It can then start the shared static myTimer, whose tick clears
 * Dichiarazioni_Globali.Prodotto_Office_Avviato when the process exits. Grid handlers keep
 * LblInfoGriglia, selection, context menu and filter in step with GridFormule, and many branches
 * depend on the field Tipo being 'A'.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Kernel;
using System.Diagnostics;
using Autodesk.Revit.DB;
using BIM;
using Autodesk.Revit.UI;
using System.Drawing;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;
using Autodesk.Revit.ApplicationServices;
using System.Threading;
using System.Linq;
using KernelDichiarazioni;
using static KernelMain.Form_Main;
using System.Runtime.Remoting.Lifetime;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
    {
        #region MOSTRA
        /// <summary>
        /// Clears any pending Range_Valori_Selezionati after confirmation, then starts MEP
        /// parameter selection. Parsing needs a value starting with a 4-character marker. Example
        /// "$$p$Walls$Width - Type$$": elCreaForm is "Walls$Width - Type$$". Param 01 becomes
        /// "Width - Type$$", and param 02 starts two characters past the "-" at index 6, giving
        /// "Type$$". Param 01 is cut to index 5, giving "Width", param 02 is cut at "$$", giving
        /// "Type", and elCreaForm is cut at "$", giving "Walls". A "$$p$" value without "-" or "$$"
        /// makes Substring throw.
        /// </summary>
        private void Lbl_MEP_Click(object sender, EventArgs e)
        {
            //sceglie la voce del range
            if (Range_Valori_Selezionati != "")
            {
                string pSrtParDaSelez01 = "";
                string pSrtParDaSelez02 = "";
                string ElBase = Range_Valori_Selezionati.Substring(0, 4);
                string elCreaForm = Range_Valori_Selezionati.Substring(4);

                if (ElBase == "$$p$")
                {


                    pSrtParDaSelez01 = elCreaForm.Substring(elCreaForm.IndexOf("$") + 1);
                    pSrtParDaSelez02 = pSrtParDaSelez01.Substring(pSrtParDaSelez01.IndexOf("-") + 2);
                    pSrtParDaSelez01 = pSrtParDaSelez01.Substring(0, pSrtParDaSelez01.IndexOf("-") - 1);
                    pSrtParDaSelez01 = pSrtParDaSelez01.Trim();

                    pSrtParDaSelez02 = pSrtParDaSelez02.Substring(0, pSrtParDaSelez02.IndexOf("$$"));
                    pSrtParDaSelez02 = pSrtParDaSelez02.Trim();

                    elCreaForm = elCreaForm.Substring(0, elCreaForm.IndexOf("$"));

                    // The default button is No, so the user must actively pick Yes to drop the
                    // current selection and go on.
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(1960) + ":\n\n" + elCreaForm + "\n\n" + Kernel_Lingua.cl.Str(1961) + " (" + pSrtParDaSelez01 + " - " + pSrtParDaSelez02 + ")." + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(1962), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                }
                else if (ElBase == "$$t$")
                {

                    elCreaForm = elCreaForm.Substring(0, elCreaForm.IndexOf("$"));
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(1960) + ":\n\n" + elCreaForm + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(1962), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                }

                // Reached for any 4-character prefix, so a value that is neither "$$p$" nor "$$t$"
                // is cleared without asking.
                Range_Valori_Selezionati = "";
                Aggiorna_Tool_Tip();
            }

            // The label's back colour is stored globally before the selection call;
            // Seleziona_Parametro_Combo does the same with the combo's colour.
            Dichiarazioni_Globali.ColoreDiFondo = Lbl_MEP.BackColor;

            // The tooltip is refreshed a second time only when the MEP selection reports success.
            if (RRD_Revit.Seleziona_Parametri_MEP())
            {
                Aggiorna_Tool_Tip();
            }
        }

        /// <summary>
        /// Only text drags are accepted, as a copy; anything else shows the no-drop cursor.
        /// </summary>
        private void GridFormule_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Gives the passed combo the focus, then uses the Focused checks to decide which of the
        /// three category combos receives the result. If none ends up focused, for example when the
        /// form is not active, nothing is read.
        /// </summary>
        public void Seleziona_Parametro_Combo(System.Windows.Forms.ComboBox Lbl)
        {
            if (Lbl != null)
            {
                Dichiarazioni_Globali.ColoreDiFondo = Lbl.BackColor;
                Lbl.Focus();

                bool flduetram;
                System.Windows.Forms.ComboBox elObj = null;

                flduetram = false;
                if (CmbSuperCategorie.Focused)
                {
                    elObj = CmbSuperCategorie;
                    flduetram = true;
                }

                if (CmbCategorie.Focused)
                {
                    elObj = CmbCategorie;
                    flduetram = true;
                }

                if (CmbSubCategorie.Focused)
                {
                    elObj = CmbSubCategorie;
                    flduetram = true;
                }

                if (flduetram)
                {
                    string pSrtParDaSelez = "";

                    // A result starting with "p$" or "t$" has that marker replaced by
                    // CaratteriParametriCat, and the same characters are appended. Example:
                    // "p$Width" becomes CaratteriParametriCat + "Width" + CaratteriParametriCat.
                    // Replace acts on every occurrence of the marker, not only the leading one.
                    // Any other prefix is ignored.
                    pSrtParDaSelez = RRD_Revit.LeggiParametri(false, "", false, false, false, false);
                    if (pSrtParDaSelez.Trim() != "")
                    {
                        if (pSrtParDaSelez.Substring(0, 2) == "p$")
                        {
                            pSrtParDaSelez = (pSrtParDaSelez.Replace("p$", Dichiarazioni_Globali.CaratteriParametriCat) + Dichiarazioni_Globali.CaratteriParametriCat).Trim();
                            // The value is appended as a new item each time, so choosing the same
                            // parameter twice adds it twice.
                            elObj.Items.Add(pSrtParDaSelez);
                            elObj.Text = pSrtParDaSelez;
                        }
                        else
                        {
                            if (pSrtParDaSelez.Substring(0, 2) == "t$")
                            {
                                pSrtParDaSelez = (pSrtParDaSelez.Replace("t$", Dichiarazioni_Globali.CaratteriParametriCat) + Dichiarazioni_Globali.CaratteriParametriCat).Trim();
                                elObj.Items.Add(pSrtParDaSelez);
                                elObj.Text = pSrtParDaSelez;
                            }
                        }
                    }
                }
            }
        }

        #endregion MOSTRA


        /// <summary>
        /// The three category labels share one handler and differ only in which combo they pass.
        /// </summary>
        private void Lbl_SuperCategorie_Click(object sender, EventArgs e)
        {
            Seleziona_Parametro_Combo(CmbSuperCategorie);
        }

        private void Lbl_Categorie_Click(object sender, EventArgs e)
        {
            Seleziona_Parametro_Combo(CmbCategorie);
        }

        private void Lbl_SubCategorie_Click(object sender, EventArgs e)
        {
            Seleziona_Parametro_Combo(CmbSubCategorie);
        }

        /// <summary>
        /// Flag_Login is tested again after Func_Login, so the output starts only if the login
        /// actually succeeded.
        /// </summary>
        private void BtnComputiInCloud_Click(object sender, EventArgs e)
        {
            if (!IO_BIM.Flag_Login)
                KernelMain.Form_Main.Func_Login();

            if (IO_BIM.Flag_Login == true)
                mnAvviaChiudeOutput(0);
        }

        /// <summary>
        /// Toggles between normal and enlarged description, using the button text "I"/"R" as the
        /// state. The four measure fields, their labels and parameter labels are hidden while
        /// TxDescrizione grows six times, for example 40 to 240. The reverse branch divides by 6,
        /// which restores 40 only if the height was not changed in between.
        /// </summary>
        private void BtnIngrandisci_Click(object sender, EventArgs e)
        {
            if (BtnIngrandisci.Text == "I")
            {
                BtnIngrandisci.Text = "R";

                TxParUg.Visible = false;
                lblParUg.Visible = false;
                Lbl_Param_TxParUg.Visible = false;
                TxLunghezza.Visible = false;
                lblLunghezza.Visible = false;
                Lbl_Param_TxLunghezza.Visible = false;
                TxLarghezza.Visible = false;
                lblLarghezza.Visible = false;
                Lbl_Param_TxLarghezza.Visible = false;
                TxHPeso.Visible = false;
                lblHPeso.Visible = false;
                Lbl_Param_TxHPeso.Visible = false;

                TxDescrizione.Height = TxDescrizione.Height * 6;
            }
            else
            {
                BtnIngrandisci.Text = "I";

                TxDescrizione.Height = TxDescrizione.Height / 6;

                TxParUg.Visible = true;
                lblParUg.Visible = true;
                Lbl_Param_TxParUg.Visible = true;
                TxLunghezza.Visible = true;
                lblLunghezza.Visible = true;
                Lbl_Param_TxLunghezza.Visible = true;
                TxLarghezza.Visible = true;
                lblLarghezza.Visible = true;
                Lbl_Param_TxLarghezza.Visible = true;
                TxHPeso.Visible = true;
                lblHPeso.Visible = true;
                Lbl_Param_TxHPeso.Visible = true;
            }
        }

        /// <summary>
        /// Row add, remove and validation all recompute the empty-grid hint through GestisciTesto.
        /// </summary>
        private void GridFormule_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            GestisciTesto();
        }

        private void GridFormule_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            GestisciTesto();
        }

        private void GridFormule_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            GestisciTesto();
        }

        /// <summary>
        /// LblInfoGriglia shows only when the grid has no rows at all. Rows that exist but are all
        /// hidden by the filter still hide the hint. The Lbl_Evidenzia text and tooltip are reset
        /// on every call.
        /// </summary>
        private void GestisciTesto()
        {
            if (GridFormule.Rows.GetRowCount(DataGridViewElementStates.Visible) > 0)
            {
                LblInfoGriglia.Visible = false;
            }
            else
            {
                if (GridFormule.Rows.Count > 0)
                {
                    LblInfoGriglia.Visible = false;
                }
                else
                {
                    LblInfoGriglia.Visible = true;
                }
            }
            Lbl_Evidenzia.Text = "Evidenzia";
            toolTip1.SetToolTip(Lbl_Evidenzia, " Consente l'evidenziazione nel modello di tutte le\n istanze ed entità a cui la formula selezionata fa riferimento. ");
        }

        /// <summary>
        /// Static entry for opening an Excel or Word template. It loads the language tables if
        /// needed, stops when Dichiarazioni_Globali.FPriM is set, then sets the program path and
        /// loads preferences. The template is a preference-chosen listino file, or a file under
        /// Prg_Path named from the first two characters of Codice_Lingua. Example: "it-IT" gives
        /// "Office/Template Excel it.xltx". Any process name other than "Excel" takes the Word
        /// branch for the template.
        /// </summary>
        public static void mmAvvia_Office(int Hwnd_BIM, string Nome_Processo_Office, string Applicazione_Office)
        {
            if (Dichiarazioni_Globali.Codice_Lingua == "") Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();

            if (Dichiarazioni_Globali.FPriM)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1570), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return;
            }

            // Prg_Path and preferences must be set before the GetPref calls and template paths
            // below read them.
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

            Dichiarazioni_Globali.CaricaPreferenze(true);

            string pSrtDirC = "";

            if (Nome_Processo_Office == "Excel")
            {
                if (RRD.GetPref("ALE"))
                    pSrtDirC = Dichiarazioni_Globali.FileListino_Excel;
                else
                    pSrtDirC = Dichiarazioni_Globali.Prg_Path + "Office/Template Excel " + Dichiarazioni_Globali.Codice_Lingua.Substring(0, 2) + ".xltx";
            }
            else
            {
                if (RRD.GetPref("ALW"))
                    pSrtDirC = Dichiarazioni_Globali.FileListino_Word;
                else
                    pSrtDirC = Dichiarazioni_Globali.Prg_Path + "Office/Template Word " + Dichiarazioni_Globali.Codice_Lingua.Substring(0, 2) + ".dotx";
            }

            if (!File.Exists(pSrtDirC))
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1571) + "\n\n" + pSrtDirC + "\n\n" + Kernel_Lingua.cl.Str(1572), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ww is half the working-area width. The Revit window goes to the left half, and the
            // wait form and Office window use the right half.
            int ll = 0, hh = Screen.PrimaryScreen.WorkingArea.Height;
            int ww = Screen.PrimaryScreen.WorkingArea.Width / 2;

            bool flSistemaAppOffice = false;
            // Hwnd_BIM of -1 skips window placement. The preference keys are matched per process,
            // so only "Excel" and "WinWord" can move the window.
            if (Hwnd_BIM != -1)
            {
                try
                {
                    if (Nome_Processo_Office == "Excel" && RRD.GetPref("SSE")) { ll = RRD.SetWindowPos(Hwnd_BIM, 0, 0, 0, ww, hh, 40); flSistemaAppOffice = true; }
                    if (Nome_Processo_Office == "WinWord" && RRD.GetPref("SSW")) { ll = RRD.SetWindowPos(Hwnd_BIM, 0, 0, 0, ww, hh, 40); flSistemaAppOffice = true; }
                }
                catch { }
            }

            System.Windows.Forms.Form Form_Apre_Attendere_Office = new Kernel.Form_Attendere_Office();

            // The wait form is placed and shown only when a move was requested and SetWindowPos
            // returned non-zero. Its first control must be a Label, and any failure here is
            // swallowed.
            if (flSistemaAppOffice == true && ll != 0)
            {
                try
                {
                    Form_Apre_Attendere_Office.StartPosition = FormStartPosition.Manual;
                    System.Drawing.Point Postzn = new System.Drawing.Point(ww, 0);
                    Form_Apre_Attendere_Office.Location = Postzn;
                    Form_Apre_Attendere_Office.Width = ww;
                    Form_Apre_Attendere_Office.Height = hh;
                    Label Lbl = (Label)Form_Apre_Attendere_Office.Controls[0];
                    Lbl.Text = Kernel_Lingua.cl.Str(1573) + " " + Applicazione_Office + "\n\n" + Kernel_Lingua.cl.Str(1574);
                    Lbl.Refresh();
                    Form_Apre_Attendere_Office.Show();
                    Form_Apre_Attendere_Office.Refresh();
                }
                catch { }
            }

            // This call blocks until the Office window appears, the user cancels, or polling times
            // out, and it returns IntPtr.Zero on every failure.
            IntPtr ptr = Esegui_Office(pSrtDirC, Nome_Processo_Office, Applicazione_Office);

            if (flSistemaAppOffice == true)
            {
                Form_Apre_Attendere_Office.Close();
                Form_Apre_Attendere_Office.Dispose();
            }

            bool flMonitora = false;

            if (Nome_Processo_Office == "Excel" && RRD.GetPref("MRE")) flMonitora = true;
            if (Nome_Processo_Office == "WinWord" && RRD.GetPref("MRW")) flMonitora = true;

            // Monitoring starts only when enabled and a window was found. The process name is
            // recorded in the shared field that TimerEventProcessorOffice polls once per second.
            if (flMonitora == true && ptr != IntPtr.Zero)
            {
                Dichiarazioni_Globali.Prodotto_Office_Avviato = Nome_Processo_Office;
                Form_Misurazioni_Dcl.myTimer.Interval = 1000;
                Form_Misurazioni_Dcl.myTimer.Tick += new EventHandler(TimerEventProcessorOffice);
                Form_Misurazioni_Dcl.myTimer.Start();
            }
        }
        /// <summary>
        /// Opens the file with its associated application and returns the main window handle, or
        /// IntPtr.Zero. The file must exist after trimming.
        /// </summary>
        public static IntPtr Esegui_Office(string FileDaAprire, string ProcessoDaGestire, string NomeApplicazione)
        {
            IntPtr ptr = IntPtr.Zero;

            FileDaAprire = FileDaAprire.Trim();
            if (File.Exists(FileDaAprire) == false)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1975) + ":\n\n" + FileDaAprire + "\n\n" + Kernel_Lingua.cl.Str(1976) + "!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ptr;
            }

            try
            {
                Process[] processes;
                // Loops while any process with the given name is running, asking Retry/Cancel each
                // time. Cancel returns IntPtr.Zero, so a new instance is launched only when none
                // is running.
                for (processes = Process.GetProcessesByName(ProcessoDaGestire); processes.Length > 0; processes = Process.GetProcessesByName(ProcessoDaGestire))
                {
                    if (MessageBox.Show(Kernel_Lingua.cl.Str(1577) + " " + NomeApplicazione + " " + Kernel_Lingua.cl.Str(1578), Kernel_Lingua.cl.Str(100), MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return ptr;
                }
                processes = null;

                int hh = Screen.PrimaryScreen.WorkingArea.Height;
                int ww = Screen.PrimaryScreen.WorkingArea.Width;

                // UseShellExecute lets the shell choose the application for the file type. The
                // quoted FileName keeps paths containing spaces intact.
                var processStartInfo = new ProcessStartInfo
                {
                    UseShellExecute = true,
                    WorkingDirectory = FileDaAprire,
                    FileName = "\"" + FileDaAprire + "\"",
                    Arguments = "",
                    WindowStyle = ProcessWindowStyle.Minimized
                };

                Process process = Process.Start(processStartInfo);

                // Process.Start can return null when the shell reuses an existing process; that is
                // reported as a start failure.
                if (process == null)
                {
                    MessageBox.Show(Kernel_Lingua.cl.Str(1579) + " " + NomeApplicazione + " " + Kernel_Lingua.cl.Str(1580) + "!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ptr;
                }

                // Polls MainWindowHandle up to 300 times, sleeping 2.5 s each, so up to 750 s in
                // total. DoEvents keeps this form's message loop running while it waits.
                int ll = 0, l2 = 300;
                for (; ptr == IntPtr.Zero && ll < l2; ll++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(2500);
                    ptr = process.MainWindowHandle;
                    if (ptr != IntPtr.Zero)
                    {
                        ShowWindow(ptr, 1);
                        // Here ww is the full width, so the Office window goes to x = ww/2 with
                        // width ww/2 and full height. On a 1920-wide area that is x 960, width
                        // 960.
                        int ll1 = SetWindowPos((int)ptr, 0, ww / 2, 0, ww / 2, hh, 40);
                        System.Threading.Thread.Sleep(500);
                        SetFocus(ptr);
                        ShowWindow(ptr, 1);
                        SetForegroundWindow(ptr);

                        // Setting ll to l2 ends the loop immediately once a handle is found.
                        ll = l2++;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                if (ptr == IntPtr.Zero)
                {
                    MessageBox.Show(Kernel_Lingua.cl.Str(1581) + " " + NomeApplicazione + " " + Kernel_Lingua.cl.Str(1580) + "!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return ptr;
            }
            catch (Exception exception)
            {
                // Any exception is reported and falls through to return the handle obtained so
                // far.
                MessageBox.Show(Kernel_Lingua.cl.Str(1582) + exception.Message.ToString() + "\n\n" + Kernel_Lingua.cl.Str(1583), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return ptr;

        }


        /// <summary>
        /// Opens a web page through Dichiarazioni_Globali.ApriSitoWebGenerale, with this form as
        /// owner; no Office process is started here.
        /// </summary>
        private void mmAvvia_Excel()
        {
            Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://listini.example/prezzari.php", false);
        }

        private void mmAvvia_Word()
        {
            // Hands the Revit active window, converted to Int32, to BIM_Avvia_Word, which receives
            // it as the window handle to use.
            KernelMain.Form_Main.BIM_Avvia_Word(System.Convert.ToInt32(KernelMain.Form_Main.Revit.GetActiveWindow()));
        }

        /// <summary>
        /// Static tick of the shared myTimer. When no process named Prodotto_Office_Avviato
        /// remains, it stops the timer and clears the name, which ends the monitoring.
        /// </summary>
        private static void TimerEventProcessorOffice(Object myObject,
                                                    EventArgs myEventArgs)
        {
            Process[] processes;
            processes = Process.GetProcessesByName(Dichiarazioni_Globali.Prodotto_Office_Avviato);
            if (processes.Length == 0)
            {
                myTimer.Stop();
                Dichiarazioni_Globali.Prodotto_Office_Avviato = "";
            }


        }

        // Aggiornamento: Non accede ad alcun database




        private void lblSpecificaEntita_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the entity description into Lbl_Internazionale at the same location and
            // checks it.
            string pSrtVerifica = lblSpecificaEntita.Text.Trim();

            Lbl_Internazionale.Location = lblSpecificaEntita.Location;

            if (pSrtVerifica == "")
            {
                Lbl_Internazionale.Text = "";
                return;
            }

            // Text equal to Str(546), compared trimmed and case-insensitive, disables BtnSalva and
            // shows error 313. BtnSalva is not re-enabled anywhere in this handler.
            if (pSrtVerifica.ToLower() == Kernel_Lingua.cl.Str(546).Trim().ToLower())
            {


                Lbl_Internazionale.Text = pSrtVerifica;
                BtnSalva.Enabled = false;
                System.Windows.Forms.MessageBox.Show(this,
                    "Err. n° 313 - "
                    + Kernel_Lingua.cl.Str(1912),
                    Kernel_Lingua.cl.Str(100),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // For it-IT the label repeats the Italian text. For other languages it shows the
            // original family and entity type as "family: type".
            if (Dichiarazioni_Globali.Codice_Lingua == "it-IT")
            {
                Lbl_Internazionale.Text = lblSpecificaEntita.Text;
                return;
            }

            Lbl_Internazionale.Text = Dichiarazioni_Globali.Famiglia_Originale.Trim() + ": " + Dichiarazioni_Globali.Tipo_Entita_Originale.Trim();

        }

        /// <summary>
        /// Returns true when another formula already has a WBS phase assigned for a non-empty
        /// TxTariffa. It shows a message and stops at the first one found. Example: MaxFrm 3 and
        /// current id 2 checks entries 0, 1 and 3, since the bound is inclusive.
        /// </summary>
        private bool Verifica_888(string TipoCodifica)
        {
            bool flFrmEr = false;

            flFrmEr = false;

            string pSrtTx = TxTariffa.Text.Trim();
            long IndxMx = Dichiarazioni_Globali.MaxFrm;
            // At least two cells must be selected, because SelectedCells[1] is read outside the
            // try.
            int ll = GridFormule.SelectedCells[1].RowIndex;

            long pLngNumIdFrm = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, ll].Value);

            long IndxNu = 0;
            string pSrtS1 = "";
            string pSrtS2 = "";

            try
            {
                if (pSrtTx != "" && IndxMx > 0)
                {
                    for (; IndxNu <= IndxMx; IndxNu++)
                    {
                        if (IndxNu != pLngNumIdFrm)
                        {
                            if (Dichiarazioni_Globali.TblFrm[IndxNu].Fase != null)
                            {
                                pSrtS1 = Dichiarazioni_Globali.TblFrm[IndxNu].Fase;
                                if (pSrtS1 != "")
                                {
                                    // ScomponiWBS output equal to "not assigned" in any of the
                                    // five languages counts as no phase, and the loop goes on.
                                    pSrtS2 = ScomponiWBS(pSrtS1);
                                    bool pFlNas = false;
                                    if (pSrtS2.ToLower() == "non assegnata") pFlNas = true;
                                    if (pSrtS2.ToLower() == "not assigned") pFlNas = true;
                                    if (pSrtS2.ToLower() == "no asignado") pFlNas = true;
                                    if (pSrtS2.ToLower() == "non attribué") pFlNas = true;
                                    if (pSrtS2.ToLower() == "nicht zugewiesen") pFlNas = true;

                                    if (pFlNas == false)
                                    {

                                        MessageBox.Show(Kernel_Lingua.cl.Str(5027) + " " + pSrtTx + " " + Kernel_Lingua.cl.Str(5028) + " " + TipoCodifica + ":\n\n  " + pSrtS2 + "\n\n" + Kernel_Lingua.cl.Str(5029), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flFrmEr = true;
                                        break;
                        }
                    }
                                }
                            }

                    }
                }
            }
            catch { }


            return flFrmEr;
            }


        #region "TRACCIA DELLE MODIFICHE IMPORTANTI"

        /// <summary>
        /// Window, door and opening entity types, named in several languages or containing
        /// "apertura", get the Str(1824) text and are enabled and shown when VerificaDetrazione
        /// accepts the tariff. All other cases only change the text to Str(1825), leaving
        /// visibility and enabled state as they were.
        /// </summary>
        private void CmbTipoEntita_TextChanged(object sender, EventArgs e)
        {
            if (CmbTipoEntita.Text.Trim().ToLower() == "finestre" ||
                CmbTipoEntita.Text.Trim().ToLower() == "windows" ||
                CmbTipoEntita.Text.Trim().ToLower() == "ventanas" ||
                CmbTipoEntita.Text.Trim().ToLower() == "fenster" ||
                CmbTipoEntita.Text.Trim().ToLower() == "porte" ||
                CmbTipoEntita.Text.Trim().ToLower() == "doors" ||
                CmbTipoEntita.Text.Trim().ToLower() == "puertas" ||
                CmbTipoEntita.Text.Trim().ToLower() == "türen" ||
                CmbTipoEntita.Text.Trim().ToLower() == "portes" ||
                CmbTipoEntita.Text.Trim().ToLower() == "fenêtres" ||
                CmbTipoEntita.Text.Trim().ToLower() == "aperture" ||
                CmbTipoEntita.Text.Trim().ToLower().Contains("apertura")
                )
            {
                if (Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text) == true)
                {
                    BtnDetrazione.Text = Kernel_Lingua.cl.Str(1824);
                    BtnDetrazione.Enabled = true;
                    BtnDetrazione.Visible = true;
                }
                else
                {
                    BtnDetrazione.Text = Kernel_Lingua.cl.Str(1825);
                }
            }
            else
            {
                BtnDetrazione.Text = Kernel_Lingua.cl.Str(1825);
            }






            // ChkDetrazione_Strato is disabled for any type that is not a wall, named in several
            // languages. This handler never re-enables it.
            if (
                !(CmbTipoEntita.Text.Trim().ToUpper() == "MURI") &&
                !(CmbTipoEntita.Text.Trim().ToUpper() == "MUROS") &&
                !(CmbTipoEntita.Text.Trim().ToUpper() == "WALLS") &&
                !(CmbTipoEntita.Text.Trim() == "Wände") &&
                !(CmbTipoEntita.Text.Trim().ToUpper() == "MURS")
                ) ChkDetrazione_Strato.Enabled = false;

            // Url_Dei is cleared before VerificaDei, so a value found for an earlier type does not
            // carry over.
            Url_Dei = "";
            VerificaDei();
        }

        /// <summary>
        /// Not used when Tipo is 'A'. It reads the wrapped parameter name from each selected Revit
        /// element in turn. The first non-empty value becomes Url_Dei and shows BtnDei, and BtnDei
        /// is never hidden here. Errors, such as no active document, are swallowed.
        /// </summary>
        private void VerificaDei()
        {
            if (Tipo != 'A')
            {
                string pDkStr = "";
                try
                {
                    foreach (ElementId eleId in RRD.Revit.UIDoc.Selection.GetElementIds())
                    {
                        Autodesk.Revit.DB.Element elem = RRD.Revit.UIDoc.Document.GetElement(eleId);

                        pDkStr = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$Codice tariffa EP DEI$$", elem, false, false);

                        if (pDkStr.Trim() != "")
                        {
                            Url_Dei = pDkStr.Trim();
                            BtnDei.Visible = true;
                            break;
                        }
                    }
                }
                catch { }

            }

        }









        /// <summary>
        /// TipoEnt gets the translated type text before the grid reloads, and the grid and toggle
        /// are then enabled.
        /// </summary>
        private void CmbTipoEntita_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Tipo == 'A') Archivio_Criterio_Ordinamento();

            TipoEnt = RRD_Revit.Traduci(CmbTipoEntita.Text.Trim(), true);

            CaricaGrigliaFormule();

            TgBtnGriglia.Enabled = true;

            GridFormule.Enabled = true;

            try
            {
                if (Tipo == 'A')
                {
                    // The first sort uses OrdinamentoGriglia as a 1-based column index, where 0
                    // means none. Example: 3 sorts ascending by Columns[2]. The flag is set only
                    // for a non-empty type, so an empty selection does not use up the first sort.
                    if (!OrdinamentoEseguitoInArchivioMisurazioni)
                    {
                        if (Dichiarazioni_Globali.OrdinamentoGriglia > 0)
                        {
                            GridFormule.Sort(GridFormule.Columns[Dichiarazioni_Globali.OrdinamentoGriglia - 1], System.ComponentModel.ListSortDirection.Ascending);
                            if (CmbTipoEntita.Text.Trim() != "") OrdinamentoEseguitoInArchivioMisurazioni = true;
                        }

                    }
                    else
                    {
                        // After the first sort, later changes restore the order through
                        // Leggi_Criterio_Ordinamento.
                        Leggi_Criterio_Ordinamento();
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Needs at least one displayed row. It copies the form's screen rectangle, including
        /// anything drawn over it, into the shared Dichiarazioni_Globali.memoryimage, then opens
        /// the print form modally.
        /// </summary>
        private void LblStampa_Click(object sender, EventArgs e)
        {
            if (GridFormule.DisplayedRowCount(false) == 0)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(5030), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var newGraphics = this.CreateGraphics();

            Size s = this.Size;
            Dichiarazioni_Globali.memoryimage = new Bitmap(s.Width, s.Height, newGraphics);

            Graphics memoryGraphics = Graphics.FromImage(Dichiarazioni_Globali.memoryimage);

            memoryGraphics.CopyFromScreen(this.Location.X, this.Location.Y, 0, 0, s);

            Form_Gestione_Stampa pF0 = new Form_Gestione_Stampa();
            pF0.ShowDialog();
        }


        #endregion

        #region Click su GridFormule

        /// <summary>
        /// Clicks outside a row, where HitTest gives -1, are ignored. With only one row, a left
        /// click also opens the context menu.
        /// </summary>
        private void GridFormule_MouseDown(object sender, MouseEventArgs e)
        {
            EventArgs ev = null;
            int ix = 0;
            ix = GridFormule.HitTest(e.X, e.Y).RowIndex;
            if (ix < 0) return;

            //PER I MENU
            if (e.Button == MouseButtons.Left && GridFormule.Rows.Count == 1)
            {
                System.Drawing.Point p = new System.Drawing.Point(0, 0);
                p = MousePosition;
                // The menu point is the screen mouse position moved into TgBtnGriglia coordinates
                // by subtracting the form, grid and button offsets. Y is shifted by the button
                // height minus 20.
                p.X = p.X - this.Left - GridFormule.Left - TgBtnGriglia.Left;
                p.Y = p.Y - this.Top - GridFormule.Top - TgBtnGriglia.Top - 20 + TgBtnGriglia.Height;
                MenuGridStrip_Popup(sender, ev);
                MenuGridStrip.Show(TgBtnGriglia, p);
            }



            // The row is selected before the right-click menu is built, so MenuGridStrip_Popup
            // sees the clicked row.
            SelezRiga(ix);

            if (e.Button == MouseButtons.Right)
            {
                System.Drawing.Point p = new System.Drawing.Point(0, 0);
                p = MousePosition;
                p.X = p.X - this.Left - GridFormule.Left - TgBtnGriglia.Left;
                p.Y = p.Y - this.Top - GridFormule.Top - TgBtnGriglia.Top - 20 + TgBtnGriglia.Height;
                MenuGridStrip_Popup(sender, ev);
                MenuGridStrip.Show(TgBtnGriglia, p);
            }

            if (e.Button == MouseButtons.Left)
            {
                if (!TastShift)
                {
                    FlClickMenu = false;
                    if (GridFormule.Rows.Count > 1)
                    {
                        if (ix <= GridFormule.Rows.Count || ix >= 1)
                        {
                            GridFormule.Rows[ix].Selected = true;
                        }
                        else
                        {
                            GridFormule.Rows[0].Selected = true;
                        }
                    }
                    else
                    {
                        GridFormule.Rows[0].Selected = true;
                    }
                }

                // With TastShift set, a left click assigns or removes the measurement with mode
                // "C", then clears the flag so the next click behaves normally.
                if (TastShift == true)
                {
                    mnAssegnaRimuoveMisurazione(true, "C");
                    TastShift = false;
                }
            }
        }


        // Aggiornamento: Non accede ad alcun database
        private void GridFormule_DoubleClick(object sender, EventArgs e)
        {
            if (GridFormule == null) return;

            try
            {
                if (GridFormule.CurrentCell == null) return;
                if (GridFormule.CurrentRow.Index < 0) return;
            }
            catch
            {
                return;
            }


            // Rows of height zero or less are ignored.
            if (GridFormule.Rows[GridFormule.CurrentRow.Index].Height <= 0) return;





            int ll = 0;

            try
            {
                // The row comes from the second selected cell and stays 0 if fewer than two cells
                // are selected.
                ll = GridFormule.SelectedCells[1].RowIndex;
            }
            catch { }

            long pLngNumIdFrm = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, ll].Value);

            // A cell coloured as a measurement or stratification, or any row in archive mode,
            // opens the edit instead of sharing.
            if (GridFormule[IDX_COL_IDFRM, ll].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni") || GridFormule[IDX_COL_IDFRM, ll].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))
            {
                ModificaMisurazione();
                return;
            }

            if (Tipo == 'A')
            {
                ModificaMisurazione();
                return;
            }



            string pSrtTx = TxNomeFrm.Text.Trim();

            // Sharing runs only when a formula name is typed. A false result aborts, and success
            // reloads the grid and switches the filter on.
            if (pSrtTx != "")
            {
                if (GridFormule[IDX_COL_IDFRM, ll].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni") || GridFormule[IDX_COL_IDFRM, ll].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni")) pSrtTx = "";
                if (Gestione_Condivisioni_e_Duplicazioni_Misurazioni(Tipo, pLngNumIdFrm, "Condividi", pSrtTx, GridFormule[IDX_COL_IDFRM, ll].Value.ToString()) == false)
                {
                    return;
                }


                CaricaGrigliaFormule();
                GestisciTesto();
                TgBtnFiltro.Checked = true;
                FiltraGriglia();
            }
        }
        #endregion






        private void GridFormule_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (GridFormule == null) return;

            try
            {
                if (GridFormule.CurrentCell == null) return;
                if (GridFormule.CurrentRow.Index < 0) return;
            }
            catch
            {
                return;
            }

            int i1 = GridFormule.Rows[GridFormule.CurrentRow.Index].Height;
            if (i1 <= 0) return;



        }



    }
}
