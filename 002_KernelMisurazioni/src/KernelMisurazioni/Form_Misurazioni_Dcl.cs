/*
 * Part of a Windows Forms dialog class that edits measurement formulas. It binds a few Win32
 * window functions and holds the form's constants, shared static state and control fields. It
 * fills a category combo from a tagged text file, skipping duplicates, and switches the formula
 * fields between edit and browse mode. It also copies the formula record behind a grid row, and
 * its linked price entry, from the global tables TblFrm and TblEP into the fields.
 * EnableEdit(true) disables GridFormule, so the row that SelezRiga loaded cannot change while its
 * fields are being edited.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System;
using Autodesk.Revit.DB;
using System.Data.Common;
using Autodesk.Revit.UI.Selection;
using System.Linq;
using System.Diagnostics.Eventing.Reader;
using Autodesk.Revit.UI;
using System.Data.SqlClient;


namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        /// <summary>
        /// Binds the Win32 SetWindowPos function, with the window handle and flags declared as int.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowPos(int hwnd, int hWndInsertAfter, int X, int Y, int Cx, int Cy, int wFlags);

        /// <summary>
        /// SetLastError is true, so after a failed call Marshal.GetLastWin32Error returns the Win32
        /// error code.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetFocus(IntPtr hWnd);



        /// <summary>
        /// Binds the Win32 ShowWindow function, where nCmdShow is the Win32 show command.
        /// </summary>
        [DllImport("user32.dll")]

        public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);


        public static System.Windows.Forms.DragEventArgs ea_Grid;

        public const int MAX_TIP_ENT = 4;
        public const int LAR_COL_N = 39;
        public const int LAR_COL_MUL = 18;
        public const int LAR_COL_STI = 18;
        public const int LAR_COL_IDEP = 0;
        public const int LAR_COL_IDFRM = 0;
        public const int LAR_COL_DESC_BAR = 242;
        public const int ColSel = 1;

        public static char Tipo;
        /// <summary>
        /// Static, so every instance of the form shares it; EnableEdit passes it to
        /// VerificaEntitaPerStratificazione to decide whether focus moves to TxUnMis.
        /// </summary>
        public static string TipoEnt;
        public static int IDX_TipoEnt;
        public static string IdEnt;
        public static string NomeFam;

        public bool FEdit, FlClickMenu;

        public bool FlModifica, TastShift;

        private bool OrdinamentoEseguitoInArchivioMisurazioni = false;
        DataGridViewColumn GridFormule_Colonna_Ordinata;
        System.Windows.Forms.SortOrder GridFormule_Criterio_Ordinamento;
        bool Avviso_Attivazione_Detrazioni;
        int Numero_Progressivo_Configurato;
        public long HPrimRev;

        /// <summary>
        /// Variabile di progettazione del designer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The control fields are internal, so other classes in the same assembly can read and
        /// change these controls directly.
        /// </summary>
        internal System.Windows.Forms.Button btnWBS;
        private System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.TextBox txWBS;
        internal System.Windows.Forms.TextBox TxtLink;
        internal System.Windows.Forms.ComboBox CmbSuperCategorie;
        internal System.Windows.Forms.Label LblSuperCategorie;
        internal System.Windows.Forms.Label lblTipoEntita;
        internal System.Windows.Forms.Label lblWBS;
        internal System.Windows.Forms.Label lblSpecificaEntita;
        internal System.Windows.Forms.Button BtnDetrazione;
        internal System.Windows.Forms.Button BtnGestioneWBS;
        internal System.Windows.Forms.Button BtnAnnulla;
        internal System.Windows.Forms.Label Lbl_Param_TxTariffa;
        internal System.Windows.Forms.Label Lbl_MEP;
        internal System.Windows.Forms.Button BtnRidimensiona;
        private System.Windows.Forms.TabControl TabDescrizioni;
        private System.Windows.Forms.TabPage Sintetica;
        internal System.Windows.Forms.TextBox TxDescSintetica;
        private System.Windows.Forms.TabPage Breve;
        internal System.Windows.Forms.TextBox TxDescBreve;
        private System.Windows.Forms.TabPage Estesa;
        internal System.Windows.Forms.TextBox TxDescEstesa;
        internal System.Windows.Forms.Label LblContenitoreCombo;
        internal System.Windows.Forms.ComboBox CmbSubCategorie;
        internal System.Windows.Forms.CheckBox TgBtnFiltro;
        internal System.Windows.Forms.ComboBox CmbTipoEntita;
        internal System.Windows.Forms.Label LblSubCategorie;
        internal System.Windows.Forms.ComboBox CmbCategorie;
        internal System.Windows.Forms.Label LblCategorie;
        internal System.Windows.Forms.Label LblStratificazione;
        internal System.Windows.Forms.Label LblApplicaAFase;
        private System.Windows.Forms.RadioButton rbDemolizioni;
        private System.Windows.Forms.RadioButton rbCostruzioni;
        internal System.Windows.Forms.Button BtnSalva;
        internal System.Windows.Forms.Label lblVariabili;
        internal System.Windows.Forms.DataGridView GridFormule;
        internal System.Windows.Forms.TextBox TxPrezzo;
        internal System.Windows.Forms.TextBox TxHPeso;
        internal System.Windows.Forms.TextBox TxLarghezza;
        internal System.Windows.Forms.TextBox TxLunghezza;
        internal System.Windows.Forms.TextBox TxParUg;
        internal System.Windows.Forms.TextBox TxDescrizione;
        internal System.Windows.Forms.ComboBox CmbSegno;
        internal System.Windows.Forms.ComboBox CmbMultirigo;
        internal System.Windows.Forms.TextBox TxNomeFrm;
        internal System.Windows.Forms.TextBox TxNoteFrm;
        internal System.Windows.Forms.TextBox TxTariffa;
        internal System.Windows.Forms.Label LblAnteprima;
        internal System.Windows.Forms.Label Lbl_Param_WBS;
        internal System.Windows.Forms.Label Lbl_Param_TxHPeso;
        internal System.Windows.Forms.Label Lbl_Param_TxLarghezza;
        internal System.Windows.Forms.Label Lbl_Param_TxLunghezza;
        internal System.Windows.Forms.Label Lbl_Param_TxParUg;
        internal System.Windows.Forms.Label Lbl_Param_TxDescrizione;
        internal System.Windows.Forms.Button TgBtnGriglia;
        internal System.Windows.Forms.Label lblParQuarde;
        internal System.Windows.Forms.Label lblParTonde;
        internal System.Windows.Forms.Label lblPotenza;
        internal System.Windows.Forms.Label lblDiviso;
        internal System.Windows.Forms.Label lblPer;
        internal System.Windows.Forms.Label lblMeno;
        internal System.Windows.Forms.Label lblPiu;
        internal System.Windows.Forms.Label LblPrezzo;
        internal System.Windows.Forms.Label LblUnMis;
        private System.Windows.Forms.OpenFileDialog ApriFile;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.GroupBox GruppoPrincipale;
        internal System.Windows.Forms.Label lblHPeso;
        internal System.Windows.Forms.Label lblLarghezza;
        internal System.Windows.Forms.Label lblLunghezza;
        internal System.Windows.Forms.Label lblParUg;
        internal System.Windows.Forms.Label lblDescrizione;
        internal System.Windows.Forms.Label lblNoteFrm;
        internal System.Windows.Forms.Label lblNomeFrm;
        internal System.Windows.Forms.Label LblRigoMis;
        internal System.Windows.Forms.Label LblVocElPrezzi;
        internal System.Windows.Forms.Label lblTariffa;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label lblSpecificaEntita_Nascosta;
        internal System.Windows.Forms.Label Lbl_SubCategorie;
        internal System.Windows.Forms.Label Lbl_Categorie;
        internal System.Windows.Forms.Label Lbl_SuperCategorie;
        internal System.Windows.Forms.Button BtnComputiInCloud;
        private System.Windows.Forms.Label LblInfoGriglia;
        internal System.Windows.Forms.Button BtnIngrandisci;
        internal System.Windows.Forms.Label Lbl_Internazionale;
        internal System.Windows.Forms.Button BtnEsciInvisibile;
        internal System.Windows.Forms.Label LblStampa;
        internal System.Windows.Forms.Label Lbl_Param_TxNote;
        internal System.Windows.Forms.Label LblIntestazione;
        internal System.Windows.Forms.TextBox TxIntestazione;
        internal System.Windows.Forms.Button BtnIngrandisciIntestazione;
        internal System.Windows.Forms.Label Lbl_Param_TxIntestazione;
        private System.Windows.Forms.CheckBox ChkDetrazione_Strato;
        internal System.Windows.Forms.TextBox TxCondizioni;
        private System.Windows.Forms.PictureBox BtnDei;
        internal System.Windows.Forms.Label Lbl_Evidenzia;
        internal System.Windows.Forms.ComboBox TxUnMis;
        internal System.Windows.Forms.Button BtnMagiCAD;
        private System.Windows.Forms.ContextMenuStrip MenuGridStrip;
        private System.Windows.Forms.ContextMenuStrip MenuVarStrip;

        /// <summary>
        /// Rebuilds NomeCombo from the lines of NomeFile that lie between a line
        /// "&lt;VoceDaLeggere&gt;" and a line "&lt;/VoceDaLeggere&gt;", adding the text of each
        /// DesSintetica element once. The entry that was selected before is kept if it is still
        /// listed; otherwise the text becomes Kernel_Lingua.cl.Str(1155). A missing or unreadable
        /// file throws from the StreamReader constructor, outside any catch here, so the exception
        /// reaches the caller after the combo has already been cleared.
        /// </summary>
        private void PopolaComboSingola(ComboBox NomeCombo, string NomeFile, string VoceDaLeggere)
        {
            // Read before Items.Clear, so the previous choice can be restored if the file still
            // lists it.
            string SelezioneIniziale = NomeCombo.Text;
            bool Seleziona = false;
            string linea = "";
            string STmp = "";
            bool FlagLettura = false;
            int idx = 0;
            string ID = "";
            string ValoreRecord = "";

            // Holds every value added so far, each one closed by "||", so a duplicate check is a
            // substring search. After adding "Muri" and "Solai" it is "||Muri||Solai||", and a
            // later "Muri" is rejected.
            string Eccezioni_Vuote = "||";

            NomeCombo.Items.Clear();

            System.IO.StreamReader Leggi;

            // The reader is closed only after the loop. An exception not caught inside the loop
            // leaves it open.
            Leggi = new System.IO.StreamReader(NomeFile);
            while ((linea = Leggi.ReadLine()) != null)
            {
                // Empty lines are skipped before trimming, while lines holding only spaces are
                // trimmed to "" and go on through the checks.
                if (linea != "")
                {
                    linea = linea.Trim();
                    STmp = linea;
                    // Reading starts on the opening tag line itself, because the flag is set
                    // before it is tested below. The closing tag line clears the flag first, so
                    // that line is not processed.
                    if (linea == "<" + VoceDaLeggere + ">")
                    {
                        FlagLettura = true;
                    }
                    if (linea == "</" + VoceDaLeggere + ">")
                    {
                        FlagLettura = false;
                    }
                    if (FlagLettura)
                    {

                        try
                        {
                            // Takes the text between ID=" and the last "> as the ID: from <Cat
                            // ID="12"> it is "12". Without "> on the line, LastIndexOf gives -1,
                            // Substring throws, and the catch shows the message. ID then keeps its
                            // earlier value.
                            idx = linea.IndexOf("ID=\"");
                            if (idx > -1)
                            {
                                // linea is cut down to the ID here. A line that carries an ID
                                // therefore no longer contains <DesSintetica> when it is checked
                                // below.
                                linea = linea.Substring(idx + 4);
                                idx = linea.LastIndexOf("\">");
                                linea = linea.Substring(0, idx);
                                ID = linea;
                            }
                        }
                        catch (System.Exception e)
                        {

                            System.Windows.Forms.MessageBox.Show(this, "Si è verificato un errore nella lettura del file contenente la struttura delle categorie nella seguente stringa:\n\n" + STmp + "\n\nRiga elaborata:\n\n" + linea + "\n\nDettaglio dell'errore:\n\n" + e.Message.ToString()+"\n\nLa stringa potrebbe contenere strutture, formattazioni o caratteri ASCII non validi, essa non sarà inclusa ed elencata tra le categorie disponibili.\n\nSi consiglia di aprire con 'Blocconote (Notepad)' il seguente file .Cat:\n\n"+ NomeFile+ "\n\nVogliate provare a ripristinare la struttura e la sintassi corretta.\n\n Per ulteriori informazioni ed assistenza vogliate contattare:\n\nAzienda: ElvoLor\nTel: "+ BIM.IO_BIM.Rif_Tel+ "\nE-mail "+ BIM.IO_BIM.Indirizzo_E_Mail+ "\n\nGrazie.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
    
                        // ID is not reset between lines, so once any ID has been read, every later
                        // DesSintetica line in the section is accepted.
                        if (ID != "")
                        {
                            idx = linea.IndexOf("<DesSintetica>");
                            if (idx > -1)
                            {
                                try
                                {
                                    // Drops the first 14 characters, the length of
                                    // "<DesSintetica>". The opening tag is expected at the start
                                    // of the trimmed line. "<DesSintetica>Muri</DesSintetica>"
                                    // becomes "Muri</DesSintetica>" and then "Muri".
                                    linea = linea.Substring(14);
                                    idx = linea.LastIndexOf("</DesSintetica>");
                                    linea = linea.Substring(0, idx);
                                    // Skips a value equal to the one added just before, and any
                                    // value matching Kernel_Lingua.cl.Str(1155) ignoring case.
                                    // That string is appended separately at the end.
                                    if (ValoreRecord != linea && linea.ToLower()!= Kernel_Lingua.cl.Str(1155).ToLower())
                                    {
                                        if (!Eccezioni_Vuote.Contains("||"+linea+"||"))
                                        {
                                            ValoreRecord = linea;
                                            Eccezioni_Vuote = Eccezioni_Vuote + linea + "||";
                                            NomeCombo.Items.Add(linea);
                                            // Seleziona records that the text shown before the
                                            // refresh is still among the items.
                                            if (linea == SelezioneIniziale)
                                            {
                                                Seleziona = true;
                                            }
                                            
                                        }
                                    }
                                }
                                catch (System.Exception e)
                                {
                                    // A malformed DesSintetica line is reported with the raw line,
                                    // the processed text and the file path. It is left out of the
                                    // combo and reading continues with the next line.
                                    System.Windows.Forms.MessageBox.Show(this, "Si è verificato un errore nella lettura del file contenente la struttura delle categorie nella seguente stringa:\n\n" + STmp + "\n\nRiga elaborata:\n\n" + linea + "\n\nDettaglio dell'errore:\n\n" + e.Message.ToString() + "\n\nLa stringa potrebbe contenere strutture, formattazioni o caratteri ASCII non validi, essa non sarà inclusa ed elencata tra le categorie disponibili.\n\nSi consiglia di aprire con 'Blocconote (Notepad)' il seguente file .Cat:\n\n" + NomeFile + "\n\nVogliate provare a ripristinare la struttura e la sintassi corretta.\n\n Per ulteriori informazioni ed assistenza vogliate contattare:\n\nAzienda: ElvoLor\nTel: " + BIM.IO_BIM.Rif_Tel + "\nE-mail " + BIM.IO_BIM.Indirizzo_E_Mail + "\n\nGrazie.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }

            Leggi.Close();
            Leggi.Dispose();
            // Setting Text to a value that is in Items shows that item, so the user's earlier
            // choice survives the refresh.
            if (Seleziona)
            {
                NomeCombo.Text = SelezioneIniziale;


            }
            else
            {
                NomeCombo.Text = Kernel_Lingua.cl.Str(1155);

            }
            // Entries matching this value ignoring case were skipped in the loop, so it is added
            // after all entries read from the file.
            if (!Eccezioni_Vuote.Contains("||" + Kernel_Lingua.cl.Str(1155) + "||"))
            {
                NomeCombo.Items.Add(Kernel_Lingua.cl.Str(1155));
            }

        }

        /// <summary>
        /// Switches the formula fields between edit mode (Abilita true) and browse mode. The grid, the
        /// filter and the grid toggle get the opposite state, so the selected row cannot change
        /// while editing. Tipo here is the parameter, which hides the static field of the same
        /// name.
        /// </summary>
        public void EnableEdit(bool Abilita, Char Tipo)
        {
            // Every input field follows Abilita, and the grid and its toggles follow the opposite
            // state below.
            TxNomeFrm.Enabled = Abilita;
            // BackColor is set to rrd.COL_BIANCO in both modes; only Enabled follows Abilita.
            TxNomeFrm.BackColor = rrd.COL_BIANCO;
            TxNoteFrm.Enabled = Abilita;
            TxNoteFrm.BackColor = rrd.COL_BIANCO;
            TxTariffa.Enabled = Abilita;
            TxTariffa.BackColor = rrd.COL_BIANCO;
            TxDescSintetica.Enabled = Abilita;
            TxDescSintetica.BackColor = rrd.COL_BIANCO;
            TxDescBreve.Enabled = Abilita;
            TxDescBreve.BackColor = rrd.COL_BIANCO;
            TxDescEstesa.Enabled = Abilita;
            TxDescEstesa.BackColor = rrd.COL_BIANCO;
            TxUnMis.Enabled = Abilita;
            TxUnMis.BackColor = rrd.COL_BIANCO;
            TxPrezzo.Enabled = Abilita;
            TxPrezzo.BackColor = rrd.COL_BIANCO;
            TxDescrizione.Enabled = Abilita;
            TxDescrizione.BackColor = rrd.COL_BIANCO;
            TxParUg.Enabled = Abilita;
            TxParUg.BackColor = rrd.COL_BIANCO;
            TxIntestazione.Enabled = Abilita;
            TxIntestazione.BackColor = rrd.COL_BIANCO;
            TxLunghezza.Enabled = Abilita;
            TxLunghezza.BackColor = rrd.COL_BIANCO;
            TxLarghezza.Enabled = Abilita;
            TxLarghezza.BackColor = rrd.COL_BIANCO;
            TxHPeso.Enabled = Abilita;
            TxHPeso.BackColor = rrd.COL_BIANCO;
            CmbMultirigo.Enabled = Abilita;
            CmbMultirigo.BackColor = rrd.COL_BIANCO;
            CmbSegno.Enabled = Abilita;
            CmbSegno.BackColor = rrd.COL_BIANCO;
            CmbSuperCategorie.Enabled = Abilita;

            CmbCategorie.Enabled = Abilita;
            CmbSubCategorie.Enabled = Abilita;

            txWBS.Enabled = Abilita;
            Lbl_Param_WBS.Enabled = Abilita;
            btnWBS.Enabled = Abilita;
            BtnGestioneWBS.Enabled = Abilita;
            lblPiu.Enabled = Abilita;
            lblMeno.Enabled = Abilita;
            lblPer.Enabled = Abilita;
            lblDiviso.Enabled = Abilita;
            lblPotenza.Enabled = Abilita;
            lblParTonde.Enabled = Abilita;
            lblParQuarde.Enabled = Abilita;

            lblVariabili.Enabled = Abilita;
            BtnAnnulla.Enabled = Abilita;

            ChkDetrazione_Strato.Enabled = Abilita;

            // In edit mode the grid, the filter and the grid toggle are disabled, so the row being
            // edited cannot be changed under the user.
            GridFormule.Enabled = !Abilita;
            TgBtnFiltro.Enabled = !Abilita;
            TgBtnGriglia.Enabled = !Abilita;

            rbCostruzioni.Enabled = Abilita;
            rbDemolizioni.Enabled = Abilita;
            LblStratificazione.Enabled = Abilita;

            Lbl_Param_TxDescrizione.Enabled = Abilita;
            Lbl_Param_TxIntestazione.Enabled = Abilita;
            Lbl_Param_TxNote.Enabled = Abilita;
            Lbl_Param_TxHPeso.Enabled = Abilita;
            Lbl_Param_TxLarghezza.Enabled = Abilita;
            Lbl_Param_TxLunghezza.Enabled = Abilita;
            Lbl_Param_TxParUg.Enabled = Abilita;
            Lbl_Param_TxTariffa.Enabled = Abilita;
            Lbl_SuperCategorie.Enabled = Abilita;
            Lbl_Categorie.Enabled = Abilita;
            Lbl_SubCategorie.Enabled = Abilita;
            CmbSuperCategorie.Enabled = Abilita;
            CmbCategorie.Enabled = Abilita;
            CmbSubCategorie.Enabled = Abilita;
            txWBS.Enabled = Abilita;
            Lbl_Param_WBS.Enabled = Abilita;
            btnWBS.Enabled = Abilita;
            BtnGestioneWBS.Enabled = Abilita;
            Lbl_MEP.Enabled = Abilita;

            BtnIngrandisci.Enabled = Abilita;
            BtnIngrandisciIntestazione.Enabled = Abilita;

            BtnDetrazione.Enabled = Abilita;

            BtnSalva.Enabled = Abilita;
            // Default text and tooltip for BtnSalva. They stay as set here for any Tipo other than
            // 'F', 'E' or 'M'.
            BtnSalva.Text = Kernel_Lingua.cl.Str(1986);
            toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(1747));

            // For Tipo 'F', 'E' and 'M', BtnSalva stays enabled even in browse mode, with the text
            // Str(2070) and a tooltip chosen by Tipo. In edit mode it gets the edit text and
            // tooltip again, and LblAnteprima's text and tooltip switch along with it.
            if (Tipo == 'F' || Tipo == 'E' || Tipo=='M')
            {

                if (Tipo=='M')
                {
                    // With 'M' the formula name cannot be edited, even when Abilita is true.
                    TxNomeFrm.Enabled = false;
                }


                BtnSalva.Enabled = true;
                if (Abilita)
                {
                    toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(1747));

                    BtnSalva.Text = Kernel_Lingua.cl.Str(1986);
                    LblAnteprima.Text = Kernel_Lingua.cl.Str(2088);
                    toolTip1.SetToolTip(LblAnteprima, Kernel_Lingua.cl.Str(2089));
                }
                else
                {

                    if (Tipo == 'F')
                    {
                        toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(2071) + " '" + Kernel_Lingua.cl.Str(3606) + "'");
                    }

                    else
                
                    {
                        if (Tipo=='M')
                        {
                            toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(5012));
                        }
                        else
                        {
                            toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(2071) + " '" + Kernel_Lingua.cl.Str(3614) + "'");
                        }
                    
                    }

                    BtnSalva.Text = Kernel_Lingua.cl.Str(2070);

                    LblAnteprima.Text = Kernel_Lingua.cl.Str(1982);
                    toolTip1.SetToolTip(LblAnteprima, Kernel_Lingua.cl.Str(2011));
                }
            }

            // For entity types that VerificaEntitaPerStratificazione accepts, focus goes to
            // TxUnMis.
            if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaEntitaPerStratificazione(TipoEnt))
            {
                LblStratificazione.Enabled = Abilita;
                TxUnMis.Focus();
            }

            // This button follows the opposite of Abilita, like the grid: usable only in browse
            // mode.
            if (Abilita)
            {

                BtnMagiCAD.Enabled = false;

            }
            else
            {

                BtnMagiCAD.Enabled = true;
            }

            // Runs last, so it takes focus away from TxUnMis above whenever TxNomeFrm is enabled.
            // In browse mode, or with Tipo 'M', TxNomeFrm is disabled and Focus has no effect.
            TxNomeFrm.Focus();
        }

        /// <summary>
        /// Loads the formula record behind grid row riga into the edit fields, then makes that row
        /// the only selected one. The grid cell holds a record id, which rrd.TrovaITblFrm turns
        /// into an index into TblFrm. The formula's IdEP, found through rrd.TrovaITblEP, gives the
        /// price-list entry shown in the tariff fields.
        /// </summary>
        public void SelezRiga(int riga)
        {
            long IdFrm = 0;

            // While RVar.FlCarGriglia is set, the method returns without touching the fields or
            // the selection.
            if (RVar.FlCarGriglia)
            {
                return;
            }

            if (riga < 0)
            {
           
                return;
            }


            if (GridFormule.Rows.Count == 0)
            { 
                return; 
            }

            // Rows with height zero or less are left alone. An index past the last row throws
            // here, and the empty catch lets the method go on.
            try
            {
                if (GridFormule.Rows[riga].Height <= 0)
                {
                    return;
                }
            } catch {
            }


            if (riga > GridFormule.Rows.Count || riga < 0)
            {

                // Resets the form to an empty record: ids in Tag set to -1, price "0,00" and the
                // construction phase selected.
                TxNomeFrm.Text = "";
                TxNomeFrm.Tag = -1;

                TxNoteFrm.Text = "";
                TxTariffa.Text = "";
                TxTariffa.Tag = -1;
                TxDescSintetica.Text = "";
                TxDescBreve.Text = "";
                TxDescEstesa.Text = "";
                TxUnMis.Text = "";
                TxPrezzo.Text = "0,00";
                TxDescrizione.Text = "";
                TxIntestazione.Text = "";
                TxParUg.Text = "";
                TxLunghezza.Text = "";
                TxCondizioni.Text = "";
                TxLarghezza.Text = "";
                TxHPeso.Text = "";

             
                rbCostruzioni.Checked = true;
                rbDemolizioni.Checked = false;
                ChkDetrazione_Strato.Checked = false;

            }
            else
            {
                try
                {
                    // A null cell converts to 0, and a non-numeric value throws and is ignored, so
                    // IdFrm stays 0 in both cases.
                    IdFrm = System.Convert.ToInt32(GridFormule[IDX_COL_IDFRM, riga].Value);
                }
                catch { }

                
                // Tag keeps the record id read from the grid, not the table index computed on the
                // next line.
                TxNomeFrm.Tag = IdFrm;
     
                IdFrm = rrd.TrovaITblFrm(IdFrm);

                // An index of zero or less is treated as no record found, and the fields are
                // cleared as for an invalid row.
                if (IdFrm <= 0)
                {
                    TxNomeFrm.Text = "";
                    TxNomeFrm.Tag = -1;

                    TxNoteFrm.Text = "";
                    TxTariffa.Text = "";
                    TxTariffa.Tag = -1;
                    TxDescSintetica.Text = "";
                    TxDescBreve.Text = "";
                    TxDescEstesa.Text = "";
                    TxUnMis.Text = "";
                    TxPrezzo.Text = "0,00";
                    TxDescrizione.Text = "";
                    TxIntestazione.Text = "";
                    TxParUg.Text = "";
                    TxLunghezza.Text = "";
                    TxCondizioni.Text = "";
                    TxLarghezza.Text = "";
                    TxHPeso.Text = "";

                    rbCostruzioni.Checked = true;
                    rbDemolizioni.Checked = false;

                    ChkDetrazione_Strato.Checked = false;




                }
                else
                {

                    long IDEP;

                    try
                    {
                        // Both values are reset first, so a formula without the marker does not
                        // keep the previous row's list.
                        Elenco_Misure_Mep_Selezionate = "";
                        Range_Valori_Selezionati = "";

                        // A name containing "$$I_MEP$" is split at the marker. From "Muro
                        // $$I_MEP$abc", TxNomeFrm gets "Muro" and Elenco_Misure_Mep_Selezionate
                        // gets "$$I_MEP$abc". Aggiorna_Tool_Tip runs after the name is set.
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm.IndexOf("$$I_MEP$")>-1)
                        {
                            string TempNomeFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm;
                            string SubTempNomeFrm = TempNomeFrm.Substring(TempNomeFrm.IndexOf("$$I_MEP$"));
                            Elenco_Misure_Mep_Selezionate = SubTempNomeFrm;
                            TxNomeFrm.Text = TempNomeFrm.Substring(0, TempNomeFrm.IndexOf("$$I_MEP$")).Trim();

                        }
                        else
                        {
                            TxNomeFrm.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm.Trim();
                        }
                        Aggiorna_Tool_Tip();

                    }
                    catch (System.Exception o)
                    {
                        // A failure here replaces the clipboard content with the message, prefixed
                        // "Err. 1", and is not shown. The remaining fields are still filled.
                        Clipboard.Clear();
                        Clipboard.SetText("Err. 1 " + o.Message.ToString());
                    }

          

                    TxNoteFrm.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Commento;
                    long IEP = rrd.TrovaITblEP(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].IdEP);
                    // With no linked price entry, the tariff fields are cleared and TxTariffa.Tag
                    // is -1, the same values used for an empty record.
                    if (IEP > 0)
                    {
                        IDEP = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].IdEP;
                        TxTariffa.Tag = IDEP;

                        TxTariffa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].Tariffa;
                        TxDescSintetica.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].DesSintetica;
                        TxDescBreve.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].DesBreve;
                        TxDescEstesa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].DesEstesa;
                        TxUnMis.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].UnMisura;
                        TxPrezzo.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IEP].Prezzo1;
                    }
                    else
                    {
                        TxTariffa.Tag = -1;
                        TxTariffa.Text = "";
                        TxDescSintetica.Text = "";
                        TxDescBreve.Text = "";
                        TxDescEstesa.Text = "";
                        TxUnMis.Text = "";
                        TxPrezzo.Text = "0,00";
                    }
                    TxDescrizione.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Descrizione;
                    TxIntestazione.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Intestazione;
                    TxParUg.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].PartiUguali;
                    TxLunghezza.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Lunghezza;
                    TxCondizioni.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Condizioni;
                    TxLarghezza.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Larghezza;
                    TxHPeso.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].HPeso;
                    // Relies on item order in the combos: in CmbMultirigo, index 0 means Multiriga
                    // true; in CmbSegno, index 0 means FlagNeg false.
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Multiriga)
                    {
                        CmbMultirigo.SelectedIndex = 0;
                    }
                    else
                    {
                        CmbMultirigo.SelectedIndex = 1;
                    }
                    if (!KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].FlagNeg)
                    {
                        CmbSegno.SelectedIndex = 0;
                    }
                    else
                    {
                        CmbSegno.SelectedIndex = 1;
                    }

           

                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Detrazione_Strato)
                    {
                        ChkDetrazione_Strato.Checked = true;
                    }

                    else
                    {
                        ChkDetrazione_Strato.Checked = false;
      
                    }

                    try
                    {
                        // A Fase starting with "C" selects costruzioni, and anything else selects
                        // demolizioni. An empty or null Fase throws; the catch then leaves the
                        // radio buttons as they were and ScomponiFase is not called.
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Fase.Substring(0, 1) == "C")
                        {
                            rbCostruzioni.Checked = true;
                            rbDemolizioni.Checked = false;
                        }
                        else
                        {
                            rbCostruzioni.Checked = false;
                            rbDemolizioni.Checked = true;
                        }

                        ScomponiFase(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Fase);
                    }
                    catch {
                    
                    }
 
                }
            }
            try
            {

                // Selecting a row outside the grid throws, and the exception is ignored. Mono keeps
                // the rows selected before (its own row 0 among them) where .NET unselects them.
                GridFormule.ClearSelection();
                GridFormule.Rows[riga].Selected = true;

            }
            catch { }

        }

    }
}
