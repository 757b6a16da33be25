// The example host's window: the drawing's entities to pick (the user's pick at the command's
// prompt) and one button per command of ElvoLor.dll.
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace AutoCADHost
{
    public partial class Form_Host : Form
    {
        /// <summary>
        /// The title reads the active document, so that document must exist before this form is
        /// built.
        /// </summary>
        public Form_Host()
        {
            InitializeComponent();
            Text = "AutoCAD (host di esempio) - " + Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.Filename;
        }

        private void Form_Host_Load(object sender, EventArgs e)
        {
            foreach (string Nome_Comando in Comandi.Elenco().Keys)
            {
                // The button's Text is the command's global name, and the click handler uses it as
                // the key into Comandi.Elenco.
                Button Pulsante = new Button { Name = "Btn_" + Nome_Comando, Text = Nome_Comando, Width = 210, Height = 28 };
                Pulsante.Click += new EventHandler(Btn_Comando_Click);
                Pnl_Comandi.Controls.Add(Pulsante);
            }
            Aggiorna_Entita();
        }

        private void Btn_Comando_Click(object sender, EventArgs e)
        {
            string Nome_Comando = ((Button)sender).Text;
            try
            {
                // The Tags hold the ObjectIds set by Aggiorna_Entita. A failure that Esegui
                // rethrows shows up in the status label instead of ending the program.
                Comandi.Esegui(Nome_Comando, Lista_Entita.SelectedItems.Cast<ListViewItem>().Select(Voce => (ObjectId)Voce.Tag).ToList());
                Lbl_Stato.Text = Nome_Comando + ": eseguito.";
            }
            catch (Exception Errore)
            {
                Lbl_Stato.Text = Nome_Comando + ": eccezione " + Errore.GetType().Name + " - " + Errore.Message;
            }
            // The list is rebuilt after every command, whether it succeeded or failed, because the
            // command may have changed entities. The user's pick is cleared.
            Aggiorna_Entita();
        }

        private void Aggiorna_Entita()
        {
            Autodesk.AutoCAD.ApplicationServices.Document Documento = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Lista_Entita.Items.Clear();
            PromptSelectionResult Tutte = Documento.Editor.SelectAll();
            // If SelectAll does not return OK, the list stays empty.
            if (Tutte.Status != PromptStatus.OK)
            {
                return;
            }
            using (Transaction Tr = Documento.TransactionManager.StartTransaction())
            {
                foreach (ObjectId Id in Tutte.Value.GetObjectIds())
                {
                    // Every entity is opened for read in one transaction. The Testo column is
                    // filled only for MText.
                    Entity Ent = (Entity)Tr.GetObject(Id, OpenMode.ForRead);
                    ListViewItem Voce = new ListViewItem(new[] { Ent.Handle.ToString(), Id.ObjectClass.DxfName, Ent.Layer, Ent.Visible ? "Sì" : "No", (Ent as MText)?.Contents ?? "" });
                    Voce.Tag = Id;
                    Lista_Entita.Items.Add(Voce);
                }
            }
        }
    }
}
