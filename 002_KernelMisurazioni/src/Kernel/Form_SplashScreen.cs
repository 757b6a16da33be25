/*
 * Fixed dialog whose five public labels the caller fills with licence details, plus two sign-in
 * boxes that Btn_Prosegui_Click passes on for checking. Going on never closes the form. It only
 * clears a shared flag on License_Manager.Form_Licenze.ftp and hides itself.
 */
using System;
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// Licence status window shown by Form_Licenze.ftp.StatoLicenza, with the DEI sign-in boxes.
    /// </summary>
    public class Form_SplashScreen : Form
    {
        public Label Lbl_Info_Licenza;
        public Label Lbl_01;
        public Label Lbl_02;
        public Label LblInfo;
        public Label Lbl_Giorni_Rimanenti;
        public Label Lbl_Dei_LogIn;
        public Label Lbl_Dei_Pw;
        public TextBox Txt_Dei_LogIn;
        public TextBox Txt_Dei_Pw;
        public Button Btn_Prosegui;

        public Form_SplashScreen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Lbl_Info_Licenza = new Label();
            this.Lbl_01 = new Label();
            this.Lbl_02 = new Label();
            this.LblInfo = new Label();
            this.Lbl_Giorni_Rimanenti = new Label();
            this.Lbl_Dei_LogIn = new Label();
            this.Lbl_Dei_Pw = new Label();
            this.Txt_Dei_LogIn = new TextBox();
            this.Txt_Dei_Pw = new TextBox();
            this.Btn_Prosegui = new Button();
            this.SuspendLayout();
            this.Lbl_Info_Licenza.Location = new System.Drawing.Point(12, 12);
            this.Lbl_Info_Licenza.Name = "Lbl_Info_Licenza";
            this.Lbl_Info_Licenza.Size = new System.Drawing.Size(360, 20);
            this.Lbl_01.Location = new System.Drawing.Point(12, 36);
            this.Lbl_01.Name = "Lbl_01";
            this.Lbl_01.Size = new System.Drawing.Size(360, 20);
            this.Lbl_02.Location = new System.Drawing.Point(12, 60);
            this.Lbl_02.Name = "Lbl_02";
            this.Lbl_02.Size = new System.Drawing.Size(360, 20);
            this.LblInfo.Location = new System.Drawing.Point(12, 84);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new System.Drawing.Size(360, 20);
            this.Lbl_Giorni_Rimanenti.Location = new System.Drawing.Point(12, 108);
            this.Lbl_Giorni_Rimanenti.Name = "Lbl_Giorni_Rimanenti";
            this.Lbl_Giorni_Rimanenti.Size = new System.Drawing.Size(360, 20);
            this.Lbl_Dei_LogIn.Location = new System.Drawing.Point(12, 140);
            this.Lbl_Dei_LogIn.Name = "Lbl_Dei_LogIn";
            this.Lbl_Dei_LogIn.Size = new System.Drawing.Size(100, 20);
            this.Lbl_Dei_LogIn.Text = "Utente DEI";
            this.Txt_Dei_LogIn.Location = new System.Drawing.Point(120, 140);
            this.Txt_Dei_LogIn.Name = "Txt_Dei_LogIn";
            this.Txt_Dei_LogIn.Size = new System.Drawing.Size(250, 20);
            this.Lbl_Dei_Pw.Location = new System.Drawing.Point(12, 166);
            this.Lbl_Dei_Pw.Name = "Lbl_Dei_Pw";
            this.Lbl_Dei_Pw.Size = new System.Drawing.Size(100, 20);
            this.Lbl_Dei_Pw.Text = "Password DEI";
            this.Txt_Dei_Pw.Location = new System.Drawing.Point(120, 166);
            this.Txt_Dei_Pw.Name = "Txt_Dei_Pw";
            this.Txt_Dei_Pw.Size = new System.Drawing.Size(250, 20);
            this.Txt_Dei_Pw.UseSystemPasswordChar = true;
            this.Btn_Prosegui.Location = new System.Drawing.Point(270, 200);
            this.Btn_Prosegui.Name = "Btn_Prosegui";
            this.Btn_Prosegui.Size = new System.Drawing.Size(100, 28);
            this.Btn_Prosegui.Text = "Prosegui";
            this.Btn_Prosegui.Click += new EventHandler(this.Btn_Prosegui_Click);
            this.ClientSize = new System.Drawing.Size(384, 240);
            this.Controls.Add(this.Lbl_Info_Licenza);
            this.Controls.Add(this.Lbl_01);
            this.Controls.Add(this.Lbl_02);
            this.Controls.Add(this.LblInfo);
            this.Controls.Add(this.Lbl_Giorni_Rimanenti);
            this.Controls.Add(this.Lbl_Dei_LogIn);
            this.Controls.Add(this.Txt_Dei_LogIn);
            this.Controls.Add(this.Lbl_Dei_Pw);
            this.Controls.Add(this.Txt_Dei_Pw);
            this.Controls.Add(this.Btn_Prosegui);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Form_SplashScreen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ElvoLor";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Signs in to the DEI portal, then lets Form_Licenze.ftp go on (it waits while DialogoVisibile is true).
        /// Verifica_Credenziali_Dei returns true when the user chose to go on without the portal; false with
        /// the state still not "Dei_Ok" means the user chose to try again.
        /// </summary>
        private void Btn_Prosegui_Click(object sender, EventArgs e)
        {
            // The && reads the state only after the check has returned false. So a state the check
            // itself sets to "Dei_Ok" during the call still lets the user through.
            if (Gestione_Attivazione_DEI.GestioneElvoLor.Verifica_Credenziali_Dei(this, Txt_Dei_LogIn.Text, Txt_Dei_Pw.Text, "login") == false &&
                KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza != "Dei_Ok")
            {
                return;
            }
            // The flag is cleared before hiding. This handler neither closes nor disposes the
            // form.
            License_Manager.Form_Licenze.ftp.DialogoVisibile = false;
            this.Visible = false;
        }
    }
}
