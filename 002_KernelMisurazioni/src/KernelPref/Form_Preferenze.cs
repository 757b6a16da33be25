/*
 * Fills a preferences dialog from stored settings when it opens, and on confirmation saves the
 * settings and closes it. The Load handler reads boolean preferences through RRD.GetPref and the
 * other values from static Dichiarazioni_Globali fields. It sets captions and tooltips from
 * numeric cl.Str ids, then hides controls and removes several tab pages by position. Those
 * removals are index-based, so their order and the designer's page order decide which pages stay.
 * Flag_Caricamento_Dialogo becomes true only near the end of loading. The apply button calls Salva
 * and closes only when it returns true, while the close button closes without calling it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using KernelDichiarazioni;
using KernelMain;
using Kernel_Lingua;
using Autodesk.Revit.UI;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using KernelPref;

namespace KernelPref
{
    public partial class Form_Preferenze : Form
    {
        /// <summary>
        /// Stays false until the Load handler has filled every control and removed the unused tabs,
        /// and is set true only as one of its last steps, so it tells whether initial population
        /// has finished.
        /// </summary>
        public bool Flag_Caricamento_Dialogo;
        public bool Messaggio_MagiCAD;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Btn_Associazioni_File;
        private System.Windows.Forms.Label line2;
        private System.Windows.Forms.Label line1;
        private System.Windows.Forms.Button Btn_Salva;
        private System.Windows.Forms.Button Btn_Esci;
        private System.Windows.Forms.TextBox Txt_Decimali;
        private System.Windows.Forms.Label Lbl_Decimali;
        private System.Windows.Forms.CheckBox Chk_Riepilogo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog ApriFile;
        private System.Windows.Forms.Button Btn_Cambio_Lingua;
        private System.Windows.Forms.Button Btn_Colori;
        private System.Windows.Forms.TabControl Tabulazione;
        private System.Windows.Forms.TabPage Excel;
        private System.Windows.Forms.Button Btn_Listino_Excel;
        private System.Windows.Forms.TextBox Txt_Listino_Excel;
        private System.Windows.Forms.CheckBox Chk_Listino_Excel;
        private System.Windows.Forms.CheckBox Chk_Massimizza_Excel;
        private System.Windows.Forms.CheckBox Chk_Separa_Excel;
        private System.Windows.Forms.TabPage Word;
        private System.Windows.Forms.Button Btn_Listino_Word;
        private System.Windows.Forms.TextBox Txt_Listino_Word;
        private System.Windows.Forms.CheckBox Chk_Listino_Word;
        private System.Windows.Forms.CheckBox Chk_Massimizza_Word;
        private System.Windows.Forms.CheckBox Chk_Separa_Word;
        private System.Windows.Forms.TabPage PriMus;
        private System.Windows.Forms.Button Btn_Listino;
        private System.Windows.Forms.TextBox Txt_Listino;
        private System.Windows.Forms.CheckBox Chk_Listino;
        private System.Windows.Forms.CheckBox Chk_Massimizza;
        private System.Windows.Forms.CheckBox Chk_Separa;
        private System.Windows.Forms.Button Btn_Upg_Ep;
        private System.Windows.Forms.ComboBox CmbOrdinamento;
        private System.Windows.Forms.Label LblOrdinamento;
        private System.Windows.Forms.CheckBox ChkApriNelleAnteprime;
        private System.Windows.Forms.CheckBox ChkApriNeiComputi;
        private System.Windows.Forms.TabPage Etichette;
        private System.Windows.Forms.CheckBox ChkEtichetteMateriali;
        private System.Windows.Forms.CheckBox ChkEtichetteTipi;
        private System.Windows.Forms.TabPage Detrazioni;
        private System.Windows.Forms.TextBox TxtDetrazioniMurature;
        private System.Windows.Forms.Label LblDetrazioniMurature;
        private System.Windows.Forms.CheckBox ChkDetrazioniMurature;
        private System.Windows.Forms.TextBox TxtDetrazioniFinestre;
        private System.Windows.Forms.Label LblDetrazioniFineste;
        private System.Windows.Forms.CheckBox ChkDetrazioniFinestre;
        private System.Windows.Forms.ComboBox CmbPrezzi;
        private System.Windows.Forms.Label LblPrezzi;
        private System.Windows.Forms.TabPage Backup;
        private System.Windows.Forms.CheckBox Chk_AvvisaBackupEseguito;
        private System.Windows.Forms.Label Lbl_Numero_Backup;
        private System.Windows.Forms.ComboBox Cmb_Qta_Backup;
        private System.Windows.Forms.CheckBox Chk_Salvataggi;
        private System.Windows.Forms.Label Lbl_Intervallo_Backup;
        private System.Windows.Forms.ComboBox Cmb_Qta_Salvataggi;
        private System.Windows.Forms.Label Lbl_Salvataggi_02;
        private System.Windows.Forms.Label Lbl_Salvataggi_01;
        private System.Windows.Forms.Label LblValuta;
        private System.Windows.Forms.TextBox TxtValuta;
        private System.Windows.Forms.CheckBox ChkPriMusInPrimoPiano;
        private System.Windows.Forms.TabPage SoftwareUpdate;
        private System.Windows.Forms.CheckBox ChkSoftwareUpdate;
        private System.Windows.Forms.Label LblInfoUpdate;
        private System.Windows.Forms.Button Btn_Utility_RRF;
        private System.Windows.Forms.TabPage IFC;
        private System.Windows.Forms.TextBox Txt_Ifc;
        private System.Windows.Forms.Label Lbl_IFC_03;
        private System.Windows.Forms.Label Lbl_IFC_02;
        private System.Windows.Forms.Label Lbl_IFC_01;
        private System.Windows.Forms.Button Btn_IFC_Default;
        private System.Windows.Forms.Label Lbl_IFC_04;
        private System.Windows.Forms.Button Btn_Rileva;
        private System.Windows.Forms.ComboBox CmbValuta;
        private System.Windows.Forms.CheckBox Chk_PriMus_DCF;
        private System.Windows.Forms.TabPage PrimoPiano;
        private System.Windows.Forms.CheckBox ChkPrimoPiano;
        private System.Windows.Forms.TabPage MagiCAD;
        private System.Windows.Forms.TabPage Blocchi;
        private System.Windows.Forms.RadioButton Rb_Blocchi_Layer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton Rb_Blocchi_Nome_Layer;
        private System.Windows.Forms.RadioButton Rb_Blocchi_Layer_Nome;
        private System.Windows.Forms.RadioButton Rb_Blocchi_Nome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl Tab_MagiCAD_TipoPar;
        private System.Windows.Forms.TabPage Istanza;
        private System.Windows.Forms.Button Btn_MagiCAD_Importo_i;
        private System.Windows.Forms.Button Btn_MagiCAD_Un_Mis_i;
        private System.Windows.Forms.Button Btn_MagiCAD_Desc_Sintetica_i;
        private System.Windows.Forms.Button Btn_MagiCAD_Desc_Estesa_i;
        private System.Windows.Forms.Button Btn_MagiCAD_Desc_Breve_i;
        private System.Windows.Forms.Button Btn_MagiCAD_Tariffa_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Importo_Valore_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Un_Mis_Valore_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Sintetica_Valore_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Estesa_Valore_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Breve_Valore_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Tariffa_Valore_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Importo_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Un_Mis_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Sintetica_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Estesa_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Breve_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Tariffa_i;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Importo_i;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Un_Mis_i;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Desc_Sintetica_i;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Desc_Estesa_i;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Desc_Breve_i;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Tariffa_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Importo_Parametro_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Un_Mis_Parametro_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Sintetica_Parametro_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Estesa_Parametro_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Breve_Parametro_i;
        private System.Windows.Forms.Label Lbl_MagiCAD_Tariffa_Parametro_i;
        private System.Windows.Forms.TabPage Tipo;
        private System.Windows.Forms.CheckBox Chk_MagiCAD;
        private System.Windows.Forms.Button Btn_MagiCAD_Importo_t;
        private System.Windows.Forms.Button Btn_MagiCAD_Un_Mis_t;
        private System.Windows.Forms.Button Btn_MagiCAD_Desc_Sintetica_t;
        private System.Windows.Forms.Button Btn_MagiCAD_Desc_Estesa_t;
        private System.Windows.Forms.Button Btn_MagiCAD_Desc_Breve_t;
        private System.Windows.Forms.Button Btn_MagiCAD_Tariffa_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Importo_Valore_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Un_Mis_Valore_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Sintetica_Valore_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Estesa_Valore_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Breve_Valore_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Tariffa_Valore_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Importo_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Un_Mis_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Sintetica_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Estesa_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Breve_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Tariffa_t;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Importo_t;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Un_Mis_t;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Desc_Sintetica_t;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Desc_Estesa_t;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Desc_Breve_t;
        private System.Windows.Forms.CheckBox Chk_MagiCAD_Tariffa_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Importo_Parametro_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Un_Mis_Parametro_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Sintetica_Parametro_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Estesa_Parametro_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Desc_Breve_Parametro_t;
        private System.Windows.Forms.Label Lbl_MagiCAD_Tariffa_Parametro_t;

        /// <summary>
        /// Instance used only for GetXY to restore the window position; the checkbox preferences
        /// are read through the static RRD.GetPref instead.
        /// </summary>
        public RRD rrd = new RRD();
        public Form_Main FMain = new Form_Main();
        public string OldValIfc = "";

        /// <summary>
        /// Every control field declared above is null until InitializeComponent runs, so the Load
        /// handler's assignments depend on this constructor having run first.
        /// </summary>
        public Form_Preferenze()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Closes the dialog without calling Salva, so on this path the changes made in the
        /// controls are not saved.
        /// </summary>
        private void BtnChiudi_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Runs once when the form is first shown. It loads values into controls, applies localized
        /// texts, then hides or removes the parts not offered, and finally resolves the price-list
        /// options against the workset. Later steps overwrite earlier ones, so moving a block can
        /// change what the user sees.
        /// </summary>
        private void Form_Preferenze_Load(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.Cambio_Lingua = false; //ho chiuso una form di preferenze e registrato magari un cambio di lingua che non deve essere considerato fra dialoghi aperti
            // Each GetPref key feeds one checkbox: SS, MR and AL for the first group, SSE, MRE and
            // ALE for Excel, SSW, MRW and ALW for Word.
            Chk_Separa.Checked = RRD.GetPref("SS");
            Chk_Massimizza.Checked = RRD.GetPref("MR");
            Chk_Listino.Checked = RRD.GetPref("AL");
            // The path box is never editable here, so the path can only change through the browse
            // button. The button and the two open-on options are disabled when the price-list
            // option starts unchecked.
            Txt_Listino.Enabled = false;
            if (Chk_Listino.Checked == false)
            {
                Btn_Listino.Enabled = false;
                ChkApriNeiComputi.Enabled = false;
                ChkApriNelleAnteprime.Enabled = false;
            }
            // Unlike the Excel and Word paths below, this path is shown even when its checkbox is
            // unchecked; those two are blanked whenever their option is off.
            Txt_Listino.Text = Dichiarazioni_Globali.FileListino.Trim();

            Chk_Separa_Excel.Checked = RRD.GetPref("SSE");
            Chk_Massimizza_Excel.Checked = RRD.GetPref("MRE");
            Chk_Listino_Excel.Checked = RRD.GetPref("ALE");
            Txt_Listino_Excel.Enabled = false;
            Txt_Listino_Excel.Text = Dichiarazioni_Globali.FileListino_Excel.Trim();
            // With ALE false the Excel path text is emptied, so an unchecked option never displays
            // a stale path.
            if (Chk_Listino_Excel.Checked == false)
            {
                Btn_Listino_Excel.Enabled = false;
                Txt_Listino_Excel.Text = "";
            }


            Chk_Separa_Word.Checked = RRD.GetPref("SSW");
            Chk_Massimizza_Word.Checked = RRD.GetPref("MRW");
            Chk_Listino_Word.Checked = RRD.GetPref("ALW");
            Txt_Listino_Word.Enabled = false;
            Txt_Listino_Word.Text = Dichiarazioni_Globali.FileListino_Word.Trim();
            if (Chk_Listino_Word.Checked == false)
            {
                Btn_Listino_Word.Enabled = false;
                Txt_Listino_Word.Text = "";
            }

            // The decimal count comes from the global NDecExp and is shown as plain text, with no
            // range check at this point.
            Chk_Riepilogo.Checked = RRD.GetPref("ER");
            Txt_Decimali.Text = Dichiarazioni_Globali.NDecExp.ToString();

           

            //--------------------------------------------------------------
            this.Left = rrd.GetXY("XPref");
            // The dialog reopens at the position saved under the XPref and YPref keys.
            this.Top = rrd.GetXY("YPref");

            //----  Multilingua  -------------------------
            this.Text = cl.Str(1500);

            // cl.Str turns a numeric id into text in the current language, and each control gets
            // its caption or tooltip that way.
            toolTip1.SetToolTip(this.Btn_Esci, cl.Str(1501));
            toolTip1.SetToolTip(this.Btn_Salva, cl.Str(1502));

            toolTip1.SetToolTip(this.Chk_Separa, cl.Str(1503));
            toolTip1.SetToolTip(this.Chk_Massimizza, cl.Str(1504));
            toolTip1.SetToolTip(this.Chk_Riepilogo, cl.Str(1505));
            toolTip1.SetToolTip(this.Chk_Listino, cl.Str(1506));
            toolTip1.SetToolTip(this.Txt_Listino, cl.Str(1507));
            toolTip1.SetToolTip(this.Btn_Listino, cl.Str(1508));
            toolTip1.SetToolTip(this.Txt_Decimali, cl.Str(1509));


            Chk_Riepilogo.Text = cl.Str(1510);
            Chk_Separa.Text = cl.Str(1511);
            Chk_Massimizza.Text = cl.Str(1512);
            Btn_Associazioni_File.Text = cl.Str(1513);
            Chk_Riepilogo.Text = cl.Str(1514);
            Chk_Listino.Text = cl.Str(1515);
            Lbl_Decimali.Text = cl.Str(1516);
            Btn_Esci.Text = cl.Str(1517);
            Btn_Salva.Text = cl.Str(1518);
            LblValuta.Text = cl.Str(1596);

            Btn_Cambio_Lingua.Text = cl.Str(1557);

            Btn_Upg_Ep.Text = cl.Str(1594);
            LblPrezzi.Text = cl.Str(1595);

            // This runs before any tab is removed, so index 3 refers to the designer's original
            // page order.
            Tabulazione.TabPages[3].Text = cl.Str(1637);

            toolTip1.SetToolTip(this.Btn_Associazioni_File, cl.Str(1558));
            toolTip1.SetToolTip(this.Btn_Cambio_Lingua, cl.Str(1559));

            // These controls are still filled later (CmbPrezzi and the DCF checkbox) but stay
            // hidden from the user.
            LblPrezzi.Visible = false;
            CmbPrezzi.Visible = false;
            ChkPriMusInPrimoPiano.Visible = false;

            Chk_PriMus_DCF.Visible = false;


            //listini computo per word ed excel
            Tabulazione.TabPages.Remove(Tabulazione.TabPages[1]);//codredundb3
            // Removing index 1 twice takes out the pages originally at positions 1 and 2, because
            // the collection closes the gap after the first removal.
            Tabulazione.TabPages.Remove(Tabulazione.TabPages[1]);
            // This overrides the ALE value read earlier: the Excel price-list option is forced
            // off, its path is cleared and its controls are hidden, whatever was stored.
            Chk_Listino_Excel.Checked = false;
            Chk_Listino_Excel.Visible = false;
            Txt_Listino_Excel.Text = "";
            Txt_Listino_Excel.Visible = false;
            Btn_Listino_Excel.Visible = false;


            LblValuta.Visible = true;
            // The symbol in TxtValuta is matched further down to pick the visible currency entry
            // in CmbValuta.
            TxtValuta.Text =Dichiarazioni_Globali.Valuta.Trim();
            CmbValuta.Visible = true;

            Btn_Colori.Text = cl.Str(1560);

       

            Chk_Separa_Excel.Text = cl.Str(1563);
            Chk_Massimizza_Excel.Text = cl.Str(1564);
            Chk_Listino_Excel.Text = cl.Str(1565);

            Chk_Separa_Word.Text = cl.Str(1566);
            Chk_Massimizza_Word.Text = cl.Str(1567);
            Chk_Listino_Word.Text = cl.Str(1568);


            // Five entries in total, with index 0 an empty choice, so a stored OrdinamentoGriglia
            // of 0 to 4 maps directly to a SelectedIndex.
            this.CmbOrdinamento.Items.Clear();
            this.CmbOrdinamento.Items.Add("");
            this.CmbOrdinamento.Items.Add(cl.Str(1766).ToLower());
            this.CmbOrdinamento.Items.Add(cl.Str(1767).ToLower());
            this.CmbOrdinamento.Items.Add(cl.Str(1002).ToLower());
            this.CmbOrdinamento.Items.Add((cl.Str(1761) + "/" + cl.Str(1762)).ToLower());
            this.LblOrdinamento.Text = cl.Str(2067);
            this.toolTip1.SetToolTip(this.LblOrdinamento, cl.Str(2068));
            this.toolTip1.SetToolTip(this.CmbOrdinamento, cl.Str(2068));
            try
            {
                    // After Items.Clear the selection is -1. If the stored index is out of range,
                    // for example 7, the assignment throws and the catch resets the global to 0
                    // while the combo keeps no selection.
                    this.CmbOrdinamento.SelectedIndex = Dichiarazioni_Globali.OrdinamentoGriglia;
            }
            catch
            {
                Dichiarazioni_Globali.OrdinamentoGriglia = 0;
            }


            // Copies the two open-price-list flags from globals into their checkboxes. They may
            // already be disabled when the price-list option is off.
            if (Dichiarazioni_Globali.Apri_Listino_Nelle_Anteprime == true)
            {
                this.ChkApriNelleAnteprime.Checked = true;
            }
            else
            {
                this.ChkApriNelleAnteprime.Checked = false;
            }

            if (Dichiarazioni_Globali.Apri_Listino_Nei_Computi == true)
            {
                this.ChkApriNeiComputi.Checked = true;
            }
            else
            {
                this.ChkApriNeiComputi.Checked = false;
            }

            // Copies the two label-loading flags, for types and for materials, into their
            // checkboxes.
            if (Dichiarazioni_Globali.CaricaEtichetteTipi == true)
            {
                this.ChkEtichetteTipi.Checked = true;
            }
            else
            {
                this.ChkEtichetteTipi.Checked = false;
            }

            if (Dichiarazioni_Globali.CaricaEtichetteMateriali == true)
            {
                this.ChkEtichetteMateriali.Checked = true;
            }
            else
            {
                this.ChkEtichetteMateriali.Checked = false;
            }

            this.ChkEtichetteTipi.Text = cl.Str(915);
            this.toolTip1.SetToolTip(this.ChkEtichetteTipi, cl.Str(916));
            this.ChkEtichetteMateriali.Text = cl.Str(917);
            this.toolTip1.SetToolTip(this.ChkEtichetteMateriali, cl.Str(918));


            this.ChkApriNeiComputi.Text = cl.Str(919);
            this.toolTip1.SetToolTip(this.ChkApriNeiComputi, cl.Str(920));
            this.ChkApriNelleAnteprime.Text = cl.Str(921);
            this.toolTip1.SetToolTip(this.ChkApriNelleAnteprime, cl.Str(922));

            // Deduction settings are copied straight from globals. The text fields keep whatever
            // string is stored, with no parsing here.
            this.ChkDetrazioniFinestre.Checked = Dichiarazioni_Globali.ChkDetrazioniFinestre;
            this.ChkDetrazioniMurature.Checked = Dichiarazioni_Globali.ChkDetrazioniMurature;
            this.TxtDetrazioniFinestre.Text = Dichiarazioni_Globali.TxtDetrazioniFinestre;
            this.TxtDetrazioniMurature.Text = Dichiarazioni_Globali.TxtDetrazioniMurature;

            Btn_Upg_Ep.Visible = false;

            ChkDetrazioniFinestre.Text = cl.Str(5068);
            this.toolTip1.SetToolTip(this.ChkDetrazioniFinestre, cl.Str(5069));
            LblDetrazioniFineste.Text = cl.Str(5070);
            this.toolTip1.SetToolTip(this.LblDetrazioniFineste, cl.Str(5071));
            ChkDetrazioniMurature.Text = cl.Str(5072);
            this.toolTip1.SetToolTip(this.ChkDetrazioniMurature, cl.Str(5073));
            LblDetrazioniMurature.Text = cl.Str(5074);
            this.toolTip1.SetToolTip(this.LblDetrazioniMurature, cl.Str(5074));


            // Five price entries, filled in the same order as the Prezzo1 to Prezzo5 values tested
            // below.
            this.CmbPrezzi.Items.Clear();
            this.CmbPrezzi.Items.Add(cl.Str(621));
            this.CmbPrezzi.Items.Add(cl.Str(622));
            this.CmbPrezzi.Items.Add(cl.Str(623));
            this.CmbPrezzi.Items.Add(cl.Str(624));
            this.CmbPrezzi.Items.Add(cl.Str(625));

            // Prezzo_DD is compared by exact string, so Prezzo3 selects the third entry. Any other
            // value leaves the combo text as it was.
            if (Dichiarazioni_Globali.Prezzo_DD == "Prezzo1")
            {
                this.CmbPrezzi.Text = cl.Str(621);
            }
            if (Dichiarazioni_Globali.Prezzo_DD == "Prezzo2")
            {
                this.CmbPrezzi.Text = cl.Str(622);
            }
            if (Dichiarazioni_Globali.Prezzo_DD == "Prezzo3")
            {
                this.CmbPrezzi.Text = cl.Str(623);
            }
            if (Dichiarazioni_Globali.Prezzo_DD == "Prezzo4")
            {
                this.CmbPrezzi.Text = cl.Str(624);
            }
            if (Dichiarazioni_Globali.Prezzo_DD == "Prezzo5")
            {
                this.CmbPrezzi.Text = cl.Str(625);
            }


            // Restores the two backup flags; the quantity combos follow.
            Chk_Salvataggi.Checked = Dichiarazioni_Globali.Backup_rrf_Salva;
            Chk_AvvisaBackupEseguito.Checked = Dichiarazioni_Globali.Backup_rrf_Avviso;

            // If the stored quantity is not one of the designer's items, it is appended first. For
            // example a stored value missing from the list is added, and the Text assignment then
            // matches a real item.
            if (!(Cmb_Qta_Salvataggi.Items.Contains(Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi)))
            {
                Cmb_Qta_Salvataggi.Items.Add(Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi);
            }


            Cmb_Qta_Salvataggi.Text = Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi;

            // Same rule for the number of backups kept: an unknown stored value is added as an
            // item before being shown.
            if (!(Cmb_Qta_Backup.Items.Contains(Dichiarazioni_Globali.Backup_rrf_Qta_Backup)))
            {
                Cmb_Qta_Backup.Items.Add(Dichiarazioni_Globali.Backup_rrf_Qta_Backup);
            }


            Cmb_Qta_Backup.Text = Dichiarazioni_Globali.Backup_rrf_Qta_Backup;


            //se presente il workset dcf disattivo la pref listino
            if (Dichiarazioni_Globali.Workset_LeggiValori("LL") == true)
            {
                Txt_Listino.Text = Dichiarazioni_Globali.Workset_NomeListinoDcf;
                Chk_Listino.Enabled = false;
                Chk_Listino.Checked = true;
                Btn_Listino.Enabled = false;
                Txt_Listino.Enabled = false;

                ChkApriNeiComputi.Enabled = false;
                ChkApriNelleAnteprime.Enabled = false;

                Chk_Listino_Word.Enabled = false;
                Chk_Listino_Word.Checked = false;
                Btn_Listino_Word.Enabled = false;
                Txt_Listino_Word.Text = "";

                Chk_Listino_Excel.Enabled = false;
                Chk_Listino_Excel.Checked = false;
                Btn_Listino_Excel.Enabled = false;
                Txt_Listino_Excel.Text = "";
            }
            else
            {
                // Without the workset, an option whose path text is empty is unchecked, so the
                // dialog never shows a checked price list with no file.
                if (Txt_Listino_Excel.Text == "")
                {
                    Chk_Listino_Excel.Checked = false;
                }

                if (Txt_Listino_Word.Text == "")
                {
                    Chk_Listino_Word.Checked = false;
                }

                // The main list is checked last. An AL preference that was true but has an empty
                // FileListino ends up unchecked here.
                if (Txt_Listino.Text == "")
                {
                    Chk_Listino.Checked = false;
                }

            }

            // Called only after every value above is in place. Chk_PriMus_DCF is then forced
            // unchecked regardless of what it does.
            Upg_Dialogo();
            Chk_PriMus_DCF.Checked = false;

            Lbl_Salvataggi_01.Text = Kernel_Lingua.cl.Str(1630);
            Lbl_Salvataggi_02.Text = Kernel_Lingua.cl.Str(1631);
            // The Backup tab caption is the localized text with " Dei" appended.
            this.Backup.Text = Kernel_Lingua.cl.Str(1636) + " Dei";
            this.Chk_Salvataggi.Text = Kernel_Lingua.cl.Str(1632);
            this.Chk_AvvisaBackupEseguito.Text = Kernel_Lingua.cl.Str(1633);
            this.Lbl_Intervallo_Backup.Text = Kernel_Lingua.cl.Str(1634);
            Lbl_Numero_Backup.Text = Kernel_Lingua.cl.Str(1635);

            this.ChkPriMusInPrimoPiano.Checked = false;

            this.ChkSoftwareUpdate.Checked = false;

            // String.Replace is case-sensitive: the button text only changes where it contains
            // uppercase RRF, and the checkbox text, set above from cl.Str(1632), only where it
            // contains lowercase rrf.
            this.Btn_Utility_RRF.Text = this.Btn_Utility_RRF.Text.Replace("RRF", "Dei");
            this.Chk_Salvataggi.Text = this.Chk_Salvataggi.Text.Replace("rrf", "Dei");

            // These indexes refer to the collection after the two earlier removals, so removing 4
            // twice takes out the pages then at positions 4 and 5.
            Tabulazione.TabPages.Remove(Tabulazione.TabPages[4]);
            Tabulazione.TabPages.Remove(Tabulazione.TabPages[4]);


            // Maps the stored symbol to a currency entry, where each single letter selects one CHF
            // variant. A symbol not listed leaves CmbValuta unchanged.
            if (TxtValuta.Text == "€")
            {
                CmbValuta.Text = "€ (Euro)";
            }
            if (TxtValuta.Text == "$")
            {
                CmbValuta.Text = "$ Inglese (Stati uniti)";
            }
            if (TxtValuta.Text == "£")
            {
                CmbValuta.Text = "£ Inglese (Regno unito)";
            }
            if (TxtValuta.Text == "F")
            {
                CmbValuta.Text = "CHF (Franco Svizzero)";
            }
            if (TxtValuta.Text == "I")
            {
                CmbValuta.Text = "CHF (Italiano Svizzero)";
            }
            if (TxtValuta.Text == "T")
            {
                CmbValuta.Text = "CHF (Tedesco Svizzero)";
            }
            if (TxtValuta.Text == "S")
            {
                CmbValuta.Text = "CHF (Svizzero)";
            }


            //primo piano
            this.ChkPrimoPiano.Checked = Dichiarazioni_Globali.App_On_Top;

            //tolgo magicad
            Tabulazione.TabPages.Remove(Tabulazione.TabPages[6]);
            // Index 6 is removed before index 5 so that 5 still points at the same page. In the
            // other order, the page at 6 would slide down to 5 and index 6 would then hit the next
            // page.
            Tabulazione.TabPages.Remove(Tabulazione.TabPages[5]);

            // Set only after all loading, hiding and tab removal, so a true value means the
            // controls now hold their initial state.
            Flag_Caricamento_Dialogo = true;

            Dichiarazioni_Globali.GestisciIcona(this, false);
        }


        /// <summary>
        /// Salva returns false to keep the dialog open, so the confirmation and the close happen
        /// only after a successful save.
        /// </summary>
        private void BtnApplica_Click(object sender, EventArgs e)
        {
            if(!Salva())
            {
                return;
            }
            
            // Passing this as owner keeps the confirmation in front of the dialog. Close then runs
            // only after the user dismisses it.
            MessageBox.Show(this, cl.Str(1553), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
            
        }
    }


}
