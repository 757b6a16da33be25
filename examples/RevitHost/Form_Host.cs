// The example host's window: the model's elements to select (the host's selection) and one button
// per command class of ElvoLor.dll, as the ribbon would offer them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Form = System.Windows.Forms.Form;

namespace RevitHost
{
    public partial class Form_Host : Form
    {
        /// <summary>
        /// The form holds App for its whole life. The title and every refresh read through its
        /// ActiveUIDocument.
        /// </summary>
        private readonly UIApplication App;

        public Form_Host(UIApplication App)
        {
            this.App = App;
            InitializeComponent();
            Text = "Revit (host di esempio) - " + App.ActiveUIDocument.Document.PathName;
        }

        private void Form_Host_Load(object sender, EventArgs e)
        {
            foreach (Type Comando in Comandi.Elenco())
            {
                // Tag holds the full name, which Comandi.Esegui resolves with GetType. The control
                // Name uses only the short name.
                Button Pulsante = new Button { Name = "Btn_" + Comando.Name, Text = Comando.FullName, Tag = Comando.FullName, Width = 280, Height = 25 };
                Pulsante.Click += new EventHandler(Btn_Comando_Click);
                Pnl_Comandi.Controls.Add(Pulsante);
            }
            Aggiorna_Elementi();
        }

        private void Btn_Comando_Click(object sender, EventArgs e)
        {
            string Nome_Comando = (string)((Button)sender).Tag;
            // With nothing selected, an empty list is passed and becomes the host's empty
            // selection.
            List<ElementId> Selezione = Lista_Elementi.SelectedItems.Cast<ListViewItem>().Select(Voce => (ElementId)Voce.Tag).ToList();
            string Messaggio = "";
            Lbl_Stato.Text = Nome_Comando + ": in corso...";
            try
            {
                Result Esito = Comandi.Esegui(Nome_Comando, App, Selezione, ref Messaggio);
                // Esito prints its Result name. The command's message is added only when the
                // command filled it.
                Lbl_Stato.Text = Nome_Comando + ": " + Esito + (Messaggio != "" ? " - " + Messaggio : "");
            }
            catch (Exception Errore)
            {
                Lbl_Stato.Text = Nome_Comando + ": eccezione " + Errore.GetType().Name + " - " + Errore.Message;
            }
            // The rebuild runs whether the command succeeded or failed, so the list shows changes
            // the command made.
            Aggiorna_Elementi();
        }

        private void Aggiorna_Elementi()
        {
            Document Doc = App.ActiveUIDocument.Document;
            // Ids collected from the active view set the Visibile column, by membership.
            HashSet<ElementId> Visibili = new HashSet<ElementId>(new FilteredElementCollector(Doc, Doc.ActiveView.Id).ToElementIds());
            Lista_Elementi.Items.Clear();
            // Element types and elements without a category are left out of the list.
            foreach (Element El in new FilteredElementCollector(Doc).WhereElementIsNotElementType().Where(El => El.Category != null))
            {
                // The level is blank when LevelId does not resolve to a Level. The mark is blank
                // when its parameter or value is missing.
                string Livello = (Doc.GetElement(El.LevelId) as Level)?.Name ?? "";
                string Contrassegno = El.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString() ?? "";
                ListViewItem Voce = new ListViewItem(new[] { El.Id.ToString(), El.Category.Name, El.Name, Livello, Visibili.Contains(El.Id) ? "Sì" : "No", Contrassegno });
                Voce.Tag = El.Id;
                // Rows are reselected from the host's selection, so a selection set by the command
                // still shows after the rebuild.
                Voce.Selected = App.ActiveUIDocument.Selection.GetElementIds().Contains(El.Id);
                Lista_Elementi.Items.Add(Voce);
            }
        }
    }
}
