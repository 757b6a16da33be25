/*
 * Holds output-side constants and two dialogs. Form_Attendere_Office is a topmost wait window
 * whose title and label are replaced by a localized string when it loads. Form_CloudManage builds
 * an information message around the path of the active document, then lets the user either leave
 * with Cancel or open the shared-file path dialog. It ends with OK only when that nested dialog
 * returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// These are const fields, so their values are compiled into every caller, and changing them
    /// requires callers to be rebuilt.
    /// </summary>
    internal class Output
    {
        // Office
        public const string NomeProdotto_Output = "Office";
        public const string NomeProdotto_Autore_Output = "Microsoft Office";

        public const string Cartella_Cloud = "ro";
    }

    public class Form_Attendere_Office : Form
    {
        #region Metodi e Procedure del Form

        public Form_Attendere_Office()
        {
            InitializeComponent();
        }

        private void Form_Attendere_Office_Load(object sender, EventArgs e)
        {
            // The title and the label get the same localized text at Load, replacing the
            // designer's placeholder strings.
            Text = Kernel_Lingua.cl.Str(4768);
            LblAttendere.Text = Kernel_Lingua.cl.Str(4768);
        }

        #endregion

        #region Controlli

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label LblAttendere;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// TopMost together with ShowInTaskbar false keeps the wait window above other windows
        /// without adding a taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblAttendere = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblAttendere
            // 
            this.LblAttendere.AccessibleDescription = "LblAttendere";
            this.LblAttendere.AccessibleName = "LblAttendere";
            this.LblAttendere.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LblAttendere.AutoEllipsis = true;
            this.LblAttendere.Font = new System.Drawing.Font("Arial", (float)(9.75F), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblAttendere.Location = new System.Drawing.Point(95, 111);
            this.LblAttendere.Name = "LblAttendere";
            this.LblAttendere.Size = new System.Drawing.Size(477, 113);
            this.LblAttendere.TabIndex = 0;
            this.LblAttendere.Text = "Caricamento in corso... attendere alcuni istanti grazie.";
            this.LblAttendere.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form_Attendere_Office
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF((float)(6F), (float)(13F));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(671, 335);
            this.Controls.Add(this.LblAttendere);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Attendere_Office";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Caricamento in corso... attendere";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_Attendere_Office_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }

    public class Form_CloudManage : Form
    {
        #region Metodi e Procedure del Form

        public Form_CloudManage()
        {
            InitializeComponent();
        }

        private void Form_CloudManage_Load(object sender, EventArgs e)
        {
            // The path is read once at Load, so the message shows the document that was active
            // when the form opened.
            var File_Condiviso = KernelDichiarazioni.RRD.IstanzaRevit.Application.ActiveUIDocument.Document.PathName;

            var CrLf = Environment.NewLine;
            var Messaggi = CrLf + "Attenzione, gentilmente vogliate leggere attentamente il contenuto di questo messaggio!" + CrLf + CrLf + "Configurazione della 'Mappatura' dei progetti Revit condivisi nel Cloud Autodesk." + CrLf + CrLf + "Il progetto attualmente aperto e:" + CrLf + CrLf + File_Condiviso + CrLf + CrLf + "Si rende necessario 'Mappare' e configurare singolarmente tutti i file a cui ElvoLor dovrà fare riferimento." + CrLf + CrLf + "Porre particolare attenzione nella configurazione del fiel dei contenente tutti i criteri di computazione configurati e associati a questo progetto" + CrLf + CrLf + "Tutti i file configurati potranno essere condivisi e archiviati in cartelle in cloud, su server, nas o essere salvati in locale." + CrLf + CrLf + "Alla necessità si consiglia la visione dei filmati disponibili sul canale YouTube aziendale dedicati a questo contesto.";

            Txt_Info.Text = Messaggi;

            // Gestione dell'Icona del form
            if (KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, true) == false)
            {
                Close();
            }
        }

        private void BtnAttivaMappatura_Click(object sender, EventArgs e)
        {
            // The mapping dialog is created with the mode string "New_Cloud".
            var np = new Form_Percorsi_File_Condivisi("New_Cloud");
            if (np.ShowDialog() == DialogResult.OK)
            {
                // Setting OK makes the caller's ShowDialog return OK. If the nested dialog does
                // not return OK, this form stays open.
                DialogResult = DialogResult.OK;
                Close();
                Dispose();
            }

        }

        #endregion

        #region Controlli

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox Txt_Info;
        /// <summary>
        /// Btn_Esci has DialogResult Cancel and no click handler, so clicking it closes the dialog
        /// with Cancel.
        /// </summary>
        private System.Windows.Forms.Button Btn_Esci;
        /// <summary>
        /// BtnAttivaMappatura has DialogResult None, so clicking it never closes the form by
        /// itself, and the click handler decides the result.
        /// </summary>
        private System.Windows.Forms.Button BtnAttivaMappatura;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Txt_Info = new System.Windows.Forms.TextBox();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.BtnAttivaMappatura = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Txt_Info
            // 
            this.Txt_Info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Txt_Info.Font = new System.Drawing.Font("Tahoma", (float)(8.25F), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Info.HideSelection = false;
            this.Txt_Info.Location = new System.Drawing.Point(15, 5);
            this.Txt_Info.Multiline = true;
            this.Txt_Info.Name = "Txt_Info";
            this.Txt_Info.ReadOnly = true;
            this.Txt_Info.Size = new System.Drawing.Size(831, 236);
            this.Txt_Info.TabIndex = 14;
            this.Txt_Info.TabStop = false;
            this.Txt_Info.Text = "\r\nMappatura dei progetti Revit in Cloud\r\n";
            this.Txt_Info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Esci.Location = new System.Drawing.Point(14, 279);
            this.Btn_Esci.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(832, 32);
            this.Btn_Esci.TabIndex = 2;
            this.Btn_Esci.Text = "ESCE e non configura la \'Mappatura\' di questo progetto (per gestirlo andrà eventu" +
    "almente salvato in locale)";
            // 
            // BtnAttivaMappatura
            // 
            this.BtnAttivaMappatura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAttivaMappatura.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnAttivaMappatura.Location = new System.Drawing.Point(14, 246);
            this.BtnAttivaMappatura.Margin = new System.Windows.Forms.Padding(2);
            this.BtnAttivaMappatura.Name = "BtnAttivaMappatura";
            this.BtnAttivaMappatura.Size = new System.Drawing.Size(832, 32);
            this.BtnAttivaMappatura.TabIndex = 0;
            this.BtnAttivaMappatura.Text = "ATTIVA una nuova \'Mappatura\' configurando i singoli file a cui fare riferimento pe" +
    "r questo progetto attualmente archiviato nel cloud di Autodesk";
            this.BtnAttivaMappatura.Click += new System.EventHandler(this.BtnAttivaMappatura_Click);
            // 
            // Form_CloudManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF((float)(6F), (float)(13F));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 320);
            this.Controls.Add(this.BtnAttivaMappatura);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.Txt_Info);
            this.MaximumSize = new System.Drawing.Size(2000, 359);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(874, 359);
            this.Name = "Form_CloudManage";
            this.Text = "Gestione dei progetti Revit condivisi in Cloud";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_CloudManage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
