/*
 * There is no event code: each button's DialogResult closes the dialog. Enter answers Yes and Esc
 * answers Cancel.
 */
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// Asks whether a dropped price item updates the current one (Yes), becomes a new one (No)
    /// or is dropped (Cancel). Controls[1] shows the current item.
    /// </summary>
    public class Form_Drag_Drop : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label LblDomanda;
        /// <summary>
        /// This label is private, so callers reach it through Controls[1]. It must stay the second
        /// control added in InitializeComponent.
        /// </summary>
        private Label LblVoce;
        private Button BtnAggiorna;
        private Button BtnNuova;
        private Button BtnAnnulla;

        public Form_Drag_Drop()
        {
            InitializeComponent();
            this.Text = Kernel_Lingua.cl.Str(100);
        }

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
            this.LblDomanda = new System.Windows.Forms.Label();
            this.LblVoce = new System.Windows.Forms.Label();
            this.BtnAggiorna = new System.Windows.Forms.Button();
            this.BtnNuova = new System.Windows.Forms.Button();
            this.BtnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // LblDomanda
            //
            this.LblDomanda.Location = new System.Drawing.Point(12, 12);
            this.LblDomanda.Name = "LblDomanda";
            this.LblDomanda.Size = new System.Drawing.Size(460, 20);
            this.LblDomanda.Text = "Aggiornare la voce corrente o aggiungerne una nuova?";
            //
            // LblVoce
            //
            this.LblVoce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblVoce.Location = new System.Drawing.Point(12, 38);
            this.LblVoce.Name = "LblVoce";
            this.LblVoce.Size = new System.Drawing.Size(460, 40);
            //
            // BtnAggiorna
            //
            this.BtnAggiorna.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnAggiorna.Location = new System.Drawing.Point(152, 90);
            this.BtnAggiorna.Name = "BtnAggiorna";
            this.BtnAggiorna.Size = new System.Drawing.Size(100, 26);
            this.BtnAggiorna.TabIndex = 0;
            this.BtnAggiorna.Text = "Aggiorna";
            //
            // BtnNuova
            //
            this.BtnNuova.DialogResult = System.Windows.Forms.DialogResult.No;
            this.BtnNuova.Location = new System.Drawing.Point(262, 90);
            this.BtnNuova.Name = "BtnNuova";
            this.BtnNuova.Size = new System.Drawing.Size(100, 26);
            this.BtnNuova.TabIndex = 1;
            this.BtnNuova.Text = "Nuova";
            //
            // BtnAnnulla
            //
            this.BtnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnAnnulla.Location = new System.Drawing.Point(372, 90);
            this.BtnAnnulla.Name = "BtnAnnulla";
            this.BtnAnnulla.Size = new System.Drawing.Size(100, 26);
            this.BtnAnnulla.TabIndex = 2;
            this.BtnAnnulla.Text = "Annulla";
            //
            // Form_Drag_Drop
            //
            this.AcceptButton = this.BtnAggiorna;
            this.CancelButton = this.BtnAnnulla;
            this.ClientSize = new System.Drawing.Size(484, 128);
            this.Controls.Add(this.LblDomanda);
            this.Controls.Add(this.LblVoce);
            this.Controls.Add(this.BtnAggiorna);
            this.Controls.Add(this.BtnNuova);
            this.Controls.Add(this.BtnAnnulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Drag_Drop";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ElvoLor";
            this.ResumeLayout(false);
        }
    }
}
