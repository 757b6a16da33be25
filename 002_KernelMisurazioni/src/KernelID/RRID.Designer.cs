namespace KernelID
{
    using System;
    using System.Windows.Forms;
    using KernelDichiarazioni;
    using Kernel;
    using Kernel_Lingua;
    public class RRID : Form
    {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button BtnApplica;
        private System.Windows.Forms.Button BtnEsci;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox GruppoSelezione;
        private System.Windows.Forms.RadioButton Opt_Sel_Tutto;
        private System.Windows.Forms.RadioButton Opt_Sel_Attiva;
        private System.Windows.Forms.CheckBox ChkDirettrice;
        private System.Windows.Forms.GroupBox GruppoInfo;
        private System.Windows.Forms.TextBox TextInfo;
        private System.Windows.Forms.Label LblInfo;
        private Label LblAvviso;

        public RRID()
        {
            InitializeComponent();
            this.Text = cl.Str(2950);

            GruppoSelezione.Text= cl.Str(2951);
            Opt_Sel_Tutto.Text = cl.Str(2952);
            Opt_Sel_Attiva.Text = cl.Str(2953);
            ChkDirettrice.Text = cl.Str(2954);
            GruppoInfo.Text= cl.Str(2955);
            TextInfo.Text = cl.Str(2956);
            LblAvviso.Text = cl.Str(2957);

            BtnEsci.Text = cl.Str(2805);
            BtnApplica.Text = cl.Str(2909);
            toolTip1.SetToolTip(BtnApplica, " " + cl.Str(2958) + " ");
            toolTip1.SetToolTip(BtnEsci, " " + cl.Str(2959) + " ");
            toolTip1.SetToolTip(Opt_Sel_Tutto, " " + cl.Str(2960) + " ");
            toolTip1.SetToolTip(Opt_Sel_Attiva, " " + cl.Str(2961) + " ");
            toolTip1.SetToolTip(ChkDirettrice, " " + cl.Str(2962) + " ");

            ChkDirettrice.Checked = Kernel.Command.Genera_Direttrice;

            if (Dichiarazioni_Globali.Qta_Show>0)
            {
                Opt_Sel_Tutto.Enabled = true;
                Opt_Sel_Attiva.Enabled = true;
                Opt_Sel_Attiva.Checked = true;
            }
            else
            {
                Opt_Sel_Tutto.Checked = true;
                Opt_Sel_Tutto.Enabled = false;
                Opt_Sel_Attiva.Enabled = false;
            }
            Kernel.Command.Scelta_ID = "";
        }

        private void BtnApplica_Click(object sender, EventArgs e)
        {
            Kernel.Command.Genera_Direttrice = ChkDirettrice.Checked;
            if (Opt_Sel_Tutto.Checked == true)
            {
                Dichiarazioni_Globali.Sel_Tutto = true;
                Dichiarazioni_Globali.Sel_Selezione = false;
            }
            else
            {
                Dichiarazioni_Globali.Sel_Tutto = false;
                Dichiarazioni_Globali.Sel_Selezione = true;
            }

            Kernel.Command.Scelta_ID=cl.Str(2966);
        }

        private void RRID_Load(object sender, EventArgs e)
        {
            if (Dichiarazioni_Globali.GestisciIcona(this, true) == false)
            {
                Close();
            }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RRID));
            this.BtnApplica = new System.Windows.Forms.Button();
            this.BtnEsci = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Opt_Sel_Tutto = new System.Windows.Forms.RadioButton();
            this.Opt_Sel_Attiva = new System.Windows.Forms.RadioButton();
            this.ChkDirettrice = new System.Windows.Forms.CheckBox();
            this.GruppoSelezione = new System.Windows.Forms.GroupBox();
            this.GruppoInfo = new System.Windows.Forms.GroupBox();
            this.TextInfo = new System.Windows.Forms.TextBox();
            this.LblInfo = new System.Windows.Forms.Label();
            this.LblAvviso = new System.Windows.Forms.Label();
            this.GruppoSelezione.SuspendLayout();
            this.GruppoInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnApplica
            // 
            this.BtnApplica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnApplica.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnApplica.Location = new System.Drawing.Point(300, 398);
            this.BtnApplica.Name = "BtnApplica";
            this.BtnApplica.Size = new System.Drawing.Size(74, 24);
            this.BtnApplica.TabIndex = 0;
            this.BtnApplica.Text = "Applica";
            this.toolTip1.SetToolTip(this.BtnApplica, "Aggiorna la visualizzazione corrente");
            this.BtnApplica.UseVisualStyleBackColor = true;
            this.BtnApplica.Click += new System.EventHandler(this.BtnApplica_Click);
            // 
            // BtnEsci
            // 
            this.BtnEsci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnEsci.Location = new System.Drawing.Point(13, 398);
            this.BtnEsci.Name = "BtnEsci";
            this.BtnEsci.Size = new System.Drawing.Size(74, 24);
            this.BtnEsci.TabIndex = 4;
            this.BtnEsci.Text = "Esci";
            this.toolTip1.SetToolTip(this.BtnEsci, "Esce dal dialogo e non esegue alcuna azione");
            this.BtnEsci.UseVisualStyleBackColor = true;
            // 
            // Opt_Sel_Tutto
            // 
            this.Opt_Sel_Tutto.AutoSize = true;
            this.Opt_Sel_Tutto.Checked = true;
            this.Opt_Sel_Tutto.Location = new System.Drawing.Point(19, 22);
            this.Opt_Sel_Tutto.Name = "Opt_Sel_Tutto";
            this.Opt_Sel_Tutto.Size = new System.Drawing.Size(214, 17);
            this.Opt_Sel_Tutto.TabIndex = 1;
            this.Opt_Sel_Tutto.TabStop = true;
            this.Opt_Sel_Tutto.Text = "Seleziona tutte le entità nella vista attiva";
            this.toolTip1.SetToolTip(this.Opt_Sel_Tutto, "Elabora tutte le entità presenti nella vista corrente");
            this.Opt_Sel_Tutto.UseVisualStyleBackColor = true;
            // 
            // Opt_Sel_Attiva
            // 
            this.Opt_Sel_Attiva.AutoSize = true;
            this.Opt_Sel_Attiva.Location = new System.Drawing.Point(19, 49);
            this.Opt_Sel_Attiva.Name = "Opt_Sel_Attiva";
            this.Opt_Sel_Attiva.Size = new System.Drawing.Size(134, 17);
            this.Opt_Sel_Attiva.TabIndex = 2;
            this.Opt_Sel_Attiva.Text = "Utilizza selezione attiva";
            this.toolTip1.SetToolTip(this.Opt_Sel_Attiva, "Elabora tutte le entità presenti nella selezione corrente");
            this.Opt_Sel_Attiva.UseVisualStyleBackColor = true;
            // 
            // ChkDirettrice
            // 
            this.ChkDirettrice.AutoSize = true;
            this.ChkDirettrice.Location = new System.Drawing.Point(19, 79);
            this.ChkDirettrice.Name = "ChkDirettrice";
            this.ChkDirettrice.Size = new System.Drawing.Size(183, 17);
            this.ChkDirettrice.TabIndex = 3;
            this.ChkDirettrice.Text = "Etichette con segmento Direttrice";
            this.toolTip1.SetToolTip(this.ChkDirettrice, "Traccia un segmento direttrice con l\'etichetta");
            this.ChkDirettrice.UseVisualStyleBackColor = true;
            // 
            // GruppoSelezione
            // 
            this.GruppoSelezione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GruppoSelezione.Controls.Add(this.ChkDirettrice);
            this.GruppoSelezione.Controls.Add(this.Opt_Sel_Tutto);
            this.GruppoSelezione.Controls.Add(this.Opt_Sel_Attiva);
            this.GruppoSelezione.Location = new System.Drawing.Point(11, 9);
            this.GruppoSelezione.Name = "GruppoSelezione";
            this.GruppoSelezione.Size = new System.Drawing.Size(362, 106);
            this.GruppoSelezione.TabIndex = 9;
            this.GruppoSelezione.TabStop = false;
            this.GruppoSelezione.Text = "Modalità di selezione e opzioni disponibili";
            // 
            // GruppoInfo
            // 
            this.GruppoInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GruppoInfo.Controls.Add(this.TextInfo);
            this.GruppoInfo.Controls.Add(this.LblInfo);
            this.GruppoInfo.Location = new System.Drawing.Point(11, 121);
            this.GruppoInfo.Name = "GruppoInfo";
            this.GruppoInfo.Size = new System.Drawing.Size(361, 233);
            this.GruppoInfo.TabIndex = 10;
            this.GruppoInfo.TabStop = false;
            this.GruppoInfo.Text = "Informazioni per l\'operatore";
            // 
            // TextInfo
            // 
            this.TextInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextInfo.Enabled = false;
            this.TextInfo.Location = new System.Drawing.Point(12, 22);
            this.TextInfo.Multiline = true;
            this.TextInfo.Name = "TextInfo";
            this.TextInfo.Size = new System.Drawing.Size(338, 198);
            this.TextInfo.TabIndex = 1;
            this.TextInfo.Text = resources.GetString("TextInfo.Text");
            // 
            // LblInfo
            // 
            this.LblInfo.AutoSize = true;
            this.LblInfo.Location = new System.Drawing.Point(18, 29);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new System.Drawing.Size(0, 13);
            this.LblInfo.TabIndex = 0;
            // 
            // LblAvviso
            // 
            this.LblAvviso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblAvviso.Location = new System.Drawing.Point(17, 360);
            this.LblAvviso.Name = "LblAvviso";
            this.LblAvviso.Size = new System.Drawing.Size(355, 32);
            this.LblAvviso.TabIndex = 11;
            this.LblAvviso.Text = "Attenzione! - Saranno etichettate esclusivamente le entià aventi voci di Ep associ" +
    "ate e computate.";
            // 
            // RRID
            // 
            this.AcceptButton = this.BtnApplica;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnEsci;
            this.ClientSize = new System.Drawing.Size(384, 451);
            this.Controls.Add(this.LblAvviso);
            this.Controls.Add(this.GruppoInfo);
            this.Controls.Add(this.GruppoSelezione);
            this.Controls.Add(this.BtnApplica);
            this.Controls.Add(this.BtnEsci);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1077, 490);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 490);
            this.Name = "RRID";
            this.ShowInTaskbar = false;
            this.Text = "Gestione etichette ID entità";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RRID_Load);
            this.GruppoSelezione.ResumeLayout(false);
            this.GruppoSelezione.PerformLayout();
            this.GruppoInfo.ResumeLayout(false);
            this.GruppoInfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
