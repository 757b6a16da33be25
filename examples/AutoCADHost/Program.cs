// The example host for the AutoCAD side of ElvoLor.dll: it opens a small drawing built in code,
// lists its entities to pick, and has one button per command of the add-in.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace AutoCADHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] Argomenti)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            string Cartella = Argomenti.Length > 0 ? Argomenti[0] : Path.Combine(Path.GetTempPath(), "ElvoLor_AutoCAD");
            Disegno.Crea(Cartella);
            Application.EnableVisualStyles();
            Application.Run(new Form_Host());
        }
    }

    public class Form_Host : Form
    {
        private readonly ListView Lista_Entita = new ListView();
        private readonly FlowLayoutPanel Pulsanti = new FlowLayoutPanel();
        private readonly Label Lbl_Stato = new Label();

        public Form_Host()
        {
            Text = "AutoCAD (host di esempio) - " + Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.Filename;
            ClientSize = new Size(760, 420);

            Lista_Entita.View = View.Details;
            Lista_Entita.FullRowSelect = true;
            Lista_Entita.Dock = DockStyle.Fill;
            Lista_Entita.Columns.Add("Handle", 80);
            Lista_Entita.Columns.Add("Tipo", 110);
            Lista_Entita.Columns.Add("Layer", 110);
            Lista_Entita.Columns.Add("Visibile", 70);
            Lista_Entita.Columns.Add("Testo", 120);

            Pulsanti.Dock = DockStyle.Right;
            Pulsanti.Width = 230;
            Pulsanti.FlowDirection = FlowDirection.TopDown;
            foreach (string Nome in Comandi.Elenco().Keys)
            {
                Button Pulsante = new Button { Text = Nome, Width = 210, Height = 28 };
                Pulsante.Click += (s, e) => Esegui(Nome);
                Pulsanti.Controls.Add(Pulsante);
            }

            Lbl_Stato.Dock = DockStyle.Bottom;
            Lbl_Stato.Height = 24;
            Lbl_Stato.Text = "Selezionare le entità, poi un comando.";

            Controls.Add(Lista_Entita);
            Controls.Add(Pulsanti);
            Controls.Add(Lbl_Stato);
            Aggiorna_Lista();
        }

        private void Esegui(string Nome)
        {
            try
            {
                Comandi.Esegui(Nome, Lista_Entita.SelectedItems.Cast<ListViewItem>().Select(Voce => (ObjectId)Voce.Tag).ToList());
                Lbl_Stato.Text = Nome + ": eseguito.";
            }
            catch (Exception Errore)
            {
                Lbl_Stato.Text = Nome + ": " + Errore.Message;
            }
            Aggiorna_Lista();
        }

        private void Aggiorna_Lista()
        {
            Autodesk.AutoCAD.ApplicationServices.Document Documento = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Lista_Entita.Items.Clear();
            PromptSelectionResult Tutte = Documento.Editor.SelectAll();
            if (Tutte.Status != PromptStatus.OK)
            {
                return;
            }
            using (Transaction Tr = Documento.TransactionManager.StartTransaction())
            {
                foreach (ObjectId Id in Tutte.Value.GetObjectIds())
                {
                    Entity Ent = (Entity)Tr.GetObject(Id, OpenMode.ForRead);
                    ListViewItem Voce = new ListViewItem(new[] { Ent.Handle.ToString(), Id.ObjectClass.DxfName, Ent.Layer, Ent.Visible ? "Sì" : "No", (Ent as MText)?.Contents ?? "" });
                    Voce.Tag = Id;
                    Lista_Entita.Items.Add(Voce);
                }
            }
        }
    }
}
