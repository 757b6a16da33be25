/*
 * Dialog for maintaining three flat category lists kept in a line-oriented XML text file, and for
 * browsing and picking a code from a multilevel WBS tree kept in a second file. Caricamento reads
 * the checked radio button, sets the shared static fields (labels, section tags, file paths), then
 * fills the grid through LeggiFile or the tree through Caricamento_Wbs. Add, edit and delete
 * rewrite the file through a temporary copy and reload the grid. Imports convert or copy a chosen
 * file, merge or rebuild the store, then reload. In WBS mode the dialog is left through
 * BtnSeleziona, which stores the chosen node text in a global.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using IO = System.IO;
using MOD = PriMus;
using MSXML2;
using System.Drawing;
using KernelDichiarazioni;
using System.Diagnostics;
using Microsoft.VisualBasic;
using License_Manager;
using static Microsoft.VisualBasic.Strings;

namespace KernelMisurazioni
{
    /// <summary>
    /// Working state lives in public static fields. The values set by the last Caricamento call
    /// (file paths, tags, labels, last ID) are therefore shared with every other instance and
    /// outlive the dialog after it closes.
    /// </summary>
    public class Form_Elenco_Wbs : Form
    {
        private IContainer components;
        /// <summary>
        /// Grid used in category mode. Column 0 holds the item ID read from the file and column 1
        /// its short description; edit and delete read the current row from these two cells.
        /// </summary>
        private System.Windows.Forms.DataGridView Lista;
        private System.Windows.Forms.Button BtnChiudi;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button BtnAggiungi;
        private System.Windows.Forms.Button BtnModifica;
        private System.Windows.Forms.Button BtnCancella;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Colonna;
        private System.Windows.Forms.RadioButton RbCategorie;
        private System.Windows.Forms.RadioButton RbSubCategorie;
        private System.Windows.Forms.Label LblScelta;
        private System.Windows.Forms.RadioButton RbSuperCategorie;
        private System.Windows.Forms.Button BtnImporta;
        private System.Windows.Forms.OpenFileDialog OpenFile;
        private System.Windows.Forms.Button BtnAzzera;
        private System.Windows.Forms.RadioButton RbWBS;
        /// <summary>
        /// Tree used in WBS mode. Each loader shown here adds a first top-level entry before the
        /// real codes, and the highlight code reads Nodes[0] directly, so that first entry is
        /// expected to exist.
        /// </summary>
        private System.Windows.Forms.TreeView ListaTreeView;
        private System.Windows.Forms.Button BtnEspandiTutto;
        private System.Windows.Forms.Button BtnRestringiTutto;
        private System.Windows.Forms.Button BtnSeleziona;
        private System.Windows.Forms.Label lblFileAttivo;
        private System.Windows.Forms.TextBox TxtFileAttivo;
        private System.Windows.Forms.Button BtnFileAttivo;

        /// <summary>
        /// Localized singular label of the current list type, set by Caricamento and placed in
        /// dialog captions and messages.
        /// </summary>
        public static string Voce = "";
        /// <summary>
        /// Localized plural label of the current list type, used in the window title and the grid
        /// headers.
        /// </summary>
        public static string Voci = "";
        /// <summary>
        /// Untranslated section suffix: 'SuperCategorie', 'Categorie' or 'SubCategorie'. The
        /// writers build '&lt;PweDG'+suffix+'&gt;' and 'DG'+suffix+'Item' from it, so it must agree
        /// with Tag_Voce and Tag_Item.
        /// </summary>
        public static string VociCompresse = "";
        public static string VoceCompressa = "";
        /// <summary>
        /// Program folder, refreshed by Caricamento and BtnFileAttivo_Click; the default store
        /// names are appended to it.
        /// </summary>
        public static string Percorso = "";
        /// <summary>
        /// Path of the store that the list operations act on. Caricamento points it at the category
        /// file, while BtnAzzera_Click and the WBS import path point it at the .wbs file.
        /// </summary>
        public static string FileXml = "";
        /// <summary>
        /// Scratch file used by each rewriter. The rewriter writes into it, deletes the original
        /// and moves this file into its place. Caricamento sets the path.
        /// </summary>
        public static string FileTmp = "";
        /// <summary>
        /// Section element name, without brackets, that LeggiFile uses to tell where the current
        /// list starts and ends.
        /// </summary>
        public static string Tag_Voce = "";
        /// <summary>
        /// Item element name whose 'ID="' attribute is parsed by LeggiFile and SrciviFile_Cancella.
        /// </summary>
        public static string Tag_Item = "";
        /// <summary>
        /// ID of the last row LeggiFile added to the grid. The add path writes Last_ID + 1 as the
        /// new ID, so a full populating read must run before each add.
        /// </summary>
        public static string Last_ID = "";

        /// <summary>
        /// Last file picked in an import dialog. Because the field is static, later openings reuse
        /// it as the picker's start folder and name.
        /// </summary>
        public static string File_WBS_Selez = "";
        public static KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        /// <summary>
        /// Set true after an edit or a delete; FormClosing shows a notice while it is set. No
        /// method of this class sets it back to false.
        /// </summary>
        public static bool Avviso = false;

        /// <summary>
        /// Tipologia "WBS" locks the dialog to the WBS tree by disabling the three category
        /// buttons. Any other value locks it to the category lists by disabling the WBS button.
        /// Captions come from the language table by numeric key.
        /// </summary>
        public Form_Elenco_Wbs(string Tipologia)
        {
            InitializeComponent();

            BtnAggiungi.Text = Kernel_Lingua.cl.Str(2558); // "&Aggiungi";
            BtnModifica.Text = Kernel_Lingua.cl.Str(2691); // "&Modifica";
            BtnCancella.Text = Kernel_Lingua.cl.Str(2567); // "&Cancella";
            BtnChiudi.Text = Kernel_Lingua.cl.Str(2424); // "&Esci";
            toolTip1.SetToolTip(BtnChiudi, Kernel_Lingua.cl.Str(1501)); // "Chiude la finestra di dialogo");
            toolTip1.SetToolTip(RbSuperCategorie, Kernel_Lingua.cl.Str(2692)+" "+ Kernel_Lingua.cl.TestoSuper_Categorie); // "Consente e attiva la gestione delle "+ Kernel_Lingua.cl.TestoSuper_Categorie);
            toolTip1.SetToolTip(RbCategorie, Kernel_Lingua.cl.Str(2692) + " " + Kernel_Lingua.cl.TestoCategorie); // "Consente e attiva la gestione delle " + Kernel_Lingua.cl.TestoCategorie);
            toolTip1.SetToolTip(RbSubCategorie, Kernel_Lingua.cl.Str(2692) + " " + Kernel_Lingua.cl.TestoSub_Categorie); // "Consente e attiva la gestione delle " +Kernel_Lingua.cl.TestoSub_Categorie);
            LblScelta.Text = Kernel_Lingua.cl.Str(2693); // "Tipologia da gestire:";
            toolTip1.SetToolTip(RbWBS, Kernel_Lingua.cl.Str(2694)); // " Consente e attiva la gestione della struttura \"WBS\" ");
            BtnRestringiTutto.Text = Kernel_Lingua.cl.Str(2695); // "Restringi";
            toolTip1.SetToolTip(BtnRestringiTutto, Kernel_Lingua.cl.Str(2698)); // "Restringe tutte le voci dell'elenco WBS");
            BtnEspandiTutto.Text = Kernel_Lingua.cl.Str(2696); // "Espandi";
            toolTip1.SetToolTip(BtnEspandiTutto, Kernel_Lingua.cl.Str(2699)); // "Espande tutte le voci dell'elenco WBS");
            BtnSeleziona.Text = Kernel_Lingua.cl.Str(2697); // "Seleziona";
            toolTip1.SetToolTip(BtnSeleziona, Kernel_Lingua.cl.Str(2700)); // "Seleziona il codice WBS evidenziato e chiude il dialogo ");
            toolTip1.SetToolTip(BtnFileAttivo, Kernel_Lingua.cl.Str(2701)); // "Gestione del file attualmente attivo");
            toolTip1.SetToolTip(ListaTreeView, Kernel_Lingua.cl.Str(2702)); // "Selezionare il codice WBS da assegnare alla misurazione");

            RbSuperCategorie.Text = Kernel_Lingua.cl.TestoSuper_Categorie; // "SuperCategorie";
            RbCategorie.Text = Kernel_Lingua.cl.TestoCategorie; // "Categorie";
            RbSubCategorie.Text = Kernel_Lingua.cl.TestoSub_Categorie; // "SubCategorie";

            // Setting RbWBS.Checked here already raises RbWBS_CheckedChanged. Caricamento
            // therefore runs once during construction and again from the Load handler.
            if (Tipologia == "WBS")
            {
                RbSuperCategorie.Enabled = false;
                RbCategorie.Enabled = false;
                RbSubCategorie.Enabled = false;
                RbWBS.Checked = true;
                lblFileAttivo.Text = Kernel_Lingua.cl.Str(2551); // "File \"WBS\" configurato:";
            }
            else
            {
                // In category mode no radio button is checked yet. Caricamento later checks
                // RbSuperCategorie as the default.
                lblFileAttivo.Text = Kernel_Lingua.cl.Str(2552); // "File \"DCF\" configurato:";
                RbWBS.Enabled = false;
            }
        }

        /// <summary>
        /// Scans the file as text, one line at a time, looking for the section
        /// &lt;VoceDaLeggere&gt;...&lt;/VoceDaLeggere&gt;. Inside it, each line holding
        /// '&lt;ItemDaLeggere ID="' sets the current ID, and each '&lt;DesSintetica&gt;' line
        /// yields a description for that ID. With PopolaLista the grid is cleared and refilled with
        /// (ID, description) rows. With a non-empty Testo_Da_Cercare, it returns the ID of the
        /// first description equal to it, ignoring case and outer blanks; otherwise it returns "".
        /// </summary>
        private string LeggiFile(string NomeFile, string VoceDaLeggere, string ItemDaLeggere, bool PopolaLista, string Testo_Da_Cercare)
        {
            //' Restituisce l'ID della voce trovata, o "" se la voce non e' presente nel file

            string Risultato = "";
            // The reader works line by line, so each element this method needs must sit on its own
            // line, as the writers of this class produce them.
            IO.StreamReader Lettore = new IO.StreamReader(NomeFile);
            string Riga = "";
            string RigaOriginale = "";
            bool InSezione = false;
            int Posizione = 0;
            string IdCorrente = "";
            string UltimaVoce = "";
            // '||'-delimited record of the descriptions already met, for example '||A||B||'. A
            // description is skipped when '||'+text+'||' is already present, so a repeated name
            // shows only once and keeps its first ID.
            string VociTrovate = "||";

            // The search text is normalised once here, so each comparison below only has to trim
            // and upper-case the file side.
            Testo_Da_Cercare = Testo_Da_Cercare.Trim().ToUpper();

            // Last_ID is cleared together with the grid, so afterwards it reflects only rows added
            // by this read. A non-populating search leaves both untouched.
            if (PopolaLista)
            {
                Last_ID = "";
                Lista.Rows.Clear();
            }

            while ((Riga = Lettore.ReadLine()) != null)
            {
                // Blank lines are skipped. The opening or closing tag must equal the whole trimmed
                // line to switch the section flag.
                if (Riga != "")
                {
                    Riga = Riga.Trim();
                    RigaOriginale = Riga;

                    if (Riga == "<" + VoceDaLeggere + ">")
                    {
                        InSezione = true;
                    }
                    // The flag drops before the check below, so the closing line itself is never
                    // parsed as content.
                    if (Riga == "</" + VoceDaLeggere + ">")
                    {
                        InSezione = false;
                    }

                    if (InSezione == true)
                    {
                        // verifica la incondizionata presenza dell'intestazione di SuperCategorie con ID:
                        try
                        {
                            // Extracts the ID from an item header. For '<DGCategorieItem ID="7">',
                            // the text after 'ID="' is '7">', and cutting at the last '">' leaves
                            // '7'. A header without '">' makes LastIndexOf return -1 and Substring
                            // throw, which the catch reports before the scan goes on.
                            Posizione = Riga.IndexOf("<" + ItemDaLeggere + " ID=" + Chr(34) + "");
                            if (Posizione > -1)
                            {
                                Posizione = Riga.IndexOf("ID=" + Chr(34) + "");
                                Riga = Riga.Substring(Posizione + 4);
                                Posizione = Riga.LastIndexOf(Chr(34) + ">");
                                Riga = Riga.Substring(0, Posizione);
                                IdCorrente = Riga;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, "Si è verificato un errore nella lettura del file contenente la struttura delle categorie nella seguente stringa:\n\n" + RigaOriginale + "\n\nRiga elaborata:\n\n" + Riga + "\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString() + "\n\nLa stringa potrebbe contenere strutture, formattazioni o caratteri ASCII non validi, essa non sarà inclusa ed elencata tra le categorie disponibili.\n\nSi consiglia di aprire con 'Blocconote (Notepad)' il seguente file .Cat:\n\n" + NomeFile + "\n\nVogliate provare a ripristinare la struttura e la sintassi corretta.\n\n Per ulteriori informazioni ed assistenza vogliate contattare:\n\nAzienda: ElvoLor\nTel: " + BIM.IO_BIM.Rif_Tel + "\nE-mail " + BIM.IO_BIM.Indirizzo_E_Mail + "\n\nGrazie.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP";
                        }

                        // IdCorrente keeps its value across items, so each DesSintetica line after
                        // the first header is credited to the most recent header read.
                        if (IdCorrente != "")
                        {
                            // verifica il file di testo con il "Nome" :
                            Posizione = Riga.IndexOf("<DesSintetica>");
                            if (Posizione > -1)
                            {
                                try
                                {
                                    // Drops the 14 characters of '<DesSintetica>', relying on the
                                    // trimmed line starting with that tag. For example,
                                    // '<DesSintetica>A</DesSintetica>' gives 'A'.
                                    Riga = Riga.Substring(14);
                                    Posizione = Riga.LastIndexOf("</DesSintetica>");
                                    Riga = Riga.Substring(0, Posizione);
                                    // Two duplicate checks run here. UltimaVoce catches an
                                    // immediate repeat cheaply, and VociTrovate catches any
                                    // earlier one.
                                    if (UltimaVoce != Riga)
                                    {
                                        if (!VociTrovate.Contains("||" + Riga + "||") == true)
                                        {
                                            UltimaVoce = Riga;
                                            VociTrovate = VociTrovate + Riga + "||";
                                            if (PopolaLista)
                                            {
                                                Last_ID = IdCorrente;
                                                Lista.Rows.Add(IdCorrente, Riga);
                                            }

                                            // On a match the reader is closed and the ID returned
                                            // at once, so the rest of the file is not read.
                                            if (Testo_Da_Cercare != "" && Riga.Trim().ToUpper() == Testo_Da_Cercare)
                                            {
                                                Lettore.Close();
                                                Lettore.Dispose();
                                                return IdCorrente;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(this, "Si è verificato un errore nella lettura del file contenente la struttura delle categorie nella seguente stringa:\n\n" + RigaOriginale + "\n\nRiga elaborata:\n\n" + Riga + "\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString() + "\n\nLa stringa potrebbe contenere strutture, formattazioni o caratteri ASCII non validi, essa non sarà inclusa ed elencata tra le categorie disponibili.\n\nSi consiglia di aprire con 'Blocconote (Notepad)' il seguente file .Cat:\n\n" + NomeFile + "\n\nVogliate provare a ripristinare la struttura e la sintassi corretta.\n\n Per ulteriori informazioni ed assistenza vogliate contattare:\n\nAzienda: ElvoLor\nTel: " + BIM.IO_BIM.Rif_Tel + "\nE-mail " + BIM.IO_BIM.Indirizzo_E_Mail + "\n\nGrazie.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP";
                                }
                            }
                        }
                    }
                }
            }
            Lettore.Close();
            Lettore.Dispose();
            // Edit and delete become enabled only when the grid holds at least two rows. They
            // start disabled in the designer, and no method here disables them again.
            if (Lista.RowCount > 1)
            {
                BtnCancella.Enabled = true;
                BtnModifica.Enabled = true;
            }

            // Reached only when no search match returned early, so the result here is "".
            return Risultato;
        }

        /// <summary>
        /// Opens the shared dialog in add mode with an empty starting text.
        /// </summary>
        private void BtnAggiungi_Click(object sender, EventArgs e)
        {
            Gestione_Dialogo("A", "");
        }

        /// <summary>
        /// Takes the description from column 1 of the current row and opens the shared dialog in
        /// edit mode with it as the starting text.
        /// </summary>
        private void BtnModifica_Click(object sender, EventArgs e)
        {
            string Vecchio_Testo = "";
            Vecchio_Testo = Lista.CurrentRow.Cells[1].Value.ToString();

            if (Vecchio_Testo != "")
            {
                // The 'none' entry is compared upper-cased, as the localized text or the literal
                // 'NESSUNA', and cannot be renamed. The import and reset code write it as ID 1 of
                // each section.
                if (Vecchio_Testo.ToUpper() == Kernel_Lingua.cl.Str(1155).ToUpper() || Vecchio_Testo.ToUpper() == "NESSUNA") // "<NESSUNA>"
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2554) + " '" + Kernel_Lingua.cl.Str(1155) + "' " + Kernel_Lingua.cl.Str(2555), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                    return;
                }
                Gestione_Dialogo("M", Vecchio_Testo);
            }
        }

        /// <summary>
        /// Same guard as edit; the shared dialog then opens in delete mode showing the entry to
        /// remove.
        /// </summary>
        private void BtnCancella_Click(object sender, EventArgs e)
        {
            string Vecchio_Testo = "";
            Vecchio_Testo = Lista.CurrentRow.Cells[1].Value.ToString();

            if (Vecchio_Testo != "")
            {
                if (Vecchio_Testo.ToUpper() == Kernel_Lingua.cl.Str(1155).ToUpper() || Vecchio_Testo.ToUpper() == "NESSUNA") // "<NESSUNA>"
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2554) + " '" + Kernel_Lingua.cl.Str(1155) + "' " + Kernel_Lingua.cl.Str(2556), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                    return;
                }
                Gestione_Dialogo("C", Vecchio_Testo);
            }
        }

        /// <summary>
        /// Shared add, edit and delete flow. Form_Gestione is configured through its child controls
        /// by position: [0] is the confirm button, [1] the note label, [2] the text field read back
        /// on OK, and [3] the prompt. On OK the trimmed text is validated. Add and edit then check
        /// for an existing entry with that name, while delete removes the selected row's item. Each
        /// path rewrites FileXml and reloads the grid.
        /// </summary>
        private void Gestione_Dialogo(string Modalita, string Vecchio_Testo)
        {
            Form Dialogo = new Form_Gestione();

            if (Modalita == "A")
            {
                Dialogo.Text = Kernel_Lingua.cl.Str(2557) + " \"" + Voce + "\""; // "Nuova voce per la gestione delle";
                Dialogo.Controls[0].Text = Kernel_Lingua.cl.Str(2558); // "&Aggiungi";
                Dialogo.Controls[1].Text = Kernel_Lingua.cl.Str(2559); // "Nota:";
                Dialogo.Controls[2].Text = "";
                Dialogo.Controls[3].Text = Kernel_Lingua.cl.Str(2560) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2561); // "Digitare il nome della Nuova "+ Kernel_Lingua.cl.TestoSuper_Categoria +"";
            }

            if (Modalita == "M")
            {
                Dialogo.Text = Kernel_Lingua.cl.Str(2563) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2564); // "Modifica nome della";
                Dialogo.Controls[0].Text = Kernel_Lingua.cl.Str(2562); // "&Modifica";
                Dialogo.Controls[1].Text = Kernel_Lingua.cl.Str(2559); // "Nota:";
                Dialogo.Controls[2].Text = Vecchio_Testo;
                Dialogo.Controls[3].Text = Kernel_Lingua.cl.Str(2560) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2565); // "Editare o digitare il nuovo nome per la "+ Kernel_Lingua.cl.TestoSuper_Categoria; // Editare o digitare il nuovo nome per la "Categoria";
            }

            if (Modalita == "C")
            {
                Dialogo.Text = Kernel_Lingua.cl.Str(2566) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2564); // "Cancella voce della";
                Dialogo.Controls[0].Text = Kernel_Lingua.cl.Str(2567); // "&Cancella";
                Dialogo.Controls[1].Text = Kernel_Lingua.cl.Str(2559); // "Nota:";
                Dialogo.Controls[2].Text = Vecchio_Testo;
                Dialogo.Controls[3].Text = Kernel_Lingua.cl.Str(2560) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2568); // "La "+ Kernel_Lingua.cl.TestoSuper_Categoria +" che si sta per cancellare:";
                // In delete mode the text field only shows the entry being removed and cannot be
                // edited.
                Dialogo.Controls[2].Enabled = false;
            }

            if (Dialogo.ShowDialog() == DialogResult.OK)
            {
                string Testo = Dialogo.Controls[2].Text.Trim();
                // Text that is empty after trimming ends the flow with no change.
                if (Testo != "")
                {

                    // The 'none' name is reserved, so it cannot be typed as a new name either.
                    if (Testo.ToUpper() == Kernel_Lingua.cl.Str(1155).ToUpper() || Testo.ToUpper() == "NESSUNA") // "<NESSUNA>"
                    {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + "\"" + Voce + "\"" + Kernel_Lingua.cl.Str(2554) + " '" + Kernel_Lingua.cl.Str(1155) + "' " + Kernel_Lingua.cl.Str(2569), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                        return;
                    }

                    // '$' is refused because Aggiorna_RRF finds names inside '<Fase>' values by
                    // the '$' signs around them, as in 'C$name$'. A name containing '$' would blur
                    // those boundaries.
                    if (Testo.IndexOf("$") > -1)
                    {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2570) + " '$' " + Kernel_Lingua.cl.Str(2571), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                        return;
                    }

                    // '<' and '>' are refused because the store is parsed by plain string search
                    // for tags, and names are written into it unescaped.
                    if (Testo.IndexOf("<") > -1)
                    {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2570) + " '<' " + Kernel_Lingua.cl.Str(2571), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                        return;
                    }

                    if (Testo.IndexOf(">") > -1)
                    {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + " \"" + Voce + "\" " + Kernel_Lingua.cl.Str(2570) + " '>' " + Kernel_Lingua.cl.Str(2571), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                        return;
                    }

                    if (Modalita == "A" || Modalita == "M")
                    {
                        // An edit that keeps the same text is refused with a notice instead of
                        // rewriting the file.
                        if (Modalita == "M" && Testo == Vecchio_Testo)
                        {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(2572), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                            return;
                        }

                        // Duplicate check. A non-populating LeggiFile call returns the ID of any
                        // entry whose description equals the new text ignoring case. That row is
                        // highlighted and the change refused.
                        string id = LeggiFile(KernelMisurazioni.Form_Elenco_Wbs.FileXml, KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce, KernelMisurazioni.Form_Elenco_Wbs.Tag_Item, false, Testo);
                        if (id != "")
                        {
                            Seleziona_Riga_Id(id);
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(2553) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voce + "\" " + Kernel_Lingua.cl.Str(2573) + " (Id:" + id + ")", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // "ZalviRa RP");
                        }
                        else
                        {

                            // The new ID is Last_ID + 1 from the last full read; with Last_ID '5'
                            // the item is written with ID 6. The full reload that follows moves
                            // Last_ID onto the new item.
                            if (Modalita == "A")
                            {
                                SrciviFile_Accoda(KernelMisurazioni.Form_Elenco_Wbs.FileXml, (Convert.ToInt32(KernelMisurazioni.Form_Elenco_Wbs.Last_ID) + 1).ToString(), Testo);
                                LeggiFile(KernelMisurazioni.Form_Elenco_Wbs.FileXml, KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce, KernelMisurazioni.Form_Elenco_Wbs.Tag_Item, true, "");
                                Seleziona_Riga_Id(KernelMisurazioni.Form_Elenco_Wbs.Last_ID);
                            }

                            if (Modalita == "M")
                            {
                                // Renames every matching description in the section. The current
                                // row's ID is read before the reload clears the grid, so the same
                                // position can be reselected afterwards.
                                SrciviFile_Modifica(KernelMisurazioni.Form_Elenco_Wbs.FileXml, Vecchio_Testo, Testo);
                                string id_sel = Lista.CurrentRow.Cells[0].Value.ToString();
                                LeggiFile(KernelMisurazioni.Form_Elenco_Wbs.FileXml, KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce, KernelMisurazioni.Form_Elenco_Wbs.Tag_Item, true, "");
                                Seleziona_Riga_Id(id_sel);
                                // Flags the notice shown when the dialog closes.
                                KernelMisurazioni.Form_Elenco_Wbs.Avviso = true;
                            }
                        }
                    }

                    if (Modalita == "C")
                    {
                        // The selected ID must be read before the rewrite. The file is rewritten
                        // with later IDs shifted down by one, and ID - 1 is reselected. For
                        // example, deleting ID 4 renumbers 5 to 4 and 6 to 5, then calls
                        // Seleziona_Riga_Id("3").
                        string id_sel = Lista.CurrentRow.Cells[0].Value.ToString();
                        SrciviFile_Cancella(KernelMisurazioni.Form_Elenco_Wbs.FileXml, id_sel, KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce, KernelMisurazioni.Form_Elenco_Wbs.Tag_Item);
                        id_sel = (Convert.ToInt32(id_sel) - 1).ToString();
                        LeggiFile(KernelMisurazioni.Form_Elenco_Wbs.FileXml, KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce, KernelMisurazioni.Form_Elenco_Wbs.Tag_Item, true, "");
                        Seleziona_Riga_Id(id_sel);
                        KernelMisurazioni.Form_Elenco_Wbs.Avviso = true;
                    }
                }
            }
        }

        /// <summary>
        /// Close raises FormClosing, where the change notice may appear, before the form is
        /// disposed.
        /// </summary>
        private void BtnChiudi_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
            return;
        }

        /// <summary>
        /// Copies the store line by line to FileTmp and inserts a new six-line item just before the
        /// closing tag of the current section. The copy then replaces the original. Blank lines are
        /// dropped from the copy. The item's Codice is a fixed prefix plus the ID, as the import
        /// writes it.
        /// </summary>
        private void SrciviFile_Accoda(string NomeFile, string IdDaScrivere, string ValoreDaScrivere)
        {

            IO.StreamReader fModifica = new IO.StreamReader(NomeFile);
            IO.StreamWriter fMemo = new IO.StreamWriter(KernelMisurazioni.Form_Elenco_Wbs.FileTmp);
            string Riga = "";
            while ((Riga = fModifica.ReadLine()) != null)
            {
                if (Riga != "")
                {
                    // Only the closing tag of the section named by VociCompresse triggers the
                    // insert, so the new item lands after the last existing one.
                    if (Riga.Trim() == "</PweDG" + KernelMisurazioni.Form_Elenco_Wbs.VociCompresse + ">")
                    {
                        fMemo.WriteLine("\t<DG" + KernelMisurazioni.Form_Elenco_Wbs.VociCompresse + "Item ID=" + Chr(34) + "" + IdDaScrivere + "" + Chr(34) + ">");
                        fMemo.WriteLine("\t\t<DesSintetica>" + ValoreDaScrivere + "</DesSintetica>");
                        fMemo.WriteLine("\t\t<DesEstesa>" + ValoreDaScrivere + "</DesEstesa>");
                        fMemo.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                        fMemo.WriteLine("\t\t<Codice>ZalviRa RP - " + IdDaScrivere + "</Codice>");
                        fMemo.WriteLine("\t</DG" + KernelMisurazioni.Form_Elenco_Wbs.VociCompresse + "Item>");
                        // The closing tag is written again here because the else branch, which
                        // would have copied it, is skipped for this line.
                        fMemo.WriteLine("</PweDG" + KernelMisurazioni.Form_Elenco_Wbs.VociCompresse + ">");
                    }
                    else
                    {
                        fMemo.WriteLine(Riga);
                    }
                }
            }
            fModifica.Close();
            fModifica.Dispose();
            fMemo.Close();
            fMemo.Dispose();

            // File.Move refuses an existing destination, so the original is deleted first and the
            // scratch copy then takes its name.
            IO.File.Delete(NomeFile);
            IO.File.Move(KernelMisurazioni.Form_Elenco_Wbs.FileTmp, NomeFile);
        }

        /// <summary>
        /// Removes the item whose header is exactly '&lt;Tag_Item ID="VecchioId"&gt;' and renumbers
        /// each later item in the section down by one, rewriting both its ID attribute and its
        /// Codice line. Each item is assumed to span exactly six lines: header, DesSintetica,
        /// DesEstesa, the empty-elements line, Codice and closing tag, as SrciviFile_Accoda and
        /// Importa_Categorie write them.
        /// </summary>
        private void SrciviFile_Cancella(string NomeFile, string VecchioId, string Tag_Voce, string Tag_Item)
        {
            bool TrovatoDaSpostare = false;
            IO.StreamReader Lettore = new IO.StreamReader(NomeFile);
            IO.StreamWriter Scrittore = new IO.StreamWriter(FileTmp);
            string Riga = "";
            bool InSezione = false;
            // Exact header to find, for example '<DGCategorieItem ID="4">'. It is compared with
            // the trimmed line, so indentation does not matter but spacing inside the tag does.
            string RigaDaCercare = "<" + Tag_Item + " ID=" + Chr(34) + "" + VecchioId + "" + Chr(34) + ">";

            while ((Riga = Lettore.ReadLine()) != null)
            {
                if (Riga != "")
                {
                    if (Riga.Trim() == "<PweDG" + VociCompresse + ">")
                    {
                        InSezione = true;
                    }
                    if (Riga.Trim() == "</PweDG" + VociCompresse + ">")
                    {
                        InSezione = false;
                    }
                    if (InSezione == true)
                    {
                        if (Riga.Trim() == RigaDaCercare)
                        {
                            TrovatoDaSpostare = true;
                            // Skips the five body lines of the removed item without copying them.
                            // ReadLine also returns blank lines, and they count toward the five.
                            Lettore.ReadLine();
                            Lettore.ReadLine();
                            Lettore.ReadLine();
                            Lettore.ReadLine();
                            Lettore.ReadLine();
                        }
                        else
                        {
                            if (TrovatoDaSpostare)
                            {
                                // Each header after the removal is rewritten. With ID '8', the new
                                // header carries 7. The next three lines are copied, the old
                                // Codice line is read and dropped, a Codice line with 7 is
                                // written, and the closing tag is copied.
                                int Posizione = Riga.IndexOf("<" + Tag_Item + " ID=" + Chr(34) + "");
                                if (Posizione > -1)
                                {
                                    Posizione = Riga.IndexOf("ID=" + Chr(34) + "");
                                    Riga = Riga.Substring(Posizione + 4);
                                    Posizione = Riga.LastIndexOf(Chr(34) + ">");
                                    Riga = Riga.Substring(0, Posizione);
                                    string NuovoId = (Convert.ToInt32(Riga) - 1).ToString();
                                    Scrittore.WriteLine("\t<DG" + VociCompresse + "Item ID=" + Chr(34) + "" + NuovoId + "" + Chr(34) + ">");
                                    Scrittore.WriteLine(Lettore.ReadLine());
                                    Scrittore.WriteLine(Lettore.ReadLine());
                                    Scrittore.WriteLine(Lettore.ReadLine());
                                    Lettore.ReadLine();
                                    Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - " + NuovoId + "</Codice>");
                                    Scrittore.WriteLine(Lettore.ReadLine());
                                }
                                else
                                {
                                    // Lines of later items that the header branch did not consume,
                                    // such as the empty-elements line or stray content, are copied
                                    // unchanged here.
                                    Scrittore.WriteLine(Riga);
                                }
                            }
                            else
                            {
                                Scrittore.WriteLine(Riga);
                            }
                        }
                    }
                    else
                    {
                        Scrittore.WriteLine(Riga);
                    }
                }
            }
            Lettore.Close();
            Lettore.Dispose();
            Scrittore.Close();
            Scrittore.Dispose();

            IO.File.Delete(NomeFile);
            IO.File.Move(KernelMisurazioni.Form_Elenco_Wbs.FileTmp, NomeFile);
        }

        /// <summary>
        /// Uses the ID text as a zero-based row index into the grid, so '3' selects the fourth row.
        /// A non-numeric text or an index past the last row throws, and the empty catch leaves the
        /// selection as it was.
        /// </summary>
        private void Seleziona_Riga_Id(string Id)
        {
            if (Id != "")
            {
                try
                {
                    Lista.CurrentCell = Lista[0, Convert.ToInt32(Id)];
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button losing the check and for the one gaining it.
        /// The guard makes only the newly checked button reload the view. The other three handlers
        /// follow the same rule.
        /// </summary>
        private void RbCategorie_CheckedChanged(object sender, EventArgs e)
        {
            if (RbCategorie.Checked == true)
            {
                Caricamento();
            }
        }

        private void RbSubCategorie_CheckedChanged(object sender, EventArgs e)
        {
            if (RbSubCategorie.Checked == true)
            {
                Caricamento();
            }
        }

        private void RbSuperCategorie_CheckedChanged(object sender, EventArgs e)
        {
            if (RbSuperCategorie.Checked == true)
            {
                Caricamento();
            }
        }

        /// <summary>
        /// For WBS, Caricamento switches the view to the tree and loads the .wbs store.
        /// </summary>
        private void RbWBS_CheckedChanged(object sender, EventArgs e)
        {
            if (RbWBS.Checked == true)
            {
                Caricamento();
            }
        }

        /// <summary>
        /// Merges the three category lists of an exported XML document with those in the current
        /// category file, then rewrites that file. MSXML XPath reads the DesSintetica of each item
        /// under the three sections. The old file is then scanned as text, and entries not already
        /// imported are appended, compared without case. Each section is written with the 'none'
        /// entry as ID 1 and the rest from ID 2. Returns true when at least one imported entry was
        /// new.
        /// </summary>
        private bool Importa_Categorie(string FileAggiornato)
        {
            bool EliminaDoppione = false;
            // Yes sorts each list with Array.Sort before writing. No keeps imported entries first,
            // in document order, followed by entries kept from the old file.
            if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2574), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) // "ZalviRa RP" )
            {
                EliminaDoppione = true;
            }

            MSXML2.IXMLDOMElement Radice;
            string NomeNodo = "DesSintetica";
            string Testo = "";
            // Fixed capacity per list. A 1001st entry, imported plus kept, runs past the array and
            // throws IndexOutOfRangeException, which this method does not catch.
            int MaxVoci = 1000;
            // Ultima* hold the last used index, with -1 meaning empty. Conta* start as imported
            // counts and drop by one for each import already present in the old file. Aggiunte*
            // count old entries appended.
            int UltimaSuper = -1;
            int UltimaCat = -1;
            int UltimaSub = -1;
            string[] ElencoSuper = new string[MaxVoci];
            string[] ElencoCat = new string[MaxVoci];
            string[] ElencoSub = new string[MaxVoci];
            int AggiunteSuper = 0;
            int AggiunteCat = 0;
            int AggiunteSub = 0;
            bool Trovato = false;
            int ContaSuper = 0;
            int ContaCat = 0;
            int ContaSub = 0;

            MSXML2.DOMDocument60 Documento = new MSXML2.DOMDocument60();
            // MSXML load returns false on a parse error instead of throwing; documentElement is
            // then null, which the check below reports.
            Documento.load(FileAggiornato);
            Radice = Documento.documentElement;
            if (Radice == null)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2575) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP";
                return false;
            }

            // Super-category texts may carry a prefix ending in ' - SC: ', which is cut off, so 'X
            // - SC: Name' becomes 'Name'. Placeholder values ('<nessuna>', 'nessuna', the
            // localized none text, 'overflow') become empty and are skipped. The none checks run
            // before and after the cut, so a placeholder behind the prefix is also skipped.
            foreach (MSXML2.IXMLDOMNode Nodo in Radice.selectNodes(@"/PweDocumento/PweDatiGenerali/PweDGCapitoliCategorie/PweDGSuperCategorie/DGSuperCategorieItem"))
            {
                Testo = Nodo.selectSingleNode(NomeNodo).text;
                if (Testo.ToLower() == "<nessuna>")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "nessuna")
                {
                    Testo = "";
                }

                if (Testo.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower()) // "<NESSUNA>"
                {
                    Testo = "";
                }

                if (Testo.IndexOf(" - SC: ") > -1)
                {
                    Testo = Testo.Substring(Testo.IndexOf(" - SC: ") + 7);
                }
                if (Testo.ToLower() == "overflow")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "<nessuna>")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "nessuna")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower()) // "<NESSUNA>"
                {
                    Testo = "";
                }

                if (Testo != "")
                {
                    UltimaSuper = UltimaSuper + 1;
                    ElencoSuper[UltimaSuper] = Testo.Trim();
                    ContaSuper = ContaSuper + 1;
                    Trovato = true;
                }
            }

            // Categories and sub-categories go through the same placeholder filter, without the
            // prefix cut.
            foreach (MSXML2.IXMLDOMNode Nodo in Radice.selectNodes(@"/PweDocumento/PweDatiGenerali/PweDGCapitoliCategorie/PweDGCategorie/DGCategorieItem"))
            {
                Testo = Nodo.selectSingleNode(NomeNodo).text;
                if (Testo.ToLower() == "<nessuna>")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "nessuna")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower()) // "<NESSUNA>"
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "overflow")
                {
                    Testo = "";
                }

                if (Testo != "")
                {
                    UltimaCat = UltimaCat + 1;
                    ElencoCat[UltimaCat] = Testo.Trim();
                    ContaCat = ContaCat + 1;
                    Trovato = true;
                }
            }

            foreach (MSXML2.IXMLDOMNode Nodo in Radice.selectNodes(@"/PweDocumento/PweDatiGenerali/PweDGCapitoliCategorie/PweDGSubCategorie/DGSubCategorieItem"))
            {
                Testo = Nodo.selectSingleNode(NomeNodo).text;
                if (Testo.ToLower() == "<nessuna>")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "nessuna")
                {
                    Testo = "";
                }
                if (Testo.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower()) // "<NESSUNA>"
                {
                    Testo = "";
                }
                if (Testo.ToLower() == "overflow")
                {
                    Testo = "";
                }

                if (Testo != "")
                {
                    UltimaSub = UltimaSub + 1;
                    ElencoSub[UltimaSub] = Testo.Trim();

                    ContaSub = ContaSub + 1;
                    Trovato = true;
                }
            }

            // With nothing usable in the document, the category file is left untouched and false
            // is returned.
            if (Trovato == false)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2575) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP";
                return false;
            }

            string FileCat = "";
            // When Workset_LeggiValori returns true the workset's category path is used; otherwise
            // the default file in Prg_Path is used. The other loaders of this class pick their
            // paths in the same way.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("T") == true)
            {
                FileCat = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileCat;
            }
            else
            {
                FileCat = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor.cat";
            }

            bool IsSuper;
            bool IsCat;
            bool IsSub;
            string Descrizione;
            int Posizione;
            string Riga;

            IsSuper = false;
            IsCat = false;
            IsSub = false;

            // When the file does not exist, the merge and delete steps are skipped and only the
            // imported entries are written.
            if (System.IO.File.Exists(FileCat))
            {
                IO.StreamReader Lettore = new IO.StreamReader(FileCat);
                while ((Riga = Lettore.ReadLine()) != null)
                {
                    if (Riga != "")
                    {
                        Riga = Riga.Trim();
                        // Only lines longer than 21 characters are inspected. The item kind comes
                        // from which '<dg...categorieitem id=' prefix the lowered line contains.
                        // '<dgcategorieitem id=' cannot match a super or sub header because the
                        // letters after 'dg' differ.
                        if (Riga.Length > 21)
                        {
                            if (Riga.Trim().ToLower().IndexOf("categorieitem id=") > -1)
                            {
                                IsSuper = false;
                                IsCat = false;
                                IsSub = false;

                                if (Riga.Trim().ToLower().IndexOf("<dgsupercategorieitem id=") > -1)
                                {
                                    IsSuper = true;
                                }

                                if (Riga.Trim().ToLower().IndexOf("<dgcategorieitem id=") > -1)
                                {
                                    IsCat = true;
                                }

                                if (Riga.Trim().ToLower().IndexOf("<dgsubcategorieitem id=") > -1)
                                {
                                    IsSub = true;
                                }

                                // The description is expected on the line right after the header,
                                // and its tags are stripped without regard to case. If the file
                                // ends right after a header, ReadLine returns null and Trim
                                // throws.
                                Descrizione = Lettore.ReadLine().Trim();

                                Posizione = Descrizione.ToUpper().IndexOf("<DESSINTETICA>");
                                if (Posizione > -1)
                                {
                                    Descrizione = Descrizione.Substring(Posizione + "<DESSINTETICA>".Length);
                                }

                                Posizione = Descrizione.ToUpper().IndexOf("</DESSINTETICA>");
                                if (Posizione > -1)
                                {
                                    Descrizione = Descrizione.Substring(0, Posizione);
                                }

                                Descrizione = Descrizione.Trim();

                                if (Descrizione.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower() || Descrizione.ToLower() == "nessuna")
                                {
                                    // "<NESSUNA>"
                                    Descrizione = "";
                                }

                                if (Descrizione != "")
                                {
                                    // An entry already imported lowers ContaSuper by one, so the
                                    // final count reports only new imports; a missing one is
                                    // appended. With imported [A, B] and an old file holding A and
                                    // C, ContaSuper ends at 1 and the list is [A, B, C]. Setting
                                    // Indice to the last index ends the loop after the first hit.
                                    if (IsSuper)
                                    {
                                        Trovato = false;
                                        for (int Indice = 0; Indice <= UltimaSuper; Indice++)
                                        {
                                            if (ElencoSuper[Indice].ToLower() == Descrizione.ToLower())
                                            {
                                                Trovato = true;
                                                Indice = UltimaSuper;
                                                ContaSuper = ContaSuper - 1;
                                            }
                                        }
                                        if (!Trovato)
                                        {
                                            UltimaSuper = UltimaSuper + 1;
                                            ElencoSuper[UltimaSuper] = Descrizione;
                                            AggiunteSuper = AggiunteSuper + 1;
                                        }
                                    }

                                    if (IsCat)
                                    {
                                        Trovato = false;
                                        for (int Indice = 0; Indice <= UltimaCat; Indice++)
                                        {
                                            if (ElencoCat[Indice].ToLower() == Descrizione.ToLower())
                                            {
                                                Trovato = true;
                                                Indice = UltimaCat;
                                                ContaCat = ContaCat - 1;
                                            }
                                        }
                                        if (!Trovato)
                                        {
                                            UltimaCat = UltimaCat + 1;
                                            ElencoCat[UltimaCat] = Descrizione;
                                            AggiunteCat = AggiunteCat + 1;
                                        }
                                    }

                                    if (IsSub)
                                    {
                                        Trovato = false;
                                        for (int Indice = 0; Indice <= UltimaSub; Indice++)
                                        {
                                            if (ElencoSub[Indice].ToLower() == Descrizione.ToLower())
                                            {
                                                Trovato = true;
                                                Indice = UltimaSub;
                                                ContaSub = ContaSub - 1;
                                            }
                                        }

                                        if (!Trovato)
                                        {
                                            UltimaSub = UltimaSub + 1;
                                            ElencoSub[UltimaSub] = Descrizione;
                                            AggiunteSub = AggiunteSub + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                Lettore.Close();
                Lettore.Dispose();
                // The old file is deleted before the new one is written. If the delete fails, the
                // method stops with the file unchanged.
                try
                {
                    IO.File.Delete(FileCat);
                }
                catch
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2576) + " " + FileCat, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // "ZalviRa RP");
                    return false;
                }
            }

            // The category path is resolved as above, and StreamWriter creates the file anew.
            IO.StreamWriter Scrittore = new IO.StreamWriter(FileCat);

            string Tipo = "SuperCategorie";
            Scrittore.WriteLine("<PweDG" + Tipo + ">");
            // ID 1 of each section is reserved for the 'none' entry. Real entries start at 2 with
            // matching Codice numbers, so position Indice gets ID Indice + 2.
            Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "1" + Chr(34) + ">");
            Scrittore.WriteLine("\t\t<DesSintetica>" + (Kernel_Lingua.cl.Str(1155)) + "</DesSintetica>");
            Scrittore.WriteLine("\t\t<DesEstesa>" + (Kernel_Lingua.cl.Str(1155)) + "</DesEstesa>");
            Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
            Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - 1</Codice>");
            Scrittore.WriteLine("\t</DG" + Tipo + "Item>");

            // Trims the array to its filled length so Array.Sort meets no null slots. With an
            // empty list, where Ultima is -1, the length becomes 0 and only the none entry is
            // written.
            System.Array.Resize(ref ElencoSuper, UltimaSuper + 1);
            if (EliminaDoppione == true)
            {
                System.Array.Sort(ElencoSuper);
            };

            for (int Indice = 0; Indice <= UltimaSuper; Indice++)
            {
                Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "" + (Indice + 2).ToString() + "" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<DesSintetica>" + ElencoSuper[Indice].Trim() + "</DesSintetica>");
                Scrittore.WriteLine("\t\t<DesEstesa>" + ElencoSuper[Indice].Trim() + "</DesEstesa>");
                Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - " + (Indice + 2).ToString() + "</Codice>");
                Scrittore.WriteLine("\t</DG" + Tipo + "Item>");
            }
            Scrittore.WriteLine("</PweDG" + Tipo + ">");

            Tipo = "Categorie";
            Scrittore.WriteLine("<PweDG" + Tipo + ">");
            Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "1" + Chr(34) + ">");
            Scrittore.WriteLine("\t\t<DesSintetica>" + (Kernel_Lingua.cl.Str(1155)) + "</DesSintetica>");
            Scrittore.WriteLine("\t\t<DesEstesa>" + (Kernel_Lingua.cl.Str(1155)) + "</DesEstesa>");
            Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
            Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - 1</Codice>");
            Scrittore.WriteLine("\t</DG" + Tipo + "Item>");

            System.Array.Resize(ref ElencoCat, UltimaCat + 1);
            if (EliminaDoppione == true)
            {
                System.Array.Sort(ElencoCat);
            };

            for (int Indice = 0; Indice <= UltimaCat; Indice++)
            {
                Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "" + (Indice + 2).ToString() + "" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<DesSintetica>" + ElencoCat[Indice].Trim() + "</DesSintetica>");
                Scrittore.WriteLine("\t\t<DesEstesa>" + ElencoCat[Indice].Trim() + "</DesEstesa>");
                Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - " + (Indice + 2).ToString() + "</Codice>");
                Scrittore.WriteLine("\t</DG" + Tipo + "Item>");
            }
            Scrittore.WriteLine("</PweDG" + Tipo + ">");

            Tipo = "SubCategorie";
            Scrittore.WriteLine("<PweDG" + Tipo + ">");
            Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "1" + Chr(34) + ">");
            Scrittore.WriteLine("\t\t<DesSintetica>" + (Kernel_Lingua.cl.Str(1155)) + "</DesSintetica>");
            Scrittore.WriteLine("\t\t<DesEstesa>" + (Kernel_Lingua.cl.Str(1155)) + "</DesEstesa>");
            Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
            Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - 1</Codice>");
            Scrittore.WriteLine("\t</DG" + Tipo + "Item>");

            System.Array.Resize(ref ElencoSub, UltimaSub + 1);
            if (EliminaDoppione == true)
            {
                System.Array.Sort(ElencoSub);
            };

            for (int Indice = 0; Indice <= UltimaSub; Indice++)
            {
                Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "" + (Indice + 2).ToString() + "" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<DesSintetica>" + ElencoSub[Indice].Trim() + "</DesSintetica>");
                Scrittore.WriteLine("\t\t<DesEstesa>" + ElencoSub[Indice].Trim() + "</DesEstesa>");
                Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - " + (Indice + 2).ToString() + "</Codice>");
                Scrittore.WriteLine("\t</DG" + Tipo + "Item>");
            }
            Scrittore.WriteLine("</PweDG" + Tipo + ">");

            Scrittore.Close();
            Scrittore.Dispose();

            // Success means at least one section received new entries. Otherwise the file has
            // still been rewritten, false is returned, and the caller does not reload.
            Trovato = false;
            if (ContaSuper > 0)
            {
                Trovato = true;
            }

            if (ContaCat > 0)
            {
                Trovato = true;
            }

            if (ContaSub > 0)
            {
                Trovato = true;
            }

            if (Trovato == true)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2577) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(2578) + " " + Kernel_Lingua.cl.TestoSub_Categorie + " " + Kernel_Lingua.cl.Str(2579) + Constants.vbCrLf + Constants.vbCrLf + "\t" + Kernel_Lingua.cl.Str(2580) + " " + ContaSuper + " " + Kernel_Lingua.cl.TestoSuper_Categorie + "." + Constants.vbCrLf + "\t" + Kernel_Lingua.cl.Str(2580) + " " + ContaCat + " " + Kernel_Lingua.cl.TestoCategorie + "." + Constants.vbCrLf + "\t" + Kernel_Lingua.cl.Str(2580) + " " + ContaSub + " " + Kernel_Lingua.cl.TestoSub_Categorie + "." + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2581), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                return true;
            }
            else
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2582), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // "ZalviRa RP");
                return false;
            }
        }

        /// <summary>
        /// Inside the current section, replaces every DesSintetica and DesEstesa line whose trimmed
        /// text equals the old name, re-indenting the replaced lines. It then swaps the scratch
        /// file in and passes the rename to Aggiorna_RRF.
        /// </summary>
        private void SrciviFile_Modifica(string NomeFile, string VecchioTesto, string NuovoTesto)
        {

            IO.StreamReader Lettore = new IO.StreamReader(NomeFile);
            IO.StreamWriter Scrittore = new IO.StreamWriter(KernelMisurazioni.Form_Elenco_Wbs.FileTmp);
            string Riga = "";
            bool InSezione = false;
            while ((Riga = Lettore.ReadLine()) != null)
            {
                if (Riga != "")
                {
                    if (Riga.Trim() == "<PweDG" + KernelMisurazioni.Form_Elenco_Wbs.VociCompresse + ">")
                    {
                        InSezione = true;
                    }
                    if (Riga.Trim() == "</PweDG" + KernelMisurazioni.Form_Elenco_Wbs.VociCompresse + ">")
                    {
                        InSezione = false;
                    }

                    if (InSezione == true)
                    {
                        // The match is exact and case-sensitive, unlike the duplicate check. A
                        // description differing only in case is left alone, and every matching
                        // entry in the section is renamed, not just the selected row.
                        if (Riga.Trim() == "<DesSintetica>" + VecchioTesto + "</DesSintetica>")
                        {
                            Riga = "\t\t<DesSintetica>" + NuovoTesto + "</DesSintetica>";
                        }
                        if (Riga.Trim() == "<DesEstesa>" + VecchioTesto + "</DesEstesa>")
                        {
                            Riga = "\t\t<DesEstesa>" + NuovoTesto + "</DesEstesa>";
                        }
                    }
                    Scrittore.WriteLine(Riga);
                }
            }
            Lettore.Close();
            Lettore.Dispose();
            Scrittore.Close();
            Scrittore.Dispose();

            IO.File.Delete(NomeFile);
            IO.File.Move(KernelMisurazioni.Form_Elenco_Wbs.FileTmp, NomeFile);

            Aggiorna_RRF(VecchioTesto, NuovoTesto);
        }

        /// <summary>
        /// Passes a rename into the '&lt;Fase&gt;' values inside the '&lt;TblFrm&gt;' section of a
        /// second file: the workset's file, or a path built from RRD fields plus '.dei'. The
        /// pattern depends on the checked radio button. For '&lt;Fase&gt;C$S1$C1$B1&lt;/Fase&gt;',
        /// renaming category C1 to C2 gives '&lt;Fase&gt;C$S1$C2$B1&lt;/Fase&gt;'. The file is
        /// replaced only when something changed; any error shows a generic message.
        /// </summary>
        private void Aggiorna_RRF(string VecchioTesto, string NuovoTesto)
        {
            try
            {
                bool Trovato = false;
                string FileRrf = "";
                if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("U") == true)
                {
                    FileRrf = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileRrf;
                }
                else
                {
                    FileRrf = KernelDichiarazioni.RRD.Revit.FilePath + KernelDichiarazioni.RRD.Revit.FileName + ".dei";
                }

                IO.StreamReader Lettore = new IO.StreamReader(FileRrf);
                IO.StreamWriter Scrittore = IO.File.CreateText(KernelMisurazioni.Form_Elenco_Wbs.FileTmp);

                string Riga = "";
                bool InSezione = false;

                while ((Riga = Lettore.ReadLine()) != null)
                {
                    if (Riga != "")
                    {
                        if (Riga.Trim() == "<TblFrm>")
                        {
                            InSezione = true;
                        }
                        if (Riga.Trim() == "</TblFrm>")
                        {
                            InSezione = false;
                        }

                        if (InSezione == true)
                        {
                            // Super-category names are matched right after '<Fase>' and a
                            // one-letter 'C$' or 'D$' prefix.
                            if (RbSuperCategorie.Checked)
                            {
                                if (Riga.IndexOf("<Fase>C$" + VecchioTesto + "$") > -1)
                                {
                                    Riga = Riga.Replace("<Fase>C$" + VecchioTesto + "$", "<Fase>C$" + NuovoTesto + "$");
                                    Trovato = true;
                                    // Sets the global flag for the kind of name that changed.
                                    KernelDichiarazioni.Dichiarazioni_Globali.CambioSuperCategoria = true;
                                }
                                // A 'D$' prefix is written back as 'C$' together with the new
                                // name, so after the rename both forms read 'C$'.
                                if (Riga.IndexOf("<Fase>D$" + VecchioTesto + "$") > -1)
                                {
                                    Riga = Riga.Replace("<Fase>D$" + VecchioTesto + "$", "<Fase>C$" + NuovoTesto + "$");
                                    Trovato = true;
                                    KernelDichiarazioni.Dichiarazioni_Globali.CambioSuperCategoria = true;
                                }
                            }

                            if (RbCategorie.Checked)
                            {
                                // Category names are matched between two '$' signs, and Replace
                                // changes every such occurrence on the line.
                                if (Riga.IndexOf("$" + VecchioTesto + "$") > -1)
                                {
                                    Riga = Riga.Replace("$" + VecchioTesto + "$", "$" + NuovoTesto + "$");
                                    Trovato = true;
                                    KernelDichiarazioni.Dichiarazioni_Globali.CambioCategoria = true;
                                }
                            }

                            if (RbSubCategorie.Checked)
                            {
                                // Sub-category names are matched between the last '$' and the
                                // closing '</Fase>' tag.
                                if (Riga.IndexOf("$" + VecchioTesto + "</Fase>") > -1)
                                {
                                    Riga = Riga.Replace("$" + VecchioTesto + "</Fase>", "$" + NuovoTesto + "</Fase>");
                                    Trovato = true;
                                    KernelDichiarazioni.Dichiarazioni_Globali.CambioSubCategoria = true;
                                }
                            }
                        }

                        Scrittore.WriteLine(Riga);
                    }
                }
                Lettore.Close();
                Lettore.Dispose();
                Scrittore.Close();
                Scrittore.Dispose();

                // Without any change the scratch copy is deleted and the original file is not
                // rewritten.
                if (Trovato)
                {
                    IO.File.Delete(FileRrf);
                    IO.File.Move(KernelMisurazioni.Form_Elenco_Wbs.FileTmp, FileRrf);
                }
                else
                {
                    IO.File.Delete(KernelMisurazioni.Form_Elenco_Wbs.FileTmp);
                }
            }
            catch
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2583) + " ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = ; // "ZalviRa RP";
            }
        }

        /// <summary>
        /// Resets the active store after a confirmation and a timestamped backup copy. WBS mode
        /// needs a loaded tree and writes a file holding only a root item and an 'unassigned'
        /// child. Category mode writes the three sections with only the none entry each. Both paths
        /// reload the view.
        /// </summary>
        private void BtnAzzera_Click(object sender, EventArgs e)
        {

            StreamWriter Scrittore = null;
            if (RbWBS.Checked)
            {
                if (!VerificaSeNecessitaAzzeramento())
                {
                    return;
                }
            }

            if (RbWBS.Checked)
            {
                if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("V") == true)
                {
                    KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileWbs;
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2584) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelMisurazioni.Form_Elenco_Wbs.FileXml + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2585), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                    {
                        return;
                    }
                }
                else
                {
                    KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelMisurazioni.Form_Elenco_Wbs.Percorso + "ElvoLor.wbs";
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2586) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelMisurazioni.Form_Elenco_Wbs.FileXml + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2585), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                    {
                        return;
                    }
                }

                try
                {
                    if (System.IO.File.Exists(KernelMisurazioni.Form_Elenco_Wbs.FileXml))
                    {
                        // Backup name: the path without its last four characters (the extension),
                        // a localized label, day-month-year, hour-minute-second, a closing ')' and
                        // '.Wbs'. File.Copy with overwrite replaces a backup made in the same
                        // second.
                        string NomeNuovo = " " + Kernel_Lingua.cl.Str(2587) + " " + DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString() + " " + Kernel_Lingua.cl.Str(2588) + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + ")";
                        NomeNuovo = KernelMisurazioni.Form_Elenco_Wbs.FileXml.Substring(0, KernelMisurazioni.Form_Elenco_Wbs.FileXml.Length - 4) + NomeNuovo + ".Wbs";
                        System.IO.File.Copy(KernelMisurazioni.Form_Elenco_Wbs.FileXml, NomeNuovo, true);
                    }
                }
                catch
                {
                    // If the backup fails the user may still continue and reset without it; No,
                    // the default, stops.
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2589), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                    {
                        return;
                    }
                }

                Scrittore = new System.IO.StreamWriter(KernelMisurazioni.Form_Elenco_Wbs.FileXml);

                Scrittore.WriteLine("<PweDGWBS>");
                // The root item, ID 2 titled 'WBS', has an empty CUParent, and the second item's
                // CUParent repeats the root's CU to link it as a child. Both have '<CODICE/>', and
                // LeggiFile_Wbs needs '<CODICE>' after '<TITOLO>', so neither appears as a tree
                // node.
                Scrittore.WriteLine("\t<DGWBSItem ID=" + Chr(34) + "2" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<CU>{00000000-0000-0000-0000-000000000001}</CU>");
                Scrittore.WriteLine("\t\t<CUParent></CUParent>");
                Scrittore.WriteLine("\t\t<TITOLO>WBS</TITOLO>");
                Scrittore.WriteLine("\t\t<CODICE/>");
                Scrittore.WriteLine("\t</DGWBSItem>");

                Scrittore.WriteLine("\t<DGWBSItem ID=" + Chr(34) + "3" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<CU>{00000000-0000-0000-0000-000000000002}</CU>");
                Scrittore.WriteLine("\t\t<CUParent>{00000000-0000-0000-0000-000000000001}</CUParent>");
                Scrittore.WriteLine("\t\t<TITOLO>&lt;" + Kernel_Lingua.cl.Str(1156) + "&gt;</TITOLO>");
                Scrittore.WriteLine("\t\t<CODICE/>");
                Scrittore.WriteLine("\t</DGWBSItem>");

                Scrittore.WriteLine("</PweDGWBS>");
                Scrittore.Close();
                Scrittore.Dispose();

                MessageBox.Show(this, Kernel_Lingua.cl.Str(2590) + " '" + KernelMisurazioni.Form_Elenco_Wbs.FileXml + "' " + Kernel_Lingua.cl.Str(2592), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");

                Caricamento();

                // Caricamento has just enabled expand, collapse and reset through LeggiFile_Wbs,
                // because the file exists. They are disabled again here until a later load enables
                // them.
                BtnEspandiTutto.Enabled = false;
                BtnRestringiTutto.Enabled = false;
                BtnAzzera.Enabled = false;
                SelezionaPrimaVoce();
            }
            else
            {

                if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("Z") == true)
                {
                    KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileCat;
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2593) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(2578) + " " + Kernel_Lingua.cl.TestoSub_Categorie + " " + Kernel_Lingua.cl.Str(2594) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelMisurazioni.Form_Elenco_Wbs.FileXml + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2595) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(2578) + " " + Kernel_Lingua.cl.TestoSub_Categorie + " " + Kernel_Lingua.cl.Str(2596), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                    {
                        return;
                    }
                }
                else
                {
                    KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelMisurazioni.Form_Elenco_Wbs.Percorso + "ElvoLor.cat";
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2597) + " '" + Kernel_Lingua.cl.TestoSuper_Categorie + "', '" + Kernel_Lingua.cl.TestoCategorie + "' " + Kernel_Lingua.cl.Str(2578) + " '" + Kernel_Lingua.cl.TestoSub_Categorie + "' " + Kernel_Lingua.cl.Str(2598) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelMisurazioni.Form_Elenco_Wbs.FileXml + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2599), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                    {
                        return;
                    }
                }

                try
                {
                    if (System.IO.File.Exists(KernelMisurazioni.Form_Elenco_Wbs.FileXml))
                    {
                        string NomeNuovo = " " + Kernel_Lingua.cl.Str(2600) + " " + DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString() + " " + Kernel_Lingua.cl.Str(2588) + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + ")";
                        NomeNuovo = KernelMisurazioni.Form_Elenco_Wbs.FileXml.Substring(0, KernelMisurazioni.Form_Elenco_Wbs.FileXml.Length - 4) + NomeNuovo + ".Cat";
                        System.IO.File.Copy(KernelMisurazioni.Form_Elenco_Wbs.FileXml, NomeNuovo, true);
                    }
                }
                catch
                {
                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2601), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                    {
                        return;
                    }
                }

                Scrittore = new StreamWriter(KernelMisurazioni.Form_Elenco_Wbs.FileXml);

                // Each section gets only the ID 1 none entry. After the reload, Last_ID is '1' and
                // the next added entry gets ID 2.
                Scrittore.WriteLine("<PweDGSuperCategorie>");
                Scrittore.WriteLine("\t<DGSuperCategorieItem ID=" + Chr(34) + "1" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<DesSintetica>" + Kernel_Lingua.cl.Str(1155) + "</DesSintetica>");
                Scrittore.WriteLine("\t\t<DesEstesa>" + Kernel_Lingua.cl.Str(1155) + "</DesEstesa>");
                Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - 1</Codice>");
                Scrittore.WriteLine("\t</DGSuperCategorieItem>");
                Scrittore.WriteLine("</PweDGSuperCategorie>");

                Scrittore.WriteLine("<PweDGCategorie>");
                Scrittore.WriteLine("\t<DGCategorieItem ID=" + Chr(34) + "1" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<DesSintetica>" + Kernel_Lingua.cl.Str(1155) + "</DesSintetica>");
                Scrittore.WriteLine("\t\t<DesEstesa>" + Kernel_Lingua.cl.Str(1155) + "</DesEstesa>");
                Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - 1</Codice>");
                Scrittore.WriteLine("\t</DGCategorieItem>");
                Scrittore.WriteLine("</PweDGCategorie>");

                Scrittore.WriteLine("<PweDGSubCategorie>");
                Scrittore.WriteLine("\t<DGSubCategorieItem ID=" + Chr(34) + "1" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<DesSintetica>" + Kernel_Lingua.cl.Str(1155) + "</DesSintetica>");
                Scrittore.WriteLine("\t\t<DesEstesa>" + Kernel_Lingua.cl.Str(1155) + "</DesEstesa>");
                Scrittore.WriteLine("\t\t<DataInit/><Durata/><CodFase/><Percentuale/>");
                Scrittore.WriteLine("\t\t<Codice>ZalviRa RP - 1</Codice>");
                Scrittore.WriteLine("\t</DGSubCategorieItem>");
                Scrittore.WriteLine("</PweDGSubCategorie>");

                Scrittore.Close();
                Scrittore.Dispose();

                MessageBox.Show(this, Kernel_Lingua.cl.Str(2602) + " '" + KernelMisurazioni.Form_Elenco_Wbs.FileXml + "' " + Kernel_Lingua.cl.Str(2605) + " '" + Kernel_Lingua.cl.TestoSuper_Categorie + "', '" + Kernel_Lingua.cl.TestoCategorie + "' " + Kernel_Lingua.cl.Str(2578) + " '" + Kernel_Lingua.cl.TestoSub_Categorie + "'" + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2606), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = //= // "ZalviRa RP");

                Caricamento();
            }

        }

        /// <summary>
        /// Shows the notice about changed entries only when Avviso is set; closing is never
        /// cancelled here.
        /// </summary>
        private void Form_Elenco_Wbs_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (KernelMisurazioni.Form_Elenco_Wbs.Avviso == true)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2607) + " (" + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(2578) + " " + Kernel_Lingua.cl.TestoSub_Categorie + ") " + Kernel_Lingua.cl.Str(2608), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
            }
        }

        /// <summary>
        /// Import entry point. The scratch Tmp.xpwe is deleted first, so the later existence check
        /// shows that this run produced it. WBS mode offers confirmation and a backup when the
        /// store exists and the tree lists at least two entries, then hands over to
        /// Importa_Struttura_Wbs. Category mode backs up FileXml, asks for an .xpwe or .dcf file,
        /// converts a .dcf through a COM converter or copies an .xpwe, and merges it with
        /// Importa_Categorie.
        /// </summary>
        private void BtnImporta_Click(object sender, EventArgs e)
        {
            bool Backup = false;

            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

            // This local FileTmp hides the static field of the same name and names the .xpwe
            // scratch copy used only by imports.
            string FileTmp = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "Tmp.xpwe";
            try
            {
                if (IO.File.Exists(FileTmp))
                {
                    IO.File.Delete(FileTmp);
                }
            }
            catch
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2609) + ":" + Constants.vbCrLf + FileTmp, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            if (RbWBS.Checked)
            {
                // The workset path is taken when available. Confirmation and backup are offered
                // only if the store exists and VerificaSeNecessitaBackup finds at least two tree
                // entries.
                if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("AA") == true)
                {
                    KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileWbs;
                    if (System.IO.File.Exists(KernelMisurazioni.Form_Elenco_Wbs.FileXml) && VerificaSeNecessitaBackup())
                    {
                        Backup = true;
                        if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2610) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelMisurazioni.Form_Elenco_Wbs.FileXml + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2599), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                        {
                            return;
                        }
                    }
                }
                else
                {
                    KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelMisurazioni.Form_Elenco_Wbs.Percorso + "ElvoLor.wbs";
                    if (System.IO.File.Exists(KernelMisurazioni.Form_Elenco_Wbs.FileXml) && VerificaSeNecessitaBackup())
                    {
                        Backup = true;
                        if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2611) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelMisurazioni.Form_Elenco_Wbs.FileXml + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2585), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                        {
                            return;
                        }
                    }
                }

                if (Backup)
                {
                    try
                    {
                        if (System.IO.File.Exists(KernelMisurazioni.Form_Elenco_Wbs.FileXml))
                        {
                            string NomeNuovo = " " + Kernel_Lingua.cl.Str(2587) + " " + DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString() + " " + Kernel_Lingua.cl.Str(2588) + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + ")";
                            NomeNuovo = KernelMisurazioni.Form_Elenco_Wbs.FileXml.Substring(0, KernelMisurazioni.Form_Elenco_Wbs.FileXml.Length - 4) + NomeNuovo + ".Wbs";
                            System.IO.File.Copy(KernelMisurazioni.Form_Elenco_Wbs.FileXml, NomeNuovo, true);
                        }
                    }
                    catch
                    {
                        if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2601), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                        {
                            return;
                        }
                    }
                }

                Importa_Struttura_Wbs(Backup, KernelMisurazioni.Form_Elenco_Wbs.FileXml, FileTmp);
                return;
            }

            // Category mode backs up the current FileXml without asking, under a name ending in
            // '.Cat'. FileXml here is whatever the last Caricamento set.
            try
            {
                if (System.IO.File.Exists(KernelMisurazioni.Form_Elenco_Wbs.FileXml))
                {
                    string NomeNuovo = " " + Kernel_Lingua.cl.Str(2600) + " " + DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString() + " " + Kernel_Lingua.cl.Str(2588) + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + ")";
                    NomeNuovo = KernelMisurazioni.Form_Elenco_Wbs.FileXml.Substring(0, KernelMisurazioni.Form_Elenco_Wbs.FileXml.Length - 4) + NomeNuovo + ".Cat";
                    System.IO.File.Copy(KernelMisurazioni.Form_Elenco_Wbs.FileXml, NomeNuovo, true);
                }
            }
            catch
            {
                if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2601), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP" )
                {
                    return;
                }
            }

            // The picker starts at the last chosen file. Its filter is the designer's DCF/XPWE one
            // unless Importa_Struttura_Wbs has replaced it earlier on this dialog.
            OpenFile.InitialDirectory = File_WBS_Selez;
            OpenFile.FileName = File_WBS_Selez;
            OpenFile.Title = Kernel_Lingua.cl.Str(2612); // "Selezione dei files \"PriMus Xpwe (*.XPWE) o Dcf (*.DCF)\"";
            if (OpenFile.ShowDialog(this) != DialogResult.OK)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2613) + " Office " + Kernel_Lingua.cl.Str(2614), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            File_WBS_Selez = OpenFile.FileName;

            if (!System.IO.File.Exists(File_WBS_Selez))
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2615), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            string Tipo = "";

            // The type comes from the last five or four characters, upper-cased: '.XPWE' or
            // '.DCF'. Any other extension is refused.
            if (File_WBS_Selez.Substring(File_WBS_Selez.Length - 5).ToUpper() == ".XPWE")
            {
                Tipo = "Xpwe";
            }
            if (File_WBS_Selez.Substring(File_WBS_Selez.Length - 4).ToUpper() == ".DCF")
            {
                Tipo = "Dcf";
            }
            if (Tipo == "")
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2616) + " Office " + Kernel_Lingua.cl.Str(2617), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            if (Tipo == "Dcf")
            {
                System.Windows.Forms.Application.DoEvents();
                // The converter is created by COM class ID and authorised before use. DoEvents
                // lets pending window messages run between the COM calls.
                MOD.PriMusOLEConverter objConverter = (MOD.PriMusOLEConverter)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("6FD5DF62-40F1-405F-BF87-CAAB812ABD9C")));
                System.Windows.Forms.Application.DoEvents();

                string MyKey = "CONVERTER_KEY_PLACEHOLDER";
                objConverter.OleSonoAutorizzatoAllUso("CONVERTER_APP_ID_PLACEHOLDER", MyKey);

                System.Windows.Forms.Application.DoEvents();

                try
                {
                    // Options reach the converter as an XML fragment with both attributes set to
                    // False. The document is converted into FileTmp and then closed.
                    string Opzioni = "<PARAMS XPWEPubblico=" + Chr(34) + "False" + Chr(34) + " ShowProgress=" + Chr(34) + "False" + Chr(34) + " />";
                    objConverter.OleConvertiDocumento(File_WBS_Selez, FileTmp, Opzioni);
                    System.Windows.Forms.Application.DoEvents();
                    objConverter.OleChiudiDocumento(File_WBS_Selez, false, false);
                    System.Windows.Forms.Application.DoEvents();
                    objConverter = null;
                }
                catch
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2618) + " Office " + Kernel_Lingua.cl.Str(2619) + " ElvoLor!" + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2620) + " 'Office' " + Kernel_Lingua.cl.Str(2621), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    return;
                }
            }

            if (Tipo == "Xpwe")
            {
                System.IO.File.Copy(File_WBS_Selez, FileTmp, true);
            }

            if (!System.IO.File.Exists(FileTmp))
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2622), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            // TopMost is off during the merge and back on afterwards. A successful merge reloads
            // the grid.
            TopMost = false;
            if (Importa_Categorie(FileTmp))
            {
                Caricamento();
            }
            TopMost = true;
        }

        /// <summary>
        /// Central refresh. Sets up the controls for the checked mode; WBS mode hands over to
        /// Caricamento_Wbs. Category mode checks RbSuperCategorie when nothing is checked, sets the
        /// shared labels, tags, FileXml and FileTmp for the chosen list, updates captions, and
        /// fills the grid with LeggiFile. The tags must be set before LeggiFile and before any add,
        /// edit or delete, since all of them read these fields.
        /// </summary>
        private void Caricamento()
        {

            // The program path is re-read from RRD.SetPrgPath on every call, and Percorso follows
            // it.
            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
            KernelMisurazioni.Form_Elenco_Wbs.Percorso = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path;

            if (RbWBS.Checked)
            {
                BtnAggiungi.Visible = false;
                BtnCancella.Visible = false;
                BtnModifica.Visible = false;
                BtnRestringiTutto.Visible = true;
                BtnEspandiTutto.Visible = true;
                BtnSeleziona.Visible = true;
                Lista.Visible = false;
                ListaTreeView.Visible = true;
                BtnAzzera.Text = Kernel_Lingua.cl.Str(2623); // "&Azzera file WBS";
                BtnImporta.Text = Kernel_Lingua.cl.Str(2624); // "&Importa file WBS";
                toolTip1.SetToolTip(BtnAzzera, Kernel_Lingua.cl.Str(2625)); // "Azzera l'intero archivio della struttura \"WBS\"");
                toolTip1.SetToolTip(BtnImporta, Kernel_Lingua.cl.Str(2627)); // "Importazione della struttura \"WBS\" da un file \"DCF\"");
                BtnImporta.BackColor = System.Drawing.Color.AntiqueWhite;
                BtnAzzera.BackColor = System.Drawing.Color.AntiqueWhite;
                BtnChiudi.BackColor = System.Drawing.Color.AntiqueWhite;
                Caricamento_Wbs();
                return;
            }
            else
            {
                BtnRestringiTutto.Visible = false;
                BtnEspandiTutto.Visible = false;
                BtnSeleziona.Visible = false;
                BtnAggiungi.Visible = true;
                BtnCancella.Visible = true;
                BtnModifica.Visible = true;
                ListaTreeView.Visible = false;
                Lista.Visible = true;
                BtnAzzera.Text = Kernel_Lingua.cl.Str(2628); // "&Azzera";
                BtnImporta.Text = Kernel_Lingua.cl.Str(2629); // "&Importa";
                toolTip1.SetToolTip(BtnAzzera, Kernel_Lingua.cl.Str(2630) + " " + Kernel_Lingua.cl.Str(1153) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie + " "); // "Azzera l'intero archivio delle " + Kernel_Lingua.cl.Str(1153) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie + "");
                toolTip1.SetToolTip(BtnImporta, Kernel_Lingua.cl.Str(2633) + " " + Kernel_Lingua.cl.Str(1153) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(2578) + " " + Kernel_Lingua.cl.TestoSub_Categorie + " " + Kernel_Lingua.cl.Str(2632)); // "Importazione delle " + Kernel_Lingua.cl.Str(1153) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " e " + Kernel_Lingua.cl.TestoSub_Categorie + " da file \"Matrice Dati\" \"Xpwe\" o \"Dcf\"");
                BtnImporta.BackColor = System.Drawing.SystemColors.Control;
                BtnAzzera.BackColor = System.Drawing.SystemColors.Control;
                BtnChiudi.BackColor = System.Drawing.SystemColors.Control;
            }

            Lista.Rows.Clear();

            // Checking the default button raises RbSuperCategorie_CheckedChanged, which enters
            // Caricamento again and completes a full load. This outer call then continues and
            // loads again with the same settings.
            if (RbSuperCategorie.Checked == false && RbCategorie.Checked == false && RbSubCategorie.Checked == false)
            {
                RbSuperCategorie.Checked = true;
            }

            if (RbSuperCategorie.Checked)
            {
                KernelMisurazioni.Form_Elenco_Wbs.Voce = Kernel_Lingua.cl.TestoSuper_Categoria; // "SuperCategoria";
                KernelMisurazioni.Form_Elenco_Wbs.Voci = Kernel_Lingua.cl.TestoSuper_Categorie; // "SuperCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.VociCompresse = "SuperCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce = "PweDGSuperCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.Tag_Item = "DGSuperCategorieItem";
            }

            if (RbCategorie.Checked)
            {
                KernelMisurazioni.Form_Elenco_Wbs.Voce = Kernel_Lingua.cl.TestoCategoria; // "Categoria";
                KernelMisurazioni.Form_Elenco_Wbs.Voci = Kernel_Lingua.cl.TestoCategorie; // "Categorie";
                KernelMisurazioni.Form_Elenco_Wbs.VociCompresse = "Categorie";
                KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce = "PweDGCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.Tag_Item = "DGCategorieItem";
            }

            if (RbSubCategorie.Checked)
            {
                KernelMisurazioni.Form_Elenco_Wbs.Voce = Kernel_Lingua.cl.TestoSub_Categoria; // "SubCategoria";
                KernelMisurazioni.Form_Elenco_Wbs.Voci = Kernel_Lingua.cl.TestoSub_Categorie; // "SubCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.VociCompresse = "SubCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce = "PweDGSubCategorie";
                KernelMisurazioni.Form_Elenco_Wbs.Tag_Item = "DGSubCategorieItem";
            }

            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("BB") == true)
            {
                KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileCat;
            }
            else
            {
                KernelMisurazioni.Form_Elenco_Wbs.FileXml = KernelMisurazioni.Form_Elenco_Wbs.Percorso + "ElvoLor.cat";
            }

            TxtFileAttivo.Text = KernelMisurazioni.Form_Elenco_Wbs.FileXml;

            // Set only here; the rewriters rely on it, and they run only after a Caricamento call.
            KernelMisurazioni.Form_Elenco_Wbs.FileTmp = KernelMisurazioni.Form_Elenco_Wbs.Percorso + "ElvoLor.Tmp";
            Text = Kernel_Lingua.cl.Str(2550) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voci + "\" " + Kernel_Lingua.cl.Str(2634); // "Elenco delle categorie disponibili
            toolTip1.SetToolTip(BtnAggiungi, Kernel_Lingua.cl.Str(2635) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voce + "\" " + Kernel_Lingua.cl.Str(2636)); // "Aggiunge una nuova " + Kernel_Lingua.cl.Str(1153) + " all'elenco della "
            toolTip1.SetToolTip(BtnModifica, Kernel_Lingua.cl.Str(2637) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voce + "\" " + Kernel_Lingua.cl.Str(2638)); // "Modifica la "+ Kernel_Lingua.cl.TestoSuper_Categoria +" selezionata";
            toolTip1.SetToolTip(BtnCancella, Kernel_Lingua.cl.Str(2639) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voce + "\" " + Kernel_Lingua.cl.Str(2638)); // "Cancella la "+ Kernel_Lingua.cl.TestoSuper_Categoria +" selezionata";
            toolTip1.SetToolTip(Lista, Kernel_Lingua.cl.Str(2640) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voci + "\" " + Kernel_Lingua.cl.Str(2634)); // "Selezionare la "+ Kernel_Lingua.cl.TestoSuper_Categoria + " desiderata dalla "+ Kernel_Lingua.cl.TestoSuper_Categorie;
            Lista.Columns[1].ToolTipText = Kernel_Lingua.cl.Str(2640) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voci + "\" " + Kernel_Lingua.cl.Str(2634); // "Selezionare la "+ Kernel_Lingua.cl.TestoSuper_Categoria + " desiderata dalle "+ Kernel_Lingua.cl.TestoSuper_Categorie;
            Lista.Columns[1].Name = Kernel_Lingua.cl.Str(2640) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voci + "\" " + Kernel_Lingua.cl.Str(2634); // "Selezionare la "+ Kernel_Lingua.cl.TestoSuper_Categoria + " desiderata dalle "+ Kernel_Lingua.cl.TestoSuper_Categorie;
            Lista.Columns[1].HeaderText = Kernel_Lingua.cl.Str(2640) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voci + "\" " + Kernel_Lingua.cl.Str(2634); // "Selezionare la "+ Kernel_Lingua.cl.TestoSuper_Categoria + " desiderata dalle "+ Kernel_Lingua.cl.TestoSuper_Categorie;
            Lista.Columns[0].ToolTipText = Kernel_Lingua.cl.Str(2641) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voci + "\" " + Kernel_Lingua.cl.Str(2642); // "Riferiment interno "+ Kernel_Lingua.cl.TestoSuper_Categorie;
            Lista.Columns[0].Name = Kernel_Lingua.cl.Str(2643) + " \"" + KernelMisurazioni.Form_Elenco_Wbs.Voce + "\" " + Kernel_Lingua.cl.Str(2644); // "Identificativo dell'"+ Kernel_Lingua.cl.TestoSuper_Categoria + " desiderata";
            Lista.Columns[0].HeaderText = "Id";

            // Called with the store path before reading. LeggiFile then opens the file directly,
            // and StreamReader throws if the file is missing.
            KernelDichiarazioni.RRD.VerificaPresenzaFileCat(KernelMisurazioni.Form_Elenco_Wbs.FileXml);

            LeggiFile(KernelMisurazioni.Form_Elenco_Wbs.FileXml, KernelMisurazioni.Form_Elenco_Wbs.Tag_Voce, KernelMisurazioni.Form_Elenco_Wbs.Tag_Item, true, "");
        }

        /// <summary>
        /// Lets the user pick an .xpwe, .dcf or .wbs file and turns it into the active WBS store
        /// NomeFile. A .dcf is converted and an .xpwe copied to FileTmp, after which Importa_WBS
        /// extracts the WBS items and rewrites the store. A .wbs is copied over the store as it is,
        /// unless it is the store itself. Success reloads the tree and highlights its first entry.
        /// </summary>
        private void Importa_Struttura_Wbs(bool Backup, string NomeFile, string FileTmp)
        {
            OpenFile.InitialDirectory = File_WBS_Selez;
            OpenFile.FileName = File_WBS_Selez;
            OpenFile.Title = Kernel_Lingua.cl.Str(2649); // "Selezione dei files \"PriMus Xpwe (*.XPWE), Dcf (*.DCF) o Mxdb1 (*.MXDB)\"";
            OpenFile.Filter = Kernel_Lingua.cl.Str(2650); // "File \"Xpwe\" o \"Dcf\" o \"Mxdb 1FDB\" o \"Wbs\"(*.XPWE;*.DCF;*.MXDB;*.WBS)|*.XPWE;*.DCF;*.MXDB;*.WBS";
            if (OpenFile.ShowDialog(this) != DialogResult.OK)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2651), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            File_WBS_Selez = OpenFile.FileName;

            if (!System.IO.File.Exists(File_WBS_Selez))
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2652), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = //= // "ZalviRa RP");
                return;
            }

            string Tipo = "";

            if (File_WBS_Selez.Substring(File_WBS_Selez.Length - 5).ToUpper() == ".XPWE")
            {
                Tipo = "Xpwe";
            }
            if (File_WBS_Selez.Substring(File_WBS_Selez.Length - 4).ToUpper() == ".DCF")
            {
                Tipo = "Dcf";
            }
            // '.DCF' and '.WBS' both test the last four characters, so at most one of them
            // matches.
            if (File_WBS_Selez.Substring(File_WBS_Selez.Length - 4).ToUpper() == ".WBS")
            {
                Tipo = "Wbs";
            }
            if (Tipo == "")
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2653) + " Office " + Kernel_Lingua.cl.Str(2654), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            // During conversion the tree shows a single entry, and Refresh paints it before the
            // blocking calls.
            ListaTreeView.Nodes.Clear();
            ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2655)); // "Non Assegnata
            ListaTreeView.Refresh();
            Refresh();

            if (Tipo == "Dcf")
            {
                System.Windows.Forms.Application.DoEvents();
                MOD.PriMusOLEConverter objConverter = (MOD.PriMusOLEConverter)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("6FD5DF62-40F1-405F-BF87-CAAB812ABD9C")));
                System.Windows.Forms.Application.DoEvents();

                string MyKey = "CONVERTER_KEY_PLACEHOLDER";
                objConverter.OleSonoAutorizzatoAllUso("CONVERTER_APP_ID_PLACEHOLDER", MyKey);

                System.Windows.Forms.Application.DoEvents();

                try
                {
                    string Opzioni = "<PARAMS XPWEPubblico=" + Chr(34) + "False" + Chr(34) + " ShowProgress=" + Chr(34) + "False" + Chr(34) + " />";
                    objConverter.OleConvertiDocumento(File_WBS_Selez, FileTmp, Opzioni);
                    System.Windows.Forms.Application.DoEvents();
                    objConverter.OleChiudiDocumento(File_WBS_Selez, false, false);
                    System.Windows.Forms.Application.DoEvents();
                    objConverter = null;
                    System.Windows.Forms.Application.DoEvents();
                }
                catch
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2618) + " Office " + Kernel_Lingua.cl.Str(2619) + " ElvoLor!" + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2620) + " 'Office' " + Kernel_Lingua.cl.Str(2621), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    return;
                }
            }

            if (Tipo == "Xpwe")
            {
                System.IO.File.Copy(File_WBS_Selez, FileTmp, true);
            }

            if (Tipo == "Wbs")
            {
                // Importing the active store onto itself is refused, since the store is deleted
                // before the copy below.
                if (NomeFile == File_WBS_Selez)
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2656), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    return;
                }
                System.IO.File.Copy(File_WBS_Selez, FileTmp, true);
            }
            if (Tipo == "Mxdb")
            {
                FileTmp = FileTmp.Replace(".xpwe", ".mxdb");
                try
                {
                    System.IO.File.Copy(File_WBS_Selez, FileTmp, true);
                }
                catch
                {
                    MessageBox.Show(this, "Non è stato possibile gestire il file temporaneo:\n\n" + FileTmp + "\n\nChiudere tutte le applicazioni e riprovare.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    return;
                }
            }

            if (!System.IO.File.Exists(FileTmp))
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2657), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                return;
            }

            TopMost = false;
            if (Tipo == "Mxdb")
            {
                if (Importa_MXDB_in_Wbs(FileTmp))
                {
                    Caricamento_Wbs();
                    SelezionaPrimaVoce();
                }
                return;
            }

            if (Tipo == "Wbs")
            {
                try
                {
                    // The store is deleted, the temp copy of the chosen file is copied into place,
                    // and the temp copy is removed. If the delete fails, the store is left as it
                    // was and the tree reloaded.
                    System.IO.File.Delete(NomeFile);
                }
                catch
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2576) + " " + NomeFile, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    Caricamento_Wbs();
                    return;
                }
                System.IO.File.Copy(FileTmp, NomeFile, true);
                System.IO.File.Delete(FileTmp);
                Caricamento_Wbs();
                SelezionaPrimaVoce();
            }
            else
            {
                if (Importa_WBS(FileTmp, Backup))
                {
                    Caricamento_Wbs();
                    SelezionaPrimaVoce();
                }

            }
            TopMost = true;
        }

        /// <summary>
        /// Resolves the .wbs path with the same workset-or-default rule as the other loaders. The
        /// path goes into a local that hides the static FileXml, which stays unchanged. The method
        /// then builds the tree and shows the path.
        /// </summary>
        private void Caricamento_Wbs()
        {

            string FileXml = "";

            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("CC") == true)
            {
                FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileWbs;
            }
            else
            {
                FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor.wbs";
            }

            Text = Kernel_Lingua.cl.Str(2658); // "Struttura del codice \"WBS\" nel file \"DCF\" configurato";
            LeggiFile_Wbs(FileXml);
            TxtFileAttivo.Text = FileXml;
        }

        /// <summary>
        /// Extracts each DGWBSItem under /PweDocumento/PweDatiGenerali/PweDGWBS and rewrites the
        /// .wbs store with one six-line item per element, IDs starting at 2. Items with an empty CU
        /// are skipped. In titles, '&lt;' and '&gt;' become entities and '$' becomes a space, and
        /// the titles changed for '$' are counted and reported. Returns false after reloading the
        /// tree when nothing is found or the store cannot be deleted.
        /// </summary>
        private bool Importa_WBS(string FileAggiornato, bool Backup)
        {
            IXMLDOMElement Radice;
            string TagCU = "CU";
            string TagCUParent = "CUParent";
            string TagTitolo = "TITOLO";
            string TagCodice = "CODICE";
            int ContaDollari = 0;
            string Valore = "";
            string Tipo = "WBS";
            // The four arrays hold up to 999999 entries each and are filled in step, so index
            // Ultimo names one item across all of them.
            int MaxVoci = 999999;
            int Ultimo = -1;
            string[] CodiciCU = new string[MaxVoci];
            string[] CodiciParent = new string[MaxVoci];
            string[] Titoli = new string[MaxVoci];
            string[] Codici = new string[MaxVoci];
            bool Trovato = false;
            int Conta = 0;

            MSXML2.DOMDocument60 Documento = new MSXML2.DOMDocument60();
            Documento.load(FileAggiornato);
            Radice = Documento.documentElement;
            if (Radice == null)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2659), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP";
                Caricamento_Wbs();
                return false;
            }

            foreach (IXMLDOMNode Nodo in Radice.selectNodes(@"/PweDocumento/PweDatiGenerali/PweDGWBS/DGWBSItem"))
            {
                // Reading .text after selectSingleNode needs each item to have CU, CUParent,
                // TITOLO and CODICE children; a missing child makes the access throw.
                Valore = Nodo.selectSingleNode(TagCU).text;
                if (Valore != "")
                {
                    Ultimo = Ultimo + 1;
                    CodiciCU[Ultimo] = Valore.Trim();

                    Valore = Nodo.selectSingleNode(TagCUParent).text;
                    CodiciParent[Ultimo] = Valore.Trim();

                    Valore = Nodo.selectSingleNode(TagTitolo).text;
                    // Escaping keeps titles from adding tags to the line-parsed store, so 'A<B' is
                    // written 'A&lt;B'. LeggiFile_Wbs shows titles as stored, so the escaped form
                    // appears in the tree.
                    Valore = Valore.Replace("<", "&lt;");
                    Valore = Valore.Replace(">", "&gt;");
                    // 'A$B' becomes 'A B'. The counter grows once per title, not once per '$'.
                    if (Valore.IndexOf("$") > -1)
                    {
                        ContaDollari = ContaDollari + 1;
                        Valore = Valore.Replace("$", " ");
                    }
                    Titoli[Ultimo] = Valore.Trim();

                    Valore = Nodo.selectSingleNode(TagCodice).text;
                    Codici[Ultimo] = Valore.Trim();
                    Conta = Conta + 1;
                    Trovato = true;
                }
            }

            if (ContaDollari > 0)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2660) + " " + ContaDollari.ToString() + " " + Kernel_Lingua.cl.Str(2661) + " '$' " + Kernel_Lingua.cl.Str(2662), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
            }

            if (Trovato == false)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2663), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
                Caricamento_Wbs();
                return false;
            }

            string FileWbs = "";
            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("DD") == true)
            {
                FileWbs = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileWbs;
            }
            else
            {
                FileWbs = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor.wbs";
            }

            try
            {
                System.IO.File.Delete(FileWbs);
            }
            catch
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2646) + ":" + Constants.vbCrLf + Constants.vbCrLf + "\t" + FileWbs, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                Caricamento_Wbs();
                return false;
            }

            StreamWriter Scrittore = new StreamWriter(FileWbs);

            System.Array.Resize(ref CodiciCU, Ultimo + 1);
            System.Array.Resize(ref CodiciParent, Ultimo + 1);
            System.Array.Resize(ref Titoli, Ultimo + 1);
            System.Array.Resize(ref Codici, Ultimo + 1);

            Scrittore.WriteLine("<PweDG" + Tipo + ">");
            for (int Indice = 0; Indice <= Ultimo; Indice++)
            {
                Scrittore.WriteLine("\t<DG" + Tipo + "Item ID=" + Chr(34) + "" + (Indice + 2).ToString() + "" + Chr(34) + ">");
                Scrittore.WriteLine("\t\t<CU>" + CodiciCU[Indice].Trim() + "</CU>");
                Scrittore.WriteLine("\t\t<CUParent>" + CodiciParent[Indice].Trim() + "</CUParent>");
                // Empty values are written as self-closing elements. LeggiFile_Wbs skips an item
                // whose title or code line lacks the open tag, so such items never appear in the
                // tree.
                if (Titoli[Indice].Trim() != "")
                {
                    Scrittore.WriteLine("\t\t<TITOLO>" + Titoli[Indice].Trim() + "</TITOLO>");
                }
                else
                {
                    Scrittore.WriteLine("\t\t<TITOLO/>");
                }
                if (Codici[Indice].Trim() != "")
                {
                    Scrittore.WriteLine("\t\t<CODICE>" + Codici[Indice].Trim() + "</CODICE>");
                }
                else
                {
                    Scrittore.WriteLine("\t\t<CODICE/>");
                }
                Scrittore.WriteLine("\t</DG" + Tipo + "Item>");
            }
            Scrittore.WriteLine("</PweDG" + Tipo + ">");
            Scrittore.Close();
            Scrittore.Dispose();

            // Two items are subtracted from the reported count: 12 items found are reported as 10.
            // Exactly two items give 0, which is reported as no data and returns false, though the
            // store has already been rewritten.
            Conta = Conta - 2;

            if (Conta == 0)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2663), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
                Caricamento_Wbs();
                return false;
            }

            // Backup changes only the wording of the final message, which names the static
            // FileXml.
            if (Backup)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2590) + " '" + KernelMisurazioni.Form_Elenco_Wbs.FileXml + "' " + Kernel_Lingua.cl.Str(2664) + " " + Conta.ToString() + " " + Kernel_Lingua.cl.Str(2665), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
            }
            else
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2666) + " " + Conta.ToString() + " " + Kernel_Lingua.cl.Str(2665) + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2667), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
            }

            return true;
        }

        private void BtnRestringiTutto_Click(object sender, EventArgs e)
        {
            ListaTreeView.CollapseAll();
        }

        private void BtnEspandiTutto_Click(object sender, EventArgs e)
        {
            ListaTreeView.ExpandAll();
        }

        /// <summary>
        /// Confirms the highlighted WBS entry. When the product needs authorisation, a failed
        /// licence check or a licence without the Pro flag closes the dialog with Cancel. Otherwise
        /// the node text goes into the global Wbs_Selezionata, and the dialog closes with OK unless
        /// the entry is refused below.
        /// </summary>
        private void BtnSeleziona_Click(object sender, EventArgs e)
        {
            bool AutoLicenza = true;

            if (BIM.IO_BIM.Prodotto_Da_Autorizzare == true)
            {
                if (!Form_Licenze.VerificaLicenza(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path))
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2019), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AutoLicenza = false;
                }

                else if (!KernelDichiarazioni.Dichiarazioni_Globali.ZalviRa_RP_Pro)
                {
                    string msg = Kernel_Lingua.cl.Str(2814);

                    MessageBox.Show(this, msg, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AutoLicenza = false;
                }
            }

            if (!AutoLicenza)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                Dispose();
                return;
            }

            try
            {
                // With no selected node, SelectedNode is null and this access throws. The catch
                // then shows a message and clears the stored choice.
                KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata = ListaTreeView.SelectedNode.Text.Trim();
                if (KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata == "")
                {
                    return;
                }

                // The 'unassigned' entry is accepted as it is. Any other entry must start with a
                // digit from 1 to 9, so text lines and codes starting with 0 or a letter are
                // refused and the stored choice cleared.
                if (KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata.ToLower() != Kernel_Lingua.cl.Str(1156).ToLower()) // "Non Assegnata"
                {
                    string indice = KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata.Substring(0, 1);
                    bool stop = false;

                    if (indice == "1")
                    {
                        stop = true;
                    }

                    if (indice == "2")
                    {
                        stop = true;
                    }

                    if (indice == "3")
                    {
                        stop = true;
                    }

                    if (indice == "4")
                    {
                        stop = true;
                    }

                    if (indice == "5")
                    {
                        stop = true;
                    }

                    if (indice == "6")
                    {
                        stop = true;
                    }

                    if (indice == "7")
                    {
                        stop = true;
                    }

                    if (indice == "8")
                    {
                        stop = true;
                    }

                    if (indice == "9")
                    {
                        stop = true;
                    }

                    if (!stop)
                    {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(2668) + " '" + Kernel_Lingua.cl.Str(1156) + "'.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                        KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata = "";
                        return;
                    }

                    // An entry with children asks first, with No as the default. No clears the
                    // choice and keeps the dialog open.
                    if (ListaTreeView.SelectedNode.Nodes.Count > 0)
                    {
                        if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2669) + " " + ListaTreeView.SelectedNode.Nodes.Count.ToString() + " " + Kernel_Lingua.cl.Str(2670), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) // "ZalviRa RP"
                        {
                            KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata = "";
                            return;
                        }
                    }
                }

                // Close raises FormClosing, where the change notice may show, before the form is
                // disposed.
                DialogResult = DialogResult.OK;
                Close();
                Dispose();
            }
            catch
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2671) + " '" + Kernel_Lingua.cl.Str(1156) + "'.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata = "";
            }
        }

        /// <summary>
        /// Builds the WBS tree by scanning the store as text. Each '&lt;TITOLO&gt;' line must be
        /// followed directly by a '&lt;CODICE&gt;' line. The code's dot-separated parts give the
        /// depth, and each node is attached relative to the previous node, pred. The node whose
        /// 'code - title' text equals the global Wbs_Selezionata is selected and drawn red and
        /// bold. A missing file disables the tree buttons and highlights the existing first entry
        /// instead.
        /// </summary>
        private void LeggiFile_Wbs(string NomeFile)
        {
            TreeNode node;
            float size;
            System.Drawing.Font drawFont; 

            // For a missing file, Nodes[0] must already exist from Load or the import placeholder,
            // otherwise the index throws.
            if (!System.IO.File.Exists(NomeFile))
            {
                BtnEspandiTutto.Enabled = false;
                BtnRestringiTutto.Enabled = false;
                BtnAzzera.Enabled = false;
                ListaTreeView.Scrollable = true;
                ListaTreeView.Focus();
                node = ListaTreeView.Nodes[0];
                node.Expand();
                ListaTreeView.SelectedNode = node;
                node.EnsureVisible();
                node.ForeColor = Color.Red;
                size = 8;
                drawFont = new System.Drawing.Font("Sans Serif", size, System.Drawing.FontStyle.Bold);
                node.NodeFont = drawFont;
                return;
            }
            else
            {
                BtnEspandiTutto.Enabled = true;
                BtnRestringiTutto.Enabled = true;
                BtnAzzera.Enabled = true;
            }

            IO.StreamReader Lettore = new IO.StreamReader(NomeFile);

            string Riga = "";
            string ponte = "";
            string Titolo = "";
            string VoceCompleta = "";
            int Posizione = 0;
            int PosPunto = 0;
            string CodiceNormalizzato = "";
            string Residuo = "";
            string Parte = "";
            int Livello = 0;
            bool ElencaFraTrovati = false;

            ListaTreeView.Visible = true;
            ListaTreeView.Refresh();
            ListaTreeView.Nodes.Clear();
            // pred starts at the 'unassigned' entry at Level 0, so the first code has a node to be
            // placed against.
            TreeNode pred = ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(1156)); // "Non Assegnata");
            TreeNode sel = null;

            try
            {
                while ((Riga = Lettore.ReadLine()) != null)
                {
                    if (Riga != "")
                    {
                        Riga = Riga.Trim();
                        Posizione = Riga.IndexOf("<TITOLO>");
                        if (Posizione > -1)
                        {
                            Riga = Riga.Substring(Posizione + 8);
                            Posizione = Riga.LastIndexOf("</TITOLO>");
                            Titolo = Riga.Substring(0, Posizione);

                            // The line after the title is read without a null check. If it is not
                            // '<CODICE>...', for example '<CODICE/>', the item is skipped.
                            Riga = Lettore.ReadLine();
                            Posizione = Riga.IndexOf("<CODICE>");
                            if (Posizione > -1)
                            {
                                Riga = Riga.Substring(Posizione + 8);
                                Posizione = Riga.LastIndexOf("</CODICE>");
                                ponte = Riga.Substring(0, Posizione);
                                ponte = ponte.Trim();

                                //  ' Stabilisce il livello del WBS da visualizzare
                                PosPunto = 0;
                                // Pads each part of the code to four characters and counts the
                                // parts. '1.12.3' gives '0001'+'0012'+'0003', of length 12, so
                                // Livello is 3. A part longer than four characters keeps only its
                                // last four, which changes the text but not the count.
                                CodiceNormalizzato = "";
                                Residuo = ponte;
                                while (Microsoft.VisualBasic.Strings.Len(Residuo) > 0)
                                {
                                    if (Residuo.IndexOf(".") > -1)
                                    {
                                        PosPunto = Residuo.IndexOf(".");
                                        Parte = Residuo.Substring(0, PosPunto);
                                        Residuo = Residuo.Substring(PosPunto + 1);
                                    }
                                    else
                                    {
                                        Parte = Residuo;
                                        Residuo = "";
                                    }

                                    Parte = "0000" + Parte;
                                    Parte = Parte.Substring(Parte.Length - 4, 4);

                                    if (CodiceNormalizzato == "")
                                    {
                                        CodiceNormalizzato = Parte;
                                    }
                                    else
                                    {
                                        CodiceNormalizzato = CodiceNormalizzato + Parte;
                                    }
                                }

                                // Livello is the one-based number of code parts, while
                                // TreeNode.Level is zero-based, so a node with Livello n sits at
                                // Level n - 1.
                                Livello = CodiceNormalizzato.Length / 4;
                                PosPunto = Microsoft.VisualBasic.Strings.Len(CodiceNormalizzato);

                                // Node text is 'code - title', the same form that is compared with
                                // Wbs_Selezionata and returned by BtnSeleziona.
                                VoceCompleta = ponte + " - " + Titolo;

                                ElencaFraTrovati = false;
                                if (Microsoft.VisualBasic.Strings.Len(KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata.Trim()) > 0)
                                {
                                    if (KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata.Trim() == VoceCompleta.Trim())
                                    {
                                        ElencaFraTrovati = true;
                                    }
                                }

                                // Placement relative to pred. A one-part code goes to the top
                                // level. pred.Level == Livello - 2 means pred is the parent, so
                                // the node becomes its child. Livello - 1 means pred is a sibling,
                                // so the code climbs one parent and adds there; each further level
                                // of difference climbs one more parent, up to ten. For codes 1,
                                // 1.2, 1.3 and 2: '1' goes on top, '1.2' under '1', '1.3' climbs
                                // from '1.2' to '1' and adds, and '2' goes on top.
                                if (Livello == 1)
                                {
                                    pred = ListaTreeView.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello - 2)
                                {
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello - 1)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 1)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 2)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 3)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 4)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 5)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 6)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 7)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 8)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 9)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else if (pred.Level == Livello + 10)
                                {
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Parent;
                                    pred = pred.Nodes.Add(VoceCompleta);
                                }
                                else
                                {
                                    // Any other difference, such as a code two levels deeper than
                                    // pred, adds the node beside pred under pred's parent. When
                                    // pred is a top-level node its Parent is null, and the
                                    // exception ends the scan through the catch.
                                    pred = pred.Parent.Nodes.Add(VoceCompleta);
                                }

                                if (ElencaFraTrovati)
                                {
                                    sel = pred;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any parse or placement error stops the scan, keeps the nodes built so far and
                // shows a generic message. The reader is closed after the catch.
                MessageBox.Show(this, Kernel_Lingua.cl.Str(2672) + ":" + Constants.vbCrLf + Constants.vbCrLf + "-" + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2673), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
            }

            Lettore.Close();
            Lettore.Dispose();
            // When the stored choice is the 'unassigned' text, the first entry is highlighted
            // instead of a code.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata == Kernel_Lingua.cl.Str(1156))
            {
                SelezionaPrimaVoce();
            }

            if (sel != null)
            {
                ListaTreeView.Scrollable = true;
                ListaTreeView.Focus();
                sel.Expand();
                ListaTreeView.SelectedNode = sel;
                sel.EnsureVisible();

                // If selecting the node did not take effect, a message names the stored choice and
                // the node keeps its normal look.
                if (sel.IsSelected == false)
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2672) + ":" + Constants.vbCrLf + Constants.vbCrLf + KernelDichiarazioni.Dichiarazioni_Globali.Wbs_Selezionata + Constants.vbCrLf + Constants.vbCrLf + Kernel_Lingua.cl.Str(2673), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
                    return;
                }

                sel.ForeColor = Color.Red;
                float sv = (float)7.2;
                System.Drawing.Font drawFont2 = new System.Drawing.Font("Sans Serif", sv, System.Drawing.FontStyle.Bold);
                sel.NodeFont = drawFont2;
            }
        }

        private void ListaTreeView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the tree acts like the select button.
            BtnSeleziona_Click(null, null);
        }

        /// <summary>
        /// Shows the file in use and the default file in the program folder for the active mode,
        /// without changing anything.
        /// </summary>
        private void BtnFileAttivo_Click(object sender, EventArgs e)
        {
            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
            Percorso = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path;

            string Messaggio = Kernel_Lingua.cl.Str(2674) + " ";
            if (RbWBS.Checked)
            {
                Messaggio = Messaggio + Kernel_Lingua.cl.Str(2675) + ":";
            }
            else
            {
                Messaggio = Messaggio + Kernel_Lingua.cl.Str(2677) + ":";
            }
            Messaggio = Messaggio + Constants.vbCrLf + Constants.vbCrLf + "  " + TxtFileAttivo.Text + Constants.vbCrLf + Constants.vbCrLf;

            Messaggio = Messaggio + Kernel_Lingua.cl.Str(2678) + ":" + Constants.vbCrLf + Constants.vbCrLf + "  ";
            if (RbWBS.Checked)
            {
                Messaggio = Messaggio + Percorso + "ElvoLor.wbs";
            }
            else
            {
                Messaggio = Messaggio + Percorso + "ElvoLor.cat";
            }

            MessageBox.Show(this, Messaggio, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
        }

        /// <summary>
        /// Returns true when the tree lists at least two top-level entries. The import offers
        /// confirmation and a backup only in that case.
        /// </summary>
        private bool VerificaSeNecessitaBackup()
        {
            bool Esci = false;
            if (!Esci)
            {
                if (ListaTreeView.Nodes.Count >= 2)
                {
                    Esci = true;
                }
            }

            return Esci;
        }

        /// <summary>
        /// Same test for the reset: with fewer than two top-level entries a message is shown and
        /// false returned, so the reset stops.
        /// </summary>
        private bool VerificaSeNecessitaAzzeramento()
        {
            bool Esci = false;
            if (!Esci)
            {
                if (ListaTreeView.Nodes.Count < 2)
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2679), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); // cl.Str(100) = // "ZalviRa RP");
                }
                else
                {
                    Esci = true;
                }
            }
            return Esci;
        }

        /// <summary>
        /// Selects, expands and highlights Nodes[0] in bold red. On an empty tree the index throws
        /// inside the try and the call does nothing.
        /// </summary>
        private void SelezionaPrimaVoce()
        {
            try
            {
                ListaTreeView.Scrollable = true;
                ListaTreeView.Focus();
                TreeNode node = ListaTreeView.Nodes[0];
                node.Expand();
                ListaTreeView.SelectedNode = node;
                node.EnsureVisible();
                node.ForeColor = Color.Red;
                float size = 8;
                System.Drawing.Font drawFont = new System.Drawing.Font("Sans Serif", size, System.Drawing.FontStyle.Bold);
                node.NodeFont = drawFont;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the licence check without using its result, hides the import button and moves the
        /// reset button into its place. It then fills the tree with placeholder entries, adding
        /// notice lines when the Pro flag is off, calls Caricamento and highlights the first entry.
        /// Colours come from a global background setting, and the dialog closes when GestisciIcona
        /// returns false.
        /// </summary>
        private void Form_Elenco_Wbs_Load(object sender, EventArgs e)
        {

            Form_Licenze.VerificaLicenza(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path);

            ListaTreeView.Nodes.Clear();

            BtnImporta.Visible = false;
            // The reset button takes the position of the hidden import button.
            BtnAzzera.Location = BtnImporta.Location;

            //  ' Verifica se e' una licenza senza l'apertura del codice WBS Multilivello
            if (KernelDichiarazioni.Dichiarazioni_Globali.ZalviRa_RP_Pro == false)
            {
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(1156)); // "Non Assegnata");
                string Percorso = Kernel_Lingua.cl.Str(2680) + " '" + Kernel_Lingua.cl.Str(1156) + "' " + Kernel_Lingua.cl.Str(2682);
                ListaTreeView.Nodes.Add(Percorso);
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2683)); // "NOTA: La generazione di computi contenenti strutture WBS multilivello è una");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2684)); // "funzione specifica del modulo '(Pro)' prodotto attualmente non abilitato in");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2685)); // "questa postazione, per informazioni contattare il produttore inviando una e-mail");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2686)); // "a '"+ Kernel_Lingua.cl.Str(119) + "', visitando il sito '"+ Kernel_Lingua.cl.Str(191) + "' oppure telefonando");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2687)); // "al produttore, per attivarlo vi sarà inviato un nuovo codice di autorizzazione.");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2688)); // "Si potrà proseguire utilizzando questa funzionalità WBS Multilivello simulandone");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2689)); // "l'impiego per comprenderne il funzionamento ma il computo generato con questa");
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(2690)); // "versione non includerà alcun codice WBS ma solo la struttura WBS importata!");
            }
            else
            {
                ListaTreeView.Nodes.Add(Kernel_Lingua.cl.Str(1156)); // "Non Assegnata");
                string Percorso = Kernel_Lingua.cl.Str(2680) + " '" + Kernel_Lingua.cl.Str(1156) + "' " + Kernel_Lingua.cl.Str(2682);
                ListaTreeView.Nodes.Add(Percorso);
            }

            ListaTreeView.Refresh();
            Visible = true;
            Refresh();

            Caricamento();
            // Nodes[0] is the first entry left after Caricamento: the 'unassigned' text added
            // either by Load or by LeggiFile_Wbs.
            TreeNode node = ListaTreeView.Nodes[0];
            node.Expand();
            ListaTreeView.SelectedNode = node;
            node.EnsureVisible();
            node.ForeColor = Color.Red;

            ListaTreeView.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            RbWBS.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            BtnRestringiTutto.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            BtnEspandiTutto.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            BtnSeleziona.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            BtnAzzera.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            BtnImporta.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;
            BtnChiudi.BackColor = KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo;

            if (KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, true) == false)
            {
                Close();
            }
        }

        /// <summary>
        /// Runs an external program with a fixed switch, the input path and the output path
        /// Tmp.wbs, and waits for it to exit. It then copies Tmp.wbs over the active store and
        /// rebuilds the tree. Returns true only when that copy and reload succeed.
        /// </summary>
        private bool Importa_MXDB_in_Wbs(string FileTmp)
        {
            ListaTreeView.Nodes.Clear();
            bool EsitoPositivo = false;
            string ProgramWBSMulti = "";
            string FileTmp2 = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "Tmp.wbs";

            // A leftover Tmp.wbs is removed first, so its presence afterwards comes from this run;
            // a failed delete is ignored.
            if (IO.File.Exists(FileTmp2))
            {
                try
                {
                    IO.File.Delete(FileTmp2);
                }
                catch
                {
                }
            }

            if (System.IO.File.Exists(FileTmp))
            {
                // The program must exist before it is started; otherwise a message is shown and
                // false returned.
                if (!System.IO.File.Exists(ProgramWBSMulti))
                {
                    MessageBox.Show("Il modulo di interfacciamento " + ProgramWBSMulti + " non è stato rilevato!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    return false;
                }
                System.Diagnostics.ProcessStartInfo procStartInfo = new ProcessStartInfo();
                procStartInfo.UseShellExecute = true;
                procStartInfo.WorkingDirectory = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path;
                procStartInfo.FileName = Chr(34) + ProgramWBSMulti + Chr(34);
                procStartInfo.Arguments = "/Revit " + Chr(34) + FileTmp + Chr(34) + " " + Chr(34) + FileTmp2 + Chr(34);
                procStartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                // With UseShellExecute, Process.Start can return null when no new process starts.
                // WaitForExit then blocks the UI thread until the program ends.
                System.Diagnostics.Process procExecuting = System.Diagnostics.Process.Start(procStartInfo);
                System.Windows.Forms.Application.DoEvents();
                if (procExecuting == null)
                {
                    MessageBox.Show("Il modulo di interfacciamento " + ProgramWBSMulti + " non è stato avviato!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                    return false;
                }
                procExecuting.WaitForExit();
            }

            if (IO.File.Exists(FileTmp2))
            {
                try
                {
                    string FileXml = "";
                    if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("EE") == true)
                    {
                        FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileWbs;
                    }
                    else
                    {
                        FileXml = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor.wbs";
                    }

                    System.Windows.Forms.Application.DoEvents();

                    try
                    {
                        // The store is deleted first because File.Copy without overwrite refuses
                        // an existing target. The scratch output is removed after the copy.
                        System.IO.File.Delete(FileXml);
                        System.Windows.Forms.Application.DoEvents();
                        System.IO.File.Copy(FileTmp2, FileXml);
                        System.Windows.Forms.Application.DoEvents();
                        System.IO.File.Delete(FileTmp2);
                        Text = Kernel_Lingua.cl.Str(2658); // "Struttura del codice \"WBS\" nel file \"DCF\" configurato";
                        LeggiFile_Wbs(FileXml);
                        TxtFileAttivo.Text = FileXml;
                        EsitoPositivo = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("L'importazione non è stata eseguita!\n\nErrore: " + ex.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); // cl.Str(100) = // "ZalviRa RP");
                        return false;
                    }
                }
                catch
                {
                }
            }

            return EsitoPositivo;
        }

        /// <summary>
        /// Disposes the designer's components container together with the form.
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
        /// Designer layout. AcceptButton and CancelButton both point to BtnChiudi, whose
        /// DialogResult is Cancel, so Enter and Esc each close the dialog with Cancel. The tree
        /// starts hidden with ten preset entries that Load replaces. The WBS-only buttons start
        /// hidden, edit and delete start disabled, and the form starts TopMost. The grid and the
        /// tree share one location and are swapped by Caricamento.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Non Assegnata");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Selezionare \'Non Assegnata\' oppure importare una struttura WBS da un file DCF");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("NOTA: La generazione di computi contenenti strutture WBS multilivello è una");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("funzione specifica del modulo \'(Pro)\' prodotto attualmente non abilitato in");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("questa postazione, per informazioni contattare il produttore inviando una e-mail");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("a \'\', visitando il sito \'\' oppure telefonando");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("al produttore, per attivarlo vi sarà inviato un nuovo codice di autorizzazione.");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Si potrà proseguire utilizzando questa funzionalità WBS Multilivello simulandone");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("l\'impiego per comprenderne il funzionamento ma il computo generato con questa");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("versione non includerà alcun codice WBS ma solo la struttura WBS importata!");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Elenco_Wbs));
            this.Lista = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colonna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnChiudi = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.BtnCancella = new System.Windows.Forms.Button();
            this.RbCategorie = new System.Windows.Forms.RadioButton();
            this.RbSubCategorie = new System.Windows.Forms.RadioButton();
            this.RbSuperCategorie = new System.Windows.Forms.RadioButton();
            this.BtnAggiungi = new System.Windows.Forms.Button();
            this.BtnModifica = new System.Windows.Forms.Button();
            this.BtnImporta = new System.Windows.Forms.Button();
            this.BtnAzzera = new System.Windows.Forms.Button();
            this.RbWBS = new System.Windows.Forms.RadioButton();
            this.ListaTreeView = new System.Windows.Forms.TreeView();
            this.BtnEspandiTutto = new System.Windows.Forms.Button();
            this.BtnRestringiTutto = new System.Windows.Forms.Button();
            this.BtnSeleziona = new System.Windows.Forms.Button();
            this.BtnFileAttivo = new System.Windows.Forms.Button();
            this.LblScelta = new System.Windows.Forms.Label();
            this.OpenFile = new System.Windows.Forms.OpenFileDialog();
            this.lblFileAttivo = new System.Windows.Forms.Label();
            this.TxtFileAttivo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Lista)).BeginInit();
            this.SuspendLayout();
            // 
            // Lista
            // 
            this.Lista.AllowUserToAddRows = false;
            this.Lista.AllowUserToDeleteRows = false;
            this.Lista.AllowUserToResizeRows = false;
            this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Lista.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.Colonna});
            this.Lista.Location = new System.Drawing.Point(9, 63);
            this.Lista.Margin = new System.Windows.Forms.Padding(2);
            this.Lista.MultiSelect = false;
            this.Lista.Name = "Lista";
            this.Lista.ReadOnly = true;
            this.Lista.RowHeadersVisible = false;
            this.Lista.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Lista.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Lista.Size = new System.Drawing.Size(509, 189);
            this.Lista.TabIndex = 4;
            this.toolTip1.SetToolTip(this.Lista, "Selezionare la voce desiderata");
            // 
            // Id
            // 
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Id.Width = 40;
            // 
            // Colonna
            // 
            this.Colonna.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Colonna.HeaderText = "Voce";
            this.Colonna.Name = "Colonna";
            this.Colonna.ReadOnly = true;
            this.Colonna.Width = 2500;
            // 
            // BtnChiudi
            // 
            this.BtnChiudi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnChiudi.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnChiudi.Location = new System.Drawing.Point(10, 264);
            this.BtnChiudi.Margin = new System.Windows.Forms.Padding(2);
            this.BtnChiudi.Name = "BtnChiudi";
            this.BtnChiudi.Size = new System.Drawing.Size(52, 23);
            this.BtnChiudi.TabIndex = 8;
            this.BtnChiudi.Text = "Esci";
            this.toolTip1.SetToolTip(this.BtnChiudi, "Chiude la finestra di dialogo");
            this.BtnChiudi.UseVisualStyleBackColor = true;
            this.BtnChiudi.Click += new System.EventHandler(this.BtnChiudi_Click);
            // 
            // BtnCancella
            // 
            this.BtnCancella.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnCancella.Enabled = false;
            this.BtnCancella.Location = new System.Drawing.Point(212, 264);
            this.BtnCancella.Margin = new System.Windows.Forms.Padding(2);
            this.BtnCancella.Name = "BtnCancella";
            this.BtnCancella.Size = new System.Drawing.Size(80, 23);
            this.BtnCancella.TabIndex = 2;
            this.BtnCancella.Text = "Cancella";
            this.toolTip1.SetToolTip(this.BtnCancella, "Cancella la voce selezionata");
            this.BtnCancella.UseVisualStyleBackColor = true;
            this.BtnCancella.Click += new System.EventHandler(this.BtnCancella_Click);
            // 
            // RbCategorie
            // 
            this.RbCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RbCategorie.AutoSize = true;
            this.RbCategorie.Location = new System.Drawing.Point(341, 34);
            this.RbCategorie.Margin = new System.Windows.Forms.Padding(2);
            this.RbCategorie.Name = "RbCategorie";
            this.RbCategorie.Size = new System.Drawing.Size(70, 17);
            this.RbCategorie.TabIndex = 6;
            this.RbCategorie.TabStop = true;
            this.RbCategorie.Text = "Categorie";
            this.toolTip1.SetToolTip(this.RbCategorie, "Consente e attiva la gestione delle \"Categorie\"");
            this.RbCategorie.UseVisualStyleBackColor = true;
            this.RbCategorie.CheckedChanged += new System.EventHandler(this.RbCategorie_CheckedChanged);
            // 
            // RbSubCategorie
            // 
            this.RbSubCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RbSubCategorie.AutoSize = true;
            this.RbSubCategorie.Location = new System.Drawing.Point(429, 34);
            this.RbSubCategorie.Margin = new System.Windows.Forms.Padding(2);
            this.RbSubCategorie.Name = "RbSubCategorie";
            this.RbSubCategorie.Size = new System.Drawing.Size(89, 17);
            this.RbSubCategorie.TabIndex = 7;
            this.RbSubCategorie.TabStop = true;
            this.RbSubCategorie.Text = "SubCategorie";
            this.toolTip1.SetToolTip(this.RbSubCategorie, "Consente e attiva la gestione delle \"SubCategorie\"");
            this.RbSubCategorie.UseVisualStyleBackColor = true;
            this.RbSubCategorie.CheckedChanged += new System.EventHandler(this.RbSubCategorie_CheckedChanged);
            // 
            // RbSuperCategorie
            // 
            this.RbSuperCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RbSuperCategorie.AutoSize = true;
            this.RbSuperCategorie.Location = new System.Drawing.Point(205, 34);
            this.RbSuperCategorie.Margin = new System.Windows.Forms.Padding(2);
            this.RbSuperCategorie.Name = "RbSuperCategorie";
            this.RbSuperCategorie.Size = new System.Drawing.Size(98, 17);
            this.RbSuperCategorie.TabIndex = 5;
            this.RbSuperCategorie.TabStop = true;
            this.RbSuperCategorie.Text = "SuperCategorie";
            this.toolTip1.SetToolTip(this.RbSuperCategorie, "Consente e attiva la gestione delle \"SuperCategorie\"");
            this.RbSuperCategorie.UseVisualStyleBackColor = true;
            this.RbSuperCategorie.CheckedChanged += new System.EventHandler(this.RbSuperCategorie_CheckedChanged);
            // 
            // BtnAggiungi
            // 
            this.BtnAggiungi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnAggiungi.Location = new System.Drawing.Point(69, 264);
            this.BtnAggiungi.Margin = new System.Windows.Forms.Padding(2);
            this.BtnAggiungi.Name = "BtnAggiungi";
            this.BtnAggiungi.Size = new System.Drawing.Size(70, 23);
            this.BtnAggiungi.TabIndex = 0;
            this.BtnAggiungi.Text = "Aggiungi";
            this.toolTip1.SetToolTip(this.BtnAggiungi, "Aggiunge una nuova voce all\'elenco");
            this.BtnAggiungi.UseVisualStyleBackColor = true;
            this.BtnAggiungi.Click += new System.EventHandler(this.BtnAggiungi_Click);
            // 
            // BtnModifica
            // 
            this.BtnModifica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnModifica.Enabled = false;
            this.BtnModifica.Location = new System.Drawing.Point(143, 264);
            this.BtnModifica.Margin = new System.Windows.Forms.Padding(2);
            this.BtnModifica.Name = "BtnModifica";
            this.BtnModifica.Size = new System.Drawing.Size(64, 23);
            this.BtnModifica.TabIndex = 1;
            this.BtnModifica.Text = "Modifica";
            this.toolTip1.SetToolTip(this.BtnModifica, "Modifica la voce selezionata");
            this.BtnModifica.UseVisualStyleBackColor = true;
            this.BtnModifica.Click += new System.EventHandler(this.BtnModifica_Click);
            // 
            // BtnImporta
            // 
            this.BtnImporta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnImporta.Location = new System.Drawing.Point(432, 264);
            this.BtnImporta.Margin = new System.Windows.Forms.Padding(2);
            this.BtnImporta.Name = "BtnImporta";
            this.BtnImporta.Size = new System.Drawing.Size(87, 23);
            this.BtnImporta.TabIndex = 4;
            this.BtnImporta.Text = "Importa";
            this.toolTip1.SetToolTip(this.BtnImporta, "Importa voci presenti i file DCF esistenti");
            this.BtnImporta.UseVisualStyleBackColor = true;
            this.BtnImporta.Click += new System.EventHandler(this.BtnImporta_Click);
            // 
            // BtnAzzera
            // 
            this.BtnAzzera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAzzera.Location = new System.Drawing.Point(346, 264);
            this.BtnAzzera.Margin = new System.Windows.Forms.Padding(2);
            this.BtnAzzera.Name = "BtnAzzera";
            this.BtnAzzera.Size = new System.Drawing.Size(82, 23);
            this.BtnAzzera.TabIndex = 3;
            this.BtnAzzera.Text = "Azzera";
            this.toolTip1.SetToolTip(this.BtnAzzera, "Azzera l\'intero archivio delle SuperCategorie, Categorie e SubCategorie");
            this.BtnAzzera.UseVisualStyleBackColor = true;
            this.BtnAzzera.Click += new System.EventHandler(this.BtnAzzera_Click);
            // 
            // RbWBS
            // 
            this.RbWBS.AutoSize = true;
            this.RbWBS.BackColor = System.Drawing.Color.AntiqueWhite;
            this.RbWBS.Location = new System.Drawing.Point(135, 34);
            this.RbWBS.Margin = new System.Windows.Forms.Padding(2);
            this.RbWBS.Name = "RbWBS";
            this.RbWBS.Size = new System.Drawing.Size(50, 17);
            this.RbWBS.TabIndex = 9;
            this.RbWBS.TabStop = true;
            this.RbWBS.Text = "WBS";
            this.toolTip1.SetToolTip(this.RbWBS, " Consente e attiva la gestione della struttura \"WBS\" ");
            this.RbWBS.UseVisualStyleBackColor = false;
            this.RbWBS.CheckedChanged += new System.EventHandler(this.RbWBS_CheckedChanged);
            // 
            // ListaTreeView
            // 
            this.ListaTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListaTreeView.BackColor = System.Drawing.Color.AntiqueWhite;
            this.ListaTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListaTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListaTreeView.FullRowSelect = true;
            this.ListaTreeView.HideSelection = false;
            this.ListaTreeView.Location = new System.Drawing.Point(9, 63);
            this.ListaTreeView.Margin = new System.Windows.Forms.Padding(2);
            this.ListaTreeView.Name = "ListaTreeView";
            treeNode1.Name = "";
            treeNode1.Text = "Non Assegnata";
            treeNode2.Name = "";
            treeNode2.Text = "Selezionare \'Non Assegnata\' oppure importare una struttura WBS da un file DCF";
            treeNode3.Name = "";
            treeNode3.Text = "NOTA: La generazione di computi contenenti strutture WBS multilivello è una";
            treeNode4.Name = "";
            treeNode4.Text = "funzione specifica del modulo \'(Pro)\' prodotto attualmente non abilitato in";
            treeNode5.Name = "";
            treeNode5.Text = "questa postazione, per informazioni contattare il produttore inviando una e-mail";
            treeNode6.Name = "";
            treeNode6.Text = "a \'\', visitando il sito \'\' oppure telefonando";
            treeNode7.Name = "";
            treeNode7.Text = "al produttore, per attivarlo vi sarà inviato un nuovo codice di autorizzazione.";
            treeNode8.Name = "";
            treeNode8.Text = "Si potrà proseguire utilizzando questa funzionalità WBS Multilivello simulandone";
            treeNode9.Name = "";
            treeNode9.Text = "l\'impiego per comprenderne il funzionamento ma il computo generato con questa";
            treeNode10.Name = "";
            treeNode10.Text = "versione non includerà alcun codice WBS ma solo la struttura WBS importata!";
            this.ListaTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10});
            this.ListaTreeView.PathSeparator = ".";
            this.ListaTreeView.Size = new System.Drawing.Size(510, 190);
            this.ListaTreeView.TabIndex = 10;
            this.toolTip1.SetToolTip(this.ListaTreeView, "Selezionare il codice WBS da assegnare alla misurazione");
            this.ListaTreeView.Visible = false;
            this.ListaTreeView.DoubleClick += new System.EventHandler(this.ListaTreeView_DoubleClick);
            // 
            // BtnEspandiTutto
            // 
            this.BtnEspandiTutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnEspandiTutto.BackColor = System.Drawing.Color.AntiqueWhite;
            this.BtnEspandiTutto.Location = new System.Drawing.Point(143, 263);
            this.BtnEspandiTutto.Margin = new System.Windows.Forms.Padding(2);
            this.BtnEspandiTutto.Name = "BtnEspandiTutto";
            this.BtnEspandiTutto.Size = new System.Drawing.Size(64, 23);
            this.BtnEspandiTutto.TabIndex = 11;
            this.BtnEspandiTutto.Text = "Espandi";
            this.toolTip1.SetToolTip(this.BtnEspandiTutto, "Espande tutte le voci dell\'elenco WBS");
            this.BtnEspandiTutto.UseVisualStyleBackColor = false;
            this.BtnEspandiTutto.Visible = false;
            this.BtnEspandiTutto.Click += new System.EventHandler(this.BtnEspandiTutto_Click);
            // 
            // BtnRestringiTutto
            // 
            this.BtnRestringiTutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnRestringiTutto.BackColor = System.Drawing.Color.AntiqueWhite;
            this.BtnRestringiTutto.Location = new System.Drawing.Point(69, 263);
            this.BtnRestringiTutto.Margin = new System.Windows.Forms.Padding(2);
            this.BtnRestringiTutto.Name = "BtnRestringiTutto";
            this.BtnRestringiTutto.Size = new System.Drawing.Size(69, 23);
            this.BtnRestringiTutto.TabIndex = 12;
            this.BtnRestringiTutto.Text = "Restringi";
            this.toolTip1.SetToolTip(this.BtnRestringiTutto, "Restringe tutte le voci dell\'elenco WBS");
            this.BtnRestringiTutto.UseVisualStyleBackColor = false;
            this.BtnRestringiTutto.Visible = false;
            this.BtnRestringiTutto.Click += new System.EventHandler(this.BtnRestringiTutto_Click);
            // 
            // BtnSeleziona
            // 
            this.BtnSeleziona.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnSeleziona.BackColor = System.Drawing.Color.AntiqueWhite;
            this.BtnSeleziona.Location = new System.Drawing.Point(212, 263);
            this.BtnSeleziona.Margin = new System.Windows.Forms.Padding(2);
            this.BtnSeleziona.Name = "BtnSeleziona";
            this.BtnSeleziona.Size = new System.Drawing.Size(80, 23);
            this.BtnSeleziona.TabIndex = 13;
            this.BtnSeleziona.Text = "Seleziona";
            this.toolTip1.SetToolTip(this.BtnSeleziona, "Seleziona il codice WBS evidenziato e chiude il dialogo ");
            this.BtnSeleziona.UseVisualStyleBackColor = false;
            this.BtnSeleziona.Visible = false;
            this.BtnSeleziona.Click += new System.EventHandler(this.BtnSeleziona_Click);
            // 
            // BtnFileAttivo
            // 
            this.BtnFileAttivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnFileAttivo.Location = new System.Drawing.Point(485, 10);
            this.BtnFileAttivo.Margin = new System.Windows.Forms.Padding(2);
            this.BtnFileAttivo.Name = "BtnFileAttivo";
            this.BtnFileAttivo.Size = new System.Drawing.Size(31, 18);
            this.BtnFileAttivo.TabIndex = 16;
            this.BtnFileAttivo.Text = "· · ·";
            this.toolTip1.SetToolTip(this.BtnFileAttivo, "Gestione del file attualmente attivo");
            this.BtnFileAttivo.UseVisualStyleBackColor = true;
            this.BtnFileAttivo.Click += new System.EventHandler(this.BtnFileAttivo_Click);
            // 
            // LblScelta
            // 
            this.LblScelta.AutoSize = true;
            this.LblScelta.Location = new System.Drawing.Point(11, 36);
            this.LblScelta.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblScelta.Name = "LblScelta";
            this.LblScelta.Size = new System.Drawing.Size(102, 13);
            this.LblScelta.TabIndex = 7;
            this.LblScelta.Text = "Tipologia da gestire:";
            // 
            // OpenFile
            // 
            this.OpenFile.AddExtension = false;
            this.OpenFile.DefaultExt = "DCF";
            this.OpenFile.FileName = "OpenFile";
            this.OpenFile.Filter = "File PriMus DCF|*.DCF|File PriMus XPWE|*.XPWE";
            this.OpenFile.SupportMultiDottedExtensions = true;
            // 
            // lblFileAttivo
            // 
            this.lblFileAttivo.AutoSize = true;
            this.lblFileAttivo.Location = new System.Drawing.Point(11, 12);
            this.lblFileAttivo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFileAttivo.Name = "lblFileAttivo";
            this.lblFileAttivo.Size = new System.Drawing.Size(82, 13);
            this.lblFileAttivo.TabIndex = 14;
            this.lblFileAttivo.Text = "File configurato:";
            // 
            // TxtFileAttivo
            // 
            this.TxtFileAttivo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtFileAttivo.Location = new System.Drawing.Point(133, 9);
            this.TxtFileAttivo.Margin = new System.Windows.Forms.Padding(2);
            this.TxtFileAttivo.Name = "TxtFileAttivo";
            this.TxtFileAttivo.ReadOnly = true;
            this.TxtFileAttivo.Size = new System.Drawing.Size(384, 20);
            this.TxtFileAttivo.TabIndex = 15;
            // 
            // Form_Elenco_Wbs
            // 
            this.AcceptButton = this.BtnChiudi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnChiudi;
            this.ClientSize = new System.Drawing.Size(529, 301);
            this.Controls.Add(this.BtnFileAttivo);
            this.Controls.Add(this.TxtFileAttivo);
            this.Controls.Add(this.lblFileAttivo);
            this.Controls.Add(this.BtnSeleziona);
            this.Controls.Add(this.BtnRestringiTutto);
            this.Controls.Add(this.BtnEspandiTutto);
            this.Controls.Add(this.ListaTreeView);
            this.Controls.Add(this.RbWBS);
            this.Controls.Add(this.BtnAzzera);
            this.Controls.Add(this.BtnImporta);
            this.Controls.Add(this.RbSuperCategorie);
            this.Controls.Add(this.LblScelta);
            this.Controls.Add(this.RbSubCategorie);
            this.Controls.Add(this.RbCategorie);
            this.Controls.Add(this.BtnCancella);
            this.Controls.Add(this.BtnModifica);
            this.Controls.Add(this.BtnAggiungi);
            this.Controls.Add(this.BtnChiudi);
            this.Controls.Add(this.Lista);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(545, 340);
            this.Name = "Form_Elenco_Wbs";
            this.Text = "Elenco categorie disponibili";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Elenco_Wbs_FormClosing);
            this.Load += new System.EventHandler(this.Form_Elenco_Wbs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Lista)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
