namespace Kernel
{
    partial class Form_UpdateEp
    {
        /// <summary>
        /// Required designer variable.(Variabile di progettazione necessaria.)
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false. (true se le risorse gestite devono essere eliminate altrimenti false.)</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code (Codici generati da Progettazione finestre)

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor. (Metodo richiesto per il supporto di progettazione - non modificare il contenuto di questo metodo col codice.)
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_UpdateEp));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.GruppoSchede = new System.Windows.Forms.TabControl();
            this.Scheda_Progetto = new System.Windows.Forms.TabPage();
            this.Lbl_Info_01 = new System.Windows.Forms.Label();
            this.Lbl_File_Rrf = new System.Windows.Forms.Label();
            this.Btn_File_Rrf = new System.Windows.Forms.Button();
            this.Txt_File_Rrf = new System.Windows.Forms.TextBox();
            this.Scheda_Entità = new System.Windows.Forms.TabPage();
            this.Chk_Tutte = new System.Windows.Forms.CheckBox();
            this.Lbl_Info_02 = new System.Windows.Forms.Label();
            this.Rb_Tutte_Selezione_Attivo = new System.Windows.Forms.RadioButton();
            this.Rb_Tutte_Vista_Attiva = new System.Windows.Forms.RadioButton();
            this.Rb_Tutte_Progetto_Attivo = new System.Windows.Forms.RadioButton();
            this.Scheda_Listino = new System.Windows.Forms.TabPage();
            this.LblFormattazione = new System.Windows.Forms.Label();
            this.Chk_Crb = new System.Windows.Forms.CheckBox();
            this.Rb_File_Xml = new System.Windows.Forms.RadioButton();
            this.Btn_File_Xml = new System.Windows.Forms.Button();
            this.Txt_File_Xml = new System.Windows.Forms.TextBox();
            this.Rb_File_Xpwe = new System.Windows.Forms.RadioButton();
            this.Btn_File_Xpwe = new System.Windows.Forms.Button();
            this.Txt_File_Xpwe = new System.Windows.Forms.TextBox();
            this.Rb_File_Dcf = new System.Windows.Forms.RadioButton();
            this.Btn_File_Dcf = new System.Windows.Forms.Button();
            this.Txt_File_Dcf = new System.Windows.Forms.TextBox();
            this.Lbl_Info_03 = new System.Windows.Forms.Label();
            this.Scheda_Campi = new System.Windows.Forms.TabPage();
            this.CmbPrezzi = new System.Windows.Forms.ComboBox();
            this.Chk_Prezzo = new System.Windows.Forms.CheckBox();
            this.Chk_Estesa = new System.Windows.Forms.CheckBox();
            this.Chk_Sintetica = new System.Windows.Forms.CheckBox();
            this.Chk_Breve = new System.Windows.Forms.CheckBox();
            this.Lbl_Info_04 = new System.Windows.Forms.Label();
            this.Scheda_Selezione = new System.Windows.Forms.TabPage();
            this.Btn_Scansiona = new System.Windows.Forms.Button();
            this.Griglia = new System.Windows.Forms.DataGridView();
            this.IdEp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Chk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tariffa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc_Sintetica_a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc_Sintetica_n = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc_Breve_a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc_Breve_n = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc_Estesa_a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc_Estesa_n = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prezzo_a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prezzo_n = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.Btn_Aggiorna = new System.Windows.Forms.Button();
            this.ApriFile = new System.Windows.Forms.OpenFileDialog();
            this.BtnDeSelTutto = new System.Windows.Forms.Button();
            this.BtnSelTutto = new System.Windows.Forms.Button();
            this.Btn_CopiaNegliAppunti = new System.Windows.Forms.Button();
            this.GruppoSchede.SuspendLayout();
            this.Scheda_Progetto.SuspendLayout();
            this.Scheda_Entità.SuspendLayout();
            this.Scheda_Listino.SuspendLayout();
            this.Scheda_Campi.SuspendLayout();
            this.Scheda_Selezione.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Griglia)).BeginInit();
            this.SuspendLayout();
            // 
            // GruppoSchede
            // 
            this.GruppoSchede.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GruppoSchede.Controls.Add(this.Scheda_Progetto);
            this.GruppoSchede.Controls.Add(this.Scheda_Entità);
            this.GruppoSchede.Controls.Add(this.Scheda_Listino);
            this.GruppoSchede.Controls.Add(this.Scheda_Campi);
            this.GruppoSchede.Controls.Add(this.Scheda_Selezione);
            this.GruppoSchede.Location = new System.Drawing.Point(12, 8);
            this.GruppoSchede.Name = "GruppoSchede";
            this.GruppoSchede.SelectedIndex = 0;
            this.GruppoSchede.Size = new System.Drawing.Size(647, 222);
            this.GruppoSchede.TabIndex = 30;
            this.GruppoSchede.SelectedIndexChanged += new System.EventHandler(this.GruppoSchede_SelectedIndexChanged);
            // 
            // Scheda_Progetto
            // 
            this.Scheda_Progetto.BackColor = System.Drawing.Color.Transparent;
            this.Scheda_Progetto.Controls.Add(this.Lbl_Info_01);
            this.Scheda_Progetto.Controls.Add(this.Lbl_File_Rrf);
            this.Scheda_Progetto.Controls.Add(this.Btn_File_Rrf);
            this.Scheda_Progetto.Controls.Add(this.Txt_File_Rrf);
            this.Scheda_Progetto.Location = new System.Drawing.Point(4, 22);
            this.Scheda_Progetto.Name = "Scheda_Progetto";
            this.Scheda_Progetto.Padding = new System.Windows.Forms.Padding(3);
            this.Scheda_Progetto.Size = new System.Drawing.Size(639, 196);
            this.Scheda_Progetto.TabIndex = 0;
            this.Scheda_Progetto.Text = "Progetto da aggiornare";
            // 
            // Lbl_Info_01
            // 
            this.Lbl_Info_01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Info_01.Location = new System.Drawing.Point(17, 72);
            this.Lbl_Info_01.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Info_01.Name = "Lbl_Info_01";
            this.Lbl_Info_01.Size = new System.Drawing.Size(605, 83);
            this.Lbl_Info_01.TabIndex = 14;
            this.Lbl_Info_01.Text = resources.GetString("Lbl_Info_01.Text");
            this.Lbl_Info_01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_File_Rrf
            // 
            this.Lbl_File_Rrf.Location = new System.Drawing.Point(17, 15);
            this.Lbl_File_Rrf.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_File_Rrf.Name = "Lbl_File_Rrf";
            this.Lbl_File_Rrf.Size = new System.Drawing.Size(617, 18);
            this.Lbl_File_Rrf.TabIndex = 11;
            this.Lbl_File_Rrf.Text = "Selezionare il file ZalviRa (RRF) contenente le voci di EP da aggiornare:";
            this.Lbl_File_Rrf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Btn_File_Rrf
            // 
            this.Btn_File_Rrf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Rrf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Rrf.Location = new System.Drawing.Point(594, 45);
            this.Btn_File_Rrf.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_File_Rrf.Name = "Btn_File_Rrf";
            this.Btn_File_Rrf.Size = new System.Drawing.Size(27, 18);
            this.Btn_File_Rrf.TabIndex = 2;
            this.Btn_File_Rrf.Text = "···";
            this.Btn_File_Rrf.Click += new System.EventHandler(this.Btn_File_Rrf_Click);
            // 
            // Txt_File_Rrf
            // 
            this.Txt_File_Rrf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Rrf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Rrf.Location = new System.Drawing.Point(17, 44);
            this.Txt_File_Rrf.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_File_Rrf.Name = "Txt_File_Rrf";
            this.Txt_File_Rrf.ReadOnly = true;
            this.Txt_File_Rrf.Size = new System.Drawing.Size(605, 20);
            this.Txt_File_Rrf.TabIndex = 1;
            // 
            // Scheda_Entità
            // 
            this.Scheda_Entità.Controls.Add(this.Chk_Tutte);
            this.Scheda_Entità.Controls.Add(this.Lbl_Info_02);
            this.Scheda_Entità.Controls.Add(this.Rb_Tutte_Selezione_Attivo);
            this.Scheda_Entità.Controls.Add(this.Rb_Tutte_Vista_Attiva);
            this.Scheda_Entità.Controls.Add(this.Rb_Tutte_Progetto_Attivo);
            this.Scheda_Entità.Location = new System.Drawing.Point(4, 22);
            this.Scheda_Entità.Name = "Scheda_Entità";
            this.Scheda_Entità.Padding = new System.Windows.Forms.Padding(3);
            this.Scheda_Entità.Size = new System.Drawing.Size(639, 196);
            this.Scheda_Entità.TabIndex = 1;
            this.Scheda_Entità.Text = "Entità da Aggiornare";
            this.Scheda_Entità.UseVisualStyleBackColor = true;
            // 
            // Chk_Tutte
            // 
            this.Chk_Tutte.AutoSize = true;
            this.Chk_Tutte.Checked = true;
            this.Chk_Tutte.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Tutte.Location = new System.Drawing.Point(43, 73);
            this.Chk_Tutte.Name = "Chk_Tutte";
            this.Chk_Tutte.Size = new System.Drawing.Size(454, 17);
            this.Chk_Tutte.TabIndex = 4;
            this.Chk_Tutte.Text = "Includi nella ricerca anche tutte le tariffe rimosse ma comunque presenti nell\'arc" +
    "hivio (file rrf)";
            this.Chk_Tutte.UseVisualStyleBackColor = true;
            // 
            // Lbl_Info_02
            // 
            this.Lbl_Info_02.Location = new System.Drawing.Point(17, 15);
            this.Lbl_Info_02.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Info_02.Name = "Lbl_Info_02";
            this.Lbl_Info_02.Size = new System.Drawing.Size(617, 18);
            this.Lbl_Info_02.TabIndex = 19;
            this.Lbl_Info_02.Text = "Selezionare le entità del progetto selezionato da aggiornare";
            this.Lbl_Info_02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Rb_Tutte_Selezione_Attivo
            // 
            this.Rb_Tutte_Selezione_Attivo.AutoSize = true;
            this.Rb_Tutte_Selezione_Attivo.Location = new System.Drawing.Point(18, 129);
            this.Rb_Tutte_Selezione_Attivo.Name = "Rb_Tutte_Selezione_Attivo";
            this.Rb_Tutte_Selezione_Attivo.Size = new System.Drawing.Size(541, 17);
            this.Rb_Tutte_Selezione_Attivo.TabIndex = 6;
            this.Rb_Tutte_Selezione_Attivo.Text = " Rileva e confronta esclusivamente tutte le entità presenti nella SELEZIONE corre" +
    "nte del progetto Revit attivo";
            this.Rb_Tutte_Selezione_Attivo.UseVisualStyleBackColor = true;
            // 
            // Rb_Tutte_Vista_Attiva
            // 
            this.Rb_Tutte_Vista_Attiva.AutoSize = true;
            this.Rb_Tutte_Vista_Attiva.Location = new System.Drawing.Point(18, 101);
            this.Rb_Tutte_Vista_Attiva.Name = "Rb_Tutte_Vista_Attiva";
            this.Rb_Tutte_Vista_Attiva.Size = new System.Drawing.Size(500, 17);
            this.Rb_Tutte_Vista_Attiva.TabIndex = 5;
            this.Rb_Tutte_Vista_Attiva.Text = " Rileva e confronta esclusivamente le sole entità visibili nella VISTA corrente d" +
    "el progetto Revit attivo";
            this.Rb_Tutte_Vista_Attiva.UseVisualStyleBackColor = true;
            // 
            // Rb_Tutte_Progetto_Attivo
            // 
            this.Rb_Tutte_Progetto_Attivo.AutoSize = true;
            this.Rb_Tutte_Progetto_Attivo.Checked = true;
            this.Rb_Tutte_Progetto_Attivo.Location = new System.Drawing.Point(18, 45);
            this.Rb_Tutte_Progetto_Attivo.Name = "Rb_Tutte_Progetto_Attivo";
            this.Rb_Tutte_Progetto_Attivo.Size = new System.Drawing.Size(440, 17);
            this.Rb_Tutte_Progetto_Attivo.TabIndex = 3;
            this.Rb_Tutte_Progetto_Attivo.TabStop = true;
            this.Rb_Tutte_Progetto_Attivo.Text = " Rileva e confronta TUTTE le entità presenti nel progetto Revit attivo (file rrf " +
    "selezionato)";
            this.Rb_Tutte_Progetto_Attivo.UseVisualStyleBackColor = true;
            this.Rb_Tutte_Progetto_Attivo.CheckedChanged += new System.EventHandler(this.Rb_Tutte_Progetto_Attivo_CheckedChanged);
            // 
            // Scheda_Listino
            // 
            this.Scheda_Listino.Controls.Add(this.LblFormattazione);
            this.Scheda_Listino.Controls.Add(this.Chk_Crb);
            this.Scheda_Listino.Controls.Add(this.Rb_File_Xml);
            this.Scheda_Listino.Controls.Add(this.Btn_File_Xml);
            this.Scheda_Listino.Controls.Add(this.Txt_File_Xml);
            this.Scheda_Listino.Controls.Add(this.Rb_File_Xpwe);
            this.Scheda_Listino.Controls.Add(this.Btn_File_Xpwe);
            this.Scheda_Listino.Controls.Add(this.Txt_File_Xpwe);
            this.Scheda_Listino.Controls.Add(this.Rb_File_Dcf);
            this.Scheda_Listino.Controls.Add(this.Btn_File_Dcf);
            this.Scheda_Listino.Controls.Add(this.Txt_File_Dcf);
            this.Scheda_Listino.Controls.Add(this.Lbl_Info_03);
            this.Scheda_Listino.Location = new System.Drawing.Point(4, 22);
            this.Scheda_Listino.Name = "Scheda_Listino";
            this.Scheda_Listino.Size = new System.Drawing.Size(639, 196);
            this.Scheda_Listino.TabIndex = 2;
            this.Scheda_Listino.Text = "Listino da confrontare";
            this.Scheda_Listino.UseVisualStyleBackColor = true;
            // 
            // LblFormattazione
            // 
            this.LblFormattazione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblFormattazione.Location = new System.Drawing.Point(168, 70);
            this.LblFormattazione.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblFormattazione.Name = "LblFormattazione";
            this.LblFormattazione.Size = new System.Drawing.Size(463, 122);
            this.LblFormattazione.TabIndex = 20;
            this.LblFormattazione.Text = "La formattazione del file excel deve prevedere le segueti colonne:\r\nA\r\nB\r\nC\r\nD\r" +
    "\nE\r\nF\r\nG\r\nH";
            this.LblFormattazione.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFormattazione.Visible = false;
            // 
            // Chk_Crb
            // 
            this.Chk_Crb.AutoSize = true;
            this.Chk_Crb.Location = new System.Drawing.Point(18, 72);
            this.Chk_Crb.Name = "Chk_Crb";
            this.Chk_Crb.Size = new System.Drawing.Size(137, 17);
            this.Chk_Crb.TabIndex = 19;
            this.Chk_Crb.Text = "Listino compatibile CRB";
            this.Chk_Crb.UseVisualStyleBackColor = true;
            this.Chk_Crb.Visible = false;
            this.Chk_Crb.CheckedChanged += new System.EventHandler(this.Chk_Crb_CheckedChanged);
            // 
            // Rb_File_Xml
            // 
            this.Rb_File_Xml.AutoSize = true;
            this.Rb_File_Xml.Location = new System.Drawing.Point(18, 97);
            this.Rb_File_Xml.Name = "Rb_File_Xml";
            this.Rb_File_Xml.Size = new System.Drawing.Size(85, 17);
            this.Rb_File_Xml.TabIndex = 13;
            this.Rb_File_Xml.Text = " PriMus XML";
            this.Rb_File_Xml.UseVisualStyleBackColor = true;
            this.Rb_File_Xml.CheckedChanged += new System.EventHandler(this.Rb_File_Xml_CheckedChanged);
            // 
            // Btn_File_Xml
            // 
            this.Btn_File_Xml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Xml.Enabled = false;
            this.Btn_File_Xml.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Xml.Location = new System.Drawing.Point(598, 95);
            this.Btn_File_Xml.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_File_Xml.Name = "Btn_File_Xml";
            this.Btn_File_Xml.Size = new System.Drawing.Size(27, 18);
            this.Btn_File_Xml.TabIndex = 15;
            this.Btn_File_Xml.Text = "···";
            this.Btn_File_Xml.Click += new System.EventHandler(this.Btn_File_Xml_Click);
            // 
            // Txt_File_Xml
            // 
            this.Txt_File_Xml.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Xml.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Xml.Enabled = false;
            this.Txt_File_Xml.Location = new System.Drawing.Point(123, 94);
            this.Txt_File_Xml.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_File_Xml.Name = "Txt_File_Xml";
            this.Txt_File_Xml.ReadOnly = true;
            this.Txt_File_Xml.Size = new System.Drawing.Size(503, 20);
            this.Txt_File_Xml.TabIndex = 14;
            // 
            // Rb_File_Xpwe
            // 
            this.Rb_File_Xpwe.AutoSize = true;
            this.Rb_File_Xpwe.Location = new System.Drawing.Point(18, 71);
            this.Rb_File_Xpwe.Name = "Rb_File_Xpwe";
            this.Rb_File_Xpwe.Size = new System.Drawing.Size(95, 17);
            this.Rb_File_Xpwe.TabIndex = 10;
            this.Rb_File_Xpwe.Text = " PriMus XPWE";
            this.Rb_File_Xpwe.UseVisualStyleBackColor = true;
            this.Rb_File_Xpwe.CheckedChanged += new System.EventHandler(this.Rb_File_Xpwe_CheckedChanged);
            // 
            // Btn_File_Xpwe
            // 
            this.Btn_File_Xpwe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Xpwe.Enabled = false;
            this.Btn_File_Xpwe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Xpwe.Location = new System.Drawing.Point(598, 70);
            this.Btn_File_Xpwe.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_File_Xpwe.Name = "Btn_File_Xpwe";
            this.Btn_File_Xpwe.Size = new System.Drawing.Size(27, 18);
            this.Btn_File_Xpwe.TabIndex = 12;
            this.Btn_File_Xpwe.Text = "···";
            this.Btn_File_Xpwe.Click += new System.EventHandler(this.Btn_File_Xpwe_Click);
            // 
            // Txt_File_Xpwe
            // 
            this.Txt_File_Xpwe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Xpwe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Xpwe.Enabled = false;
            this.Txt_File_Xpwe.Location = new System.Drawing.Point(123, 69);
            this.Txt_File_Xpwe.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_File_Xpwe.Name = "Txt_File_Xpwe";
            this.Txt_File_Xpwe.ReadOnly = true;
            this.Txt_File_Xpwe.Size = new System.Drawing.Size(503, 20);
            this.Txt_File_Xpwe.TabIndex = 11;
            // 
            // Rb_File_Dcf
            // 
            this.Rb_File_Dcf.AutoSize = true;
            this.Rb_File_Dcf.Checked = true;
            this.Rb_File_Dcf.Location = new System.Drawing.Point(18, 45);
            this.Rb_File_Dcf.Name = "Rb_File_Dcf";
            this.Rb_File_Dcf.Size = new System.Drawing.Size(84, 17);
            this.Rb_File_Dcf.TabIndex = 7;
            this.Rb_File_Dcf.TabStop = true;
            this.Rb_File_Dcf.Text = " PriMus DCF";
            this.Rb_File_Dcf.UseVisualStyleBackColor = true;
            this.Rb_File_Dcf.CheckedChanged += new System.EventHandler(this.Rb_File_Dcf_CheckedChanged);
            // 
            // Btn_File_Dcf
            // 
            this.Btn_File_Dcf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_File_Dcf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf.Location = new System.Drawing.Point(598, 45);
            this.Btn_File_Dcf.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_File_Dcf.Name = "Btn_File_Dcf";
            this.Btn_File_Dcf.Size = new System.Drawing.Size(27, 18);
            this.Btn_File_Dcf.TabIndex = 9;
            this.Btn_File_Dcf.Text = "···";
            this.Btn_File_Dcf.Click += new System.EventHandler(this.Btn_File_Dcf_Click);
            // 
            // Txt_File_Dcf
            // 
            this.Txt_File_Dcf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_File_Dcf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_File_Dcf.Location = new System.Drawing.Point(123, 44);
            this.Txt_File_Dcf.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Txt_File_Dcf.Name = "Txt_File_Dcf";
            this.Txt_File_Dcf.ReadOnly = true;
            this.Txt_File_Dcf.Size = new System.Drawing.Size(503, 20);
            this.Txt_File_Dcf.TabIndex = 8;
            // 
            // Lbl_Info_03
            // 
            this.Lbl_Info_03.Location = new System.Drawing.Point(17, 15);
            this.Lbl_Info_03.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Info_03.Name = "Lbl_Info_03";
            this.Lbl_Info_03.Size = new System.Drawing.Size(608, 18);
            this.Lbl_Info_03.TabIndex = 18;
            this.Lbl_Info_03.Text = "Selezionare il file del listino contenente le Tariffe degli Articoli (Voci di EP)" +
    " da aggiornare";
            this.Lbl_Info_03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Scheda_Campi
            // 
            this.Scheda_Campi.Controls.Add(this.CmbPrezzi);
            this.Scheda_Campi.Controls.Add(this.Chk_Prezzo);
            this.Scheda_Campi.Controls.Add(this.Chk_Estesa);
            this.Scheda_Campi.Controls.Add(this.Chk_Sintetica);
            this.Scheda_Campi.Controls.Add(this.Chk_Breve);
            this.Scheda_Campi.Controls.Add(this.Lbl_Info_04);
            this.Scheda_Campi.Location = new System.Drawing.Point(4, 22);
            this.Scheda_Campi.Name = "Scheda_Campi";
            this.Scheda_Campi.Size = new System.Drawing.Size(639, 196);
            this.Scheda_Campi.TabIndex = 4;
            this.Scheda_Campi.Text = "Campi da confrontare";
            this.Scheda_Campi.UseVisualStyleBackColor = true;
            // 
            // CmbPrezzi
            // 
            this.CmbPrezzi.Enabled = false;
            this.CmbPrezzi.FormattingEnabled = true;
            this.CmbPrezzi.Items.AddRange(new object[] {
            "Prezzo 1",
            "Prezzo 2",
            "Prezzo 3",
            "Prezzo 4",
            "Prezzo 5"});
            this.CmbPrezzi.Location = new System.Drawing.Point(18, 149);
            this.CmbPrezzi.Name = "CmbPrezzi";
            this.CmbPrezzi.Size = new System.Drawing.Size(83, 21);
            this.CmbPrezzi.TabIndex = 20;
            this.CmbPrezzi.Text = "Prezzo 1";
            // 
            // Chk_Prezzo
            // 
            this.Chk_Prezzo.AutoSize = true;
            this.Chk_Prezzo.Location = new System.Drawing.Point(18, 123);
            this.Chk_Prezzo.Name = "Chk_Prezzo";
            this.Chk_Prezzo.Size = new System.Drawing.Size(328, 17);
            this.Chk_Prezzo.TabIndex = 19;
            this.Chk_Prezzo.Text = "Prezzo (il \'Prezzo 1\' è quello utilizzato di default dall\'applicazione)";
            this.Chk_Prezzo.UseVisualStyleBackColor = true;
            this.Chk_Prezzo.CheckedChanged += new System.EventHandler(this.Chk_Prezzo_CheckedChanged);
            // 
            // Chk_Estesa
            // 
            this.Chk_Estesa.AutoSize = true;
            this.Chk_Estesa.Location = new System.Drawing.Point(18, 97);
            this.Chk_Estesa.Name = "Chk_Estesa";
            this.Chk_Estesa.Size = new System.Drawing.Size(115, 17);
            this.Chk_Estesa.TabIndex = 18;
            this.Chk_Estesa.Text = "Descrizione estesa";
            this.Chk_Estesa.UseVisualStyleBackColor = true;
            // 
            // Chk_Sintetica
            // 
            this.Chk_Sintetica.AutoSize = true;
            this.Chk_Sintetica.Location = new System.Drawing.Point(18, 45);
            this.Chk_Sintetica.Name = "Chk_Sintetica";
            this.Chk_Sintetica.Size = new System.Drawing.Size(123, 17);
            this.Chk_Sintetica.TabIndex = 16;
            this.Chk_Sintetica.Text = "Descrizione sintetica";
            this.Chk_Sintetica.UseVisualStyleBackColor = true;
            // 
            // Chk_Breve
            // 
            this.Chk_Breve.AutoSize = true;
            this.Chk_Breve.Location = new System.Drawing.Point(18, 71);
            this.Chk_Breve.Name = "Chk_Breve";
            this.Chk_Breve.Size = new System.Drawing.Size(111, 17);
            this.Chk_Breve.TabIndex = 17;
            this.Chk_Breve.Text = "Descrizione breve";
            this.Chk_Breve.UseVisualStyleBackColor = true;
            // 
            // Lbl_Info_04
            // 
            this.Lbl_Info_04.Location = new System.Drawing.Point(17, 15);
            this.Lbl_Info_04.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Info_04.Name = "Lbl_Info_04";
            this.Lbl_Info_04.Size = new System.Drawing.Size(609, 18);
            this.Lbl_Info_04.TabIndex = 32;
            this.Lbl_Info_04.Text = "Selezionare i campi da confrontare (saranno elencate le sole Voci di Ep aventi val" +
    "ori diversi)";
            this.Lbl_Info_04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Scheda_Selezione
            // 
            this.Scheda_Selezione.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Scheda_Selezione.Controls.Add(this.Btn_Scansiona);
            this.Scheda_Selezione.Controls.Add(this.Griglia);
            this.Scheda_Selezione.Location = new System.Drawing.Point(4, 22);
            this.Scheda_Selezione.Name = "Scheda_Selezione";
            this.Scheda_Selezione.Size = new System.Drawing.Size(639, 196);
            this.Scheda_Selezione.TabIndex = 3;
            this.Scheda_Selezione.Text = "Voci di EP da Aggiornare";
            // 
            // Btn_Scansiona
            // 
            this.Btn_Scansiona.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Scansiona.BackColor = System.Drawing.SystemColors.Control;
            this.Btn_Scansiona.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Btn_Scansiona.Location = new System.Drawing.Point(15, 11);
            this.Btn_Scansiona.Name = "Btn_Scansiona";
            this.Btn_Scansiona.Size = new System.Drawing.Size(610, 39);
            this.Btn_Scansiona.TabIndex = 21;
            this.Btn_Scansiona.Text = "Avvia la scansione ed il confronto";
            this.Btn_Scansiona.UseVisualStyleBackColor = false;
            this.Btn_Scansiona.Click += new System.EventHandler(this.Btn_Scansiona_Click);
            // 
            // Griglia
            // 
            this.Griglia.AllowUserToAddRows = false;
            this.Griglia.AllowUserToDeleteRows = false;
            this.Griglia.AllowUserToOrderColumns = true;
            this.Griglia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Griglia.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdEp,
            this.Chk,
            this.Tariffa,
            this.Desc_Sintetica_a,
            this.Desc_Sintetica_n,
            this.Desc_Breve_a,
            this.Desc_Breve_n,
            this.Desc_Estesa_a,
            this.Desc_Estesa_n,
            this.UM,
            this.Prezzo_a,
            this.Prezzo_n});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Griglia.DefaultCellStyle = dataGridViewCellStyle1;
            this.Griglia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Griglia.Location = new System.Drawing.Point(0, 0);
            this.Griglia.Name = "Griglia";
            this.Griglia.RowHeadersVisible = false;
            this.Griglia.RowHeadersWidth = 30;
            this.Griglia.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Griglia.Size = new System.Drawing.Size(639, 196);
            this.Griglia.TabIndex = 25;
            this.Griglia.Visible = false;
            // 
            // IdEp
            // 
            this.IdEp.HeaderText = "IdEp";
            this.IdEp.Name = "IdEp";
            this.IdEp.ReadOnly = true;
            this.IdEp.Visible = false;
            // 
            // Chk
            // 
            this.Chk.HeaderText = "Chk";
            this.Chk.Name = "Chk";
            this.Chk.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Chk.Width = 30;
            // 
            // Tariffa
            // 
            this.Tariffa.HeaderText = "Tariffa";
            this.Tariffa.Name = "Tariffa";
            this.Tariffa.ReadOnly = true;
            this.Tariffa.Width = 62;
            // 
            // Desc_Sintetica_a
            // 
            this.Desc_Sintetica_a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc_Sintetica_a.FillWeight = 13.33334F;
            this.Desc_Sintetica_a.HeaderText = "Des. Sintetica attuale";
            this.Desc_Sintetica_a.Name = "Desc_Sintetica_a";
            this.Desc_Sintetica_a.ReadOnly = true;
            // 
            // Desc_Sintetica_n
            // 
            this.Desc_Sintetica_n.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc_Sintetica_n.FillWeight = 13.33334F;
            this.Desc_Sintetica_n.HeaderText = "Des. Sintetica nuova";
            this.Desc_Sintetica_n.Name = "Desc_Sintetica_n";
            this.Desc_Sintetica_n.ReadOnly = true;
            // 
            // Desc_Breve_a
            // 
            this.Desc_Breve_a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc_Breve_a.FillWeight = 13.33334F;
            this.Desc_Breve_a.HeaderText = "Des. Breve attuale";
            this.Desc_Breve_a.Name = "Desc_Breve_a";
            this.Desc_Breve_a.ReadOnly = true;
            // 
            // Desc_Breve_n
            // 
            this.Desc_Breve_n.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc_Breve_n.FillWeight = 13.33334F;
            this.Desc_Breve_n.HeaderText = "Des. Breve nuova";
            this.Desc_Breve_n.Name = "Desc_Breve_n";
            this.Desc_Breve_n.ReadOnly = true;
            // 
            // Desc_Estesa_a
            // 
            this.Desc_Estesa_a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc_Estesa_a.FillWeight = 13.33334F;
            this.Desc_Estesa_a.HeaderText = "Des. Estesa attuale";
            this.Desc_Estesa_a.Name = "Desc_Estesa_a";
            this.Desc_Estesa_a.ReadOnly = true;
            // 
            // Desc_Estesa_n
            // 
            this.Desc_Estesa_n.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc_Estesa_n.FillWeight = 13.33334F;
            this.Desc_Estesa_n.HeaderText = "Des. Estesa nuova";
            this.Desc_Estesa_n.Name = "Desc_Estesa_n";
            this.Desc_Estesa_n.ReadOnly = true;
            // 
            // UM
            // 
            this.UM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.UM.HeaderText = "UM";
            this.UM.Name = "UM";
            this.UM.ReadOnly = true;
            this.UM.Width = 40;
            // 
            // Prezzo_a
            // 
            this.Prezzo_a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Prezzo_a.FillWeight = 186.6667F;
            this.Prezzo_a.HeaderText = "Prz. attuale";
            this.Prezzo_a.Name = "Prezzo_a";
            this.Prezzo_a.ReadOnly = true;
            this.Prezzo_a.Width = 70;
            // 
            // Prezzo_n
            // 
            this.Prezzo_n.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Prezzo_n.FillWeight = 533.3333F;
            this.Prezzo_n.HeaderText = "Prz. nuovo";
            this.Prezzo_n.Name = "Prezzo_n";
            this.Prezzo_n.ReadOnly = true;
            this.Prezzo_n.Width = 70;
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Btn_Esci.Location = new System.Drawing.Point(12, 236);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(68, 28);
            this.Btn_Esci.TabIndex = 29;
            this.Btn_Esci.Text = "Esci";
            this.Btn_Esci.UseVisualStyleBackColor = true;
            this.Btn_Esci.Click += new System.EventHandler(this.Btn_Esci_Click);
            // 
            // Btn_Aggiorna
            // 
            this.Btn_Aggiorna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Aggiorna.Enabled = false;
            this.Btn_Aggiorna.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Aggiorna.Location = new System.Drawing.Point(391, 236);
            this.Btn_Aggiorna.Name = "Btn_Aggiorna";
            this.Btn_Aggiorna.Size = new System.Drawing.Size(264, 28);
            this.Btn_Aggiorna.TabIndex = 0;
            this.Btn_Aggiorna.Text = "Aggiorna il progetto (file Rrf)";
            this.Btn_Aggiorna.UseVisualStyleBackColor = true;
            this.Btn_Aggiorna.Click += new System.EventHandler(this.Btn_Aggiorna_Click);
            // 
            // BtnDeSelTutto
            // 
            this.BtnDeSelTutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnDeSelTutto.BackColor = System.Drawing.SystemColors.Control;
            this.BtnDeSelTutto.Enabled = false;
            this.BtnDeSelTutto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnDeSelTutto.Location = new System.Drawing.Point(100, 236);
            this.BtnDeSelTutto.Name = "BtnDeSelTutto";
            this.BtnDeSelTutto.Size = new System.Drawing.Size(109, 28);
            this.BtnDeSelTutto.TabIndex = 31;
            this.BtnDeSelTutto.Text = "Deseleziona tutto";
            this.BtnDeSelTutto.UseVisualStyleBackColor = false;
            this.BtnDeSelTutto.Visible = false;
            this.BtnDeSelTutto.Click += new System.EventHandler(this.BtnDeSelTutto_Click);
            // 
            // BtnSelTutto
            // 
            this.BtnSelTutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnSelTutto.BackColor = System.Drawing.SystemColors.Control;
            this.BtnSelTutto.Enabled = false;
            this.BtnSelTutto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnSelTutto.Location = new System.Drawing.Point(86, 236);
            this.BtnSelTutto.Name = "BtnSelTutto";
            this.BtnSelTutto.Size = new System.Drawing.Size(143, 28);
            this.BtnSelTutto.TabIndex = 30;
            this.BtnSelTutto.Text = "Seleziona tutto";
            this.BtnSelTutto.UseVisualStyleBackColor = true;
            this.BtnSelTutto.Visible = false;
            this.BtnSelTutto.Click += new System.EventHandler(this.BtnSelTutto_Click);
            // 
            // Btn_CopiaNegliAppunti
            // 
            this.Btn_CopiaNegliAppunti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_CopiaNegliAppunti.Enabled = false;
            this.Btn_CopiaNegliAppunti.Location = new System.Drawing.Point(234, 236);
            this.Btn_CopiaNegliAppunti.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Btn_CopiaNegliAppunti.Name = "Btn_CopiaNegliAppunti";
            this.Btn_CopiaNegliAppunti.Size = new System.Drawing.Size(152, 28);
            this.Btn_CopiaNegliAppunti.TabIndex = 31;
            this.Btn_CopiaNegliAppunti.Text = "Copia negli appunti";
            this.Btn_CopiaNegliAppunti.UseVisualStyleBackColor = true;
            this.Btn_CopiaNegliAppunti.Visible = false;
            this.Btn_CopiaNegliAppunti.Click += new System.EventHandler(this.Btn_CopiaNegliAppunti_Click);
            // 
            // Form_UpdateEp
            // 
            this.AcceptButton = this.Btn_Aggiorna;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(670, 276);
            this.Controls.Add(this.Btn_CopiaNegliAppunti);
            this.Controls.Add(this.BtnSelTutto);
            this.Controls.Add(this.BtnDeSelTutto);
            this.Controls.Add(this.Btn_Aggiorna);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.GruppoSchede);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(686, 315);
            this.Name = "Form_UpdateEp";
            this.Text = "ZalviRa RP - Aggiornamento voci di EP da listini esistenti";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_UpdateEp_Load);
            this.GruppoSchede.ResumeLayout(false);
            this.Scheda_Progetto.ResumeLayout(false);
            this.Scheda_Progetto.PerformLayout();
            this.Scheda_Entità.ResumeLayout(false);
            this.Scheda_Entità.PerformLayout();
            this.Scheda_Listino.ResumeLayout(false);
            this.Scheda_Listino.PerformLayout();
            this.Scheda_Campi.ResumeLayout(false);
            this.Scheda_Campi.PerformLayout();
            this.Scheda_Selezione.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Griglia)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl GruppoSchede;
        private System.Windows.Forms.TabPage Scheda_Progetto;
        private System.Windows.Forms.TabPage Scheda_Entità;
        private System.Windows.Forms.Button Btn_Esci;
        private System.Windows.Forms.Button Btn_Aggiorna;
        private System.Windows.Forms.TabPage Scheda_Listino;
        private System.Windows.Forms.TabPage Scheda_Campi;
        private System.Windows.Forms.TabPage Scheda_Selezione;
        private System.Windows.Forms.Label Lbl_Info_01;
        private System.Windows.Forms.Label Lbl_File_Rrf;
        private System.Windows.Forms.Button Btn_File_Rrf;
        private System.Windows.Forms.TextBox Txt_File_Rrf;
        private System.Windows.Forms.RadioButton Rb_Tutte_Selezione_Attivo;
        private System.Windows.Forms.RadioButton Rb_Tutte_Vista_Attiva;
        private System.Windows.Forms.RadioButton Rb_Tutte_Progetto_Attivo;
        private System.Windows.Forms.Label Lbl_Info_03;
        private System.Windows.Forms.RadioButton Rb_File_Xml;
        private System.Windows.Forms.Button Btn_File_Xml;
        private System.Windows.Forms.TextBox Txt_File_Xml;
        private System.Windows.Forms.RadioButton Rb_File_Xpwe;
        private System.Windows.Forms.Button Btn_File_Xpwe;
        private System.Windows.Forms.RadioButton Rb_File_Dcf;
        private System.Windows.Forms.Button Btn_File_Dcf;
        private System.Windows.Forms.TextBox Txt_File_Dcf;
        private System.Windows.Forms.Label Lbl_Info_02;
        private System.Windows.Forms.CheckBox Chk_Prezzo;
        private System.Windows.Forms.CheckBox Chk_Estesa;
        private System.Windows.Forms.CheckBox Chk_Sintetica;
        private System.Windows.Forms.CheckBox Chk_Breve;
        private System.Windows.Forms.Label Lbl_Info_04;
        private System.Windows.Forms.DataGridView Griglia;
        private System.Windows.Forms.OpenFileDialog ApriFile;
        private System.Windows.Forms.TextBox Txt_File_Xpwe;
        private System.Windows.Forms.ComboBox CmbPrezzi;
        private System.Windows.Forms.Button Btn_Scansiona;
        private System.Windows.Forms.Button BtnDeSelTutto;
        private System.Windows.Forms.Button BtnSelTutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdEp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Chk;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tariffa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc_Sintetica_a;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc_Sintetica_n;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc_Breve_a;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc_Breve_n;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc_Estesa_a;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc_Estesa_n;
        private System.Windows.Forms.DataGridViewTextBoxColumn UM;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prezzo_a;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prezzo_n;
        private System.Windows.Forms.CheckBox Chk_Tutte;
        private System.Windows.Forms.CheckBox Chk_Crb;
        private System.Windows.Forms.Label LblFormattazione;
        private System.Windows.Forms.Button Btn_CopiaNegliAppunti;
    }
}
