/*
 * Lets the user pick one of five interface languages. Combo index i stands for Codici_Lingua[i].
 * Load selects the current Dichiarazioni_Globali.Codice_Lingua. OK saves a changed code to
 * ElvoLor.lan, updates the globals and refreshes the language labels.
 */
using System;
using System.IO;
using System.Windows.Forms;
using KernelDichiarazioni;
using Kernel_Lingua;

namespace KernelPref
{
    public partial class Form_Scelta_Lingua : Form
    {
        /// <summary>
        /// The order must match the combo items added in InitializeComponent: Italiano, English,
        /// Español, Français, Deutsch.
        /// </summary>
        private static readonly string[] Codici_Lingua = { "it-IT", "en-GB", "es-ES", "fr-FR", "de-DE" };

        private System.ComponentModel.IContainer components = null;
        private Label Lbl_Lingua;
        private ComboBox Cmb_Lingua;
        private Button Btn_Ok;
        private Button Btn_Esci;

        public Form_Scelta_Lingua()
        {
            InitializeComponent();
        }

        private void Form_Scelta_Lingua_Load(object sender, EventArgs e)
        {
            Text = "ElvoLor - " + cl.Str(1557);
            Lbl_Lingua.Text = cl.Str(1557);
            // A code not in the list, such as "" or "pt-PT", gives -1, so Italian (index 0) is
            // shown.
            int Indice = Array.IndexOf(Codici_Lingua, Dichiarazioni_Globali.Codice_Lingua);
            Cmb_Lingua.SelectedIndex = Indice < 0 ? 0 : Indice;
        }

        /// <summary>
        /// Writes the chosen code as the last line of ElvoLor.lan, where the language table
        /// reads it, and reloads the table.
        /// </summary>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            string Codice = Codici_Lingua[Cmb_Lingua.SelectedIndex];
            // Choosing the current language skips the file write and the refresh, and the dialog
            // still returns OK.
            if (Codice != Dichiarazioni_Globali.Codice_Lingua)
            {
                string File_Lan = Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLan;
                // A missing or empty file becomes one line holding the code. Otherwise only the
                // last line is replaced: ["x","it-IT"] becomes ["x","en-GB"].
                string[] Righe = File.Exists(File_Lan) ? File.ReadAllLines(File_Lan) : new string[0];
                if (Righe.Length == 0) Righe = new string[1];
                Righe[Righe.Length - 1] = Codice;
                File.WriteAllLines(File_Lan, Righe);

                Dichiarazioni_Globali.Old_Codice_Lingua = Dichiarazioni_Globali.Codice_Lingua;
                Dichiarazioni_Globali.Codice_Lingua = Codice;
                Dichiarazioni_Globali.Cambio_Lingua = true;
                // Codice_Lingua is no longer empty here, so this call does not reread ElvoLor.lan.
                // Tables already loaded are not reread either; the derived labels are recomputed
                // from the new code.
                cl.Assegnazione_Matrici_Lingue();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Btn_Esci_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
            this.Lbl_Lingua = new System.Windows.Forms.Label();
            this.Cmb_Lingua = new System.Windows.Forms.ComboBox();
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // Lbl_Lingua
            //
            this.Lbl_Lingua.AutoSize = true;
            this.Lbl_Lingua.Location = new System.Drawing.Point(12, 15);
            this.Lbl_Lingua.Name = "Lbl_Lingua";
            this.Lbl_Lingua.TabIndex = 0;
            this.Lbl_Lingua.Text = "Lingua";
            //
            // Cmb_Lingua
            //
            this.Cmb_Lingua.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Lingua.Items.AddRange(new object[] { "Italiano", "English", "Español", "Français", "Deutsch" });
            this.Cmb_Lingua.Location = new System.Drawing.Point(12, 36);
            this.Cmb_Lingua.Name = "Cmb_Lingua";
            this.Cmb_Lingua.Size = new System.Drawing.Size(236, 21);
            this.Cmb_Lingua.TabIndex = 1;
            //
            // Btn_Ok
            //
            this.Btn_Ok.Location = new System.Drawing.Point(92, 72);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 24);
            this.Btn_Ok.TabIndex = 2;
            this.Btn_Ok.Text = "OK";
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            //
            // Btn_Esci
            //
            this.Btn_Esci.Location = new System.Drawing.Point(173, 72);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(75, 24);
            this.Btn_Esci.TabIndex = 3;
            this.Btn_Esci.Text = "Esci";
            this.Btn_Esci.Click += new System.EventHandler(this.Btn_Esci_Click);
            //
            // Form_Scelta_Lingua
            //
            this.AcceptButton = this.Btn_Ok;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(260, 108);
            this.Controls.Add(this.Lbl_Lingua);
            this.Controls.Add(this.Cmb_Lingua);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.Btn_Esci);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Scelta_Lingua";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lingua";
            this.Load += new System.EventHandler(this.Form_Scelta_Lingua_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
