namespace Kernel
{
    partial class Form_Utility_RRF
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.Chk_OttimizzaFormule = new System.Windows.Forms.CheckBox();
            this.Chk_OttimizzaTariffe = new System.Windows.Forms.CheckBox();
            this.Btn_Prosegui = new System.Windows.Forms.Button();
            this.Btn_Chiudi = new System.Windows.Forms.Button();
            this.LblFileRrf = new System.Windows.Forms.Label();
            this.Lbl_Info = new System.Windows.Forms.Label();
            this.TxtFileRrf = new System.Windows.Forms.TextBox();
            this.Sfoglia = new System.Windows.Forms.Button();
            this.ApriFile = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // Chk_OttimizzaFormule
            // 
            this.Chk_OttimizzaFormule.AutoSize = true;
            this.Chk_OttimizzaFormule.Location = new System.Drawing.Point(28, 81);
            this.Chk_OttimizzaFormule.Name = "Chk_OttimizzaFormule";
            this.Chk_OttimizzaFormule.Size = new System.Drawing.Size(619, 17);
            this.Chk_OttimizzaFormule.TabIndex = 0;
            this.Chk_OttimizzaFormule.Text = "Gestione e rimozione di tutte le \'Configurazioni delle formule\' orfane e non più u" +
    "ilizzate in alcuna \'Famiglia\', \'Istanza\' o \'Materiale\'";
            this.Chk_OttimizzaFormule.UseVisualStyleBackColor = true;
            // 
            // Chk_OttimizzaTariffe
            // 
            this.Chk_OttimizzaTariffe.AutoSize = true;
            this.Chk_OttimizzaTariffe.Location = new System.Drawing.Point(28, 114);
            this.Chk_OttimizzaTariffe.Name = "Chk_OttimizzaTariffe";
            this.Chk_OttimizzaTariffe.Size = new System.Drawing.Size(478, 17);
            this.Chk_OttimizzaTariffe.TabIndex = 1;
            this.Chk_OttimizzaTariffe.Text = "Gestione e rimozione di tutte le \'Tariffe\' (Voci di EP) orfane e non più utilizzat" +
    "e in alcuna \'Formula\'";
            this.Chk_OttimizzaTariffe.UseVisualStyleBackColor = true;
            // 
            // Btn_Prosegui
            // 
            this.Btn_Prosegui.Location = new System.Drawing.Point(642, 179);
            this.Btn_Prosegui.Name = "Btn_Prosegui";
            this.Btn_Prosegui.Size = new System.Drawing.Size(137, 31);
            this.Btn_Prosegui.TabIndex = 2;
            this.Btn_Prosegui.Text = "Prosegui";
            this.Btn_Prosegui.UseVisualStyleBackColor = true;
            this.Btn_Prosegui.Click += new System.EventHandler(this.Btn_Prosegui_Click);
            // 
            // Btn_Chiudi
            // 
            this.Btn_Chiudi.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Chiudi.Location = new System.Drawing.Point(25, 179);
            this.Btn_Chiudi.Name = "Btn_Chiudi";
            this.Btn_Chiudi.Size = new System.Drawing.Size(118, 31);
            this.Btn_Chiudi.TabIndex = 3;
            this.Btn_Chiudi.Text = "Chiudi";
            this.Btn_Chiudi.UseVisualStyleBackColor = true;
            // 
            // LblFileRrf
            // 
            this.LblFileRrf.AutoSize = true;
            this.LblFileRrf.Location = new System.Drawing.Point(22, 18);
            this.LblFileRrf.Name = "LblFileRrf";
            this.LblFileRrf.Size = new System.Drawing.Size(51, 13);
            this.LblFileRrf.TabIndex = 4;
            this.LblFileRrf.Text = "LblFileRrf";
            // 
            // Lbl_Info
            // 
            this.Lbl_Info.AutoSize = true;
            this.Lbl_Info.Location = new System.Drawing.Point(25, 148);
            this.Lbl_Info.Name = "Lbl_Info";
            this.Lbl_Info.Size = new System.Drawing.Size(479, 13);
            this.Lbl_Info.TabIndex = 5;
            this.Lbl_Info.Text = "NOTA: Prima dell\'ottimizzazione del file Rrf ne sarà fatta una copia di backup e " +
    "sicurezza preventiva.";
            // 
            // TxtFileRrf
            // 
            this.TxtFileRrf.Location = new System.Drawing.Point(25, 43);
            this.TxtFileRrf.Name = "TxtFileRrf";
            this.TxtFileRrf.Size = new System.Drawing.Size(756, 20);
            this.TxtFileRrf.TabIndex = 6;
            // 
            // Sfoglia
            // 
            this.Sfoglia.Location = new System.Drawing.Point(749, 44);
            this.Sfoglia.Name = "Sfoglia";
            this.Sfoglia.Size = new System.Drawing.Size(30, 18);
            this.Sfoglia.TabIndex = 7;
            this.Sfoglia.Text = "· · ·";
            this.Sfoglia.UseVisualStyleBackColor = true;
            this.Sfoglia.Click += new System.EventHandler(this.Sfoglia_Click);
            // 
            // Form_Utility_RRF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 223);
            this.Controls.Add(this.Sfoglia);
            this.Controls.Add(this.TxtFileRrf);
            this.Controls.Add(this.Lbl_Info);
            this.Controls.Add(this.LblFileRrf);
            this.Controls.Add(this.Btn_Chiudi);
            this.Controls.Add(this.Btn_Prosegui);
            this.Controls.Add(this.Chk_OttimizzaTariffe);
            this.Controls.Add(this.Chk_OttimizzaFormule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Utility_RRF";
            this.Text = "Form_Utility_RRF";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_Utility_RRF_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox Chk_OttimizzaFormule;
        private System.Windows.Forms.CheckBox Chk_OttimizzaTariffe;
        private System.Windows.Forms.Button Btn_Prosegui;
        private System.Windows.Forms.Button Btn_Chiudi;
        private System.Windows.Forms.Label LblFileRrf;
        private System.Windows.Forms.Label Lbl_Info;
        private System.Windows.Forms.TextBox TxtFileRrf;
        private System.Windows.Forms.Button Sfoglia;
        private System.Windows.Forms.OpenFileDialog ApriFile;
    }
}
