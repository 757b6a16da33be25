namespace KernelSelezione
{
    partial class Form_Sel_Cmpt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Sel_Cmpt));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Chk_Filtro_MEP = new System.Windows.Forms.CheckBox();
            this.Chk_File_XML = new System.Windows.Forms.RadioButton();
            this.Chk_File_XPWE = new System.Windows.Forms.RadioButton();
            this.Chk_File_DCF = new System.Windows.Forms.RadioButton();
            this.Cmb_Numero_Backup = new System.Windows.Forms.ComboBox();
            this.Btn_File_Generato = new System.Windows.Forms.Button();
            this.Txt_File_Generato = new System.Windows.Forms.TextBox();
            this.Lbl_File_Generato = new System.Windows.Forms.Label();
            this.Lbl_Numero_Backup = new System.Windows.Forms.Label();
            this.Chk_Sub_Categorie_Da_Parametro_Piano = new System.Windows.Forms.CheckBox();
            this.Chk_Categorie_Da_Parametro_Edificio = new System.Windows.Forms.CheckBox();
            this.Cmb_Colloca = new System.Windows.Forms.ComboBox();
            this.Lbl_Colloca = new System.Windows.Forms.Label();
            this.Chk_Includi_Tutte_Le_Categorie = new System.Windows.Forms.CheckBox();
            this.rb_None = new System.Windows.Forms.RadioButton();
            this.rb_Solo_Fase = new System.Windows.Forms.RadioButton();
            this.rb_Solo_Livello = new System.Windows.Forms.RadioButton();
            this.rb_Fase_Livello = new System.Windows.Forms.RadioButton();
            this.rb_Livello_Fase = new System.Windows.Forms.RadioButton();
            this.Chk_Gestione_Categorie = new System.Windows.Forms.CheckBox();
            this.Btn_Prosegui = new System.Windows.Forms.Button();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.rB_Sostituisci = new System.Windows.Forms.RadioButton();
            this.Chk_Prefisso_Fasi = new System.Windows.Forms.CheckBox();
            this.Chk_Escludi_Nessuna = new System.Windows.Forms.CheckBox();
            this.lB_Aggiorna = new System.Windows.Forms.Label();
            this.rB_Aggiorna = new System.Windows.Forms.RadioButton();
            this.Check_Revit_Find = new System.Windows.Forms.CheckBox();
            this.Cmb_Numero_Backup_Office = new System.Windows.Forms.ComboBox();
            this.Btn_File_Generato_Office = new System.Windows.Forms.Button();
            this.Txt_File_Generato_Office = new System.Windows.Forms.TextBox();
            this.Lbl_File_Generato_Office = new System.Windows.Forms.Label();
            this.Lbl_Numero_Backup_Office = new System.Windows.Forms.Label();
            this.Chk_Estesa = new System.Windows.Forms.CheckBox();
            this.Chk_Breve = new System.Windows.Forms.CheckBox();
            this.CmbArticoli = new System.Windows.Forms.ComboBox();
            this.LblArticoli = new System.Windows.Forms.Label();
            this.Chk_Valorizza = new System.Windows.Forms.CheckBox();
            this.LblPrezzo = new System.Windows.Forms.Label();
            this.CmbPrezzo = new System.Windows.Forms.ComboBox();
            this.Check_Gestione_Selezioni = new System.Windows.Forms.CheckBox();
            this.ChkIFC = new System.Windows.Forms.CheckBox();
            this.Btn_Ordinamento = new System.Windows.Forms.Button();
            this.Chk_File_Word = new System.Windows.Forms.RadioButton();
            this.Chk_File_Excel = new System.Windows.Forms.RadioButton();
            this.Chk_WBS = new System.Windows.Forms.CheckBox();
            this.lB_Sostituisci = new System.Windows.Forms.Label();
            this.SalvaFileDcf = new System.Windows.Forms.SaveFileDialog();
            this.Gruppo_Computo_Generato = new System.Windows.Forms.GroupBox();
            this.Gruppo_Computo_Generato_Office = new System.Windows.Forms.GroupBox();
            this.Gruppo_Fasi_E_Livelli = new System.Windows.Forms.GroupBox();
            this.Lbl_Info_01 = new System.Windows.Forms.Label();
            this.ChkArticoli = new System.Windows.Forms.CheckBox();
            this.Btn_Sincronizzazioni = new System.Windows.Forms.Button();
            this.Gruppo_Computo_Generato_888SP = new System.Windows.Forms.GroupBox();
            this.Chk_Estesa_888SP = new System.Windows.Forms.CheckBox();
            this.Chk_Breve_888SP = new System.Windows.Forms.CheckBox();
            this.Cmb_Numero_Backup_888SP = new System.Windows.Forms.ComboBox();
            this.Btn_File_Generato_888SP = new System.Windows.Forms.Button();
            this.Txt_File_Generato_888SP = new System.Windows.Forms.TextBox();
            this.Lbl_File_Generato_888SP = new System.Windows.Forms.Label();
            this.Lbl_Numero_Backup_888SP = new System.Windows.Forms.Label();
            this.Gruppo_Computo_Generato.SuspendLayout();
            this.Gruppo_Computo_Generato_Office.SuspendLayout();
            this.Gruppo_Fasi_E_Livelli.SuspendLayout();
            this.Gruppo_Computo_Generato_888SP.SuspendLayout();
            this.SuspendLayout();
            // 
            // Chk_Filtro_MEP
            // 
            this.Chk_Filtro_MEP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_Filtro_MEP.AutoSize = true;
            this.Chk_Filtro_MEP.Enabled = false;
            this.Chk_Filtro_MEP.Location = new System.Drawing.Point(473, 367);
            this.Chk_Filtro_MEP.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Filtro_MEP.Name = "Chk_Filtro_MEP";
            this.Chk_Filtro_MEP.Size = new System.Drawing.Size(101, 17);
            this.Chk_Filtro_MEP.TabIndex = 36;
            this.Chk_Filtro_MEP.Text = "Attiva filtro MEP";
            this.toolTip1.SetToolTip(this.Chk_Filtro_MEP, " Attivando questa opzione gli elementi lineari MEP filtrati in funzione delle loro dimensioni saranno gestiti diversamente saranno computati senza verifiche di alcun tipo ");
            this.Chk_Filtro_MEP.UseVisualStyleBackColor = true;
            this.Chk_Filtro_MEP.CheckedChanged += new System.EventHandler(this.ChkFiltroMEP_CheckedChanged);
            // 
            // Chk_File_XML
            // 
            this.Chk_File_XML.AutoSize = true;
            this.Chk_File_XML.Location = new System.Drawing.Point(229, 23);
            this.Chk_File_XML.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_File_XML.Name = "Chk_File_XML";
            this.Chk_File_XML.Size = new System.Drawing.Size(66, 17);
            this.Chk_File_XML.TabIndex = 22;
            this.Chk_File_XML.Text = "File XML";
            this.toolTip1.SetToolTip(this.Chk_File_XML, " Genera il computo e nelle SuperCategorie non include alcun prefisso");
            this.Chk_File_XML.UseVisualStyleBackColor = true;
            this.Chk_File_XML.CheckedChanged += new System.EventHandler(this.ChkFileXML_CheckedChanged);
            // 
            // Chk_File_XPWE
            // 
            this.Chk_File_XPWE.AutoSize = true;
            this.Chk_File_XPWE.Location = new System.Drawing.Point(125, 25);
            this.Chk_File_XPWE.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_File_XPWE.Name = "Chk_File_XPWE";
            this.Chk_File_XPWE.Size = new System.Drawing.Size(76, 17);
            this.Chk_File_XPWE.TabIndex = 21;
            this.Chk_File_XPWE.Text = "File XPWE";
            this.toolTip1.SetToolTip(this.Chk_File_XPWE, " Genera il computo e nelle SuperCategorie non include alcun prefisso");
            this.Chk_File_XPWE.UseVisualStyleBackColor = true;
            this.Chk_File_XPWE.CheckedChanged += new System.EventHandler(this.ChkFileXPWE_CheckedChanged);
            // 
            // Chk_File_DCF
            // 
            this.Chk_File_DCF.AutoSize = true;
            this.Chk_File_DCF.Checked = true;
            this.Chk_File_DCF.Location = new System.Drawing.Point(24, 25);
            this.Chk_File_DCF.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_File_DCF.Name = "Chk_File_DCF";
            this.Chk_File_DCF.Size = new System.Drawing.Size(65, 17);
            this.Chk_File_DCF.TabIndex = 20;
            this.Chk_File_DCF.TabStop = true;
            this.Chk_File_DCF.Text = "File DCF";
            this.toolTip1.SetToolTip(this.Chk_File_DCF, "Genera il computo in formato DCF nativo");
            this.Chk_File_DCF.UseVisualStyleBackColor = true;
            this.Chk_File_DCF.CheckedChanged += new System.EventHandler(this.ChkFileDCF_CheckedChanged);
            // 
            // Cmb_Numero_Backup
            // 
            this.Cmb_Numero_Backup.FormattingEnabled = true;
            this.Cmb_Numero_Backup.ItemHeight = 13;
            this.Cmb_Numero_Backup.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.Cmb_Numero_Backup.Location = new System.Drawing.Point(1061, 21);
            this.Cmb_Numero_Backup.Margin = new System.Windows.Forms.Padding(4);
            this.Cmb_Numero_Backup.Name = "Cmb_Numero_Backup";
            this.Cmb_Numero_Backup.Size = new System.Drawing.Size(68, 21);
            this.Cmb_Numero_Backup.TabIndex = 23;
            this.Cmb_Numero_Backup.Text = "1";
            this.toolTip1.SetToolTip(this.Cmb_Numero_Backup, "Numero massimo di copie di backup del file DCF generato (in ordine cronologico)");
            // 
            // Btn_File_Generato
            // 
            this.Btn_File_Generato.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Generato.Location = new System.Drawing.Point(1093, 54);
            this.Btn_File_Generato.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_File_Generato.Name = "Btn_File_Generato";
            this.Btn_File_Generato.Size = new System.Drawing.Size(32, 17);
            this.Btn_File_Generato.TabIndex = 25;
            this.Btn_File_Generato.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Generato, "Consente la selezione del percorso e del nome del file DCF generato");
            this.Btn_File_Generato.Click += new System.EventHandler(this.BtnFileDCF_Click);
            // 
            // Txt_File_Generato
            // 
            this.Txt_File_Generato.Location = new System.Drawing.Point(339, 53);
            this.Txt_File_Generato.Margin = new System.Windows.Forms.Padding(4);
            this.Txt_File_Generato.Name = "Txt_File_Generato";
            this.Txt_File_Generato.ReadOnly = true;
            this.Txt_File_Generato.Size = new System.Drawing.Size(790, 20);
            this.Txt_File_Generato.TabIndex = 24;
            this.toolTip1.SetToolTip(this.Txt_File_Generato, "Percorso e nome del file DCF generato");
            // 
            // Lbl_File_Generato
            // 
            this.Lbl_File_Generato.AutoSize = true;
            this.Lbl_File_Generato.Location = new System.Drawing.Point(21, 56);
            this.Lbl_File_Generato.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_File_Generato.Name = "Lbl_File_Generato";
            this.Lbl_File_Generato.Size = new System.Drawing.Size(192, 13);
            this.Lbl_File_Generato.TabIndex = 40;
            this.Lbl_File_Generato.Text = "Percorso e nome del file DCF generato:";
            this.toolTip1.SetToolTip(this.Lbl_File_Generato, "Percorso e nome del file DCF generato");
            // 
            // Lbl_Numero_Backup
            // 
            this.Lbl_Numero_Backup.AutoSize = true;
            this.Lbl_Numero_Backup.Location = new System.Drawing.Point(662, 25);
            this.Lbl_Numero_Backup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_Numero_Backup.Name = "Lbl_Numero_Backup";
            this.Lbl_Numero_Backup.Size = new System.Drawing.Size(215, 13);
            this.Lbl_Numero_Backup.TabIndex = 43;
            this.Lbl_Numero_Backup.Text = "Numero massimo di backup del file generato";
            this.toolTip1.SetToolTip(this.Lbl_Numero_Backup, "Numero massimo di copie di backup del file DCF generato (in ordine cronologico)");
            // 
            // Chk_Sub_Categorie_Da_Parametro_Piano
            // 
            this.Chk_Sub_Categorie_Da_Parametro_Piano.AutoSize = true;
            this.Chk_Sub_Categorie_Da_Parametro_Piano.Location = new System.Drawing.Point(387, 86);
            this.Chk_Sub_Categorie_Da_Parametro_Piano.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Sub_Categorie_Da_Parametro_Piano.Name = "Chk_Sub_Categorie_Da_Parametro_Piano";
            this.Chk_Sub_Categorie_Da_Parametro_Piano.Size = new System.Drawing.Size(357, 17);
            this.Chk_Sub_Categorie_Da_Parametro_Piano.TabIndex = 15;
            this.Chk_Sub_Categorie_Da_Parametro_Piano.Text = "Include nelle 'SubCategorie' il parametro di istanza 'Piano di riferimento'";
            this.toolTip1.SetToolTip(this.Chk_Sub_Categorie_Da_Parametro_Piano, "Attivando questa opzione le SubCategorie saranno gestite rilevando il contenuto del parametro di istanza 'SbCat: Piano di riferimento\"");
            this.Chk_Sub_Categorie_Da_Parametro_Piano.UseVisualStyleBackColor = true;
            this.Chk_Sub_Categorie_Da_Parametro_Piano.CheckedChanged += new System.EventHandler(this.Chk_Sub_Categorie_Da_Parametro_Piano_CheckedChanged);
            // 
            // Chk_Categorie_Da_Parametro_Edificio
            // 
            this.Chk_Categorie_Da_Parametro_Edificio.AutoSize = true;
            this.Chk_Categorie_Da_Parametro_Edificio.Location = new System.Drawing.Point(15, 86);
            this.Chk_Categorie_Da_Parametro_Edificio.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Categorie_Da_Parametro_Edificio.Name = "Chk_Categorie_Da_Parametro_Edificio";
            this.Chk_Categorie_Da_Parametro_Edificio.Size = new System.Drawing.Size(283, 17);
            this.Chk_Categorie_Da_Parametro_Edificio.TabIndex = 14;
            this.Chk_Categorie_Da_Parametro_Edificio.Text = "Include nelle 'Categorie' il parametro di istanza 'Edificio'";
            this.toolTip1.SetToolTip(this.Chk_Categorie_Da_Parametro_Edificio, "Attivando questa opzione le Categorie saranno gestite rilevando il contenuto del parametro di istanza 'Cat: Edificio\"");
            this.Chk_Categorie_Da_Parametro_Edificio.UseVisualStyleBackColor = true;
            this.Chk_Categorie_Da_Parametro_Edificio.CheckedChanged += new System.EventHandler(this.Chk_Categorie_Da_Parametro_Edificio_CheckedChanged);
            // 
            // Cmb_Colloca
            // 
            this.Cmb_Colloca.FormattingEnabled = true;
            this.Cmb_Colloca.ItemHeight = 13;
            this.Cmb_Colloca.Items.AddRange(new object[] {
            "Super Categorie",
            "Categorie",
            "Sub Categorie"});
            this.Cmb_Colloca.Location = new System.Drawing.Point(909, 50);
            this.Cmb_Colloca.Margin = new System.Windows.Forms.Padding(4);
            this.Cmb_Colloca.Name = "Cmb_Colloca";
            this.Cmb_Colloca.Size = new System.Drawing.Size(220, 21);
            this.Cmb_Colloca.TabIndex = 13;
            this.Cmb_Colloca.Text = "Super Categorie";
            this.toolTip1.SetToolTip(this.Cmb_Colloca, "Consente la configurazione della posizione in cui inserire l'informazione");
            this.Cmb_Colloca.SelectedIndexChanged += new System.EventHandler(this.Cmb_Colloca_SelectedIndexChanged);
            this.Cmb_Colloca.Click += new System.EventHandler(this.Cmb_Colloca_Click);
            // 
            // Lbl_Colloca
            // 
            this.Lbl_Colloca.AutoSize = true;
            this.Lbl_Colloca.Location = new System.Drawing.Point(782, 55);
            this.Lbl_Colloca.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_Colloca.Name = "Lbl_Colloca";
            this.Lbl_Colloca.Size = new System.Drawing.Size(56, 13);
            this.Lbl_Colloca.TabIndex = 41;
            this.Lbl_Colloca.Text = "Colloca in:";
            this.toolTip1.SetToolTip(this.Lbl_Colloca, "Consente la configurazione della posizione in cui inserire l'informazione");
            // 
            // Chk_Includi_Tutte_Le_Categorie
            // 
            this.Chk_Includi_Tutte_Le_Categorie.AutoSize = true;
            this.Chk_Includi_Tutte_Le_Categorie.Location = new System.Drawing.Point(419, 23);
            this.Chk_Includi_Tutte_Le_Categorie.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Includi_Tutte_Le_Categorie.Name = "Chk_Includi_Tutte_Le_Categorie";
            this.Chk_Includi_Tutte_Le_Categorie.Size = new System.Drawing.Size(302, 17);
            this.Chk_Includi_Tutte_Le_Categorie.TabIndex = 6;
            this.Chk_Includi_Tutte_Le_Categorie.Text = "Include anche tutte le Categorie non utilizzate nel computo";
            this.toolTip1.SetToolTip(this.Chk_Includi_Tutte_Le_Categorie, "Include tutte le SuperCategorie, Categorie e SubCategorie nel computo generato, anche quelle non coinvolte nella selezione");
            this.Chk_Includi_Tutte_Le_Categorie.UseVisualStyleBackColor = true;
            this.Chk_Includi_Tutte_Le_Categorie.Click += new System.EventHandler(this.Chk_Includi_Tutte_Le_Categorie_Click);
            // 
            // rb_None
            // 
            this.rb_None.AutoSize = true;
            this.rb_None.Checked = true;
            this.rb_None.Location = new System.Drawing.Point(24, 53);
            this.rb_None.Margin = new System.Windows.Forms.Padding(4);
            this.rb_None.Name = "rb_None";
            this.rb_None.Size = new System.Drawing.Size(100, 17);
            this.rb_None.TabIndex = 8;
            this.rb_None.TabStop = true;
            this.rb_None.Text = "Nessun prefisso";
            this.toolTip1.SetToolTip(this.rb_None, " Genera il computo e nelle SuperCategorie non include alcun prefisso");
            this.rb_None.UseVisualStyleBackColor = true;
            this.rb_None.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // rb_Solo_Fase
            // 
            this.rb_Solo_Fase.AutoSize = true;
            this.rb_Solo_Fase.Location = new System.Drawing.Point(655, 53);
            this.rb_Solo_Fase.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Solo_Fase.Name = "rb_Solo_Fase";
            this.rb_Solo_Fase.Size = new System.Drawing.Size(48, 17);
            this.rb_Solo_Fase.TabIndex = 12;
            this.rb_Solo_Fase.Text = "Fase";
            this.toolTip1.SetToolTip(this.rb_Solo_Fase, " Genera il computo e nelle SuperCategorie include nel loro prefisso la Fase ");
            this.rb_Solo_Fase.UseVisualStyleBackColor = true;
            this.rb_Solo_Fase.CheckedChanged += new System.EventHandler(this.rbSF_CheckedChanged);
            // 
            // rb_Solo_Livello
            // 
            this.rb_Solo_Livello.AutoSize = true;
            this.rb_Solo_Livello.Location = new System.Drawing.Point(557, 53);
            this.rb_Solo_Livello.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Solo_Livello.Name = "rb_Solo_Livello";
            this.rb_Solo_Livello.Size = new System.Drawing.Size(55, 17);
            this.rb_Solo_Livello.TabIndex = 11;
            this.rb_Solo_Livello.Text = "Livello";
            this.toolTip1.SetToolTip(this.rb_Solo_Livello, " Genera il computo e nelle SuperCategorie include nel loro prefisso il Livello ");
            this.rb_Solo_Livello.UseVisualStyleBackColor = true;
            this.rb_Solo_Livello.CheckedChanged += new System.EventHandler(this.rbSL_CheckedChanged);
            // 
            // rb_Fase_Livello
            // 
            this.rb_Fase_Livello.AutoSize = true;
            this.rb_Fase_Livello.Location = new System.Drawing.Point(417, 53);
            this.rb_Fase_Livello.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Fase_Livello.Name = "rb_Fase_Livello";
            this.rb_Fase_Livello.Size = new System.Drawing.Size(87, 17);
            this.rb_Fase_Livello.TabIndex = 10;
            this.rb_Fase_Livello.Text = "Fase - Livello";
            this.toolTip1.SetToolTip(this.rb_Fase_Livello, " Genera il computo e nelle SuperCategorie include nel loro prefisso la Fase ed il Livello ");
            this.rb_Fase_Livello.UseVisualStyleBackColor = true;
            this.rb_Fase_Livello.CheckedChanged += new System.EventHandler(this.rbFL_CheckedChanged);
            // 
            // rb_Livello_Fase
            // 
            this.rb_Livello_Fase.AutoSize = true;
            this.rb_Livello_Fase.Location = new System.Drawing.Point(277, 52);
            this.rb_Livello_Fase.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Livello_Fase.Name = "rb_Livello_Fase";
            this.rb_Livello_Fase.Size = new System.Drawing.Size(87, 17);
            this.rb_Livello_Fase.TabIndex = 9;
            this.rb_Livello_Fase.Text = "Livello - Fase";
            this.toolTip1.SetToolTip(this.rb_Livello_Fase, "Genera il computo e nelle SuperCategorie include nel loro prefisso il Livello e la Fase ");
            this.rb_Livello_Fase.UseVisualStyleBackColor = true;
            this.rb_Livello_Fase.CheckedChanged += new System.EventHandler(this.rbLF_CheckedChanged);
            // 
            // Chk_Gestione_Categorie
            // 
            this.Chk_Gestione_Categorie.AutoSize = true;
            this.Chk_Gestione_Categorie.Checked = true;
            this.Chk_Gestione_Categorie.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Gestione_Categorie.Location = new System.Drawing.Point(15, 23);
            this.Chk_Gestione_Categorie.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Gestione_Categorie.Name = "Chk_Gestione_Categorie";
            this.Chk_Gestione_Categorie.Size = new System.Drawing.Size(290, 17);
            this.Chk_Gestione_Categorie.TabIndex = 5;
            this.Chk_Gestione_Categorie.Text = "Includi la gestione delle Categorie nel computo generato";
            this.toolTip1.SetToolTip(this.Chk_Gestione_Categorie, "Attiva la gestione delle SuperCategorie delle Categorie e SubCategorie nel computo generato");
            this.Chk_Gestione_Categorie.UseVisualStyleBackColor = true;
            this.Chk_Gestione_Categorie.CheckedChanged += new System.EventHandler(this.Chk_Gestione_Categorie_CheckedChanged);
            // 
            // Btn_Prosegui
            // 
            this.Btn_Prosegui.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_Prosegui.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Prosegui.Location = new System.Drawing.Point(1053, 356);
            this.Btn_Prosegui.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_Prosegui.Name = "Btn_Prosegui";
            this.Btn_Prosegui.Size = new System.Drawing.Size(100, 38);
            this.Btn_Prosegui.TabIndex = 0;
            this.Btn_Prosegui.Text = "&Prosegui";
            this.toolTip1.SetToolTip(this.Btn_Prosegui, " Prosegue nella computazione della selezione attiva ");
            this.Btn_Prosegui.Click += new System.EventHandler(this.btnDCF_Click);
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.Location = new System.Drawing.Point(16, 356);
            this.Btn_Esci.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(52, 38);
            this.Btn_Esci.TabIndex = 31;
            this.Btn_Esci.Text = "Esci";
            this.toolTip1.SetToolTip(this.Btn_Esci, " Annulla la computazione della selezione attiva ");
            this.Btn_Esci.Click += new System.EventHandler(this.btnChiudi_Click);
            // 
            // rB_Sostituisci
            // 
            this.rB_Sostituisci.Checked = true;
            this.rB_Sostituisci.Enabled = false;
            this.rB_Sostituisci.Location = new System.Drawing.Point(29, 79);
            this.rB_Sostituisci.Margin = new System.Windows.Forms.Padding(4);
            this.rB_Sostituisci.Name = "rB_Sostituisci";
            this.rB_Sostituisci.Size = new System.Drawing.Size(811, 25);
            this.rB_Sostituisci.TabIndex = 2;
            this.rB_Sostituisci.TabStop = true;
            this.rB_Sostituisci.Text = "Sostituzione totale della precedente esportazione";
            this.toolTip1.SetToolTip(this.rB_Sostituisci, " Genera un nuovo computo e sovrascrive in modo definitivo eventuali computi generati in precedenza e l'intero loro contenuto ");
            this.rB_Sostituisci.CheckedChanged += new System.EventHandler(this.rBSostituisci_CheckedChanged);
            // 
            // Chk_Prefisso_Fasi
            // 
            this.Chk_Prefisso_Fasi.AutoSize = true;
            this.Chk_Prefisso_Fasi.Enabled = false;
            this.Chk_Prefisso_Fasi.Location = new System.Drawing.Point(787, 23);
            this.Chk_Prefisso_Fasi.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Prefisso_Fasi.Name = "Chk_Prefisso_Fasi";
            this.Chk_Prefisso_Fasi.Size = new System.Drawing.Size(259, 17);
            this.Chk_Prefisso_Fasi.TabIndex = 7;
            this.Chk_Prefisso_Fasi.Text = "Esclude il prefisso 'Demolito' o 'Costruito' nelle fasi";
            this.toolTip1.SetToolTip(this.Chk_Prefisso_Fasi, " Attivando questa opzione in presenza di fasi sarà escluso il prefisso 'Fase: Demolito (nomefase)' oppure 'Fase: Costruito' (nomefase) ");
            this.Chk_Prefisso_Fasi.UseVisualStyleBackColor = true;
            this.Chk_Prefisso_Fasi.Click += new System.EventHandler(this.Chk_Prefisso_Fasi_Click);
            // 
            // Chk_Escludi_Nessuna
            // 
            this.Chk_Escludi_Nessuna.AutoSize = true;
            this.Chk_Escludi_Nessuna.Location = new System.Drawing.Point(908, 86);
            this.Chk_Escludi_Nessuna.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Escludi_Nessuna.Name = "Chk_Escludi_Nessuna";
            this.Chk_Escludi_Nessuna.Size = new System.Drawing.Size(157, 17);
            this.Chk_Escludi_Nessuna.TabIndex = 16;
            this.Chk_Escludi_Nessuna.Text = "Esclude il termine 'Nessuna'";
            this.toolTip1.SetToolTip(this.Chk_Escludi_Nessuna, " Attivando questa opzione in presenza di SuperCategorie, Categorie o SubCategorie con il termine 'Nessuna' tale termine sarà escluso ");
            this.Chk_Escludi_Nessuna.UseVisualStyleBackColor = true;
            this.Chk_Escludi_Nessuna.Click += new System.EventHandler(this.Chk_Escludi_Nessuna_Click);
            // 
            // lB_Aggiorna
            // 
            this.lB_Aggiorna.AutoSize = true;
            this.lB_Aggiorna.Location = new System.Drawing.Point(59, 58);
            this.lB_Aggiorna.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lB_Aggiorna.Name = "lB_Aggiorna";
            this.lB_Aggiorna.Size = new System.Drawing.Size(49, 13);
            this.lB_Aggiorna.TabIndex = 63;
            this.lB_Aggiorna.Text = "Aggiorna";
            this.toolTip1.SetToolTip(this.lB_Aggiorna, "Aggiorna");
            // 
            // rB_Aggiorna
            // 
            this.rB_Aggiorna.Enabled = false;
            this.rB_Aggiorna.Location = new System.Drawing.Point(29, 34);
            this.rB_Aggiorna.Margin = new System.Windows.Forms.Padding(4);
            this.rB_Aggiorna.Name = "rB_Aggiorna";
            this.rB_Aggiorna.Size = new System.Drawing.Size(808, 25);
            this.rB_Aggiorna.TabIndex = 1;
            this.rB_Aggiorna.Text = "Aggiorna";
            this.toolTip1.SetToolTip(this.rB_Aggiorna, "Aggiorna");
            this.rB_Aggiorna.CheckedChanged += new System.EventHandler(this.rBAggiorna_CheckedChanged);
            // 
            // Check_Revit_Find
            // 
            this.Check_Revit_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Check_Revit_Find.AutoSize = true;
            this.Check_Revit_Find.Location = new System.Drawing.Point(74, 357);
            this.Check_Revit_Find.Margin = new System.Windows.Forms.Padding(4);
            this.Check_Revit_Find.Name = "Check_Revit_Find";
            this.Check_Revit_Find.Size = new System.Drawing.Size(276, 17);
            this.Check_Revit_Find.TabIndex = 34;
            this.Check_Revit_Find.Text = "REVIT FIND - Evidenzia in Revit le entità selezionate";
            this.toolTip1.SetToolTip(this.Check_Revit_Find, resources.GetString("Check_Revit_Find.ToolTip"));
            this.Check_Revit_Find.UseVisualStyleBackColor = true;
            this.Check_Revit_Find.CheckedChanged += new System.EventHandler(this.Check_Revit_Find_CheckedChanged);
            // 
            // Cmb_Numero_Backup_Office
            // 
            this.Cmb_Numero_Backup_Office.FormattingEnabled = true;
            this.Cmb_Numero_Backup_Office.ItemHeight = 13;
            this.Cmb_Numero_Backup_Office.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.Cmb_Numero_Backup_Office.Location = new System.Drawing.Point(1061, 21);
            this.Cmb_Numero_Backup_Office.Margin = new System.Windows.Forms.Padding(4);
            this.Cmb_Numero_Backup_Office.Name = "Cmb_Numero_Backup_Office";
            this.Cmb_Numero_Backup_Office.Size = new System.Drawing.Size(68, 21);
            this.Cmb_Numero_Backup_Office.TabIndex = 23;
            this.Cmb_Numero_Backup_Office.Text = "1";
            this.toolTip1.SetToolTip(this.Cmb_Numero_Backup_Office, "Numero massimo di copie di backup del file DCF generato (in ordine cronologico)");
            // 
            // Btn_File_Generato_Office
            // 
            this.Btn_File_Generato_Office.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Generato_Office.Location = new System.Drawing.Point(1093, 54);
            this.Btn_File_Generato_Office.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_File_Generato_Office.Name = "Btn_File_Generato_Office";
            this.Btn_File_Generato_Office.Size = new System.Drawing.Size(32, 17);
            this.Btn_File_Generato_Office.TabIndex = 25;
            this.Btn_File_Generato_Office.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Generato_Office, "Consente la selezione del percorso e del nome del file DCF generato");
            this.Btn_File_Generato_Office.Click += new System.EventHandler(this.Btn_File_Generato_Office_Click);
            // 
            // Txt_File_Generato_Office
            // 
            this.Txt_File_Generato_Office.Location = new System.Drawing.Point(339, 53);
            this.Txt_File_Generato_Office.Margin = new System.Windows.Forms.Padding(4);
            this.Txt_File_Generato_Office.Name = "Txt_File_Generato_Office";
            this.Txt_File_Generato_Office.ReadOnly = true;
            this.Txt_File_Generato_Office.Size = new System.Drawing.Size(790, 20);
            this.Txt_File_Generato_Office.TabIndex = 24;
            this.toolTip1.SetToolTip(this.Txt_File_Generato_Office, "Percorso e nome del file DCF generato");
            // 
            // Lbl_File_Generato_Office
            // 
            this.Lbl_File_Generato_Office.AutoSize = true;
            this.Lbl_File_Generato_Office.Location = new System.Drawing.Point(21, 56);
            this.Lbl_File_Generato_Office.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_File_Generato_Office.Name = "Lbl_File_Generato_Office";
            this.Lbl_File_Generato_Office.Size = new System.Drawing.Size(168, 13);
            this.Lbl_File_Generato_Office.TabIndex = 40;
            this.Lbl_File_Generato_Office.Text = "Percorso e nome del file generato:";
            this.toolTip1.SetToolTip(this.Lbl_File_Generato_Office, "Percorso e nome del file DCF generato");
            // 
            // Lbl_Numero_Backup_Office
            // 
            this.Lbl_Numero_Backup_Office.AutoSize = true;
            this.Lbl_Numero_Backup_Office.Location = new System.Drawing.Point(662, 25);
            this.Lbl_Numero_Backup_Office.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_Numero_Backup_Office.Name = "Lbl_Numero_Backup_Office";
            this.Lbl_Numero_Backup_Office.Size = new System.Drawing.Size(215, 13);
            this.Lbl_Numero_Backup_Office.TabIndex = 43;
            this.Lbl_Numero_Backup_Office.Text = "Numero massimo di backup del file generato";
            this.toolTip1.SetToolTip(this.Lbl_Numero_Backup_Office, "Numero massimo di copie di backup del file DCF generato (in ordine cronologico)");
            // 
            // Chk_Estesa
            // 
            this.Chk_Estesa.AutoSize = true;
            this.Chk_Estesa.Location = new System.Drawing.Point(547, 24);
            this.Chk_Estesa.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Estesa.Name = "Chk_Estesa";
            this.Chk_Estesa.Size = new System.Drawing.Size(58, 17);
            this.Chk_Estesa.TabIndex = 45;
            this.Chk_Estesa.Text = "Estesa";
            this.toolTip1.SetToolTip(this.Chk_Estesa, " Attivando questa opzione saranno incluse nel computo generato anche le descrizioni estese ");
            this.Chk_Estesa.UseVisualStyleBackColor = true;
            // 
            // Chk_Breve
            // 
            this.Chk_Breve.AutoSize = true;
            this.Chk_Breve.Location = new System.Drawing.Point(442, 23);
            this.Chk_Breve.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Breve.Name = "Chk_Breve";
            this.Chk_Breve.Size = new System.Drawing.Size(54, 17);
            this.Chk_Breve.TabIndex = 44;
            this.Chk_Breve.Text = "Breve";
            this.toolTip1.SetToolTip(this.Chk_Breve, " Attivando questa opzione saranno incluse nel computo generato anche le descrizioni brevi ");
            this.Chk_Breve.UseVisualStyleBackColor = true;
            // 
            // CmbArticoli
            // 
            this.CmbArticoli.FormattingEnabled = true;
            this.CmbArticoli.ItemHeight = 13;
            this.CmbArticoli.Items.AddRange(new object[] {
            "",
            "0",
            "00",
            "000",
            "0000",
            "00000",
            "000000"});
            this.CmbArticoli.Location = new System.Drawing.Point(998, 84);
            this.CmbArticoli.Margin = new System.Windows.Forms.Padding(4);
            this.CmbArticoli.Name = "CmbArticoli";
            this.CmbArticoli.Size = new System.Drawing.Size(84, 21);
            this.CmbArticoli.TabIndex = 75;
            this.toolTip1.SetToolTip(this.CmbArticoli, "Consente la configurazione della quantità di interi da gestire nella numerazione progressiva degli articoli");
            this.CmbArticoli.Visible = false;
            // 
            // LblArticoli
            // 
            this.LblArticoli.AutoSize = true;
            this.LblArticoli.Location = new System.Drawing.Point(842, 88);
            this.LblArticoli.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblArticoli.Name = "LblArticoli";
            this.LblArticoli.Size = new System.Drawing.Size(120, 13);
            this.LblArticoli.TabIndex = 76;
            this.LblArticoli.Text = "Interi progressivo articoli";
            this.toolTip1.SetToolTip(this.LblArticoli, "Aggiorna");
            this.LblArticoli.Visible = false;
            // 
            // Chk_Valorizza
            // 
            this.Chk_Valorizza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_Valorizza.AutoSize = true;
            this.Chk_Valorizza.Checked = true;
            this.Chk_Valorizza.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Valorizza.Location = new System.Drawing.Point(968, 367);
            this.Chk_Valorizza.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Valorizza.Name = "Chk_Valorizza";
            this.Chk_Valorizza.Size = new System.Drawing.Size(68, 17);
            this.Chk_Valorizza.TabIndex = 36;
            this.Chk_Valorizza.Text = "Valorizza";
            this.toolTip1.SetToolTip(this.Chk_Valorizza, "La disattivazione di questa opzione fa in modo che\r\nil computo generato non contenga alcun importo.\r\nEsso sarà quantificato ma non valorizzato. (Totale = 0 €uro)");
            this.Chk_Valorizza.UseVisualStyleBackColor = true;
            this.Chk_Valorizza.CheckedChanged += new System.EventHandler(this.ChkImporti_CheckedChanged);
            // 
            // LblPrezzo
            // 
            this.LblPrezzo.AutoSize = true;
            this.LblPrezzo.Location = new System.Drawing.Point(842, 112);
            this.LblPrezzo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblPrezzo.Name = "LblPrezzo";
            this.LblPrezzo.Size = new System.Drawing.Size(100, 13);
            this.LblPrezzo.TabIndex = 81;
            this.LblPrezzo.Text = "Prezzo nel computo";
            this.toolTip1.SetToolTip(this.LblPrezzo, "Aggiorna");
            this.LblPrezzo.Visible = false;
            // 
            // CmbPrezzo
            // 
            this.CmbPrezzo.FormattingEnabled = true;
            this.CmbPrezzo.ItemHeight = 13;
            this.CmbPrezzo.Items.AddRange(new object[] {
            "Prezzo 1",
            "Prezzo 2",
            "Prezzo 3",
            "Prezzo 4",
            "Prezzo 5"});
            this.CmbPrezzo.Location = new System.Drawing.Point(998, 108);
            this.CmbPrezzo.Margin = new System.Windows.Forms.Padding(4);
            this.CmbPrezzo.Name = "CmbPrezzo";
            this.CmbPrezzo.Size = new System.Drawing.Size(84, 21);
            this.CmbPrezzo.TabIndex = 80;
            this.toolTip1.SetToolTip(this.CmbPrezzo, "Consente la configurazione del prezzo da adottare nel computo generato ");
            this.CmbPrezzo.Visible = false;
            // 
            // Check_Gestione_Selezioni
            // 
            this.Check_Gestione_Selezioni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Check_Gestione_Selezioni.AutoSize = true;
            this.Check_Gestione_Selezioni.Enabled = false;
            this.Check_Gestione_Selezioni.Location = new System.Drawing.Point(74, 379);
            this.Check_Gestione_Selezioni.Margin = new System.Windows.Forms.Padding(4);
            this.Check_Gestione_Selezioni.Name = "Check_Gestione_Selezioni";
            this.Check_Gestione_Selezioni.Size = new System.Drawing.Size(306, 17);
            this.Check_Gestione_Selezioni.TabIndex = 35;
            this.Check_Gestione_Selezioni.Text = "Archivia ID misure su RigoSingolo in filtri Revit riselezionabili";
            this.toolTip1.SetToolTip(this.Check_Gestione_Selezioni, resources.GetString("Check_Gestione_Selezioni.ToolTip"));
            this.Check_Gestione_Selezioni.UseVisualStyleBackColor = true;
            this.Check_Gestione_Selezioni.CheckedChanged += new System.EventHandler(this.Check_Gestione_Selezioni_CheckedChanged);
            // 
            // ChkIFC
            // 
            this.ChkIFC.AutoSize = true;
            this.ChkIFC.Location = new System.Drawing.Point(846, 44);
            this.ChkIFC.Margin = new System.Windows.Forms.Padding(4);
            this.ChkIFC.Name = "ChkIFC";
            this.ChkIFC.Size = new System.Drawing.Size(164, 17);
            this.ChkIFC.TabIndex = 3;
            this.ChkIFC.Text = "Includi Guid IFC (se presenti) ";
            this.ChkIFC.UseVisualStyleBackColor = true;
            this.ChkIFC.CheckedChanged += new System.EventHandler(this.ChkIFC_CheckedChanged);
            // 
            // Btn_Ordinamento
            // 
            this.Btn_Ordinamento.Location = new System.Drawing.Point(846, 10);
            this.Btn_Ordinamento.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_Ordinamento.Name = "Btn_Ordinamento";
            this.Btn_Ordinamento.Size = new System.Drawing.Size(147, 28);
            this.Btn_Ordinamento.TabIndex = 4;
            this.Btn_Ordinamento.Text = "Ordinamento CME";
            this.Btn_Ordinamento.Click += new System.EventHandler(this.Btn_Ordinamento_Click);
            // 
            // Chk_File_Word
            // 
            this.Chk_File_Word.AutoSize = true;
            this.Chk_File_Word.Location = new System.Drawing.Point(125, 25);
            this.Chk_File_Word.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_File_Word.Name = "Chk_File_Word";
            this.Chk_File_Word.Size = new System.Drawing.Size(89, 17);
            this.Chk_File_Word.TabIndex = 21;
            this.Chk_File_Word.Text = "File MS Word";
            this.Chk_File_Word.UseVisualStyleBackColor = true;
            this.Chk_File_Word.CheckedChanged += new System.EventHandler(this.Chk_File_Word_CheckedChanged);
            // 
            // Chk_File_Excel
            // 
            this.Chk_File_Excel.AutoSize = true;
            this.Chk_File_Excel.Checked = true;
            this.Chk_File_Excel.Location = new System.Drawing.Point(24, 25);
            this.Chk_File_Excel.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_File_Excel.Name = "Chk_File_Excel";
            this.Chk_File_Excel.Size = new System.Drawing.Size(89, 17);
            this.Chk_File_Excel.TabIndex = 20;
            this.Chk_File_Excel.TabStop = true;
            this.Chk_File_Excel.Text = "File MS Excel";
            this.Chk_File_Excel.UseVisualStyleBackColor = true;
            this.Chk_File_Excel.CheckedChanged += new System.EventHandler(this.Chk_File_Excel_CheckedChanged);
            // 
            // Chk_WBS
            // 
            this.Chk_WBS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_WBS.AutoSize = true;
            this.Chk_WBS.Location = new System.Drawing.Point(672, 367);
            this.Chk_WBS.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_WBS.Name = "Chk_WBS";
            this.Chk_WBS.Size = new System.Drawing.Size(187, 17);
            this.Chk_WBS.TabIndex = 37;
            this.Chk_WBS.Text = "Includi la struttura WBS multilivello";
            this.Chk_WBS.UseVisualStyleBackColor = true;
            this.Chk_WBS.CheckedChanged += new System.EventHandler(this.ChkWBS_CheckedChanged);
            // 
            // lB_Sostituisci
            // 
            this.lB_Sostituisci.AutoSize = true;
            this.lB_Sostituisci.Location = new System.Drawing.Point(59, 103);
            this.lB_Sostituisci.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lB_Sostituisci.Name = "lB_Sostituisci";
            this.lB_Sostituisci.Size = new System.Drawing.Size(54, 13);
            this.lB_Sostituisci.TabIndex = 64;
            this.lB_Sostituisci.Text = "Sostituisci";
            // 
            // SalvaFileDcf
            // 
            this.SalvaFileDcf.AddExtension = false;
            this.SalvaFileDcf.CreatePrompt = true;
            this.SalvaFileDcf.DefaultExt = "Dcf";
            this.SalvaFileDcf.Filter = "Document Computation Format (*.dcf)|*.dcf";
            this.SalvaFileDcf.Title = "Selezionare il file DCF da generare";
            // 
            // Gruppo_Computo_Generato
            // 
            this.Gruppo_Computo_Generato.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Gruppo_Computo_Generato.Controls.Add(this.Chk_File_XML);
            this.Gruppo_Computo_Generato.Controls.Add(this.Chk_File_XPWE);
            this.Gruppo_Computo_Generato.Controls.Add(this.Chk_File_DCF);
            this.Gruppo_Computo_Generato.Controls.Add(this.Cmb_Numero_Backup);
            this.Gruppo_Computo_Generato.Controls.Add(this.Btn_File_Generato);
            this.Gruppo_Computo_Generato.Controls.Add(this.Txt_File_Generato);
            this.Gruppo_Computo_Generato.Controls.Add(this.Lbl_File_Generato);
            this.Gruppo_Computo_Generato.Controls.Add(this.Lbl_Numero_Backup);
            this.Gruppo_Computo_Generato.Location = new System.Drawing.Point(16, 245);
            this.Gruppo_Computo_Generato.Margin = new System.Windows.Forms.Padding(4);
            this.Gruppo_Computo_Generato.Name = "Gruppo_Computo_Generato";
            this.Gruppo_Computo_Generato.Padding = new System.Windows.Forms.Padding(4);
            this.Gruppo_Computo_Generato.Size = new System.Drawing.Size(1137, 86);
            this.Gruppo_Computo_Generato.TabIndex = 62;
            this.Gruppo_Computo_Generato.TabStop = false;
            this.Gruppo_Computo_Generato.Text = "Configurazione del file di computo generato";
            // 
            // Gruppo_Computo_Generato_Office
            // 
            this.Gruppo_Computo_Generato_Office.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Chk_Estesa);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Chk_Breve);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Chk_File_Word);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Chk_File_Excel);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Cmb_Numero_Backup_Office);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Btn_File_Generato_Office);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Txt_File_Generato_Office);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Lbl_File_Generato_Office);
            this.Gruppo_Computo_Generato_Office.Controls.Add(this.Lbl_Numero_Backup_Office);
            this.Gruppo_Computo_Generato_Office.Location = new System.Drawing.Point(15, 245);
            this.Gruppo_Computo_Generato_Office.Margin = new System.Windows.Forms.Padding(4);
            this.Gruppo_Computo_Generato_Office.Name = "Gruppo_Computo_Generato_Office";
            this.Gruppo_Computo_Generato_Office.Padding = new System.Windows.Forms.Padding(4);
            this.Gruppo_Computo_Generato_Office.Size = new System.Drawing.Size(1137, 86);
            this.Gruppo_Computo_Generato_Office.TabIndex = 71;
            this.Gruppo_Computo_Generato_Office.TabStop = false;
            this.Gruppo_Computo_Generato_Office.Text = "Configurazione del file di computo generato";
            this.Gruppo_Computo_Generato_Office.Visible = false;
            // 
            // Gruppo_Fasi_E_Livelli
            // 
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Chk_Sub_Categorie_Da_Parametro_Piano);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Chk_Categorie_Da_Parametro_Edificio);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Cmb_Colloca);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Lbl_Colloca);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Chk_Includi_Tutte_Le_Categorie);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.rb_None);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.rb_Solo_Fase);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.rb_Solo_Livello);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.rb_Fase_Livello);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.rb_Livello_Fase);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Chk_Gestione_Categorie);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Chk_Escludi_Nessuna);
            this.Gruppo_Fasi_E_Livelli.Controls.Add(this.Chk_Prefisso_Fasi);
            this.Gruppo_Fasi_E_Livelli.Location = new System.Drawing.Point(16, 125);
            this.Gruppo_Fasi_E_Livelli.Margin = new System.Windows.Forms.Padding(4);
            this.Gruppo_Fasi_E_Livelli.Name = "Gruppo_Fasi_E_Livelli";
            this.Gruppo_Fasi_E_Livelli.Padding = new System.Windows.Forms.Padding(4);
            this.Gruppo_Fasi_E_Livelli.Size = new System.Drawing.Size(1137, 112);
            this.Gruppo_Fasi_E_Livelli.TabIndex = 60;
            this.Gruppo_Fasi_E_Livelli.TabStop = false;
            this.Gruppo_Fasi_E_Livelli.Text = "Selezionare l'ordine di esportazione desiderato (Prefisso opzionale nella gestione delle Categorie)";
            // 
            // Lbl_Info_01
            // 
            this.Lbl_Info_01.AutoSize = true;
            this.Lbl_Info_01.Location = new System.Drawing.Point(16, 14);
            this.Lbl_Info_01.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_Info_01.Name = "Lbl_Info_01";
            this.Lbl_Info_01.Size = new System.Drawing.Size(244, 13);
            this.Lbl_Info_01.TabIndex = 59;
            this.Lbl_Info_01.Text = "Selezionare la modalità di esportazione desiderata:";
            // 
            // ChkArticoli
            // 
            this.ChkArticoli.AutoSize = true;
            this.ChkArticoli.Location = new System.Drawing.Point(846, 63);
            this.ChkArticoli.Margin = new System.Windows.Forms.Padding(4);
            this.ChkArticoli.Name = "ChkArticoli";
            this.ChkArticoli.Size = new System.Drawing.Size(151, 17);
            this.ChkArticoli.TabIndex = 77;
            this.ChkArticoli.Text = "Includi articoli nel computo";
            this.ChkArticoli.UseVisualStyleBackColor = true;
            this.ChkArticoli.CheckedChanged += new System.EventHandler(this.ChkArticoli_CheckedChanged);
            // 
            // Btn_Sincronizzazioni
            // 
            this.Btn_Sincronizzazioni.Location = new System.Drawing.Point(1006, 10);
            this.Btn_Sincronizzazioni.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_Sincronizzazioni.Name = "Btn_Sincronizzazioni";
            this.Btn_Sincronizzazioni.Size = new System.Drawing.Size(147, 28);
            this.Btn_Sincronizzazioni.TabIndex = 79;
            this.Btn_Sincronizzazioni.Text = "Sincronizzazioni";
            this.Btn_Sincronizzazioni.Visible = false;
            this.Btn_Sincronizzazioni.Click += new System.EventHandler(this.Btn_Capitoli_Click);
            // 
            // Gruppo_Computo_Generato_888SP
            // 
            this.Gruppo_Computo_Generato_888SP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Chk_Estesa_888SP);
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Chk_Breve_888SP);
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Cmb_Numero_Backup_888SP);
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Btn_File_Generato_888SP);
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Txt_File_Generato_888SP);
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Lbl_File_Generato_888SP);
            this.Gruppo_Computo_Generato_888SP.Controls.Add(this.Lbl_Numero_Backup_888SP);
            this.Gruppo_Computo_Generato_888SP.Location = new System.Drawing.Point(15, 245);
            this.Gruppo_Computo_Generato_888SP.Margin = new System.Windows.Forms.Padding(4);
            this.Gruppo_Computo_Generato_888SP.Name = "Gruppo_Computo_Generato_888SP";
            this.Gruppo_Computo_Generato_888SP.Padding = new System.Windows.Forms.Padding(4);
            this.Gruppo_Computo_Generato_888SP.Size = new System.Drawing.Size(1137, 86);
            this.Gruppo_Computo_Generato_888SP.TabIndex = 82;
            this.Gruppo_Computo_Generato_888SP.TabStop = false;
            this.Gruppo_Computo_Generato_888SP.Text = "Configurazione del file di computo generato";
            this.Gruppo_Computo_Generato_888SP.Visible = false;
            // 
            // Chk_Estesa_888SP
            // 
            this.Chk_Estesa_888SP.AutoSize = true;
            this.Chk_Estesa_888SP.Location = new System.Drawing.Point(547, 24);
            this.Chk_Estesa_888SP.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Estesa_888SP.Name = "Chk_Estesa_888SP";
            this.Chk_Estesa_888SP.Size = new System.Drawing.Size(58, 17);
            this.Chk_Estesa_888SP.TabIndex = 23;
            this.Chk_Estesa_888SP.Text = "Estesa";
            this.toolTip1.SetToolTip(this.Chk_Estesa_888SP, " Attivando questa opzione saranno incluse nel computo generato anche le descrizioni estese ");
            this.Chk_Estesa_888SP.UseVisualStyleBackColor = true;
            // 
            // Chk_Breve_888SP
            // 
            this.Chk_Breve_888SP.AutoSize = true;
            this.Chk_Breve_888SP.Location = new System.Drawing.Point(442, 23);
            this.Chk_Breve_888SP.Margin = new System.Windows.Forms.Padding(4);
            this.Chk_Breve_888SP.Name = "Chk_Breve_888SP";
            this.Chk_Breve_888SP.Size = new System.Drawing.Size(54, 17);
            this.Chk_Breve_888SP.TabIndex = 22;
            this.Chk_Breve_888SP.Text = "Breve";
            this.toolTip1.SetToolTip(this.Chk_Breve_888SP, " Attivando questa opzione saranno incluse nel computo generato anche le descrizioni brevi ");
            this.Chk_Breve_888SP.UseVisualStyleBackColor = true;
            // 
            // Cmb_Numero_Backup_888SP
            // 
            this.Cmb_Numero_Backup_888SP.FormattingEnabled = true;
            this.Cmb_Numero_Backup_888SP.ItemHeight = 13;
            this.Cmb_Numero_Backup_888SP.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.Cmb_Numero_Backup_888SP.Location = new System.Drawing.Point(1061, 21);
            this.Cmb_Numero_Backup_888SP.Margin = new System.Windows.Forms.Padding(4);
            this.Cmb_Numero_Backup_888SP.Name = "Cmb_Numero_Backup_888SP";
            this.Cmb_Numero_Backup_888SP.Size = new System.Drawing.Size(68, 21);
            this.Cmb_Numero_Backup_888SP.TabIndex = 23;
            this.Cmb_Numero_Backup_888SP.Text = "1";
            // 
            // Btn_File_Generato_888SP
            // 
            this.Btn_File_Generato_888SP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Generato_888SP.Location = new System.Drawing.Point(1090, 54);
            this.Btn_File_Generato_888SP.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_File_Generato_888SP.Name = "Btn_File_Generato_888SP";
            this.Btn_File_Generato_888SP.Size = new System.Drawing.Size(35, 17);
            this.Btn_File_Generato_888SP.TabIndex = 26;
            this.Btn_File_Generato_888SP.Text = "···";
            // 
            // Txt_File_Generato_888SP
            // 
            this.Txt_File_Generato_888SP.Location = new System.Drawing.Point(339, 53);
            this.Txt_File_Generato_888SP.Margin = new System.Windows.Forms.Padding(4);
            this.Txt_File_Generato_888SP.Name = "Txt_File_Generato_888SP";
            this.Txt_File_Generato_888SP.ReadOnly = true;
            this.Txt_File_Generato_888SP.Size = new System.Drawing.Size(790, 20);
            this.Txt_File_Generato_888SP.TabIndex = 25;
            // 
            // Lbl_File_Generato_888SP
            // 
            this.Lbl_File_Generato_888SP.AutoSize = true;
            this.Lbl_File_Generato_888SP.Location = new System.Drawing.Point(21, 56);
            this.Lbl_File_Generato_888SP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_File_Generato_888SP.Name = "Lbl_File_Generato_888SP";
            this.Lbl_File_Generato_888SP.Size = new System.Drawing.Size(168, 13);
            this.Lbl_File_Generato_888SP.TabIndex = 40;
            this.Lbl_File_Generato_888SP.Text = "Percorso e nome del file generato:";
            // 
            // Lbl_Numero_Backup_888SP
            // 
            this.Lbl_Numero_Backup_888SP.AutoSize = true;
            this.Lbl_Numero_Backup_888SP.Location = new System.Drawing.Point(662, 25);
            this.Lbl_Numero_Backup_888SP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_Numero_Backup_888SP.Name = "Lbl_Numero_Backup_888SP";
            this.Lbl_Numero_Backup_888SP.Size = new System.Drawing.Size(215, 13);
            this.Lbl_Numero_Backup_888SP.TabIndex = 43;
            this.Lbl_Numero_Backup_888SP.Text = "Numero massimo di backup del file generato";
            // 
            // Form_Sel_Cmpt
            // 
            this.AcceptButton = this.Btn_Prosegui;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(1172, 413);
            this.Controls.Add(this.Gruppo_Computo_Generato_888SP);
            this.Controls.Add(this.Check_Gestione_Selezioni);
            this.Controls.Add(this.Gruppo_Computo_Generato_Office);
            this.Controls.Add(this.LblPrezzo);
            this.Controls.Add(this.CmbPrezzo);
            this.Controls.Add(this.Chk_Valorizza);
            this.Controls.Add(this.Chk_Filtro_MEP);
            this.Controls.Add(this.Btn_Sincronizzazioni);
            this.Controls.Add(this.ChkArticoli);
            this.Controls.Add(this.LblArticoli);
            this.Controls.Add(this.Gruppo_Computo_Generato);
            this.Controls.Add(this.CmbArticoli);
            this.Controls.Add(this.Btn_Ordinamento);
            this.Controls.Add(this.ChkIFC);
            this.Controls.Add(this.lB_Sostituisci);
            this.Controls.Add(this.lB_Aggiorna);
            this.Controls.Add(this.Gruppo_Fasi_E_Livelli);
            this.Controls.Add(this.Lbl_Info_01);
            this.Controls.Add(this.Btn_Prosegui);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.rB_Sostituisci);
            this.Controls.Add(this.rB_Aggiorna);
            this.Controls.Add(this.Chk_WBS);
            this.Controls.Add(this.Check_Revit_Find);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Sel_Cmpt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurare la modalità di esportazione desiderata";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Sel_Cmpt_FormClosing);
            this.Load += new System.EventHandler(this.Form_SelCmpt_Load);
            this.Gruppo_Computo_Generato.ResumeLayout(false);
            this.Gruppo_Computo_Generato.PerformLayout();
            this.Gruppo_Computo_Generato_Office.ResumeLayout(false);
            this.Gruppo_Computo_Generato_Office.PerformLayout();
            this.Gruppo_Fasi_E_Livelli.ResumeLayout(false);
            this.Gruppo_Fasi_E_Livelli.PerformLayout();
            this.Gruppo_Computo_Generato_888SP.ResumeLayout(false);
            this.Gruppo_Computo_Generato_888SP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog SalvaFileDcf;
        public System.Windows.Forms.CheckBox Chk_Filtro_MEP;
        public System.Windows.Forms.CheckBox Chk_WBS;
        private System.Windows.Forms.Label lB_Sostituisci;
        private System.Windows.Forms.Label lB_Aggiorna;
        private System.Windows.Forms.GroupBox Gruppo_Computo_Generato;
        private System.Windows.Forms.RadioButton Chk_File_XML;
        private System.Windows.Forms.RadioButton Chk_File_XPWE;
        private System.Windows.Forms.RadioButton Chk_File_DCF;
        private System.Windows.Forms.ComboBox Cmb_Numero_Backup;
        private System.Windows.Forms.Button Btn_File_Generato;
        private System.Windows.Forms.TextBox Txt_File_Generato;
        private System.Windows.Forms.Label Lbl_File_Generato;
        private System.Windows.Forms.Label Lbl_Numero_Backup;
        private System.Windows.Forms.GroupBox Gruppo_Fasi_E_Livelli;
        public System.Windows.Forms.CheckBox Chk_Sub_Categorie_Da_Parametro_Piano;
        public System.Windows.Forms.CheckBox Chk_Categorie_Da_Parametro_Edificio;
        public System.Windows.Forms.ComboBox Cmb_Colloca;
        private System.Windows.Forms.Label Lbl_Colloca;
        public System.Windows.Forms.CheckBox Chk_Includi_Tutte_Le_Categorie;
        private System.Windows.Forms.RadioButton rb_None;
        private System.Windows.Forms.RadioButton rb_Solo_Fase;
        private System.Windows.Forms.RadioButton rb_Solo_Livello;
        private System.Windows.Forms.RadioButton rb_Fase_Livello;
        private System.Windows.Forms.RadioButton rb_Livello_Fase;
        public System.Windows.Forms.CheckBox Chk_Gestione_Categorie;
        private System.Windows.Forms.Label Lbl_Info_01;
        private System.Windows.Forms.Button Btn_Prosegui;
        private System.Windows.Forms.Button Btn_Esci;
        public System.Windows.Forms.RadioButton rB_Sostituisci;
        public System.Windows.Forms.RadioButton rB_Aggiorna;
        public System.Windows.Forms.CheckBox Chk_Prefisso_Fasi;
        public System.Windows.Forms.CheckBox Chk_Escludi_Nessuna;
        public System.Windows.Forms.CheckBox Check_Revit_Find;
        private System.Windows.Forms.GroupBox Gruppo_Computo_Generato_Office;
        private System.Windows.Forms.RadioButton Chk_File_Word;
        private System.Windows.Forms.RadioButton Chk_File_Excel;
        private System.Windows.Forms.ComboBox Cmb_Numero_Backup_Office;
        private System.Windows.Forms.Button Btn_File_Generato_Office;
        private System.Windows.Forms.TextBox Txt_File_Generato_Office;
        private System.Windows.Forms.Label Lbl_File_Generato_Office;
        private System.Windows.Forms.Label Lbl_Numero_Backup_Office;
        public System.Windows.Forms.CheckBox Chk_Estesa;
        public System.Windows.Forms.CheckBox Chk_Breve;
        public System.Windows.Forms.CheckBox ChkIFC;
        private System.Windows.Forms.Button Btn_Ordinamento;
        public System.Windows.Forms.ComboBox CmbArticoli;
        private System.Windows.Forms.Label LblArticoli;
        public System.Windows.Forms.CheckBox ChkArticoli;
        private System.Windows.Forms.Button Btn_Sincronizzazioni;
        public System.Windows.Forms.CheckBox Chk_Valorizza;
        private System.Windows.Forms.Label LblPrezzo;
        public System.Windows.Forms.ComboBox CmbPrezzo;
        public System.Windows.Forms.CheckBox Check_Gestione_Selezioni;
        private System.Windows.Forms.GroupBox Gruppo_Computo_Generato_888SP;
        public System.Windows.Forms.CheckBox Chk_Estesa_888SP;
        public System.Windows.Forms.CheckBox Chk_Breve_888SP;
        private System.Windows.Forms.ComboBox Cmb_Numero_Backup_888SP;
        private System.Windows.Forms.Button Btn_File_Generato_888SP;
        private System.Windows.Forms.TextBox Txt_File_Generato_888SP;
        private System.Windows.Forms.Label Lbl_File_Generato_888SP;
        private System.Windows.Forms.Label Lbl_Numero_Backup_888SP;
    }
}
