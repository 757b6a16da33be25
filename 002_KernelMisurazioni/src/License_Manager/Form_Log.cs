/*
 * A password box, a button and a read-only multiline log box.
 */
using System;
using System.Windows.Forms;

namespace License_Manager
{
    /// <summary>
    /// Shows the licence log of the account once the administrator password is given
    /// (Form_Licenze.ftp.Leggi_Log).
    /// </summary>
    public class Form_Log : Form
    {
        private Label Lbl_Pw_Admin;
        private TextBox Txt_Pw_Admin;
        private Button Btn_Leggi;
        private TextBox Txt_Log;

        public Form_Log()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Lbl_Pw_Admin = new Label();
            this.Txt_Pw_Admin = new TextBox();
            this.Btn_Leggi = new Button();
            this.Txt_Log = new TextBox();
            this.SuspendLayout();
            this.Lbl_Pw_Admin.Location = new System.Drawing.Point(12, 15);
            this.Lbl_Pw_Admin.Name = "Lbl_Pw_Admin";
            this.Lbl_Pw_Admin.Size = new System.Drawing.Size(100, 20);
            this.Lbl_Pw_Admin.Text = "Password";
            this.Txt_Pw_Admin.Location = new System.Drawing.Point(120, 12);
            this.Txt_Pw_Admin.Name = "Txt_Pw_Admin";
            this.Txt_Pw_Admin.Size = new System.Drawing.Size(250, 20);
            this.Txt_Pw_Admin.UseSystemPasswordChar = true;
            this.Btn_Leggi.Location = new System.Drawing.Point(380, 10);
            this.Btn_Leggi.Name = "Btn_Leggi";
            this.Btn_Leggi.Size = new System.Drawing.Size(90, 24);
            this.Btn_Leggi.Text = "Log";
            this.Btn_Leggi.Click += new EventHandler(this.Btn_Leggi_Click);
            this.Txt_Log.Location = new System.Drawing.Point(12, 44);
            this.Txt_Log.Multiline = true;
            this.Txt_Log.Name = "Txt_Log";
            this.Txt_Log.ReadOnly = true;
            this.Txt_Log.ScrollBars = ScrollBars.Vertical;
            this.Txt_Log.Size = new System.Drawing.Size(458, 300);
            this.ClientSize = new System.Drawing.Size(482, 356);
            this.Controls.Add(this.Lbl_Pw_Admin);
            this.Controls.Add(this.Txt_Pw_Admin);
            this.Controls.Add(this.Btn_Leggi);
            this.Controls.Add(this.Txt_Log);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Form_Log";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Log";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The box and the password exactly as typed go to Leggi_Log, which fills the box; no check
        /// happens here.
        /// </summary>
        private void Btn_Leggi_Click(object sender, EventArgs e)
        {
            Form_Licenze.ftp.Leggi_Log(Txt_Log, Txt_Pw_Admin.Text);
        }
    }
}
