/*
 * Each action button stores a command string and sets DialogResult to OK, which closes the modal
 * dialog. The caller then acts on Scelta_Show.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace Kernel
{
    /// <summary>
    /// Handle-label options for AutoCAD. Scelta_Show tells the caller what to do: "" nothing,
    /// "CercaID: handle" search, "Cancella" erase the labels, "Genera: layer" write them.
    /// </summary>
    public class Form_IdEnt_Acad : Form
    {
        private System.Windows.Forms.Label Lbl_Handle;
        private System.Windows.Forms.TextBox Txt_Handle;
        private System.Windows.Forms.Button Btn_Cerca;
        private System.Windows.Forms.Button Btn_Genera;
        private System.Windows.Forms.Button Btn_Cancella;
        private System.Windows.Forms.Button Btn_Esci;

        public Form_IdEnt_Acad()
        {
            InitializeComponent();
            // Reset here so that Esci, Esc or the close box leave "" as the answer.
            Dichiarazioni_Globali.Scelta_Show = "";
        }

        private void Btn_Cerca_Click(object sender, EventArgs e)
        {
            // A blank handle keeps the dialog open with nothing chosen. Otherwise "  2B " becomes
            // "CercaID: 2B".
            if (Txt_Handle.Text.Trim() == "")
            {
                return;
            }
            Dichiarazioni_Globali.Scelta_Show = "CercaID: " + Txt_Handle.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void Btn_Genera_Click(object sender, EventArgs e)
        {
            // The layer name is read from BIM.IO_BIM.Layer_IdEnt at click time.
            Dichiarazioni_Globali.Scelta_Show = "Genera: " + BIM.IO_BIM.Layer_IdEnt;
            this.DialogResult = DialogResult.OK;
        }

        private void Btn_Cancella_Click(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.Scelta_Show = "Cancella";
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.Lbl_Handle = new System.Windows.Forms.Label();
            this.Txt_Handle = new System.Windows.Forms.TextBox();
            this.Btn_Cerca = new System.Windows.Forms.Button();
            this.Btn_Genera = new System.Windows.Forms.Button();
            this.Btn_Cancella = new System.Windows.Forms.Button();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_Handle
            // 
            this.Lbl_Handle.AutoSize = true;
            this.Lbl_Handle.Location = new System.Drawing.Point(12, 15);
            this.Lbl_Handle.Name = "Lbl_Handle";
            this.Lbl_Handle.Text = "Id entità (handle):";
            // 
            // Txt_Handle
            // 
            this.Txt_Handle.Location = new System.Drawing.Point(120, 12);
            this.Txt_Handle.Name = "Txt_Handle";
            this.Txt_Handle.Size = new System.Drawing.Size(120, 20);
            // 
            // Btn_Cerca
            // 
            this.Btn_Cerca.Location = new System.Drawing.Point(246, 10);
            this.Btn_Cerca.Name = "Btn_Cerca";
            this.Btn_Cerca.Size = new System.Drawing.Size(90, 24);
            this.Btn_Cerca.Text = "Cerca";
            this.Btn_Cerca.Click += new System.EventHandler(this.Btn_Cerca_Click);
            // 
            // Btn_Genera
            // 
            this.Btn_Genera.Location = new System.Drawing.Point(12, 48);
            this.Btn_Genera.Name = "Btn_Genera";
            this.Btn_Genera.Size = new System.Drawing.Size(160, 26);
            this.Btn_Genera.Text = "Genera etichette";
            this.Btn_Genera.Click += new System.EventHandler(this.Btn_Genera_Click);
            // 
            // Btn_Cancella
            // 
            this.Btn_Cancella.Location = new System.Drawing.Point(176, 48);
            this.Btn_Cancella.Name = "Btn_Cancella";
            this.Btn_Cancella.Size = new System.Drawing.Size(160, 26);
            this.Btn_Cancella.Text = "Cancella etichette";
            this.Btn_Cancella.Click += new System.EventHandler(this.Btn_Cancella_Click);
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.Location = new System.Drawing.Point(246, 86);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(90, 26);
            this.Btn_Esci.Text = "Esci";
            // 
            // Form_IdEnt_Acad
            // 
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(348, 124);
            this.Controls.Add(this.Lbl_Handle);
            this.Controls.Add(this.Txt_Handle);
            this.Controls.Add(this.Btn_Cerca);
            this.Controls.Add(this.Btn_Genera);
            this.Controls.Add(this.Btn_Cancella);
            this.Controls.Add(this.Btn_Esci);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_IdEnt_Acad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Etichette Id entità";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
