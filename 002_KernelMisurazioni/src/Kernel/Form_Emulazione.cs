/*
 * Layout only: the caller reads DialogResult. Enter gives OK, while Esc or the close box gives
 * Cancel.
 */
using System;
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// Shown when neither a take-off file nor a project file is set: OK goes on without them.
    /// </summary>
    public class Form_Emulazione : Form
    {
        private System.Windows.Forms.Label Lbl_Avviso;
        private System.Windows.Forms.Button Btn_Prosegui;
        private System.Windows.Forms.Button Btn_Annulla;

        public Form_Emulazione()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Lbl_Avviso = new System.Windows.Forms.Label();
            this.Btn_Prosegui = new System.Windows.Forms.Button();
            this.Btn_Annulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_Avviso
            // 
            this.Lbl_Avviso.Location = new System.Drawing.Point(12, 12);
            this.Lbl_Avviso.Name = "Lbl_Avviso";
            this.Lbl_Avviso.Size = new System.Drawing.Size(360, 60);
            this.Lbl_Avviso.Text = "Nessun file di computo o di progetto è configurato. Proseguire senza file associati?";
            // 
            // Btn_Prosegui
            // 
            this.Btn_Prosegui.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Prosegui.Location = new System.Drawing.Point(196, 80);
            this.Btn_Prosegui.Name = "Btn_Prosegui";
            this.Btn_Prosegui.Size = new System.Drawing.Size(85, 26);
            this.Btn_Prosegui.Text = "Prosegui";
            // 
            // Btn_Annulla
            // 
            this.Btn_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Annulla.Location = new System.Drawing.Point(287, 80);
            this.Btn_Annulla.Name = "Btn_Annulla";
            this.Btn_Annulla.Size = new System.Drawing.Size(85, 26);
            this.Btn_Annulla.Text = "Annulla";
            // 
            // Form_Emulazione
            // 
            this.AcceptButton = this.Btn_Prosegui;
            this.CancelButton = this.Btn_Annulla;
            this.ClientSize = new System.Drawing.Size(384, 118);
            this.Controls.Add(this.Lbl_Avviso);
            this.Controls.Add(this.Btn_Prosegui);
            this.Controls.Add(this.Btn_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Emulazione";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor";
            this.ResumeLayout(false);
        }
    }
}
