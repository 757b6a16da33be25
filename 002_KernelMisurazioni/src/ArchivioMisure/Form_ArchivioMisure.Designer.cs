namespace ArchivioMisure {
	partial class Form_ArchivioMisure {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form

		private void InitializeComponent() {
			this.Griglia_Misure = new System.Windows.Forms.DataGridView();
			this.Chk_Solo_Categoria = new System.Windows.Forms.CheckBox();
			this.Btn_Configura = new System.Windows.Forms.Button();
			this.Btn_Seleziona = new System.Windows.Forms.Button();
			this.Btn_Esci = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.Griglia_Misure)).BeginInit();
			this.SuspendLayout();
			// 
			// Griglia_Misure
			// 
			this.Griglia_Misure.AllowUserToAddRows = false;
			this.Griglia_Misure.AllowUserToDeleteRows = false;
			this.Griglia_Misure.Location = new System.Drawing.Point(12, 12);
			this.Griglia_Misure.MultiSelect = false;
			this.Griglia_Misure.Name = "Griglia_Misure";
			this.Griglia_Misure.ReadOnly = true;
			this.Griglia_Misure.RowHeadersVisible = false;
			this.Griglia_Misure.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.Griglia_Misure.Size = new System.Drawing.Size(860, 380);
			this.Griglia_Misure.TabIndex = 0;
			this.Griglia_Misure.DoubleClick += new System.EventHandler(this.Griglia_Misure_DoubleClick);
			// 
			// Chk_Solo_Categoria
			// 
			this.Chk_Solo_Categoria.Checked = true;
			this.Chk_Solo_Categoria.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Chk_Solo_Categoria.Location = new System.Drawing.Point(12, 402);
			this.Chk_Solo_Categoria.Name = "Chk_Solo_Categoria";
			this.Chk_Solo_Categoria.Size = new System.Drawing.Size(300, 24);
			this.Chk_Solo_Categoria.TabIndex = 1;
			this.Chk_Solo_Categoria.Text = "Solo la categoria corrente";
			this.Chk_Solo_Categoria.CheckedChanged += new System.EventHandler(this.Chk_Solo_Categoria_CheckedChanged);
			// 
			// Btn_Configura
			// 
			this.Btn_Configura.Location = new System.Drawing.Point(486, 400);
			this.Btn_Configura.Name = "Btn_Configura";
			this.Btn_Configura.Size = new System.Drawing.Size(130, 28);
			this.Btn_Configura.TabIndex = 2;
			this.Btn_Configura.Text = "Configura";
			this.Btn_Configura.UseVisualStyleBackColor = true;
			this.Btn_Configura.Click += new System.EventHandler(this.Btn_Configura_Click);
			// 
			// Btn_Seleziona
			// 
			this.Btn_Seleziona.Location = new System.Drawing.Point(622, 400);
			this.Btn_Seleziona.Name = "Btn_Seleziona";
			this.Btn_Seleziona.Size = new System.Drawing.Size(120, 28);
			this.Btn_Seleziona.TabIndex = 3;
			this.Btn_Seleziona.Text = "Seleziona";
			this.Btn_Seleziona.UseVisualStyleBackColor = true;
			this.Btn_Seleziona.Click += new System.EventHandler(this.Btn_Seleziona_Click);
			// 
			// Btn_Esci
			// 
			this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Btn_Esci.Location = new System.Drawing.Point(752, 400);
			this.Btn_Esci.Name = "Btn_Esci";
			this.Btn_Esci.Size = new System.Drawing.Size(120, 28);
			this.Btn_Esci.TabIndex = 4;
			this.Btn_Esci.Text = "Esci";
			this.Btn_Esci.UseVisualStyleBackColor = true;
			// 
			// Form_ArchivioMisure
			// 
			this.AcceptButton = this.Btn_Seleziona;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Btn_Esci;
			this.ClientSize = new System.Drawing.Size(884, 440);
			this.Controls.Add(this.Griglia_Misure);
			this.Controls.Add(this.Chk_Solo_Categoria);
			this.Controls.Add(this.Btn_Configura);
			this.Controls.Add(this.Btn_Seleziona);
			this.Controls.Add(this.Btn_Esci);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_ArchivioMisure";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Archivio misure";
			this.Load += new System.EventHandler(this.Form_ArchivioMisure_Load);
			((System.ComponentModel.ISupportInitialize)(this.Griglia_Misure)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.DataGridView Griglia_Misure;
		private System.Windows.Forms.CheckBox Chk_Solo_Categoria;
		private System.Windows.Forms.Button Btn_Configura;
		private System.Windows.Forms.Button Btn_Seleziona;
		private System.Windows.Forms.Button Btn_Esci;
	}
}
