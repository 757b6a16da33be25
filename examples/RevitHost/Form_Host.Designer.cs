namespace RevitHost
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
            this.Lista_Elementi = new System.Windows.Forms.ListView();
            this.Col_Id = new System.Windows.Forms.ColumnHeader();
            this.Col_Categoria = new System.Windows.Forms.ColumnHeader();
            this.Col_Nome = new System.Windows.Forms.ColumnHeader();
            this.Col_Livello = new System.Windows.Forms.ColumnHeader();
            this.Col_Visibile = new System.Windows.Forms.ColumnHeader();
            this.Col_Contrassegno = new System.Windows.Forms.ColumnHeader();
            this.Pnl_Comandi = new System.Windows.Forms.FlowLayoutPanel();
            this.Lbl_Stato = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // Lista_Elementi
            //
            this.Lista_Elementi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.Col_Id, this.Col_Categoria, this.Col_Nome, this.Col_Livello, this.Col_Visibile, this.Col_Contrassegno });
            this.Lista_Elementi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Lista_Elementi.FullRowSelect = true;
            this.Lista_Elementi.HideSelection = false;
            this.Lista_Elementi.MultiSelect = true;
            this.Lista_Elementi.Name = "Lista_Elementi";
            this.Lista_Elementi.View = System.Windows.Forms.View.Details;
            this.Col_Id.Text = "Id";
            this.Col_Id.Width = 50;
            this.Col_Categoria.Text = "Categoria";
            this.Col_Categoria.Width = 90;
            this.Col_Nome.Text = "Nome";
            this.Col_Nome.Width = 140;
            this.Col_Livello.Text = "Livello";
            this.Col_Livello.Width = 100;
            this.Col_Visibile.Text = "Visibile";
            this.Col_Visibile.Width = 60;
            this.Col_Contrassegno.Text = "Contrassegno";
            this.Col_Contrassegno.Width = 100;
            //
            // Pnl_Comandi
            //
            this.Pnl_Comandi.AutoScroll = true;
            this.Pnl_Comandi.Dock = System.Windows.Forms.DockStyle.Right;
            this.Pnl_Comandi.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Pnl_Comandi.Name = "Pnl_Comandi";
            this.Pnl_Comandi.Width = 310;
            this.Pnl_Comandi.WrapContents = false;
            //
            // Lbl_Stato
            //
            this.Lbl_Stato.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Lbl_Stato.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Lbl_Stato.Height = 24;
            this.Lbl_Stato.Name = "Lbl_Stato";
            this.Lbl_Stato.Text = "Selezionare gli elementi, poi un comando.";
            this.Lbl_Stato.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // Form_Host
            //
            this.ClientSize = new System.Drawing.Size(880, 800);
            this.Controls.Add(this.Lista_Elementi);
            this.Controls.Add(this.Pnl_Comandi);
            this.Controls.Add(this.Lbl_Stato);
            this.Name = "Form_Host";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Form_Host_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView Lista_Elementi;
        private System.Windows.Forms.ColumnHeader Col_Id;
        private System.Windows.Forms.ColumnHeader Col_Categoria;
        private System.Windows.Forms.ColumnHeader Col_Nome;
        private System.Windows.Forms.ColumnHeader Col_Livello;
        private System.Windows.Forms.ColumnHeader Col_Visibile;
        private System.Windows.Forms.ColumnHeader Col_Contrassegno;
        private System.Windows.Forms.FlowLayoutPanel Pnl_Comandi;
        private System.Windows.Forms.Label Lbl_Stato;
    }
}
