using System;
using System.Windows.Forms;
using KernelDichiarazioni;
using Kernel_Lingua;

namespace KernelMain
{
    /// <summary>
    /// Options of the show/hide command (Func_Show_Elementi): the elements with or without
    /// associated measurements are hidden for the moment, or the others are hidden in the view,
    /// optionally only for the listed tariffs. Applica stores the choice for Selezione_Globale.
    /// </summary>
    public class Form_Visualizza_Nascondi : Form
    {
        private System.Windows.Forms.GroupBox Gruppo_Modalita;
        private System.Windows.Forms.RadioButton Opt_Nascondi_Associate;
        private System.Windows.Forms.RadioButton Opt_Nascondi_Non_Associate;
        private System.Windows.Forms.RadioButton Opt_Visualizza_Associate;
        private System.Windows.Forms.RadioButton Opt_Visualizza_Non_Associate;
        private System.Windows.Forms.CheckBox Chk_Filtra_Tariffe;
        private System.Windows.Forms.TextBox Txt_Tariffe;
        private System.Windows.Forms.Button Btn_Applica;
        private System.Windows.Forms.Button Btn_Esci;

        public Form_Visualizza_Nascondi()
        {
            InitializeComponent();
            this.Text = cl.Str(5080);
            Gruppo_Modalita.Text = cl.Str(1005);
            Opt_Nascondi_Associate.Text = cl.Str(5081);
            Opt_Nascondi_Non_Associate.Text = cl.Str(5082);
            Opt_Visualizza_Associate.Text = cl.Str(5083);
            Opt_Visualizza_Non_Associate.Text = cl.Str(5084);
            Chk_Filtra_Tariffe.Text = cl.Str(5085);
            Btn_Applica.Text = cl.Str(2909);
            Btn_Esci.Text = cl.Str(2805);

            // Only three flags are read back. The designer leaves Opt_Nascondi_Associate checked,
            // and checking another option in the group clears it, so it stays selected when all
            // three flags are false. If several are true, the last one assigned wins.
            Opt_Nascondi_Non_Associate.Checked = Dichiarazioni_Globali.Nascondi_Entita_Non_Associate;
            Opt_Visualizza_Associate.Checked = Dichiarazioni_Globali.Visualizza_Entita_Associate;
            Opt_Visualizza_Non_Associate.Checked = Dichiarazioni_Globali.Visualizza_Entita_Non_Associate;
            Chk_Filtra_Tariffe.Checked = Dichiarazioni_Globali.FiltraPerTariffa;
            Txt_Tariffe.Text = Dichiarazioni_Globali.FiltroTariffeDaVisualizzare;
        }

        /// <summary>
        /// Runs before the OK result closes the dialog. The options share one group, so only one of
        /// the four flags is stored as true. Esci closes without changing any of them.
        /// </summary>
        private void Btn_Applica_Click(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.Nascondi_Entita_Associate = Opt_Nascondi_Associate.Checked;
            Dichiarazioni_Globali.Nascondi_Entita_Non_Associate = Opt_Nascondi_Non_Associate.Checked;
            Dichiarazioni_Globali.Visualizza_Entita_Associate = Opt_Visualizza_Associate.Checked;
            Dichiarazioni_Globali.Visualizza_Entita_Non_Associate = Opt_Visualizza_Non_Associate.Checked;
            Dichiarazioni_Globali.FiltraPerTariffa = Chk_Filtra_Tariffe.Checked;
            // Stored trimmed, so a blank box becomes an empty string.
            Dichiarazioni_Globali.FiltroTariffeDaVisualizzare = Txt_Tariffe.Text.Trim();
        }

        private void Form_Visualizza_Nascondi_Load(object sender, EventArgs e)
        {
            // A false result from GestisciIcona closes the dialog while it is still loading.
            if (Dichiarazioni_Globali.GestisciIcona(this, true) == false)
            {
                Close();
            }
        }

        private void InitializeComponent()
        {
            this.Gruppo_Modalita = new System.Windows.Forms.GroupBox();
            this.Opt_Nascondi_Associate = new System.Windows.Forms.RadioButton();
            this.Opt_Nascondi_Non_Associate = new System.Windows.Forms.RadioButton();
            this.Opt_Visualizza_Associate = new System.Windows.Forms.RadioButton();
            this.Opt_Visualizza_Non_Associate = new System.Windows.Forms.RadioButton();
            this.Chk_Filtra_Tariffe = new System.Windows.Forms.CheckBox();
            this.Txt_Tariffe = new System.Windows.Forms.TextBox();
            this.Btn_Applica = new System.Windows.Forms.Button();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.Gruppo_Modalita.SuspendLayout();
            this.SuspendLayout();
            // 
            // Opt_Nascondi_Associate
            // 
            this.Opt_Nascondi_Associate.AutoSize = true;
            this.Opt_Nascondi_Associate.Checked = true;
            this.Opt_Nascondi_Associate.Location = new System.Drawing.Point(15, 22);
            this.Opt_Nascondi_Associate.Name = "Opt_Nascondi_Associate";
            this.Opt_Nascondi_Associate.TabStop = true;
            this.Opt_Nascondi_Associate.Text = "Nascondi temporaneamente gli elementi con misurazioni associate";
            // 
            // Opt_Nascondi_Non_Associate
            // 
            this.Opt_Nascondi_Non_Associate.AutoSize = true;
            this.Opt_Nascondi_Non_Associate.Location = new System.Drawing.Point(15, 47);
            this.Opt_Nascondi_Non_Associate.Name = "Opt_Nascondi_Non_Associate";
            this.Opt_Nascondi_Non_Associate.Text = "Nascondi temporaneamente gli elementi non ancora misurati";
            // 
            // Opt_Visualizza_Associate
            // 
            this.Opt_Visualizza_Associate.AutoSize = true;
            this.Opt_Visualizza_Associate.Location = new System.Drawing.Point(15, 72);
            this.Opt_Visualizza_Associate.Name = "Opt_Visualizza_Associate";
            this.Opt_Visualizza_Associate.Text = "Mostra solo gli elementi con misurazioni associate";
            // 
            // Opt_Visualizza_Non_Associate
            // 
            this.Opt_Visualizza_Non_Associate.AutoSize = true;
            this.Opt_Visualizza_Non_Associate.Location = new System.Drawing.Point(15, 97);
            this.Opt_Visualizza_Non_Associate.Name = "Opt_Visualizza_Non_Associate";
            this.Opt_Visualizza_Non_Associate.Text = "Mostra solo gli elementi non ancora misurati";
            // 
            // Gruppo_Modalita
            // 
            this.Gruppo_Modalita.Controls.Add(this.Opt_Nascondi_Associate);
            this.Gruppo_Modalita.Controls.Add(this.Opt_Nascondi_Non_Associate);
            this.Gruppo_Modalita.Controls.Add(this.Opt_Visualizza_Associate);
            this.Gruppo_Modalita.Controls.Add(this.Opt_Visualizza_Non_Associate);
            this.Gruppo_Modalita.Location = new System.Drawing.Point(11, 9);
            this.Gruppo_Modalita.Name = "Gruppo_Modalita";
            this.Gruppo_Modalita.Size = new System.Drawing.Size(422, 128);
            this.Gruppo_Modalita.TabStop = false;
            this.Gruppo_Modalita.Text = "Visualizzazione ed etichette";
            // 
            // Chk_Filtra_Tariffe
            // 
            this.Chk_Filtra_Tariffe.AutoSize = true;
            this.Chk_Filtra_Tariffe.Location = new System.Drawing.Point(15, 147);
            this.Chk_Filtra_Tariffe.Name = "Chk_Filtra_Tariffe";
            this.Chk_Filtra_Tariffe.Text = "Limita alle tariffe (separate da ';'):";
            // 
            // Txt_Tariffe
            // 
            this.Txt_Tariffe.Location = new System.Drawing.Point(15, 172);
            this.Txt_Tariffe.Name = "Txt_Tariffe";
            this.Txt_Tariffe.Size = new System.Drawing.Size(418, 20);
            // 
            // Btn_Applica
            // 
            this.Btn_Applica.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Applica.Location = new System.Drawing.Point(359, 206);
            this.Btn_Applica.Name = "Btn_Applica";
            this.Btn_Applica.Size = new System.Drawing.Size(74, 24);
            this.Btn_Applica.Text = "Applica";
            this.Btn_Applica.Click += new System.EventHandler(this.Btn_Applica_Click);
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.Location = new System.Drawing.Point(11, 206);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(74, 24);
            this.Btn_Esci.Text = "Esci";
            // 
            // Form_Visualizza_Nascondi
            // 
            this.AcceptButton = this.Btn_Applica;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(445, 242);
            this.Controls.Add(this.Gruppo_Modalita);
            this.Controls.Add(this.Chk_Filtra_Tariffe);
            this.Controls.Add(this.Txt_Tariffe);
            this.Controls.Add(this.Btn_Applica);
            this.Controls.Add(this.Btn_Esci);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Visualizza_Nascondi";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Visualizza e nascondi elementi";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_Visualizza_Nascondi_Load);
            this.Gruppo_Modalita.ResumeLayout(false);
            this.Gruppo_Modalita.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
