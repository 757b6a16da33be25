namespace ArchivioMisure {
	partial class Form_ConfigurazioneElencoMisure {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ConfigurazioneElencoMisure));
			this.Gruppo_Visibilità = new System.Windows.Forms.GroupBox();
			this.Chk_V_MEP = new System.Windows.Forms.CheckBox();
			this.Chk_V_Vincoli = new System.Windows.Forms.CheckBox();
			this.Chk_V_Note = new System.Windows.Forms.CheckBox();
			this.Chk_V_Fase = new System.Windows.Forms.CheckBox();
			this.Chk_V_WBS = new System.Windows.Forms.CheckBox();
			this.Chk_V_Sub_Categorie = new System.Windows.Forms.CheckBox();
			this.Chk_V_Categorie = new System.Windows.Forms.CheckBox();
			this.Chk_V_Super_Categorie = new System.Windows.Forms.CheckBox();
			this.Chk_V_Tipo_Rigo = new System.Windows.Forms.CheckBox();
			this.Chk_V_Segno = new System.Windows.Forms.CheckBox();
			this.Chk_V_HPeso = new System.Windows.Forms.CheckBox();
			this.Chk_V_Larghezza = new System.Windows.Forms.CheckBox();
			this.Chk_V_Lunghezza = new System.Windows.Forms.CheckBox();
			this.Chk_V_Parti_Uguali = new System.Windows.Forms.CheckBox();
			this.Chk_V_Descrizione = new System.Windows.Forms.CheckBox();
			this.Btn_Applica = new System.Windows.Forms.Button();
			this.Btn_Esci = new System.Windows.Forms.Button();
			this.Gruppo_Copia = new System.Windows.Forms.GroupBox();
			this.Chk_C_MEP = new System.Windows.Forms.CheckBox();
			this.Chk_C_Vincoli = new System.Windows.Forms.CheckBox();
			this.Chk_C_Note = new System.Windows.Forms.CheckBox();
			this.Chk_C_Fase = new System.Windows.Forms.CheckBox();
			this.Chk_C_WBS = new System.Windows.Forms.CheckBox();
			this.Chk_C_Sub_Categorie = new System.Windows.Forms.CheckBox();
			this.Chk_C_Categorie = new System.Windows.Forms.CheckBox();
			this.Chk_C_Super_Categorie = new System.Windows.Forms.CheckBox();
			this.Chk_C_Tipo_Rigo = new System.Windows.Forms.CheckBox();
			this.Chk_C_Segno = new System.Windows.Forms.CheckBox();
			this.Chk_C_HPeso = new System.Windows.Forms.CheckBox();
			this.Chk_C_Larghezza = new System.Windows.Forms.CheckBox();
			this.Chk_C_Lunghezza = new System.Windows.Forms.CheckBox();
			this.Chk_C_Parti_Uguali = new System.Windows.Forms.CheckBox();
			this.Chk_C_Descrizione = new System.Windows.Forms.CheckBox();
			this.Gruppo_Visibilità.SuspendLayout();
			this.Gruppo_Copia.SuspendLayout();
			this.SuspendLayout();
			// 
			// Gruppo_Visibilità
			// 
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_MEP);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Vincoli);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Note);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Fase);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_WBS);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Sub_Categorie);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Categorie);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Super_Categorie);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Tipo_Rigo);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Segno);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_HPeso);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Larghezza);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Lunghezza);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Parti_Uguali);
			this.Gruppo_Visibilità.Controls.Add(this.Chk_V_Descrizione);
			this.Gruppo_Visibilità.Location = new System.Drawing.Point(12, 12);
			this.Gruppo_Visibilità.Name = "Gruppo_Visibilità";
			this.Gruppo_Visibilità.Size = new System.Drawing.Size(162, 283);
			this.Gruppo_Visibilità.TabIndex = 0;
			this.Gruppo_Visibilità.TabStop = false;
			this.Gruppo_Visibilità.Text = "Campi visualizzati";
			// 
			// Chk_V_MEP
			// 
			this.Chk_V_MEP.AutoSize = true;
			this.Chk_V_MEP.Location = new System.Drawing.Point(12, 257);
			this.Chk_V_MEP.Name = "Chk_V_MEP";
			this.Chk_V_MEP.Size = new System.Drawing.Size(76, 17);
			this.Chk_V_MEP.TabIndex = 15;
			this.Chk_V_MEP.Text = "MEP (Filtri)";
			this.Chk_V_MEP.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Vincoli
			// 
			this.Chk_V_Vincoli.AutoSize = true;
			this.Chk_V_Vincoli.Location = new System.Drawing.Point(12, 240);
			this.Chk_V_Vincoli.Name = "Chk_V_Vincoli";
			this.Chk_V_Vincoli.Size = new System.Drawing.Size(84, 17);
			this.Chk_V_Vincoli.TabIndex = 14;
			this.Chk_V_Vincoli.Text = "Vincoli (Filtri)";
			this.Chk_V_Vincoli.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Note
			// 
			this.Chk_V_Note.AutoSize = true;
			this.Chk_V_Note.Location = new System.Drawing.Point(12, 206);
			this.Chk_V_Note.Name = "Chk_V_Note";
			this.Chk_V_Note.Size = new System.Drawing.Size(49, 17);
			this.Chk_V_Note.TabIndex = 12;
			this.Chk_V_Note.Text = "Note";
			this.Chk_V_Note.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Fase
			// 
			this.Chk_V_Fase.AutoSize = true;
			this.Chk_V_Fase.Location = new System.Drawing.Point(12, 224);
			this.Chk_V_Fase.Name = "Chk_V_Fase";
			this.Chk_V_Fase.Size = new System.Drawing.Size(49, 17);
			this.Chk_V_Fase.TabIndex = 13;
			this.Chk_V_Fase.Text = "Fase";
			this.Chk_V_Fase.UseVisualStyleBackColor = true;
			// 
			// Chk_V_WBS
			// 
			this.Chk_V_WBS.AutoSize = true;
			this.Chk_V_WBS.Location = new System.Drawing.Point(12, 189);
			this.Chk_V_WBS.Name = "Chk_V_WBS";
			this.Chk_V_WBS.Size = new System.Drawing.Size(51, 17);
			this.Chk_V_WBS.TabIndex = 11;
			this.Chk_V_WBS.Text = "WBS";
			this.Chk_V_WBS.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Sub_Categorie
			// 
			this.Chk_V_Sub_Categorie.AutoSize = true;
			this.Chk_V_Sub_Categorie.Location = new System.Drawing.Point(12, 172);
			this.Chk_V_Sub_Categorie.Name = "Chk_V_Sub_Categorie";
			this.Chk_V_Sub_Categorie.Size = new System.Drawing.Size(92, 17);
			this.Chk_V_Sub_Categorie.TabIndex = 10;
			this.Chk_V_Sub_Categorie.Text = "Sub categorie";
			this.Chk_V_Sub_Categorie.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Categorie
			// 
			this.Chk_V_Categorie.AutoSize = true;
			this.Chk_V_Categorie.Location = new System.Drawing.Point(12, 155);
			this.Chk_V_Categorie.Name = "Chk_V_Categorie";
			this.Chk_V_Categorie.Size = new System.Drawing.Size(71, 17);
			this.Chk_V_Categorie.TabIndex = 9;
			this.Chk_V_Categorie.Text = "Categorie";
			this.Chk_V_Categorie.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Super_Categorie
			// 
			this.Chk_V_Super_Categorie.AutoSize = true;
			this.Chk_V_Super_Categorie.Location = new System.Drawing.Point(12, 138);
			this.Chk_V_Super_Categorie.Name = "Chk_V_Super_Categorie";
			this.Chk_V_Super_Categorie.Size = new System.Drawing.Size(101, 17);
			this.Chk_V_Super_Categorie.TabIndex = 8;
			this.Chk_V_Super_Categorie.Text = "Super categorie";
			this.Chk_V_Super_Categorie.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Tipo_Rigo
			// 
			this.Chk_V_Tipo_Rigo.AutoSize = true;
			this.Chk_V_Tipo_Rigo.Location = new System.Drawing.Point(12, 121);
			this.Chk_V_Tipo_Rigo.Name = "Chk_V_Tipo_Rigo";
			this.Chk_V_Tipo_Rigo.Size = new System.Drawing.Size(67, 17);
			this.Chk_V_Tipo_Rigo.TabIndex = 7;
			this.Chk_V_Tipo_Rigo.Text = "Tipo rigo";
			this.Chk_V_Tipo_Rigo.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Segno
			// 
			this.Chk_V_Segno.AutoSize = true;
			this.Chk_V_Segno.Location = new System.Drawing.Point(12, 104);
			this.Chk_V_Segno.Name = "Chk_V_Segno";
			this.Chk_V_Segno.Size = new System.Drawing.Size(57, 17);
			this.Chk_V_Segno.TabIndex = 6;
			this.Chk_V_Segno.Text = "Segno";
			this.Chk_V_Segno.UseVisualStyleBackColor = true;
			// 
			// Chk_V_HPeso
			// 
			this.Chk_V_HPeso.AutoSize = true;
			this.Chk_V_HPeso.Location = new System.Drawing.Point(12, 87);
			this.Chk_V_HPeso.Name = "Chk_V_HPeso";
			this.Chk_V_HPeso.Size = new System.Drawing.Size(63, 17);
			this.Chk_V_HPeso.TabIndex = 5;
			this.Chk_V_HPeso.Text = "H/Peso";
			this.Chk_V_HPeso.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Larghezza
			// 
			this.Chk_V_Larghezza.AutoSize = true;
			this.Chk_V_Larghezza.Location = new System.Drawing.Point(12, 70);
			this.Chk_V_Larghezza.Name = "Chk_V_Larghezza";
			this.Chk_V_Larghezza.Size = new System.Drawing.Size(75, 17);
			this.Chk_V_Larghezza.TabIndex = 4;
			this.Chk_V_Larghezza.Text = "Larghezza";
			this.Chk_V_Larghezza.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Lunghezza
			// 
			this.Chk_V_Lunghezza.AutoSize = true;
			this.Chk_V_Lunghezza.Location = new System.Drawing.Point(12, 53);
			this.Chk_V_Lunghezza.Name = "Chk_V_Lunghezza";
			this.Chk_V_Lunghezza.Size = new System.Drawing.Size(78, 17);
			this.Chk_V_Lunghezza.TabIndex = 3;
			this.Chk_V_Lunghezza.Text = "Lunghezza";
			this.Chk_V_Lunghezza.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Parti_Uguali
			// 
			this.Chk_V_Parti_Uguali.AutoSize = true;
			this.Chk_V_Parti_Uguali.Location = new System.Drawing.Point(12, 36);
			this.Chk_V_Parti_Uguali.Name = "Chk_V_Parti_Uguali";
			this.Chk_V_Parti_Uguali.Size = new System.Drawing.Size(78, 17);
			this.Chk_V_Parti_Uguali.TabIndex = 2;
			this.Chk_V_Parti_Uguali.Text = "Parti uguali";
			this.Chk_V_Parti_Uguali.UseVisualStyleBackColor = true;
			// 
			// Chk_V_Descrizione
			// 
			this.Chk_V_Descrizione.AutoSize = true;
			this.Chk_V_Descrizione.Location = new System.Drawing.Point(12, 19);
			this.Chk_V_Descrizione.Name = "Chk_V_Descrizione";
			this.Chk_V_Descrizione.Size = new System.Drawing.Size(81, 17);
			this.Chk_V_Descrizione.TabIndex = 1;
			this.Chk_V_Descrizione.Text = "Descrizione";
			this.Chk_V_Descrizione.UseVisualStyleBackColor = true;
			// 
			// Btn_Applica
			// 
			this.Btn_Applica.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Btn_Applica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Btn_Applica.Location = new System.Drawing.Point(261, 304);
			this.Btn_Applica.Name = "Btn_Applica";
			this.Btn_Applica.Size = new System.Drawing.Size(90, 28);
			this.Btn_Applica.TabIndex = 0;
			this.Btn_Applica.Text = "Applica ";
			this.Btn_Applica.UseVisualStyleBackColor = true;
			this.Btn_Applica.Click += new System.EventHandler(this.Btn_Applica_Click);
			// 
			// Btn_Esci
			// 
			this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Btn_Esci.Location = new System.Drawing.Point(12, 304);
			this.Btn_Esci.Name = "Btn_Esci";
			this.Btn_Esci.Size = new System.Drawing.Size(90, 28);
			this.Btn_Esci.TabIndex = 31;
			this.Btn_Esci.Text = "Esci";
			this.Btn_Esci.UseVisualStyleBackColor = true;
			// 
			// Gruppo_Copia
			// 
			this.Gruppo_Copia.Controls.Add(this.Chk_C_MEP);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Vincoli);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Note);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Fase);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_WBS);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Sub_Categorie);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Categorie);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Super_Categorie);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Tipo_Rigo);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Segno);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_HPeso);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Larghezza);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Lunghezza);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Parti_Uguali);
			this.Gruppo_Copia.Controls.Add(this.Chk_C_Descrizione);
			this.Gruppo_Copia.Location = new System.Drawing.Point(190, 12);
			this.Gruppo_Copia.Name = "Gruppo_Copia";
			this.Gruppo_Copia.Size = new System.Drawing.Size(162, 283);
			this.Gruppo_Copia.TabIndex = 11;
			this.Gruppo_Copia.TabStop = false;
			this.Gruppo_Copia.Text = "Campi copiati";
			// 
			// Chk_C_MEP
			// 
			this.Chk_C_MEP.AutoSize = true;
			this.Chk_C_MEP.Location = new System.Drawing.Point(12, 257);
			this.Chk_C_MEP.Name = "Chk_C_MEP";
			this.Chk_C_MEP.Size = new System.Drawing.Size(76, 17);
			this.Chk_C_MEP.TabIndex = 30;
			this.Chk_C_MEP.Text = "MEP (Filtri)";
			this.Chk_C_MEP.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Vincoli
			// 
			this.Chk_C_Vincoli.AutoSize = true;
			this.Chk_C_Vincoli.Location = new System.Drawing.Point(12, 240);
			this.Chk_C_Vincoli.Name = "Chk_C_Vincoli";
			this.Chk_C_Vincoli.Size = new System.Drawing.Size(84, 17);
			this.Chk_C_Vincoli.TabIndex = 29;
			this.Chk_C_Vincoli.Text = "Vincoli (Filtri)";
			this.Chk_C_Vincoli.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Note
			// 
			this.Chk_C_Note.AutoSize = true;
			this.Chk_C_Note.Location = new System.Drawing.Point(12, 206);
			this.Chk_C_Note.Name = "Chk_C_Note";
			this.Chk_C_Note.Size = new System.Drawing.Size(49, 17);
			this.Chk_C_Note.TabIndex = 27;
			this.Chk_C_Note.Text = "Note";
			this.Chk_C_Note.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Fase
			// 
			this.Chk_C_Fase.AutoSize = true;
			this.Chk_C_Fase.Location = new System.Drawing.Point(12, 224);
			this.Chk_C_Fase.Name = "Chk_C_Fase";
			this.Chk_C_Fase.Size = new System.Drawing.Size(49, 17);
			this.Chk_C_Fase.TabIndex = 28;
			this.Chk_C_Fase.Text = "Fase";
			this.Chk_C_Fase.UseVisualStyleBackColor = true;
			// 
			// Chk_C_WBS
			// 
			this.Chk_C_WBS.AutoSize = true;
			this.Chk_C_WBS.Location = new System.Drawing.Point(12, 189);
			this.Chk_C_WBS.Name = "Chk_C_WBS";
			this.Chk_C_WBS.Size = new System.Drawing.Size(51, 17);
			this.Chk_C_WBS.TabIndex = 26;
			this.Chk_C_WBS.Text = "WBS";
			this.Chk_C_WBS.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Sub_Categorie
			// 
			this.Chk_C_Sub_Categorie.AutoSize = true;
			this.Chk_C_Sub_Categorie.Location = new System.Drawing.Point(12, 172);
			this.Chk_C_Sub_Categorie.Name = "Chk_C_Sub_Categorie";
			this.Chk_C_Sub_Categorie.Size = new System.Drawing.Size(92, 17);
			this.Chk_C_Sub_Categorie.TabIndex = 25;
			this.Chk_C_Sub_Categorie.Text = "Sub categorie";
			this.Chk_C_Sub_Categorie.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Categorie
			// 
			this.Chk_C_Categorie.AutoSize = true;
			this.Chk_C_Categorie.Location = new System.Drawing.Point(12, 155);
			this.Chk_C_Categorie.Name = "Chk_C_Categorie";
			this.Chk_C_Categorie.Size = new System.Drawing.Size(71, 17);
			this.Chk_C_Categorie.TabIndex = 24;
			this.Chk_C_Categorie.Text = "Categorie";
			this.Chk_C_Categorie.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Super_Categorie
			// 
			this.Chk_C_Super_Categorie.AutoSize = true;
			this.Chk_C_Super_Categorie.Location = new System.Drawing.Point(12, 138);
			this.Chk_C_Super_Categorie.Name = "Chk_C_Super_Categorie";
			this.Chk_C_Super_Categorie.Size = new System.Drawing.Size(101, 17);
			this.Chk_C_Super_Categorie.TabIndex = 23;
			this.Chk_C_Super_Categorie.Text = "Super categorie";
			this.Chk_C_Super_Categorie.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Tipo_Rigo
			// 
			this.Chk_C_Tipo_Rigo.AutoSize = true;
			this.Chk_C_Tipo_Rigo.Location = new System.Drawing.Point(12, 121);
			this.Chk_C_Tipo_Rigo.Name = "Chk_C_Tipo_Rigo";
			this.Chk_C_Tipo_Rigo.Size = new System.Drawing.Size(67, 17);
			this.Chk_C_Tipo_Rigo.TabIndex = 22;
			this.Chk_C_Tipo_Rigo.Text = "Tipo rigo";
			this.Chk_C_Tipo_Rigo.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Segno
			// 
			this.Chk_C_Segno.AutoSize = true;
			this.Chk_C_Segno.Location = new System.Drawing.Point(12, 104);
			this.Chk_C_Segno.Name = "Chk_C_Segno";
			this.Chk_C_Segno.Size = new System.Drawing.Size(57, 17);
			this.Chk_C_Segno.TabIndex = 21;
			this.Chk_C_Segno.Text = "Segno";
			this.Chk_C_Segno.UseVisualStyleBackColor = true;
			// 
			// Chk_C_HPeso
			// 
			this.Chk_C_HPeso.AutoSize = true;
			this.Chk_C_HPeso.Location = new System.Drawing.Point(12, 87);
			this.Chk_C_HPeso.Name = "Chk_C_HPeso";
			this.Chk_C_HPeso.Size = new System.Drawing.Size(63, 17);
			this.Chk_C_HPeso.TabIndex = 20;
			this.Chk_C_HPeso.Text = "H/Peso";
			this.Chk_C_HPeso.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Larghezza
			// 
			this.Chk_C_Larghezza.AutoSize = true;
			this.Chk_C_Larghezza.Location = new System.Drawing.Point(12, 70);
			this.Chk_C_Larghezza.Name = "Chk_C_Larghezza";
			this.Chk_C_Larghezza.Size = new System.Drawing.Size(75, 17);
			this.Chk_C_Larghezza.TabIndex = 19;
			this.Chk_C_Larghezza.Text = "Larghezza";
			this.Chk_C_Larghezza.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Lunghezza
			// 
			this.Chk_C_Lunghezza.AutoSize = true;
			this.Chk_C_Lunghezza.Location = new System.Drawing.Point(12, 53);
			this.Chk_C_Lunghezza.Name = "Chk_C_Lunghezza";
			this.Chk_C_Lunghezza.Size = new System.Drawing.Size(78, 17);
			this.Chk_C_Lunghezza.TabIndex = 18;
			this.Chk_C_Lunghezza.Text = "Lunghezza";
			this.Chk_C_Lunghezza.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Parti_Uguali
			// 
			this.Chk_C_Parti_Uguali.AutoSize = true;
			this.Chk_C_Parti_Uguali.Location = new System.Drawing.Point(12, 36);
			this.Chk_C_Parti_Uguali.Name = "Chk_C_Parti_Uguali";
			this.Chk_C_Parti_Uguali.Size = new System.Drawing.Size(78, 17);
			this.Chk_C_Parti_Uguali.TabIndex = 17;
			this.Chk_C_Parti_Uguali.Text = "Parti uguali";
			this.Chk_C_Parti_Uguali.UseVisualStyleBackColor = true;
			// 
			// Chk_C_Descrizione
			// 
			this.Chk_C_Descrizione.AutoSize = true;
			this.Chk_C_Descrizione.Location = new System.Drawing.Point(12, 19);
			this.Chk_C_Descrizione.Name = "Chk_C_Descrizione";
			this.Chk_C_Descrizione.Size = new System.Drawing.Size(81, 17);
			this.Chk_C_Descrizione.TabIndex = 16;
			this.Chk_C_Descrizione.Text = "Descrizione";
			this.Chk_C_Descrizione.UseVisualStyleBackColor = true;
			// 
			// Form_ConfigurazioneElencoMisure
			// 
			this.AcceptButton = this.Btn_Applica;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Btn_Esci;
			this.ClientSize = new System.Drawing.Size(366, 340);
			this.Controls.Add(this.Gruppo_Copia);
			this.Controls.Add(this.Btn_Applica);
			this.Controls.Add(this.Btn_Esci);
			this.Controls.Add(this.Gruppo_Visibilità);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_ConfigurazioneElencoMisure";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Configurazione elenco misurazioni esistenti";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Form_ConfigurazioneElencoMisure_Load);
			this.Gruppo_Visibilità.ResumeLayout(false);
			this.Gruppo_Visibilità.PerformLayout();
			this.Gruppo_Copia.ResumeLayout(false);
			this.Gruppo_Copia.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox Gruppo_Visibilità;
		private System.Windows.Forms.CheckBox Chk_V_Fase;
		private System.Windows.Forms.CheckBox Chk_V_WBS;
		private System.Windows.Forms.CheckBox Chk_V_Sub_Categorie;
		private System.Windows.Forms.CheckBox Chk_V_Categorie;
		private System.Windows.Forms.CheckBox Chk_V_Super_Categorie;
		private System.Windows.Forms.CheckBox Chk_V_Tipo_Rigo;
		private System.Windows.Forms.CheckBox Chk_V_Segno;
		private System.Windows.Forms.CheckBox Chk_V_HPeso;
		private System.Windows.Forms.CheckBox Chk_V_Larghezza;
		private System.Windows.Forms.CheckBox Chk_V_Lunghezza;
		private System.Windows.Forms.CheckBox Chk_V_Parti_Uguali;
		private System.Windows.Forms.CheckBox Chk_V_Descrizione;
		private System.Windows.Forms.Button Btn_Applica;
		private System.Windows.Forms.Button Btn_Esci;
		private System.Windows.Forms.CheckBox Chk_V_MEP;
		private System.Windows.Forms.CheckBox Chk_V_Vincoli;
		private System.Windows.Forms.CheckBox Chk_V_Note;
		private System.Windows.Forms.GroupBox Gruppo_Copia;
		private System.Windows.Forms.CheckBox Chk_C_MEP;
		private System.Windows.Forms.CheckBox Chk_C_Vincoli;
		private System.Windows.Forms.CheckBox Chk_C_Note;
		private System.Windows.Forms.CheckBox Chk_C_Fase;
		private System.Windows.Forms.CheckBox Chk_C_WBS;
		private System.Windows.Forms.CheckBox Chk_C_Sub_Categorie;
		private System.Windows.Forms.CheckBox Chk_C_Categorie;
		private System.Windows.Forms.CheckBox Chk_C_Super_Categorie;
		private System.Windows.Forms.CheckBox Chk_C_Tipo_Rigo;
		private System.Windows.Forms.CheckBox Chk_C_Segno;
		private System.Windows.Forms.CheckBox Chk_C_HPeso;
		private System.Windows.Forms.CheckBox Chk_C_Larghezza;
		private System.Windows.Forms.CheckBox Chk_C_Lunghezza;
		private System.Windows.Forms.CheckBox Chk_C_Parti_Uguali;
		private System.Windows.Forms.CheckBox Chk_C_Descrizione;
	}
}
