/*
 * Edits a table of alternative path sets for Revit projects and stores it as a small hand-written
 * XML file. Each row pairs a Revit project path with a price-list path, a measurement archive
 * (.dei/.rrf), a category archive (.cat), an .xlsx quantity workbook and an optional WBS file. On
 * Load the form builds the seven grid columns, reads the file line by line into the grid, hides
 * the price-list and WBS columns and rows, and shifts the remaining path rows down one slot. The
 * add button runs a chain of file dialogs that appends one row, each '···' button replaces one
 * path of the current row, and removal deletes the current row. Several steps move the grid
 * selection, which fires SelectionChanged and makes Aggiorna_Controlli copy the current row into
 * the read-only text boxes, so the per-path handlers save the row index first and restore it with
 * Seleziona_Riga_Id. Nothing reaches disk until the save button rewrites the whole file, or
 * deletes it when the grid is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;

namespace Kernel
{
    /// <summary>
    /// This dialog edits the list of alternative file sets, one row per Revit project, and stores
    /// it in "ElvoLor - Configurazioni Percorsi.xml" under Prg_Path. Columns: 0 Id, 1 RVT, 2 price
    /// list, 3 RRF/DEI, 4 CAT, 5 computo, 6 WBS.
    /// </summary>
    public class Form_Percorsi_File_Condivisi : Form
    {
        private IContainer components;
        private Button Btn_Rimuovi_Configurazione;
        private Button Btn_Aggiungi_Configurazione;
        private DataGridView Griglia_Configurazioni;
        private Button Btn_Salva;
        private ToolTip toolTip1;
        private Label Lbl_Informazioni;
        private GroupBox LineaOrizzontale2;
        private GroupBox LineaOrizzontale1;
        private Button Btn_File_Rvt;
        private TextBox Txt_File_Rvt;
        private Button Btn_File_Rrf;
        private TextBox Txt_File_Rrf;
        private Button Btn_File_Dcf;
        private TextBox Txt_File_Dcf;
        private Label Lbl_File_Rvt;
        private Label Lbl_File_Rrf;
        private Label Lbl_File_Dcf;
        private OpenFileDialog ApriFile;
        private SaveFileDialog SalvaFile;
        private Label Lbl_File_Dcf_Listino;
        private Button Btn_File_Dcf_Listino;
        private TextBox Txt_File_Dcf_Listino;
        private Label Lbl_File_Cat;
        private Button Btn_File_Cat;
        private TextBox Txt_File_Cat;
        private Label Lbl_File_WBS;
        private Button Btn_File_WBS;
        private TextBox Txt_File_WBS;
        /// <summary>
        /// Action string passed to the constructor and checked in Load and in the add wizard. The
        /// value "New_Cloud" starts the wizard as soon as the form loads and takes the project path
        /// from the active Revit document instead of from a file dialog. Because it is static, it
        /// holds the value of the most recently constructed instance.
        /// </summary>
        private static string Azione_Prevista = "";
        private Button Btn_Esci;
        /// <summary>
        /// Width weight for each path column. Associazioni_Leggi_Valori uses it as a fixed pixel
        /// width and RicalcolaColonne uses it as a unit count. It starts at 210 and Load raises it
        /// to 315 after reading the file; being static, it keeps 315 for every later instance of
        /// the form.
        /// </summary>
        private static int LarghezzaColonne = 210;
        /// <summary>
        /// Extension token swapped into localized texts in place of "dcf"/"DCF". The constructor
        /// sets it to "Xlsx" before any label is filled, so the texts never see the initializer
        /// value.
        /// </summary>
        private static string Estensione_File = "Dcf";
        public static KernelDichiarazioni.Rvt Revit = new KernelDichiarazioni.Rvt();

        /// <summary>
        /// Builds the controls, records the requested action and fills the labels and most tooltips
        /// from the localized string table. Estensione_File is assigned before the first text that
        /// uses it, which is why that assignment comes ahead of the label code.
        /// </summary>
        public Form_Percorsi_File_Condivisi(string Azione)
        {
            InitializeComponent();

            Azione_Prevista = Azione;

            Estensione_File = "Xlsx";

            Text = Kernel_Lingua.cl.Str(3000); //"Gestione dei percorsi condivisi alternativi a quelli di default"

            Lbl_File_Rvt.Text = Kernel_Lingua.cl.Str(3001); //" File del progetto Revit (RVT) di cui personalizzare i percorsi:"
            toolTip1.SetToolTip(Txt_File_Rvt, " " + Kernel_Lingua.cl.Str(3011) + " "); // " Il file Revit (RVT) è quello di cui si desidera assegnare un percorso per l'archivio delle misurazioni e sostituire il file RRF di default.\nIl file RVT può essere di progetto oppure un template RVT di quelli inseriti in archivio.\n"
            toolTip1.SetToolTip(Btn_File_Rvt, " " + Kernel_Lingua.cl.Str(3021) + " "); // " Consente di scegliere il percorso e di selezionare il file Revit desiderato "

            // Here the label keeps its original case and only the upper-case "DCF" token becomes
            // "XLSX", so a text ending "(DCF):" ends "(XLSX):".
            Lbl_File_Dcf_Listino.Text = Kernel_Lingua.cl.Str(3002).Replace("DCF", Estensione_File.ToUpper()); // " File contenente l'archivio dei listini di riferimento (DCF) che viene aperto di default all'apertura:"
            // ToLower runs before Replace so that a "DCF" in the source text matches the
            // lower-case token. As a side effect the whole tooltip is shown in lower case, with
            // the token replaced by "Xlsx".
            toolTip1.SetToolTip(Txt_File_Dcf_Listino, " " + Kernel_Lingua.cl.Str(3012).ToLower().Replace("dcf", Estensione_File) + " "); // " Il file di listino da aprire all'apertura del comando di acquisizione del listino "
            toolTip1.SetToolTip(Btn_File_Dcf_Listino, " " + Kernel_Lingua.cl.Str(3022).ToLower().Replace("dcf", Estensione_File) + " "); // " Consente di scegliere il percorso e di selezionare il file di listino desiderato "

            Lbl_File_Rrf.Text = Kernel_Lingua.cl.Str(3003); //" File di AchVISION (RRF) contenente l'archivio delle misurazioni:"
            toolTip1.SetToolTip(Txt_File_Rrf, " " + Kernel_Lingua.cl.Str(3013)); // " Il file di AchVISION (RRF) da aprire in modalità ""Personalizza misurazioni"" e contenente l'archivio delle misure con la modalità di calcolo geometrico sempre attiva."
            toolTip1.SetToolTip(Btn_File_Rrf, " " + Kernel_Lingua.cl.Str(3023)); // " Consente di scegliere il percorso e di selezionare il file del progetto RRF di AchVISION"

            Lbl_File_Cat.Text = Kernel_Lingua.cl.Str(3004); //" File di AchVISION (CAT) contenente l'archivio delle Supercategorie, Categorie e Subcategorie:"
            toolTip1.SetToolTip(Txt_File_Cat, " " + Kernel_Lingua.cl.Str(3014) + " "); // " Il file di AchVISION (CAT) da aprire in modalità ""Personalizza misurazioni"" e contenente l'archivio delle Supercategorie, Categorie e Subcategorie."
            toolTip1.SetToolTip(Btn_File_Cat, " " + Kernel_Lingua.cl.Str(3024) + " "); // " Consente di scegliere il percorso e di selezionare il file Revit CAT di AchVISION "

            Lbl_File_Dcf.Text = Kernel_Lingua.cl.Str(3005).Replace("DCF", Estensione_File.ToUpper()); // " File contenente i computi generati ed aggiornati (DCF):"
            toolTip1.SetToolTip(Txt_File_Dcf, " " + Kernel_Lingua.cl.Str(3015).ToLower().Replace("dcf", Estensione_File) + " "); // " Il file del computo generato di default per contenere le grandezze calcolate."
            toolTip1.SetToolTip(Btn_File_Dcf, " " + Kernel_Lingua.cl.Str(3025).ToLower().Replace("dcf", Estensione_File) + " "); // " Consente di scegliere il percorso e di selezionare il file di computo desiderato "

            Lbl_File_WBS.Text = Kernel_Lingua.cl.Str(3006); //" File di AchVISION (WBS) contenente la struttura WBS multilivello (Opzionale):"
            toolTip1.SetToolTip(Txt_File_WBS, " " + Kernel_Lingua.cl.Str(3016) + " "); // " Il file di AchVISION (WBS) da aprire per configurare una struttura di struttura WBS multilivello."
            toolTip1.SetToolTip(Btn_File_WBS, " " + Kernel_Lingua.cl.Str(3026) + " "); // " Consente di scegliere il percorso e di selezionare il file WBS di AchVISION "

            // Same lower-then-replace pattern as the tooltips, so the information line appears
            // entirely in lower case with "dcf" turned into "Xlsx".
            Lbl_Informazioni.Text = Kernel_Lingua.cl.Str(3007).ToLower().Replace("dcf", Estensione_File); //"Il percorso del DEI è quello dove si trova il progetto Revit cui è assegnato questo plugin, il percorso dell'archivio (RRF) di default è assegnato a quello del progetto RVT. Mentre il file di computo (DCF) di default è quello del progetto RVT."

            Btn_Esci.Text = Kernel_Lingua.cl.Str(2559); //"Esci"
            toolTip1.SetToolTip(Btn_Esci, " " + Kernel_Lingua.cl.Str(3017) + " "); // " Consente di uscire e di tener conto solo dei percorsi effettivamente salvati "
            toolTip1.SetToolTip(Btn_Salva, " " + Kernel_Lingua.cl.Str(3018) + " "); // " Aggiorna archivio dei percorsi condivisi alternativi e chiude la finestra. "

            toolTip1.SetToolTip(Btn_Aggiungi_Configurazione, " " + Kernel_Lingua.cl.Str(3030) + " "); //" Consente di aggiungere un nuovo progetto Revit con i propri associati percorsi alternativi a quelli di default (Utilizzo della tecnologia dei percorsi condivisi alternativi)."
            toolTip1.SetToolTip(Btn_Rimuovi_Configurazione, " " + Kernel_Lingua.cl.Str(3031) + " "); //" Rimuove l'assegnazione di percorsi alternativi a quelli di default."
        }

        /// <summary>
        /// Runs when the form is first shown. It fills the grid from the saved file, then adapts
        /// the layout to the reduced set of visible paths. The file is read before LarghezzaColonne
        /// is raised, so on the first instance the initial fixed column widths use 210 and only
        /// later rescaling uses 315.
        /// </summary>
        private void PercorsiFileCondivisi_Load(object sender, EventArgs e)
        {
            Associazioni_Leggi_Valori();

            // With the designer coordinates the grid top is at 10 and the price-list label at 217.
            // The grid therefore grows from 171 to 217 pixels tall and its bottom reaches 227,
            // taking the space of the hidden separator and price-list row just above the project
            // row, which moves to 237.
            Griglia_Configurazioni.Height = Lbl_File_Dcf_Listino.Location.Y;

            // From here on RicalcolaColonne divides the width among four path columns of 315 units
            // each. Hiding columns 2 and 6 leaves exactly those four visible (1, 3, 4, 5), because
            // the Id column is already hidden.
            LarghezzaColonne = 315;
            Griglia_Configurazioni.Columns[2].Visible = false;
            Griglia_Configurazioni.Columns[6].Visible = false;

            LineaOrizzontale1.Visible = false;

            // The WBS and price-list rows are only hidden. Their grid cells are still read,
            // written and saved with the other columns.
            Lbl_File_WBS.Visible = false;
            Txt_File_WBS.Visible = false;
            Btn_File_WBS.Visible = false;

            Lbl_File_Dcf_Listino.Visible = false;
            Txt_File_Dcf_Listino.Visible = false;
            Btn_File_Dcf_Listino.Visible = false;

            // Moves each remaining row one slot down: Rvt into the Rrf slot, Rrf into Cat, Cat
            // into Dcf, and Dcf into the WBS slot. Order matters, because each group copies the
            // location of the next group before that group is itself moved. In the reverse order
            // all four rows would stack on the WBS position, since each would copy an
            // already-moved location.
            Lbl_File_Rvt.Location = Lbl_File_Rrf.Location;
            Txt_File_Rvt.Location = Txt_File_Rrf.Location;
            Btn_File_Rvt.Location = Btn_File_Rrf.Location;

            Lbl_File_Rrf.Location = Lbl_File_Cat.Location;
            Txt_File_Rrf.Location = Txt_File_Cat.Location;
            Btn_File_Rrf.Location = Btn_File_Cat.Location;

            Lbl_File_Cat.Location = Lbl_File_Dcf.Location;
            Txt_File_Cat.Location = Txt_File_Dcf.Location;
            Btn_File_Cat.Location = Btn_File_Dcf.Location;

            Lbl_File_Dcf.Location = Lbl_File_WBS.Location;
            Txt_File_Dcf.Location = Txt_File_WBS.Location;
            Btn_File_Dcf.Location = Btn_File_WBS.Location;

            // If GestisciIcona returns false the form is asked to close. Close does not end this
            // method, so the statements below still run in this call.
            if (!KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, true)) this.Close();

            // The wizard handler ignores its sender and arguments, so it can be invoked directly
            // with nulls. It runs after the grid has been filled, so its duplicate check sees the
            // saved rows.
            if (Azione_Prevista == "New_Cloud") Btn_Aggiungi_Configurazione_Click(null, null);

            // Replaces the constructor's tooltip on the add button with the text returned by
            // Visualizza_ToolTips_Lt for the same localized string.
            toolTip1.SetToolTip(Btn_Aggiungi_Configurazione, KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_ToolTips_Lt(Kernel_Lingua.cl.Str(3030))); //" Aggiunge un'associazione di percorsi alternativi a quelli di default."
        }

        /// <summary>
        /// Prepares the seven grid columns, reloads the rows from the configuration file, enables
        /// the per-path buttons when at least one row exists, and copies the current row into the
        /// text boxes. Existing columns are only renamed and resized, missing ones are added, and
        /// the rows are cleared only when the file exists.
        /// </summary>
        private void Associazioni_Leggi_Valori()
        {
            this.Text = "ElvoLor - " + Kernel_Lingua.cl.Str(3000); //Gestione dei percorsi condivisi alternativi a quelli di default

            Griglia_Configurazioni.RowHeadersWidth = 30;

            // Indexing a column that does not exist throws, and the catch then appends it. The
            // designer defines no columns, so on first use each catch adds the next column in
            // turn. The indexes line up with the names in the Add calls only because the blocks
            // run in ascending index order.
            try { Griglia_Configurazioni.Columns[0].HeaderText = "Id"; }
            catch { Griglia_Configurazioni.Columns.Add("Id", "Id"); }
            Griglia_Configurazioni.Columns[0].Width = 10;
            Griglia_Configurazioni.Columns[0].ReadOnly = true;
            // The Id column is hidden and read-only. It holds a 1-based position used only for
            // display, since saving rewrites the Ids from row order.
            Griglia_Configurazioni.Columns[0].Visible = false;

            try { Griglia_Configurazioni.Columns[1].HeaderText = Kernel_Lingua.cl.Str(3040); }
            catch { Griglia_Configurazioni.Columns.Add("Revit", Kernel_Lingua.cl.Str(3040)); }
            Griglia_Configurazioni.Columns[1].Width = LarghezzaColonne;
            Griglia_Configurazioni.Columns[1].ReadOnly = true;

            // Unlike the computo header below, which replaces the mixed-case "Dcf" and keeps its
            // case, this header is lowered first, so it is shown in lower case.
            try { Griglia_Configurazioni.Columns[2].HeaderText = Kernel_Lingua.cl.Str(3041).ToLower().Replace("dcf", Estensione_File); }
            catch { Griglia_Configurazioni.Columns.Add("Listino", Kernel_Lingua.cl.Str(3041).ToLower().Replace("dcf", Estensione_File)); }
            Griglia_Configurazioni.Columns[2].Width = LarghezzaColonne;
            Griglia_Configurazioni.Columns[2].ReadOnly = true;

            try { Griglia_Configurazioni.Columns[3].HeaderText = Kernel_Lingua.cl.Str(3042); }
            catch { Griglia_Configurazioni.Columns.Add("ZalviRa", Kernel_Lingua.cl.Str(3042)); }
            Griglia_Configurazioni.Columns[3].Width = LarghezzaColonne;
            Griglia_Configurazioni.Columns[3].ReadOnly = true;

            try { Griglia_Configurazioni.Columns[4].HeaderText = Kernel_Lingua.cl.Str(3043); }
            catch { Griglia_Configurazioni.Columns.Add("Categorie", Kernel_Lingua.cl.Str(3043)); }
            Griglia_Configurazioni.Columns[4].Width = LarghezzaColonne;
            Griglia_Configurazioni.Columns[4].ReadOnly = true;

            try { Griglia_Configurazioni.Columns[5].HeaderText = Kernel_Lingua.cl.Str(3044).Replace("Dcf", Estensione_File); }
            catch { Griglia_Configurazioni.Columns.Add("Computo", Kernel_Lingua.cl.Str(3044).Replace("Dcf", Estensione_File)); }
            Griglia_Configurazioni.Columns[5].Width = LarghezzaColonne;
            Griglia_Configurazioni.Columns[5].ReadOnly = true;

            try { Griglia_Configurazioni.Columns[6].HeaderText = Kernel_Lingua.cl.Str(3045); }
            catch { Griglia_Configurazioni.Columns.Add("WBS", Kernel_Lingua.cl.Str(3045)); }
            Griglia_Configurazioni.Columns[6].Width = LarghezzaColonne;
            Griglia_Configurazioni.Columns[6].ReadOnly = true;

            // Rescales the widths just assigned, but only when the grid reports itself visible.
            // Otherwise the fixed widths of LarghezzaColonne pixels stay until the next Resize.
            RicalcolaColonne();

            // Prg_Path is refreshed before use, and the file name is appended without a separator,
            // so the returned folder must already end with one. The save handler builds the same
            // path from this Prg_Path.
            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
            string Prg_XML_Percorso_File = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor - Configurazioni Percorsi.xml";

            string Riga = "";
            // Row counter starting at 1. It is the Id shown in column 0 and, minus one, the grid
            // index of the row being filled.
            int Contarighe = 1;
            try
            {
                if (System.IO.File.Exists(Prg_XML_Percorso_File) == true)
                {
                    StreamReader righedati = new StreamReader(Prg_XML_Percorso_File);
                    try
                    {
                        Griglia_Configurazioni.Rows.Clear();
                        // Reads until a line that trims to the closing Percorsi_Configurati tag.
                        // If the file ends first, ReadLine returns null, the Trim call throws, and
                        // the inner catch reports the file as damaged while keeping the rows
                        // already read.
                        while (Riga.Trim() != "</Percorsi_Configurati>")
                        {
                            // Twelve spaces are appended so that the 13-character prefix test
                            // below can run on short lines: "</DEI>" becomes 18 characters long. A
                            // blank line gives only 12 characters, so Substring throws and the
                            // file is reported as damaged.
                            Riga = righedati.ReadLine().Trim() + "            ";
                            // Only a record opener starts a row. The lines after it are taken by
                            // position, not by tag name, in the order the save handler writes
                            // them: project, price list, measurement archive, categories,
                            // workbook, then optional WBS.
                            if (Riga.Substring(0, 13) == "<ProgRiga Id=")
                            {
                                Griglia_Configurazioni.Rows.Add();
                                Griglia_Configurazioni[0, Contarighe - 1].Value = Contarighe;

                                // Values are cut by offsets. For
                                // <Progetto_Revit>"C:\p\a.rvt"</Progetto_Revit>, the +2 skips the
                                // '>' and the opening quote, leaving C:\p\a.rvt"</Progetto_Revit>.
                                // Then IndexOf("<") - 1 drops the closing quote, giving
                                // C:\p\a.rvt. An empty value "" yields an empty string.
                                Riga = righedati.ReadLine().Trim();
                                Riga = Riga.Substring(Riga.IndexOf(">") + 2);
                                Riga = Riga.Substring(0, Riga.IndexOf("<") - 1);
                                Griglia_Configurazioni[1, Contarighe - 1].Value = Riga.Trim();

                                Riga = righedati.ReadLine().Trim();
                                Riga = Riga.Substring(Riga.IndexOf(">") + 2);
                                Riga = Riga.Substring(0, Riga.IndexOf("<") - 1);
                                Griglia_Configurazioni[2, Contarighe - 1].Value = Riga.Trim();

                                Riga = righedati.ReadLine().Trim();
                                Riga = Riga.Substring(Riga.IndexOf(">") + 2);
                                Riga = Riga.Substring(0, Riga.IndexOf("<") - 1);
                                Griglia_Configurazioni[3, Contarighe - 1].Value = Riga.Trim();

                                Riga = righedati.ReadLine().Trim();
                                Riga = Riga.Substring(Riga.IndexOf(">") + 2);
                                Riga = Riga.Substring(0, Riga.IndexOf("<") - 1);
                                Griglia_Configurazioni[4, Contarighe - 1].Value = Riga.Trim();

                                Riga = righedati.ReadLine().Trim();
                                Riga = Riga.Substring(Riga.IndexOf(">") + 2);
                                Riga = Riga.Substring(0, Riga.IndexOf("<") - 1);
                                Griglia_Configurazioni[5, Contarighe - 1].Value = Riga.Trim();

                                // The sixth value is optional: if this line is already the record
                                // closer, the row gets an empty WBS. When a WBS line is present,
                                // the closer is left for the outer loop, which skips it because it
                                // does not start with the record opener.
                                Riga = righedati.ReadLine().Trim();
                                if (Riga != "</ProgRiga>")
                                {
                                    Riga = Riga.Substring(Riga.IndexOf(">") + 2);
                                    Riga = Riga.Substring(0, Riga.IndexOf("<") - 1);
                                    Griglia_Configurazioni[6, Contarighe - 1].Value = Riga.Trim();
                                }
                                else { Griglia_Configurazioni[6, Contarighe - 1].Value = ""; }

                                Contarighe += 1;
                            }
                        };
                    }
                    catch (System.Exception ex)
                    {
                        // Parsing stops at the first line that does not fit the expected shape,
                        // and the rows added before it stay in the grid.
                        System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3050) + Prg_XML_Percorso_File + Kernel_Lingua.cl.Str(3051) + ex.Message + Kernel_Lingua.cl.Str(3052), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); //"Errore! : Il file " + Prg_XML_Percorso_File + " sembra danneggiato "
                    }
                    // The reader is closed in its own try after parsing, so it is released whether
                    // or not parsing failed.
                    try
                    {
                        righedati.Close();
                        righedati.Dispose();
                    }
                    catch
                    { }
                }
            }
            catch (System.Exception ex)
            {
                // Reached when opening the reader throws, for example when the file exists but
                // cannot be opened. The grid then keeps whatever rows it already had.
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3050) + Prg_XML_Percorso_File + Kernel_Lingua.cl.Str(3053) + ex.Message + Kernel_Lingua.cl.Str(3052), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); //"Errore! : Il file " + Prg_XML_Percorso_File + " non sembra aprirsi "
            }

            // The per-path buttons follow the row count, because each of their handlers writes
            // into the current row and with no rows there is nothing to edit.
            bool AbilitaBottoni = false;
            if (Griglia_Configurazioni.RowCount > 0)
            {
                AbilitaBottoni = true;
            }

            Btn_Rimuovi_Configurazione.Enabled = AbilitaBottoni;
            Btn_File_Rrf.Enabled = AbilitaBottoni;
            Btn_File_Rvt.Enabled = AbilitaBottoni;
            Btn_File_Dcf_Listino.Enabled = AbilitaBottoni;
            Btn_File_Cat.Enabled = AbilitaBottoni;
            Btn_File_Dcf.Enabled = AbilitaBottoni;
            Btn_File_WBS.Enabled = AbilitaBottoni;

            // Copies the current row, if there is one, into the text boxes; with no rows they are
            // left empty.
            Aggiorna_Controlli();
        }

        /// <summary>
        /// Divides the grid width among the columns in proportion to weights: 10 units for Id and
        /// LarghezzaColonne units for each path column, out of a total of four path columns plus 40
        /// units. For a width of 1154 and 315 units the total is 1300 and one unit is about 0.888
        /// pixels. Id then gets (int)8.88 = 8 and each path column gets (int)279.6 = 279, so the
        /// four visible ones take 1116 pixels. Hidden columns 2 and 6 get the same width but take
        /// no space, and 30 of the 40 extra units go to no column.
        /// </summary>
        private void RicalcolaColonne()
        {
            if (Griglia_Configurazioni.Visible)
            {
                double LarghezzaTabella = System.Convert.ToDouble(Griglia_Configurazioni.Width);
                int TotaleUnitDiLarghezza = 0;
                double LarghezzaGenericaColonna = 0;

                TotaleUnitDiLarghezza = (LarghezzaColonne * 4) + 40;

                LarghezzaGenericaColonna = System.Convert.ToDouble(LarghezzaTabella / TotaleUnitDiLarghezza);

                Griglia_Configurazioni.Columns[0].Width = (int)(10 * LarghezzaGenericaColonna);
                Griglia_Configurazioni.Columns[1].Width = (int)(LarghezzaColonne * LarghezzaGenericaColonna);
                Griglia_Configurazioni.Columns[2].Width = (int)(LarghezzaColonne * LarghezzaGenericaColonna);
                Griglia_Configurazioni.Columns[3].Width = (int)(LarghezzaColonne * LarghezzaGenericaColonna);
                Griglia_Configurazioni.Columns[4].Width = (int)(LarghezzaColonne * LarghezzaGenericaColonna);
                Griglia_Configurazioni.Columns[5].Width = (int)(LarghezzaColonne * LarghezzaGenericaColonna);
                Griglia_Configurazioni.Columns[6].Width = (int)(LarghezzaColonne * LarghezzaGenericaColonna);
            }
        }

        private void GrigliaConfigurazioni_Resize(Object sender, EventArgs e)
        {
            //  Questa sub permette di ridimensionare in automatico le colonne della tabella
            //  per gestire lo Zoom out migliorandone la visualizzazione.

            RicalcolaColonne();
        }

        /// <summary>
        /// Guided creation of one new row. The project path comes from a dialog or, for New_Cloud,
        /// from the active document; then the measurement archive, the category archive and the
        /// workbook are chosen in turn. Cancelling at any step returns without touching the grid,
        /// so a row is added only when the project, archive, category and workbook paths are all
        /// set.
        /// </summary>
        private void Btn_Aggiungi_Configurazione_Click(object sender, EventArgs e)
        {
            string FileRVTSelezionato = "";
            string FileDCFListinoSelezionato = "";
            string FileRRFSelezionato = "";
            string FileCATSelezionato = "";
            string FileDCFSelezionato = "";
            string FileWBSSelezionato = "";

            // The two introductory texts differ only in whether the project file step is listed,
            // matching the branch below that skips the project dialog for New_Cloud.
            if (Azione_Prevista == "New_Cloud")
            {
                MessageBox.Show(this, "Si è avviata la configurazione guidata della 'Mappatura' di un progetto Revit condiviso in Cloud!\n" +
                    "\nSaranno richieste in sequenza la selezione dei percorsi completi dei seguenti file:\n" +
                    "\n· File Dei di ElvoLor contenente tutti i 'Criteri di misurazione configurati'\n" +
                    "\n· File contenente l'archivio delle '" + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie + "'\n" +
                    "\n· Percorso completo del file Excel del 'Computo da generare'", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); //"Attenzione"
            }
            else
            {
                MessageBox.Show(this, "Si è avviata la configurazione guidata della 'Mappatura' di un progetto Revit!\n" +
                "\nSaranno richieste in sequenza la selezione dei percorsi completi dei seguenti file:\n" +
                "\n· Progetto Revit da configurare (File principale di riferimento)\n" +
                "\n· File Dei di ElvoLor contenente tutti i 'Criteri di misurazione configurati'\n" +
                "\n· File contenente l'archivio delle '" + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie + "'\n" +
                "\n· Percorso completo del file Excel del 'Computo da generare'", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); //"Attenzione"
            }

            //  RVT
            ApriFile.AddExtension = false;
            // The open dialog is shared by all open steps and the per-path buttons and keeps its
            // last settings, so each step sets every property it relies on.
            ApriFile.CheckFileExists = true;
            ApriFile.CheckPathExists = true;
            ApriFile.DefaultExt = "Rvt";
            // FileRVTSelezionato is still empty here, so the dialog starts with no file name and
            // no preset folder.
            ApriFile.FileName = FileRVTSelezionato;
            ApriFile.Filter = Kernel_Lingua.cl.Str(3054); //"Documenti (RVT)|*.rvt"
            ApriFile.InitialDirectory = FileRVTSelezionato;
            ApriFile.Multiselect = false;
            ApriFile.ShowHelp = false;
            ApriFile.SupportMultiDottedExtensions = true;
            ApriFile.Title = Kernel_Lingua.cl.Str(3055); //"Seleziona il file del progetto Revit (RVT) :";
            if (Azione_Prevista != "New_Cloud")
            {
                if (ApriFile.ShowDialog() == DialogResult.OK) FileRVTSelezionato = ApriFile.FileName.Trim();
            }
            else
            {
                // For New_Cloud the path is the active document's PathName. For a document with no
                // saved path this is empty, and the wizard stops at the check below.
                FileRVTSelezionato = KernelDichiarazioni.RRD.IstanzaRevit.Application.ActiveUIDocument.Document.PathName;
                FileRVTSelezionato = FileRVTSelezionato.Trim();
            }
            if (FileRVTSelezionato == "") return;

            // Rejects a project that already has a row; passing -1 makes every existing row count
            // as another row. The scan makes each row current in turn, which does not affect the
            // result here because the new row is made current at the end.
            if (Verifica_Duplicati(FileRVTSelezionato, -1) == true) return;

            //  DCF del Listino
            ApriFile.DefaultExt = "Xlsx";
            ApriFile.Filter = "File Excel|*.Xlsx";
            ApriFile.Title = "Select file Excel";
            ApriFile.AddExtension = false;
            ApriFile.CheckFileExists = true;
            ApriFile.CheckPathExists = true;
            ApriFile.FileName = FileDCFListinoSelezionato;
            ApriFile.InitialDirectory = FileDCFListinoSelezionato;
            ApriFile.Multiselect = false;
            ApriFile.ShowHelp = false;
            ApriFile.SupportMultiDottedExtensions = true;
            // The price-list path is set to "-" instead of being chosen. New rows therefore carry
            // "-" in column 2, a non-blank value that passes the save-time completeness check.
            FileDCFListinoSelezionato = "-";

            //  RRF
            SalvaFile.AddExtension = false;
            // The save dialog serves as a picker so that a name that does not exist yet can be
            // given. CheckFileExists is false, and OverwritePrompt is false so choosing an
            // existing archive raises no warning. This method writes nothing to the chosen file.
            SalvaFile.CheckFileExists = false;
            SalvaFile.CheckPathExists = true;
            SalvaFile.DefaultExt = "Dei";
            SalvaFile.FileName = FileRRFSelezionato;
            SalvaFile.Filter = Kernel_Lingua.cl.Str(3058); //"Personalizza Misurazione (Dei o Rrf)|*.dei;*.rrf"
            SalvaFile.InitialDirectory = FileRRFSelezionato;
            SalvaFile.ShowHelp = false;
            SalvaFile.CreatePrompt = false;
            SalvaFile.OverwritePrompt = false;
            SalvaFile.RestoreDirectory = true;
            SalvaFile.ValidateNames = true;
            SalvaFile.SupportMultiDottedExtensions = true;
            SalvaFile.Title = Kernel_Lingua.cl.Str(3059); //"Seleziona il file ricerca delle misurazioni e delle parti d'opera (DEI o RRF):"
            // If the dialog is cancelled the value stays empty, and the next line ends the wizard
            // without adding a row.
            if (SalvaFile.ShowDialog() == DialogResult.OK) FileRRFSelezionato = SalvaFile.FileName.Trim();
            if (FileRRFSelezionato == "") return;

            Verifica_Assegnazioni_di_piu_rrf(FileRRFSelezionato, -1);

            //  CAT
            SalvaFile.AddExtension = false;
            SalvaFile.CheckFileExists = false;
            SalvaFile.CheckPathExists = true;
            SalvaFile.DefaultExt = "Cat";
            SalvaFile.FileName = FileCATSelezionato;
            SalvaFile.Filter = Kernel_Lingua.cl.Str(3060); //"Personalizza Misurazione (Cat)|*.cat"
            SalvaFile.InitialDirectory = FileCATSelezionato;
            SalvaFile.ShowHelp = false;
            SalvaFile.CreatePrompt = false;
            SalvaFile.OverwritePrompt = false;
            SalvaFile.RestoreDirectory = true;
            SalvaFile.ValidateNames = true;
            SalvaFile.SupportMultiDottedExtensions = true;
            SalvaFile.Title = Kernel_Lingua.cl.Str(3061); //"Seleziona il file con l'archivio delle categorie di misurazione da utilizzare per il progetto in essere:"
            if (SalvaFile.ShowDialog() == DialogResult.OK) FileCATSelezionato = SalvaFile.FileName.Trim();
            if (FileCATSelezionato== "") return;

            Verifica_Assegnazioni_di_piu_cat(FileCATSelezionato, -1);

            //  DCF
            while (true)
            {
                // Asks for the workbook until its path differs, ignoring case, from the price-list
                // path. Cancel on the first pass leaves the value empty and ends the wizard. With
                // the price list set to "-", an ordinary file path does not match it, so one pass
                // is the usual case.
                SalvaFile.DefaultExt = "Xlsx";
                SalvaFile.Filter = "File Excel|*.Xlsx";
                SalvaFile.Title = "Select file Excel";
                SalvaFile.AddExtension = false;
                SalvaFile.CheckFileExists = false;
                SalvaFile.CheckPathExists = true;
                // On a repeat pass the previous choice seeds both the file name and the starting
                // folder.
                SalvaFile.FileName = FileDCFSelezionato;
                SalvaFile.InitialDirectory = FileDCFSelezionato;
                SalvaFile.ShowHelp = false;
                SalvaFile.CreatePrompt = false;
                // Unlike the archive pickers, this one asks before reusing an existing workbook,
                // because OverwritePrompt is true.
                SalvaFile.OverwritePrompt = true;
                SalvaFile.RestoreDirectory = true;
                SalvaFile.ValidateNames = true;
                SalvaFile.SupportMultiDottedExtensions = true;
                if (SalvaFile.ShowDialog() == DialogResult.OK) FileDCFSelezionato = SalvaFile.FileName.Trim();
                if (FileDCFSelezionato == "") return;

                if (FileDCFSelezionato.ToUpper() == FileDCFListinoSelezionato.ToUpper())
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(3064), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); //" Attenzione si può utilizzare uno stesso file di archivio del listino di default, ma non di quello che verrà generato o aggiornato. "
                }
                else break;
            }
            Verifica_Assegnazioni_di_piu_computi(FileDCFSelezionato, -1);

            // Aggiorna_Controlli at the end reloads these boxes from the new row, which holds the
            // same values.
            Txt_File_Rvt.Text = FileRVTSelezionato;
            Txt_File_Dcf_Listino.Text = FileDCFListinoSelezionato;
            Txt_File_Rrf.Text = FileRRFSelezionato;
            Txt_File_Cat.Text = FileCATSelezionato;
            Txt_File_Dcf.Text = FileDCFSelezionato;
            Txt_File_WBS.Text = FileWBSSelezionato;

            Griglia_Configurazioni.Rows.Add();
            // New rows go to the end, and the Id is the new index plus one, for example 3 when two
            // rows already exist. After a removal the Ids can repeat, for example 2, 3 and then a
            // new 3. Saving renumbers them from row order.
            int ProxRiga = Griglia_Configurazioni.Rows.Count - 1;
            Griglia_Configurazioni[0, ProxRiga].Value = ProxRiga + 1;
            Griglia_Configurazioni[1, ProxRiga].Value = FileRVTSelezionato;
            Griglia_Configurazioni[2, ProxRiga].Value = FileDCFListinoSelezionato;
            Griglia_Configurazioni[3, ProxRiga].Value = FileRRFSelezionato;
            Griglia_Configurazioni[4, ProxRiga].Value = FileCATSelezionato;
            Griglia_Configurazioni[5, ProxRiga].Value = FileDCFSelezionato;
            Griglia_Configurazioni[6, ProxRiga].Value = FileWBSSelezionato;

            // Makes the new row current so that its paths appear in the boxes and later '···'
            // clicks edit it.
            Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, ProxRiga];

            Aggiorna_Controlli();
        }

        /// <summary>
        /// Removes the current row after a Yes answer, with No as the default button. The file on
        /// disk changes only when the grid is saved. With no current row the index access throws
        /// and the catch shows the error message.
        /// </summary>
        private void Btn_Rimuovi_Configurazione_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Kernel_Lingua.cl.Str(3067), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) //" Si desidera rimuovere la riga di configurazione selezionata? " "richiesta conferma"
            {
                try
                {
                    int RigaSelezionata = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                    Griglia_Configurazioni.Rows.RemoveAt(RigaSelezionata);

                    // When the last row is removed, the buttons listed here are switched off.
                    if (Griglia_Configurazioni.RowCount < 1)
                    {
                        Btn_File_Dcf.Enabled = false;
                        Btn_File_Dcf_Listino.Enabled = false;
                        Btn_File_Rrf.Enabled = false;
                        Btn_File_Rvt.Enabled = false;
                        Btn_File_WBS.Enabled = false;
                        Btn_Rimuovi_Configurazione.Enabled = false;
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3068), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); //"Errore! : Non è possibile rimuovere la prima riga senza completare l'applicazione!
                }
            }
        }

        /// <summary>
        /// Reports whether any row other than RigaCorrente already holds exactly NomeProgettoRvt in
        /// column 1, and if so tells the user. The comparison is an ordinal, case-sensitive string
        /// compare, so the same path in different case is not a duplicate. Each row is visited by
        /// making it current, which fires SelectionChanged and leaves the last visited row current,
        /// so callers that need their own row back must reselect it.
        /// </summary>
        private Boolean Verifica_Duplicati(string NomeProgettoRvt, int RigaCorrente)
        {
            bool RitornaDati = false;
            int TotaleRighe = Griglia_Configurazioni.RowCount;
            int IndiceLetturaRigheGrid = 0;
            int RigaCorrenteGrid = 0;
            string LeggiNomeRVT = "";

            while (IndiceLetturaRigheGrid < TotaleRighe)
            {
                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                // The index is read back from CurrentRow after the move, so it equals
                // IndiceLetturaRigheGrid.
                RigaCorrenteGrid = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                // A row whose column 1 is null makes ToString throw, and the exception leaves this
                // method to the caller.
                LeggiNomeRVT = Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[1].Value.ToString();
                if ((RigaCorrente != IndiceLetturaRigheGrid) && (LeggiNomeRVT == NomeProgettoRvt))
                {
                    RitornaDati = true;
                    // Setting the index to the row count ends the loop after this pass, so the
                    // message appears at most once.
                    IndiceLetturaRigheGrid = TotaleRighe;

                    MessageBox.Show(this, Kernel_Lingua.cl.Str(3069) + Environment.NewLine + Environment.NewLine + NomeProgettoRvt + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(3070), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); //" Il file Rvt selezionato è già associato a una diversa configurazione. "
                }
                IndiceLetturaRigheGrid += 1;
            }
            return RitornaDati;
        }

        /// <summary>
        /// Walks the rows in the same way as Verifica_Duplicati, comparing column 3 with the chosen
        /// archive and stopping at the first other row that matches, without showing a message.
        /// Each visited row becomes current in turn, so the selection moves just as it does in the
        /// duplicate check.
        /// </summary>
        private Boolean Verifica_Assegnazioni_di_piu_rrf(string FileRRFSelezionato, int RigaCorrente)
        {
            bool RitornaDati = false;
            int TotaleRighe = Griglia_Configurazioni.RowCount;
            int IndiceLetturaRigheGrid = 0;
            int RigaCorrenteGrid = 0;
            string LeggiValore = "";

            while (IndiceLetturaRigheGrid < TotaleRighe)
            {
                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                RigaCorrenteGrid = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                LeggiValore = Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[3].Value.ToString();
                if ((RigaCorrente != IndiceLetturaRigheGrid) && (LeggiValore == FileRRFSelezionato))
                {
                    IndiceLetturaRigheGrid = TotaleRighe;
                }
                IndiceLetturaRigheGrid += 1;
            }
            return RitornaDati;
        }

        /// <summary>
        /// Same scan on column 4, the category archive, with the same side effect on the current
        /// row.
        /// </summary>
        private Boolean Verifica_Assegnazioni_di_piu_cat(string FileCATSelezionato, int RigaCorrente)
        {
            bool RitornaDati = false;
            int TotaleRighe = Griglia_Configurazioni.RowCount;
            int IndiceLetturaRigheGrid = 0;
            int RigaCorrenteGrid = 0;
            string LeggiValore = "";

            while (IndiceLetturaRigheGrid < TotaleRighe)
            {
                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                RigaCorrenteGrid = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                LeggiValore = Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[4].Value.ToString();
                if ((RigaCorrente != IndiceLetturaRigheGrid) && (LeggiValore == FileCATSelezionato))
                {
                    IndiceLetturaRigheGrid = TotaleRighe;
                }
                IndiceLetturaRigheGrid += 1;
            }
            return RitornaDati;
        }

        /// <summary>
        /// Same scan on column 5, the workbook, with the same side effect on the current row.
        /// </summary>
        private Boolean Verifica_Assegnazioni_di_piu_computi(string ComputoSelezionato, int RigaCorrente)
        {
            bool RitornaDati = false;
            int TotaleRighe = Griglia_Configurazioni.RowCount;
            int IndiceLetturaRigheGrid = 0;
            int RigaCorrenteGrid = 0;
            string LeggiValore = "";

            while (IndiceLetturaRigheGrid < TotaleRighe)
            {
                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                RigaCorrenteGrid = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                LeggiValore = Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[5].Value.ToString();
                if ((RigaCorrente != IndiceLetturaRigheGrid) && (LeggiValore == ComputoSelezionato))
                {
                    IndiceLetturaRigheGrid = TotaleRighe;
                }
                IndiceLetturaRigheGrid += 1;
            }
            return RitornaDati;
        }

        /// <summary>
        /// Same scan on column 6, the WBS file, with the same side effect on the current row.
        /// </summary>
        private Boolean Verifica_Assegnazioni_di_piu_wbs(string FileWBSSelezionato, int RigaCorrente)
        {
            bool RitornaDati = false;
            int TotaleRighe = Griglia_Configurazioni.RowCount;
            int IndiceLetturaRigheGrid = 0;
            int RigaCorrenteGrid = 0;
            string LeggiValore = "";

            while (IndiceLetturaRigheGrid < TotaleRighe)
            {
                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                RigaCorrenteGrid = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                LeggiValore = Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[6].Value.ToString();
                if ((RigaCorrente != IndiceLetturaRigheGrid) && (LeggiValore == FileWBSSelezionato))
                {
                    IndiceLetturaRigheGrid = TotaleRighe;
                }
                IndiceLetturaRigheGrid += 1;
            }
            return RitornaDati;
        }

        private void GrigliaConfigurazioni_Scroll(object sender, ScrollEventArgs e)
        {
            Aggiorna_Controlli();
        }

        private void GrigliaConfigurazioni_SelectionChanged(object sender, EventArgs e)
        {
            //  Questa sub e quella sopra servono per aggiorna il campo Id durante 
            //  lo scrollamento della tabella per via del fatto che la tabella 
            //  non è editabile in alcune colonne.
            Aggiorna_Controlli();
        }

        /// <summary>
        /// Clears all six boxes first, so with no rows or no current row they stay empty instead of
        /// showing another row's paths. Null cells are skipped one by one. An exception stops the
        /// copy partway, and the catch leaves the remaining boxes empty. It is called from
        /// SelectionChanged, Scroll, loading and the add wizard.
        /// </summary>
        public void Aggiorna_Controlli()
        {
            Txt_File_Rvt.Text = "";
            Txt_File_Dcf_Listino.Text = "";
            Txt_File_Rrf.Text = "";
            Txt_File_Cat.Text = "";
            Txt_File_Dcf.Text = "";
            Txt_File_WBS.Text = "";

            if (Griglia_Configurazioni.RowCount > 0)
            {
                try
                {
                    DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;
                    if (Riga != null)
                    {
                        if (Riga.Cells[1].Value != null) Txt_File_Rvt.Text = Riga.Cells[1].Value.ToString();
                        if (Riga.Cells[2].Value != null) Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                        if (Riga.Cells[3].Value != null) Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                        if (Riga.Cells[4].Value != null) Txt_File_Cat.Text = Riga.Cells[4].Value.ToString();
                        if (Riga.Cells[5].Value != null) Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                        if (Riga.Cells[6].Value != null) Txt_File_WBS.Text = Riga.Cells[6].Value.ToString();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Id here is a grid row index, not the value of the Id column. A value of -1 is ignored
        /// and an out-of-range index is swallowed. Making the row current fires SelectionChanged,
        /// which reloads the text boxes.
        /// </summary>
        private void Seleziona_Riga_Id(int Id)
        {
            if (Id > -1)
            {
                try { Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, Id]; }
                catch { }
            }
        }

        /// <summary>
        /// Replaces the project path of the current row. The dialog opens on the folder and name of
        /// the path shown in the box. A new path that another row already uses is refused, and the
        /// row's project cell is emptied.
        /// </summary>
        private void BtnFileRvt_Click(object sender, EventArgs e)
        {
            if (Griglia_Configurazioni.RowCount > 0)
            {
                string FileSelezionato = Txt_File_Rvt.Text.Trim();

                string PercorsoPath = "";
                string FileName = "";

                // The path helpers can throw on a malformed path. The empty defaults then leave
                // the dialog with no preset folder or name.
                try { PercorsoPath = System.IO.Path.GetDirectoryName(FileSelezionato); }
                catch { }

                try { FileName = System.IO.Path.GetFileName(FileSelezionato); }
                catch { }

                // The first test checks only the bare file name against the working directory.
                // When that fails and the full stored path is missing too, the user is asked
                // whether to pick a local file, with No as the default, and No ends the handler. A
                // stored path that exists skips the question.
                if (!(File.Exists(FileName))) if (!(File.Exists(FileSelezionato)) && MessageBox.Show(this, "Il file " + FileName + " a cui fa riferimento la 'Mappatura esistente' non è un file locale o condiviso in rete e regolarmente raggiungibile con 'Esplora risorse'\n" +
                            "\nSe si desidera selezionare un file locale proseguire selezionando 'Si' diversamente qualora il progetto sia archiviato nel Cloud Autodesk con altro nome si consiglia di premere 'No' e di riconfigurarlo come ‘Nuovo progetto in Cloud’ alla richiesta del software.\n" +
                            "\nDesiderate riconfigurare la 'Mappatura' del progetto in questo istante?\n" +
                            "\nDigitare ‘Si’ per ri-mappare il progetto selezionando un file Revit locale, diversamente digitare ‘No’ per uscire dalla procedura.", Kernel_Lingua.cl.Str(102), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                try
                {
                    ApriFile.InitialDirectory = PercorsoPath;
                    ApriFile.FileName = FileName;
                    ApriFile.AddExtension = false;
                    ApriFile.CheckFileExists = true;
                    ApriFile.CheckPathExists = true;
                    ApriFile.DefaultExt = "Rvt";
                    ApriFile.Filter = Kernel_Lingua.cl.Str(3054); //"Documenti (RVT)|*.rvt"
                    ApriFile.Multiselect = false;
                    ApriFile.ShowHelp = false;
                    ApriFile.SupportMultiDottedExtensions = true;
                    ApriFile.Title = Kernel_Lingua.cl.Str(3054); //"Seleziona il file (RVT) del progetto Revit :";

                    if (ApriFile.ShowDialog() == DialogResult.OK)
                    {
                        string FileRVTSelezionato = ApriFile.FileName.Trim();
                        if (FileRVTSelezionato == "") return;

                        Txt_File_Rvt.Text = FileRVTSelezionato;

                        // The row index is saved before Verifica_Duplicati moves the selection, so
                        // the code below can return to this row.
                        int RigaCorrente = Griglia_Configurazioni.CurrentRow.Index;
                        DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;

                        if (Verifica_Duplicati(FileRVTSelezionato, RigaCorrente) == true)
                        {
                            // On a duplicate the row's project cell is emptied rather than left as
                            // it was, so a later save warns that a row is incomplete.
                            Seleziona_Riga_Id(RigaCorrente);
                            Riga = Griglia_Configurazioni.CurrentRow;
                            Riga.Cells[1].Value = "";
                            Txt_File_Rvt.Text = "";
                            Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                            Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                            Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                            return;
                        }

                        try
                        {
                            // Writes the new path into the restored row and refreshes every box
                            // from it. A null cell stops the refresh inside the empty catch, after
                            // the path has already been stored.
                            Seleziona_Riga_Id(RigaCorrente);
                            Riga = Griglia_Configurazioni.CurrentRow;
                            Riga.Cells[1].Value = FileRVTSelezionato;
                            Txt_File_Rvt.Text = Riga.Cells[1].Value.ToString();
                            Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                            Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                            Txt_File_Cat.Text = Riga.Cells[4].Value.ToString();
                            Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                            Txt_File_WBS.Text = Riga.Cells[6].Value.ToString();
                        }
                        catch

                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the price-list path of the current row. A file whose path equals, ignoring
        /// case, the workbook path shown in Txt_File_Dcf is refused, and the refusal also empties
        /// the stored price list. No scan runs in this handler, so the current row is not moved.
        /// </summary>
        private void BtnFileDcf_Listino_Click(object sender, EventArgs e)
        {
            if (Griglia_Configurazioni.RowCount > 0)
            {
                string FileSelezionato = Txt_File_Dcf_Listino.Text.Trim();

                string PercorsoPath = "";
                string FileName = "";

                try { PercorsoPath = System.IO.Path.GetDirectoryName(FileSelezionato); }
                catch { }

                try { FileName = System.IO.Path.GetFileName(FileSelezionato); }
                catch { }

                try
                {
                    ApriFile.DefaultExt = "Xlsx";
                    ApriFile.Filter = "File Excel|*.Xlsx";
                    ApriFile.Title = "Select file Excel";
                    ApriFile.InitialDirectory = PercorsoPath;
                    ApriFile.FileName = FileName;
                    ApriFile.AddExtension = false;
                    ApriFile.CheckFileExists = true;
                    ApriFile.CheckPathExists = true;
                    ApriFile.Multiselect = false;
                    ApriFile.ShowHelp = false;
                    ApriFile.SupportMultiDottedExtensions = true;

                    if (ApriFile.ShowDialog() == DialogResult.OK)
                    {
                        string FileDCFListinoSelezionato = ApriFile.FileName.Trim();
                        if (FileDCFListinoSelezionato == "") return;

                        // Riga is null when there is no current row; the cell write then throws,
                        // and the outer catch swallows the exception.
                        DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;

                        if (Txt_File_Dcf.Text.ToUpper() == FileDCFListinoSelezionato.ToUpper())
                        {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(3075).ToLower().Replace("dcf", Estensione_File), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); //" Attenzione non si può utilizzare lo stesso file dell'archivio dei computi metrici. "
                            Riga.Cells[2].Value = "";
                            Txt_File_Dcf_Listino.Text = "";
                            return;
                        }

                        try
                        {
                            Riga.Cells[2].Value = FileDCFListinoSelezionato;
                            Txt_File_Dcf_Listino.Text = FileDCFListinoSelezionato;
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the measurement archive of the current row, using the same picker settings as
        /// the wizard step, then reloads all boxes from that row.
        /// </summary>
        private void BtnFileRrf_Click(object sender, EventArgs e)
        {
            if (Griglia_Configurazioni.RowCount > 0)
            {
                string FileSelezionato = Txt_File_Rrf.Text.Trim();

                string PercorsoPath = "";
                string FileName = "";

                try { PercorsoPath = System.IO.Path.GetDirectoryName(FileSelezionato); }
                catch { }

                try { FileName = System.IO.Path.GetFileName(FileSelezionato); }
                catch { }

                try
                {
                    SalvaFile.InitialDirectory = PercorsoPath;
                    SalvaFile.FileName = FileName;
                    SalvaFile.AddExtension = false;
                    SalvaFile.CheckFileExists = false;
                    SalvaFile.CheckPathExists = true;
                    SalvaFile.DefaultExt = "Dei";
                    SalvaFile.Filter = Kernel_Lingua.cl.Str(3058); //"Personalizza Misurazione (Dei o Rrf)|*.dei;*.rrf"
                    SalvaFile.ShowHelp = false;
                    SalvaFile.CreatePrompt = false;
                    SalvaFile.OverwritePrompt = false;
                    SalvaFile.RestoreDirectory = true;
                    SalvaFile.ValidateNames = true;
                    SalvaFile.SupportMultiDottedExtensions = true;
                    SalvaFile.Title = Kernel_Lingua.cl.Str(3059); //"Seleziona il file delle misurazioni e delle parti d'opera del progetto Revit (Dei o RRF):";
                    if (SalvaFile.ShowDialog() == DialogResult.OK)
                    {
                        string FileRRFSelezionato = SalvaFile.FileName.Trim();
                        if (FileRRFSelezionato == "") return;

                        // Saved before the scan below moves the selection; Seleziona_Riga_Id
                        // returns to this row before the cell is written.
                        int RigaCorrente = Griglia_Configurazioni.CurrentRow.Index;

                        //  Questo avviso viene disabilitato perché può essere normalità avere lo stesso file utilizzato in Misure e categorie
                        Verifica_Assegnazioni_di_piu_rrf(FileRRFSelezionato, RigaCorrente);

                        try
                        {
                            Seleziona_Riga_Id(RigaCorrente);
                            DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;
                            Riga.Cells[3].Value = FileRRFSelezionato;

                            Txt_File_Rvt.Text = Riga.Cells[1].Value.ToString();
                            Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                            Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                            Txt_File_Cat.Text = Riga.Cells[4].Value.ToString();
                            Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                            Txt_File_WBS.Text = Riga.Cells[6].Value.ToString();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the category archive of the current row in column 4, with the same save,
        /// restore and write sequence as the archive button.
        /// </summary>
        private void BtnFileCat_Click(object sender, EventArgs e)
        {
            if (Griglia_Configurazioni.RowCount > 0)
            {
                string FileSelezionato = Txt_File_Cat.Text.Trim();

                string PercorsoPath = "";
                string FileName = "";

                try { PercorsoPath = System.IO.Path.GetDirectoryName(FileSelezionato); }
                catch { }

                try { FileName = System.IO.Path.GetFileName(FileSelezionato); }
                catch { }

                try
                {
                    SalvaFile.InitialDirectory = PercorsoPath;
                    SalvaFile.FileName = FileName;
                    SalvaFile.AddExtension = false;
                    SalvaFile.CheckFileExists = false;
                    SalvaFile.CheckPathExists = true;
                    SalvaFile.DefaultExt = "Cat";
                    SalvaFile.Filter = Kernel_Lingua.cl.Str(3060); //"Personalizza Misurazione (Cat)|*.cat"
                    SalvaFile.ShowHelp = false;
                    SalvaFile.CreatePrompt = false;
                    SalvaFile.OverwritePrompt = false;
                    SalvaFile.RestoreDirectory = true;
                    SalvaFile.ValidateNames = true;
                    SalvaFile.SupportMultiDottedExtensions = true;
                    SalvaFile.Title = Kernel_Lingua.cl.Str(3061); //"Seleziona il file contenente l'archivio delle Supercategorie, delle Categorie e delle Subcategorie utilizzate nel progetto Revit :";
                    if (SalvaFile.ShowDialog() == DialogResult.OK)
                    {
                        string FileCATSelezionato = SalvaFile.FileName.Trim();
                        if (FileCATSelezionato == "") return;

                        int RigaCorrente = Griglia_Configurazioni.CurrentRow.Index;

                        //  Questo avviso viene disabilitato perché può essere normalità avere lo stesso file utilizzato in Misure e categorie
                        Verifica_Assegnazioni_di_piu_cat(FileCATSelezionato, RigaCorrente);

                        try
                        {
                            Seleziona_Riga_Id(RigaCorrente);
                            DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;
                            Riga.Cells[4].Value = FileCATSelezionato;

                            Txt_File_Rvt.Text = Riga.Cells[1].Value.ToString();
                            Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                            Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                            Txt_File_Cat.Text = Riga.Cells[4].Value.ToString();
                            Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                            Txt_File_WBS.Text = Riga.Cells[6].Value.ToString();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the workbook of the current row. A path equal, ignoring case, to the one in
        /// Txt_File_Dcf_Listino is refused; for wizard rows that box shows "-". The check runs
        /// before the scan, while Riga still points at the current row.
        /// </summary>
        private void BtnFileDcf_Click(object sender, EventArgs e)
        {
            if (Griglia_Configurazioni.RowCount > 0)
            {
                string FileSelezionato = Txt_File_Dcf.Text.Trim();

                string PercorsoPath = "";
                string FileName = "";

                try { PercorsoPath = System.IO.Path.GetDirectoryName(FileSelezionato); }
                catch { }

                try { FileName = System.IO.Path.GetFileName(FileSelezionato); }
                catch { }

                try
                {
                    SalvaFile.DefaultExt = "Xlsx";
                    SalvaFile.Filter = "File Excel|*.Xlsx";
                    SalvaFile.Title = "Select file Excel";
                    SalvaFile.InitialDirectory = PercorsoPath;
                    SalvaFile.FileName = FileName;
                    SalvaFile.AddExtension = false;
                    SalvaFile.CheckFileExists = false;
                    SalvaFile.CheckPathExists = true;
                    SalvaFile.ShowHelp = false;
                    SalvaFile.CreatePrompt = false;
                    SalvaFile.OverwritePrompt = true;
                    SalvaFile.RestoreDirectory = true;
                    SalvaFile.ValidateNames = true;
                    SalvaFile.SupportMultiDottedExtensions = true;

                    if (SalvaFile.ShowDialog() == DialogResult.OK)
                    {
                        string FileDCFSelezionato = SalvaFile.FileName.Trim();
                        if (FileDCFSelezionato == "") return;

                        DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;

                        if (FileDCFSelezionato.ToUpper() == Txt_File_Dcf_Listino.Text.ToUpper())
                        {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(3076).ToLower().Replace("dcf", Estensione_File), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); //" Attenzione non si può utilizzare lo stesso file dell'archivio dei listini contabili "
                            Riga.Cells[5].Value = "";
                            Txt_File_Dcf.Text = "";
                            return;
                        }

                        int RigaCorrente = Griglia_Configurazioni.CurrentRow.Index;

                        //  Questo avviso viene disabilitato perché può essere normalità avere lo stesso file utilizzato in Misure e categorie
                        Verifica_Assegnazioni_di_piu_computi(FileDCFSelezionato, RigaCorrente);

                        try
                        {
                            Seleziona_Riga_Id(RigaCorrente);
                            Riga = Griglia_Configurazioni.CurrentRow;
                            Riga.Cells[5].Value = FileDCFSelezionato;

                            Txt_File_Rvt.Text = Riga.Cells[1].Value.ToString();
                            Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                            Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                            Txt_File_Cat.Text = Riga.Cells[4].Value.ToString();
                            Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                            Txt_File_WBS.Text = Riga.Cells[6].Value.ToString();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the optional WBS file of the current row in column 6, filtered by the localized
        /// WBS pattern, with the same save, restore and write sequence as the other pickers.
        /// </summary>
        private void BtnFileWBS_Click(object sender, EventArgs e)
        {
            if (Griglia_Configurazioni.RowCount > 0)
            {
                string FileSelezionato = Txt_File_WBS.Text.Trim();

                string PercorsoPath = "";
                string FileName = "";

                try { PercorsoPath = System.IO.Path.GetDirectoryName(FileSelezionato); }
                catch { }

                try { FileName = System.IO.Path.GetFileName(FileSelezionato); }
                catch { }

                try
                {
                    SalvaFile.InitialDirectory = PercorsoPath;
                    SalvaFile.FileName = FileName;
                    SalvaFile.AddExtension = false;
                    SalvaFile.CheckFileExists = false;
                    SalvaFile.CheckPathExists = true;
                    SalvaFile.DefaultExt = "Wbs";
                    SalvaFile.Filter = Kernel_Lingua.cl.Str(3065); //"Struttura WBS (Wbs)|*.Wbs"
                    SalvaFile.ShowHelp = false;
                    SalvaFile.CreatePrompt = false;
                    SalvaFile.OverwritePrompt = false;
                    SalvaFile.RestoreDirectory = true;
                    SalvaFile.ValidateNames = true;
                    SalvaFile.SupportMultiDottedExtensions = true;
                    SalvaFile.Title = Kernel_Lingua.cl.Str(3066); //"Seleziona il file contenente la struttura WBS caratterizzante il progetto Revit (Wbs) :";
                    if (SalvaFile.ShowDialog() == DialogResult.OK)
                    {
                        string FileWBSSelezionato = SalvaFile.FileName.Trim();
                        if (FileWBSSelezionato == "") return;

                        int RigaCorrente = Griglia_Configurazioni.CurrentRow.Index;

                        //  Questo avviso viene disabilitato perché può essere normalità avere lo stesso file utilizzato in Misure e categorie
                        Verifica_Assegnazioni_di_piu_wbs(FileWBSSelezionato, RigaCorrente);

                        try
                        {
                            Seleziona_Riga_Id(RigaCorrente);
                            DataGridViewRow Riga = Griglia_Configurazioni.CurrentRow;
                            Riga.Cells[6].Value = FileWBSSelezionato;

                            Txt_File_Rvt.Text = Riga.Cells[1].Value.ToString();
                            Txt_File_Dcf_Listino.Text = Riga.Cells[2].Value.ToString();
                            Txt_File_Rrf.Text = Riga.Cells[3].Value.ToString();
                            Txt_File_Cat.Text = Riga.Cells[4].Value.ToString();
                            Txt_File_Dcf.Text = Riga.Cells[5].Value.ToString();
                            Txt_File_WBS.Text = Riga.Cells[6].Value.ToString();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// After a Yes answer (No is the default), writes the whole grid to the configuration file,
        /// or deletes the file when the grid is empty. Btn_Salva also carries DialogResult.OK, so
        /// when the form is shown modally it closes once this handler returns, whatever the answer.
        /// </summary>
        private void Btn_Salva_Modifiche_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Kernel_Lingua.cl.Str(3077), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) //" Si desidera salvare tutte le modifiche eseguite sull'archivio dei percorsi alternativi dei progetti Revit? " "richiesta conferma"
            {
                try
                {
                    // Because AllowUserToAddRows is false there is no placeholder new row, so
                    // Rows.Count is exactly the number of stored rows.
                    int TotaleRighe = Griglia_Configurazioni.Rows.Count;
                    string Prg_XML_Percorso_File = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor - Configurazioni Percorsi.xml";

                    if (TotaleRighe > 0)
                    {
                        int IndiceLetturaRigheGrid = 0;
                        int RigaCorrenteGrid = 0;
                        // Columns 1 to 5 must all be non-blank for a row to be usable; the WBS in
                        // column 6 is optional. The flag decides only whether the warning is
                        // shown, and the file is written either way. A null cell throws into the
                        // empty catch, which ends the check early.
                        Boolean AbilitaMotoreScrittura = true;

                        try
                        {
                            while (IndiceLetturaRigheGrid < TotaleRighe)
                            {
                                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                                RigaCorrenteGrid = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                                if (Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[1].Value.ToString().Trim() == "") AbilitaMotoreScrittura = false;
                                if (Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[2].Value.ToString().Trim() == "") AbilitaMotoreScrittura = false;
                                if (Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[3].Value.ToString().Trim() == "") AbilitaMotoreScrittura = false;
                                if (Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[4].Value.ToString().Trim() == "") AbilitaMotoreScrittura = false;
                                if (Griglia_Configurazioni.Rows[RigaCorrenteGrid].Cells[5].Value.ToString().Trim() == "") AbilitaMotoreScrittura = false;
                                IndiceLetturaRigheGrid += 1;
                            }
                        }
                        catch
                        {
                        }

                        if (AbilitaMotoreScrittura == false) System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3078), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning); //" È possibile salvare l'archivio anche senza l'assegnazione di tutti i percorsi, ovvero con 0 o 1 percorsi, ma non è possibile utilizzare la configurazione in esame e verrà usata quella di default. "

                        try
                        {
                            IndiceLetturaRigheGrid = 0;
                            // The StreamWriter(string) constructor replaces any existing file.
                            // Each value is wrapped in double quotes because the loader drops one
                            // character after '>' and one before '<'. The Id attributes are
                            // rewritten as 1 to n from row order, which removes any gaps or
                            // repeats left by removals.
                            StreamWriter Dati = new StreamWriter(Prg_XML_Percorso_File);
                            Dati.WriteLine("<DEI>");
                            Dati.WriteLine("\t<Percorsi_Configurati>");
                            while (IndiceLetturaRigheGrid < TotaleRighe)
                            {
                                // Each row is reached by making it current, as in the check loops,
                                // so after this loop the last row is current.
                                Griglia_Configurazioni.CurrentCell = Griglia_Configurazioni[1, IndiceLetturaRigheGrid];
                                int prPercorso = System.Convert.ToInt32(Griglia_Configurazioni.CurrentRow.Index.ToString());
                                Dati.WriteLine("\t\t<ProgRiga Id=\"" + (IndiceLetturaRigheGrid + 1).ToString() + "\">");
                                Dati.WriteLine("\t\t\t<Progetto_Revit>\"" + Griglia_Configurazioni.Rows[prPercorso].Cells[1].Value.ToString() + "\"</Progetto_Revit>");
                                Dati.WriteLine("\t\t\t<Listino>\"" + Griglia_Configurazioni.Rows[prPercorso].Cells[2].Value.ToString() + "\"</Listino>");
                                Dati.WriteLine("\t\t\t<Associazioni>\"" + Griglia_Configurazioni.Rows[prPercorso].Cells[3].Value.ToString() + "\"</Associazioni>");
                                Dati.WriteLine("\t\t\t<Categorie>\"" + Griglia_Configurazioni.Rows[prPercorso].Cells[4].Value.ToString() + "\"</Categorie>");
                                Dati.WriteLine("\t\t\t<Computo>\"" + Griglia_Configurazioni.Rows[prPercorso].Cells[5].Value.ToString() + "\"</Computo>");
                                Dati.WriteLine("\t\t\t<Struttura_WBS>\"" + Griglia_Configurazioni.Rows[prPercorso].Cells[6].Value.ToString() + "\"</Struttura_WBS>");
                                Dati.WriteLine("\t\t</ProgRiga>");
                                IndiceLetturaRigheGrid += 1;
                            }
                            Dati.WriteLine("\t</Percorsi_Configurati>");
                            Dati.WriteLine("</DEI>");
                            Dati.Close();
                            Dati.Dispose();
                        }
                        catch (System.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3079) + Environment.NewLine + Environment.NewLine + "File: " + Prg_XML_Percorso_File + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(3080) + ex.ToString() + ")", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); //" Errore durante l'aggiornamento del file di configurazione dei percorsi alternativi per i progetti Revit (XML).(" 
                        }
                    }
                    else
                    {
                        // An empty grid means no alternative paths. The file is removed so that
                        // the next load starts with an empty grid, and the buttons listed are
                        // disabled. When no file exists there is nothing to remove.
                        if (System.IO.File.Exists(Prg_XML_Percorso_File) == true)
                        {
                            try
                            {
                                File.Delete(Prg_XML_Percorso_File);

                                Btn_File_Dcf.Enabled = false;
                                Btn_File_Dcf_Listino.Enabled = false;
                                Btn_File_Rrf.Enabled = false;
                                Btn_File_Rvt.Enabled = false;
                                Btn_File_WBS.Enabled = false;
                                Btn_Rimuovi_Configurazione.Enabled = false;
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3081) + Prg_XML_Percorso_File + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(3082) + ")", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); //" Errore durante la rimozione del file di configurazione dei percorsi alternativi per i progetti Revit (XML). (" 
                            }
                        }
                    }

                    // Runs after either branch with the CAT path the text box currently shows,
                    // which after a write is the path of the last row made current by the loop.
                    KernelDichiarazioni.RRD.VerificaPresenzaFileCat(Txt_File_Cat.Text.Trim());
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(3083) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(3084) + ex.ToString() + ")", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); //" Si è verificato un errore durante le operazioni di caricamento e di salvataggio dell'archivio dei percorsi alternativi per i progetti Revit. (" 
                }
            }
        }

        /// <summary>
        /// Reports whether an open Revit document matches NomeProgettoRvt. The result is true when
        /// the name, lowered and trimmed, contains either the document's PathName or its Title
        /// followed by "." and Estensione. A document with an empty PathName matches any name,
        /// because every string contains the empty string. An exception anywhere in the loop gives
        /// false.
        /// </summary>
        private Boolean Verifica_File_Aperto(string NomeProgettoRvt, string Estensione)
        {
            try
            {
                foreach (Autodesk.Revit.DB.Document docAperto in KernelDichiarazioni.RRD.IstanzaRevit.Application.Application.Documents)
                {
                    string leggiNome = docAperto.PathName;

                    if (NomeProgettoRvt.ToLower().Trim().Contains(leggiNome.ToLower().Trim())) return true;

                    leggiNome = docAperto.Title + "." + Estensione;
                    if (NomeProgettoRvt.ToLower().Trim().Contains(leggiNome.ToLower().Trim())) return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Disposing the designer container also disposes the tooltip created on it, before the
        /// base form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout at fixed coordinates that Load later shifts, and defines no grid
        /// columns, which Associazioni_Leggi_Valori adds. The per-path and remove buttons start
        /// disabled. Btn_Salva is the accept button with DialogResult.OK and Btn_Esci the cancel
        /// button with DialogResult.Cancel. The grid allows no user-added or user-deleted rows and
        /// selects one full row at a time, so CurrentRow is the row the per-path handlers edit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Percorsi_File_Condivisi));
            this.Btn_Rimuovi_Configurazione = new Button();
            this.Griglia_Configurazioni = new DataGridView();
            this.Btn_Salva = new Button();
            this.Btn_Aggiungi_Configurazione = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.Btn_File_Rvt = new Button();
            this.Txt_File_Rvt = new TextBox();
            this.Btn_File_Rrf = new Button();
            this.Txt_File_Rrf = new TextBox();
            this.Btn_File_Dcf = new Button();
            this.Txt_File_Dcf = new TextBox();
            this.Btn_File_Dcf_Listino = new Button();
            this.Txt_File_Dcf_Listino = new TextBox();
            this.Btn_File_Cat = new Button();
            this.Txt_File_Cat = new TextBox();
            this.Btn_File_WBS = new Button();
            this.Txt_File_WBS = new TextBox();
            this.Btn_Esci = new Button();
            this.Lbl_Informazioni = new Label();
            this.LineaOrizzontale2 = new GroupBox();
            this.LineaOrizzontale1 = new GroupBox();
            this.Lbl_File_Rvt = new Label();
            this.Lbl_File_Rrf = new Label();
            this.Lbl_File_Dcf = new Label();
            this.ApriFile = new OpenFileDialog();
            this.SalvaFile = new SaveFileDialog();
            this.Lbl_File_Dcf_Listino = new Label();
            this.Lbl_File_Cat = new Label();
            this.Lbl_File_WBS = new Label();
            ((ISupportInitialize)(this.Griglia_Configurazioni)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_Rimuovi_Configurazione
            // 
            this.Btn_Rimuovi_Configurazione.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Btn_Rimuovi_Configurazione.BackColor = Color.Transparent;
            this.Btn_Rimuovi_Configurazione.BackgroundImage = Kernel.Properties.Resources.ArIeTe_x_BIM___Sottrai_HQ;
            this.Btn_Rimuovi_Configurazione.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Rimuovi_Configurazione.Enabled = false;
            this.Btn_Rimuovi_Configurazione.ForeColor = SystemColors.ControlText;
            this.Btn_Rimuovi_Configurazione.Location = new Point(46, 331);
            this.Btn_Rimuovi_Configurazione.Margin = new Padding(0);
            this.Btn_Rimuovi_Configurazione.Name = "Btn_Rimuovi_Configurazione";
            this.Btn_Rimuovi_Configurazione.Size = new Size(28, 31);
            this.Btn_Rimuovi_Configurazione.TabIndex = 21;
            this.toolTip1.SetToolTip(this.Btn_Rimuovi_Configurazione, "Rimuove l'associazione selezionata");
            this.Btn_Rimuovi_Configurazione.UseVisualStyleBackColor = false;
            this.Btn_Rimuovi_Configurazione.Click += new EventHandler(this.Btn_Rimuovi_Configurazione_Click);
            // 
            // Griglia_Configurazioni
            // 
            this.Griglia_Configurazioni.AllowUserToAddRows = false;
            this.Griglia_Configurazioni.AllowUserToDeleteRows = false;
            this.Griglia_Configurazioni.AllowUserToOrderColumns = true;
            this.Griglia_Configurazioni.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Griglia_Configurazioni.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.Griglia_Configurazioni.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Griglia_Configurazioni.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Griglia_Configurazioni.Location = new Point(9, 10);
            this.Griglia_Configurazioni.Margin = new Padding(2);
            this.Griglia_Configurazioni.MultiSelect = false;
            this.Griglia_Configurazioni.Name = "Griglia_Configurazioni";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.Griglia_Configurazioni.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Griglia_Configurazioni.RowHeadersWidth = 20;
            this.Griglia_Configurazioni.RowTemplate.Height = 18;
            this.Griglia_Configurazioni.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Griglia_Configurazioni.Size = new Size(1154, 171);
            this.Griglia_Configurazioni.TabIndex = 1;
            this.toolTip1.SetToolTip(this.Griglia_Configurazioni, "Elenco delle associazioni configurate");
            this.Griglia_Configurazioni.Scroll += new ScrollEventHandler(this.GrigliaConfigurazioni_Scroll);
            this.Griglia_Configurazioni.SelectionChanged += new EventHandler(this.GrigliaConfigurazioni_SelectionChanged);
            this.Griglia_Configurazioni.Resize += new EventHandler(this.GrigliaConfigurazioni_Resize);
            // 
            // Btn_Salva
            // 
            this.Btn_Salva.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Salva.BackColor = Color.Transparent;
            this.Btn_Salva.BackgroundImage = Kernel.Properties.Resources.ArIeTe_x_BIM___Ok;
            this.Btn_Salva.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Salva.DialogResult = DialogResult.OK;
            this.Btn_Salva.FlatStyle = FlatStyle.Popup;
            this.Btn_Salva.ForeColor = SystemColors.ControlText;
            this.Btn_Salva.Location = new Point(1137, 330);
            this.Btn_Salva.Margin = new Padding(2);
            this.Btn_Salva.Name = "Btn_Salva";
            this.Btn_Salva.Size = new Size(27, 29);
            this.Btn_Salva.TabIndex = 0;
            this.toolTip1.SetToolTip(this.Btn_Salva, "Esce da questa finestra di dialogo");
            this.Btn_Salva.UseVisualStyleBackColor = false;
            this.Btn_Salva.Click += new EventHandler(this.Btn_Salva_Modifiche_Click);
            // 
            // Btn_Aggiungi_Configurazione
            // 
            this.Btn_Aggiungi_Configurazione.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Btn_Aggiungi_Configurazione.BackColor = Color.Transparent;
            this.Btn_Aggiungi_Configurazione.BackgroundImage = Kernel.Properties.Resources.ArIeTe_x_BIM___Aggiungi_HQ;
            this.Btn_Aggiungi_Configurazione.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Aggiungi_Configurazione.ForeColor = SystemColors.ControlText;
            this.Btn_Aggiungi_Configurazione.Location = new Point(9, 331);
            this.Btn_Aggiungi_Configurazione.Margin = new Padding(0);
            this.Btn_Aggiungi_Configurazione.Name = "Btn_Aggiungi_Configurazione";
            this.Btn_Aggiungi_Configurazione.Size = new Size(28, 31);
            this.Btn_Aggiungi_Configurazione.TabIndex = 20;
            this.toolTip1.SetToolTip(this.Btn_Aggiungi_Configurazione, "Aggiunge una nuova associazione");
            this.Btn_Aggiungi_Configurazione.UseVisualStyleBackColor = false;
            this.Btn_Aggiungi_Configurazione.Click += new EventHandler(this.Btn_Aggiungi_Configurazione_Click);
            // 
            // Btn_File_Rvt
            // 
            this.Btn_File_Rvt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_File_Rvt.Enabled = false;
            this.Btn_File_Rvt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Rvt.Location = new Point(1132, 193);
            this.Btn_File_Rvt.Margin = new Padding(2);
            this.Btn_File_Rvt.Name = "Btn_File_Rvt";
            this.Btn_File_Rvt.Size = new Size(28, 15);
            this.Btn_File_Rvt.TabIndex = 4;
            this.Btn_File_Rvt.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Rvt, "Consente la selezione del percorso del file di progetto Revit di cui personalizzare i percorsi associati ad esso");
            this.Btn_File_Rvt.Click += new EventHandler(this.BtnFileRvt_Click);
            // 
            // Txt_File_Rvt
            // 
            this.Txt_File_Rvt.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Txt_File_Rvt.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_File_Rvt.Location = new Point(490, 192);
            this.Txt_File_Rvt.Margin = new Padding(2);
            this.Txt_File_Rvt.Name = "Txt_File_Rvt";
            this.Txt_File_Rvt.ReadOnly = true;
            this.Txt_File_Rvt.Size = new Size(671, 20);
            this.Txt_File_Rvt.TabIndex = 3;
            this.toolTip1.SetToolTip(this.Txt_File_Rvt, "Percorso del file di progetto (RVT) Revit a cui associare i percorsi condivisi");
            // 
            // Btn_File_Rrf
            // 
            this.Btn_File_Rrf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_File_Rrf.Enabled = false;
            this.Btn_File_Rrf.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Rrf.Location = new Point(1132, 235);
            this.Btn_File_Rrf.Margin = new Padding(2);
            this.Btn_File_Rrf.Name = "Btn_File_Rrf";
            this.Btn_File_Rrf.Size = new Size(28, 15);
            this.Btn_File_Rrf.TabIndex = 10;
            this.Btn_File_Rrf.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Rrf, "Consente la selezione del percorso del file ZalviRa contenente le associazione delle misurazioni");
            this.Btn_File_Rrf.Click += new EventHandler(this.BtnFileRrf_Click);
            // 
            // Txt_File_Rrf
            // 
            this.Txt_File_Rrf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Txt_File_Rrf.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_File_Rrf.Location = new Point(490, 234);
            this.Txt_File_Rrf.Margin = new Padding(2);
            this.Txt_File_Rrf.Name = "Txt_File_Rrf";
            this.Txt_File_Rrf.ReadOnly = true;
            this.Txt_File_Rrf.Size = new Size(671, 20);
            this.Txt_File_Rrf.TabIndex = 9;
            this.toolTip1.SetToolTip(this.Txt_File_Rrf, "Percorso del file ZalviRa (RRF) contenente le associazioni");
            // 
            // Btn_File_Dcf
            // 
            this.Btn_File_Dcf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_File_Dcf.Enabled = false;
            this.Btn_File_Dcf.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf.Location = new Point(1132, 277);
            this.Btn_File_Dcf.Margin = new Padding(2);
            this.Btn_File_Dcf.Name = "Btn_File_Dcf";
            this.Btn_File_Dcf.Size = new Size(28, 15);
            this.Btn_File_Dcf.TabIndex = 16;
            this.Btn_File_Dcf.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Dcf, "Consente la selezione del percorso del file di computo generato");
            this.Btn_File_Dcf.Click += new EventHandler(this.BtnFileDcf_Click);
            // 
            // Txt_File_Dcf
            // 
            this.Txt_File_Dcf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Txt_File_Dcf.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_File_Dcf.Location = new Point(490, 276);
            this.Txt_File_Dcf.Margin = new Padding(2);
            this.Txt_File_Dcf.Name = "Txt_File_Dcf";
            this.Txt_File_Dcf.ReadOnly = true;
            this.Txt_File_Dcf.Size = new Size(671, 20);
            this.Txt_File_Dcf.TabIndex = 15;
            this.toolTip1.SetToolTip(this.Txt_File_Dcf, "Percorso del file di computo generato o aggiornato");
            // 
            // Btn_File_Dcf_Listino
            // 
            this.Btn_File_Dcf_Listino.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_File_Dcf_Listino.Enabled = false;
            this.Btn_File_Dcf_Listino.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Dcf_Listino.Location = new Point(1132, 214);
            this.Btn_File_Dcf_Listino.Margin = new Padding(2);
            this.Btn_File_Dcf_Listino.Name = "Btn_File_Dcf_Listino";
            this.Btn_File_Dcf_Listino.Size = new Size(28, 15);
            this.Btn_File_Dcf_Listino.TabIndex = 7;
            this.Btn_File_Dcf_Listino.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Dcf_Listino, "Consente la selezione del percorso del file di listino da aprire di default");
            this.Btn_File_Dcf_Listino.Click += new EventHandler(this.BtnFileDcf_Listino_Click);
            // 
            // Txt_File_Dcf_Listino
            // 
            this.Txt_File_Dcf_Listino.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Txt_File_Dcf_Listino.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_File_Dcf_Listino.Location = new Point(490, 213);
            this.Txt_File_Dcf_Listino.Margin = new Padding(2);
            this.Txt_File_Dcf_Listino.Name = "Txt_File_Dcf_Listino";
            this.Txt_File_Dcf_Listino.ReadOnly = true;
            this.Txt_File_Dcf_Listino.Size = new Size(671, 20);
            this.Txt_File_Dcf_Listino.TabIndex = 6;
            this.toolTip1.SetToolTip(this.Txt_File_Dcf_Listino, "Percorso del file del listino aperto di default all'apertura");
            // 
            // Btn_File_Cat
            // 
            this.Btn_File_Cat.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_File_Cat.Enabled = false;
            this.Btn_File_Cat.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_Cat.Location = new Point(1132, 256);
            this.Btn_File_Cat.Margin = new Padding(2);
            this.Btn_File_Cat.Name = "Btn_File_Cat";
            this.Btn_File_Cat.Size = new Size(28, 15);
            this.Btn_File_Cat.TabIndex = 13;
            this.Btn_File_Cat.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_Cat, "Consente la selezione del percorso del file di computo generato");
            this.Btn_File_Cat.Click += new EventHandler(this.BtnFileCat_Click);
            // 
            // Txt_File_Cat
            // 
            this.Txt_File_Cat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Txt_File_Cat.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_File_Cat.Location = new Point(490, 255);
            this.Txt_File_Cat.Margin = new Padding(2);
            this.Txt_File_Cat.Name = "Txt_File_Cat";
            this.Txt_File_Cat.ReadOnly = true;
            this.Txt_File_Cat.Size = new Size(671, 20);
            this.Txt_File_Cat.TabIndex = 12;
            this.toolTip1.SetToolTip(this.Txt_File_Cat, "Percorso del file ZalviRa (CAT) contenente l'archivio delle Supercategorie, Categorie e Subcategorie");
            // 
            // Btn_File_WBS
            // 
            this.Btn_File_WBS.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_File_WBS.Enabled = false;
            this.Btn_File_WBS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_File_WBS.Location = new Point(1132, 298);
            this.Btn_File_WBS.Margin = new Padding(2);
            this.Btn_File_WBS.Name = "Btn_File_WBS";
            this.Btn_File_WBS.Size = new Size(28, 15);
            this.Btn_File_WBS.TabIndex = 19;
            this.Btn_File_WBS.Text = "···";
            this.toolTip1.SetToolTip(this.Btn_File_WBS, "Consente la selezione del percorso del file contenente la struttura WBS");
            this.Btn_File_WBS.Click += new EventHandler(this.BtnFileWBS_Click);
            // 
            // Txt_File_WBS
            // 
            this.Txt_File_WBS.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Txt_File_WBS.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_File_WBS.Location = new Point(490, 297);
            this.Txt_File_WBS.Margin = new Padding(2);
            this.Txt_File_WBS.Name = "Txt_File_WBS";
            this.Txt_File_WBS.ReadOnly = true;
            this.Txt_File_WBS.Size = new Size(671, 20);
            this.Txt_File_WBS.TabIndex = 18;
            this.toolTip1.SetToolTip(this.Txt_File_WBS, "Percorso del file ZalviRa (WBS) contenente l'archivio della struttura WBS (Da configurare per utilizzare la tecnologia WBS Multilivello)");
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Esci.DialogResult = DialogResult.Cancel;
            this.Btn_Esci.Location = new Point(1084, 330);
            this.Btn_Esci.Margin = new Padding(2);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new Size(52, 29);
            this.Btn_Esci.TabIndex = 23;
            this.Btn_Esci.Text = "Esci";
            this.toolTip1.SetToolTip(this.Btn_Esci, " Esce dal dialogo ");
            // 
            // Lbl_Informazioni
            // 
            this.Lbl_Informazioni.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Lbl_Informazioni.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Informazioni.Location = new Point(77, 329);
            this.Lbl_Informazioni.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_Informazioni.Name = "Lbl_Informazioni";
            this.Lbl_Informazioni.Size = new Size(1005, 31);
            this.Lbl_Informazioni.TabIndex = 22;
            this.Lbl_Informazioni.Text = resources.GetString("Lbl_Informazioni.Text");
            this.Lbl_Informazioni.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LineaOrizzontale2
            // 
            this.LineaOrizzontale2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LineaOrizzontale2.Location = new Point(13, 320);
            this.LineaOrizzontale2.Margin = new Padding(2);
            this.LineaOrizzontale2.Name = "LineaOrizzontale2";
            this.LineaOrizzontale2.Padding = new Padding(2);
            this.LineaOrizzontale2.Size = new Size(1146, 2);
            this.LineaOrizzontale2.TabIndex = 154;
            this.LineaOrizzontale2.TabStop = false;
            // 
            // LineaOrizzontale1
            // 
            this.LineaOrizzontale1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LineaOrizzontale1.Location = new Point(13, 187);
            this.LineaOrizzontale1.Margin = new Padding(2);
            this.LineaOrizzontale1.Name = "LineaOrizzontale1";
            this.LineaOrizzontale1.Padding = new Padding(2);
            this.LineaOrizzontale1.Size = new Size(1146, 2);
            this.LineaOrizzontale1.TabIndex = 155;
            this.LineaOrizzontale1.TabStop = false;
            // 
            // Lbl_File_Rvt
            // 
            this.Lbl_File_Rvt.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Lbl_File_Rvt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_File_Rvt.Location = new Point(3, 197);
            this.Lbl_File_Rvt.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_File_Rvt.Name = "Lbl_File_Rvt";
            this.Lbl_File_Rvt.Size = new Size(485, 14);
            this.Lbl_File_Rvt.TabIndex = 2;
            this.Lbl_File_Rvt.Text = "File del progetto Revit (RVT) di cui personalizzare i percorsi: (File principale)";
            this.Lbl_File_Rvt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lbl_File_Rrf
            // 
            this.Lbl_File_Rrf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Lbl_File_Rrf.Location = new Point(3, 237);
            this.Lbl_File_Rrf.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_File_Rrf.Name = "Lbl_File_Rrf";
            this.Lbl_File_Rrf.Size = new Size(485, 15);
            this.Lbl_File_Rrf.TabIndex = 8;
            this.Lbl_File_Rrf.Text = "File ZalviRa (RRF) contenente le misurazioni:";
            this.Lbl_File_Rrf.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lbl_File_Dcf
            // 
            this.Lbl_File_Dcf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Lbl_File_Dcf.Location = new Point(3, 278);
            this.Lbl_File_Dcf.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_File_Dcf.Name = "Lbl_File_Dcf";
            this.Lbl_File_Dcf.Size = new Size(485, 15);
            this.Lbl_File_Dcf.TabIndex = 14;
            this.Lbl_File_Dcf.Text = "File contenente i computi generati ed aggiornati:";
            this.Lbl_File_Dcf.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ApriFile
            // 
            this.ApriFile.FileName = "openFileDialog1";
            // 
            // Lbl_File_Dcf_Listino
            // 
            this.Lbl_File_Dcf_Listino.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Lbl_File_Dcf_Listino.Location = new Point(3, 217);
            this.Lbl_File_Dcf_Listino.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_File_Dcf_Listino.Name = "Lbl_File_Dcf_Listino";
            this.Lbl_File_Dcf_Listino.Size = new Size(485, 15);
            this.Lbl_File_Dcf_Listino.TabIndex = 5;
            this.Lbl_File_Dcf_Listino.Text = "File contenente i listini di riferimento:";
            this.Lbl_File_Dcf_Listino.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lbl_File_Cat
            // 
            this.Lbl_File_Cat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Lbl_File_Cat.Location = new Point(3, 258);
            this.Lbl_File_Cat.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_File_Cat.Name = "Lbl_File_Cat";
            this.Lbl_File_Cat.Size = new Size(485, 15);
            this.Lbl_File_Cat.TabIndex = 11;
            this.Lbl_File_Cat.Text = "File ZalviRa (CAT) contenente Supercategorie, Categorie e Subcategorie:";
            this.Lbl_File_Cat.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lbl_File_WBS
            // 
            this.Lbl_File_WBS.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Lbl_File_WBS.Location = new Point(3, 298);
            this.Lbl_File_WBS.Margin = new Padding(2, 0, 2, 0);
            this.Lbl_File_WBS.Name = "Lbl_File_WBS";
            this.Lbl_File_WBS.Size = new Size(485, 15);
            this.Lbl_File_WBS.TabIndex = 17;
            this.Lbl_File_WBS.Text = "File ZalviRa (WBS) contenente la struttura WBS multilivello (Opzionale)";
            this.Lbl_File_WBS.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Form_Percorsi_File_Condivisi
            // 
            this.AcceptButton = this.Btn_Salva;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new Size(1174, 366);
            this.Controls.Add(this.Griglia_Configurazioni);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.Lbl_File_WBS);
            this.Controls.Add(this.Btn_File_WBS);
            this.Controls.Add(this.Txt_File_WBS);
            this.Controls.Add(this.Lbl_File_Cat);
            this.Controls.Add(this.Btn_File_Cat);
            this.Controls.Add(this.Txt_File_Cat);
            this.Controls.Add(this.Lbl_File_Dcf_Listino);
            this.Controls.Add(this.Btn_File_Dcf_Listino);
            this.Controls.Add(this.Txt_File_Dcf_Listino);
            this.Controls.Add(this.Lbl_File_Dcf);
            this.Controls.Add(this.Lbl_File_Rrf);
            this.Controls.Add(this.Btn_File_Dcf);
            this.Controls.Add(this.Txt_File_Dcf);
            this.Controls.Add(this.Btn_File_Rrf);
            this.Controls.Add(this.Txt_File_Rrf);
            this.Controls.Add(this.Btn_File_Rvt);
            this.Controls.Add(this.Txt_File_Rvt);
            this.Controls.Add(this.LineaOrizzontale1);
            this.Controls.Add(this.LineaOrizzontale2);
            this.Controls.Add(this.Lbl_Informazioni);
            this.Controls.Add(this.Btn_Rimuovi_Configurazione);
            this.Controls.Add(this.Btn_Aggiungi_Configurazione);
            this.Controls.Add(this.Btn_Salva);
            this.Controls.Add(this.Lbl_File_Rvt);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1190, 405);
            this.Name = "Form_Percorsi_File_Condivisi";
            this.Text = "Gestione dei percorsi condivisi alternativi a quelli di default";
            this.TopMost = true;
            this.Load += new EventHandler(this.PercorsiFileCondivisi_Load);
            ((ISupportInitialize)(this.Griglia_Configurazioni)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
