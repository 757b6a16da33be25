/*
 * Builds the list in the constructor from the global rule table and writes the result only in
 * BtnOk_Click. The caller reads DialogResult to learn which button closed the dialog.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace Kernel
{
    /// <summary>
    /// Lists the measurement rules of one entity type. Yes shares only the current rule, OK
    /// returns the ticked rules in Dichiarazioni_Globali.ElencoFormuleCondivise as
    /// "name (IdFr: N)|..." (Azione "Condividi" or "Duplica"), Cancel does nothing.
    /// </summary>
    public class Form_Condividi_Misurazioni : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label LblIntestazione;
        private CheckedListBox ListaFormule;
        private Button BtnCorrente;
        private Button BtnOk;
        private Button BtnAnnulla;

        public Form_Condividi_Misurazioni(string TipoEntTradotto, char Tipo, long IdFrm, string Tariffa, string NomeFrm, string Azione, string TipoEntita, string NomeFam, string IdFrmOrig)
        {
            InitializeComponent();
            this.Text = Kernel_Lingua.cl.Str(100) + " - " + Azione + " (" + TipoEntita.Trim() + ")";
            LblIntestazione.Text = NomeFam + (NomeFrm.Trim() != "" ? " - " + NomeFrm.Trim() : "");
            // Only a sharing with a current rule can share that rule alone.
            BtnCorrente.Visible = Azione == "Condividi" && NomeFrm.Trim() != "";

            KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
            // Slots 1 to MaxFrm inclusive are scanned. An IdFrm of 0 or less marks an unused slot,
            // and rules of other entity types are left out.
            for (long d = 1; d <= Dichiarazioni_Globali.MaxFrm; d++)
            {
                RecFormula Frm = Dichiarazioni_Globali.TblFrm[d];
                if (Frm.IdFrm <= 0 || Frm.TipoEntita != TipoEntTradotto)
                {
                    continue;
                }
                // When sharing, rules already associated with NomeFam are not offered.
                if (Azione == "Condividi" && rrd.TrovaAssociazione(NomeFam, Frm.IdFrm) != -1)
                {
                    continue;
                }
                int Indice = ListaFormule.Items.Add(Frm.NomeFrm + " (IdFr: " + Frm.IdFrm.ToString() + ")");
                // Duplicating pre-ticks the source rule, compared as text against the trimmed
                // IdFrmOrig.
                if (Azione == "Duplica" && Frm.IdFrm.ToString() == IdFrmOrig.Trim())
                {
                    ListaFormule.SetItemChecked(Indice, true);
                }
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

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Each ticked item gets a trailing |, so two ticks give "Muro (IdFr: 3)|Solaio (IdFr:
            // 7)|" and none gives "". Yes and Cancel never write the global, so it keeps its
            // previous value.
            string Elenco = "";
            foreach (object Voce in ListaFormule.CheckedItems)
            {
                Elenco = Elenco + Voce.ToString() + "|";
            }
            Dichiarazioni_Globali.ElencoFormuleCondivise = Elenco;
        }

        private void InitializeComponent()
        {
            this.LblIntestazione = new System.Windows.Forms.Label();
            this.ListaFormule = new System.Windows.Forms.CheckedListBox();
            this.BtnCorrente = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // LblIntestazione
            //
            this.LblIntestazione.Location = new System.Drawing.Point(12, 12);
            this.LblIntestazione.Name = "LblIntestazione";
            this.LblIntestazione.Size = new System.Drawing.Size(460, 20);
            //
            // ListaFormule
            //
            this.ListaFormule.CheckOnClick = true;
            this.ListaFormule.Location = new System.Drawing.Point(12, 38);
            this.ListaFormule.Name = "ListaFormule";
            this.ListaFormule.Size = new System.Drawing.Size(460, 244);
            this.ListaFormule.TabIndex = 0;
            //
            // BtnCorrente
            //
            this.BtnCorrente.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnCorrente.Location = new System.Drawing.Point(12, 292);
            this.BtnCorrente.Name = "BtnCorrente";
            this.BtnCorrente.Size = new System.Drawing.Size(140, 26);
            this.BtnCorrente.TabIndex = 1;
            this.BtnCorrente.Text = "Solo la corrente";
            //
            // BtnOk
            //
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(262, 292);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(100, 26);
            this.BtnOk.TabIndex = 2;
            this.BtnOk.Text = "OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            //
            // BtnAnnulla
            //
            this.BtnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnAnnulla.Location = new System.Drawing.Point(372, 292);
            this.BtnAnnulla.Name = "BtnAnnulla";
            this.BtnAnnulla.Size = new System.Drawing.Size(100, 26);
            this.BtnAnnulla.TabIndex = 3;
            this.BtnAnnulla.Text = "Annulla";
            //
            // Form_Condividi_Misurazioni
            //
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.BtnAnnulla;
            this.ClientSize = new System.Drawing.Size(484, 330);
            this.Controls.Add(this.LblIntestazione);
            this.Controls.Add(this.ListaFormule);
            this.Controls.Add(this.BtnCorrente);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnAnnulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Condividi_Misurazioni";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
