/*
 * Lets the user pick up to five price-list files (.dcf) and choose which chapter, analysis and
 * incidence parameters are synchronized between them, storing the choices in the shared
 * Dichiarazioni_Globali state. On Load, preferences are reloaded and copied into the checkboxes
 * and path boxes, and a file row is ticked only when its stored path exists. Ticking a row enables
 * its controls and opens the file picker if the row has no path yet. The save button cleans the
 * five paths in a fixed order: clear unticked rows, drop missing files, remove duplicates, move
 * paths up into empty slots. It then writes paths and flags back to the globals and persists them.
 * Flag_Caricamento keeps the safety warning from appearing while Load is still filling the
 * controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MsgBox = System.Windows.Forms.MessageBox;

namespace GestioneCapitoli
{
    public class Form_Gestione_Capitoli : Form
    {
        /// <summary>
        /// Stays false until the end of Form1_Load, so the safety checkbox can be set from
        /// preferences without ChkSIC_CheckedChanged asking the user to confirm.
        /// </summary>
        private bool Flag_Caricamento;
        /// <summary>
        /// Owns toolTip1, which the designer creates with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button Btn_File_Dcf_1;
        /// <summary>
        /// One dialog serves all five rows; Seleziona_File resets every relevant property before
        /// each use, so no row inherits another row's settings.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ApriFile;
        private System.Windows.Forms.TextBox Txt_File_Dcf_1;
        private System.Windows.Forms.TextBox Txt_Info;
        private System.Windows.Forms.Button Btn_File_Dcf_2;
        private System.Windows.Forms.TextBox Txt_File_Dcf_2;
        private System.Windows.Forms.Button Btn_File_Dcf_3;
        private System.Windows.Forms.TextBox Txt_File_Dcf_3;
        private System.Windows.Forms.Button Btn_File_Dcf_4;
        private System.Windows.Forms.TextBox Txt_File_Dcf_4;
        private System.Windows.Forms.Button Btn_File_Dcf_5;
        private System.Windows.Forms.TextBox Txt_File_Dcf_5;
        private System.Windows.Forms.CheckBox Chk_File_Dcf_1;
        private System.Windows.Forms.CheckBox Chk_File_Dcf_2;
        private System.Windows.Forms.CheckBox Chk_File_Dcf_3;
        private System.Windows.Forms.CheckBox Chk_File_Dcf_4;
        private System.Windows.Forms.CheckBox Chk_File_Dcf_5;
        private System.Windows.Forms.Button Btn_Esci;
        private System.Windows.Forms.Button Btn_Salva;
        private System.Windows.Forms.Label LblInfo01;
        private System.Windows.Forms.GroupBox GruppoCaratteristicheGestibili;
        private System.Windows.Forms.CheckBox ChkSIC;
        private System.Windows.Forms.CheckBox ChkMDO;
        private System.Windows.Forms.CheckBox ChkAnalisi;
        private System.Windows.Forms.CheckBox ChkSubCapitoli;
        private System.Windows.Forms.CheckBox ChkCapitoli;
        private System.Windows.Forms.CheckBox ChkSuperCapitoli;
        private System.Windows.Forms.CheckBox ChkATT;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox ChkMAT;

        /// <summary>
        /// Only builds the controls; the data is filled in by Form1_Load, which InitializeComponent
        /// wires to the Load event.
        /// </summary>
        public Form_Gestione_Capitoli()
        {
            this.InitializeComponent();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // Preferences are reloaded first, because every value read below comes from the
            // globals this call fills.
            KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(false);

            ChkSuperCapitoli.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_SuperCapitoli; // super capitoli
            ChkCapitoli.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_Capitoli; // capitoli
            ChkSubCapitoli.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_SubCapitoli; // subcapitoli
            ChkMDO.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_IMDO; // incideza manodopera
            ChkMAT.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_IMAT; // incideza materiali
            ChkATT.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_IATT; // incideza attrezzature
            ChkSIC.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_ISIC; // incideza sicurezza
            ChkAnalisi.Checked = KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_Analisi; // analisi

            // Entries 1 to 5 of FileRec map to rows 1 to 5, and each must be non-null because Trim
            // is called on it.
            Txt_File_Dcf_1.Text = KernelDichiarazioni.Dichiarazioni_Globali.FileRec[1].Trim();
            Txt_File_Dcf_2.Text = KernelDichiarazioni.Dichiarazioni_Globali.FileRec[2].Trim();
            Txt_File_Dcf_3.Text = KernelDichiarazioni.Dichiarazioni_Globali.FileRec[3].Trim();
            Txt_File_Dcf_4.Text = KernelDichiarazioni.Dichiarazioni_Globali.FileRec[4].Trim();
            Txt_File_Dcf_5.Text = KernelDichiarazioni.Dichiarazioni_Globali.FileRec[5].Trim();

            // A row is ticked only when its path is non-empty and the file exists; otherwise it
            // keeps the designer's unticked state. Ticking fires the row's CheckedChanged handler,
            // which enables the row, and no picker opens because the path is already filled.
            if (Txt_File_Dcf_1.Text != "")
                Chk_File_Dcf_1.Checked = File.Exists(Txt_File_Dcf_1.Text.Trim());
            if (Txt_File_Dcf_2.Text != "")
                Chk_File_Dcf_2.Checked = File.Exists(Txt_File_Dcf_2.Text.Trim());
            if (Txt_File_Dcf_3.Text != "")
                Chk_File_Dcf_3.Checked = File.Exists(Txt_File_Dcf_3.Text.Trim());
            if (Txt_File_Dcf_4.Text != "")
                Chk_File_Dcf_4.Checked = File.Exists(Txt_File_Dcf_4.Text.Trim());
            if (Txt_File_Dcf_5.Text != "")
                Chk_File_Dcf_5.Checked = File.Exists(Txt_File_Dcf_5.Text.Trim());

            // Captions come from the localized string table by numeric id and replace the
            // designer's fixed texts.
            Btn_Esci.Text = Kernel_Lingua.cl.Str(5242);           // "Esci"
            this.Text = Kernel_Lingua.cl.Str(5243);               // "Gestione capitoli"

            string sCarattereCapoRiga = Environment.NewLine;

            // Each message line ends with a newline, and extra newlines put blank lines between
            // paragraphs; this replaces the text the designer loaded from resources.
            Txt_Info.Text =
                sCarattereCapoRiga +
                Kernel_Lingua.cl.Str(5244) + sCarattereCapoRiga + // Consente la sincronizzazione capitoli, elenco prezzi e incidenze mano d'opera di ogni prodotto tra i vari listini.
                Kernel_Lingua.cl.Str(5245) + sCarattereCapoRiga + // Attenzione!
                sCarattereCapoRiga +
                Kernel_Lingua.cl.Str(5246) + sCarattereCapoRiga + // per effettuare l'operazione è necessario stabilire quali parametri si vogliono sincronizzare...
                sCarattereCapoRiga +
                Kernel_Lingua.cl.Str(5247) + sCarattereCapoRiga + // per ogni prodotto presente nel listino 2 si cerca il prodotto un listino 1...
                sCarattereCapoRiga +
                Kernel_Lingua.cl.Str(5248) + sCarattereCapoRiga +	// Lo stesso si fa cercando un prodotto in un listino superiore se non è presente in quello inferiore...
                Kernel_Lingua.cl.Str(5249) + sCarattereCapoRiga +	// Si inizia dal primo prodotto del listino superiore...
                Kernel_Lingua.cl.Str(5250); // Si sincronizzerà i parametri richiesti con l'eventuale prodotto trovato.

            GruppoCaratteristicheGestibili.Text = Kernel_Lingua.cl.Str(5251);       // "Parametri e informazioni sincronizzabili:"
            ChkSuperCapitoli.Text = Kernel_Lingua.cl.Str(5252);                     // "Super capitoli"
            ChkCapitoli.Text = Kernel_Lingua.cl.Str(5253);                          // "Capitoli"
            ChkSubCapitoli.Text = Kernel_Lingua.cl.Str(5254);                       // "Sub Capitoli"
            ChkSIC.Text = Kernel_Lingua.cl.Str(5255);                               // "Sicurezza"
            ChkMDO.Text = Kernel_Lingua.cl.Str(5256);                               // "Manodopera"

            ChkAnalisi.Text = Kernel_Lingua.cl.Str(5257);                           // "Analisi prezzi"
            ChkMAT.Text = Kernel_Lingua.cl.Str(5264);                               // "Materiali"
            ChkATT.Text = Kernel_Lingua.cl.Str(5265);                               // "Attrezzature"

            Chk_File_Dcf_1.Text = Kernel_Lingua.cl.Str(5258);                       // ... "listino 1"
            Chk_File_Dcf_2.Text = Kernel_Lingua.cl.Str(5259);                       // ... "listino 2"
            Chk_File_Dcf_3.Text = Kernel_Lingua.cl.Str(5260);                       // ... "listino 3"
            Chk_File_Dcf_4.Text = Kernel_Lingua.cl.Str(5261);                       // ... "listino 4"
            Chk_File_Dcf_5.Text = Kernel_Lingua.cl.Str(5262);                       // ... "listino 5"

            LblInfo01.Text = Kernel_Lingua.cl.Str(5263);

            // Set only after every checkbox has been filled, including ChkSIC at the top of this
            // method, so the warning prompt is reserved for changes the user makes.
            Flag_Caricamento = true;

            // This tooltip is a separate instance that is not added to components, and its text
            // for the save button comes from Visualizza_ToolTips_Lt.
            System.Windows.Forms.ToolTip ttBtn_Ok = new System.Windows.Forms.ToolTip();
            ttBtn_Ok.SetToolTip(Btn_Salva, KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_ToolTips_Lt(""));

            // When GestisciIcona returns false, the form closes right away from inside its own
            // Load handler.
            if (KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, true) == false)
                this.Close();
        }


        /// <summary>
        /// Returns the chosen path, or the previous path if the dialog is cancelled, and in both
        /// cases returns "" when the resulting file does not exist. Example: cancelling with an
        /// empty box gives NomeFile "", File.Exists("") is false, so "" comes back; cancelling with
        /// a path to a deleted file also gives "".
        /// </summary>
        private string Seleziona_File(string NomeFile)
        {
            // ricava il nomefile dalla finestra di dialogo
            string Lt_NomeFile = "";

            ApriFile.DefaultExt = "Dcf";
            ApriFile.Filter = Kernel_Lingua.cl.Str(5240) + "|*.dcf"; // file di listino (Dcf)
            ApriFile.Title = Kernel_Lingua.cl.Str(5241); //"Seleziona il file di listino";
            // Both the start folder and the preselected name are set to the current path, so the
            // dialog reopens near the file already chosen.
            ApriFile.InitialDirectory = NomeFile;
            ApriFile.FileName = NomeFile;
            ApriFile.AddExtension = false;
            // CheckFileExists only guards the OK path; the File.Exists check below also covers the
            // cancel path, where the old value is returned.
            ApriFile.CheckFileExists = true;
            ApriFile.CheckPathExists = true;
            ApriFile.Multiselect = false;
            ApriFile.ShowHelp = false;
            ApriFile.SupportMultiDottedExtensions = true;

            if (ApriFile.ShowDialog() == DialogResult.OK)
            {
                Lt_NomeFile = ApriFile.FileName.Trim();
            }
            else
            {
                Lt_NomeFile = NomeFile;
            }

            // Because of this check a caller never gets back a path that is missing at the moment
            // of return.
            if (File.Exists(Lt_NomeFile) == false)
            {
                Lt_NomeFile = ""; // "file parametri non trovato";
            }

            return Lt_NomeFile;
        }
        /// <summary>
        /// The same pattern repeats for all five rows: enablement is updated first so the browse
        /// button is usable, then a row that was just ticked with no path opens the picker. If the
        /// picker is cancelled, the row stays ticked with an empty path, which Btn_Salva_Click
        /// later handles.
        /// </summary>
        private void Chk_File_Dcf_1_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            if (Chk_File_Dcf_1.Checked == true && Txt_File_Dcf_1.Text == "")
            {
                Btn_File_Dcf_1_Click(null, null);
            }
        }
        private void Chk_File_Dcf_2_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            if (Chk_File_Dcf_2.Checked == true && Txt_File_Dcf_2.Text == "")
            {
                Btn_File_Dcf_2_Click(null, null);
            }
        }
        private void Chk_File_Dcf_3_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            if (Chk_File_Dcf_3.Checked == true && Txt_File_Dcf_3.Text == "")
            {
                Btn_File_Dcf_3_Click(null, null);
            }
        }
        private void Chk_File_Dcf_4_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            if (Chk_File_Dcf_4.Checked == true && Txt_File_Dcf_4.Text == "")
            {
                Btn_File_Dcf_4_Click(null, null);
            }
        }
        private void Chk_File_Dcf_5_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            if (Chk_File_Dcf_5.Checked == true && Txt_File_Dcf_5.Text == "")
            {
                Btn_File_Dcf_5_Click(null, null);
            }
        }

        /// <summary>
        /// Recomputes all five rows from their checkboxes, not only the one that changed. The text
        /// boxes are read-only, so a path can change only through the picker or the save logic.
        /// </summary>
        private void Upg_Controlli()
        {
            Txt_File_Dcf_1.Enabled = Chk_File_Dcf_1.Checked;
            Btn_File_Dcf_1.Enabled = Chk_File_Dcf_1.Checked;
            Txt_File_Dcf_2.Enabled = Chk_File_Dcf_2.Checked;
            Btn_File_Dcf_2.Enabled = Chk_File_Dcf_2.Checked;
            Txt_File_Dcf_3.Enabled = Chk_File_Dcf_3.Checked;
            Btn_File_Dcf_3.Enabled = Chk_File_Dcf_3.Checked;
            Txt_File_Dcf_4.Enabled = Chk_File_Dcf_4.Checked;
            Btn_File_Dcf_4.Enabled = Chk_File_Dcf_4.Checked;
            Txt_File_Dcf_5.Enabled = Chk_File_Dcf_5.Checked;
            Btn_File_Dcf_5.Enabled = Chk_File_Dcf_5.Checked;
        }

        /// <summary>
        /// The current path is passed in as the starting point, and the result replaces it,
        /// becoming "" if the file is no longer found.
        /// </summary>
        private void Btn_File_Dcf_1_Click(object sender, EventArgs e)
        {
            Txt_File_Dcf_1.Text = Seleziona_File(Txt_File_Dcf_1.Text);
        }
        private void Btn_File_Dcf_2_Click(object sender, EventArgs e)
        {
            Txt_File_Dcf_2.Text = Seleziona_File(Txt_File_Dcf_2.Text);
        }
        private void Btn_File_Dcf_3_Click(object sender, EventArgs e)
        {
            Txt_File_Dcf_3.Text = Seleziona_File(Txt_File_Dcf_3.Text);
        }
        private void Btn_File_Dcf_4_Click(object sender, EventArgs e)
        {
            Txt_File_Dcf_4.Text = Seleziona_File(Txt_File_Dcf_4.Text);
        }
        private void Btn_File_Dcf_5_Click(object sender, EventArgs e)
        {
            Txt_File_Dcf_5.Text = Seleziona_File(Txt_File_Dcf_5.Text);
        }
        /// <summary>
        /// Closes without touching the globals, so nothing chosen in the form is kept; Escape
        /// reaches this too because the button is the form's CancelButton.
        /// </summary>
        private void Btn_Esci_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The stages below run in a fixed order. Clearing and validation come first so that
        /// unticked or missing paths never take part in duplicate removal or compaction.
        /// </summary>
        private void Btn_Salva_Click(object sender, EventArgs e)
        {
            // An unticked row loses its path, even if the file exists, so it counts as empty in
            // every stage below.
            if (Chk_File_Dcf_1.Checked == false)
            {
                Txt_File_Dcf_1.Text = "";
            }
            if (Chk_File_Dcf_2.Checked == false)
            {
                Txt_File_Dcf_2.Text = "";
            }
            if (Chk_File_Dcf_3.Checked == false)
            {
                Txt_File_Dcf_3.Text = "";
            }
            if (Chk_File_Dcf_4.Checked == false)
            {
                Txt_File_Dcf_4.Text = "";
            }
            if (Chk_File_Dcf_5.Checked == false)
            {
                Txt_File_Dcf_5.Text = "";
            }

            // A ticked row whose file has disappeared is unticked and cleared; a ticked row with
            // an empty path is left as is and simply counts as empty later.
            if (Chk_File_Dcf_1.Checked == true)
            {
                if (Txt_File_Dcf_1.Text != "")
                {
                    if (File.Exists(Txt_File_Dcf_1.Text.Trim()) == false)
                    {
                        Chk_File_Dcf_1.Checked = false;
                        Txt_File_Dcf_1.Text = "";
                    }
                }
            }

            if (Chk_File_Dcf_2.Checked == true)
            {
                if (Txt_File_Dcf_2.Text != "")
                {
                    if (File.Exists(Txt_File_Dcf_2.Text.Trim()) == false)
                    {
                        Chk_File_Dcf_2.Checked = false;
                        Txt_File_Dcf_2.Text = "";
                    }
                }
            }

            if (Chk_File_Dcf_3.Checked == true)
            {
                if (Txt_File_Dcf_3.Text != "")
                {
                    if (File.Exists(Txt_File_Dcf_3.Text.Trim()) == false)
                    {
                        Chk_File_Dcf_3.Checked = false;
                        Txt_File_Dcf_3.Text = "";
                    }
                }
            }

            if (Chk_File_Dcf_4.Checked == true)
            {
                if (Txt_File_Dcf_4.Text != "")
                {
                    if (File.Exists(Txt_File_Dcf_4.Text.Trim()) == false)
                    {
                        Chk_File_Dcf_4.Checked = false;
                        Txt_File_Dcf_4.Text = "";
                    }
                }
            }

            if (Chk_File_Dcf_5.Checked == true)
            {
                if (Txt_File_Dcf_5.Text != "")
                {
                    if (File.Exists(Txt_File_Dcf_5.Text.Trim()) == false)
                    {
                        Chk_File_Dcf_5.Checked = false;
                        Txt_File_Dcf_5.Text = "";
                    }
                }
            }

            // Each non-empty path is compared with every row below it, and later copies are
            // cleared so only the first occurrence survives. Example: rows A, B, A, B, "" become
            // A, B, "", "", "" because row 3 is cleared in the row 1 pass and row 4 in the row 2
            // pass. Comparison is plain string equality after Trim.
            if (Txt_File_Dcf_1.Text.Trim() != "")
            {
                if (Txt_File_Dcf_1.Text.Trim() == Txt_File_Dcf_2.Text.Trim())
                    Txt_File_Dcf_2.Text = "";
                if (Txt_File_Dcf_1.Text.Trim() == Txt_File_Dcf_3.Text.Trim())
                    Txt_File_Dcf_3.Text = "";
                if (Txt_File_Dcf_1.Text.Trim() == Txt_File_Dcf_4.Text.Trim())
                    Txt_File_Dcf_4.Text = "";
                if (Txt_File_Dcf_1.Text.Trim() == Txt_File_Dcf_5.Text.Trim())
                    Txt_File_Dcf_5.Text = "";
            }

            if (Txt_File_Dcf_2.Text.Trim() != "")
            {
                if (Txt_File_Dcf_2.Text.Trim() == Txt_File_Dcf_3.Text.Trim())
                    Txt_File_Dcf_3.Text = "";
                if (Txt_File_Dcf_2.Text.Trim() == Txt_File_Dcf_4.Text.Trim())
                    Txt_File_Dcf_4.Text = "";
                if (Txt_File_Dcf_2.Text.Trim() == Txt_File_Dcf_5.Text.Trim())
                    Txt_File_Dcf_5.Text = "";
            }

            if (Txt_File_Dcf_3.Text.Trim() != "")
            {
                if (Txt_File_Dcf_3.Text.Trim() == Txt_File_Dcf_4.Text.Trim())
                    Txt_File_Dcf_4.Text = "";
                if (Txt_File_Dcf_3.Text.Trim() == Txt_File_Dcf_5.Text.Trim())
                    Txt_File_Dcf_5.Text = "";
            }

            if (Txt_File_Dcf_4.Text.Trim() != "")
            {
                if (Txt_File_Dcf_4.Text.Trim() == Txt_File_Dcf_5.Text.Trim())
                    Txt_File_Dcf_5.Text = "";
            }


            // Compaction moves any path up into an empty slot directly above it and unticks the
            // row it came from. The checks run bottom-up, so one pass can carry a path several
            // slots. Example: "", "", C becomes C in slot 1 on the first pass, and the second pass
            // finds no move and ends the loop. The loop always ends because each move sends a
            // non-empty path to a lower index.
            bool Ripeti = true;
            while (Ripeti == true)
            {
                Ripeti = false;
                if (Txt_File_Dcf_4.Text.Trim() == "" && Txt_File_Dcf_5.Text.Trim() != "")
                {
                    Txt_File_Dcf_4.Text = Txt_File_Dcf_5.Text.Trim();
                    Txt_File_Dcf_5.Text = "";
                    // Unticking the source row fires its CheckedChanged handler, which disables
                    // that row; no picker opens because the box is now unticked. The destination
                    // row's checkbox is not changed here.
                    Chk_File_Dcf_5.Checked = false;
                    Ripeti = true;
                }

                if (Txt_File_Dcf_3.Text.Trim() == "" && Txt_File_Dcf_4.Text.Trim() != "")
                {
                    Txt_File_Dcf_3.Text = Txt_File_Dcf_4.Text.Trim();
                    Txt_File_Dcf_4.Text = "";
                    Chk_File_Dcf_4.Checked = false;
                    Ripeti = true;
                }

                if (Txt_File_Dcf_2.Text.Trim() == "" && Txt_File_Dcf_3.Text.Trim() != "")
                {
                    Txt_File_Dcf_2.Text = Txt_File_Dcf_3.Text.Trim();
                    Txt_File_Dcf_3.Text = "";
                    Chk_File_Dcf_3.Checked = false;
                    Ripeti = true;
                }

                if (Txt_File_Dcf_1.Text.Trim() == "" && Txt_File_Dcf_2.Text.Trim() != "")
                {
                    Txt_File_Dcf_1.Text = Txt_File_Dcf_2.Text.Trim();
                    Txt_File_Dcf_2.Text = "";
                    Chk_File_Dcf_2.Checked = false;
                    Ripeti = true;
                }
            }

            // After compaction the used paths fill slots from 1 downward and unused slots are
            // written as empty strings.
            KernelDichiarazioni.Dichiarazioni_Globali.FileRec[1] = Txt_File_Dcf_1.Text.Trim();
            KernelDichiarazioni.Dichiarazioni_Globali.FileRec[2] = Txt_File_Dcf_2.Text.Trim();
            KernelDichiarazioni.Dichiarazioni_Globali.FileRec[3] = Txt_File_Dcf_3.Text.Trim();
            KernelDichiarazioni.Dichiarazioni_Globali.FileRec[4] = Txt_File_Dcf_4.Text.Trim();
            KernelDichiarazioni.Dichiarazioni_Globali.FileRec[5] = Txt_File_Dcf_5.Text.Trim();

            // The parameter flags are copied from the checkboxes as they are, with no dependency
            // checks between them.
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_SuperCapitoli = ChkSuperCapitoli.Checked; // super capitoli
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_Capitoli = ChkCapitoli.Checked; // capitoli
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_SubCapitoli = ChkSubCapitoli.Checked; // subcapitoli
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_IMDO = ChkMDO.Checked; // incidenza manodopera
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_ISIC = ChkSIC.Checked; // incidenza sicurezza
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_IMAT = ChkMAT.Checked; // incidenza materiali
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_IATT = ChkATT.Checked; // incidenza attrezzature
            KernelDichiarazioni.Dichiarazioni_Globali.Sincronizza_Analisi = ChkAnalisi.Checked; // analisi

            // Both persistence calls come after every global has been assigned, so they save the
            // values just set here.
            KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("T");
            KernelDichiarazioni.RRD.SalvaPreferenze();

            // The button is also the form's AcceptButton with DialogResult OK, so Enter runs this
            // same save sequence before the form closes.
            this.Close();
        }

        private void ChkSIC_CheckedChanged(object sender, EventArgs e)
        {
            // The prompt appears only when the box becomes ticked after loading, and it defaults
            // to No. Answering No unticks the box, which re-enters this handler with Checked
            // false, so no second prompt appears.
            if (ChkSIC.Checked && Flag_Caricamento && MsgBox.Show("ATTENZIONE!" + "\n\n" + "L’intero argomento ‘Sicurezza’ il suo contesto e l’attivazione della gestione della 'Incidenza della sicurezza' sul lavoro, nei cantieri e nei computi è spesso oggetto di continue implementazioni dei decreti legislativi e aggiornamenti normativi." + "\n\n" +
                "Vi consigliamo una attenta visione delle leggi in vigore e ciò che comporta la sua eventuale applicazione attivandola ed utilizzandola solo alla necessità e solo se opportunamente documentati e consapevoli degli effetti della sua attivazione e conseguente incidenza sui costi calcolati che potrebbero non essere conformi." + "\n\n" +
                "Nel dubbio consigliamo di NON attivare questa opzione." + "\n\n" +
                "Confermate la scelta di voler comunque attivare la 'Incidenza della Sicurezza' in questo istante e in questo computo?",
                Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                ChkSIC.Checked = false;
            }
        }

        private void ChkAnalisi_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the container's members are released here, and then the base form disposes its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: every file text box and browse button starts disabled, and the
        /// path boxes are read-only. The file rows are anchored to the bottom, and MinimumSize and
        /// MaximumSize share a height of 478, so the user can resize only the width. The form is
        /// TopMost, and Form1_Load is attached to Load here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Gestione_Capitoli));
            this.Btn_File_Dcf_1 = new System.Windows.Forms.Button();
            this.ApriFile = new System.Windows.Forms.OpenFileDialog();
            this.Txt_File_Dcf_1 = new System.Windows.Forms.TextBox();
            this.Txt_Info = new System.Windows.Forms.TextBox();
            this.Btn_File_Dcf_2 = new System.Windows.Forms.Button();
            this.Txt_File_Dcf_2 = new System.Windows.Forms.TextBox();
            this.Btn_File_Dcf_3 = new System.Windows.Forms.Button();
            this.Txt_File_Dcf_3 = new System.Windows.Forms.TextBox();
            this.Btn_File_Dcf_4 = new System.Windows.Forms.Button();
            this.Txt_File_Dcf_4 = new System.Windows.Forms.TextBox();
            this.Btn_File_Dcf_5 = new System.Windows.Forms.Button();
            this.Txt_File_Dcf_5 = new System.Windows.Forms.TextBox();
            this.Chk_File_Dcf_1 = new System.Windows.Forms.CheckBox();
            this.Chk_File_Dcf_2 = new System.Windows.Forms.CheckBox();
            this.Chk_File_Dcf_3 = new System.Windows.Forms.CheckBox();
            this.Chk_File_Dcf_4 = new System.Windows.Forms.CheckBox();
            this.Chk_File_Dcf_5 = new System.Windows.Forms.CheckBox();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.Btn_Salva = new System.Windows.Forms.Button();
            this.LblInfo01 = new System.Windows.Forms.Label();
            this.GruppoCaratteristicheGestibili = new System.Windows.Forms.GroupBox();
            this.ChkATT = new System.Windows.Forms.CheckBox();
            this.ChkMAT = new System.Windows.Forms.CheckBox();
            this.ChkSIC = new System.Windows.Forms.CheckBox();
            this.ChkMDO = new System.Windows.Forms.CheckBox();
            this.ChkAnalisi = new System.Windows.Forms.CheckBox();
            this.ChkSubCapitoli = new System.Windows.Forms.CheckBox();
            this.ChkCapitoli = new System.Windows.Forms.CheckBox();
            this.ChkSuperCapitoli = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GruppoCaratteristicheGestibili.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_File_Dcf_1
            // 
            this.Btn_File_Dcf_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Dcf_1.Enabled = false;
            this.Btn_File_Dcf_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf_1.Location = new System.Drawing.Point(844, 274);
            this.Btn_File_Dcf_1.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_File_Dcf_1.Name = "Btn_File_Dcf_1";
            this.Btn_File_Dcf_1.Size = new System.Drawing.Size(28, 18);
            this.Btn_File_Dcf_1.TabIndex = 10;
            this.Btn_File_Dcf_1.Text = "···";
            this.Btn_File_Dcf_1.Click += new System.EventHandler(this.Btn_File_Dcf_1_Click);
            // 
            // ApriFile
            // 
            this.ApriFile.FileName = "openFileDialog1";
            // 
            // Txt_File_Dcf_1
            // 
            this.Txt_File_Dcf_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Dcf_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Dcf_1.Enabled = false;
            this.Txt_File_Dcf_1.Location = new System.Drawing.Point(116, 273);
            this.Txt_File_Dcf_1.Name = "Txt_File_Dcf_1";
            this.Txt_File_Dcf_1.ReadOnly = true;
            this.Txt_File_Dcf_1.Size = new System.Drawing.Size(757, 20);
            this.Txt_File_Dcf_1.TabIndex = 9;
            // 
            // Txt_Info
            // 
            this.Txt_Info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Info.HideSelection = false;
            this.Txt_Info.Location = new System.Drawing.Point(12, 11);
            this.Txt_Info.Multiline = true;
            this.Txt_Info.Name = "Txt_Info";
            this.Txt_Info.ReadOnly = true;
            this.Txt_Info.Size = new System.Drawing.Size(861, 171);
            this.Txt_Info.TabIndex = 13;
            this.Txt_Info.TabStop = false;
            this.Txt_Info.Text = resources.GetString("Txt_Info.Text");
            this.Txt_Info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Btn_File_Dcf_2
            // 
            this.Btn_File_Dcf_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Dcf_2.Enabled = false;
            this.Btn_File_Dcf_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf_2.Location = new System.Drawing.Point(844, 299);
            this.Btn_File_Dcf_2.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_File_Dcf_2.Name = "Btn_File_Dcf_2";
            this.Btn_File_Dcf_2.Size = new System.Drawing.Size(28, 18);
            this.Btn_File_Dcf_2.TabIndex = 13;
            this.Btn_File_Dcf_2.Text = "···";
            this.Btn_File_Dcf_2.Click += new System.EventHandler(this.Btn_File_Dcf_2_Click);
            // 
            // Txt_File_Dcf_2
            // 
            this.Txt_File_Dcf_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Dcf_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Dcf_2.Enabled = false;
            this.Txt_File_Dcf_2.Location = new System.Drawing.Point(116, 298);
            this.Txt_File_Dcf_2.Name = "Txt_File_Dcf_2";
            this.Txt_File_Dcf_2.ReadOnly = true;
            this.Txt_File_Dcf_2.Size = new System.Drawing.Size(757, 20);
            this.Txt_File_Dcf_2.TabIndex = 12;
            // 
            // Btn_File_Dcf_3
            // 
            this.Btn_File_Dcf_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Dcf_3.Enabled = false;
            this.Btn_File_Dcf_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf_3.Location = new System.Drawing.Point(844, 324);
            this.Btn_File_Dcf_3.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_File_Dcf_3.Name = "Btn_File_Dcf_3";
            this.Btn_File_Dcf_3.Size = new System.Drawing.Size(28, 18);
            this.Btn_File_Dcf_3.TabIndex = 16;
            this.Btn_File_Dcf_3.Text = "···";
            this.Btn_File_Dcf_3.Click += new System.EventHandler(this.Btn_File_Dcf_3_Click);
            // 
            // Txt_File_Dcf_3
            // 
            this.Txt_File_Dcf_3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Dcf_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Dcf_3.Enabled = false;
            this.Txt_File_Dcf_3.Location = new System.Drawing.Point(116, 323);
            this.Txt_File_Dcf_3.Name = "Txt_File_Dcf_3";
            this.Txt_File_Dcf_3.ReadOnly = true;
            this.Txt_File_Dcf_3.Size = new System.Drawing.Size(757, 20);
            this.Txt_File_Dcf_3.TabIndex = 15;
            // 
            // Btn_File_Dcf_4
            // 
            this.Btn_File_Dcf_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Dcf_4.Enabled = false;
            this.Btn_File_Dcf_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf_4.Location = new System.Drawing.Point(844, 349);
            this.Btn_File_Dcf_4.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_File_Dcf_4.Name = "Btn_File_Dcf_4";
            this.Btn_File_Dcf_4.Size = new System.Drawing.Size(28, 18);
            this.Btn_File_Dcf_4.TabIndex = 19;
            this.Btn_File_Dcf_4.Text = "···";
            this.Btn_File_Dcf_4.Click += new System.EventHandler(this.Btn_File_Dcf_4_Click);
            // 
            // Txt_File_Dcf_4
            // 
            this.Txt_File_Dcf_4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Dcf_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Dcf_4.Enabled = false;
            this.Txt_File_Dcf_4.Location = new System.Drawing.Point(116, 348);
            this.Txt_File_Dcf_4.Name = "Txt_File_Dcf_4";
            this.Txt_File_Dcf_4.ReadOnly = true;
            this.Txt_File_Dcf_4.Size = new System.Drawing.Size(757, 20);
            this.Txt_File_Dcf_4.TabIndex = 18;
            // 
            // Btn_File_Dcf_5
            // 
            this.Btn_File_Dcf_5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Dcf_5.Enabled = false;
            this.Btn_File_Dcf_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf_5.Location = new System.Drawing.Point(844, 374);
            this.Btn_File_Dcf_5.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_File_Dcf_5.Name = "Btn_File_Dcf_5";
            this.Btn_File_Dcf_5.Size = new System.Drawing.Size(28, 18);
            this.Btn_File_Dcf_5.TabIndex = 22;
            this.Btn_File_Dcf_5.Text = "···";
            this.Btn_File_Dcf_5.Click += new System.EventHandler(this.Btn_File_Dcf_5_Click);
            // 
            // Txt_File_Dcf_5
            // 
            this.Txt_File_Dcf_5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Dcf_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Dcf_5.Enabled = false;
            this.Txt_File_Dcf_5.Location = new System.Drawing.Point(116, 373);
            this.Txt_File_Dcf_5.Name = "Txt_File_Dcf_5";
            this.Txt_File_Dcf_5.ReadOnly = true;
            this.Txt_File_Dcf_5.Size = new System.Drawing.Size(757, 20);
            this.Txt_File_Dcf_5.TabIndex = 21;
            // 
            // Chk_File_Dcf_1
            // 
            this.Chk_File_Dcf_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_File_Dcf_1.AutoSize = true;
            this.Chk_File_Dcf_1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_1.Location = new System.Drawing.Point(17, 275);
            this.Chk_File_Dcf_1.Name = "Chk_File_Dcf_1";
            this.Chk_File_Dcf_1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Chk_File_Dcf_1.Size = new System.Drawing.Size(67, 17);
            this.Chk_File_Dcf_1.TabIndex = 8;
            this.Chk_File_Dcf_1.Text = ": listino 1";
            this.Chk_File_Dcf_1.UseVisualStyleBackColor = true;
            this.Chk_File_Dcf_1.CheckedChanged += new System.EventHandler(this.Chk_File_Dcf_1_CheckedChanged);
            // 
            // Chk_File_Dcf_2
            // 
            this.Chk_File_Dcf_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_File_Dcf_2.AutoSize = true;
            this.Chk_File_Dcf_2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_2.Location = new System.Drawing.Point(17, 300);
            this.Chk_File_Dcf_2.Name = "Chk_File_Dcf_2";
            this.Chk_File_Dcf_2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Chk_File_Dcf_2.Size = new System.Drawing.Size(67, 17);
            this.Chk_File_Dcf_2.TabIndex = 11;
            this.Chk_File_Dcf_2.Text = ": listino 2";
            this.Chk_File_Dcf_2.UseVisualStyleBackColor = true;
            this.Chk_File_Dcf_2.CheckedChanged += new System.EventHandler(this.Chk_File_Dcf_2_CheckedChanged);
            // 
            // Chk_File_Dcf_3
            // 
            this.Chk_File_Dcf_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_File_Dcf_3.AutoSize = true;
            this.Chk_File_Dcf_3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_3.Location = new System.Drawing.Point(17, 325);
            this.Chk_File_Dcf_3.Name = "Chk_File_Dcf_3";
            this.Chk_File_Dcf_3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Chk_File_Dcf_3.Size = new System.Drawing.Size(67, 17);
            this.Chk_File_Dcf_3.TabIndex = 14;
            this.Chk_File_Dcf_3.Text = ": listino 3";
            this.Chk_File_Dcf_3.UseVisualStyleBackColor = true;
            this.Chk_File_Dcf_3.CheckedChanged += new System.EventHandler(this.Chk_File_Dcf_3_CheckedChanged);
            // 
            // Chk_File_Dcf_4
            // 
            this.Chk_File_Dcf_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_File_Dcf_4.AutoSize = true;
            this.Chk_File_Dcf_4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_4.Location = new System.Drawing.Point(17, 350);
            this.Chk_File_Dcf_4.Name = "Chk_File_Dcf_4";
            this.Chk_File_Dcf_4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Chk_File_Dcf_4.Size = new System.Drawing.Size(67, 17);
            this.Chk_File_Dcf_4.TabIndex = 17;
            this.Chk_File_Dcf_4.Text = ": listino 4";
            this.Chk_File_Dcf_4.UseVisualStyleBackColor = true;
            this.Chk_File_Dcf_4.CheckedChanged += new System.EventHandler(this.Chk_File_Dcf_4_CheckedChanged);
            // 
            // Chk_File_Dcf_5
            // 
            this.Chk_File_Dcf_5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_File_Dcf_5.AutoSize = true;
            this.Chk_File_Dcf_5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_File_Dcf_5.Location = new System.Drawing.Point(17, 375);
            this.Chk_File_Dcf_5.Name = "Chk_File_Dcf_5";
            this.Chk_File_Dcf_5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Chk_File_Dcf_5.Size = new System.Drawing.Size(67, 17);
            this.Chk_File_Dcf_5.TabIndex = 20;
            this.Chk_File_Dcf_5.Text = ": listino 5";
            this.Chk_File_Dcf_5.UseVisualStyleBackColor = true;
            this.Chk_File_Dcf_5.CheckedChanged += new System.EventHandler(this.Chk_File_Dcf_5_CheckedChanged);
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.Location = new System.Drawing.Point(766, 402);
            this.Btn_Esci.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(77, 29);
            this.Btn_Esci.TabIndex = 23;
            this.Btn_Esci.Text = "Esci";
            this.Btn_Esci.Click += new System.EventHandler(this.Btn_Esci_Click);
            // 
            // Btn_Salva
            // 
            this.Btn_Salva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Salva.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Salva.BackgroundImage = global::Kernel.Properties.Resources.ArIeTe_x_BIM___Ok;
            this.Btn_Salva.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn_Salva.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Salva.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Btn_Salva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Btn_Salva.Location = new System.Drawing.Point(847, 402);
            this.Btn_Salva.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_Salva.Name = "Btn_Salva";
            this.Btn_Salva.Size = new System.Drawing.Size(27, 29);
            this.Btn_Salva.TabIndex = 0;
            this.Btn_Salva.UseVisualStyleBackColor = false;
            this.Btn_Salva.Click += new System.EventHandler(this.Btn_Salva_Click);
            // 
            // LblInfo01
            // 
            this.LblInfo01.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.LblInfo01.AutoSize = true;
            this.LblInfo01.Location = new System.Drawing.Point(15, 410);
            this.LblInfo01.Name = "LblInfo01";
            this.LblInfo01.Size = new System.Drawing.Size(531, 13);
            this.LblInfo01.TabIndex = 17;
            this.LblInfo01.Text = "Saranno sincronizzabili supercapitoli, capitoli, subcapitoli, analisi e incidenze" +
    " della manodopera e della sicurezza";
            // 
            // GruppoCaratteristicheGestibili
            // 
            this.GruppoCaratteristicheGestibili.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkATT);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkMAT);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkSIC);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkMDO);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkAnalisi);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkSubCapitoli);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkCapitoli);
            this.GruppoCaratteristicheGestibili.Controls.Add(this.ChkSuperCapitoli);
            this.GruppoCaratteristicheGestibili.Location = new System.Drawing.Point(12, 200);
            this.GruppoCaratteristicheGestibili.Name = "GruppoCaratteristicheGestibili";
            this.GruppoCaratteristicheGestibili.Size = new System.Drawing.Size(861, 59);
            this.GruppoCaratteristicheGestibili.TabIndex = 18;
            this.GruppoCaratteristicheGestibili.TabStop = false;
            this.GruppoCaratteristicheGestibili.Text = "Parametri e informazioni sincronizzabili";
            // 
            // ChkATT
            // 
            this.ChkATT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkATT.AutoSize = true;
            this.ChkATT.Location = new System.Drawing.Point(646, 27);
            this.ChkATT.Name = "ChkATT";
            this.ChkATT.Size = new System.Drawing.Size(82, 17);
            this.ChkATT.TabIndex = 7;
            this.ChkATT.Text = "Attrezzature";
            this.toolTip1.SetToolTip(this.ChkATT, " Attiva la sincronizzazione per la \"Incidenza delle Attrezzature\" ");
            this.ChkATT.UseVisualStyleBackColor = true;
            // 
            // ChkMAT
            // 
            this.ChkMAT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkMAT.AutoSize = true;
            this.ChkMAT.Location = new System.Drawing.Point(549, 27);
            this.ChkMAT.Name = "ChkMAT";
            this.ChkMAT.Size = new System.Drawing.Size(65, 17);
            this.ChkMAT.TabIndex = 6;
            this.ChkMAT.Text = "Materiali";
            this.toolTip1.SetToolTip(this.ChkMAT, " Attiva la sincronizzazione per la \"Incidenza dei Materiali\" ");
            this.ChkMAT.UseVisualStyleBackColor = true;
            // 
            // ChkSIC
            // 
            this.ChkSIC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkSIC.AutoSize = true;
            this.ChkSIC.Location = new System.Drawing.Point(760, 27);
            this.ChkSIC.Name = "ChkSIC";
            this.ChkSIC.Size = new System.Drawing.Size(72, 17);
            this.ChkSIC.TabIndex = 8;
            this.ChkSIC.Text = "Sicurezza";
            this.toolTip1.SetToolTip(this.ChkSIC, " Attiva la sincronizzazione per la \"Incidenza della Sicurezza\" ");
            this.ChkSIC.UseVisualStyleBackColor = true;
            this.ChkSIC.CheckedChanged += new System.EventHandler(this.ChkSIC_CheckedChanged);
            // 
            // ChkMDO
            // 
            this.ChkMDO.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkMDO.AutoSize = true;
            this.ChkMDO.Location = new System.Drawing.Point(431, 27);
            this.ChkMDO.Name = "ChkMDO";
            this.ChkMDO.Size = new System.Drawing.Size(86, 17);
            this.ChkMDO.TabIndex = 5;
            this.ChkMDO.Text = "Manodopera";
            this.toolTip1.SetToolTip(this.ChkMDO, " Attiva la sincronizzazione per la \"Incidenza della Manodopera\" ");
            this.ChkMDO.UseVisualStyleBackColor = true;
            // 
            // ChkAnalisi
            // 
            this.ChkAnalisi.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkAnalisi.AutoSize = true;
            this.ChkAnalisi.Location = new System.Drawing.Point(343, 27);
            this.ChkAnalisi.Name = "ChkAnalisi";
            this.ChkAnalisi.Size = new System.Drawing.Size(56, 17);
            this.ChkAnalisi.TabIndex = 4;
            this.ChkAnalisi.Text = "Analisi";
            this.toolTip1.SetToolTip(this.ChkAnalisi, " Attiva la sincronizzazione sulle \"Tariffe Analizzate\" ");
            this.ChkAnalisi.UseVisualStyleBackColor = true;
            this.ChkAnalisi.CheckedChanged += new System.EventHandler(this.ChkAnalisi_CheckedChanged);
            // 
            // ChkSubCapitoli
            // 
            this.ChkSubCapitoli.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkSubCapitoli.AutoSize = true;
            this.ChkSubCapitoli.Location = new System.Drawing.Point(229, 27);
            this.ChkSubCapitoli.Name = "ChkSubCapitoli";
            this.ChkSubCapitoli.Size = new System.Drawing.Size(82, 17);
            this.ChkSubCapitoli.TabIndex = 3;
            this.ChkSubCapitoli.Text = "Sub Capitoli";
            this.toolTip1.SetToolTip(this.ChkSubCapitoli, " Attiva la sincronizzazione dei \"Sub Capitoli\" ");
            this.ChkSubCapitoli.UseVisualStyleBackColor = true;
            // 
            // ChkCapitoli
            // 
            this.ChkCapitoli.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkCapitoli.AutoSize = true;
            this.ChkCapitoli.Location = new System.Drawing.Point(137, 27);
            this.ChkCapitoli.Name = "ChkCapitoli";
            this.ChkCapitoli.Size = new System.Drawing.Size(60, 17);
            this.ChkCapitoli.TabIndex = 2;
            this.ChkCapitoli.Text = "Capitoli";
            this.toolTip1.SetToolTip(this.ChkCapitoli, " Attiva la sincronizzazione dei \"Capitoli\" ");
            this.ChkCapitoli.UseVisualStyleBackColor = true;
            // 
            // ChkSuperCapitoli
            // 
            this.ChkSuperCapitoli.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChkSuperCapitoli.AutoSize = true;
            this.ChkSuperCapitoli.Location = new System.Drawing.Point(14, 27);
            this.ChkSuperCapitoli.Name = "ChkSuperCapitoli";
            this.ChkSuperCapitoli.Size = new System.Drawing.Size(91, 17);
            this.ChkSuperCapitoli.TabIndex = 1;
            this.ChkSuperCapitoli.Text = "Super Capitoli";
            this.toolTip1.SetToolTip(this.ChkSuperCapitoli, " Attiva la sincronizzazione dei \"Super Capitoli\" ");
            this.ChkSuperCapitoli.UseVisualStyleBackColor = true;
            // 
            // Form_Gestione_Capitoli
            // 
            this.AcceptButton = this.Btn_Salva;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(884, 439);
            this.Controls.Add(this.GruppoCaratteristicheGestibili);
            this.Controls.Add(this.LblInfo01);
            this.Controls.Add(this.Btn_Salva);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.Chk_File_Dcf_5);
            this.Controls.Add(this.Chk_File_Dcf_4);
            this.Controls.Add(this.Chk_File_Dcf_3);
            this.Controls.Add(this.Chk_File_Dcf_2);
            this.Controls.Add(this.Chk_File_Dcf_1);
            this.Controls.Add(this.Btn_File_Dcf_5);
            this.Controls.Add(this.Txt_File_Dcf_5);
            this.Controls.Add(this.Btn_File_Dcf_4);
            this.Controls.Add(this.Txt_File_Dcf_4);
            this.Controls.Add(this.Btn_File_Dcf_3);
            this.Controls.Add(this.Txt_File_Dcf_3);
            this.Controls.Add(this.Btn_File_Dcf_2);
            this.Controls.Add(this.Txt_File_Dcf_2);
            this.Controls.Add(this.Txt_Info);
            this.Controls.Add(this.Btn_File_Dcf_1);
            this.Controls.Add(this.Txt_File_Dcf_1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1918, 478);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 478);
            this.Name = "Form_Gestione_Capitoli";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestione capitoli";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.GruppoCaratteristicheGestibili.ResumeLayout(false);
            this.GruppoCaratteristicheGestibili.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
