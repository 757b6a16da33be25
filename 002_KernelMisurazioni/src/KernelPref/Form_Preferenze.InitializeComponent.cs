/*
 * Builds the tabbed preferences dialog, its controls, tooltips and handlers.
 */
namespace KernelPref
{
    public partial class Form_Preferenze : System.Windows.Forms.Form
    {
        #region << DEFINIZIONI >>

        /// <summary>
        /// Layout stays suspended until all controls are nested, then resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Preferenze));
            this.Btn_Associazioni_File = new System.Windows.Forms.Button();
            this.line2 = new System.Windows.Forms.Label();
            this.line1 = new System.Windows.Forms.Label();
            this.Btn_Salva = new System.Windows.Forms.Button();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.Txt_Decimali = new System.Windows.Forms.TextBox();
            this.Lbl_Decimali = new System.Windows.Forms.Label();
            this.Chk_Riepilogo = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Btn_Cambio_Lingua = new System.Windows.Forms.Button();
            this.Btn_Colori = new System.Windows.Forms.Button();
            this.Btn_Upg_Ep = new System.Windows.Forms.Button();
            this.CmbOrdinamento = new System.Windows.Forms.ComboBox();
            this.ChkApriNeiComputi = new System.Windows.Forms.CheckBox();
            this.ChkApriNelleAnteprime = new System.Windows.Forms.CheckBox();
            this.ChkEtichetteMateriali = new System.Windows.Forms.CheckBox();
            this.ChkEtichetteTipi = new System.Windows.Forms.CheckBox();
            this.ChkDetrazioniFinestre = new System.Windows.Forms.CheckBox();
            this.TxtDetrazioniFinestre = new System.Windows.Forms.TextBox();
            this.LblDetrazioniFineste = new System.Windows.Forms.Label();
            this.TxtDetrazioniMurature = new System.Windows.Forms.TextBox();
            this.ChkDetrazioniMurature = new System.Windows.Forms.CheckBox();
            this.Cmb_Qta_Salvataggi = new System.Windows.Forms.ComboBox();
            this.Cmb_Qta_Backup = new System.Windows.Forms.ComboBox();
            this.TxtValuta = new System.Windows.Forms.TextBox();
            this.ChkPriMusInPrimoPiano = new System.Windows.Forms.CheckBox();
            this.ChkSoftwareUpdate = new System.Windows.Forms.CheckBox();
            this.Btn_Utility_RRF = new System.Windows.Forms.Button();
            this.Txt_Ifc = new System.Windows.Forms.TextBox();
            this.Btn_IFC_Default = new System.Windows.Forms.Button();
            this.Btn_Rileva = new System.Windows.Forms.Button();
            this.CmbValuta = new System.Windows.Forms.ComboBox();
            this.Chk_PriMus_DCF = new System.Windows.Forms.CheckBox();
            this.ChkPrimoPiano = new System.Windows.Forms.CheckBox();
            this.Rb_Blocchi_Layer = new System.Windows.Forms.RadioButton();
            this.Rb_Blocchi_Nome = new System.Windows.Forms.RadioButton();
            this.Rb_Blocchi_Layer_Nome = new System.Windows.Forms.RadioButton();
            this.Rb_Blocchi_Nome_Layer = new System.Windows.Forms.RadioButton();
            this.Btn_MagiCAD_Importo_i = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Un_Mis_i = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Desc_Sintetica_i = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Desc_Estesa_i = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Desc_Breve_i = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Tariffa_i = new System.Windows.Forms.Button();
            this.Lbl_MagiCAD_Importo_Valore_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Un_Mis_Valore_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Breve_Valore_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Tariffa_Valore_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Importo_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Un_Mis_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Sintetica_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Estesa_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Breve_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Tariffa_i = new System.Windows.Forms.Label();
            this.Chk_MagiCAD_Importo_i = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Un_Mis_i = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Desc_Sintetica_i = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Desc_Estesa_i = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Desc_Breve_i = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Tariffa_i = new System.Windows.Forms.CheckBox();
            this.Lbl_MagiCAD_Importo_Parametro_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Un_Mis_Parametro_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Tariffa_Parametro_i = new System.Windows.Forms.Label();
            this.Chk_MagiCAD = new System.Windows.Forms.CheckBox();
            this.Btn_MagiCAD_Importo_t = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Un_Mis_t = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Desc_Sintetica_t = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Desc_Estesa_t = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Desc_Breve_t = new System.Windows.Forms.Button();
            this.Btn_MagiCAD_Tariffa_t = new System.Windows.Forms.Button();
            this.Lbl_MagiCAD_Importo_Valore_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Un_Mis_Valore_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Breve_Valore_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Tariffa_Valore_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Importo_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Un_Mis_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Sintetica_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Estesa_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Breve_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Tariffa_t = new System.Windows.Forms.Label();
            this.Chk_MagiCAD_Importo_t = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Un_Mis_t = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Desc_Sintetica_t = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Desc_Estesa_t = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Desc_Breve_t = new System.Windows.Forms.CheckBox();
            this.Chk_MagiCAD_Tariffa_t = new System.Windows.Forms.CheckBox();
            this.Lbl_MagiCAD_Importo_Parametro_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Un_Mis_Parametro_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t = new System.Windows.Forms.Label();
            this.Lbl_MagiCAD_Tariffa_Parametro_t = new System.Windows.Forms.Label();
            this.Istanza = new System.Windows.Forms.TabPage();
            this.Tipo = new System.Windows.Forms.TabPage();
            this.ApriFile = new System.Windows.Forms.OpenFileDialog();
            this.Tabulazione = new System.Windows.Forms.TabControl();
            this.Excel = new System.Windows.Forms.TabPage();
            this.Btn_Listino_Excel = new System.Windows.Forms.Button();
            this.Txt_Listino_Excel = new System.Windows.Forms.TextBox();
            this.Chk_Listino_Excel = new System.Windows.Forms.CheckBox();
            this.Chk_Massimizza_Excel = new System.Windows.Forms.CheckBox();
            this.Chk_Separa_Excel = new System.Windows.Forms.CheckBox();
            this.Word = new System.Windows.Forms.TabPage();
            this.Btn_Listino_Word = new System.Windows.Forms.Button();
            this.Txt_Listino_Word = new System.Windows.Forms.TextBox();
            this.Chk_Listino_Word = new System.Windows.Forms.CheckBox();
            this.Chk_Massimizza_Word = new System.Windows.Forms.CheckBox();
            this.Chk_Separa_Word = new System.Windows.Forms.CheckBox();
            this.PriMus = new System.Windows.Forms.TabPage();
            this.LblPrezzi = new System.Windows.Forms.Label();
            this.CmbPrezzi = new System.Windows.Forms.ComboBox();
            this.Btn_Listino = new System.Windows.Forms.Button();
            this.Txt_Listino = new System.Windows.Forms.TextBox();
            this.Chk_Listino = new System.Windows.Forms.CheckBox();
            this.Chk_Massimizza = new System.Windows.Forms.CheckBox();
            this.Chk_Separa = new System.Windows.Forms.CheckBox();
            this.Etichette = new System.Windows.Forms.TabPage();
            this.Detrazioni = new System.Windows.Forms.TabPage();
            this.LblDetrazioniMurature = new System.Windows.Forms.Label();
            this.Backup = new System.Windows.Forms.TabPage();
            this.Chk_AvvisaBackupEseguito = new System.Windows.Forms.CheckBox();
            this.Lbl_Numero_Backup = new System.Windows.Forms.Label();
            this.Chk_Salvataggi = new System.Windows.Forms.CheckBox();
            this.Lbl_Intervallo_Backup = new System.Windows.Forms.Label();
            this.Lbl_Salvataggi_02 = new System.Windows.Forms.Label();
            this.Lbl_Salvataggi_01 = new System.Windows.Forms.Label();
            this.SoftwareUpdate = new System.Windows.Forms.TabPage();
            this.LblInfoUpdate = new System.Windows.Forms.Label();
            this.IFC = new System.Windows.Forms.TabPage();
            this.Lbl_IFC_04 = new System.Windows.Forms.Label();
            this.Lbl_IFC_03 = new System.Windows.Forms.Label();
            this.Lbl_IFC_02 = new System.Windows.Forms.Label();
            this.Lbl_IFC_01 = new System.Windows.Forms.Label();
            this.PrimoPiano = new System.Windows.Forms.TabPage();
            this.MagiCAD = new System.Windows.Forms.TabPage();
            this.Tab_MagiCAD_TipoPar = new System.Windows.Forms.TabControl();
            this.Blocchi = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LblOrdinamento = new System.Windows.Forms.Label();
            this.LblValuta = new System.Windows.Forms.Label();
            this.Istanza.SuspendLayout();
            this.Tipo.SuspendLayout();
            this.Tabulazione.SuspendLayout();
            this.Excel.SuspendLayout();
            this.Word.SuspendLayout();
            this.PriMus.SuspendLayout();
            this.Etichette.SuspendLayout();
            this.Detrazioni.SuspendLayout();
            this.Backup.SuspendLayout();
            this.SoftwareUpdate.SuspendLayout();
            this.IFC.SuspendLayout();
            this.PrimoPiano.SuspendLayout();
            this.MagiCAD.SuspendLayout();
            this.Tab_MagiCAD_TipoPar.SuspendLayout();
            this.Blocchi.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_Associazioni_File
            // 
            this.Btn_Associazioni_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Associazioni_File.Location = new System.Drawing.Point(11, 246);
            this.Btn_Associazioni_File.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Associazioni_File.Name = "Btn_Associazioni_File";
            this.Btn_Associazioni_File.Size = new System.Drawing.Size(700, 23);
            this.Btn_Associazioni_File.TabIndex = 30;
            this.Btn_Associazioni_File.Text = "Percorsi file personalizzati e condivisibili  (in funzione del progetto Revit atti" +
    "vo)";
            this.toolTip1.SetToolTip(this.Btn_Associazioni_File, "Consente la riconfigurazione personalizzata dei file da utilizzare in funzione del" +
        " progetto Revit attivo");
            this.Btn_Associazioni_File.Click += new System.EventHandler(this.BtnAssociazioniFile_Click);
            // 
            // line2
            // 
            this.line2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line2.Location = new System.Drawing.Point(13, 278);
            this.line2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(697, 1);
            this.line2.TabIndex = 31;
            // 
            // line1
            // 
            this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line1.Location = new System.Drawing.Point(13, 236);
            this.line1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(697, 1);
            this.line1.TabIndex = 30;
            // 
            // Btn_Salva
            // 
            this.Btn_Salva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Btn_Salva.Location = new System.Drawing.Point(624, 289);
            this.Btn_Salva.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Salva.Name = "Btn_Salva";
            this.Btn_Salva.Size = new System.Drawing.Size(84, 24);
            this.Btn_Salva.TabIndex = 0;
            this.Btn_Salva.Text = "&Applica";
            this.toolTip1.SetToolTip(this.Btn_Salva, " Applica i valori configurati ");
            this.Btn_Salva.Click += new System.EventHandler(this.BtnApplica_Click);
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.Location = new System.Drawing.Point(11, 289);
            this.Btn_Esci.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(62, 24);
            this.Btn_Esci.TabIndex = 31;
            this.Btn_Esci.Text = "Esci";
            this.toolTip1.SetToolTip(this.Btn_Esci, " Esce dal dialogo ");
            this.Btn_Esci.Click += new System.EventHandler(this.BtnChiudi_Click);
            // 
            // Txt_Decimali
            // 
            this.Txt_Decimali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Decimali.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Decimali.Location = new System.Drawing.Point(661, 207);
            this.Txt_Decimali.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_Decimali.Name = "Txt_Decimali";
            this.Txt_Decimali.Size = new System.Drawing.Size(49, 20);
            this.Txt_Decimali.TabIndex = 29;
            this.Txt_Decimali.Text = "2";
            this.toolTip1.SetToolTip(this.Txt_Decimali, " Configura il numero di decimali esportati (influenza anche il computo generato) ");
            // 
            // Lbl_Decimali
            // 
            this.Lbl_Decimali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Decimali.Location = new System.Drawing.Point(135, 207);
            this.Lbl_Decimali.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Decimali.Name = "Lbl_Decimali";
            this.Lbl_Decimali.Size = new System.Drawing.Size(517, 18);
            this.Lbl_Decimali.TabIndex = 29;
            this.Lbl_Decimali.Text = "Numero di cifre decimali in esportazione (Influenza anche il computo generato): ";
            this.Lbl_Decimali.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Chk_Riepilogo
            // 
            this.Chk_Riepilogo.Location = new System.Drawing.Point(11, 181);
            this.Chk_Riepilogo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Riepilogo.Name = "Chk_Riepilogo";
            this.Chk_Riepilogo.Size = new System.Drawing.Size(523, 17);
            this.Chk_Riepilogo.TabIndex = 26;
            this.Chk_Riepilogo.Text = "Elenca riepilogo misurazioni prima dell\'esportazione nel software";
            // 
            // Btn_Cambio_Lingua
            // 
            this.Btn_Cambio_Lingua.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Btn_Cambio_Lingua.Location = new System.Drawing.Point(76, 289);
            this.Btn_Cambio_Lingua.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Cambio_Lingua.Name = "Btn_Cambio_Lingua";
            this.Btn_Cambio_Lingua.Size = new System.Drawing.Size(126, 24);
            this.Btn_Cambio_Lingua.TabIndex = 32;
            this.Btn_Cambio_Lingua.Text = "Cambio lingua";
            this.toolTip1.SetToolTip(this.Btn_Cambio_Lingua, " Apre la finestra di dialogo dedicata alla gestione del cambio lingua del software" +
        " ");
            this.Btn_Cambio_Lingua.Click += new System.EventHandler(this.Btn_CambioLingua_Click);
            // 
            // Btn_Colori
            // 
            this.Btn_Colori.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Btn_Colori.Location = new System.Drawing.Point(208, 289);
            this.Btn_Colori.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Colori.Name = "Btn_Colori";
            this.Btn_Colori.Size = new System.Drawing.Size(72, 24);
            this.Btn_Colori.TabIndex = 33;
            this.Btn_Colori.Text = "Colori";
            this.toolTip1.SetToolTip(this.Btn_Colori, " Apre la finestra di dialogo dedicata alla gestione del cambio lingua del software" +
        " ");
            this.Btn_Colori.Click += new System.EventHandler(this.Btn_Colori_Click);
            // 
            // Btn_Upg_Ep
            // 
            this.Btn_Upg_Ep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Btn_Upg_Ep.Location = new System.Drawing.Point(284, 289);
            this.Btn_Upg_Ep.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Upg_Ep.Name = "Btn_Upg_Ep";
            this.Btn_Upg_Ep.Size = new System.Drawing.Size(163, 24);
            this.Btn_Upg_Ep.TabIndex = 34;
            this.Btn_Upg_Ep.Text = "Aggiorna voci di EP";
            this.toolTip1.SetToolTip(this.Btn_Upg_Ep, " Apre la finestra di dialogo dedicata alla gestione degli aggiornamenti delle misur" +
        "azioni esistenti da listini aggiornati ");
            this.Btn_Upg_Ep.Click += new System.EventHandler(this.Btn_Upg_Ep_Click);
            // 
            // CmbOrdinamento
            // 
            this.CmbOrdinamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CmbOrdinamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmbOrdinamento.FormattingEnabled = true;
            this.CmbOrdinamento.Items.AddRange(new object[] {
            "",
            "Articolo",
            "Tariffa",
            "Descriz. misuraz.",
            "Nome misuraz.",
            "Multirigo/Singolo",
            "Famiglia/Istanza"});
            this.CmbOrdinamento.Location = new System.Drawing.Point(604, 180);
            this.CmbOrdinamento.Name = "CmbOrdinamento";
            this.CmbOrdinamento.Size = new System.Drawing.Size(107, 20);
            this.CmbOrdinamento.TabIndex = 27;
            this.toolTip1.SetToolTip(this.CmbOrdinamento, "Consente la configurazione della colonna da ordinare in ordine crescente nella gr" +
        "iglia del dialogo misurazioni");
            // 
            // ChkApriNeiComputi
            // 
            this.ChkApriNeiComputi.Location = new System.Drawing.Point(75, 107);
            this.ChkApriNeiComputi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkApriNeiComputi.Name = "ChkApriNeiComputi";
            this.ChkApriNeiComputi.Size = new System.Drawing.Size(288, 17);
            this.ChkApriNeiComputi.TabIndex = 22;
            this.ChkApriNeiComputi.Text = "Apri il listino anche in generazione dei computi";
            this.toolTip1.SetToolTip(this.ChkApriNeiComputi, "Apri il listino anche in generazione dei computi");
            // 
            // ChkApriNelleAnteprime
            // 
            this.ChkApriNelleAnteprime.Location = new System.Drawing.Point(390, 108);
            this.ChkApriNelleAnteprime.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkApriNelleAnteprime.Name = "ChkApriNelleAnteprime";
            this.ChkApriNelleAnteprime.Size = new System.Drawing.Size(291, 17);
            this.ChkApriNelleAnteprime.TabIndex = 23;
            this.ChkApriNelleAnteprime.Text = "Apri il listino anche in generazione delle anteprime";
            this.toolTip1.SetToolTip(this.ChkApriNelleAnteprime, "Apri il listino anche in generazione delle anteprime");
            // 
            // ChkEtichetteMateriali
            // 
            this.ChkEtichetteMateriali.Location = new System.Drawing.Point(12, 32);
            this.ChkEtichetteMateriali.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkEtichetteMateriali.Name = "ChkEtichetteMateriali";
            this.ChkEtichetteMateriali.Size = new System.Drawing.Size(523, 17);
            this.ChkEtichetteMateriali.TabIndex = 17;
            this.ChkEtichetteMateriali.Text = "Carica automaticamente nel progetto le etichette contenenti i \"Parametri di Materi" +
    "ale\"";
            this.toolTip1.SetToolTip(this.ChkEtichetteMateriali, "Carica automaticamente nel progetto le etichette contenenti i \"Parametri di Materi" +
        "ale\"");
            // 
            // ChkEtichetteTipi
            // 
            this.ChkEtichetteTipi.AutoSize = true;
            this.ChkEtichetteTipi.Location = new System.Drawing.Point(12, 9);
            this.ChkEtichetteTipi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkEtichetteTipi.Name = "ChkEtichetteTipi";
            this.ChkEtichetteTipi.Size = new System.Drawing.Size(404, 17);
            this.ChkEtichetteTipi.TabIndex = 16;
            this.ChkEtichetteTipi.Text = "Carica automaticamente nel progetto le etichette contenenti i \"Parametri di Tipo\"" +
    "";
            this.toolTip1.SetToolTip(this.ChkEtichetteTipi, "Carica automaticamente nel progetto le etichette contenenti i \"Parametri di Tipo\"" +
        "");
            // 
            // ChkDetrazioniFinestre
            // 
            this.ChkDetrazioniFinestre.AutoSize = true;
            this.ChkDetrazioniFinestre.Location = new System.Drawing.Point(12, 9);
            this.ChkDetrazioniFinestre.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkDetrazioniFinestre.Name = "ChkDetrazioniFinestre";
            this.ChkDetrazioniFinestre.Size = new System.Drawing.Size(431, 17);
            this.ChkDetrazioniFinestre.TabIndex = 18;
            this.ChkDetrazioniFinestre.Text = "Considera e attiva le detrazioni solo per porte e finestre aventi superfici maggi" +
    "ori di ... : ";
            this.toolTip1.SetToolTip(this.ChkDetrazioniFinestre, "Considera e attiva le detrazioni solo per porte e finestre aventi superfici maggi" +
        "ori di ... : ");
            this.ChkDetrazioniFinestre.CheckedChanged += new System.EventHandler(this.ChkDetrazioniFineste_CheckedChanged);
            // 
            // TxtDetrazioniFinestre
            // 
            this.TxtDetrazioniFinestre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDetrazioniFinestre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtDetrazioniFinestre.Enabled = false;
            this.TxtDetrazioniFinestre.Location = new System.Drawing.Point(584, 34);
            this.TxtDetrazioniFinestre.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TxtDetrazioniFinestre.Name = "TxtDetrazioniFinestre";
            this.TxtDetrazioniFinestre.Size = new System.Drawing.Size(80, 20);
            this.TxtDetrazioniFinestre.TabIndex = 19;
            this.TxtDetrazioniFinestre.Text = "0";
            this.toolTip1.SetToolTip(this.TxtDetrazioniFinestre, "Metri quadrati minimi di superficie di finestre e porte da considerare nelle detr" +
        "azione (a partire da mq)");
            // 
            // LblDetrazioniFineste
            // 
            this.LblDetrazioniFineste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblDetrazioniFineste.Enabled = false;
            this.LblDetrazioniFineste.Location = new System.Drawing.Point(9, 33);
            this.LblDetrazioniFineste.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblDetrazioniFineste.Name = "LblDetrazioniFineste";
            this.LblDetrazioniFineste.Size = new System.Drawing.Size(566, 21);
            this.LblDetrazioniFineste.TabIndex = 31;
            this.LblDetrazioniFineste.Text = "Metri quadrati minimi di superficie di finestre e porte da considerare nelle detr" +
    "azioni (a partire da m2) :";
            this.LblDetrazioniFineste.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.LblDetrazioniFineste, "Metri quadrati minimi di superficie di finestre e porte da considerare nelle detr" +
        "azioni (a partire da mq) :");
            // 
            // TxtDetrazioniMurature
            // 
            this.TxtDetrazioniMurature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDetrazioniMurature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtDetrazioniMurature.Enabled = false;
            this.TxtDetrazioniMurature.Location = new System.Drawing.Point(584, 97);
            this.TxtDetrazioniMurature.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TxtDetrazioniMurature.Name = "TxtDetrazioniMurature";
            this.TxtDetrazioniMurature.Size = new System.Drawing.Size(80, 20);
            this.TxtDetrazioniMurature.TabIndex = 21;
            this.TxtDetrazioniMurature.Text = "0";
            this.toolTip1.SetToolTip(this.TxtDetrazioniMurature, "Metri quadrati minimi di superficie delle murature da considerare nelle detrazioni" +
        " (a partire da mq) :");
            // 
            // ChkDetrazioniMurature
            // 
            this.ChkDetrazioniMurature.Location = new System.Drawing.Point(12, 65);
            this.ChkDetrazioniMurature.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkDetrazioniMurature.Name = "ChkDetrazioniMurature";
            this.ChkDetrazioniMurature.Size = new System.Drawing.Size(655, 23);
            this.ChkDetrazioniMurature.TabIndex = 20;
            this.ChkDetrazioniMurature.Text = "Considera e attiva le detrazioni solo per murature aventi superfici maggiori di . " +
    ".. : ";
            this.toolTip1.SetToolTip(this.ChkDetrazioniMurature, "Considera e attiva le detrazioni solo per murature aventi superfici maggiori di ." +
        ".. : ");
            this.ChkDetrazioniMurature.CheckedChanged += new System.EventHandler(this.ChkDetrazioniMurature_CheckedChanged);
            // 
            // Cmb_Qta_Salvataggi
            // 
            this.Cmb_Qta_Salvataggi.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cmb_Qta_Salvataggi.FormattingEnabled = true;
            this.Cmb_Qta_Salvataggi.Items.AddRange(new object[] {
            "001",
            "002",
            "003",
            "004",
            "005",
            "006",
            "007",
            "008",
            "009",
            "010",
            "015",
            "020",
            "025",
            "030",
            "035",
            "040",
            "045",
            "050",
            "060",
            "070",
            "080",
            "090",
            "100",
            "125",
            "150",
            "175",
            "200",
            "250",
            "300",
            "400",
            "500"});
            this.Cmb_Qta_Salvataggi.Location = new System.Drawing.Point(340, 101);
            this.Cmb_Qta_Salvataggi.Name = "Cmb_Qta_Salvataggi";
            this.Cmb_Qta_Salvataggi.Size = new System.Drawing.Size(51, 20);
            this.Cmb_Qta_Salvataggi.TabIndex = 24;
            this.Cmb_Qta_Salvataggi.Text = "10";
            this.toolTip1.SetToolTip(this.Cmb_Qta_Salvataggi, "Intervallo salvatagi tra ciascun backup");
            // 
            // Cmb_Qta_Backup
            // 
            this.Cmb_Qta_Backup.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cmb_Qta_Backup.FormattingEnabled = true;
            this.Cmb_Qta_Backup.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20"});
            this.Cmb_Qta_Backup.Location = new System.Drawing.Point(634, 101);
            this.Cmb_Qta_Backup.Name = "Cmb_Qta_Backup";
            this.Cmb_Qta_Backup.Size = new System.Drawing.Size(48, 20);
            this.Cmb_Qta_Backup.TabIndex = 25;
            this.Cmb_Qta_Backup.Text = "10";
            this.toolTip1.SetToolTip(this.Cmb_Qta_Backup, "Numero coronologico di backup");
            // 
            // TxtValuta
            // 
            this.TxtValuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtValuta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtValuta.Location = new System.Drawing.Point(194, 207);
            this.TxtValuta.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.TxtValuta.Name = "TxtValuta";
            this.TxtValuta.Size = new System.Drawing.Size(32, 20);
            this.TxtValuta.TabIndex = 28;
            this.TxtValuta.Text = "€";
            this.toolTip1.SetToolTip(this.TxtValuta, " Configurare la vlauta desiderata nei computi generati (Es: €, $, £, ecc) ");
            this.TxtValuta.Visible = false;
            // 
            // ChkPriMusInPrimoPiano
            // 
            this.ChkPriMusInPrimoPiano.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ChkPriMusInPrimoPiano.Location = new System.Drawing.Point(508, 9);
            this.ChkPriMusInPrimoPiano.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkPriMusInPrimoPiano.Name = "ChkPriMusInPrimoPiano";
            this.ChkPriMusInPrimoPiano.Size = new System.Drawing.Size(176, 21);
            this.ChkPriMusInPrimoPiano.TabIndex = 17;
            this.ChkPriMusInPrimoPiano.Text = "Sempre in primo piano";
            this.ChkPriMusInPrimoPiano.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.ChkPriMusInPrimoPiano, "Attivando questa opzione PriMus resterà sempre in\r\nprimo piano posizionandosi dav" +
        "anti e tutte le finestre");
            // 
            // ChkSoftwareUpdate
            // 
            this.ChkSoftwareUpdate.AutoSize = true;
            this.ChkSoftwareUpdate.Location = new System.Drawing.Point(12, 9);
            this.ChkSoftwareUpdate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkSoftwareUpdate.Name = "ChkSoftwareUpdate";
            this.ChkSoftwareUpdate.Size = new System.Drawing.Size(597, 17);
            this.ChkSoftwareUpdate.TabIndex = 19;
            this.ChkSoftwareUpdate.Text = "Verifica la disponibilità di aggiornamenti e mantieni il software automaticamen" +
    "te aggiornato nel tempo (Opzione consigliata)";
            this.toolTip1.SetToolTip(this.ChkSoftwareUpdate, "Attivando questa opzione il software resterà costantemente ed automaticamente\r\na" +
        "ggiornato nel tempo (Opzione che si consiglia mantenere attiva)");
            this.ChkSoftwareUpdate.CheckedChanged += new System.EventHandler(this.ChkSoftwareUpdate_CheckedChanged);
            // 
            // Btn_Utility_RRF
            // 
            this.Btn_Utility_RRF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Btn_Utility_RRF.Location = new System.Drawing.Point(451, 289);
            this.Btn_Utility_RRF.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Utility_RRF.Name = "Btn_Utility_RRF";
            this.Btn_Utility_RRF.Size = new System.Drawing.Size(169, 24);
            this.Btn_Utility_RRF.TabIndex = 35;
            this.Btn_Utility_RRF.Text = " Utility file RRF";
            this.toolTip1.SetToolTip(this.Btn_Utility_RRF, " Utility e ottimizzazioni file RRF");
            this.Btn_Utility_RRF.Click += new System.EventHandler(this.Btn_Utility_RRF_Click);
            // 
            // Txt_Ifc
            // 
            this.Txt_Ifc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Ifc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Ifc.Location = new System.Drawing.Point(439, 74);
            this.Txt_Ifc.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_Ifc.Name = "Txt_Ifc";
            this.Txt_Ifc.Size = new System.Drawing.Size(234, 20);
            this.Txt_Ifc.TabIndex = 29;
            this.Txt_Ifc.Text = "objecttypeoverride";
            this.toolTip1.SetToolTip(this.Txt_Ifc, "Configurare il nome del parametro IFC da rilevare");
            this.Txt_Ifc.TextChanged += new System.EventHandler(this.Txt_Ifc_TextChanged);
            // 
            // Btn_IFC_Default
            // 
            this.Btn_IFC_Default.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_IFC_Default.Location = new System.Drawing.Point(564, 103);
            this.Btn_IFC_Default.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_IFC_Default.Name = "Btn_IFC_Default";
            this.Btn_IFC_Default.Size = new System.Drawing.Size(109, 24);
            this.Btn_IFC_Default.TabIndex = 32;
            this.Btn_IFC_Default.Text = "Ripristina default";
            this.toolTip1.SetToolTip(this.Btn_IFC_Default, " Ripristina il parametro IFC di default dell\'applicazione ");
            this.Btn_IFC_Default.Click += new System.EventHandler(this.Btn_IFC_Default_Click);
            // 
            // Btn_Rileva
            // 
            this.Btn_Rileva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Rileva.Location = new System.Drawing.Point(433, 103);
            this.Btn_Rileva.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Rileva.Name = "Btn_Rileva";
            this.Btn_Rileva.Size = new System.Drawing.Size(127, 24);
            this.Btn_Rileva.TabIndex = 34;
            this.Btn_Rileva.Text = "Rileva da entita IFC";
            this.toolTip1.SetToolTip(this.Btn_Rileva, " Rileva il nome del parametro direttamente dall\'entità selezionata ");
            this.Btn_Rileva.Click += new System.EventHandler(this.Btn_Rileva_Click);
            // 
            // CmbValuta
            // 
            this.CmbValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbValuta.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmbValuta.FormattingEnabled = true;
            this.CmbValuta.Items.AddRange(new object[] {
            "€ (Euro)",
            "$ Inglese (Stati uniti)",
            "£ Inglese (Regno unito)",
            "CHF (Franco Svizzero)",
            "CHF (Italiano Svizzero)",
            "CHF (Tedesco Svizzero)",
            "CHF (Svizzero)"});
            this.CmbValuta.Location = new System.Drawing.Point(58, 207);
            this.CmbValuta.Name = "CmbValuta";
            this.CmbValuta.Size = new System.Drawing.Size(131, 20);
            this.CmbValuta.TabIndex = 36;
            this.toolTip1.SetToolTip(this.CmbValuta, " Selezionare la vlauta desiderata nei computi generati (Es: €, $, £, ecc) ");
            this.CmbValuta.Visible = false;
            this.CmbValuta.SelectedIndexChanged += new System.EventHandler(this.CmbValuta_SelectedIndexChanged);
            // 
            // Chk_PriMus_DCF
            // 
            this.Chk_PriMus_DCF.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_PriMus_DCF.Location = new System.Drawing.Point(406, 32);
            this.Chk_PriMus_DCF.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_PriMus_DCF.Name = "Chk_PriMus_DCF";
            this.Chk_PriMus_DCF.Size = new System.Drawing.Size(278, 21);
            this.Chk_PriMus_DCF.TabIndex = 18;
            this.Chk_PriMus_DCF.Text = "Esporta computi sempre in PriMus-DCF";
            this.Chk_PriMus_DCF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_PriMus_DCF, "Attivando questa opzione e qualora sia presente PriMUS-DCF esso sarà sempre utili" +
        "zzato in alternativa a PriMus o PriMus (P)");
            this.Chk_PriMus_DCF.CheckedChanged += new System.EventHandler(this.Chk_PriMus_DCF_CheckedChanged);
            // 
            // ChkPrimoPiano
            // 
            this.ChkPrimoPiano.AutoSize = true;
            this.ChkPrimoPiano.Location = new System.Drawing.Point(12, 9);
            this.ChkPrimoPiano.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkPrimoPiano.Name = "ChkPrimoPiano";
            this.ChkPrimoPiano.Size = new System.Drawing.Size(531, 17);
            this.ChkPrimoPiano.TabIndex = 20;
            this.ChkPrimoPiano.Text = "Mantieni l\'applicazione sempre in primo piano (sopra al software CAD/BIM e alle a" +
    "ltre applicazioni Windows)";
            this.toolTip1.SetToolTip(this.ChkPrimoPiano, " Attivando questa opzione il software resterà sempre in\r\n primo piano e sopra a tu" +
        "tte le restanti applicazioni aperte ");
            // 
            // Rb_Blocchi_Layer
            // 
            this.Rb_Blocchi_Layer.AutoSize = true;
            this.Rb_Blocchi_Layer.Checked = true;
            this.Rb_Blocchi_Layer.Location = new System.Drawing.Point(31, 28);
            this.Rb_Blocchi_Layer.Name = "Rb_Blocchi_Layer";
            this.Rb_Blocchi_Layer.Size = new System.Drawing.Size(357, 17);
            this.Rb_Blocchi_Layer.TabIndex = 3;
            this.Rb_Blocchi_Layer.TabStop = true;
            this.Rb_Blocchi_Layer.Text = "Identifica i blocchi in funzione del \"Layer\" in cui essi risiedono (Default)";
            this.toolTip1.SetToolTip(this.Rb_Blocchi_Layer, "Identifica i blocchi in funzione del \"Layer\" in cui essi risiedono (Default)");
            this.Rb_Blocchi_Layer.UseVisualStyleBackColor = true;
            // 
            // Rb_Blocchi_Nome
            // 
            this.Rb_Blocchi_Nome.AutoSize = true;
            this.Rb_Blocchi_Nome.Location = new System.Drawing.Point(31, 48);
            this.Rb_Blocchi_Nome.Name = "Rb_Blocchi_Nome";
            this.Rb_Blocchi_Nome.Size = new System.Drawing.Size(242, 17);
            this.Rb_Blocchi_Nome.TabIndex = 4;
            this.Rb_Blocchi_Nome.Text = "Identifica i blocchi in funzione del loro \"Nome\"";
            this.toolTip1.SetToolTip(this.Rb_Blocchi_Nome, "Identifica i blocchi in funzione del loro \"Nome\"");
            this.Rb_Blocchi_Nome.UseVisualStyleBackColor = true;
            // 
            // Rb_Blocchi_Layer_Nome
            // 
            this.Rb_Blocchi_Layer_Nome.AutoSize = true;
            this.Rb_Blocchi_Layer_Nome.Location = new System.Drawing.Point(31, 68);
            this.Rb_Blocchi_Layer_Nome.Name = "Rb_Blocchi_Layer_Nome";
            this.Rb_Blocchi_Layer_Nome.Size = new System.Drawing.Size(401, 17);
            this.Rb_Blocchi_Layer_Nome.TabIndex = 5;
            this.Rb_Blocchi_Layer_Nome.Text = "Identifica i blocchi in funzione del \"Layer\" in cui essi risiedono e del loro \"Nome" +
    "\"";
            this.toolTip1.SetToolTip(this.Rb_Blocchi_Layer_Nome, "Identifica i blocchi in funzione del \"Layer\" in cui essi risiedono e del loro \"Nome" +
        "\"");
            this.Rb_Blocchi_Layer_Nome.UseVisualStyleBackColor = true;
            // 
            // Rb_Blocchi_Nome_Layer
            // 
            this.Rb_Blocchi_Nome_Layer.AutoSize = true;
            this.Rb_Blocchi_Nome_Layer.Location = new System.Drawing.Point(31, 88);
            this.Rb_Blocchi_Nome_Layer.Name = "Rb_Blocchi_Nome_Layer";
            this.Rb_Blocchi_Nome_Layer.Size = new System.Drawing.Size(404, 17);
            this.Rb_Blocchi_Nome_Layer.TabIndex = 6;
            this.Rb_Blocchi_Nome_Layer.Text = "Identifica i blocchi in funzione del loro \"Nome\" e del  \"Layer\" in cui essi risiedo" +
    "no";
            this.toolTip1.SetToolTip(this.Rb_Blocchi_Nome_Layer, "Identifica i blocchi in funzione del loro \"Nome\" e del  \"Layer\" in cui essi rieied" +
        "ono");
            this.Rb_Blocchi_Nome_Layer.UseVisualStyleBackColor = true;
            // 
            // Btn_MagiCAD_Importo_i
            // 
            this.Btn_MagiCAD_Importo_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Importo_i.Enabled = false;
            this.Btn_MagiCAD_Importo_i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Importo_i.Location = new System.Drawing.Point(378, 89);
            this.Btn_MagiCAD_Importo_i.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Importo_i.Name = "Btn_MagiCAD_Importo_i";
            this.Btn_MagiCAD_Importo_i.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Importo_i.TabIndex = 213;
            this.Btn_MagiCAD_Importo_i.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Importo_i, " Modifica il nome del parametro di istanza\r\n riferito all\'entità selezionata \r\n");
            this.Btn_MagiCAD_Importo_i.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Importo_i.Click += new System.EventHandler(this.Btn_MagiCAD_Importo_i_Click);
            // 
            // Btn_MagiCAD_Un_Mis_i
            // 
            this.Btn_MagiCAD_Un_Mis_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Un_Mis_i.Enabled = false;
            this.Btn_MagiCAD_Un_Mis_i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Un_Mis_i.Location = new System.Drawing.Point(378, 72);
            this.Btn_MagiCAD_Un_Mis_i.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Un_Mis_i.Name = "Btn_MagiCAD_Un_Mis_i";
            this.Btn_MagiCAD_Un_Mis_i.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Un_Mis_i.TabIndex = 211;
            this.Btn_MagiCAD_Un_Mis_i.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Un_Mis_i, " Modifica il nome del parametro di istanza\r\n riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Un_Mis_i.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Un_Mis_i.Click += new System.EventHandler(this.Btn_MagiCAD_Un_Mis_i_Click);
            // 
            // Btn_MagiCAD_Desc_Sintetica_i
            // 
            this.Btn_MagiCAD_Desc_Sintetica_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Desc_Sintetica_i.Enabled = false;
            this.Btn_MagiCAD_Desc_Sintetica_i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Desc_Sintetica_i.Location = new System.Drawing.Point(378, 22);
            this.Btn_MagiCAD_Desc_Sintetica_i.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Desc_Sintetica_i.Name = "Btn_MagiCAD_Desc_Sintetica_i";
            this.Btn_MagiCAD_Desc_Sintetica_i.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Desc_Sintetica_i.TabIndex = 205;
            this.Btn_MagiCAD_Desc_Sintetica_i.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Desc_Sintetica_i, " Modifica il nome del parametro di istanza\r\n riferito all\'entità selezionata \r\n");
            this.Btn_MagiCAD_Desc_Sintetica_i.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Desc_Sintetica_i.Click += new System.EventHandler(this.Btn_MagiCAD_Desc_Sintetica_i_Click);
            // 
            // Btn_MagiCAD_Desc_Estesa_i
            // 
            this.Btn_MagiCAD_Desc_Estesa_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Desc_Estesa_i.Enabled = false;
            this.Btn_MagiCAD_Desc_Estesa_i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Desc_Estesa_i.Location = new System.Drawing.Point(378, 56);
            this.Btn_MagiCAD_Desc_Estesa_i.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Desc_Estesa_i.Name = "Btn_MagiCAD_Desc_Estesa_i";
            this.Btn_MagiCAD_Desc_Estesa_i.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Desc_Estesa_i.TabIndex = 209;
            this.Btn_MagiCAD_Desc_Estesa_i.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Desc_Estesa_i, " Modifica il nome del parametro di istanza\r\n riferito all\'entità selezionata \r\n");
            this.Btn_MagiCAD_Desc_Estesa_i.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Desc_Estesa_i.Click += new System.EventHandler(this.Btn_MagiCAD_Desc_Estesa_i_Click);
            // 
            // Btn_MagiCAD_Desc_Breve_i
            // 
            this.Btn_MagiCAD_Desc_Breve_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Desc_Breve_i.Enabled = false;
            this.Btn_MagiCAD_Desc_Breve_i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Desc_Breve_i.Location = new System.Drawing.Point(378, 39);
            this.Btn_MagiCAD_Desc_Breve_i.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Desc_Breve_i.Name = "Btn_MagiCAD_Desc_Breve_i";
            this.Btn_MagiCAD_Desc_Breve_i.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Desc_Breve_i.TabIndex = 207;
            this.Btn_MagiCAD_Desc_Breve_i.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Desc_Breve_i, " Modifica il nome del parametro di istanza\r\n riferito all\'entità selezionata \r\n");
            this.Btn_MagiCAD_Desc_Breve_i.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Desc_Breve_i.Click += new System.EventHandler(this.Btn_MagiCAD_Desc_Breve_i_Click);
            // 
            // Btn_MagiCAD_Tariffa_i
            // 
            this.Btn_MagiCAD_Tariffa_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Tariffa_i.Enabled = false;
            this.Btn_MagiCAD_Tariffa_i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Tariffa_i.Location = new System.Drawing.Point(378, 4);
            this.Btn_MagiCAD_Tariffa_i.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Tariffa_i.Name = "Btn_MagiCAD_Tariffa_i";
            this.Btn_MagiCAD_Tariffa_i.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Tariffa_i.TabIndex = 203;
            this.Btn_MagiCAD_Tariffa_i.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Tariffa_i, " Modifica il nome del parametro di istanza\r\n riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Tariffa_i.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Tariffa_i.Click += new System.EventHandler(this.Btn_MagiCAD_Tariffa_i_Click);
            // 
            // Lbl_MagiCAD_Importo_Valore_i
            // 
            this.Lbl_MagiCAD_Importo_Valore_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Importo_Valore_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Importo_Valore_i.Enabled = false;
            this.Lbl_MagiCAD_Importo_Valore_i.Location = new System.Drawing.Point(458, 90);
            this.Lbl_MagiCAD_Importo_Valore_i.Name = "Lbl_MagiCAD_Importo_Valore_i";
            this.Lbl_MagiCAD_Importo_Valore_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Importo_Valore_i.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Importo_Valore_i.TabIndex = 94;
            this.Lbl_MagiCAD_Importo_Valore_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Importo_Valore_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n configu" +
        "rato relativo all\'Importo ");
            // 
            // Lbl_MagiCAD_Un_Mis_Valore_i
            // 
            this.Lbl_MagiCAD_Un_Mis_Valore_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Un_Mis_Valore_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Un_Mis_Valore_i.Enabled = false;
            this.Lbl_MagiCAD_Un_Mis_Valore_i.Location = new System.Drawing.Point(458, 73);
            this.Lbl_MagiCAD_Un_Mis_Valore_i.Name = "Lbl_MagiCAD_Un_Mis_Valore_i";
            this.Lbl_MagiCAD_Un_Mis_Valore_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Un_Mis_Valore_i.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Un_Mis_Valore_i.TabIndex = 93;
            this.Lbl_MagiCAD_Un_Mis_Valore_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Un_Mis_Valore_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo Unità di Misura ");
            // 
            // Lbl_MagiCAD_Desc_Sintetica_Valore_i
            // 
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.Location = new System.Drawing.Point(458, 22);
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.Name = "Lbl_MagiCAD_Desc_Sintetica_Valore_i";
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.TabIndex = 92;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Sintetica_Valore_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo alla Descrizione Sintetica ");
            // 
            // Lbl_MagiCAD_Desc_Estesa_Valore_i
            // 
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.Location = new System.Drawing.Point(458, 56);
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.Name = "Lbl_MagiCAD_Desc_Estesa_Valore_i";
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.TabIndex = 91;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Estesa_Valore_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo Descrizione Estesa ");
            // 
            // Lbl_MagiCAD_Desc_Breve_Valore_i
            // 
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.Location = new System.Drawing.Point(458, 39);
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.Name = "Lbl_MagiCAD_Desc_Breve_Valore_i";
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.TabIndex = 90;
            this.Lbl_MagiCAD_Desc_Breve_Valore_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Breve_Valore_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo Descrizione Breve ");
            // 
            // Lbl_MagiCAD_Tariffa_Valore_i
            // 
            this.Lbl_MagiCAD_Tariffa_Valore_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Tariffa_Valore_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Tariffa_Valore_i.Enabled = false;
            this.Lbl_MagiCAD_Tariffa_Valore_i.Location = new System.Drawing.Point(458, 5);
            this.Lbl_MagiCAD_Tariffa_Valore_i.Name = "Lbl_MagiCAD_Tariffa_Valore_i";
            this.Lbl_MagiCAD_Tariffa_Valore_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Tariffa_Valore_i.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Tariffa_Valore_i.TabIndex = 89;
            this.Lbl_MagiCAD_Tariffa_Valore_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Tariffa_Valore_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo al Codice Tariffa \r\n");
            // 
            // Lbl_MagiCAD_Importo_i
            // 
            this.Lbl_MagiCAD_Importo_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Importo_i.AutoSize = true;
            this.Lbl_MagiCAD_Importo_i.Enabled = false;
            this.Lbl_MagiCAD_Importo_i.Location = new System.Drawing.Point(413, 90);
            this.Lbl_MagiCAD_Importo_i.Name = "Lbl_MagiCAD_Importo_i";
            this.Lbl_MagiCAD_Importo_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Importo_i.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Importo_i.TabIndex = 88;
            this.Lbl_MagiCAD_Importo_i.Text = "Valore:";
            this.Lbl_MagiCAD_Importo_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Importo_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n configu" +
        "rato relativo all\'Importo ");
            // 
            // Lbl_MagiCAD_Un_Mis_i
            // 
            this.Lbl_MagiCAD_Un_Mis_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Un_Mis_i.AutoSize = true;
            this.Lbl_MagiCAD_Un_Mis_i.Enabled = false;
            this.Lbl_MagiCAD_Un_Mis_i.Location = new System.Drawing.Point(413, 73);
            this.Lbl_MagiCAD_Un_Mis_i.Name = "Lbl_MagiCAD_Un_Mis_i";
            this.Lbl_MagiCAD_Un_Mis_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Un_Mis_i.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Un_Mis_i.TabIndex = 87;
            this.Lbl_MagiCAD_Un_Mis_i.Text = "Valore:";
            this.Lbl_MagiCAD_Un_Mis_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Un_Mis_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo Unità di Misura ");
            // 
            // Lbl_MagiCAD_Desc_Sintetica_i
            // 
            this.Lbl_MagiCAD_Desc_Sintetica_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Sintetica_i.AutoSize = true;
            this.Lbl_MagiCAD_Desc_Sintetica_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Sintetica_i.Location = new System.Drawing.Point(413, 22);
            this.Lbl_MagiCAD_Desc_Sintetica_i.Name = "Lbl_MagiCAD_Desc_Sintetica_i";
            this.Lbl_MagiCAD_Desc_Sintetica_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Sintetica_i.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Desc_Sintetica_i.TabIndex = 86;
            this.Lbl_MagiCAD_Desc_Sintetica_i.Text = "Valore:";
            this.Lbl_MagiCAD_Desc_Sintetica_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Sintetica_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo alla Descrizione Sintetica ");
            // 
            // Lbl_MagiCAD_Desc_Estesa_i
            // 
            this.Lbl_MagiCAD_Desc_Estesa_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Estesa_i.AutoSize = true;
            this.Lbl_MagiCAD_Desc_Estesa_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Estesa_i.Location = new System.Drawing.Point(413, 56);
            this.Lbl_MagiCAD_Desc_Estesa_i.Name = "Lbl_MagiCAD_Desc_Estesa_i";
            this.Lbl_MagiCAD_Desc_Estesa_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Estesa_i.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Desc_Estesa_i.TabIndex = 85;
            this.Lbl_MagiCAD_Desc_Estesa_i.Text = "Valore:";
            this.Lbl_MagiCAD_Desc_Estesa_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Estesa_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo Descrizione Estesa ");
            // 
            // Lbl_MagiCAD_Desc_Breve_i
            // 
            this.Lbl_MagiCAD_Desc_Breve_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Breve_i.AutoSize = true;
            this.Lbl_MagiCAD_Desc_Breve_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Breve_i.Location = new System.Drawing.Point(413, 39);
            this.Lbl_MagiCAD_Desc_Breve_i.Name = "Lbl_MagiCAD_Desc_Breve_i";
            this.Lbl_MagiCAD_Desc_Breve_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Breve_i.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Desc_Breve_i.TabIndex = 84;
            this.Lbl_MagiCAD_Desc_Breve_i.Text = "Valore:";
            this.Lbl_MagiCAD_Desc_Breve_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Breve_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo Descrizione Breve ");
            // 
            // Lbl_MagiCAD_Tariffa_i
            // 
            this.Lbl_MagiCAD_Tariffa_i.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Tariffa_i.AutoSize = true;
            this.Lbl_MagiCAD_Tariffa_i.Enabled = false;
            this.Lbl_MagiCAD_Tariffa_i.Location = new System.Drawing.Point(413, 5);
            this.Lbl_MagiCAD_Tariffa_i.Name = "Lbl_MagiCAD_Tariffa_i";
            this.Lbl_MagiCAD_Tariffa_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Tariffa_i.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Tariffa_i.TabIndex = 83;
            this.Lbl_MagiCAD_Tariffa_i.Text = "Valore:";
            this.Lbl_MagiCAD_Tariffa_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Tariffa_i, " Valore (indicativo e di esempio) del\r\n parametro di istanza attualmente\r\n " +
        "configurato relativo al Codice Tariffa ");
            // 
            // Chk_MagiCAD_Importo_i
            // 
            this.Chk_MagiCAD_Importo_i.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Importo_i.Enabled = false;
            this.Chk_MagiCAD_Importo_i.Location = new System.Drawing.Point(9, 89);
            this.Chk_MagiCAD_Importo_i.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Importo_i.Name = "Chk_MagiCAD_Importo_i";
            this.Chk_MagiCAD_Importo_i.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Importo_i.TabIndex = 212;
            this.Chk_MagiCAD_Importo_i.Text = " Importo:";
            this.Chk_MagiCAD_Importo_i.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Importo_i, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore dell\'importo d" +
        "al parametro di \r\n istanza qui configurato ");
            this.Chk_MagiCAD_Importo_i.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Importo_CheckedChanged);
            // 
            // Chk_MagiCAD_Un_Mis_i
            // 
            this.Chk_MagiCAD_Un_Mis_i.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Un_Mis_i.Enabled = false;
            this.Chk_MagiCAD_Un_Mis_i.Location = new System.Drawing.Point(9, 72);
            this.Chk_MagiCAD_Un_Mis_i.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Un_Mis_i.Name = "Chk_MagiCAD_Un_Mis_i";
            this.Chk_MagiCAD_Un_Mis_i.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Un_Mis_i.TabIndex = 210;
            this.Chk_MagiCAD_Un_Mis_i.Text = " Un. Mis.:";
            this.Chk_MagiCAD_Un_Mis_i.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Un_Mis_i, " Per le entità MagiCAD, se esistente e popolato \r\n rileva il valore dell\'unità di " +
        "misura dal parametro\r\n di istanza qui configurato ");
            this.Chk_MagiCAD_Un_Mis_i.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Un_Mis_i_CheckedChanged);
            // 
            // Chk_MagiCAD_Desc_Sintetica_i
            // 
            this.Chk_MagiCAD_Desc_Sintetica_i.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Desc_Sintetica_i.Enabled = false;
            this.Chk_MagiCAD_Desc_Sintetica_i.Location = new System.Drawing.Point(9, 21);
            this.Chk_MagiCAD_Desc_Sintetica_i.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Desc_Sintetica_i.Name = "Chk_MagiCAD_Desc_Sintetica_i";
            this.Chk_MagiCAD_Desc_Sintetica_i.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Desc_Sintetica_i.TabIndex = 204;
            this.Chk_MagiCAD_Desc_Sintetica_i.Text = " Descrizione Sintetica:";
            this.Chk_MagiCAD_Desc_Sintetica_i.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Desc_Sintetica_i, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore della descri" +
        "zione sintetica dal\r\n parametro di istanza qui configurato ");
            this.Chk_MagiCAD_Desc_Sintetica_i.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Desc_Sintetica_i_CheckedChanged);
            // 
            // Chk_MagiCAD_Desc_Estesa_i
            // 
            this.Chk_MagiCAD_Desc_Estesa_i.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Desc_Estesa_i.Enabled = false;
            this.Chk_MagiCAD_Desc_Estesa_i.Location = new System.Drawing.Point(9, 55);
            this.Chk_MagiCAD_Desc_Estesa_i.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Desc_Estesa_i.Name = "Chk_MagiCAD_Desc_Estesa_i";
            this.Chk_MagiCAD_Desc_Estesa_i.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Desc_Estesa_i.TabIndex = 208;
            this.Chk_MagiCAD_Desc_Estesa_i.Text = " Descrizione Estesa:";
            this.Chk_MagiCAD_Desc_Estesa_i.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Desc_Estesa_i, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore della descrizio" +
        "ne estesa dal\r\n parametro di istanza qui configurato ");
            this.Chk_MagiCAD_Desc_Estesa_i.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Desc_Estesa_i_CheckedChanged);
            // 
            // Chk_MagiCAD_Desc_Breve_i
            // 
            this.Chk_MagiCAD_Desc_Breve_i.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Desc_Breve_i.Enabled = false;
            this.Chk_MagiCAD_Desc_Breve_i.Location = new System.Drawing.Point(9, 38);
            this.Chk_MagiCAD_Desc_Breve_i.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Desc_Breve_i.Name = "Chk_MagiCAD_Desc_Breve_i";
            this.Chk_MagiCAD_Desc_Breve_i.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Desc_Breve_i.TabIndex = 206;
            this.Chk_MagiCAD_Desc_Breve_i.Text = " Descrizione Breve:";
            this.Chk_MagiCAD_Desc_Breve_i.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Desc_Breve_i, " Per le entità MagiCAD, se esistente e popolato \r\n rileva il valore della descriz" +
        "ione breve dal\r\n parametro di istanza qui configurato ");
            this.Chk_MagiCAD_Desc_Breve_i.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Desc_Breve_i_CheckedChanged);
            // 
            // Chk_MagiCAD_Tariffa_i
            // 
            this.Chk_MagiCAD_Tariffa_i.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Tariffa_i.Enabled = false;
            this.Chk_MagiCAD_Tariffa_i.Location = new System.Drawing.Point(9, 4);
            this.Chk_MagiCAD_Tariffa_i.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Tariffa_i.Name = "Chk_MagiCAD_Tariffa_i";
            this.Chk_MagiCAD_Tariffa_i.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Tariffa_i.TabIndex = 202;
            this.Chk_MagiCAD_Tariffa_i.Text = " Codice Tariffa:";
            this.Chk_MagiCAD_Tariffa_i.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Tariffa_i, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore del codice tar" +
        "iffa dal\r\n parametro di istanza qui configurato ");
            this.Chk_MagiCAD_Tariffa_i.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Tariffa_i_CheckedChanged);
            // 
            // Lbl_MagiCAD_Importo_Parametro_i
            // 
            this.Lbl_MagiCAD_Importo_Parametro_i.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Importo_Parametro_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Importo_Parametro_i.Enabled = false;
            this.Lbl_MagiCAD_Importo_Parametro_i.Location = new System.Drawing.Point(157, 90);
            this.Lbl_MagiCAD_Importo_Parametro_i.Name = "Lbl_MagiCAD_Importo_Parametro_i";
            this.Lbl_MagiCAD_Importo_Parametro_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Importo_Parametro_i.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Importo_Parametro_i.TabIndex = 100;
            this.Lbl_MagiCAD_Importo_Parametro_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Importo_Parametro_i, " Nome del parametro di istanza attualmente\r\n configurato relativo all\'Importo ");
            // 
            // Lbl_MagiCAD_Un_Mis_Parametro_i
            // 
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.Enabled = false;
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.Location = new System.Drawing.Point(157, 73);
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.Name = "Lbl_MagiCAD_Un_Mis_Parametro_i";
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.TabIndex = 99;
            this.Lbl_MagiCAD_Un_Mis_Parametro_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Un_Mis_Parametro_i, " Nome del parametro di istanza attualmente\r\n configurato relativo alla Unità di M" +
        "isura ");
            // 
            // Lbl_MagiCAD_Desc_Sintetica_Parametro_i
            // 
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Location = new System.Drawing.Point(157, 22);
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Name = "Lbl_MagiCAD_Desc_Sintetica_Parametro_i";
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.TabIndex = 98;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i, " Nome del parametro di istanza attualmente\r\n configurato relativo alla Descriz" +
        "ione Sintetica ");
            // 
            // Lbl_MagiCAD_Desc_Estesa_Parametro_i
            // 
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.Location = new System.Drawing.Point(157, 56);
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.Name = "Lbl_MagiCAD_Desc_Estesa_Parametro_i";
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.TabIndex = 97;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Estesa_Parametro_i, " Nome del parametro di istanza attualmente\r\n configurato relativo alla Descriz" +
        "ione Estesa ");
            // 
            // Lbl_MagiCAD_Desc_Breve_Parametro_i
            // 
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.Enabled = false;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.Location = new System.Drawing.Point(157, 39);
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.Name = "Lbl_MagiCAD_Desc_Breve_Parametro_i";
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.TabIndex = 96;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Breve_Parametro_i, " Nome del parametro di istanza attualmente\r\n configurato relativo alla Descriz" +
        "ione Breve ");
            // 
            // Lbl_MagiCAD_Tariffa_Parametro_i
            // 
            this.Lbl_MagiCAD_Tariffa_Parametro_i.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Tariffa_Parametro_i.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Tariffa_Parametro_i.Enabled = false;
            this.Lbl_MagiCAD_Tariffa_Parametro_i.Location = new System.Drawing.Point(157, 5);
            this.Lbl_MagiCAD_Tariffa_Parametro_i.Name = "Lbl_MagiCAD_Tariffa_Parametro_i";
            this.Lbl_MagiCAD_Tariffa_Parametro_i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Tariffa_Parametro_i.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Tariffa_Parametro_i.TabIndex = 95;
            this.Lbl_MagiCAD_Tariffa_Parametro_i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Tariffa_Parametro_i, " Nome del parametro di istanza attualmente\r\n configurato relativo al Codice Tar" +
        "iffa ");
            // 
            // Chk_MagiCAD
            // 
            this.Chk_MagiCAD.AutoSize = true;
            this.Chk_MagiCAD.Location = new System.Drawing.Point(142, 6);
            this.Chk_MagiCAD.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD.Name = "Chk_MagiCAD";
            this.Chk_MagiCAD.Size = new System.Drawing.Size(518, 17);
            this.Chk_MagiCAD.TabIndex = 200;
            this.Chk_MagiCAD.Text = " In presenza di oggetti MagiCAD preleva dai loro parametri (di istanza o di tipo) " +
    "le seguenti caratteristiche:";
            this.toolTip1.SetToolTip(this.Chk_MagiCAD, " Attivando questa opzione il software, in presenza di oggetti \r\n MagiCAD, preleva " +
        "da essi i seguenti parametri di Istanza e di Tipo");
            this.Chk_MagiCAD.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_CheckedChanged);
            // 
            // Btn_MagiCAD_Importo_t
            // 
            this.Btn_MagiCAD_Importo_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Importo_t.Enabled = false;
            this.Btn_MagiCAD_Importo_t.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Importo_t.Location = new System.Drawing.Point(378, 89);
            this.Btn_MagiCAD_Importo_t.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Importo_t.Name = "Btn_MagiCAD_Importo_t";
            this.Btn_MagiCAD_Importo_t.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Importo_t.TabIndex = 225;
            this.Btn_MagiCAD_Importo_t.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Importo_t, " Modifica il nome del parametro di\r\n tipo riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Importo_t.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Importo_t.Click += new System.EventHandler(this.Btn_MagiCAD_Importo_t_Click);
            // 
            // Btn_MagiCAD_Un_Mis_t
            // 
            this.Btn_MagiCAD_Un_Mis_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Un_Mis_t.Enabled = false;
            this.Btn_MagiCAD_Un_Mis_t.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Un_Mis_t.Location = new System.Drawing.Point(378, 72);
            this.Btn_MagiCAD_Un_Mis_t.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Un_Mis_t.Name = "Btn_MagiCAD_Un_Mis_t";
            this.Btn_MagiCAD_Un_Mis_t.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Un_Mis_t.TabIndex = 223;
            this.Btn_MagiCAD_Un_Mis_t.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Un_Mis_t, " Modifica il nome del parametro di\r\n tipo riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Un_Mis_t.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Un_Mis_t.Click += new System.EventHandler(this.Btn_MagiCAD_Un_Mis_t_Click);
            // 
            // Btn_MagiCAD_Desc_Sintetica_t
            // 
            this.Btn_MagiCAD_Desc_Sintetica_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Desc_Sintetica_t.Enabled = false;
            this.Btn_MagiCAD_Desc_Sintetica_t.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Desc_Sintetica_t.Location = new System.Drawing.Point(378, 22);
            this.Btn_MagiCAD_Desc_Sintetica_t.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Desc_Sintetica_t.Name = "Btn_MagiCAD_Desc_Sintetica_t";
            this.Btn_MagiCAD_Desc_Sintetica_t.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Desc_Sintetica_t.TabIndex = 217;
            this.Btn_MagiCAD_Desc_Sintetica_t.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Desc_Sintetica_t, " Modifica il nome del parametro di\r\n tipo riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Desc_Sintetica_t.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Desc_Sintetica_t.Click += new System.EventHandler(this.Btn_MagiCAD_Desc_Sintetica_t_Click);
            // 
            // Btn_MagiCAD_Desc_Estesa_t
            // 
            this.Btn_MagiCAD_Desc_Estesa_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Desc_Estesa_t.Enabled = false;
            this.Btn_MagiCAD_Desc_Estesa_t.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Desc_Estesa_t.Location = new System.Drawing.Point(378, 56);
            this.Btn_MagiCAD_Desc_Estesa_t.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Desc_Estesa_t.Name = "Btn_MagiCAD_Desc_Estesa_t";
            this.Btn_MagiCAD_Desc_Estesa_t.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Desc_Estesa_t.TabIndex = 221;
            this.Btn_MagiCAD_Desc_Estesa_t.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Desc_Estesa_t, " Modifica il nome del parametro di\r\n tipo riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Desc_Estesa_t.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Desc_Estesa_t.Click += new System.EventHandler(this.Btn_MagiCAD_Desc_Estesa_t_Click);
            // 
            // Btn_MagiCAD_Desc_Breve_t
            // 
            this.Btn_MagiCAD_Desc_Breve_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Desc_Breve_t.Enabled = false;
            this.Btn_MagiCAD_Desc_Breve_t.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Desc_Breve_t.Location = new System.Drawing.Point(378, 39);
            this.Btn_MagiCAD_Desc_Breve_t.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Desc_Breve_t.Name = "Btn_MagiCAD_Desc_Breve_t";
            this.Btn_MagiCAD_Desc_Breve_t.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Desc_Breve_t.TabIndex = 219;
            this.Btn_MagiCAD_Desc_Breve_t.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Desc_Breve_t, " Modifica il nome del parametro di\r\n tipo riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Desc_Breve_t.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Desc_Breve_t.Click += new System.EventHandler(this.Btn_MagiCAD_Desc_Breve_t_Click);
            // 
            // Btn_MagiCAD_Tariffa_t
            // 
            this.Btn_MagiCAD_Tariffa_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_MagiCAD_Tariffa_t.Enabled = false;
            this.Btn_MagiCAD_Tariffa_t.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Btn_MagiCAD_Tariffa_t.Location = new System.Drawing.Point(378, 4);
            this.Btn_MagiCAD_Tariffa_t.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Btn_MagiCAD_Tariffa_t.Name = "Btn_MagiCAD_Tariffa_t";
            this.Btn_MagiCAD_Tariffa_t.Size = new System.Drawing.Size(27, 15);
            this.Btn_MagiCAD_Tariffa_t.TabIndex = 215;
            this.Btn_MagiCAD_Tariffa_t.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_MagiCAD_Tariffa_t, " Modifica il nome del parametro di\r\n tipo riferito all\'entità selezionata ");
            this.Btn_MagiCAD_Tariffa_t.UseVisualStyleBackColor = true;
            this.Btn_MagiCAD_Tariffa_t.Click += new System.EventHandler(this.Btn_MagiCAD_Tariffa_t_Click);
            // 
            // Lbl_MagiCAD_Importo_Valore_t
            // 
            this.Lbl_MagiCAD_Importo_Valore_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Importo_Valore_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Importo_Valore_t.Enabled = false;
            this.Lbl_MagiCAD_Importo_Valore_t.Location = new System.Drawing.Point(458, 90);
            this.Lbl_MagiCAD_Importo_Valore_t.Name = "Lbl_MagiCAD_Importo_Valore_t";
            this.Lbl_MagiCAD_Importo_Valore_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Importo_Valore_t.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Importo_Valore_t.TabIndex = 124;
            this.Lbl_MagiCAD_Importo_Valore_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Importo_Valore_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n configu" +
        "rato relativo all\'Importo ");
            // 
            // Lbl_MagiCAD_Un_Mis_Valore_t
            // 
            this.Lbl_MagiCAD_Un_Mis_Valore_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Un_Mis_Valore_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Un_Mis_Valore_t.Enabled = false;
            this.Lbl_MagiCAD_Un_Mis_Valore_t.Location = new System.Drawing.Point(458, 73);
            this.Lbl_MagiCAD_Un_Mis_Valore_t.Name = "Lbl_MagiCAD_Un_Mis_Valore_t";
            this.Lbl_MagiCAD_Un_Mis_Valore_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Un_Mis_Valore_t.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Un_Mis_Valore_t.TabIndex = 123;
            this.Lbl_MagiCAD_Un_Mis_Valore_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Un_Mis_Valore_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Unità di Misura ");
            // 
            // Lbl_MagiCAD_Desc_Sintetica_Valore_t
            // 
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.Location = new System.Drawing.Point(458, 22);
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.Name = "Lbl_MagiCAD_Desc_Sintetica_Valore_t";
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.TabIndex = 122;
            this.Lbl_MagiCAD_Desc_Sintetica_Valore_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Sintetica_Valore_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Descrizione Sintetica ");
            // 
            // Lbl_MagiCAD_Desc_Estesa_Valore_t
            // 
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.Location = new System.Drawing.Point(458, 56);
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.Name = "Lbl_MagiCAD_Desc_Estesa_Valore_t";
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.TabIndex = 121;
            this.Lbl_MagiCAD_Desc_Estesa_Valore_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Estesa_Valore_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Descrizione Estesa ");
            // 
            // Lbl_MagiCAD_Desc_Breve_Valore_t
            // 
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.Location = new System.Drawing.Point(458, 39);
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.Name = "Lbl_MagiCAD_Desc_Breve_Valore_t";
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.TabIndex = 120;
            this.Lbl_MagiCAD_Desc_Breve_Valore_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Breve_Valore_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Descrizione Breve ");
            // 
            // Lbl_MagiCAD_Tariffa_Valore_t
            // 
            this.Lbl_MagiCAD_Tariffa_Valore_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Tariffa_Valore_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Tariffa_Valore_t.Enabled = false;
            this.Lbl_MagiCAD_Tariffa_Valore_t.Location = new System.Drawing.Point(458, 5);
            this.Lbl_MagiCAD_Tariffa_Valore_t.Name = "Lbl_MagiCAD_Tariffa_Valore_t";
            this.Lbl_MagiCAD_Tariffa_Valore_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Tariffa_Valore_t.Size = new System.Drawing.Size(224, 13);
            this.Lbl_MagiCAD_Tariffa_Valore_t.TabIndex = 119;
            this.Lbl_MagiCAD_Tariffa_Valore_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Tariffa_Valore_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo al Codice Tariffa ");
            // 
            // Lbl_MagiCAD_Importo_t
            // 
            this.Lbl_MagiCAD_Importo_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Importo_t.AutoSize = true;
            this.Lbl_MagiCAD_Importo_t.Enabled = false;
            this.Lbl_MagiCAD_Importo_t.Location = new System.Drawing.Point(413, 90);
            this.Lbl_MagiCAD_Importo_t.Name = "Lbl_MagiCAD_Importo_t";
            this.Lbl_MagiCAD_Importo_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Importo_t.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Importo_t.TabIndex = 118;
            this.Lbl_MagiCAD_Importo_t.Text = "Valore:";
            this.Lbl_MagiCAD_Importo_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Importo_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo all\'Importo ");
            // 
            // Lbl_MagiCAD_Un_Mis_t
            // 
            this.Lbl_MagiCAD_Un_Mis_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Un_Mis_t.AutoSize = true;
            this.Lbl_MagiCAD_Un_Mis_t.Enabled = false;
            this.Lbl_MagiCAD_Un_Mis_t.Location = new System.Drawing.Point(413, 73);
            this.Lbl_MagiCAD_Un_Mis_t.Name = "Lbl_MagiCAD_Un_Mis_t";
            this.Lbl_MagiCAD_Un_Mis_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Un_Mis_t.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Un_Mis_t.TabIndex = 117;
            this.Lbl_MagiCAD_Un_Mis_t.Text = "Valore:";
            this.Lbl_MagiCAD_Un_Mis_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Un_Mis_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Unità di Misura ");
            // 
            // Lbl_MagiCAD_Desc_Sintetica_t
            // 
            this.Lbl_MagiCAD_Desc_Sintetica_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Sintetica_t.AutoSize = true;
            this.Lbl_MagiCAD_Desc_Sintetica_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Sintetica_t.Location = new System.Drawing.Point(413, 22);
            this.Lbl_MagiCAD_Desc_Sintetica_t.Name = "Lbl_MagiCAD_Desc_Sintetica_t";
            this.Lbl_MagiCAD_Desc_Sintetica_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Sintetica_t.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Desc_Sintetica_t.TabIndex = 116;
            this.Lbl_MagiCAD_Desc_Sintetica_t.Text = "Valore:";
            this.Lbl_MagiCAD_Desc_Sintetica_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Sintetica_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Descrizione Sintetica ");
            // 
            // Lbl_MagiCAD_Desc_Estesa_t
            // 
            this.Lbl_MagiCAD_Desc_Estesa_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Estesa_t.AutoSize = true;
            this.Lbl_MagiCAD_Desc_Estesa_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Estesa_t.Location = new System.Drawing.Point(413, 56);
            this.Lbl_MagiCAD_Desc_Estesa_t.Name = "Lbl_MagiCAD_Desc_Estesa_t";
            this.Lbl_MagiCAD_Desc_Estesa_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Estesa_t.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Desc_Estesa_t.TabIndex = 115;
            this.Lbl_MagiCAD_Desc_Estesa_t.Text = "Valore:";
            this.Lbl_MagiCAD_Desc_Estesa_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Estesa_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Descrizione Estesa ");
            // 
            // Lbl_MagiCAD_Desc_Breve_t
            // 
            this.Lbl_MagiCAD_Desc_Breve_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Breve_t.AutoSize = true;
            this.Lbl_MagiCAD_Desc_Breve_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Breve_t.Location = new System.Drawing.Point(413, 39);
            this.Lbl_MagiCAD_Desc_Breve_t.Name = "Lbl_MagiCAD_Desc_Breve_t";
            this.Lbl_MagiCAD_Desc_Breve_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Breve_t.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Desc_Breve_t.TabIndex = 114;
            this.Lbl_MagiCAD_Desc_Breve_t.Text = "Valore:";
            this.Lbl_MagiCAD_Desc_Breve_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Breve_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo alla Descrizione Breve ");
            // 
            // Lbl_MagiCAD_Tariffa_t
            // 
            this.Lbl_MagiCAD_Tariffa_t.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Tariffa_t.AutoSize = true;
            this.Lbl_MagiCAD_Tariffa_t.Enabled = false;
            this.Lbl_MagiCAD_Tariffa_t.Location = new System.Drawing.Point(413, 5);
            this.Lbl_MagiCAD_Tariffa_t.Name = "Lbl_MagiCAD_Tariffa_t";
            this.Lbl_MagiCAD_Tariffa_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Tariffa_t.Size = new System.Drawing.Size(35, 12);
            this.Lbl_MagiCAD_Tariffa_t.TabIndex = 113;
            this.Lbl_MagiCAD_Tariffa_t.Text = "Valore:";
            this.Lbl_MagiCAD_Tariffa_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Tariffa_t, " Valore (indicativo e di esempio) del\r\n parametro di tipo attualmente\r\n config" +
        "urato relativo al Codice Tariffa ");
            // 
            // Chk_MagiCAD_Importo_t
            // 
            this.Chk_MagiCAD_Importo_t.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Importo_t.Enabled = false;
            this.Chk_MagiCAD_Importo_t.Location = new System.Drawing.Point(9, 89);
            this.Chk_MagiCAD_Importo_t.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Importo_t.Name = "Chk_MagiCAD_Importo_t";
            this.Chk_MagiCAD_Importo_t.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Importo_t.TabIndex = 224;
            this.Chk_MagiCAD_Importo_t.Text = " Importo:";
            this.Chk_MagiCAD_Importo_t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Importo_t, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore dell\'importo d" +
        "al\r\n parametro di tipo qui configurato \r\n");
            this.Chk_MagiCAD_Importo_t.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Importo_t_CheckedChanged);
            // 
            // Chk_MagiCAD_Un_Mis_t
            // 
            this.Chk_MagiCAD_Un_Mis_t.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Un_Mis_t.Enabled = false;
            this.Chk_MagiCAD_Un_Mis_t.Location = new System.Drawing.Point(9, 72);
            this.Chk_MagiCAD_Un_Mis_t.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Un_Mis_t.Name = "Chk_MagiCAD_Un_Mis_t";
            this.Chk_MagiCAD_Un_Mis_t.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Un_Mis_t.TabIndex = 222;
            this.Chk_MagiCAD_Un_Mis_t.Text = " Un. Mis.:";
            this.Chk_MagiCAD_Un_Mis_t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Un_Mis_t, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore della untià di" +
        " misura dal\r\n parametro di tipo qui configurato \r\n");
            this.Chk_MagiCAD_Un_Mis_t.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Un_Mis_t_CheckedChanged);
            // 
            // Chk_MagiCAD_Desc_Sintetica_t
            // 
            this.Chk_MagiCAD_Desc_Sintetica_t.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Desc_Sintetica_t.Enabled = false;
            this.Chk_MagiCAD_Desc_Sintetica_t.Location = new System.Drawing.Point(9, 21);
            this.Chk_MagiCAD_Desc_Sintetica_t.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Desc_Sintetica_t.Name = "Chk_MagiCAD_Desc_Sintetica_t";
            this.Chk_MagiCAD_Desc_Sintetica_t.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Desc_Sintetica_t.TabIndex = 216;
            this.Chk_MagiCAD_Desc_Sintetica_t.Text = " Descrizione Sintetica:";
            this.Chk_MagiCAD_Desc_Sintetica_t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Desc_Sintetica_t, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore della descri" +
        "zione sintetica dal\r\n parametro di tipo qui configurato \r\n");
            this.Chk_MagiCAD_Desc_Sintetica_t.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Desc_Sintetica_t_CheckedChanged);
            // 
            // Chk_MagiCAD_Desc_Estesa_t
            // 
            this.Chk_MagiCAD_Desc_Estesa_t.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Desc_Estesa_t.Enabled = false;
            this.Chk_MagiCAD_Desc_Estesa_t.Location = new System.Drawing.Point(9, 55);
            this.Chk_MagiCAD_Desc_Estesa_t.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Desc_Estesa_t.Name = "Chk_MagiCAD_Desc_Estesa_t";
            this.Chk_MagiCAD_Desc_Estesa_t.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Desc_Estesa_t.TabIndex = 220;
            this.Chk_MagiCAD_Desc_Estesa_t.Text = " Descrizione Estesa:";
            this.Chk_MagiCAD_Desc_Estesa_t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Desc_Estesa_t, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore della descrizio" +
        "ne estesa dal\r\n parametro di tipo qui configurato \r\n");
            this.Chk_MagiCAD_Desc_Estesa_t.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Desc_Estesa_t_CheckedChanged);
            // 
            // Chk_MagiCAD_Desc_Breve_t
            // 
            this.Chk_MagiCAD_Desc_Breve_t.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Desc_Breve_t.Enabled = false;
            this.Chk_MagiCAD_Desc_Breve_t.Location = new System.Drawing.Point(9, 38);
            this.Chk_MagiCAD_Desc_Breve_t.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Desc_Breve_t.Name = "Chk_MagiCAD_Desc_Breve_t";
            this.Chk_MagiCAD_Desc_Breve_t.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Desc_Breve_t.TabIndex = 218;
            this.Chk_MagiCAD_Desc_Breve_t.Text = " Descrizione Breve:";
            this.Chk_MagiCAD_Desc_Breve_t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Desc_Breve_t, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore della descriz" +
        "ione breve dal\r\n parametro di tipo qui configurato \r\n");
            this.Chk_MagiCAD_Desc_Breve_t.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Desc_Breve_t_CheckedChanged);
            // 
            // Chk_MagiCAD_Tariffa_t
            // 
            this.Chk_MagiCAD_Tariffa_t.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Chk_MagiCAD_Tariffa_t.Enabled = false;
            this.Chk_MagiCAD_Tariffa_t.Location = new System.Drawing.Point(9, 4);
            this.Chk_MagiCAD_Tariffa_t.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_MagiCAD_Tariffa_t.Name = "Chk_MagiCAD_Tariffa_t";
            this.Chk_MagiCAD_Tariffa_t.Size = new System.Drawing.Size(143, 17);
            this.Chk_MagiCAD_Tariffa_t.TabIndex = 214;
            this.Chk_MagiCAD_Tariffa_t.Text = " Codice Tariffa:";
            this.Chk_MagiCAD_Tariffa_t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Chk_MagiCAD_Tariffa_t, " Per le entità MagiCAD, se esistente e popolato\r\n rileva il valore del codice tar" +
        "iffa dal\r\n parametro di tipo qui configurato \r\n");
            this.Chk_MagiCAD_Tariffa_t.CheckedChanged += new System.EventHandler(this.Chk_MagiCAD_Tariffa_t_CheckedChanged);
            // 
            // Lbl_MagiCAD_Importo_Parametro_t
            // 
            this.Lbl_MagiCAD_Importo_Parametro_t.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Importo_Parametro_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Importo_Parametro_t.Enabled = false;
            this.Lbl_MagiCAD_Importo_Parametro_t.Location = new System.Drawing.Point(157, 90);
            this.Lbl_MagiCAD_Importo_Parametro_t.Name = "Lbl_MagiCAD_Importo_Parametro_t";
            this.Lbl_MagiCAD_Importo_Parametro_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Importo_Parametro_t.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Importo_Parametro_t.TabIndex = 130;
            this.Lbl_MagiCAD_Importo_Parametro_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Importo_Parametro_t, " Nome del parametro di tipo attualmente\r\n configurato relativo all\'Importo ");
            // 
            // Lbl_MagiCAD_Un_Mis_Parametro_t
            // 
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.Enabled = false;
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.Location = new System.Drawing.Point(157, 73);
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.Name = "Lbl_MagiCAD_Un_Mis_Parametro_t";
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.TabIndex = 129;
            this.Lbl_MagiCAD_Un_Mis_Parametro_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Un_Mis_Parametro_t, " Nome del parametro di tipo attualmente\r\n configurato relativo alla Unità di Mis" +
        "ura ");
            // 
            // Lbl_MagiCAD_Desc_Sintetica_Parametro_t
            // 
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Location = new System.Drawing.Point(157, 22);
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Name = "Lbl_MagiCAD_Desc_Sintetica_Parametro_t";
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.TabIndex = 128;
            this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t, " Nome del parametro di tipo attualmente\r\n configurato relativo alla Descrizione" +
        " Sintetica ");
            // 
            // Lbl_MagiCAD_Desc_Estesa_Parametro_t
            // 
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.Location = new System.Drawing.Point(157, 56);
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.Name = "Lbl_MagiCAD_Desc_Estesa_Parametro_t";
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.TabIndex = 127;
            this.Lbl_MagiCAD_Desc_Estesa_Parametro_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Estesa_Parametro_t, " Nome del parametro di tipo attualmente\r\n configurato relativo alla Descrizione" +
        " Estesa ");
            // 
            // Lbl_MagiCAD_Desc_Breve_Parametro_t
            // 
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.Enabled = false;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.Location = new System.Drawing.Point(157, 39);
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.Name = "Lbl_MagiCAD_Desc_Breve_Parametro_t";
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.TabIndex = 126;
            this.Lbl_MagiCAD_Desc_Breve_Parametro_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Desc_Breve_Parametro_t, " Nome del parametro di tipo attualmente\r\n configurato relativo alla Descrizione" +
        " Breve ");
            // 
            // Lbl_MagiCAD_Tariffa_Parametro_t
            // 
            this.Lbl_MagiCAD_Tariffa_Parametro_t.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_MagiCAD_Tariffa_Parametro_t.BackColor = System.Drawing.SystemColors.Window;
            this.Lbl_MagiCAD_Tariffa_Parametro_t.Enabled = false;
            this.Lbl_MagiCAD_Tariffa_Parametro_t.Location = new System.Drawing.Point(157, 5);
            this.Lbl_MagiCAD_Tariffa_Parametro_t.Name = "Lbl_MagiCAD_Tariffa_Parametro_t";
            this.Lbl_MagiCAD_Tariffa_Parametro_t.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Lbl_MagiCAD_Tariffa_Parametro_t.Size = new System.Drawing.Size(247, 13);
            this.Lbl_MagiCAD_Tariffa_Parametro_t.TabIndex = 125;
            this.Lbl_MagiCAD_Tariffa_Parametro_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.Lbl_MagiCAD_Tariffa_Parametro_t, " Nome del parametro di tipo attualmente\r\n configurato relativo al Codice Tari" +
        "ffa ");
            // 
            // Istanza
            // 
            this.Istanza.Controls.Add(this.Btn_MagiCAD_Importo_i);
            this.Istanza.Controls.Add(this.Btn_MagiCAD_Un_Mis_i);
            this.Istanza.Controls.Add(this.Btn_MagiCAD_Desc_Sintetica_i);
            this.Istanza.Controls.Add(this.Btn_MagiCAD_Desc_Estesa_i);
            this.Istanza.Controls.Add(this.Btn_MagiCAD_Desc_Breve_i);
            this.Istanza.Controls.Add(this.Btn_MagiCAD_Tariffa_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Importo_Valore_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Un_Mis_Valore_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Sintetica_Valore_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Estesa_Valore_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Breve_Valore_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Tariffa_Valore_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Importo_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Un_Mis_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Sintetica_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Estesa_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Breve_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Tariffa_i);
            this.Istanza.Controls.Add(this.Chk_MagiCAD_Importo_i);
            this.Istanza.Controls.Add(this.Chk_MagiCAD_Un_Mis_i);
            this.Istanza.Controls.Add(this.Chk_MagiCAD_Desc_Sintetica_i);
            this.Istanza.Controls.Add(this.Chk_MagiCAD_Desc_Estesa_i);
            this.Istanza.Controls.Add(this.Chk_MagiCAD_Desc_Breve_i);
            this.Istanza.Controls.Add(this.Chk_MagiCAD_Tariffa_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Importo_Parametro_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Un_Mis_Parametro_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Sintetica_Parametro_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Estesa_Parametro_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Desc_Breve_Parametro_i);
            this.Istanza.Controls.Add(this.Lbl_MagiCAD_Tariffa_Parametro_i);
            this.Istanza.Location = new System.Drawing.Point(4, 21);
            this.Istanza.Name = "Istanza";
            this.Istanza.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Istanza.Size = new System.Drawing.Size(691, 106);
            this.Istanza.TabIndex = 0;
            this.Istanza.Text = "Par. di Istanza";
            this.toolTip1.SetToolTip(this.Istanza, " In presenza di oggetti MagiCAD saranno rilevati, se presenti, i paramentri di Is" +
        "tanza qui configurati ");
            this.Istanza.UseVisualStyleBackColor = true;
            // 
            // Tipo
            // 
            this.Tipo.Controls.Add(this.Btn_MagiCAD_Importo_t);
            this.Tipo.Controls.Add(this.Btn_MagiCAD_Un_Mis_t);
            this.Tipo.Controls.Add(this.Btn_MagiCAD_Desc_Sintetica_t);
            this.Tipo.Controls.Add(this.Btn_MagiCAD_Desc_Estesa_t);
            this.Tipo.Controls.Add(this.Btn_MagiCAD_Desc_Breve_t);
            this.Tipo.Controls.Add(this.Btn_MagiCAD_Tariffa_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Importo_Valore_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Un_Mis_Valore_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Sintetica_Valore_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Estesa_Valore_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Breve_Valore_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Tariffa_Valore_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Importo_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Un_Mis_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Sintetica_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Estesa_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Breve_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Tariffa_t);
            this.Tipo.Controls.Add(this.Chk_MagiCAD_Importo_t);
            this.Tipo.Controls.Add(this.Chk_MagiCAD_Un_Mis_t);
            this.Tipo.Controls.Add(this.Chk_MagiCAD_Desc_Sintetica_t);
            this.Tipo.Controls.Add(this.Chk_MagiCAD_Desc_Estesa_t);
            this.Tipo.Controls.Add(this.Chk_MagiCAD_Desc_Breve_t);
            this.Tipo.Controls.Add(this.Chk_MagiCAD_Tariffa_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Importo_Parametro_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Un_Mis_Parametro_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Sintetica_Parametro_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Estesa_Parametro_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Desc_Breve_Parametro_t);
            this.Tipo.Controls.Add(this.Lbl_MagiCAD_Tariffa_Parametro_t);
            this.Tipo.Location = new System.Drawing.Point(4, 21);
            this.Tipo.Name = "Tipo";
            this.Tipo.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Tipo.Size = new System.Drawing.Size(691, 106);
            this.Tipo.TabIndex = 1;
            this.Tipo.Text = "Par. di Tipo";
            this.toolTip1.SetToolTip(this.Tipo, " In presenza di oggetti MagiCAD saranno rilevati, se presenti, i paramentri di Ti" +
        "po qui configurati ");
            this.Tipo.UseVisualStyleBackColor = true;
            // 
            // Tabulazione
            // 
            this.Tabulazione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tabulazione.Controls.Add(this.Excel);
            this.Tabulazione.Controls.Add(this.Word);
            this.Tabulazione.Controls.Add(this.PriMus);
            this.Tabulazione.Controls.Add(this.Etichette);
            this.Tabulazione.Controls.Add(this.Detrazioni);
            this.Tabulazione.Controls.Add(this.Backup);
            this.Tabulazione.Controls.Add(this.SoftwareUpdate);
            this.Tabulazione.Controls.Add(this.IFC);
            this.Tabulazione.Controls.Add(this.PrimoPiano);
            this.Tabulazione.Controls.Add(this.MagiCAD);
            this.Tabulazione.Controls.Add(this.Blocchi);
            this.Tabulazione.Location = new System.Drawing.Point(11, 12);
            this.Tabulazione.Name = "Tabulazione";
            this.Tabulazione.SelectedIndex = 0;
            this.Tabulazione.Size = new System.Drawing.Size(704, 158);
            this.Tabulazione.TabIndex = 3;
            this.Tabulazione.SelectedIndexChanged += new System.EventHandler(this.Tabulazione_SelectedIndexChanged);
            // 
            // Excel
            // 
            this.Excel.BackColor = System.Drawing.SystemColors.Control;
            this.Excel.Controls.Add(this.Btn_Listino_Excel);
            this.Excel.Controls.Add(this.Txt_Listino_Excel);
            this.Excel.Controls.Add(this.Chk_Listino_Excel);
            this.Excel.Controls.Add(this.Chk_Massimizza_Excel);
            this.Excel.Controls.Add(this.Chk_Separa_Excel);
            this.Excel.Location = new System.Drawing.Point(4, 22);
            this.Excel.Name = "Excel";
            this.Excel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Excel.Size = new System.Drawing.Size(696, 132);
            this.Excel.TabIndex = 0;
            this.Excel.Text = "Excel";
            // 
            // Btn_Listino_Excel
            // 
            this.Btn_Listino_Excel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Listino_Excel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Listino_Excel.Location = new System.Drawing.Point(648, 83);
            this.Btn_Listino_Excel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Listino_Excel.Name = "Btn_Listino_Excel";
            this.Btn_Listino_Excel.Size = new System.Drawing.Size(31, 18);
            this.Btn_Listino_Excel.TabIndex = 8;
            this.Btn_Listino_Excel.Text = "···";
            this.Btn_Listino_Excel.Click += new System.EventHandler(this.Btn_Listino_Excel_Click);
            // 
            // Txt_Listino_Excel
            // 
            this.Txt_Listino_Excel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Listino_Excel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Listino_Excel.Location = new System.Drawing.Point(14, 82);
            this.Txt_Listino_Excel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_Listino_Excel.Name = "Txt_Listino_Excel";
            this.Txt_Listino_Excel.ReadOnly = true;
            this.Txt_Listino_Excel.Size = new System.Drawing.Size(667, 20);
            this.Txt_Listino_Excel.TabIndex = 7;
            // 
            // Chk_Listino_Excel
            // 
            this.Chk_Listino_Excel.Location = new System.Drawing.Point(12, 55);
            this.Chk_Listino_Excel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Listino_Excel.Name = "Chk_Listino_Excel";
            this.Chk_Listino_Excel.Size = new System.Drawing.Size(523, 17);
            this.Chk_Listino_Excel.TabIndex = 6;
            this.Chk_Listino_Excel.Text = "All\'apertura di Excel apre direttamente il listino di riferimento";
            this.Chk_Listino_Excel.CheckedChanged += new System.EventHandler(this.Chk_Listino_Excel_CheckedChanged);
            // 
            // Chk_Massimizza_Excel
            // 
            this.Chk_Massimizza_Excel.Location = new System.Drawing.Point(12, 32);
            this.Chk_Massimizza_Excel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Massimizza_Excel.Name = "Chk_Massimizza_Excel";
            this.Chk_Massimizza_Excel.Size = new System.Drawing.Size(523, 17);
            this.Chk_Massimizza_Excel.TabIndex = 5;
            this.Chk_Massimizza_Excel.Text = "Alla chiusura di Excel riporta il software BIM a schermo intero";
            // 
            // Chk_Separa_Excel
            // 
            this.Chk_Separa_Excel.AutoSize = true;
            this.Chk_Separa_Excel.Location = new System.Drawing.Point(12, 9);
            this.Chk_Separa_Excel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Separa_Excel.Name = "Chk_Separa_Excel";
            this.Chk_Separa_Excel.Size = new System.Drawing.Size(370, 17);
            this.Chk_Separa_Excel.TabIndex = 4;
            this.Chk_Separa_Excel.Text = "All\'apertura di Excel separa il prodotto BIM ed Excel al 50% dello schermo";
            // 
            // Word
            // 
            this.Word.BackColor = System.Drawing.SystemColors.Control;
            this.Word.Controls.Add(this.Btn_Listino_Word);
            this.Word.Controls.Add(this.Txt_Listino_Word);
            this.Word.Controls.Add(this.Chk_Listino_Word);
            this.Word.Controls.Add(this.Chk_Massimizza_Word);
            this.Word.Controls.Add(this.Chk_Separa_Word);
            this.Word.Location = new System.Drawing.Point(4, 22);
            this.Word.Name = "Word";
            this.Word.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Word.Size = new System.Drawing.Size(696, 132);
            this.Word.TabIndex = 1;
            this.Word.Text = "Word";
            // 
            // Btn_Listino_Word
            // 
            this.Btn_Listino_Word.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Listino_Word.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Listino_Word.Location = new System.Drawing.Point(648, 83);
            this.Btn_Listino_Word.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Listino_Word.Name = "Btn_Listino_Word";
            this.Btn_Listino_Word.Size = new System.Drawing.Size(31, 18);
            this.Btn_Listino_Word.TabIndex = 13;
            this.Btn_Listino_Word.Text = "···";
            this.Btn_Listino_Word.Click += new System.EventHandler(this.Btn_Listino_Word_Click);
            // 
            // Txt_Listino_Word
            // 
            this.Txt_Listino_Word.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Listino_Word.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Listino_Word.Location = new System.Drawing.Point(14, 82);
            this.Txt_Listino_Word.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_Listino_Word.Name = "Txt_Listino_Word";
            this.Txt_Listino_Word.ReadOnly = true;
            this.Txt_Listino_Word.Size = new System.Drawing.Size(667, 20);
            this.Txt_Listino_Word.TabIndex = 12;
            // 
            // Chk_Listino_Word
            // 
            this.Chk_Listino_Word.Location = new System.Drawing.Point(12, 55);
            this.Chk_Listino_Word.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Listino_Word.Name = "Chk_Listino_Word";
            this.Chk_Listino_Word.Size = new System.Drawing.Size(523, 17);
            this.Chk_Listino_Word.TabIndex = 11;
            this.Chk_Listino_Word.Text = "All\'apertura di Word apre direttamente il listino di riferimento";
            this.Chk_Listino_Word.CheckedChanged += new System.EventHandler(this.Chk_Listino_Word_CheckedChanged);
            // 
            // Chk_Massimizza_Word
            // 
            this.Chk_Massimizza_Word.Location = new System.Drawing.Point(12, 32);
            this.Chk_Massimizza_Word.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Massimizza_Word.Name = "Chk_Massimizza_Word";
            this.Chk_Massimizza_Word.Size = new System.Drawing.Size(523, 17);
            this.Chk_Massimizza_Word.TabIndex = 10;
            this.Chk_Massimizza_Word.Text = "Alla chiusura di Excel riporta il software BIM a schermo intero";
            // 
            // Chk_Separa_Word
            // 
            this.Chk_Separa_Word.AutoSize = true;
            this.Chk_Separa_Word.Location = new System.Drawing.Point(12, 9);
            this.Chk_Separa_Word.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Separa_Word.Name = "Chk_Separa_Word";
            this.Chk_Separa_Word.Size = new System.Drawing.Size(364, 17);
            this.Chk_Separa_Word.TabIndex = 9;
            this.Chk_Separa_Word.Text = "All\'apertura di Word separa il prodotto BIM e Word al 50% dello schermo";
            // 
            // PriMus
            // 
            this.PriMus.BackColor = System.Drawing.SystemColors.Control;
            this.PriMus.Controls.Add(this.Chk_PriMus_DCF);
            this.PriMus.Controls.Add(this.LblPrezzi);
            this.PriMus.Controls.Add(this.CmbPrezzi);
            this.PriMus.Controls.Add(this.ChkApriNelleAnteprime);
            this.PriMus.Controls.Add(this.ChkApriNeiComputi);
            this.PriMus.Controls.Add(this.Btn_Listino);
            this.PriMus.Controls.Add(this.Txt_Listino);
            this.PriMus.Controls.Add(this.Chk_Listino);
            this.PriMus.Controls.Add(this.Chk_Massimizza);
            this.PriMus.Controls.Add(this.Chk_Separa);
            this.PriMus.Controls.Add(this.ChkPriMusInPrimoPiano);
            this.PriMus.Location = new System.Drawing.Point(4, 22);
            this.PriMus.Name = "PriMus";
            this.PriMus.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.PriMus.Size = new System.Drawing.Size(696, 132);
            this.PriMus.TabIndex = 2;
            this.PriMus.Text = "PriMus";
            // 
            // LblPrezzi
            // 
            this.LblPrezzi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblPrezzi.AutoSize = true;
            this.LblPrezzi.Location = new System.Drawing.Point(488, 59);
            this.LblPrezzi.Name = "LblPrezzi";
            this.LblPrezzi.Size = new System.Drawing.Size(109, 13);
            this.LblPrezzi.TabIndex = 35;
            this.LblPrezzi.Text = "Prezzo (Drag && Drop):";
            this.LblPrezzi.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CmbPrezzi
            // 
            this.CmbPrezzi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CmbPrezzi.FormattingEnabled = true;
            this.CmbPrezzi.Items.AddRange(new object[] {
            "Prezzo 1",
            "Prezzo 2",
            "Prezzo 3",
            "Prezzo 4",
            "Prezzo 5"});
            this.CmbPrezzi.Location = new System.Drawing.Point(611, 56);
            this.CmbPrezzi.Name = "CmbPrezzi";
            this.CmbPrezzi.Size = new System.Drawing.Size(70, 21);
            this.CmbPrezzi.TabIndex = 19;
            this.CmbPrezzi.Text = "Prezzo 1";
            // 
            // Btn_Listino
            // 
            this.Btn_Listino.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Listino.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Listino.Location = new System.Drawing.Point(648, 83);
            this.Btn_Listino.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_Listino.Name = "Btn_Listino";
            this.Btn_Listino.Size = new System.Drawing.Size(31, 18);
            this.Btn_Listino.TabIndex = 21;
            this.Btn_Listino.Text = "···";
            this.Btn_Listino.Click += new System.EventHandler(this.Btn_Listino_Click);
            // 
            // Txt_Listino
            // 
            this.Txt_Listino.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Listino.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Listino.Location = new System.Drawing.Point(14, 82);
            this.Txt_Listino.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_Listino.Name = "Txt_Listino";
            this.Txt_Listino.ReadOnly = true;
            this.Txt_Listino.Size = new System.Drawing.Size(667, 20);
            this.Txt_Listino.TabIndex = 20;
            // 
            // Chk_Listino
            // 
            this.Chk_Listino.Location = new System.Drawing.Point(12, 55);
            this.Chk_Listino.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Listino.Name = "Chk_Listino";
            this.Chk_Listino.Size = new System.Drawing.Size(523, 17);
            this.Chk_Listino.TabIndex = 16;
            this.Chk_Listino.Text = "All\'apertura del software di computo apre direttamente il listino/computo di rife" +
    "rimento";
            this.Chk_Listino.CheckedChanged += new System.EventHandler(this.Chk_Listino_CheckedChanged);
            // 
            // Chk_Massimizza
            // 
            this.Chk_Massimizza.Location = new System.Drawing.Point(12, 32);
            this.Chk_Massimizza.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Massimizza.Name = "Chk_Massimizza";
            this.Chk_Massimizza.Size = new System.Drawing.Size(523, 17);
            this.Chk_Massimizza.TabIndex = 15;
            this.Chk_Massimizza.Text = "Alla chiusura del software di computo riporta il software BIM a schermo intero";
            // 
            // Chk_Separa
            // 
            this.Chk_Separa.AutoSize = true;
            this.Chk_Separa.Location = new System.Drawing.Point(12, 9);
            this.Chk_Separa.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Separa.Name = "Chk_Separa";
            this.Chk_Separa.Size = new System.Drawing.Size(513, 17);
            this.Chk_Separa.TabIndex = 14;
            this.Chk_Separa.Text = "All\'apertura del prodotto di computo separa il prodotto BIM e il prodotto di comp" +
    "uto al 50% dello schermo";
            // 
            // Etichette
            // 
            this.Etichette.BackColor = System.Drawing.SystemColors.Control;
            this.Etichette.Controls.Add(this.ChkEtichetteMateriali);
            this.Etichette.Controls.Add(this.ChkEtichetteTipi);
            this.Etichette.Location = new System.Drawing.Point(4, 22);
            this.Etichette.Name = "Etichette";
            this.Etichette.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Etichette.Size = new System.Drawing.Size(696, 132);
            this.Etichette.TabIndex = 3;
            this.Etichette.Text = "Etichette";
            // 
            // Detrazioni
            // 
            this.Detrazioni.BackColor = System.Drawing.SystemColors.Control;
            this.Detrazioni.Controls.Add(this.TxtDetrazioniMurature);
            this.Detrazioni.Controls.Add(this.LblDetrazioniMurature);
            this.Detrazioni.Controls.Add(this.ChkDetrazioniMurature);
            this.Detrazioni.Controls.Add(this.TxtDetrazioniFinestre);
            this.Detrazioni.Controls.Add(this.LblDetrazioniFineste);
            this.Detrazioni.Controls.Add(this.ChkDetrazioniFinestre);
            this.Detrazioni.Location = new System.Drawing.Point(4, 22);
            this.Detrazioni.Name = "Detrazioni";
            this.Detrazioni.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Detrazioni.Size = new System.Drawing.Size(696, 132);
            this.Detrazioni.TabIndex = 4;
            this.Detrazioni.Text = "Detrazioni";
            // 
            // LblDetrazioniMurature
            // 
            this.LblDetrazioniMurature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblDetrazioniMurature.Enabled = false;
            this.LblDetrazioniMurature.Location = new System.Drawing.Point(12, 96);
            this.LblDetrazioniMurature.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblDetrazioniMurature.Name = "LblDetrazioniMurature";
            this.LblDetrazioniMurature.Size = new System.Drawing.Size(558, 21);
            this.LblDetrazioniMurature.TabIndex = 34;
            this.LblDetrazioniMurature.Text = "Metri quadrati minimi di superficie delle murature da considerare nelle detrazion" +
    "i (a partire da m2) :";
            this.LblDetrazioniMurature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Backup
            // 
            this.Backup.BackColor = System.Drawing.SystemColors.Control;
            this.Backup.Controls.Add(this.Chk_AvvisaBackupEseguito);
            this.Backup.Controls.Add(this.Lbl_Numero_Backup);
            this.Backup.Controls.Add(this.Cmb_Qta_Backup);
            this.Backup.Controls.Add(this.Chk_Salvataggi);
            this.Backup.Controls.Add(this.Lbl_Intervallo_Backup);
            this.Backup.Controls.Add(this.Cmb_Qta_Salvataggi);
            this.Backup.Controls.Add(this.Lbl_Salvataggi_02);
            this.Backup.Controls.Add(this.Lbl_Salvataggi_01);
            this.Backup.Location = new System.Drawing.Point(4, 22);
            this.Backup.Name = "Backup";
            this.Backup.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Backup.Size = new System.Drawing.Size(696, 132);
            this.Backup.TabIndex = 5;
            this.Backup.Text = "Backup file rrf";
            // 
            // Chk_AvvisaBackupEseguito
            // 
            this.Chk_AvvisaBackupEseguito.Checked = true;
            this.Chk_AvvisaBackupEseguito.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_AvvisaBackupEseguito.Location = new System.Drawing.Point(20, 78);
            this.Chk_AvvisaBackupEseguito.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_AvvisaBackupEseguito.Name = "Chk_AvvisaBackupEseguito";
            this.Chk_AvvisaBackupEseguito.Size = new System.Drawing.Size(450, 18);
            this.Chk_AvvisaBackupEseguito.TabIndex = 23;
            this.Chk_AvvisaBackupEseguito.Text = "Avvisa l\'operatore a backup regolarmente eseguito";
            // 
            // Lbl_Numero_Backup
            // 
            this.Lbl_Numero_Backup.AutoSize = true;
            this.Lbl_Numero_Backup.Location = new System.Drawing.Point(442, 103);
            this.Lbl_Numero_Backup.Name = "Lbl_Numero_Backup";
            this.Lbl_Numero_Backup.Size = new System.Drawing.Size(161, 13);
            this.Lbl_Numero_Backup.TabIndex = 39;
            this.Lbl_Numero_Backup.Text = "Numero coronologico di backup:";
            // 
            // Chk_Salvataggi
            // 
            this.Chk_Salvataggi.Checked = true;
            this.Chk_Salvataggi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Salvataggi.Location = new System.Drawing.Point(20, 56);
            this.Chk_Salvataggi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Chk_Salvataggi.Name = "Chk_Salvataggi";
            this.Chk_Salvataggi.Size = new System.Drawing.Size(475, 18);
            this.Chk_Salvataggi.TabIndex = 22;
            this.Chk_Salvataggi.Text = "Attiva backup automatici dei file rrf (scelta e configurazione consigliata)";
            this.Chk_Salvataggi.CheckedChanged += new System.EventHandler(this.Chk_Salvataggi_CheckedChanged);
            // 
            // Lbl_Intervallo_Backup
            // 
            this.Lbl_Intervallo_Backup.AutoSize = true;
            this.Lbl_Intervallo_Backup.Location = new System.Drawing.Point(30, 104);
            this.Lbl_Intervallo_Backup.Name = "Lbl_Intervallo_Backup";
            this.Lbl_Intervallo_Backup.Size = new System.Drawing.Size(289, 13);
            this.Lbl_Intervallo_Backup.TabIndex = 36;
            this.Lbl_Intervallo_Backup.Text = "Intervallo salvatagi (dialogo misurazioni) tra ciascun backup:";
            // 
            // Lbl_Salvataggi_02
            // 
            this.Lbl_Salvataggi_02.AutoSize = true;
            this.Lbl_Salvataggi_02.Location = new System.Drawing.Point(20, 30);
            this.Lbl_Salvataggi_02.Name = "Lbl_Salvataggi_02";
            this.Lbl_Salvataggi_02.Size = new System.Drawing.Size(579, 13);
            this.Lbl_Salvataggi_02.TabIndex = 1;
            this.Lbl_Salvataggi_02.Text = "e di default essi hanno lo stesso percorso e nome del progetto (configurazione e " +
    "percorso eventualmente personalizzabile)";
            this.Lbl_Salvataggi_02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Salvataggi_01
            // 
            this.Lbl_Salvataggi_01.AutoSize = true;
            this.Lbl_Salvataggi_01.Location = new System.Drawing.Point(20, 9);
            this.Lbl_Salvataggi_01.Name = "Lbl_Salvataggi_01";
            this.Lbl_Salvataggi_01.Size = new System.Drawing.Size(634, 13);
            this.Lbl_Salvataggi_01.TabIndex = 0;
            this.Lbl_Salvataggi_01.Text = "Questa applicazione archivia tutti i criteri di computazione configurati in file " +
    "aventi estensione RRF quindi trattasi di file molto importanti";
            this.Lbl_Salvataggi_01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SoftwareUpdate
            // 
            this.SoftwareUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.SoftwareUpdate.Controls.Add(this.LblInfoUpdate);
            this.SoftwareUpdate.Controls.Add(this.ChkSoftwareUpdate);
            this.SoftwareUpdate.Location = new System.Drawing.Point(4, 22);
            this.SoftwareUpdate.Name = "SoftwareUpdate";
            this.SoftwareUpdate.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.SoftwareUpdate.Size = new System.Drawing.Size(696, 132);
            this.SoftwareUpdate.TabIndex = 6;
            this.SoftwareUpdate.Text = "Software Update";
            // 
            // LblInfoUpdate
            // 
            this.LblInfoUpdate.AutoEllipsis = true;
            this.LblInfoUpdate.Location = new System.Drawing.Point(18, 28);
            this.LblInfoUpdate.Name = "LblInfoUpdate";
            this.LblInfoUpdate.Size = new System.Drawing.Size(664, 98);
            this.LblInfoUpdate.TabIndex = 20;
            this.LblInfoUpdate.Text = resources.GetString("LblInfoUpdate.Text");
            this.LblInfoUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // IFC
            // 
            this.IFC.BackColor = System.Drawing.SystemColors.Control;
            this.IFC.Controls.Add(this.Btn_Rileva);
            this.IFC.Controls.Add(this.Lbl_IFC_04);
            this.IFC.Controls.Add(this.Btn_IFC_Default);
            this.IFC.Controls.Add(this.Txt_Ifc);
            this.IFC.Controls.Add(this.Lbl_IFC_03);
            this.IFC.Controls.Add(this.Lbl_IFC_02);
            this.IFC.Controls.Add(this.Lbl_IFC_01);
            this.IFC.Location = new System.Drawing.Point(4, 22);
            this.IFC.Name = "IFC";
            this.IFC.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.IFC.Size = new System.Drawing.Size(696, 132);
            this.IFC.TabIndex = 7;
            this.IFC.Text = "IFC";
            // 
            // Lbl_IFC_04
            // 
            this.Lbl_IFC_04.AutoSize = true;
            this.Lbl_IFC_04.Location = new System.Drawing.Point(21, 55);
            this.Lbl_IFC_04.Name = "Lbl_IFC_04";
            this.Lbl_IFC_04.Size = new System.Drawing.Size(332, 13);
            this.Lbl_IFC_04.TabIndex = 33;
            this.Lbl_IFC_04.Text = "           Nel confronto non saranno confrontate minuscole e maiuscole";
            this.Lbl_IFC_04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_IFC_03
            // 
            this.Lbl_IFC_03.AutoSize = true;
            this.Lbl_IFC_03.Location = new System.Drawing.Point(20, 76);
            this.Lbl_IFC_03.Name = "Lbl_IFC_03";
            this.Lbl_IFC_03.Size = new System.Drawing.Size(395, 13);
            this.Lbl_IFC_03.TabIndex = 3;
            this.Lbl_IFC_03.Text = "Digitare il nome del parametro facendo attenzione e accertandosi che sia corretto" +
    ": ";
            this.Lbl_IFC_03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_IFC_02
            // 
            this.Lbl_IFC_02.AutoSize = true;
            this.Lbl_IFC_02.Location = new System.Drawing.Point(20, 33);
            this.Lbl_IFC_02.Name = "Lbl_IFC_02";
            this.Lbl_IFC_02.Size = new System.Drawing.Size(386, 13);
            this.Lbl_IFC_02.TabIndex = 2;
            this.Lbl_IFC_02.Text = "NOTE: Il valore configurato sarà archivato e associato al progeto Revit corrente.";
            this.Lbl_IFC_02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_IFC_01
            // 
            this.Lbl_IFC_01.AutoSize = true;
            this.Lbl_IFC_01.Location = new System.Drawing.Point(20, 9);
            this.Lbl_IFC_01.Name = "Lbl_IFC_01";
            this.Lbl_IFC_01.Size = new System.Drawing.Size(617, 13);
            this.Lbl_IFC_01.TabIndex = 1;
            this.Lbl_IFC_01.Text = "Questo parametro rappresenta il \'Pset di riferimento\' per ricostruire l\'associazi" +
    "one \'Categoria\' e \'Tipo\' archiviato nel file IFC importato";
            this.Lbl_IFC_01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PrimoPiano
            // 
            this.PrimoPiano.BackColor = System.Drawing.SystemColors.Control;
            this.PrimoPiano.Controls.Add(this.ChkPrimoPiano);
            this.PrimoPiano.Location = new System.Drawing.Point(4, 22);
            this.PrimoPiano.Name = "PrimoPiano";
            this.PrimoPiano.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.PrimoPiano.Size = new System.Drawing.Size(696, 132);
            this.PrimoPiano.TabIndex = 8;
            this.PrimoPiano.Text = "Primo Piano";
            // 
            // MagiCAD
            // 
            this.MagiCAD.BackColor = System.Drawing.SystemColors.Control;
            this.MagiCAD.Controls.Add(this.Chk_MagiCAD);
            this.MagiCAD.Controls.Add(this.Tab_MagiCAD_TipoPar);
            this.MagiCAD.Location = new System.Drawing.Point(4, 22);
            this.MagiCAD.Name = "MagiCAD";
            this.MagiCAD.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MagiCAD.Size = new System.Drawing.Size(696, 132);
            this.MagiCAD.TabIndex = 9;
            this.MagiCAD.Text = "MagiCAD";
            // 
            // Tab_MagiCAD_TipoPar
            // 
            this.Tab_MagiCAD_TipoPar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tab_MagiCAD_TipoPar.Controls.Add(this.Istanza);
            this.Tab_MagiCAD_TipoPar.Controls.Add(this.Tipo);
            this.Tab_MagiCAD_TipoPar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tab_MagiCAD_TipoPar.Location = new System.Drawing.Point(-1, 5);
            this.Tab_MagiCAD_TipoPar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Tab_MagiCAD_TipoPar.Multiline = true;
            this.Tab_MagiCAD_TipoPar.Name = "Tab_MagiCAD_TipoPar";
            this.Tab_MagiCAD_TipoPar.Padding = new System.Drawing.Point(0, 0);
            this.Tab_MagiCAD_TipoPar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Tab_MagiCAD_TipoPar.SelectedIndex = 0;
            this.Tab_MagiCAD_TipoPar.Size = new System.Drawing.Size(699, 131);
            this.Tab_MagiCAD_TipoPar.TabIndex = 201;
            // 
            // Blocchi
            // 
            this.Blocchi.BackColor = System.Drawing.SystemColors.Control;
            this.Blocchi.Controls.Add(this.label2);
            this.Blocchi.Controls.Add(this.Rb_Blocchi_Nome_Layer);
            this.Blocchi.Controls.Add(this.Rb_Blocchi_Layer_Nome);
            this.Blocchi.Controls.Add(this.Rb_Blocchi_Nome);
            this.Blocchi.Controls.Add(this.Rb_Blocchi_Layer);
            this.Blocchi.Controls.Add(this.label1);
            this.Blocchi.Location = new System.Drawing.Point(4, 22);
            this.Blocchi.Name = "Blocchi";
            this.Blocchi.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Blocchi.Size = new System.Drawing.Size(696, 132);
            this.Blocchi.TabIndex = 10;
            this.Blocchi.Text = "Blocchi";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(536, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "NOTA: I blocchi inizialmente identificati con un criterio poi modificato successi" +
    "vamente non sarano più identificati";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(642, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Questa scheda consente la configurazione dei criteri utilizzati dal software per" +
    " distinguere i \"Blocchi\" (comparandoli alle \"Famiglie BIM\")";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblOrdinamento
            // 
            this.LblOrdinamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblOrdinamento.AutoSize = true;
            this.LblOrdinamento.Location = new System.Drawing.Point(375, 181);
            this.LblOrdinamento.Name = "LblOrdinamento";
            this.LblOrdinamento.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LblOrdinamento.Size = new System.Drawing.Size(159, 13);
            this.LblOrdinamento.TabIndex = 34;
            this.LblOrdinamento.Text = "Ordine griglia dialogo misurazioni";
            this.LblOrdinamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LblValuta
            // 
            this.LblValuta.AutoSize = true;
            this.LblValuta.Location = new System.Drawing.Point(12, 210);
            this.LblValuta.Name = "LblValuta";
            this.LblValuta.Size = new System.Drawing.Size(40, 13);
            this.LblValuta.TabIndex = 35;
            this.LblValuta.Text = "Valuta:";
            this.LblValuta.Visible = false;
            // 
            // Form_Preferenze
            // 
            this.AcceptButton = this.Btn_Salva;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(724, 341);
            this.Controls.Add(this.CmbValuta);
            this.Controls.Add(this.Btn_Utility_RRF);
            this.Controls.Add(this.TxtValuta);
            this.Controls.Add(this.LblValuta);
            this.Controls.Add(this.LblOrdinamento);
            this.Controls.Add(this.CmbOrdinamento);
            this.Controls.Add(this.Btn_Upg_Ep);
            this.Controls.Add(this.Tabulazione);
            this.Controls.Add(this.Btn_Colori);
            this.Controls.Add(this.Btn_Cambio_Lingua);
            this.Controls.Add(this.Btn_Associazioni_File);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.Btn_Salva);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.Txt_Decimali);
            this.Controls.Add(this.Lbl_Decimali);
            this.Controls.Add(this.Chk_Riepilogo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(3540, 380);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(740, 380);
            this.Name = "Form_Preferenze";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Preferenze ed opzioni";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Preferenze_FormClosing);
            this.Load += new System.EventHandler(this.Form_Preferenze_Load);
            this.Istanza.ResumeLayout(false);
            this.Istanza.PerformLayout();
            this.Tipo.ResumeLayout(false);
            this.Tipo.PerformLayout();
            this.Tabulazione.ResumeLayout(false);
            this.Excel.ResumeLayout(false);
            this.Excel.PerformLayout();
            this.Word.ResumeLayout(false);
            this.Word.PerformLayout();
            this.PriMus.ResumeLayout(false);
            this.PriMus.PerformLayout();
            this.Etichette.ResumeLayout(false);
            this.Etichette.PerformLayout();
            this.Detrazioni.ResumeLayout(false);
            this.Detrazioni.PerformLayout();
            this.Backup.ResumeLayout(false);
            this.Backup.PerformLayout();
            this.SoftwareUpdate.ResumeLayout(false);
            this.SoftwareUpdate.PerformLayout();
            this.IFC.ResumeLayout(false);
            this.IFC.PerformLayout();
            this.PrimoPiano.ResumeLayout(false);
            this.PrimoPiano.PerformLayout();
            this.MagiCAD.ResumeLayout(false);
            this.MagiCAD.PerformLayout();
            this.Tab_MagiCAD_TipoPar.ResumeLayout(false);
            this.Blocchi.ResumeLayout(false);
            this.Blocchi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
