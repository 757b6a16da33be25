/*
 * Shows a fixed-size information dialog whose one label is filled in the constructor from IO_BIM's
 * product name, version, company and contact fields, and which closes through a single OK button.
 */
using System;
using System.Windows.Forms;
using BIM;

namespace Kernel
{
    /// <summary>
    /// Product, release and contact information (BIM_Informazioni, Ard.Info).
    /// </summary>
    public class Form_Informazioni : Form
    {
        private System.Windows.Forms.Label Lbl_Informazioni;
        private System.Windows.Forms.Button Btn_OK;

        public Form_Informazioni()
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates the label; blank lines
            // separate the version, company and contact blocks.
            Lbl_Informazioni.Text = IO_BIM.NomeProdotto + " rel. " + IO_BIM.VerProdotto + " (Build 20240506)" + Environment.NewLine + Environment.NewLine +
                                    IO_BIM.CurrentCompany + Environment.NewLine + Environment.NewLine +
                                    IO_BIM.Rif_Tel + Environment.NewLine + IO_BIM.Indirizzo_E_Mail + Environment.NewLine + IO_BIM.SitoInternet;
        }

        private void InitializeComponent()
        {
            this.Lbl_Informazioni = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_Informazioni
            // 
            this.Lbl_Informazioni.Location = new System.Drawing.Point(12, 12);
            this.Lbl_Informazioni.Name = "Lbl_Informazioni";
            this.Lbl_Informazioni.Size = new System.Drawing.Size(360, 130);
            // 
            // Btn_OK
            // 
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Location = new System.Drawing.Point(287, 150);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(85, 26);
            this.Btn_OK.Text = "OK";
            // 
            // Form_Informazioni
            // 
            this.AcceptButton = this.Btn_OK;
            this.ClientSize = new System.Drawing.Size(384, 188);
            this.Controls.Add(this.Lbl_Informazioni);
            this.Controls.Add(this.Btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Informazioni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Informazioni";
            this.ResumeLayout(false);
        }
    }
}
