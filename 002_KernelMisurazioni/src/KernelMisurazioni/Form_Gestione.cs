using System.Windows.Forms;

namespace KernelMisurazioni
{
    /// <summary>
    /// Input dialog of Form_Elenco_Wbs, which addresses its controls by index: 0 the OK button,
    /// 1 the note label, 2 the name box (read back after OK), 3 the prompt label.
    /// </summary>
    public class Form_Gestione : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button BtnOk;
        private Label LblNota;
        private TextBox TxNome;
        private Label LblDomanda;
        private Button BtnAnnulla;

        public Form_Gestione()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Controls.Add order sets the indexes Form_Elenco_Wbs relies on, with BtnAnnulla
        /// landing at 4. Reordering these calls moves the name box away from index 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnOk = new System.Windows.Forms.Button();
            this.LblNota = new System.Windows.Forms.Label();
            this.TxNome = new System.Windows.Forms.TextBox();
            this.LblDomanda = new System.Windows.Forms.Label();
            this.BtnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // BtnOk
            //
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(262, 96);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(100, 26);
            this.BtnOk.TabIndex = 1;
            this.BtnOk.Text = "OK";
            //
            // LblNota
            //
            this.LblNota.Location = new System.Drawing.Point(12, 66);
            this.LblNota.Name = "LblNota";
            this.LblNota.Size = new System.Drawing.Size(460, 20);
            this.LblNota.Text = "Nota:";
            //
            // TxNome
            //
            this.TxNome.Location = new System.Drawing.Point(12, 38);
            this.TxNome.Name = "TxNome";
            this.TxNome.Size = new System.Drawing.Size(460, 20);
            this.TxNome.TabIndex = 0;
            //
            // LblDomanda
            //
            this.LblDomanda.Location = new System.Drawing.Point(12, 12);
            this.LblDomanda.Name = "LblDomanda";
            this.LblDomanda.Size = new System.Drawing.Size(460, 20);
            //
            // BtnAnnulla
            //
            this.BtnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnAnnulla.Location = new System.Drawing.Point(372, 96);
            this.BtnAnnulla.Name = "BtnAnnulla";
            this.BtnAnnulla.Size = new System.Drawing.Size(100, 26);
            this.BtnAnnulla.TabIndex = 2;
            this.BtnAnnulla.Text = "Annulla";
            //
            // Form_Gestione
            //
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.BtnAnnulla;
            this.ClientSize = new System.Drawing.Size(484, 134);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.LblNota);
            this.Controls.Add(this.TxNome);
            this.Controls.Add(this.LblDomanda);
            this.Controls.Add(this.BtnAnnulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Gestione";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
