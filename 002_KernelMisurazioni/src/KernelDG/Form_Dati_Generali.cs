/*
 * Modal editor for seven project text fields whose only store is static properties on
 * Dichiarazioni_Globali. Showing the form copies those values into the boxes, and OK copies them
 * back trimmed. Annulla and Esc close without writing, so the globals keep their earlier values
 * and the next showing drops any unsaved edits.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace KernelDG
{
    /// <summary>
    /// General data of the project, saved with the measurement database ("U"). Kept in
    /// Form_Main.FDG and shown again on every call, so the fields are refilled whenever it
    /// becomes visible.
    /// </summary>
    public class Form_Dati_Generali : Form
    {
        public RRD rrd;

        private System.Windows.Forms.Label Lbl_Oggetto;
        private System.Windows.Forms.TextBox Txt_Oggetto;
        private System.Windows.Forms.Label Lbl_Comune;
        private System.Windows.Forms.TextBox Txt_Comune;
        private System.Windows.Forms.Label Lbl_Provincia;
        private System.Windows.Forms.TextBox Txt_Provincia;
        private System.Windows.Forms.Label Lbl_Committente;
        private System.Windows.Forms.TextBox Txt_Committente;
        private System.Windows.Forms.Label Lbl_Impresa;
        private System.Windows.Forms.TextBox Txt_Impresa;
        private System.Windows.Forms.Label Lbl_ParteOpera;
        private System.Windows.Forms.TextBox Txt_ParteOpera;
        private System.Windows.Forms.Label Lbl_Operatore;
        private System.Windows.Forms.TextBox Txt_Operatore;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Annulla;

        public Form_Dati_Generali()
        {
            InitializeComponent();
        }

        private void Form_Dati_Generali_VisibleChanged(object sender, EventArgs e)
        {
            // The event also fires when the form hides; the boxes are loaded only on the way to
            // visible.
            if (this.Visible)
            {
                // A null global shows as an empty box, and OK then stores an empty string in its
                // place.
                Txt_Oggetto.Text = Dichiarazioni_Globali.Oggetto;
                Txt_Comune.Text = Dichiarazioni_Globali.Comune;
                Txt_Provincia.Text = Dichiarazioni_Globali.Provincia;
                Txt_Committente.Text = Dichiarazioni_Globali.Committente;
                Txt_Impresa.Text = Dichiarazioni_Globali.Impresa;
                Txt_ParteOpera.Text = Dichiarazioni_Globali.ParteOpera;
                Txt_Operatore.Text = Dichiarazioni_Globali.Operatore;
            }
        }

        /// <summary>
        /// Runs before the dialog closes with the button's OK result, so the globals are already
        /// updated when ShowDialog returns. Enter triggers it too through AcceptButton.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are dropped, so " Roma " is saved as "Roma".
            Dichiarazioni_Globali.Oggetto = Txt_Oggetto.Text.Trim();
            Dichiarazioni_Globali.Comune = Txt_Comune.Text.Trim();
            Dichiarazioni_Globali.Provincia = Txt_Provincia.Text.Trim();
            Dichiarazioni_Globali.Committente = Txt_Committente.Text.Trim();
            Dichiarazioni_Globali.Impresa = Txt_Impresa.Text.Trim();
            Dichiarazioni_Globali.ParteOpera = Txt_ParteOpera.Text.Trim();
            Dichiarazioni_Globali.Operatore = Txt_Operatore.Text.Trim();
        }

        private void InitializeComponent()
        {
            this.Lbl_Oggetto = new System.Windows.Forms.Label();
            this.Txt_Oggetto = new System.Windows.Forms.TextBox();
            this.Lbl_Comune = new System.Windows.Forms.Label();
            this.Txt_Comune = new System.Windows.Forms.TextBox();
            this.Lbl_Provincia = new System.Windows.Forms.Label();
            this.Txt_Provincia = new System.Windows.Forms.TextBox();
            this.Lbl_Committente = new System.Windows.Forms.Label();
            this.Txt_Committente = new System.Windows.Forms.TextBox();
            this.Lbl_Impresa = new System.Windows.Forms.Label();
            this.Txt_Impresa = new System.Windows.Forms.TextBox();
            this.Lbl_ParteOpera = new System.Windows.Forms.Label();
            this.Txt_ParteOpera = new System.Windows.Forms.TextBox();
            this.Lbl_Operatore = new System.Windows.Forms.Label();
            this.Txt_Operatore = new System.Windows.Forms.TextBox();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Annulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_Oggetto
            // 
            this.Lbl_Oggetto.AutoSize = true;
            this.Lbl_Oggetto.Location = new System.Drawing.Point(12, 15);
            this.Lbl_Oggetto.Name = "Lbl_Oggetto";
            this.Lbl_Oggetto.Text = "Oggetto";
            // 
            // Txt_Oggetto
            // 
            this.Txt_Oggetto.Location = new System.Drawing.Point(110, 12);
            this.Txt_Oggetto.Name = "Txt_Oggetto";
            this.Txt_Oggetto.Size = new System.Drawing.Size(380, 20);
            // 
            // Lbl_Comune
            // 
            this.Lbl_Comune.AutoSize = true;
            this.Lbl_Comune.Location = new System.Drawing.Point(12, 45);
            this.Lbl_Comune.Name = "Lbl_Comune";
            this.Lbl_Comune.Text = "Comune";
            // 
            // Txt_Comune
            // 
            this.Txt_Comune.Location = new System.Drawing.Point(110, 42);
            this.Txt_Comune.Name = "Txt_Comune";
            this.Txt_Comune.Size = new System.Drawing.Size(380, 20);
            // 
            // Lbl_Provincia
            // 
            this.Lbl_Provincia.AutoSize = true;
            this.Lbl_Provincia.Location = new System.Drawing.Point(12, 75);
            this.Lbl_Provincia.Name = "Lbl_Provincia";
            this.Lbl_Provincia.Text = "Provincia";
            // 
            // Txt_Provincia
            // 
            this.Txt_Provincia.Location = new System.Drawing.Point(110, 72);
            this.Txt_Provincia.Name = "Txt_Provincia";
            this.Txt_Provincia.Size = new System.Drawing.Size(380, 20);
            // 
            // Lbl_Committente
            // 
            this.Lbl_Committente.AutoSize = true;
            this.Lbl_Committente.Location = new System.Drawing.Point(12, 105);
            this.Lbl_Committente.Name = "Lbl_Committente";
            this.Lbl_Committente.Text = "Committente";
            // 
            // Txt_Committente
            // 
            this.Txt_Committente.Location = new System.Drawing.Point(110, 102);
            this.Txt_Committente.Name = "Txt_Committente";
            this.Txt_Committente.Size = new System.Drawing.Size(380, 20);
            // 
            // Lbl_Impresa
            // 
            this.Lbl_Impresa.AutoSize = true;
            this.Lbl_Impresa.Location = new System.Drawing.Point(12, 135);
            this.Lbl_Impresa.Name = "Lbl_Impresa";
            this.Lbl_Impresa.Text = "Impresa";
            // 
            // Txt_Impresa
            // 
            this.Txt_Impresa.Location = new System.Drawing.Point(110, 132);
            this.Txt_Impresa.Name = "Txt_Impresa";
            this.Txt_Impresa.Size = new System.Drawing.Size(380, 20);
            // 
            // Lbl_ParteOpera
            // 
            this.Lbl_ParteOpera.AutoSize = true;
            this.Lbl_ParteOpera.Location = new System.Drawing.Point(12, 165);
            this.Lbl_ParteOpera.Name = "Lbl_ParteOpera";
            this.Lbl_ParteOpera.Text = "Parte d'opera";
            // 
            // Txt_ParteOpera
            // 
            this.Txt_ParteOpera.Location = new System.Drawing.Point(110, 162);
            this.Txt_ParteOpera.Name = "Txt_ParteOpera";
            this.Txt_ParteOpera.Size = new System.Drawing.Size(380, 20);
            // 
            // Lbl_Operatore
            // 
            this.Lbl_Operatore.AutoSize = true;
            this.Lbl_Operatore.Location = new System.Drawing.Point(12, 195);
            this.Lbl_Operatore.Name = "Lbl_Operatore";
            this.Lbl_Operatore.Text = "Operatore";
            // 
            // Txt_Operatore
            // 
            this.Txt_Operatore.Location = new System.Drawing.Point(110, 192);
            this.Txt_Operatore.Name = "Txt_Operatore";
            this.Txt_Operatore.Size = new System.Drawing.Size(380, 20);
            // 
            // Btn_OK
            // 
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Location = new System.Drawing.Point(314, 230);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(85, 26);
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Annulla
            // 
            this.Btn_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Annulla.Location = new System.Drawing.Point(405, 230);
            this.Btn_Annulla.Name = "Btn_Annulla";
            this.Btn_Annulla.Size = new System.Drawing.Size(85, 26);
            this.Btn_Annulla.Text = "Annulla";
            // 
            // Form_Dati_Generali
            // 
            this.AcceptButton = this.Btn_OK;
            this.CancelButton = this.Btn_Annulla;
            this.ClientSize = new System.Drawing.Size(502, 268);
            this.Controls.Add(this.Lbl_Oggetto);
            this.Controls.Add(this.Txt_Oggetto);
            this.Controls.Add(this.Lbl_Comune);
            this.Controls.Add(this.Txt_Comune);
            this.Controls.Add(this.Lbl_Provincia);
            this.Controls.Add(this.Txt_Provincia);
            this.Controls.Add(this.Lbl_Committente);
            this.Controls.Add(this.Txt_Committente);
            this.Controls.Add(this.Lbl_Impresa);
            this.Controls.Add(this.Txt_Impresa);
            this.Controls.Add(this.Lbl_ParteOpera);
            this.Controls.Add(this.Txt_ParteOpera);
            this.Controls.Add(this.Lbl_Operatore);
            this.Controls.Add(this.Txt_Operatore);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Dati_Generali";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Dati generali di progetto";
            this.VisibleChanged += new System.EventHandler(this.Form_Dati_Generali_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
