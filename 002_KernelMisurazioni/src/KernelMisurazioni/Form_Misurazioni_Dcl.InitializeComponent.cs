/*
 * Creates, lays out and wires the measurement form's controls and event handlers.
 */
using System.Windows.Forms;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label2 = new System.Windows.Forms.Label();
            this.lblTipoEntita = new System.Windows.Forms.Label();
            this.CmbTipoEntita = new System.Windows.Forms.ComboBox();
            this.LblContenitoreCombo = new System.Windows.Forms.Label();
            this.lblSpecificaEntita = new System.Windows.Forms.Label();
            this.Lbl_Internazionale = new System.Windows.Forms.Label();
            this.lblSpecificaEntita_Nascosta = new System.Windows.Forms.Label();
            this.Lbl_Evidenzia = new System.Windows.Forms.Label();
            this.TgBtnGriglia = new System.Windows.Forms.Button();
            this.TgBtnFiltro = new System.Windows.Forms.CheckBox();
            this.LblStampa = new System.Windows.Forms.Label();
            this.BtnComputiInCloud = new System.Windows.Forms.Button();
            this.BtnMagiCAD = new System.Windows.Forms.Button();
            this.BtnEsciInvisibile = new System.Windows.Forms.Button();
            this.BtnIngrandisci = new System.Windows.Forms.Button();
            this.TxtLink = new System.Windows.Forms.TextBox();
            this.GridFormule = new System.Windows.Forms.DataGridView();
            this.LblInfoGriglia = new System.Windows.Forms.Label();
            this.GruppoPrincipale = new System.Windows.Forms.GroupBox();
            this.lblNomeFrm = new System.Windows.Forms.Label();
            this.TxNomeFrm = new System.Windows.Forms.TextBox();
            this.lblNoteFrm = new System.Windows.Forms.Label();
            this.TxNoteFrm = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxNote = new System.Windows.Forms.Label();
            this.LblVocElPrezzi = new System.Windows.Forms.Label();
            this.lblTariffa = new System.Windows.Forms.Label();
            this.TxTariffa = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxTariffa = new System.Windows.Forms.Label();
            this.BtnDei = new System.Windows.Forms.PictureBox();
            this.LblUnMis = new System.Windows.Forms.Label();
            this.TxUnMis = new System.Windows.Forms.ComboBox();
            this.LblPrezzo = new System.Windows.Forms.Label();
            this.TxPrezzo = new System.Windows.Forms.TextBox();
            this.BtnRidimensiona = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.TabDescrizioni = new System.Windows.Forms.TabControl();
            this.Sintetica = new System.Windows.Forms.TabPage();
            this.Breve = new System.Windows.Forms.TabPage();
            this.Estesa = new System.Windows.Forms.TabPage();
            this.TxDescSintetica = new System.Windows.Forms.TextBox();
            this.TxDescBreve = new System.Windows.Forms.TextBox();
            this.TxDescEstesa = new System.Windows.Forms.TextBox();
            this.BtnSalva = new System.Windows.Forms.Button();
            this.BtnAnnulla = new System.Windows.Forms.Button();
            this.LblRigoMis = new System.Windows.Forms.Label();
            this.LblIntestazione = new System.Windows.Forms.Label();
            this.TxIntestazione = new System.Windows.Forms.TextBox();
            this.BtnIngrandisciIntestazione = new System.Windows.Forms.Button();
            this.Lbl_Param_TxIntestazione = new System.Windows.Forms.Label();
            this.lblDescrizione = new System.Windows.Forms.Label();
            this.TxDescrizione = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxDescrizione = new System.Windows.Forms.Label();
            this.lblParUg = new System.Windows.Forms.Label();
            this.TxParUg = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxParUg = new System.Windows.Forms.Label();
            this.lblLunghezza = new System.Windows.Forms.Label();
            this.TxLunghezza = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxLunghezza = new System.Windows.Forms.Label();
            this.lblLarghezza = new System.Windows.Forms.Label();
            this.TxLarghezza = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxLarghezza = new System.Windows.Forms.Label();
            this.lblHPeso = new System.Windows.Forms.Label();
            this.TxHPeso = new System.Windows.Forms.TextBox();
            this.Lbl_Param_TxHPeso = new System.Windows.Forms.Label();
            this.TxCondizioni = new System.Windows.Forms.TextBox();
            this.CmbSegno = new System.Windows.Forms.ComboBox();
            this.CmbMultirigo = new System.Windows.Forms.ComboBox();
            this.ChkDetrazione_Strato = new System.Windows.Forms.CheckBox();
            this.BtnDetrazione = new System.Windows.Forms.Button();
            this.Lbl_MEP = new System.Windows.Forms.Label();
            this.LblStratificazione = new System.Windows.Forms.Label();
            this.LblAnteprima = new System.Windows.Forms.Label();
            this.lblVariabili = new System.Windows.Forms.Label();
            this.lblPiu = new System.Windows.Forms.Label();
            this.lblMeno = new System.Windows.Forms.Label();
            this.lblPer = new System.Windows.Forms.Label();
            this.lblDiviso = new System.Windows.Forms.Label();
            this.lblPotenza = new System.Windows.Forms.Label();
            this.lblParTonde = new System.Windows.Forms.Label();
            this.lblParQuarde = new System.Windows.Forms.Label();
            this.LblApplicaAFase = new System.Windows.Forms.Label();
            this.rbCostruzioni = new System.Windows.Forms.RadioButton();
            this.rbDemolizioni = new System.Windows.Forms.RadioButton();
            this.LblSuperCategorie = new System.Windows.Forms.Label();
            this.CmbSuperCategorie = new System.Windows.Forms.ComboBox();
            this.Lbl_SuperCategorie = new System.Windows.Forms.Label();
            this.LblCategorie = new System.Windows.Forms.Label();
            this.CmbCategorie = new System.Windows.Forms.ComboBox();
            this.Lbl_Categorie = new System.Windows.Forms.Label();
            this.LblSubCategorie = new System.Windows.Forms.Label();
            this.CmbSubCategorie = new System.Windows.Forms.ComboBox();
            this.Lbl_SubCategorie = new System.Windows.Forms.Label();
            this.lblWBS = new System.Windows.Forms.Label();
            this.txWBS = new System.Windows.Forms.TextBox();
            this.Lbl_Param_WBS = new System.Windows.Forms.Label();
            this.btnWBS = new System.Windows.Forms.Button();
            this.BtnGestioneWBS = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MenuGridStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuVarStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ApriFile = new System.Windows.Forms.OpenFileDialog();
            this.GruppoPrincipale.SuspendLayout();
            this.TabDescrizioni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridFormule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnDei)).BeginInit();
            this.SuspendLayout();
            //
            // Label2
            //
            this.Label2.Name = "Label2";
            this.Label2.Location = new System.Drawing.Point(8, 10);
            this.Label2.Size = new System.Drawing.Size(300, 18);
            this.Label2.Text = "Misurazioni";
            //
            // lblTipoEntita
            //
            this.lblTipoEntita.Name = "lblTipoEntita";
            this.lblTipoEntita.Location = new System.Drawing.Point(316, 10);
            this.lblTipoEntita.Size = new System.Drawing.Size(84, 18);
            this.lblTipoEntita.Text = "Tipo entità:";
            //
            // CmbTipoEntita
            //
            this.CmbTipoEntita.Name = "CmbTipoEntita";
            this.CmbTipoEntita.Location = new System.Drawing.Point(404, 7);
            this.CmbTipoEntita.Size = new System.Drawing.Size(250, 21);
            this.CmbTipoEntita.TabIndex = 0;
            this.CmbTipoEntita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbTipoEntita.SelectedIndexChanged += new System.EventHandler(this.CmbTipoEntita_SelectedIndexChanged);
            this.CmbTipoEntita.TextChanged += new System.EventHandler(this.CmbTipoEntita_TextChanged);
            //
            // LblContenitoreCombo
            //
            this.LblContenitoreCombo.Name = "LblContenitoreCombo";
            this.LblContenitoreCombo.Location = new System.Drawing.Point(400, 4);
            this.LblContenitoreCombo.Size = new System.Drawing.Size(258, 28);
            this.LblContenitoreCombo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            //
            // lblSpecificaEntita
            //
            this.lblSpecificaEntita.Name = "lblSpecificaEntita";
            this.lblSpecificaEntita.Location = new System.Drawing.Point(664, 10);
            this.lblSpecificaEntita.Size = new System.Drawing.Size(240, 18);
            this.lblSpecificaEntita.TextChanged += new System.EventHandler(this.lblSpecificaEntita_TextChanged);
            //
            // Lbl_Internazionale
            //
            this.Lbl_Internazionale.Name = "Lbl_Internazionale";
            this.Lbl_Internazionale.Location = new System.Drawing.Point(664, 10);
            this.Lbl_Internazionale.Size = new System.Drawing.Size(240, 18);
            this.Lbl_Internazionale.Visible = false;
            //
            // lblSpecificaEntita_Nascosta
            //
            this.lblSpecificaEntita_Nascosta.Name = "lblSpecificaEntita_Nascosta";
            this.lblSpecificaEntita_Nascosta.Location = new System.Drawing.Point(664, 10);
            this.lblSpecificaEntita_Nascosta.Size = new System.Drawing.Size(240, 18);
            this.lblSpecificaEntita_Nascosta.Visible = false;
            //
            // Lbl_Evidenzia
            //
            this.Lbl_Evidenzia.Name = "Lbl_Evidenzia";
            this.Lbl_Evidenzia.Location = new System.Drawing.Point(910, 10);
            this.Lbl_Evidenzia.Size = new System.Drawing.Size(82, 18);
            this.Lbl_Evidenzia.Text = "Evidenzia";
            this.Lbl_Evidenzia.Visible = false;
            this.Lbl_Evidenzia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Lbl_Evidenzia.Click += new System.EventHandler(this.Lbl_Evidenzia_Click);
            //
            // TgBtnGriglia
            //
            this.TgBtnGriglia.Name = "TgBtnGriglia";
            this.TgBtnGriglia.Location = new System.Drawing.Point(8, 36);
            this.TgBtnGriglia.Size = new System.Drawing.Size(90, 24);
            this.TgBtnGriglia.Text = "Menu";
            this.TgBtnGriglia.TabIndex = 1;
            this.TgBtnGriglia.Click += new System.EventHandler(this.TgBtnGriglia_Click);
            //
            // TgBtnFiltro
            //
            this.TgBtnFiltro.Name = "TgBtnFiltro";
            this.TgBtnFiltro.Location = new System.Drawing.Point(104, 36);
            this.TgBtnFiltro.Size = new System.Drawing.Size(90, 24);
            this.TgBtnFiltro.Text = "Filtro";
            this.TgBtnFiltro.TabIndex = 2;
            this.TgBtnFiltro.Appearance = System.Windows.Forms.Appearance.Button;
            this.TgBtnFiltro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TgBtnFiltro.CheckedChanged += new System.EventHandler(this.TgBtnFiltro_CheckedChanged);
            //
            // LblStampa
            //
            this.LblStampa.Name = "LblStampa";
            this.LblStampa.Location = new System.Drawing.Point(200, 40);
            this.LblStampa.Size = new System.Drawing.Size(60, 18);
            this.LblStampa.Text = "Stampa";
            this.LblStampa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblStampa.Click += new System.EventHandler(this.LblStampa_Click);
            //
            // BtnComputiInCloud
            //
            this.BtnComputiInCloud.Name = "BtnComputiInCloud";
            this.BtnComputiInCloud.Location = new System.Drawing.Point(266, 36);
            this.BtnComputiInCloud.Size = new System.Drawing.Size(120, 24);
            this.BtnComputiInCloud.Text = "Computi in cloud";
            this.BtnComputiInCloud.TabIndex = 3;
            this.BtnComputiInCloud.Click += new System.EventHandler(this.BtnComputiInCloud_Click);
            //
            // BtnMagiCAD
            //
            this.BtnMagiCAD.Name = "BtnMagiCAD";
            this.BtnMagiCAD.Location = new System.Drawing.Point(392, 36);
            this.BtnMagiCAD.Size = new System.Drawing.Size(90, 24);
            this.BtnMagiCAD.Text = "MagiCAD";
            this.BtnMagiCAD.TabIndex = 4;
            this.BtnMagiCAD.Click += new System.EventHandler(this.BtnMagiCAD_Click);
            //
            // BtnEsciInvisibile
            //
            this.BtnEsciInvisibile.Name = "BtnEsciInvisibile";
            this.BtnEsciInvisibile.Location = new System.Drawing.Point(0, 0);
            this.BtnEsciInvisibile.Size = new System.Drawing.Size(1, 1);
            this.BtnEsciInvisibile.TabIndex = 5;
            this.BtnEsciInvisibile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnEsciInvisibile.TabStop = false;
            //
            // BtnIngrandisci
            //
            this.BtnIngrandisci.Name = "BtnIngrandisci";
            this.BtnIngrandisci.Location = new System.Drawing.Point(962, 36);
            this.BtnIngrandisci.Size = new System.Drawing.Size(30, 24);
            this.BtnIngrandisci.Text = "I";
            this.BtnIngrandisci.TabIndex = 6;
            this.BtnIngrandisci.Click += new System.EventHandler(this.BtnIngrandisci_Click);
            //
            // TxtLink
            //
            this.TxtLink.Name = "TxtLink";
            this.TxtLink.Location = new System.Drawing.Point(0, 0);
            this.TxtLink.Size = new System.Drawing.Size(1, 1);
            this.TxtLink.TabIndex = 7;
            this.TxtLink.Visible = false;
            this.TxtLink.TabStop = false;
            this.TxtLink.TextChanged += new System.EventHandler(this.TxtLink_TextChanged);
            //
            // GridFormule
            //
            this.GridFormule.Name = "GridFormule";
            this.GridFormule.Location = new System.Drawing.Point(8, 66);
            this.GridFormule.Size = new System.Drawing.Size(984, 220);
            this.GridFormule.TabIndex = 8;
            this.GridFormule.AllowDrop = true;
            this.GridFormule.AllowUserToAddRows = false;
            this.GridFormule.AllowUserToDeleteRows = false;
            this.GridFormule.RowHeadersVisible = false;
            this.GridFormule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridFormule.MultiSelect = false;
            this.GridFormule.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridFormule_CellEnter);
            this.GridFormule.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridFormule_CellValidated);
            this.GridFormule.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridFormule_ColumnHeaderMouseClick);
            this.GridFormule.DoubleClick += new System.EventHandler(this.GridFormule_DoubleClick);
            this.GridFormule.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridFormule_DragDrop);
            this.GridFormule.DragEnter += new System.Windows.Forms.DragEventHandler(this.GridFormule_DragEnter);
            this.GridFormule.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridFormule_KeyDown);
            this.GridFormule.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridFormule_MouseDown);
            this.GridFormule.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridFormule_RowValidated);
            this.GridFormule.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.GridFormule_RowsAdded);
            this.GridFormule.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.GridFormule_RowsRemoved);
            this.GridFormule.SizeChanged += new System.EventHandler(this.GridFormule_SizeChanged);
            //
            // LblInfoGriglia
            //
            this.LblInfoGriglia.Name = "LblInfoGriglia";
            this.LblInfoGriglia.Location = new System.Drawing.Point(10, 90);
            this.LblInfoGriglia.Size = new System.Drawing.Size(600, 18);
            //
            // GruppoPrincipale
            //
            this.GruppoPrincipale.Name = "GruppoPrincipale";
            this.GruppoPrincipale.Location = new System.Drawing.Point(8, 292);
            this.GruppoPrincipale.Size = new System.Drawing.Size(984, 420);
            this.GruppoPrincipale.Text = "MISURAZIONE";
            //
            // lblNomeFrm
            //
            this.lblNomeFrm.Name = "lblNomeFrm";
            this.lblNomeFrm.Location = new System.Drawing.Point(10, 22);
            this.lblNomeFrm.Size = new System.Drawing.Size(88, 18);
            this.lblNomeFrm.Text = "Nome:";
            //
            // TxNomeFrm
            //
            this.TxNomeFrm.Name = "TxNomeFrm";
            this.TxNomeFrm.Location = new System.Drawing.Point(100, 20);
            this.TxNomeFrm.Size = new System.Drawing.Size(300, 20);
            this.TxNomeFrm.TabIndex = 9;
            this.TxNomeFrm.TextChanged += new System.EventHandler(this.TxNomeFrm_TextChanged);
            //
            // lblNoteFrm
            //
            this.lblNoteFrm.Name = "lblNoteFrm";
            this.lblNoteFrm.Location = new System.Drawing.Point(410, 22);
            this.lblNoteFrm.Size = new System.Drawing.Size(56, 18);
            this.lblNoteFrm.Text = "Note:";
            //
            // TxNoteFrm
            //
            this.TxNoteFrm.Name = "TxNoteFrm";
            this.TxNoteFrm.Location = new System.Drawing.Point(470, 20);
            this.TxNoteFrm.Size = new System.Drawing.Size(300, 20);
            this.TxNoteFrm.TabIndex = 10;
            this.TxNoteFrm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxNoteFrm_MouseDown);
            //
            // Lbl_Param_TxNote
            //
            this.Lbl_Param_TxNote.Name = "Lbl_Param_TxNote";
            this.Lbl_Param_TxNote.Location = new System.Drawing.Point(774, 22);
            this.Lbl_Param_TxNote.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxNote.Text = "P";
            this.Lbl_Param_TxNote.Click += new System.EventHandler(this.Lbl_Param_TxNote_Click);
            //
            // LblVocElPrezzi
            //
            this.LblVocElPrezzi.Name = "LblVocElPrezzi";
            this.LblVocElPrezzi.Location = new System.Drawing.Point(10, 48);
            this.LblVocElPrezzi.Size = new System.Drawing.Size(250, 18);
            this.LblVocElPrezzi.Text = "Voce di elenco prezzi";
            //
            // lblTariffa
            //
            this.lblTariffa.Name = "lblTariffa";
            this.lblTariffa.Location = new System.Drawing.Point(10, 72);
            this.lblTariffa.Size = new System.Drawing.Size(88, 18);
            this.lblTariffa.Text = "Tariffa:";
            //
            // TxTariffa
            //
            this.TxTariffa.Name = "TxTariffa";
            this.TxTariffa.Location = new System.Drawing.Point(100, 70);
            this.TxTariffa.Size = new System.Drawing.Size(150, 20);
            this.TxTariffa.TabIndex = 11;
            this.TxTariffa.Leave += new System.EventHandler(this.TxTariffa_Leave);
            this.TxTariffa.TextChanged += new System.EventHandler(this.TxTariffa_TextChanged);
            //
            // Lbl_Param_TxTariffa
            //
            this.Lbl_Param_TxTariffa.Name = "Lbl_Param_TxTariffa";
            this.Lbl_Param_TxTariffa.Location = new System.Drawing.Point(254, 72);
            this.Lbl_Param_TxTariffa.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxTariffa.Text = "C";
            this.Lbl_Param_TxTariffa.Click += new System.EventHandler(this.Lbl_Param_TxTariffa_Click);
            //
            // BtnDei
            //
            this.BtnDei.Name = "BtnDei";
            this.BtnDei.Location = new System.Drawing.Point(278, 70);
            this.BtnDei.Size = new System.Drawing.Size(20, 20);
            this.BtnDei.Visible = false;
            this.BtnDei.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDei.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BtnDei.Click += new System.EventHandler(this.BtnDei_Click);
            //
            // LblUnMis
            //
            this.LblUnMis.Name = "LblUnMis";
            this.LblUnMis.Location = new System.Drawing.Point(306, 72);
            this.LblUnMis.Size = new System.Drawing.Size(60, 18);
            this.LblUnMis.Text = "U.M.:";
            //
            // TxUnMis
            //
            this.TxUnMis.Name = "TxUnMis";
            this.TxUnMis.Location = new System.Drawing.Point(368, 70);
            this.TxUnMis.Size = new System.Drawing.Size(80, 21);
            this.TxUnMis.TabIndex = 12;
            //
            // LblPrezzo
            //
            this.LblPrezzo.Name = "LblPrezzo";
            this.LblPrezzo.Location = new System.Drawing.Point(456, 72);
            this.LblPrezzo.Size = new System.Drawing.Size(60, 18);
            this.LblPrezzo.Text = "Prezzo:";
            //
            // TxPrezzo
            //
            this.TxPrezzo.Name = "TxPrezzo";
            this.TxPrezzo.Location = new System.Drawing.Point(518, 70);
            this.TxPrezzo.Size = new System.Drawing.Size(100, 20);
            this.TxPrezzo.TabIndex = 13;
            this.TxPrezzo.Leave += new System.EventHandler(this.TxPrezzo_Leave);
            //
            // BtnRidimensiona
            //
            this.BtnRidimensiona.Name = "BtnRidimensiona";
            this.BtnRidimensiona.Location = new System.Drawing.Point(626, 68);
            this.BtnRidimensiona.Size = new System.Drawing.Size(200, 24);
            this.BtnRidimensiona.Text = Kernel_Lingua.cl.Str(1902);
            this.BtnRidimensiona.TabIndex = 14;
            this.BtnRidimensiona.Click += new System.EventHandler(this.BtnRidimensiona_Click);
            //
            // Label3
            //
            this.Label3.Name = "Label3";
            this.Label3.Location = new System.Drawing.Point(834, 72);
            this.Label3.Size = new System.Drawing.Size(60, 18);
            //
            // Label4
            //
            this.Label4.Name = "Label4";
            this.Label4.Location = new System.Drawing.Point(900, 72);
            this.Label4.Size = new System.Drawing.Size(60, 18);
            //
            // TabDescrizioni
            //
            this.TabDescrizioni.Name = "TabDescrizioni";
            this.TabDescrizioni.Location = new System.Drawing.Point(10, 96);
            this.TabDescrizioni.Size = new System.Drawing.Size(770, 62);
            this.TabDescrizioni.TabIndex = 15;
            //
            // Sintetica
            //
            this.Sintetica.Name = "Sintetica";
            this.Sintetica.Text = "Sintetica";
            //
            // Breve
            //
            this.Breve.Name = "Breve";
            this.Breve.Text = "Breve";
            //
            // Estesa
            //
            this.Estesa.Name = "Estesa";
            this.Estesa.Text = "Estesa";
            //
            // TxDescSintetica
            //
            this.TxDescSintetica.Name = "TxDescSintetica";
            this.TxDescSintetica.TabIndex = 16;
            this.TxDescSintetica.Multiline = true;
            this.TxDescSintetica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxDescSintetica.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // TxDescBreve
            //
            this.TxDescBreve.Name = "TxDescBreve";
            this.TxDescBreve.TabIndex = 17;
            this.TxDescBreve.Multiline = true;
            this.TxDescBreve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxDescBreve.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // TxDescEstesa
            //
            this.TxDescEstesa.Name = "TxDescEstesa";
            this.TxDescEstesa.TabIndex = 18;
            this.TxDescEstesa.Multiline = true;
            this.TxDescEstesa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxDescEstesa.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // BtnSalva
            //
            this.BtnSalva.Name = "BtnSalva";
            this.BtnSalva.Location = new System.Drawing.Point(800, 100);
            this.BtnSalva.Size = new System.Drawing.Size(84, 30);
            this.BtnSalva.Text = "Salva";
            this.BtnSalva.TabIndex = 19;
            this.BtnSalva.Click += new System.EventHandler(this.BtnSalva_Click);
            //
            // BtnAnnulla
            //
            this.BtnAnnulla.Name = "BtnAnnulla";
            this.BtnAnnulla.Location = new System.Drawing.Point(890, 100);
            this.BtnAnnulla.Size = new System.Drawing.Size(84, 23);
            this.BtnAnnulla.Text = "Annulla";
            this.BtnAnnulla.TabIndex = 20;
            this.BtnAnnulla.Click += new System.EventHandler(this.BtnAnnulla_Click);
            //
            // LblRigoMis
            //
            this.LblRigoMis.Name = "LblRigoMis";
            this.LblRigoMis.Location = new System.Drawing.Point(10, 164);
            this.LblRigoMis.Size = new System.Drawing.Size(300, 18);
            this.LblRigoMis.Text = "Rigo di misurazione";
            //
            // LblIntestazione
            //
            this.LblIntestazione.Name = "LblIntestazione";
            this.LblIntestazione.Location = new System.Drawing.Point(10, 188);
            this.LblIntestazione.Size = new System.Drawing.Size(88, 18);
            this.LblIntestazione.Text = "Intestazione:";
            //
            // TxIntestazione
            //
            this.TxIntestazione.Name = "TxIntestazione";
            this.TxIntestazione.Location = new System.Drawing.Point(100, 186);
            this.TxIntestazione.Size = new System.Drawing.Size(600, 20);
            this.TxIntestazione.TabIndex = 21;
            this.TxIntestazione.Multiline = true;
            this.TxIntestazione.Click += new System.EventHandler(this.TxIntestazione_Click);
            this.TxIntestazione.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxIntestazione_MouseDown);
            //
            // BtnIngrandisciIntestazione
            //
            this.BtnIngrandisciIntestazione.Name = "BtnIngrandisciIntestazione";
            this.BtnIngrandisciIntestazione.Location = new System.Drawing.Point(704, 184);
            this.BtnIngrandisciIntestazione.Size = new System.Drawing.Size(24, 22);
            this.BtnIngrandisciIntestazione.Text = "I";
            this.BtnIngrandisciIntestazione.TabIndex = 22;
            this.BtnIngrandisciIntestazione.Click += new System.EventHandler(this.BtnIngrandisciIntestazione_Click);
            //
            // Lbl_Param_TxIntestazione
            //
            this.Lbl_Param_TxIntestazione.Name = "Lbl_Param_TxIntestazione";
            this.Lbl_Param_TxIntestazione.Location = new System.Drawing.Point(732, 188);
            this.Lbl_Param_TxIntestazione.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxIntestazione.Text = "P";
            this.Lbl_Param_TxIntestazione.Click += new System.EventHandler(this.Lbl_Param_TxIntestazione_Click);
            //
            // lblDescrizione
            //
            this.lblDescrizione.Name = "lblDescrizione";
            this.lblDescrizione.Location = new System.Drawing.Point(10, 212);
            this.lblDescrizione.Size = new System.Drawing.Size(88, 18);
            this.lblDescrizione.Text = "Descrizione:";
            //
            // TxDescrizione
            //
            this.TxDescrizione.Name = "TxDescrizione";
            this.TxDescrizione.Location = new System.Drawing.Point(100, 210);
            this.TxDescrizione.Size = new System.Drawing.Size(600, 20);
            this.TxDescrizione.TabIndex = 23;
            this.TxDescrizione.Multiline = true;
            this.TxDescrizione.Click += new System.EventHandler(this.TxDescrizione_Click);
            this.TxDescrizione.DoubleClick += new System.EventHandler(this.TxDescrizione_DoubleClick);
            this.TxDescrizione.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxDescrizione_MouseDown);
            //
            // Lbl_Param_TxDescrizione
            //
            this.Lbl_Param_TxDescrizione.Name = "Lbl_Param_TxDescrizione";
            this.Lbl_Param_TxDescrizione.Location = new System.Drawing.Point(732, 212);
            this.Lbl_Param_TxDescrizione.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxDescrizione.Text = "P";
            this.Lbl_Param_TxDescrizione.Click += new System.EventHandler(this.Lbl_Param_TxDescrizione_Click);
            //
            // lblParUg
            //
            this.lblParUg.Name = "lblParUg";
            this.lblParUg.Location = new System.Drawing.Point(10, 238);
            this.lblParUg.Size = new System.Drawing.Size(84, 18);
            this.lblParUg.Text = "Parti uguali:";
            //
            // TxParUg
            //
            this.TxParUg.Name = "TxParUg";
            this.TxParUg.Location = new System.Drawing.Point(96, 236);
            this.TxParUg.Size = new System.Drawing.Size(120, 20);
            this.TxParUg.TabIndex = 24;
            this.TxParUg.Click += new System.EventHandler(this.TxParUg_Click);
            this.TxParUg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxParUg_MouseDown);
            //
            // Lbl_Param_TxParUg
            //
            this.Lbl_Param_TxParUg.Name = "Lbl_Param_TxParUg";
            this.Lbl_Param_TxParUg.Location = new System.Drawing.Point(218, 238);
            this.Lbl_Param_TxParUg.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxParUg.Text = "P";
            this.Lbl_Param_TxParUg.Click += new System.EventHandler(this.Lbl_Param_TxParUg_Click);
            //
            // lblLunghezza
            //
            this.lblLunghezza.Name = "lblLunghezza";
            this.lblLunghezza.Location = new System.Drawing.Point(250, 238);
            this.lblLunghezza.Size = new System.Drawing.Size(84, 18);
            this.lblLunghezza.Text = "Lunghezza:";
            //
            // TxLunghezza
            //
            this.TxLunghezza.Name = "TxLunghezza";
            this.TxLunghezza.Location = new System.Drawing.Point(336, 236);
            this.TxLunghezza.Size = new System.Drawing.Size(120, 20);
            this.TxLunghezza.TabIndex = 25;
            this.TxLunghezza.Click += new System.EventHandler(this.TxLunghezza_Click);
            this.TxLunghezza.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxLunghezza_MouseDown);
            //
            // Lbl_Param_TxLunghezza
            //
            this.Lbl_Param_TxLunghezza.Name = "Lbl_Param_TxLunghezza";
            this.Lbl_Param_TxLunghezza.Location = new System.Drawing.Point(458, 238);
            this.Lbl_Param_TxLunghezza.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxLunghezza.Text = "P";
            this.Lbl_Param_TxLunghezza.Click += new System.EventHandler(this.Lbl_Param_TxLunghezza_Click);
            //
            // lblLarghezza
            //
            this.lblLarghezza.Name = "lblLarghezza";
            this.lblLarghezza.Location = new System.Drawing.Point(490, 238);
            this.lblLarghezza.Size = new System.Drawing.Size(84, 18);
            this.lblLarghezza.Text = "Larghezza:";
            //
            // TxLarghezza
            //
            this.TxLarghezza.Name = "TxLarghezza";
            this.TxLarghezza.Location = new System.Drawing.Point(576, 236);
            this.TxLarghezza.Size = new System.Drawing.Size(120, 20);
            this.TxLarghezza.TabIndex = 26;
            this.TxLarghezza.Click += new System.EventHandler(this.TxLarghezza_Click);
            this.TxLarghezza.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxLarghezza_MouseDown);
            //
            // Lbl_Param_TxLarghezza
            //
            this.Lbl_Param_TxLarghezza.Name = "Lbl_Param_TxLarghezza";
            this.Lbl_Param_TxLarghezza.Location = new System.Drawing.Point(698, 238);
            this.Lbl_Param_TxLarghezza.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxLarghezza.Text = "P";
            this.Lbl_Param_TxLarghezza.Click += new System.EventHandler(this.Lbl_Param_TxLarghezza_Click);
            //
            // lblHPeso
            //
            this.lblHPeso.Name = "lblHPeso";
            this.lblHPeso.Location = new System.Drawing.Point(730, 238);
            this.lblHPeso.Size = new System.Drawing.Size(84, 18);
            this.lblHPeso.Text = "H/Peso:";
            //
            // TxHPeso
            //
            this.TxHPeso.Name = "TxHPeso";
            this.TxHPeso.Location = new System.Drawing.Point(816, 236);
            this.TxHPeso.Size = new System.Drawing.Size(120, 20);
            this.TxHPeso.TabIndex = 27;
            this.TxHPeso.Click += new System.EventHandler(this.TxHPeso_Click);
            this.TxHPeso.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxHPeso_MouseDown);
            //
            // Lbl_Param_TxHPeso
            //
            this.Lbl_Param_TxHPeso.Name = "Lbl_Param_TxHPeso";
            this.Lbl_Param_TxHPeso.Location = new System.Drawing.Point(938, 238);
            this.Lbl_Param_TxHPeso.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_TxHPeso.Text = "P";
            this.Lbl_Param_TxHPeso.Click += new System.EventHandler(this.Lbl_Param_TxHPeso_Click);
            //
            // TxCondizioni
            //
            this.TxCondizioni.Name = "TxCondizioni";
            this.TxCondizioni.Location = new System.Drawing.Point(100, 260);
            this.TxCondizioni.Size = new System.Drawing.Size(600, 20);
            this.TxCondizioni.TabIndex = 28;
            this.TxCondizioni.ReadOnly = true;
            //
            // CmbSegno
            //
            this.CmbSegno.Name = "CmbSegno";
            this.CmbSegno.Location = new System.Drawing.Point(100, 284);
            this.CmbSegno.Size = new System.Drawing.Size(100, 21);
            this.CmbSegno.TabIndex = 29;
            this.CmbSegno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            //
            // CmbMultirigo
            //
            this.CmbMultirigo.Name = "CmbMultirigo";
            this.CmbMultirigo.Location = new System.Drawing.Point(206, 284);
            this.CmbMultirigo.Size = new System.Drawing.Size(120, 21);
            this.CmbMultirigo.TabIndex = 30;
            this.CmbMultirigo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            //
            // ChkDetrazione_Strato
            //
            this.ChkDetrazione_Strato.Name = "ChkDetrazione_Strato";
            this.ChkDetrazione_Strato.Location = new System.Drawing.Point(334, 284);
            this.ChkDetrazione_Strato.Size = new System.Drawing.Size(200, 21);
            this.ChkDetrazione_Strato.Text = "Detrazione strato";
            this.ChkDetrazione_Strato.TabIndex = 31;
            this.ChkDetrazione_Strato.CheckStateChanged += new System.EventHandler(this.ChkDetrazione_Strato_CheckStateChanged);
            this.ChkDetrazione_Strato.Click += new System.EventHandler(this.ChkDetrazione_Strato_Click);
            //
            // BtnDetrazione
            //
            this.BtnDetrazione.Name = "BtnDetrazione";
            this.BtnDetrazione.Location = new System.Drawing.Point(540, 282);
            this.BtnDetrazione.Size = new System.Drawing.Size(110, 24);
            this.BtnDetrazione.Text = "Detrazione";
            this.BtnDetrazione.TabIndex = 32;
            this.BtnDetrazione.Click += new System.EventHandler(this.BtnDetrazione_Click);
            //
            // Lbl_MEP
            //
            this.Lbl_MEP.Name = "Lbl_MEP";
            this.Lbl_MEP.Location = new System.Drawing.Point(658, 286);
            this.Lbl_MEP.Size = new System.Drawing.Size(70, 18);
            this.Lbl_MEP.Text = "MEP";
            this.Lbl_MEP.Click += new System.EventHandler(this.Lbl_MEP_Click);
            //
            // LblStratificazione
            //
            this.LblStratificazione.Name = "LblStratificazione";
            this.LblStratificazione.Location = new System.Drawing.Point(732, 286);
            this.LblStratificazione.Size = new System.Drawing.Size(100, 18);
            this.LblStratificazione.Text = "Stratificazione";
            this.LblStratificazione.Click += new System.EventHandler(this.LblStratificazione_Click);
            //
            // LblAnteprima
            //
            this.LblAnteprima.Name = "LblAnteprima";
            this.LblAnteprima.Location = new System.Drawing.Point(836, 286);
            this.LblAnteprima.Size = new System.Drawing.Size(140, 18);
            this.LblAnteprima.Text = "Anteprima";
            this.LblAnteprima.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LblAnteprima_MouseDown);
            this.LblAnteprima.TextChanged += new System.EventHandler(this.LblAnteprima_TextChanged);
            //
            // lblVariabili
            //
            this.lblVariabili.Name = "lblVariabili";
            this.lblVariabili.Location = new System.Drawing.Point(10, 312);
            this.lblVariabili.Size = new System.Drawing.Size(84, 18);
            this.lblVariabili.Text = "Variabili";
            this.lblVariabili.Click += new System.EventHandler(this.lblVariabili_Click);
            //
            // lblPiu
            //
            this.lblPiu.Name = "lblPiu";
            this.lblPiu.Location = new System.Drawing.Point(100, 312);
            this.lblPiu.Size = new System.Drawing.Size(28, 18);
            this.lblPiu.Text = "+";
            this.lblPiu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPiu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPiu.Click += new System.EventHandler(this.lblPiu_Click);
            //
            // lblMeno
            //
            this.lblMeno.Name = "lblMeno";
            this.lblMeno.Location = new System.Drawing.Point(132, 312);
            this.lblMeno.Size = new System.Drawing.Size(28, 18);
            this.lblMeno.Text = "-";
            this.lblMeno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMeno.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMeno.Click += new System.EventHandler(this.lblMeno_Click);
            //
            // lblPer
            //
            this.lblPer.Name = "lblPer";
            this.lblPer.Location = new System.Drawing.Point(164, 312);
            this.lblPer.Size = new System.Drawing.Size(28, 18);
            this.lblPer.Text = "*";
            this.lblPer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPer.Click += new System.EventHandler(this.lblPer_Click);
            //
            // lblDiviso
            //
            this.lblDiviso.Name = "lblDiviso";
            this.lblDiviso.Location = new System.Drawing.Point(196, 312);
            this.lblDiviso.Size = new System.Drawing.Size(28, 18);
            this.lblDiviso.Text = "/";
            this.lblDiviso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDiviso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDiviso.Click += new System.EventHandler(this.lblDiviso_Click);
            //
            // lblPotenza
            //
            this.lblPotenza.Name = "lblPotenza";
            this.lblPotenza.Location = new System.Drawing.Point(228, 312);
            this.lblPotenza.Size = new System.Drawing.Size(28, 18);
            this.lblPotenza.Text = "^";
            this.lblPotenza.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPotenza.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPotenza.Click += new System.EventHandler(this.lblPotenza_Click);
            //
            // lblParTonde
            //
            this.lblParTonde.Name = "lblParTonde";
            this.lblParTonde.Location = new System.Drawing.Point(260, 312);
            this.lblParTonde.Size = new System.Drawing.Size(28, 18);
            this.lblParTonde.Text = "( )";
            this.lblParTonde.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblParTonde.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblParTonde.Click += new System.EventHandler(this.lblParTonde_Click);
            //
            // lblParQuarde
            //
            this.lblParQuarde.Name = "lblParQuarde";
            this.lblParQuarde.Location = new System.Drawing.Point(292, 312);
            this.lblParQuarde.Size = new System.Drawing.Size(28, 18);
            this.lblParQuarde.Text = "[ ]";
            this.lblParQuarde.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblParQuarde.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblParQuarde.Click += new System.EventHandler(this.lblParQuarde_Click);
            //
            // LblApplicaAFase
            //
            this.LblApplicaAFase.Name = "LblApplicaAFase";
            this.LblApplicaAFase.Location = new System.Drawing.Point(10, 338);
            this.LblApplicaAFase.Size = new System.Drawing.Size(250, 18);
            this.LblApplicaAFase.Text = "Applica a fase:";
            //
            // rbCostruzioni
            //
            this.rbCostruzioni.Name = "rbCostruzioni";
            this.rbCostruzioni.Location = new System.Drawing.Point(264, 336);
            this.rbCostruzioni.Size = new System.Drawing.Size(120, 20);
            this.rbCostruzioni.Text = "Costruzioni";
            this.rbCostruzioni.TabIndex = 33;
            this.rbCostruzioni.Checked = true;
            //
            // rbDemolizioni
            //
            this.rbDemolizioni.Name = "rbDemolizioni";
            this.rbDemolizioni.Location = new System.Drawing.Point(390, 336);
            this.rbDemolizioni.Size = new System.Drawing.Size(120, 20);
            this.rbDemolizioni.Text = "Demolizioni";
            this.rbDemolizioni.TabIndex = 34;
            //
            // LblSuperCategorie
            //
            this.LblSuperCategorie.Name = "LblSuperCategorie";
            this.LblSuperCategorie.Location = new System.Drawing.Point(10, 364);
            this.LblSuperCategorie.Size = new System.Drawing.Size(104, 18);
            this.LblSuperCategorie.Text = "Super categorie:";
            //
            // CmbSuperCategorie
            //
            this.CmbSuperCategorie.Name = "CmbSuperCategorie";
            this.CmbSuperCategorie.Location = new System.Drawing.Point(116, 362);
            this.CmbSuperCategorie.Size = new System.Drawing.Size(180, 21);
            this.CmbSuperCategorie.TabIndex = 35;
            //
            // Lbl_SuperCategorie
            //
            this.Lbl_SuperCategorie.Name = "Lbl_SuperCategorie";
            this.Lbl_SuperCategorie.Location = new System.Drawing.Point(298, 364);
            this.Lbl_SuperCategorie.Size = new System.Drawing.Size(20, 18);
            this.Lbl_SuperCategorie.Text = "...";
            this.Lbl_SuperCategorie.Click += new System.EventHandler(this.Lbl_SuperCategorie_Click);
            //
            // LblCategorie
            //
            this.LblCategorie.Name = "LblCategorie";
            this.LblCategorie.Location = new System.Drawing.Point(330, 364);
            this.LblCategorie.Size = new System.Drawing.Size(104, 18);
            this.LblCategorie.Text = "Categorie:";
            //
            // CmbCategorie
            //
            this.CmbCategorie.Name = "CmbCategorie";
            this.CmbCategorie.Location = new System.Drawing.Point(436, 362);
            this.CmbCategorie.Size = new System.Drawing.Size(180, 21);
            this.CmbCategorie.TabIndex = 36;
            //
            // Lbl_Categorie
            //
            this.Lbl_Categorie.Name = "Lbl_Categorie";
            this.Lbl_Categorie.Location = new System.Drawing.Point(618, 364);
            this.Lbl_Categorie.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Categorie.Text = "...";
            this.Lbl_Categorie.Click += new System.EventHandler(this.Lbl_Categorie_Click);
            //
            // LblSubCategorie
            //
            this.LblSubCategorie.Name = "LblSubCategorie";
            this.LblSubCategorie.Location = new System.Drawing.Point(650, 364);
            this.LblSubCategorie.Size = new System.Drawing.Size(104, 18);
            this.LblSubCategorie.Text = "Sub categorie:";
            //
            // CmbSubCategorie
            //
            this.CmbSubCategorie.Name = "CmbSubCategorie";
            this.CmbSubCategorie.Location = new System.Drawing.Point(756, 362);
            this.CmbSubCategorie.Size = new System.Drawing.Size(180, 21);
            this.CmbSubCategorie.TabIndex = 37;
            //
            // Lbl_SubCategorie
            //
            this.Lbl_SubCategorie.Name = "Lbl_SubCategorie";
            this.Lbl_SubCategorie.Location = new System.Drawing.Point(938, 364);
            this.Lbl_SubCategorie.Size = new System.Drawing.Size(20, 18);
            this.Lbl_SubCategorie.Text = "...";
            this.Lbl_SubCategorie.Click += new System.EventHandler(this.Lbl_SubCategorie_Click);
            //
            // lblWBS
            //
            this.lblWBS.Name = "lblWBS";
            this.lblWBS.Location = new System.Drawing.Point(10, 390);
            this.lblWBS.Size = new System.Drawing.Size(88, 18);
            this.lblWBS.Text = "WBS:";
            //
            // txWBS
            //
            this.txWBS.Name = "txWBS";
            this.txWBS.Location = new System.Drawing.Point(100, 388);
            this.txWBS.Size = new System.Drawing.Size(300, 20);
            this.txWBS.TabIndex = 38;
            this.txWBS.Click += new System.EventHandler(this.txWBS_Click);
            this.txWBS.TextChanged += new System.EventHandler(this.txWBS_TextChanged);
            //
            // Lbl_Param_WBS
            //
            this.Lbl_Param_WBS.Name = "Lbl_Param_WBS";
            this.Lbl_Param_WBS.Location = new System.Drawing.Point(404, 390);
            this.Lbl_Param_WBS.Size = new System.Drawing.Size(20, 18);
            this.Lbl_Param_WBS.Text = "P";
            this.Lbl_Param_WBS.Click += new System.EventHandler(this.Lbl_Param_WBS_Click);
            //
            // btnWBS
            //
            this.btnWBS.Name = "btnWBS";
            this.btnWBS.Location = new System.Drawing.Point(430, 386);
            this.btnWBS.Size = new System.Drawing.Size(90, 24);
            this.btnWBS.Text = "WBS";
            this.btnWBS.TabIndex = 39;
            this.btnWBS.Click += new System.EventHandler(this.btnWBS_Click);
            //
            // BtnGestioneWBS
            //
            this.BtnGestioneWBS.Name = "BtnGestioneWBS";
            this.BtnGestioneWBS.Location = new System.Drawing.Point(526, 386);
            this.BtnGestioneWBS.Size = new System.Drawing.Size(120, 24);
            this.BtnGestioneWBS.Text = "Categorie";
            this.BtnGestioneWBS.TabIndex = 40;
            this.BtnGestioneWBS.Click += new System.EventHandler(this.BtnGestioneWBS_Click);
            //
            // Sintetica (controlli)
            //
            this.Sintetica.Controls.Add(this.TxDescSintetica);
            //
            // Breve (controlli)
            //
            this.Breve.Controls.Add(this.TxDescBreve);
            //
            // Estesa (controlli)
            //
            this.Estesa.Controls.Add(this.TxDescEstesa);
            //
            // TabDescrizioni (controlli)
            //
            this.TabDescrizioni.TabPages.Add(this.Sintetica);
            this.TabDescrizioni.TabPages.Add(this.Breve);
            this.TabDescrizioni.TabPages.Add(this.Estesa);
            //
            // GruppoPrincipale (controlli)
            //
            this.GruppoPrincipale.Controls.Add(this.lblNomeFrm);
            this.GruppoPrincipale.Controls.Add(this.TxNomeFrm);
            this.GruppoPrincipale.Controls.Add(this.lblNoteFrm);
            this.GruppoPrincipale.Controls.Add(this.TxNoteFrm);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxNote);
            this.GruppoPrincipale.Controls.Add(this.LblVocElPrezzi);
            this.GruppoPrincipale.Controls.Add(this.lblTariffa);
            this.GruppoPrincipale.Controls.Add(this.TxTariffa);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxTariffa);
            this.GruppoPrincipale.Controls.Add(this.BtnDei);
            this.GruppoPrincipale.Controls.Add(this.LblUnMis);
            this.GruppoPrincipale.Controls.Add(this.TxUnMis);
            this.GruppoPrincipale.Controls.Add(this.LblPrezzo);
            this.GruppoPrincipale.Controls.Add(this.TxPrezzo);
            this.GruppoPrincipale.Controls.Add(this.BtnRidimensiona);
            this.GruppoPrincipale.Controls.Add(this.Label3);
            this.GruppoPrincipale.Controls.Add(this.Label4);
            this.GruppoPrincipale.Controls.Add(this.TabDescrizioni);
            this.GruppoPrincipale.Controls.Add(this.BtnSalva);
            this.GruppoPrincipale.Controls.Add(this.BtnAnnulla);
            this.GruppoPrincipale.Controls.Add(this.LblRigoMis);
            this.GruppoPrincipale.Controls.Add(this.LblIntestazione);
            this.GruppoPrincipale.Controls.Add(this.TxIntestazione);
            this.GruppoPrincipale.Controls.Add(this.BtnIngrandisciIntestazione);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxIntestazione);
            this.GruppoPrincipale.Controls.Add(this.lblDescrizione);
            this.GruppoPrincipale.Controls.Add(this.TxDescrizione);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxDescrizione);
            this.GruppoPrincipale.Controls.Add(this.lblParUg);
            this.GruppoPrincipale.Controls.Add(this.TxParUg);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxParUg);
            this.GruppoPrincipale.Controls.Add(this.lblLunghezza);
            this.GruppoPrincipale.Controls.Add(this.TxLunghezza);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxLunghezza);
            this.GruppoPrincipale.Controls.Add(this.lblLarghezza);
            this.GruppoPrincipale.Controls.Add(this.TxLarghezza);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxLarghezza);
            this.GruppoPrincipale.Controls.Add(this.lblHPeso);
            this.GruppoPrincipale.Controls.Add(this.TxHPeso);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_TxHPeso);
            this.GruppoPrincipale.Controls.Add(this.TxCondizioni);
            this.GruppoPrincipale.Controls.Add(this.CmbSegno);
            this.GruppoPrincipale.Controls.Add(this.CmbMultirigo);
            this.GruppoPrincipale.Controls.Add(this.ChkDetrazione_Strato);
            this.GruppoPrincipale.Controls.Add(this.BtnDetrazione);
            this.GruppoPrincipale.Controls.Add(this.Lbl_MEP);
            this.GruppoPrincipale.Controls.Add(this.LblStratificazione);
            this.GruppoPrincipale.Controls.Add(this.LblAnteprima);
            this.GruppoPrincipale.Controls.Add(this.lblVariabili);
            this.GruppoPrincipale.Controls.Add(this.lblPiu);
            this.GruppoPrincipale.Controls.Add(this.lblMeno);
            this.GruppoPrincipale.Controls.Add(this.lblPer);
            this.GruppoPrincipale.Controls.Add(this.lblDiviso);
            this.GruppoPrincipale.Controls.Add(this.lblPotenza);
            this.GruppoPrincipale.Controls.Add(this.lblParTonde);
            this.GruppoPrincipale.Controls.Add(this.lblParQuarde);
            this.GruppoPrincipale.Controls.Add(this.LblApplicaAFase);
            this.GruppoPrincipale.Controls.Add(this.rbCostruzioni);
            this.GruppoPrincipale.Controls.Add(this.rbDemolizioni);
            this.GruppoPrincipale.Controls.Add(this.LblSuperCategorie);
            this.GruppoPrincipale.Controls.Add(this.CmbSuperCategorie);
            this.GruppoPrincipale.Controls.Add(this.Lbl_SuperCategorie);
            this.GruppoPrincipale.Controls.Add(this.LblCategorie);
            this.GruppoPrincipale.Controls.Add(this.CmbCategorie);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Categorie);
            this.GruppoPrincipale.Controls.Add(this.LblSubCategorie);
            this.GruppoPrincipale.Controls.Add(this.CmbSubCategorie);
            this.GruppoPrincipale.Controls.Add(this.Lbl_SubCategorie);
            this.GruppoPrincipale.Controls.Add(this.lblWBS);
            this.GruppoPrincipale.Controls.Add(this.txWBS);
            this.GruppoPrincipale.Controls.Add(this.Lbl_Param_WBS);
            this.GruppoPrincipale.Controls.Add(this.btnWBS);
            this.GruppoPrincipale.Controls.Add(this.BtnGestioneWBS);
            //
            // MenuGridStrip
            //
            this.MenuGridStrip.Name = "MenuGridStrip";
            this.MenuGridStrip.Click += new System.EventHandler(this.MenuGridStrip_Click);
            this.MenuGridStrip.Opening += new System.ComponentModel.CancelEventHandler(this.MenuGridStrip_Popup);
            //
            // MenuVarStrip
            //
            this.MenuVarStrip.Name = "MenuVarStrip";
            this.MenuVarStrip.Click += new System.EventHandler(this.MenuVarStrip_Click);
            //
            // ApriFile
            //
            this.ApriFile.FileName = "";
            //
            // Form_Misurazioni_Dcl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnEsciInvisibile;
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.lblTipoEntita);
            this.Controls.Add(this.CmbTipoEntita);
            this.Controls.Add(this.LblContenitoreCombo);
            this.Controls.Add(this.lblSpecificaEntita);
            this.Controls.Add(this.Lbl_Internazionale);
            this.Controls.Add(this.lblSpecificaEntita_Nascosta);
            this.Controls.Add(this.Lbl_Evidenzia);
            this.Controls.Add(this.TgBtnGriglia);
            this.Controls.Add(this.TgBtnFiltro);
            this.Controls.Add(this.LblStampa);
            this.Controls.Add(this.BtnComputiInCloud);
            this.Controls.Add(this.BtnMagiCAD);
            this.Controls.Add(this.BtnEsciInvisibile);
            this.Controls.Add(this.BtnIngrandisci);
            this.Controls.Add(this.TxtLink);
            this.Controls.Add(this.GridFormule);
            this.Controls.Add(this.LblInfoGriglia);
            this.Controls.Add(this.GruppoPrincipale);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Misurazioni_Dcl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Misurazioni";
            this.Load += new System.EventHandler(this.Form_Misurazioni_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Misurazioni_FormClosing);
            this.GruppoPrincipale.ResumeLayout(false);
            this.GruppoPrincipale.PerformLayout();
            this.TabDescrizioni.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridFormule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnDei)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
