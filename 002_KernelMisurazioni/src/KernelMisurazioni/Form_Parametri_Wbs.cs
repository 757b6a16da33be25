/*
 * A checked-list dialog over the parameters of one Revit element and of its type element. Its only
 * link to the rest of the program is the static Dichiarazioni_Globali.ParametroSelezionato. The
 * constructor reads it to tick entries, and BtnOk_Click overwrites it. Annulla closes with Cancel
 * and leaves it as it was.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace KernelMisurazioni
{
    /// <summary>
    /// Lists the instance ("$$p$name$$") and type ("$$t$name$$") parameters of an element. The
    /// ones in Dichiarazioni_Globali.ParametroSelezionato start ticked; OK writes the ticked ones
    /// back there, space-separated, which is the form LeggiParametriWBS reads.
    /// </summary>
    public class Form_Parametri_Wbs : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckedListBox ListaParametri;
        private Button BtnOk;
        private Button BtnAnnulla;

        public Form_Parametri_Wbs(Autodesk.Revit.DB.Element Elemento)
        {
            InitializeComponent();
            this.Text = Kernel_Lingua.cl.Str(100) + " - WBS";

            string Selezionati = Dichiarazioni_Globali.ParametroSelezionato;
            Aggiungi_Parametri(Elemento, "p", Selezionati);
            // An element with no type element yields null here, and then only instance ("p")
            // entries are listed.
            Autodesk.Revit.DB.Element Tipo = Elemento.Document.GetElement(Elemento.GetTypeId());
            if (Tipo != null)
            {
                Aggiungi_Parametri(Tipo, "t", Selezionati);
            }
        }

        private void Aggiungi_Parametri(Autodesk.Revit.DB.Element Elemento, string Prefisso, string Selezionati)
        {
            foreach (Autodesk.Revit.DB.Parameter Par in Elemento.Parameters)
            {
                string Voce = "$$" + Prefisso + "$" + Par.Definition.Name + "$$";
                // Two parameters with the same definition name on one element give a single entry.
                // The "p"/"t" prefix keeps an instance and a type parameter of the same name as
                // separate entries.
                if (ListaParametri.Items.Contains(Voce))
                {
                    continue;
                }
                // This is a substring test on the whole saved string, so "$$p$Area$$" is ticked
                // when the string is "$$p$Area$$ $$t$Mark$$".
                ListaParametri.Items.Add(Voce, Selezionati.Contains(Voce));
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
            string Parametri = "";
            foreach (object Voce in ListaParametri.CheckedItems)
            {
                // Trim drops the leading space of the first join. Ticks A then B give "" →
                // "$$p$A$$" → "$$p$A$$ $$t$B$$", in list order. No ticks give "".
                Parametri = (Parametri + " " + Voce.ToString()).Trim();
            }
            Dichiarazioni_Globali.ParametroSelezionato = Parametri;
        }

        private void InitializeComponent()
        {
            this.ListaParametri = new System.Windows.Forms.CheckedListBox();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // ListaParametri
            //
            this.ListaParametri.CheckOnClick = true;
            this.ListaParametri.Location = new System.Drawing.Point(12, 12);
            this.ListaParametri.Name = "ListaParametri";
            this.ListaParametri.Size = new System.Drawing.Size(360, 304);
            this.ListaParametri.TabIndex = 0;
            //
            // BtnOk
            //
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(162, 326);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(100, 26);
            this.BtnOk.TabIndex = 1;
            this.BtnOk.Text = "OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            //
            // BtnAnnulla
            //
            this.BtnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnAnnulla.Location = new System.Drawing.Point(272, 326);
            this.BtnAnnulla.Name = "BtnAnnulla";
            this.BtnAnnulla.Size = new System.Drawing.Size(100, 26);
            this.BtnAnnulla.TabIndex = 2;
            this.BtnAnnulla.Text = "Annulla";
            //
            // Form_Parametri_Wbs
            //
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.BtnAnnulla;
            this.ClientSize = new System.Drawing.Size(384, 364);
            this.Controls.Add(this.ListaParametri);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnAnnulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Parametri_Wbs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
