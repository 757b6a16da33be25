/*
 * Edits five display colours (Misurazioni, WBS, Stratificazioni, Detrazioni, MEP) stored in IO_BIM
 * as three decimal strings each, one per R/G/B channel. On Load each string triple becomes a
 * button's BackColor, and from then on the buttons hold the working colours. A click on any colour
 * button opens the shared ColorDialog seeded with that button's colour. OK copies all five button
 * colours back into IO_BIM. Esci closes without writing, so colours picked since opening are
 * dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BIM;
using Kernel_Lingua;

namespace KernelPref
{
    public partial class Form_ConfigColori : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label Lbl_Misurazioni;
        private Label Lbl_WBS;
        private Label Lbl_Stratificazioni;
        private Label Lbl_Detrazioni;
        private Label Lbl_MEP;
        private Button Btn_Misurazioni;
        private Button Btn_WBS;
        private Button Btn_Stratificazioni;
        private Button Btn_Detrazioni;
        private Button Btn_MEP;
        private Button Btn_Ok;
        private Button Btn_Esci;
        private ColorDialog Dlg_Colore;

        public Form_ConfigColori()
        {
            InitializeComponent();
        }

        private void Form_ConfigColori_Load(object sender, EventArgs e)
        {
            Text = "ElvoLor - " + cl.Str(1560);
            Btn_Misurazioni.BackColor = Colore(IO_BIM.Colore_Misurazioni_R, IO_BIM.Colore_Misurazioni_G, IO_BIM.Colore_Misurazioni_B);
            Btn_WBS.BackColor = Colore(IO_BIM.Colore_WBS_R, IO_BIM.Colore_WBS_G, IO_BIM.Colore_WBS_B);
            Btn_Stratificazioni.BackColor = Colore(IO_BIM.Colore_Stratificazioni_R, IO_BIM.Colore_Stratificazioni_G, IO_BIM.Colore_Stratificazioni_B);
            Btn_Detrazioni.BackColor = Colore(IO_BIM.Colore_Detrazioni_R, IO_BIM.Colore_Detrazioni_G, IO_BIM.Colore_Detrazioni_B);
            Btn_MEP.BackColor = Colore(IO_BIM.Colore_MEP_R, IO_BIM.Colore_MEP_G, IO_BIM.Colore_MEP_B);
        }

        /// <summary>
        /// Each string goes through Convert.ToInt32, so non-numeric text throws FormatException. A
        /// value outside 0–255 makes FromArgb throw ArgumentException. "255","128","0" gives an
        /// opaque orange.
        /// </summary>
        private static Color Colore(string R, string G, string B)
        {
            return Color.FromArgb(Convert.ToInt32(R), Convert.ToInt32(G), Convert.ToInt32(B));
        }

        /// <summary>
        /// One handler for all five colour buttons; sender tells which button to edit. Cancelling
        /// the picker leaves that button's colour unchanged.
        /// </summary>
        private void Btn_Colore_Click(object sender, EventArgs e)
        {
            Button Btn = (Button)sender;
            Dlg_Colore.Color = Btn.BackColor;
            if (Dlg_Colore.ShowDialog(this) == DialogResult.OK)
                Btn.BackColor = Dlg_Colore.Color;
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            // Color.R/G/B are bytes, so ToString yields "0" to "255", which Colore reads back
            // unchanged. Alpha is not stored.
            Color C = Btn_Misurazioni.BackColor;
            IO_BIM.Colore_Misurazioni_R = C.R.ToString(); IO_BIM.Colore_Misurazioni_G = C.G.ToString(); IO_BIM.Colore_Misurazioni_B = C.B.ToString();
            C = Btn_WBS.BackColor;
            IO_BIM.Colore_WBS_R = C.R.ToString(); IO_BIM.Colore_WBS_G = C.G.ToString(); IO_BIM.Colore_WBS_B = C.B.ToString();
            C = Btn_Stratificazioni.BackColor;
            IO_BIM.Colore_Stratificazioni_R = C.R.ToString(); IO_BIM.Colore_Stratificazioni_G = C.G.ToString(); IO_BIM.Colore_Stratificazioni_B = C.B.ToString();
            C = Btn_Detrazioni.BackColor;
            IO_BIM.Colore_Detrazioni_R = C.R.ToString(); IO_BIM.Colore_Detrazioni_G = C.G.ToString(); IO_BIM.Colore_Detrazioni_B = C.B.ToString();
            C = Btn_MEP.BackColor;
            IO_BIM.Colore_MEP_R = C.R.ToString(); IO_BIM.Colore_MEP_G = C.G.ToString(); IO_BIM.Colore_MEP_B = C.B.ToString();
            // DialogResult is set before Close so the caller of ShowDialog receives OK.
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
            this.Lbl_Misurazioni = new System.Windows.Forms.Label();
            this.Lbl_WBS = new System.Windows.Forms.Label();
            this.Lbl_Stratificazioni = new System.Windows.Forms.Label();
            this.Lbl_Detrazioni = new System.Windows.Forms.Label();
            this.Lbl_MEP = new System.Windows.Forms.Label();
            this.Btn_Misurazioni = new System.Windows.Forms.Button();
            this.Btn_WBS = new System.Windows.Forms.Button();
            this.Btn_Stratificazioni = new System.Windows.Forms.Button();
            this.Btn_Detrazioni = new System.Windows.Forms.Button();
            this.Btn_MEP = new System.Windows.Forms.Button();
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.Btn_Esci = new System.Windows.Forms.Button();
            this.Dlg_Colore = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            //
            // Lbl_Misurazioni, Lbl_WBS, Lbl_Stratificazioni, Lbl_Detrazioni, Lbl_MEP
            //
            this.Lbl_Misurazioni.Location = new System.Drawing.Point(12, 16);
            this.Lbl_Misurazioni.Size = new System.Drawing.Size(150, 20);
            this.Lbl_Misurazioni.Text = "Misurazioni";
            this.Lbl_WBS.Location = new System.Drawing.Point(12, 46);
            this.Lbl_WBS.Size = new System.Drawing.Size(150, 20);
            this.Lbl_WBS.Text = "WBS";
            this.Lbl_Stratificazioni.Location = new System.Drawing.Point(12, 76);
            this.Lbl_Stratificazioni.Size = new System.Drawing.Size(150, 20);
            this.Lbl_Stratificazioni.Text = "Stratificazioni";
            this.Lbl_Detrazioni.Location = new System.Drawing.Point(12, 106);
            this.Lbl_Detrazioni.Size = new System.Drawing.Size(150, 20);
            this.Lbl_Detrazioni.Text = "Detrazioni";
            this.Lbl_MEP.Location = new System.Drawing.Point(12, 136);
            this.Lbl_MEP.Size = new System.Drawing.Size(150, 20);
            this.Lbl_MEP.Text = "Impianti (MEP)";
            //
            // Btn_Misurazioni, Btn_WBS, Btn_Stratificazioni, Btn_Detrazioni, Btn_MEP
            //
            this.Btn_Misurazioni.Location = new System.Drawing.Point(168, 12);
            this.Btn_Misurazioni.Name = "Btn_Misurazioni";
            this.Btn_Misurazioni.Size = new System.Drawing.Size(80, 24);
            this.Btn_Misurazioni.TabIndex = 0;
            this.Btn_Misurazioni.Click += new System.EventHandler(this.Btn_Colore_Click);
            this.Btn_WBS.Location = new System.Drawing.Point(168, 42);
            this.Btn_WBS.Name = "Btn_WBS";
            this.Btn_WBS.Size = new System.Drawing.Size(80, 24);
            this.Btn_WBS.TabIndex = 1;
            this.Btn_WBS.Click += new System.EventHandler(this.Btn_Colore_Click);
            this.Btn_Stratificazioni.Location = new System.Drawing.Point(168, 72);
            this.Btn_Stratificazioni.Name = "Btn_Stratificazioni";
            this.Btn_Stratificazioni.Size = new System.Drawing.Size(80, 24);
            this.Btn_Stratificazioni.TabIndex = 2;
            this.Btn_Stratificazioni.Click += new System.EventHandler(this.Btn_Colore_Click);
            this.Btn_Detrazioni.Location = new System.Drawing.Point(168, 102);
            this.Btn_Detrazioni.Name = "Btn_Detrazioni";
            this.Btn_Detrazioni.Size = new System.Drawing.Size(80, 24);
            this.Btn_Detrazioni.TabIndex = 3;
            this.Btn_Detrazioni.Click += new System.EventHandler(this.Btn_Colore_Click);
            this.Btn_MEP.Location = new System.Drawing.Point(168, 132);
            this.Btn_MEP.Name = "Btn_MEP";
            this.Btn_MEP.Size = new System.Drawing.Size(80, 24);
            this.Btn_MEP.TabIndex = 4;
            this.Btn_MEP.Click += new System.EventHandler(this.Btn_Colore_Click);
            //
            // Btn_Ok
            //
            this.Btn_Ok.Location = new System.Drawing.Point(92, 172);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 24);
            this.Btn_Ok.TabIndex = 5;
            this.Btn_Ok.Text = "OK";
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            //
            // Btn_Esci
            //
            this.Btn_Esci.Location = new System.Drawing.Point(173, 172);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new System.Drawing.Size(75, 24);
            this.Btn_Esci.TabIndex = 6;
            this.Btn_Esci.Text = "Esci";
            this.Btn_Esci.Click += new System.EventHandler(this.Btn_Esci_Click);
            //
            // Form_ConfigColori
            //
            this.AcceptButton = this.Btn_Ok;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new System.Drawing.Size(260, 208);
            this.Controls.Add(this.Lbl_Misurazioni);
            this.Controls.Add(this.Lbl_WBS);
            this.Controls.Add(this.Lbl_Stratificazioni);
            this.Controls.Add(this.Lbl_Detrazioni);
            this.Controls.Add(this.Lbl_MEP);
            this.Controls.Add(this.Btn_Misurazioni);
            this.Controls.Add(this.Btn_WBS);
            this.Controls.Add(this.Btn_Stratificazioni);
            this.Controls.Add(this.Btn_Detrazioni);
            this.Controls.Add(this.Btn_MEP);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.Btn_Esci);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ConfigColori";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colori";
            this.Load += new System.EventHandler(this.Form_ConfigColori_Load);
            this.ResumeLayout(false);
        }
    }
}
