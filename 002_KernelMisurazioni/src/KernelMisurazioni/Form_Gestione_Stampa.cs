/*
 * Shows the screen image kept in Dichiarazioni_Globali.memoryimage in a zoomed picture box and
 * lets the user preview or print it. Both buttons give the same PrintDocument to a standard
 * dialog, and its PrintPage handler draws the image, so preview and paper show the same thing. The
 * image is read again when each page is drawn, so it must still be set at print time. Esci closes
 * the form through CancelButton with a Cancel result.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace KernelMisurazioni
{
    /// <summary>
    /// Previews or prints the screen copy kept in Dichiarazioni_Globali.memoryimage.
    /// </summary>
    public class Form_Gestione_Stampa : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox Immagine;
        private Button BtnAnteprima;
        private Button BtnStampa;
        private Button BtnEsci;
        private PrintDocument Documento;

        public Form_Gestione_Stampa()
        {
            InitializeComponent();
            this.Text = Kernel_Lingua.cl.Str(100);
            Immagine.Image = Dichiarazioni_Globali.memoryimage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Documento_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Draws the image at native size from the top-left corner of the margins. HasMorePages
            // is never set, so the output is always a single page.
            e.Graphics.DrawImage(Dichiarazioni_Globali.memoryimage, e.MarginBounds.Left, e.MarginBounds.Top);
        }

        private void BtnAnteprima_Click(object sender, EventArgs e)
        {
            using (PrintPreviewDialog Anteprima = new PrintPreviewDialog())
            {
                Anteprima.Document = Documento;
                Anteprima.ShowDialog(this);
            }
        }

        private void BtnStampa_Click(object sender, EventArgs e)
        {
            using (PrintDialog Stampa = new PrintDialog())
            {
                Stampa.Document = Documento;
                // Print runs only after the user confirms. The printer chosen in the dialog
                // reaches Documento because the dialog was given that document.
                if (Stampa.ShowDialog(this) == DialogResult.OK)
                {
                    Documento.Print();
                }
            }
        }

        private void InitializeComponent()
        {
            this.Immagine = new System.Windows.Forms.PictureBox();
            this.BtnAnteprima = new System.Windows.Forms.Button();
            this.BtnStampa = new System.Windows.Forms.Button();
            this.BtnEsci = new System.Windows.Forms.Button();
            this.Documento = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.Immagine)).BeginInit();
            this.SuspendLayout();
            //
            // Immagine
            //
            this.Immagine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Immagine.Location = new System.Drawing.Point(12, 12);
            this.Immagine.Name = "Immagine";
            this.Immagine.Size = new System.Drawing.Size(560, 400);
            this.Immagine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // BtnAnteprima
            //
            this.BtnAnteprima.Location = new System.Drawing.Point(252, 422);
            this.BtnAnteprima.Name = "BtnAnteprima";
            this.BtnAnteprima.Size = new System.Drawing.Size(100, 26);
            this.BtnAnteprima.TabIndex = 0;
            this.BtnAnteprima.Text = "Anteprima";
            this.BtnAnteprima.Click += new System.EventHandler(this.BtnAnteprima_Click);
            //
            // BtnStampa
            //
            this.BtnStampa.Location = new System.Drawing.Point(362, 422);
            this.BtnStampa.Name = "BtnStampa";
            this.BtnStampa.Size = new System.Drawing.Size(100, 26);
            this.BtnStampa.TabIndex = 1;
            this.BtnStampa.Text = "Stampa";
            this.BtnStampa.Click += new System.EventHandler(this.BtnStampa_Click);
            //
            // BtnEsci
            //
            this.BtnEsci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnEsci.Location = new System.Drawing.Point(472, 422);
            this.BtnEsci.Name = "BtnEsci";
            this.BtnEsci.Size = new System.Drawing.Size(100, 26);
            this.BtnEsci.TabIndex = 2;
            this.BtnEsci.Text = "Esci";
            //
            // Documento
            //
            this.Documento.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.Documento_PrintPage);
            //
            // Form_Gestione_Stampa
            //
            this.CancelButton = this.BtnEsci;
            this.ClientSize = new System.Drawing.Size(584, 460);
            this.Controls.Add(this.Immagine);
            this.Controls.Add(this.BtnAnteprima);
            this.Controls.Add(this.BtnStampa);
            this.Controls.Add(this.BtnEsci);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Gestione_Stampa";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.Immagine)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
