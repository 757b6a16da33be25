namespace AutoCADHost
{
    partial class Form_Host
    {
        private System.ComponentModel.IContainer components = null;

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
            this.Lista_Entita = new System.Windows.Forms.ListView();
            this.Col_Handle = new System.Windows.Forms.ColumnHeader();
            this.Col_Tipo = new System.Windows.Forms.ColumnHeader();
            this.Col_Layer = new System.Windows.Forms.ColumnHeader();
            this.Col_Visibile = new System.Windows.Forms.ColumnHeader();
            this.Col_Testo = new System.Windows.Forms.ColumnHeader();
            this.Pnl_Comandi = new System.Windows.Forms.FlowLayoutPanel();
            this.Lbl_Stato = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // Lista_Entita
            //
            this.Lista_Entita.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.Col_Handle, this.Col_Tipo, this.Col_Layer, this.Col_Visibile, this.Col_Testo });
            this.Lista_Entita.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Lista_Entita.FullRowSelect = true;
            this.Lista_Entita.HideSelection = false;
            this.Lista_Entita.MultiSelect = true;
            this.Lista_Entita.Name = "Lista_Entita";
            this.Lista_Entita.View = System.Windows.Forms.View.Details;
            this.Col_Handle.Text = "Handle";
            this.Col_Handle.Width = 80;
            this.Col_Tipo.Text = "Tipo";
            this.Col_Tipo.Width = 110;
            this.Col_Layer.Text = "Layer";
            this.Col_Layer.Width = 110;
            this.Col_Visibile.Text = "Visibile";
            this.Col_Visibile.Width = 70;
            this.Col_Testo.Text = "Testo";
            this.Col_Testo.Width = 120;
            //
            // Pnl_Comandi
            //
            this.Pnl_Comandi.Dock = System.Windows.Forms.DockStyle.Right;
            this.Pnl_Comandi.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Pnl_Comandi.Name = "Pnl_Comandi";
            this.Pnl_Comandi.Width = 230;
            //
            // Lbl_Stato
            //
            this.Lbl_Stato.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Lbl_Stato.Height = 24;
            this.Lbl_Stato.Name = "Lbl_Stato";
            this.Lbl_Stato.Text = "Selezionare le entità, poi un comando.";
            //
            // Form_Host
            //
            this.ClientSize = new System.Drawing.Size(760, 420);
            this.Controls.Add(this.Lista_Entita);
            this.Controls.Add(this.Pnl_Comandi);
            this.Controls.Add(this.Lbl_Stato);
            this.Name = "Form_Host";
            this.Load += new System.EventHandler(this.Form_Host_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView Lista_Entita;
        private System.Windows.Forms.ColumnHeader Col_Handle;
        private System.Windows.Forms.ColumnHeader Col_Tipo;
        private System.Windows.Forms.ColumnHeader Col_Layer;
        private System.Windows.Forms.ColumnHeader Col_Visibile;
        private System.Windows.Forms.ColumnHeader Col_Testo;
        private System.Windows.Forms.FlowLayoutPanel Pnl_Comandi;
        private System.Windows.Forms.Label Lbl_Stato;
    }
}
