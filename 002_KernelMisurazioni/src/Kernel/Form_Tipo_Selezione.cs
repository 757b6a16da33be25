/*
 * Modal dialog of five buttons, each closing it with its own DialogResult value and no handler.
 * Enter picks the active view. Esc and the title-bar close both give Cancel.
 */
using System;
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// Asks how to select the elements to export; the dialog result names the choice: OK active view,
    /// Yes whole project, Ignore rectangle pick, Retry single pick, Cancel nothing.
    /// </summary>
    public class Form_Tipo_Selezione : Form
    {
        private System.Windows.Forms.Button Btn_Vista_Attiva;
        private System.Windows.Forms.Button Btn_Progetto;
        private System.Windows.Forms.Button Btn_Rettangolo;
        private System.Windows.Forms.Button Btn_Singola;
        private System.Windows.Forms.Button Btn_Annulla;

        public Form_Tipo_Selezione()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Btn_Vista_Attiva = new System.Windows.Forms.Button();
            this.Btn_Progetto = new System.Windows.Forms.Button();
            this.Btn_Rettangolo = new System.Windows.Forms.Button();
            this.Btn_Singola = new System.Windows.Forms.Button();
            this.Btn_Annulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Btn_Vista_Attiva
            // 
            this.Btn_Vista_Attiva.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Vista_Attiva.Location = new System.Drawing.Point(12, 12);
            this.Btn_Vista_Attiva.Name = "Btn_Vista_Attiva";
            this.Btn_Vista_Attiva.Size = new System.Drawing.Size(260, 28);
            this.Btn_Vista_Attiva.Text = "Elementi della vista attiva";
            // 
            // Btn_Progetto
            // 
            this.Btn_Progetto.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Btn_Progetto.Location = new System.Drawing.Point(12, 46);
            this.Btn_Progetto.Name = "Btn_Progetto";
            this.Btn_Progetto.Size = new System.Drawing.Size(260, 28);
            this.Btn_Progetto.Text = "Elementi dell'intero progetto";
            // 
            // Btn_Rettangolo
            // 
            this.Btn_Rettangolo.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.Btn_Rettangolo.Location = new System.Drawing.Point(12, 80);
            this.Btn_Rettangolo.Name = "Btn_Rettangolo";
            this.Btn_Rettangolo.Size = new System.Drawing.Size(260, 28);
            this.Btn_Rettangolo.Text = "Selezione con finestra";
            // 
            // Btn_Singola
            // 
            this.Btn_Singola.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Btn_Singola.Location = new System.Drawing.Point(12, 114);
            this.Btn_Singola.Name = "Btn_Singola";
            this.Btn_Singola.Size = new System.Drawing.Size(260, 28);
            this.Btn_Singola.Text = "Singola entità";
            // 
            // Btn_Annulla
            // 
            this.Btn_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Annulla.Location = new System.Drawing.Point(12, 156);
            this.Btn_Annulla.Name = "Btn_Annulla";
            this.Btn_Annulla.Size = new System.Drawing.Size(260, 28);
            this.Btn_Annulla.Text = "Annulla";
            // 
            // Form_Tipo_Selezione
            // 
            this.AcceptButton = this.Btn_Vista_Attiva;
            this.CancelButton = this.Btn_Annulla;
            this.ClientSize = new System.Drawing.Size(284, 196);
            this.Controls.Add(this.Btn_Vista_Attiva);
            this.Controls.Add(this.Btn_Progetto);
            this.Controls.Add(this.Btn_Rettangolo);
            this.Controls.Add(this.Btn_Singola);
            this.Controls.Add(this.Btn_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Tipo_Selezione";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Selezione degli elementi da computare";
            this.ResumeLayout(false);
        }
    }
}
