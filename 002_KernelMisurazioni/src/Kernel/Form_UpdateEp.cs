/*
 * Compares the price-list items of a project file (extension dei) with an external spreadsheet
 * list and rewrites the chosen differences into that file. Form_UpdateEp_Load fills the texts and
 * reads the active Revit document. Btn_Scansiona_Click validates the inputs and calls
 * Popola_Griglia, which gathers project items from the file's TblEP block or, through
 * Gestione_Selezione_Revit, from the model; it then loads the list through
 * Update_EP.Program.Listino and its Tmp.Xml output and adds one grid row per differing item.
 * Btn_Aggiorna_Click rewrites the fields whose new cell carries Colore_Fondo in ticked rows, after
 * a timestamped backup. Visiting any of the first four tabs clears the grid, so an update always
 * uses the latest scan.
 */
using MSXML2;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Kernel
{
    public partial class Form_UpdateEp : Form
    {
        /// <summary>
        /// Path of the project file as it stood when the form loaded. Gestione_Selezione_File_rrf
        /// compares the text box with it, ignoring case, to decide whether the user switched to
        /// another file. Being static, it outlives the form instance, but Form_UpdateEp_Load
        /// overwrites it on every opening.
        /// </summary>
        static public string File_rrf_Originale = "";
        /// <summary>
        /// True when the project file in Txt_File_Rrf differs from File_rrf_Originale. It is
        /// recomputed from scratch by each call to Gestione_Selezione_File_rrf and drives which
        /// entity options that method leaves enabled.
        /// </summary>
        static public bool File_Rrf_Personalizzato = false;

        /// <summary>
        /// Holds the UIDoc, App and Doc references that Leggi_Parametri_E_Valori_Revit fills in.
        /// The selection reads in Load, Gestione_Selezione_File_rrf, Popola_Griglia and
        /// Gestione_Selezione_Revit all go through Revit.UIDoc, so that method must run before any
        /// of them.
        /// </summary>
        static public KernelDichiarazioni.Rvt Revit = new KernelDichiarazioni.Rvt();

        /// <summary>
        /// Used only by RilevaValoreNodo, which passes each node's text through its SostituisciAMP
        /// before returning it.
        /// </summary>
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();

        #region Rutine della finestra
        /// <summary>
        /// The constructor only builds the designer controls. Every text, default and Revit lookup
        /// happens in Form_UpdateEp_Load, so a form that is constructed but never shown has none of
        /// that state set.
        /// </summary>
        public Form_UpdateEp()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The order of steps matters here. The language setup comes before any text lookup.
        /// Leggi_Parametri_E_Valori_Revit sets Revit.UIDoc and the computed project path before the
        /// path is read and before the selection is queried. Gestione_Selezione_File_rrf then
        /// resets the entity options, and the later selection check may override its choice.
        /// </summary>
        private void Form_UpdateEp_Load(object sender, EventArgs e)
        {
            // The language assignment runs only while Codice_Lingua is still empty, so a second
            // opening of the form in the same session skips it.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
            { Kernel_Lingua.cl.Assegnazione_Matrici_Lingue(); }

            // Prg_Path is set on every load. Popola_Griglia later reads the converted list from
            // Tmp.Xml inside this folder.
            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();

            // The designer texts are overwritten here, so editing them in the designer has no
            // visible effect at run time.
            this.Text = "ElvoLor" + Kernel_Lingua.cl.Str(600);
            // The tab pages are addressed by index in designer order: 0 project file, 1 entities,
            // 2 list file, 3 fields, 4 results grid. Btn_Scansiona_Click jumps to indices 0, 2 and
            // 3 when an input is missing, and GruppoSchede_SelectedIndexChanged treats every index
            // below 4 as leaving the results.
            GruppoSchede.TabPages[0].Text = Kernel_Lingua.cl.Str(601);
            GruppoSchede.TabPages[1].Text = Kernel_Lingua.cl.Str(602);
            GruppoSchede.TabPages[2].Text = Kernel_Lingua.cl.Str(603);
            GruppoSchede.TabPages[3].Text = Kernel_Lingua.cl.Str(604);
            GruppoSchede.TabPages[4].Text = Kernel_Lingua.cl.Str(605);

            Lbl_File_Rrf.Text = Kernel_Lingua.cl.Str(606);
            Lbl_Info_01.Text = Kernel_Lingua.cl.Str(607);

            Lbl_Info_02.Text = Kernel_Lingua.cl.Str(608);
            Rb_Tutte_Progetto_Attivo.Text = Kernel_Lingua.cl.Str(609);
            Rb_Tutte_Vista_Attiva.Text = Kernel_Lingua.cl.Str(610);
            Rb_Tutte_Selezione_Attivo.Text = Kernel_Lingua.cl.Str(611);

            Lbl_Info_03.Text = Kernel_Lingua.cl.Str(612);
            Rb_File_Dcf.Text = Kernel_Lingua.cl.Str(613);
            Rb_File_Xpwe.Text = Kernel_Lingua.cl.Str(614);
            Rb_File_Xml.Text = Kernel_Lingua.cl.Str(615);

            Lbl_Info_04.Text = Kernel_Lingua.cl.Str(616);
            Chk_Sintetica.Text = Kernel_Lingua.cl.Str(617);
            Chk_Breve.Text = Kernel_Lingua.cl.Str(618);
            Chk_Estesa.Text = Kernel_Lingua.cl.Str(619);
            Chk_Prezzo.Text = Kernel_Lingua.cl.Str(620);

            // The five combo entries are replaced with the same strings that Popola_Griglia
            // compares CmbPrezzi.Text against to choose Prezzo1 through Prezzo5. Setting Text to
            // the first entry makes Prezzo1 the default.
            CmbPrezzi.Items.Clear();
            CmbPrezzi.Items.Add(Kernel_Lingua.cl.Str(621));
            CmbPrezzi.Items.Add(Kernel_Lingua.cl.Str(622));
            CmbPrezzi.Items.Add(Kernel_Lingua.cl.Str(623));
            CmbPrezzi.Items.Add(Kernel_Lingua.cl.Str(624));
            CmbPrezzi.Items.Add(Kernel_Lingua.cl.Str(625));
            CmbPrezzi.Text = Kernel_Lingua.cl.Str(621);

            Btn_Esci.Text = Kernel_Lingua.cl.Str(626);
            BtnSelTutto.Text = Kernel_Lingua.cl.Str(627);
            BtnDeSelTutto.Text = Kernel_Lingua.cl.Str(628);

            Btn_Aggiorna.Text = Kernel_Lingua.cl.Str(630);
            Btn_Scansiona.Text = Kernel_Lingua.cl.Str(631);

            // Headers are set by position. Column 0 (IdEp) is hidden and keeps its designer
            // header. The layout is 1 tick box, 2 tariff, 3/4 short description current/new, 5/6
            // brief, 7/8 extended, 9 unit, 10/11 price current/new. Evidenzia_Cella and
            // Btn_Aggiorna_Click rely on these same positions.
            Griglia.Columns[1].HeaderText = Kernel_Lingua.cl.Str(632);

            Griglia.Columns[2].HeaderText = Kernel_Lingua.cl.Str(633);
            Griglia.Columns[3].HeaderText = Kernel_Lingua.cl.Str(634);

            Griglia.Columns[4].HeaderText = Kernel_Lingua.cl.Str(635);
            Griglia.Columns[5].HeaderText = Kernel_Lingua.cl.Str(636);

            Griglia.Columns[6].HeaderText = Kernel_Lingua.cl.Str(637);
            Griglia.Columns[7].HeaderText = Kernel_Lingua.cl.Str(638);

            Griglia.Columns[8].HeaderText = Kernel_Lingua.cl.Str(639);
            Griglia.Columns[9].HeaderText = Kernel_Lingua.cl.Str(640);

            Griglia.Columns[10].HeaderText = Kernel_Lingua.cl.Str(641);
            Griglia.Columns[11].HeaderText = Kernel_Lingua.cl.Str(642);

            // This call must precede the file lookup below, because it stores a project path
            // derived from the Revit document that GetFileComputo returns when no workset value is
            // found. If it fails it returns early, and the stored path keeps whatever value it had
            // before.
            Leggi_Parametri_E_Valori_Revit();

            // A workset name read with the "M" key takes priority. Otherwise the computed path is
            // used when it is not blank. If both are empty, the text box stays empty and
            // File_rrf_Originale becomes an empty string.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("M"))
            {
                Txt_File_Rrf.Text = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileRrf.Trim();
            }
            else
                if (KernelDichiarazioni.RRD.GetFileComputo().Trim() != "") Txt_File_Rrf.Text = KernelDichiarazioni.RRD.GetFileComputo().Trim();

            // This captures the baseline for the File_Rrf_Personalizzato test. Picking a file
            // later through Btn_File_Rrf_Click is compared against this value.
            File_rrf_Originale = Txt_File_Rrf.Text;

            // With no file known at load there is nothing to describe, so the first tab's
            // explanatory label is hidden. Gestione_Selezione_File_rrf may still change its text
            // but does not make it visible again.
            if (File_rrf_Originale == "")
            {
                Lbl_Info_01.Visible = false;
            }

            // This resets the entity radio buttons to the whole-project option and enables the
            // view and selection options only when the file is the original one. The selection
            // check below then runs again and can move the choice to the selection option.
            Gestione_Selezione_File_rrf();

            // Brings the list-file and price controls into line with the default radio and check
            // states before the form is shown.
            Upg_Controlli();

            // Re-reads the current Revit selection. If at least one element is selected, the
            // selection option is both enabled and checked, overriding the whole-project default
            // set just above. A null or empty selection falls back to the whole project with the
            // selection option disabled.
            KernelDichiarazioni.RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();

            if (KernelDichiarazioni.RRD_Revit.SelezioneAttiva != null)
            {
                if (KernelDichiarazioni.RRD_Revit.SelezioneAttiva.Count > 0)
                {
                    Rb_Tutte_Selezione_Attivo.Checked = true;
                    Rb_Tutte_Selezione_Attivo.Enabled = true;
                }
                else
                {
                    Rb_Tutte_Progetto_Attivo.Checked = true;
                    Rb_Tutte_Selezione_Attivo.Enabled = false;
                }
            }
            else
            {
                Rb_Tutte_Progetto_Attivo.Checked = true;
                Rb_Tutte_Selezione_Attivo.Enabled = false;
            }

            KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, false);

            // Only the spreadsheet source is offered. The DCF radio is forced on and the XPWE and
            // XML rows are hidden, so Upg_Controlli keeps their text boxes and buttons disabled
            // and the scan reads Txt_File_Dcf.
            Rb_File_Dcf.Checked = true;
            Rb_File_Xpwe.Visible = false;
            Txt_File_Xpwe.Visible = false;
            Btn_File_Xpwe.Visible = false;

            Rb_File_Xml.Visible = false;
            Txt_File_Xml.Visible = false;
            Btn_File_Xml.Visible = false;

            // A fixed label replaces the translated text assigned a few lines earlier.
            Rb_File_Dcf.Text = "File Excel";

            // The price selector is hidden, so CmbPrezzi keeps the first entry set above and
            // Popola_Griglia resolves it to Prezzo1.
            CmbPrezzi.Visible = false;

            // Chk_Crb starts unchecked in the designer and is hidden here. As a result,
            // Upg_Controlli shows the standard A–F column description and Popola_Griglia uses the
            // standard column mapping.
            Chk_Crb.Visible = false;
            LblFormattazione.Visible = false;

            // Chk_Tutte is meaningful only with the whole-project option.
            // Rb_Tutte_Progetto_Attivo_CheckedChanged keeps this link up to date afterwards.
            Chk_Tutte.Enabled = Rb_Tutte_Progetto_Attivo.Checked;

            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua != "it-IT")
            {
                Chk_Crb.Visible = false;
                LblFormattazione.Visible = false;
            }

            // Attaches a tooltip to the update button with the text returned by
            // Visualizza_ToolTips_Lt for an empty key.
            ToolTip t = new ToolTip();

            t.SetToolTip(Btn_Aggiorna, KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_ToolTips_Lt(""));
        }
        /// <summary>
        /// All three source radios, Chk_Prezzo and Chk_Crb delegate to Upg_Controlli. When the
        /// radio selection moves, CheckedChanged fires on both the radio that turns off and the one
        /// that turns on, so Upg_Controlli runs twice per switch.
        /// </summary>
        private void Rb_File_Dcf_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }
        private void Rb_File_Xpwe_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }
        private void Rb_File_Xml_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }
        /// <summary>
        /// Recomputes every dependent enabled state and text from the current check states. It
        /// keeps no state of its own, so any number of calls leaves the same result. Each source's
        /// text box and browse button follow its radio, and the price combo is enabled only while a
        /// source is selected and Chk_Prezzo is checked.
        /// </summary>
        private void Upg_Controlli()
        {
            Txt_File_Dcf.Enabled = Rb_File_Dcf.Checked;
            Btn_File_Dcf.Enabled = Rb_File_Dcf.Checked;

            Txt_File_Xpwe.Enabled = Rb_File_Xpwe.Checked;
            Btn_File_Xpwe.Enabled = Rb_File_Xpwe.Checked;

            Txt_File_Xml.Enabled = Rb_File_Xml.Checked;
            Btn_File_Xml.Enabled = Rb_File_Xml.Checked;

            if (Rb_File_Dcf.Checked || Rb_File_Xpwe.Checked || Rb_File_Xml.Checked)
            {
                CmbPrezzi.Enabled = Chk_Prezzo.Checked;
            }
            else
            {
                CmbPrezzi.Enabled = false;
            }

            // The Chk_Crb layout has columns A–G, so the field check boxes are relabelled. The
            // extended description is hidden, disabled and unchecked because Popola_Griglia stores
            // an empty DesEstesa in this mode.
            if (Chk_Crb.Checked)
            {
                LblFormattazione.Text = "La formattazione Standard del file Excel deve contemplare le seguenti colonne:" +
            "\r\n" + "\r\n" + "A - LEVEL  (Opzionale non confrontata)" +
            "\r\n" + "B - EBKP TYP  (Opzionale non confrontabile)" +
            "\r\n" + "C - LEVEL CODE  (Indispensabile e confrontata)" +
            "\r\n" + "D - TITEL  (Opzionale e confrontabile)" +
            "\r\n" + "E - DESCRIPTION  (Opzionale e confrontabile)" +
            "\r\n" + "F - UM  (Opzionale non confrontabile)" +
            "\r\n" + "G - VALUE  (Confrontabile)";

                Chk_Breve.Text = "Description";
                Chk_Prezzo.Text = "Price";

                Chk_Sintetica.Text = "Title";

                Chk_Estesa.Visible = false;
                Chk_Estesa.Enabled = false;
                Chk_Estesa.Checked = false;
            }
            else
            {
                // The standard layout matches Popola_Griglia's default mapping: A tariff, B short
                // description, C brief, D extended, E unit, F price. The check box texts are
                // restored from the language strings.
                LblFormattazione.Text = "La formattazione Standard del file Excel deve contemplare le seguenti colonne:" +
            "\r\n" + "\r\n" + "A - TARIFFA  (Indispensabile e confrontata)" +
            "\r\n" + "B - DESCRIZIONE  (Opzionale e confrontabile)" +
            "\r\n" + "C - DESCRIZIONE BREVE  (Opzionale e confrontabile)" +
            "\r\n" + "D - DESCRIZIONE ESTESA  (Opzionale e confrontabile)" +
            "\r\n" + "E - UNITA' DI MISURA  (Opzionale non confrontabile)" +
            "\r\n" + "F - PREZZO  (Confrontabile)";

                Chk_Sintetica.Visible = true;
                Chk_Sintetica.Enabled = true;
                Chk_Sintetica.Text = Kernel_Lingua.cl.Str(617);
                Chk_Breve.Text = Kernel_Lingua.cl.Str(618);
                Chk_Estesa.Text = Kernel_Lingua.cl.Str(619);
                Chk_Prezzo.Text = Kernel_Lingua.cl.Str(620);
            }
        }
        /// <summary>
        /// After a new project file is chosen, the entity options and labels are recalculated.
        /// Picking the file that was loaded originally (in any letter case) restores the
        /// non-personalized state.
        /// </summary>
        private void Btn_File_Rrf_Click(object sender, EventArgs e)
        {
            Seleziona_File(Txt_File_Rrf, Kernel_Lingua.cl.Str(643), "dei", Kernel_Lingua.cl.Str(644) + "|*.dei");
            Gestione_Selezione_File_rrf();
        }
        private void Btn_File_Dcf_Click(object sender, EventArgs e)
        {
            // The filter offers xlsx first and then xls. DefaultExt is passed as the literal "xls,
            // xlsx".
            Seleziona_File(Txt_File_Dcf, "Selezionare il file Excel (Xls o Xlsx) contenente il listino prezzi aggiornato", "xls, xlsx", "File Excel|*.Xlsx|File Excel|*.Xls");
        }
        private void Btn_File_Xpwe_Click(object sender, EventArgs e)
        {
            Seleziona_File(Txt_File_Xpwe, Kernel_Lingua.cl.Str(647), "Xpwe", Kernel_Lingua.cl.Str(648) + "|*.XPWE");
        }
        private void Btn_File_Xml_Click(object sender, EventArgs e)
        {
            Seleziona_File(Txt_File_Xml, Kernel_Lingua.cl.Str(649), "Xml", Kernel_Lingua.cl.Str(650) + "|*.Xml");
        }
        /// <summary>
        /// Opens the shared ApriFile dialog seeded with the path already in Txt. For example,
        /// "dir\name.dei" sets FileName to that path and InitialDirectory to "dir". Only a
        /// confirmed, non-blank choice is written back. Cancel or any exception leaves Txt
        /// unchanged, because the catch block does nothing.
        /// </summary>
        private void Seleziona_File(TextBox Txt, string Titolo, string Ext, string Filtro)
        {
            try
            {
                string Percorso_File = Txt.Text.Trim();

                if (Percorso_File != "")
                {
                    ApriFile.FileName = Percorso_File;

                    // A path with no backslash sets only FileName, and the dialog keeps whatever
                    // InitialDirectory it last had.
                    if (Percorso_File.LastIndexOf(@"\") > -1)
                    {
                        Percorso_File = Percorso_File.Substring(0, Percorso_File.LastIndexOf(@"\"));
                        ApriFile.InitialDirectory = Percorso_File;
                    }
                }

                ApriFile.AddExtension = false;
                // CheckFileExists and CheckPathExists make the dialog reject names that do not
                // exist at the moment of choosing. The scan and the update still check File.Exists
                // again later.
                ApriFile.CheckFileExists = true;
                ApriFile.CheckPathExists = true;
                ApriFile.DefaultExt = Ext;
                ApriFile.Filter = Filtro;
                ApriFile.Multiselect = false;
                ApriFile.ShowHelp = false;
                ApriFile.SupportMultiDottedExtensions = true;

                ApriFile.Title = Titolo;

                if (ApriFile.ShowDialog() == DialogResult.OK)
                {
                    string Indirizzo_File = ApriFile.FileName.Trim();

                    if (Indirizzo_File != "")
                    {
                        Txt.Text = Indirizzo_File.Trim();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Btn_Esci is also the form's CancelButton with DialogResult Cancel, so Esc goes through
        /// the same path and the caller sees Cancel.
        /// </summary>
        private void Btn_Esci_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }
        #endregion

        #region Routine utilizzate dal programma
        /// <summary>
        /// Rebuilds the entity tab after the project file changes. It first resets to the
        /// whole-project option with view and selection disabled, and then sets labels and options
        /// for three cases: a file different from a non-empty original, a file chosen when no
        /// original existed, or the original file or none. Only the last case with a non-empty file
        /// enables the view option and can enable the selection option.
        /// </summary>
        private void Gestione_Selezione_File_rrf()
        {
            File_Rrf_Personalizzato = false;

            Rb_Tutte_Progetto_Attivo.Checked = true;
            Rb_Tutte_Progetto_Attivo.Enabled = true;

            Rb_Tutte_Selezione_Attivo.Enabled = false;
            Rb_Tutte_Vista_Attiva.Enabled = false;

            Lbl_Info_02.Text = Kernel_Lingua.cl.Str(651);

            // The comparison ignores case, so the same path typed in different case does not count
            // as personalized.
            if (Txt_File_Rrf.Text.ToLower() != File_rrf_Originale.ToLower())
            {
                File_Rrf_Personalizzato = true;
            }

            if (Txt_File_Rrf.Text == "")
            {
                Rb_Tutte_Progetto_Attivo.Text = Kernel_Lingua.cl.Str(652);
            }
            else
            {
                Rb_Tutte_Progetto_Attivo.Text = Kernel_Lingua.cl.Str(653);
            }

            // If the original was non-empty, the whole-project option is disabled while staying
            // checked. In the no-original branch, both inner cases end with Lbl_Info_01 set to
            // string 658, because the final assignment replaces the one made inside the if/else.
            if (File_Rrf_Personalizzato)
            {
                if (File_rrf_Originale != "")
                {
                    Lbl_Info_02.Text = Kernel_Lingua.cl.Str(654);

                    Rb_Tutte_Progetto_Attivo.Enabled = false;
                    Lbl_Info_01.Text = Kernel_Lingua.cl.Str(654);
                }
                else
                {
                    if (Txt_File_Rrf.Text != "")
                    {
                        Lbl_Info_02.Text = Kernel_Lingua.cl.Str(655);
                        Lbl_Info_01.Text = Kernel_Lingua.cl.Str(654);
                    }
                    else
                    {
                        Lbl_Info_02.Text = Kernel_Lingua.cl.Str(656);
                        Lbl_Info_01.Text = Kernel_Lingua.cl.Str(657);
                    }

                    Lbl_Info_01.Text = Kernel_Lingua.cl.Str(658);
                }
            }
            else
            {
                if (Txt_File_Rrf.Text == "")
                {
                    Lbl_Info_02.Text = Kernel_Lingua.cl.Str(656);
                    Lbl_Info_01.Text = Kernel_Lingua.cl.Str(657);
                }
                else
                {
                    Lbl_Info_01.Text = Kernel_Lingua.cl.Str(658);
                    Lbl_Info_02.Text = Kernel_Lingua.cl.Str(659);

                    Rb_Tutte_Progetto_Attivo.Enabled = true;
                    Rb_Tutte_Vista_Attiva.Enabled = true;

                    // The selection is cleared and then read again, so the choice reflects what is
                    // selected in Revit now. The selection option is enabled and checked only when
                    // at least one element is selected.
                    KernelDichiarazioni.RRD_Revit.SelezioneAttiva = null;
                    KernelDichiarazioni.RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();
                    if (KernelDichiarazioni.RRD_Revit.SelezioneAttiva != null && KernelDichiarazioni.RRD_Revit.SelezioneAttiva.Count > 0)
                    {
                        Rb_Tutte_Selezione_Attivo.Enabled = true;
                        Rb_Tutte_Selezione_Attivo.Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the Revit handles into the static Revit field in two guarded steps, each reporting
        /// its own error and returning. When both succeed, it stores the project path as the
        /// document path lowercased with "rvt" replaced by "dei". For example, "Model.rvt" becomes
        /// "model.dei".
        /// </summary>
        private void Leggi_Parametri_E_Valori_Revit()
        {
            //DETERMINO I PARAMETRI DI BASE DI REVIT

            Autodesk.Revit.UI.UIApplication uiapp;

            try
            {
                // IstanzaRevit supplies the running application. Any exception here, including a
                // missing active document, shows message 660 with the exception text.
                uiapp = KernelDichiarazioni.RRD.IstanzaRevit.Application;

                Revit.UIDoc = uiapp.ActiveUIDocument;
                Revit.App = uiapp.Application;
            }
            catch (Exception Errore)
            {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(660) + "\n\n" + Errore.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The selection call's result is not kept; it sits inside this try so that a
                // document whose selection cannot be read is reported with message 661.
                Revit.Doc = Revit.UIDoc.Document;
                Revit.UIDoc.Selection.GetElementIds();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(661), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Definisco il percorso per il file di computo

            KernelDichiarazioni.RRD.SetFileComputo(Revit.Doc.PathName.ToLower().Replace("rvt", "dei"));
        }
        #endregion

        private void Chk_Prezzo_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }

        /// <summary>
        /// Sets the tick box in column 1 of every row and then swaps the Select-all and
        /// Deselect-all buttons. With an empty grid nothing changes, and the buttons stay as they
        /// are.
        /// </summary>
        private void BtnSelTutto_Click(object sender, EventArgs e)
        {
            if (Griglia.Rows.Count > 0)
            {
                foreach (DataGridViewRow riga in Griglia.Rows)
                {
                    riga.Cells[1].Value = true;
                }

                BtnSelTutto.Visible = false;
                BtnDeSelTutto.Visible = true;
            }
        }

        /// <summary>
        /// The reverse of BtnSelTutto_Click: it clears column 1 on every row and shows the
        /// Select-all button again.
        /// </summary>
        private void BtnDeSelTutto_Click(object sender, EventArgs e)
        {
            if (Griglia.Rows.Count > 0)
            {
                foreach (DataGridViewRow riga in Griglia.Rows)
                {
                    riga.Cells[1].Value = false;
                }

                BtnDeSelTutto.Visible = false;
                BtnSelTutto.Visible = true;
            }
        }

        /// <summary>
        /// Colore_Fondo does two jobs. It is the highlight colour, and Btn_Aggiorna_Click also
        /// tests it to decide which fields to write. Because both colours are static and public,
        /// changing them between a scan and an update changes which cells are recognized as
        /// differing.
        /// </summary>
        static public Color Colore_Testo = Color.White;
        static public Color Colore_Fondo = Color.DarkRed;

        /// <summary>
        /// Colours the cell at Colonna and the cell at Colonna + 1 on the last grid row, which is
        /// the pair of current and new values. For example, Colonna 10 marks price columns 10 and
        /// 11. It must be called right after Rows.Add and before sorting. Btn_Aggiorna_Click reads
        /// the colour of the second cell of each pair (columns 4, 6, 8 and 11).
        /// </summary>
        private void Evidenzia_Cella(int Colonna)
        {
            Griglia[Colonna, (Griglia.Rows.Count) - 1].Style.ForeColor = Colore_Testo;
            Griglia[Colonna, (Griglia.Rows.Count) - 1].Style.BackColor = Colore_Fondo;

            Griglia[Colonna + 1, (Griglia.Rows.Count) - 1].Style.ForeColor = Colore_Testo;
            Griglia[Colonna + 1, (Griglia.Rows.Count) - 1].Style.BackColor = Colore_Fondo;
        }

        /// <summary>
        /// Every setting lives on tabs 0–3, so changing one means visiting those tabs, and that
        /// throws away the results and disables the update. Returning to tab 4 shows only the scan
        /// button until a new scan runs.
        /// </summary>
        private void GruppoSchede_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Cambio scheda?
            if (GruppoSchede.SelectedIndex < 4)
            {
                Griglia.Rows.Clear();

                Griglia.Visible = false;

                Btn_Scansiona.Visible = true;
                BtnSelTutto.Visible = false;

                Btn_CopiaNegliAppunti.Visible = false;

                BtnDeSelTutto.Visible = false;

                Btn_Aggiorna.Enabled = false;
            }
        }
        /// <summary>
        /// Validates in tab order: project file present and existing, then list file present and
        /// existing, then at least one field to compare. On failure it jumps to the tab holding the
        /// missing input. The return value of Popola_Griglia is not used; that method reports its
        /// own outcome.
        /// </summary>
        private void Btn_Scansiona_Click(object sender, EventArgs e)
        {
            string parametro = Txt_File_Rrf.Text.Trim();

            if (parametro == "")
            {
                GruppoSchede.SelectedIndex = 0;
                MessageBox.Show(this, Kernel_Lingua.cl.Str(662), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                if (File.Exists(parametro) == false)
                {
                    GruppoSchede.SelectedIndex = 0;
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(663), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            string Nfile = "";

            // Only one source radio can be checked at a time, so at most one of these assignments
            // takes effect.
            if (Rb_File_Dcf.Checked) Nfile = Txt_File_Dcf.Text.Trim();
            if (Rb_File_Xpwe.Checked) Nfile = Txt_File_Xpwe.Text.Trim();
            if (Rb_File_Xml.Checked) Nfile = Txt_File_Xml.Text.Trim();

            if (Nfile == "")
            {
                GruppoSchede.SelectedIndex = 2;
                MessageBox.Show(this, Kernel_Lingua.cl.Str(664), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                if (File.Exists(Nfile) == false)
                {
                    GruppoSchede.SelectedIndex = 2;
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(665), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Chk01 becomes true when any of the four field check boxes is checked. A hidden but
            // checked Chk_Estesa would still count.
            bool Chk01 = false;

            if (Chk_Breve.Checked) Chk01 = true;
            if (Chk_Estesa.Checked) Chk01 = true;
            if (Chk_Sintetica.Checked) Chk01 = true;
            if (Chk_Prezzo.Checked) Chk01 = true;

            if (Chk01 == false)
            {
                GruppoSchede.SelectedIndex = 3;
                MessageBox.Show(this, Kernel_Lingua.cl.Str(666), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Popola_Griglia();
        }

        /// <summary>
        ///     Cerca la tariffa nel listino (senza distinzione tra maiuscole e minuscole)
        ///     e restituisce l'indice della voce trovata, oppure -1.
        /// </summary>
        private long Confronto_Valori(string Tariffa, RecEP[] Listino, long Max_Id_Listino)
        {
            // Stays -1 unless the loop returns early, so an empty or all-space tariff returns -1
            // without scanning.
            long IdTrovato = -1;

            // This starting value is overwritten when the for loop sets i to 0.
            long i = 1;

            // Only the searched value is trimmed; list entries are lowercased but not trimmed. For
            // example, " A.01 " matches a list entry "a.01" but not "a.01 ". Popola_Griglia trims
            // list tariffs when it loads them.
            Tariffa = Tariffa.Trim().ToLower();

            if (Tariffa != "")
            {
                // The upper bound is inclusive, so callers must pass the last valid index. The
                // first matching index wins, so a tariff listed twice resolves to its first
                // occurrence.
                for (i = 0; i <= Max_Id_Listino; i++)
                {
                    try
                    {
                        // Unfilled array slots keep null fields because RecEP elements are
                        // assigned field by field without being created, so those slots are
                        // skipped.
                        if (Listino[i].Tariffa != null)
                        {
                            if (Tariffa == Listino[i].Tariffa.ToLower())
                            {
                                return i;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while scanning, such as an index beyond the array, ends
                        // the search with -1 even if an earlier entry was never matched.
                        return -1;
                    }
                }
            }

            return IdTrovato;
        }

        /// <summary>
        /// Requires at least one ticked row and an existing, unlocked project file, and asks for
        /// confirmation. It then copies the file to a timestamped backup and streams it line by
        /// line into a "_new" file with the chosen fields replaced. After that it deletes the
        /// original, copies "_new" over it, deletes "_new", and closes the form with DialogResult
        /// OK.
        /// </summary>
        private void Btn_Aggiorna_Click(object sender, EventArgs e)
        {
            if (Griglia.Rows.Count > 0)
            {
                bool Conferma = false;

                foreach (DataGridViewRow riga in Griglia.Rows)
                {
                    // Column 1 is seeded with false by Rows.Add, so Value is never null for rows
                    // added by the scan. A bool's ToString gives "True", which is lowercased for
                    // the comparison.
                    if (riga.Cells[1].Value.ToString().ToLower() == "true")
                    {
                        Conferma = true;
                        break;
                    }
                }

                if (!Conferma)
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(667), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(668), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The grid is checked first. A file error found here leaves the ticks in place, so the
            // user can fix the file and press the button again without scanning.
            string Nome_File_Rrf = "";

            Nome_File_Rrf = Txt_File_Rrf.Text.Trim();

            if (Nome_File_Rrf == "")
            {
                GruppoSchede.SelectedIndex = 0;
                MessageBox.Show(this, Kernel_Lingua.cl.Str(669), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                if (File.Exists(Nome_File_Rrf) == false)
                {
                    GruppoSchede.SelectedIndex = 0;
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(670), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    //Verifico la presenza del file di Lock su file.dei rrf 

                    if (File.Exists(Nome_File_Rrf.ToLower().Replace("." + "dei".ToLower(), KernelDichiarazioni.Dichiarazioni_Globali.WorkSet_EstensioneFileLock)))
                    {
                        // The lock file name comes from the lowered project path with ".dei"
                        // replaced by WorkSet_EstensioneFileLock. For example, "proj.dei" becomes
                        // "proj" followed by that extension. While that file exists the update
                        // stops before anything is written.
                        System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(671) + "\n\n" + Txt_File_Rrf.Text + "\n\n" + Kernel_Lingua.cl.Str(672), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // The default button is No (Button2), so pressing Enter on the prompt cancels the
            // update.
            if (System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(673) + "\n\n" + Nome_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(674), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // Each part is padded by prefixing "0" and keeping the last two characters. Day 7
            // gives "07" → "07", day 23 gives "023" → "23", and the year keeps only its last two
            // digits.
            string GG, MM, AA, HH, NN, SS;

            GG = "0" + DateTime.Now.Day.ToString();
            GG = GG.Substring(GG.Length - 2);

            MM = "0" + DateTime.Now.Month.ToString();
            MM = MM.Substring(MM.Length - 2);

            AA = "0" + DateTime.Now.Year.ToString();
            AA = AA.Substring(AA.Length - 2);

            HH = "0" + DateTime.Now.Hour.ToString();
            HH = HH.Substring(HH.Length - 2);

            NN = "0" + DateTime.Now.Minute.ToString();
            NN = NN.Substring(NN.Length - 2);

            SS = "0" + DateTime.Now.Second.ToString();
            SS = SS.Substring(SS.Length - 2);

            // The stamp is appended after the full name, including ".dei", so the backup has no
            // dei extension and sits in the same folder as the project.
            string Nome_File_Con_Backup = Nome_File_Rrf + " - Backup del " + GG + "-" + MM + "-" + AA + " delle ore " + HH + "-" + NN + "-" + SS;

            try
            {
                // Overwrite is allowed, so two updates within the same second reuse one backup
                // name and the second copy replaces the first.
                File.Copy(Nome_File_Rrf, Nome_File_Con_Backup, true);
            }
            catch (Exception Errore)
            {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(675) + "\n\n" + Nome_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(676) + "\n\n" + Nome_File_Con_Backup + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString() + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            System.Windows.Forms.Application.DoEvents();

            // The backup's existence is confirmed before the original is touched; without a backup
            // the method stops here.
            if (File.Exists(Nome_File_Con_Backup) == false)
            {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(679) + "\n\n" + Nome_File_Con_Backup + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Working copy beside the original, named "<project>_new". A leftover from an earlier
            // run is deleted first, and failing to delete it aborts before any rewriting.
            string Nome_File_Rrf_Memo = Nome_File_Rrf + "_new";

            if (File.Exists(Nome_File_Rrf_Memo))
            {
                try
                {
                    File.Delete(Nome_File_Rrf_Memo);
                }
                catch (Exception Errore)
                {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(680) + "\n\n" + Nome_File_Rrf_Memo + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString() + "\n\n" + Kernel_Lingua.cl.Str(677), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            System.Windows.Forms.Application.DoEvents();

            // Reads the original and writes every line to the working copy, changed or not. Only
            // lines containing "<Tariffa>" are candidates for change. Any exception inside this
            // block is reported by the outer catch, and the original is still untouched if the
            // failure happens before the delete below.
            try
            {
                StreamReader ElencoTraqueFile = File.OpenText(Nome_File_Rrf);
                StreamWriter Scrivi = File.CreateText(Nome_File_Rrf_Memo);

                string Xml;

                int Conta;

                string TrovataTariffa;

                while ((Xml = ElencoTraqueFile.ReadLine()) != null)
                {
                    if (Xml != null)
                    {
                        if (Xml.IndexOf("<Tariffa>") > -1)
                        {
                            // The line's IdEP and tariff identify the item. A non-numeric IdEP
                            // throws, and the outer catch then reports it before the original file
                            // has been deleted.
                            Conta = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEP", Xml));
                            TrovataTariffa = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Tariffa", Xml).ToLower();

                            foreach (DataGridViewRow riga in Griglia.Rows)
                            {
                                // A grid row applies to this line only when it is ticked, its
                                // column 0 equals the line's IdEP and its tariff (column 2) equals
                                // the line's tariff, ignoring case. More than one matching row
                                // would apply their replacements in turn.
                                if (((riga.Cells[1].Value.ToString().ToLower() == "true") && (riga.Cells[0].Value.ToString() == Conta.ToString())) && (riga.Cells[2].Value.ToString().ToLower() == TrovataTariffa))
                                {
                                    if (Chk_Prezzo.Checked)
                                    {
                                        // A field is written only when its checkbox is still
                                        // checked and its new-value cell was highlighted by the
                                        // scan. Unchanged fields in the same row keep their file
                                        // values.
                                        if (riga.Cells[11].Style.BackColor == Colore_Fondo)
                                        {
                                            string VP1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Prezzo1", Xml);
                                            string VP2 = riga.Cells[11].Value.ToString();

                                            // The new price is the grid text minus " €", so it
                                            // carries the number format that ToString produced
                                            // during the scan. Replace swaps only an exact
                                            // occurrence of the rebuilt old element, so a line
                                            // whose Prezzo1 text differs from that rebuilt form is
                                            // written unchanged.
                                            VP2 = VP2.Replace(" €", "").Trim();

                                            VP1 = "<Prezzo1>" + VP1 + "</Prezzo1>";
                                            VP2 = "<Prezzo1>" + VP2 + "</Prezzo1>";

                                            Xml = Xml.Replace(VP1, VP2);
                                        }
                                    }

                                    if (Chk_Sintetica.Checked)
                                    {
                                        if (riga.Cells[4].Style.BackColor == Colore_Fondo)
                                        {
                                            // The old element is rebuilt from the trimmed value,
                                            // so a stored value with surrounding spaces is not
                                            // matched and the line is left as is.
                                            string DS1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesRidotta", Xml).Trim();
                                            DS1 = "<DesRidotta>" + DS1 + "</DesRidotta>";

                                            string DS2 = riga.Cells[4].Value.ToString();

                                            DS2 = KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(DS2);

                                            // Reverses the conversion done when reading: line
                                            // breaks become CarattereACapo, then a single space on
                                            // each side of the marker is dropped. For example, "a
                                            // \r\n b" becomes "a " + marker + " b", then "a" +
                                            // marker + " b", then "a" + marker + "b".
                                            DS2 = DS2.Replace(Environment.NewLine, KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);
                                            DS2 = DS2.Replace(" " + KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo, KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);
                                            DS2 = DS2.Replace(KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo + " ", KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);

                                            DS2 = "<DesRidotta>" + DS2 + "</DesRidotta>";

                                            Xml = Xml.Replace(DS1, DS2);
                                        }
                                    }

                                    if (Chk_Breve.Checked)
                                    {
                                        if (riga.Cells[6].Style.BackColor == Colore_Fondo)
                                        {
                                            // Same steps as the short description, applied to
                                            // DesBreve with the new value taken from column 6.
                                            string DB1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesBreve", Xml).Trim();
                                            DB1 = "<DesBreve>" + DB1 + "</DesBreve>";

                                            string DB2 = riga.Cells[6].Value.ToString();

                                            DB2 = KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(DB2);

                                            DB2 = DB2.Replace(Environment.NewLine, KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);
                                            DB2 = DB2.Replace(" " + KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo, KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);
                                            DB2 = DB2.Replace(KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo + " ", KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);

                                            DB2 = "<DesBreve>" + DB2 + "</DesBreve>";

                                            Xml = Xml.Replace(DB1, DB2);
                                        }
                                    }

                                    if (Chk_Estesa.Checked)
                                    {
                                        if (riga.Cells[8].Style.BackColor == Colore_Fondo)
                                        {
                                            // Same steps again for DesEstesa, with the new value
                                            // from column 8.
                                            string DE1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesEstesa", Xml).Trim();
                                            DE1 = "<DesEstesa>" + DE1 + "</DesEstesa>";

                                            string DE2 = riga.Cells[8].Value.ToString();

                                            DE2 = KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(DE2);

                                            DE2 = DE2.Replace(Environment.NewLine, KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);
                                            DE2 = DE2.Replace(" " + KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo, KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);
                                            DE2 = DE2.Replace(KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo + " ", KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo);

                                            DE2 = "<DesEstesa>" + DE2 + "</DesEstesa>";

                                            Xml = Xml.Replace(DE1, DE2);
                                        }
                                    }
                                }
                            }
                        }

                        // Every input line is written exactly once, so the working copy has the
                        // same line count as the original.
                        Scrivi.WriteLine(Xml);
                    }
                }

                // Both streams are closed here so the original file can be deleted and the working
                // copy is complete before it is copied over.
                ElencoTraqueFile.Close();
                ElencoTraqueFile.Dispose();
                ElencoTraqueFile = null;

                Scrivi.Close();
                Scrivi.Dispose();
                Scrivi = null;

                System.Windows.Forms.Application.DoEvents();

                try
                {
                    // From here on, a failure leaves the content only in the "_new" file and the
                    // backup. The messages give those paths so the user can restore the file by
                    // hand.
                    File.Delete(Nome_File_Rrf);
                }
                catch (Exception Errore)
                {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(681) + "\n\n" + Nome_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString() + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    File.Copy(Nome_File_Rrf_Memo, Nome_File_Rrf, true);
                }
                catch (Exception Errore)
                {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(682) + "\n\n" + Nome_File_Rrf_Memo + "\n\n" + Kernel_Lingua.cl.Str(683) + "\n\n" + Nome_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString() + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // Failing to remove the working copy returns before the success message, even
                    // though the project file has already been updated.
                    File.Delete(Nome_File_Rrf_Memo);
                }
                catch (Exception Errore)
                {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(684) + "\n\n" + Nome_File_Rrf_Memo + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception Errore)
            {
                // Covers failures while opening, reading or writing the streams, including a
                // non-numeric IdEP.
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(685) + "\n\n" + Nome_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString() + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The success message names both the updated file and the backup path.
            MessageBox.Show(this, Kernel_Lingua.cl.Str(686) + "\n\n" + Nome_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(687) + "\n\n" + Nome_File_Con_Backup, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Setting DialogResult to OK before closing tells a caller using ShowDialog that the
            // file was rewritten.
            DialogResult = DialogResult.OK;
            Close();
            Dispose();
        }

        #region Routine Virtuali
        /// <summary>
        /// Reads the text of the first child that matches VoceDaLeggere in an MSXML2 node and
        /// passes it through SostituisciAMP. A missing node gives null, and the resulting exception
        /// is swallowed so the method returns "".
        /// </summary>
        public string RilevaValoreNodo(IXMLDOMNode Nodo, string VoceDaLeggere)
        {
            try
            {
                var Element = Nodo.selectSingleNode(VoceDaLeggere);
                return rrd.SostituisciAMP(Element.text.ToString().Trim());
            }
            catch
            {
            }

            return "";
        }
        #endregion

        /// <summary>
        /// Fills the grid from the Revit-side tables in one of two modes and returns false when the
        /// caller should clear the grid. With the whole-project option and Chk_Tutte checked, it
        /// walks every TblEP entry. Otherwise it walks the elements in SelezioneAttiva and follows
        /// TblCmpt, then TblFrm, then TblEP to the linked item. Both modes skip items already
        /// listed in LstEP.
        /// </summary>
        private bool Gestione_Selezione_Revit(RecEP[] Listino_DCF, long Id_Listino_Dcf)
        {
            long Indice = 0;
            long IdEPX;
            long i;
            long TrovatoPrezzo1 = -1;

            double Prezzo_Da_Verificare = 0;
            double Prezzo_Trovato = 0;

            bool Evidenzia_PrezzoTrovato = false;
            bool Evidenzia_DesBreve = false;
            bool Evidenzia_DesEstesa = false;
            bool Evidenzia_DesRidotta = false;
            bool Evidenzia_Totali = false;

            string NomeCategoria;
            string RRD_TROVATO;
            string TrovataIdEnt;

            string LstEP = "";

            Autodesk.Revit.DB.Element Ele = null;

            long TotRec = 0;

            bool Ritorno = true;

            #region *** TUTTI il progetto attivo (File RRF) ***
            // Ritorno starts false in this mode and turns true only when a row is added. So
            // finding no differences returns false, the caller clears the grid, and the
            // no-differences message follows.
            if (Rb_Tutte_Progetto_Attivo.Checked && Chk_Tutte.Checked)
            {
                Ritorno = false;

                for (IdEPX = 0; IdEPX <= KernelDichiarazioni.Dichiarazioni_Globali.MaxEP; IdEPX++)
                {
                    // LstEP is a "|id|" string used as a set. Each new id is prepended, so after
                    // ids 3 and 12 it reads "|12||3|". Testing "|1|" correctly finds nothing.
                    if (LstEP.Contains("|" + IdEPX.ToString() + "|") == false)
                    {
                        string VocRrf = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Tariffa;
                        string VocDcf;

                        // Here the listino is read 0-based up to Id_Listino_Dcf exclusive, unlike
                        // Confronto_Valori's inclusive range.
                        for (i = 0; i < Id_Listino_Dcf; i++)
                        {
                            VocDcf = Listino_DCF[i].Tariffa;

                            if (VocDcf != null && VocRrf != null)
                            {
                                if (VocRrf.ToLower() == VocDcf.ToLower())
                                {
                                    //Evidenziazioni_Totali

                                    Evidenzia_PrezzoTrovato = false;
                                    Evidenzia_DesBreve = false;
                                    Evidenzia_DesEstesa = false;
                                    Evidenzia_DesRidotta = false;
                                    Evidenzia_Totali = false;

                                    if (Chk_Prezzo.Checked)
                                    {
                                        //ZalviRa RP

                                        string StrVF;

                                        StrVF = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Prezzo1.Trim();

                                        if (StrVF != "")
                                        {
                                            StrVF = StrVF.Replace(".", ",");
                                            StrVF = StrVF.Replace("€", "");

                                            double Converto = 0;

                                            double.TryParse(StrVF, out Converto);

                                            if (Converto > 0) StrVF = Converto.ToString();

                                            StrVF = StrVF.Replace(".", ",");

                                            Prezzo_Da_Verificare = Convert.ToDouble(StrVF);
                                        }
                                        else
                                        {
                                            Prezzo_Da_Verificare = 0;
                                        }

                                        //DCF

                                        StrVF = Listino_DCF[i].Prezzo1.Trim();

                                        if (StrVF != "")
                                        {
                                            StrVF = StrVF.Replace(".", ",");
                                            StrVF = StrVF.Replace("€", "");

                                            double Converto = 0;

                                            double.TryParse(StrVF, out Converto);

                                            if (Converto > 0) StrVF = Converto.ToString();

                                            StrVF = StrVF.Replace(".", ",");

                                            Prezzo_Trovato = Convert.ToDouble(StrVF);
                                        }
                                        else
                                        {
                                            Prezzo_Trovato = 0;
                                        }

                                        // Prices are compared as doubles with exact inequality,
                                        // after both sides went through the same normalization.
                                        if (Prezzo_Da_Verificare != Prezzo_Trovato)
                                        {
                                            Evidenzia_Totali = true;
                                            Evidenzia_PrezzoTrovato = true;
                                        }
                                    }

                                    // Descriptions are compared ignoring case but not trimmed, so
                                    // text that differs only in surrounding spaces counts as a
                                    // difference.
                                    if (Chk_Breve.Checked && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesBreve.ToLower() != Listino_DCF[i].DesBreve.ToLower())
                                    {
                                        Evidenzia_Totali = true;
                                        Evidenzia_DesBreve = true;
                                    }

                                    if (Chk_Estesa.Checked && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesEstesa.ToLower() != Listino_DCF[i].DesEstesa.ToLower())
                                    {
                                        Evidenzia_Totali = true;
                                        Evidenzia_DesEstesa = true;
                                    }

                                    if (Chk_Sintetica.Checked && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesSintetica.ToLower() != Listino_DCF[i].DesSintetica.ToLower())
                                    {
                                        Evidenzia_Totali = true;
                                        Evidenzia_DesRidotta = true;
                                    }

                                    if (Evidenzia_Totali)
                                    {
                                        Ritorno = true;

                                        // Cell values follow the grid column order 0–11, with the
                                        // tick box unticked. The price cells carry " €", which
                                        // Btn_Aggiorna_Click strips before writing.
                                        Griglia.Rows.Add(IdEPX, false,
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Tariffa,
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesSintetica,
                                        Listino_DCF[i].DesSintetica,
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesBreve,
                                        Listino_DCF[i].DesBreve,
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesEstesa,
                                        Listino_DCF[i].DesEstesa,
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].UnMisura,
                                        Prezzo_Da_Verificare.ToString() + " €",
                                        Prezzo_Trovato.ToString() + " €");

                                        LstEP = "|" + IdEPX.ToString() + "|" + LstEP;

                                        // The highlights target the row just added, so they must
                                        // run before any other row is added or the grid is sorted.
                                        if (Evidenzia_DesRidotta) Evidenzia_Cella(3);
                                        if (Evidenzia_DesBreve) Evidenzia_Cella(5);
                                        if (Evidenzia_DesEstesa) Evidenzia_Cella(7);
                                        if (Evidenzia_PrezzoTrovato) Evidenzia_Cella(10);

                                        // Setting i to the loop limit ends the list scan after the
                                        // first match that produced a row. A match with no
                                        // differences keeps scanning, so a later duplicate tariff
                                        // can still be compared.
                                        i = Id_Listino_Dcf;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            else
            {
                #region *** TUTTI gli elementi Rilevati selezionando [Vista corrente] o [Tutto il progetto attivo] su Revit ***
                // Each element is processed in its own try. The first exception shows details and
                // stops the whole loop with Ritorno false.
                foreach (Autodesk.Revit.DB.ElementId Id in KernelDichiarazioni.RRD_Revit.SelezioneAttiva)
                {
                    try
                    {
                        // Progress appears on the scan button as "<text> <done> - <total>".
                        // Refresh repaints it immediately because the loop runs on the UI thread.
                        Btn_Scansiona.Text = Kernel_Lingua.cl.Str(5091) + " " + TotRec.ToString() + " - " + KernelDichiarazioni.RRD_Revit.SelezioneAttiva.Count.ToString();
                        Btn_Scansiona.Refresh();

                        Ele = Revit.UIDoc.Document.GetElement(Id);

                        try
                        {
                            NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(Ele);
                        }
                        catch
                        {
                            NomeCategoria = "";
                        }

                        RRD_TROVATO = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(NomeCategoria, Ele);

                        TrovataIdEnt = Ele.Id.ToString();

                        if (RRD_TROVATO != "" || TrovataIdEnt != "")
                        {
                            // Elements whose TrovaFamiglia result equals Kernel_Lingua.cl.Str(546)
                            // (trimmed, ignoring case) are skipped.
                            if (RRD_TROVATO.Trim().ToLower() != Kernel_Lingua.cl.Str(546).Trim().ToLower())
                            {
                                // Searches TblCmpt from 0 through MaxCmpt inclusive. A row matches
                                // on IdEnt equal to either the family result or the element id
                                // text, ignoring case.
                                for (Indice = 0; Indice <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; Indice++)
                                {
                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Indice].IdEnt.ToLower() == RRD_TROVATO.ToLower() || KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Indice].IdEnt.ToLower() == TrovataIdEnt.ToLower())
                                    {
                                        // Each link may be -1, meaning no formula or no item, and
                                        // the chain stops there without adding a row.
                                        IdEPX = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Indice].IdFrm;

                                        if (IdEPX > -1)
                                        {
                                            IdEPX = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdEPX].IdEP;

                                            if (IdEPX > -1)
                                            {
                                                if (!LstEP.Contains("|" + IdEPX.ToString() + "|") && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Tariffa != null)
                                                {
                                                    // Here the count Id_Listino_Dcf is passed as the
                                                    // inclusive bound, so the search also visits index
                                                    // Id_Listino_Dcf.
                                                    TrovatoPrezzo1 = Confronto_Valori(KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Tariffa, Listino_DCF, Id_Listino_Dcf);

                                                    if (TrovatoPrezzo1 > -1)
                                                    {
                                                        //Evidenziazioni_Totali

                                                        Evidenzia_PrezzoTrovato = false;
                                                        Evidenzia_DesBreve = false;
                                                        Evidenzia_DesEstesa = false;
                                                        Evidenzia_DesRidotta = false;
                                                        Evidenzia_Totali = false;

                                                        if (Chk_Prezzo.Checked)
                                                        {
                                                            //ZalviRa RP

                                                            string StrVF;

                                                            StrVF = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Prezzo1.Trim();

                                                            if (StrVF != "")
                                                            {
                                                                StrVF = StrVF.Replace(".", ",");
                                                                StrVF = StrVF.Replace("€", "");

                                                                double Converto = 0;

                                                                double.TryParse(StrVF, out Converto);

                                                                if (Converto > 0) StrVF = Converto.ToString();

                                                                StrVF = StrVF.Replace(".", ",");

                                                                Prezzo_Da_Verificare = Convert.ToDouble(StrVF);
                                                            }
                                                            else
                                                            {
                                                                Prezzo_Da_Verificare = 0;
                                                            }

                                                            //DCF

                                                            StrVF = Listino_DCF[TrovatoPrezzo1].Prezzo1.Trim();

                                                            if (StrVF != "")
                                                            {
                                                                StrVF = StrVF.Replace(".", ",");
                                                                StrVF = StrVF.Replace("€", "");

                                                                double Converto = 0;

                                                                double.TryParse(StrVF, out Converto);

                                                                if (Converto > 0) StrVF = Converto.ToString();

                                                                StrVF = StrVF.Replace(".", ",");

                                                                Prezzo_Trovato = Convert.ToDouble(StrVF);
                                                            }
                                                            else
                                                            {
                                                                Prezzo_Trovato = 0;
                                                            }

                                                            if (Prezzo_Da_Verificare != Prezzo_Trovato)
                                                            {
                                                                Evidenzia_Totali = true;
                                                                Evidenzia_PrezzoTrovato = true;
                                                            }
                                                        }

                                                        if (Chk_Breve.Checked && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesBreve.ToLower() != Listino_DCF[TrovatoPrezzo1].DesBreve.ToLower())
                                                        {
                                                            Evidenzia_Totali = true;
                                                            Evidenzia_DesBreve = true;
                                                        }

                                                        if (Chk_Estesa.Checked && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesEstesa.ToLower() != Listino_DCF[TrovatoPrezzo1].DesEstesa.ToLower())
                                                        {
                                                            Evidenzia_Totali = true;
                                                            Evidenzia_DesEstesa = true;
                                                        }

                                                        if (Chk_Sintetica.Checked && KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesSintetica.ToLower() != Listino_DCF[TrovatoPrezzo1].DesSintetica.ToLower())
                                                        {
                                                            Evidenzia_Totali = true;
                                                            Evidenzia_DesRidotta = true;
                                                        }

                                                        if (Evidenzia_Totali)
                                                        {
                                                            Griglia.Rows.Add(IdEPX, false,
                                                                           KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].Tariffa,
                                                                           KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesSintetica,
                                                                           Listino_DCF[TrovatoPrezzo1].DesSintetica,
                                                                           KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesBreve,
                                                                           Listino_DCF[TrovatoPrezzo1].DesBreve,
                                                                           KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].DesEstesa,
                                                                           Listino_DCF[TrovatoPrezzo1].DesEstesa,
                                                                           KernelDichiarazioni.Dichiarazioni_Globali.TblEP[IdEPX].UnMisura,
                                                                           Prezzo_Da_Verificare.ToString() + " €",
                                                                           Prezzo_Trovato.ToString() + " €");

                                                            LstEP = "|" + IdEPX.ToString() + "|" + LstEP;

                                                            if (Evidenzia_DesRidotta) Evidenzia_Cella(3);
                                                            if (Evidenzia_DesBreve) Evidenzia_Cella(5);
                                                            if (Evidenzia_DesEstesa) Evidenzia_Cella(7);
                                                            if (Evidenzia_PrezzoTrovato) Evidenzia_Cella(10);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception Errore)
                    {
                        // The element details are recomputed only to build the error message.
                        // Indice shows how far the TblCmpt search had got.
                        Ele = Revit.UIDoc.Document.GetElement(Id);

                        try
                        {
                            NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(Ele);
                        }
                        catch
                        {
                            NomeCategoria = "";
                        }

                        RRD_TROVATO = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(NomeCategoria, Ele);

                        TrovataIdEnt = Ele.Id.ToString();

                        System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(702) + Id.ToString() + "\n\n" + "Categoria: " + NomeCategoria + "\n\nFamiglia: " + RRD_TROVATO + "\n\nIdEnt: " + TrovataIdEnt.ToString() + "\n\n" + "Id matrice: " + Indice.ToString() + " di " + KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt.ToString() + "\n\n" + Kernel_Lingua.cl.Str(677) + "\n\n" + Errore.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        Ritorno = false;

                        break;
                    }

                    // TotRec only counts processed elements for the progress text.
                    TotRec++;
                }
                #endregion
            }

            return Ritorno;
        }

        /// <summary>
        /// Keeps Chk_Tutte usable only while the whole-project option is checked.
        /// </summary>
        private void Rb_Tutte_Progetto_Attivo_CheckedChanged(object sender, EventArgs e)
        {
            Chk_Tutte.Enabled = Rb_Tutte_Progetto_Attivo.Checked;
        }

        /// <summary>
        /// Builds the comparison in stages: hide and clear the grid, collect project items, convert
        /// and parse the list, compare, sort, and show the results. Each early exit returns false
        /// after its own message. Several of them also close and dispose the form, so the caller
        /// must not use the form after a false return.
        /// </summary>
        private bool Popola_Griglia()
        {
            Griglia.Visible = false;

            Griglia.Rows.Clear();

            string Caption_Btn_Scansiona = Btn_Scansiona.Text;

            string Leggi_File_Rrf = Txt_File_Rrf.Text.Trim();

            string FileRrfTmp01 = "";
            string FileRrfTmp02 = "";
            string FileRrfTmp03 = "";

            string Elemento = "";

            string Messaggio = "";

            string Nfile = "";

            string StrTariffa = "";
            string StrDesEstesa = "";
            string StrDesBreve = "";
            string StrDesSintetica = "";
            string StrUm = "";
            string StrPrezzo1 = "";

            string Str1 = "";
            string Str2 = "";

            string Confrontabili = "";

            bool Evidenzia_DesEstesa = false;
            bool Evidenzia_DesBreve = false;
            bool Evidenzia_DesSintetica = false;
            bool Evidenzia_Prezzo = false;

            bool Evidenzia = false;

            double Dbl1 = 0;
            double Dbl2 = 0;

            long Conta;
            long TrovataDoppia = -1;

            long IdEP = -1;

            long TotRec = 0;
            long IdRec = 1;
            // The starting value 1 is replaced by the count of parsed list rows before any
            // comparison uses it.
            long Id_Listino_Dcf = 1;

            StreamReader ElencoTraqueFile = null;

            bool Visualizza_Revit = false;

            // Fixed capacity of 30000 slots. In file mode, filling starts at index 1, so slot 0
            // stays unfilled and the comparison loop starts at 1.
            RecEP[] Lista_EP = new RecEP[30000];
            RecEP[] Lista_EP_NoRRF = new RecEP[30000];

            // Rb_Tutte_Vista_Attiva.Enabled selects Revit mode. Gestione_Selezione_File_rrf
            // enables it only for the original non-empty file, so any other file is read directly
            // from disk. With the selection option checked, the existing selection is kept; with
            // the other options the selection is rebuilt through Selezione_Globale.
            if (Rb_Tutte_Vista_Attiva.Enabled)
            {
                //ZalviRa RP - Nascondi le Entità NON collegate nel Progetto POPOLA_GRIGLA

                KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_Entita_Associate = false;
                KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_Entita_Non_Associate = false;

                KernelDichiarazioni.Dichiarazioni_Globali.Nascondi_Entita_Associate = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Nascondi_Entita_Non_Associate = false;

                if (Rb_Tutte_Vista_Attiva.Checked)
                {
                    KernelDichiarazioni.RRD_Revit.SelezioneAttiva = null;
                    KernelMain.Form_Main.Selezione_Globale(false, false);
                }
                else if (Rb_Tutte_Progetto_Attivo.Checked)
                {
                    KernelDichiarazioni.RRD_Revit.SelezioneAttiva = null;
                    KernelMain.Form_Main.Selezione_Globale(false, true);
                }

                KernelDichiarazioni.RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();

                Visualizza_Revit = true;
            }

            if (Visualizza_Revit)
            {
                // In Revit mode the project items come from the global TblEP table loaded here,
                // not from Lista_EP, and TotRec holds MaxEP.
                KernelDichiarazioni.RRD_Revit.LeggiDatabase_Revit("P");

                TotRec = KernelDichiarazioni.Dichiarazioni_Globali.MaxEP;
            }
            else
            {
                // In file mode the project file is read as text. The item list is the block
                // between "<TblEP>" and "</TblEP>", one item per line.
                ElencoTraqueFile = File.OpenText(Leggi_File_Rrf);

                TotRec = 1;

                while ((Elemento = ElencoTraqueFile.ReadLine()) != null)
                {
                    // Two leading spaces make a tag at column 0 report index 2. For example
                    // "<TblEP>" becomes "  <TblEP>", so the "> 0" test below also accepts a tag at
                    // the start of the line.
                    Elemento = "  " + Elemento;

                    if (Elemento.IndexOf("<TblEP>", 0) > 0)
                    {
                        Elemento = ElencoTraqueFile.ReadLine();

                        while (Elemento != null && Elemento.IndexOf("</TblEP>", 0) < 0)
                        {
                            // A full item line has both "<i>" and "</FileNameDocumento>". It is
                            // stored at TotRec, and TotRec then moves on to the next slot.
                            if (Elemento.IndexOf("<i>", 0) > -1 && Elemento.IndexOf("</FileNameDocumento>", 0) > -1)
                            {
                                Lista_EP[TotRec].IdEP = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEP", Elemento));

                                Lista_EP[TotRec].Tariffa = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Tariffa", Elemento);

                                // A tariff containing " | " must pass VerificaDetrazione.
                                // Otherwise the scan shows an error, closes the form and returns
                                // false.
                                if (Lista_EP[TotRec].Tariffa.IndexOf(" | ") > -1 && KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(Lista_EP[TotRec].Tariffa) == false)
                                {
                                    MessageBox.Show(this, Kernel_Lingua.cl.Str(4873) + "\n\n" + Leggi_File_Rrf + "\n\n" + Kernel_Lingua.cl.Str(4874) + " ElvoLor!" + "\n\n" + Kernel_Lingua.cl.Str(4875), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Close();
                                    Dispose();
                                    ElencoTraqueFile.Close();
                                    return false;
                                }

                                // Stored descriptions use CarattereACapo for line breaks. They are
                                // turned into real line breaks for display, the reverse of what
                                // Btn_Aggiorna_Click does before writing.
                                FileRrfTmp01 = KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesRidotta", Elemento).Trim());
                                FileRrfTmp01 = FileRrfTmp01.Replace(KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo, Environment.NewLine);
                                Lista_EP[TotRec].DesSintetica = FileRrfTmp01;

                                FileRrfTmp02 = KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesEstesa", Elemento).Trim());
                                FileRrfTmp02 = FileRrfTmp02.Replace(KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo, Environment.NewLine);
                                Lista_EP[TotRec].DesEstesa = FileRrfTmp02;

                                FileRrfTmp03 = KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesBreve", Elemento).Trim());
                                FileRrfTmp03 = FileRrfTmp03.Replace(KernelDichiarazioni.Dichiarazioni_Globali.CarattereACapo, Environment.NewLine);
                                Lista_EP[TotRec].DesBreve = FileRrfTmp03;

                                #region Controllo sulle descrizioni
                                // When the short description is non-blank, a brief or extended
                                // description that is "0" or blank takes its value. For example,
                                // DesBreve "0" with DesSintetica "Wall" becomes "Wall".
                                try
                                {
                                    if (Lista_EP[TotRec].DesSintetica.Trim() != "")
                                    {
                                        if (Lista_EP[TotRec].DesEstesa.Trim() == "0")
                                        {
                                            Lista_EP[TotRec].DesEstesa = Lista_EP[TotRec].DesSintetica;
                                        }

                                        if (Lista_EP[TotRec].DesBreve.Trim() == "0")
                                        {
                                            Lista_EP[TotRec].DesBreve = Lista_EP[TotRec].DesSintetica;
                                        }

                                        if (Lista_EP[TotRec].DesEstesa.Trim() == "")
                                        {
                                            Lista_EP[TotRec].DesEstesa = Lista_EP[TotRec].DesSintetica;
                                        }

                                        if (Lista_EP[TotRec].DesBreve.Trim() == "")
                                        {
                                            Lista_EP[TotRec].DesBreve = Lista_EP[TotRec].DesSintetica;
                                        }
                                    }
                                }
                                catch
                                {

                                }
                                #endregion

                                Lista_EP[TotRec].UnMisura = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("UnMisura", Elemento);
                                Lista_EP[TotRec].Prezzo1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Prezzo1", Elemento);

                                Lista_EP[TotRec].TipoFormato = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("TipoFormato", Elemento);
                                Lista_EP[TotRec].Versione = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Versione", Elemento);
                                Lista_EP[TotRec].FileNameDocumento = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("FileNameDocumento", Elemento);

                                TotRec++;
                            }
                            else
                            {
                                Conta = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("i", Elemento));
                                IdEP = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEP", Elemento));

                                if (Conta > 0 && IdEP > 0)
                                {
                                    if (TotRec < Conta)
                                    {
                                        TotRec = Conta;
                                    }

                                    Lista_EP[TotRec].IdEP = IdEP;

                                    Lista_EP[TotRec].Tariffa = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Tariffa", Elemento);
                                    Lista_EP[TotRec].DesSintetica = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesRidotta", Elemento);
                                    Lista_EP[TotRec].DesBreve = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesBreve", Elemento);
                                    Lista_EP[TotRec].DesEstesa = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesEstesa", Elemento);
                                    Lista_EP[TotRec].UnMisura = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("UnMisura", Elemento);
                                    Lista_EP[TotRec].Prezzo1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Prezzo1", Elemento);

                                    Lista_EP[TotRec].TipoFormato = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("TipoFormato", Elemento);
                                    Lista_EP[TotRec].Versione = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Versione", Elemento);
                                    Lista_EP[TotRec].FileNameDocumento = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("FileNameDocumento", Elemento);

                                    Messaggio = Kernel_Lingua.cl.Str(393) + Environment.NewLine;
                                    Messaggio += Leggi_File_Rrf;

                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(394) + Environment.NewLine;

                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(395) + IdEP.ToString();
                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(396) + Lista_EP[TotRec].Tariffa;
                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(397) + Lista_EP[TotRec].DesSintetica;
                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(398) + Lista_EP[TotRec].UnMisura;
                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(399) + Lista_EP[TotRec].Prezzo1;

                                    Messaggio = Messaggio + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(400);

                                    MessageBox.Show(this, Messaggio, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    Close();
                                    Dispose();
                                    ElencoTraqueFile.Close();
                                    return false;
                                }
                                else
                                {
                                    Messaggio = Kernel_Lingua.cl.Str(393) + Environment.NewLine;
                                    Messaggio += Leggi_File_Rrf;
                                    Messaggio = Messaggio + Environment.NewLine + Kernel_Lingua.cl.Str(401) + Environment.NewLine;

                                    Messaggio = Messaggio + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(400);

                                    MessageBox.Show(this, Messaggio, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    Close();
                                    Dispose();
                                    ElencoTraqueFile.Close();
                                    return false;
                                }
                            }

                            // The next line is read here. End of file or the closing tag ends the
                            // inner loop.
                            Elemento = ElencoTraqueFile.ReadLine();

                            if (Elemento == null || Elemento.IndexOf("</TblEP>", 0) > -1)
                            {
                                break;
                            }
                        }

                        // The closing tag must start the line; an indented "</TblEP>" counts as
                        // malformed and closes the form with message 281.
                        if (Elemento.IndexOf("</TblEP>", 0) != 0)
                        {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(281), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                            Close();
                            Dispose();
                            ElencoTraqueFile.Close();
                            return false;
                        }
                    }
                }

                ElencoTraqueFile.Close();
                ElencoTraqueFile.Dispose();
                ElencoTraqueFile = null;

                // TotRec pointed one past the last stored item. Subtracting 1 gives the item
                // count, for example slots 1–3 filled gives 4, which becomes 3. A block with no
                // items gives 0 and the no-items message below.
                TotRec = TotRec - 1;
            }

            if (TotRec == 0)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(688), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            #region Lettura File Selezionato

            // The list path is derived again from the source radios with the same rule
            // Btn_Scansiona_Click checked, and its existence is checked again.
            Nfile = "";

            if (Rb_File_Dcf.Checked && Txt_File_Dcf.Text.Trim() != "") Nfile = Txt_File_Dcf.Text.Trim();
            if (Rb_File_Xpwe.Checked && Txt_File_Xpwe.Text.Trim() != "") Nfile = Txt_File_Xpwe.Text.Trim();
            if (Rb_File_Xml.Checked && Txt_File_Xml.Text.Trim() != "") Nfile = Txt_File_Xml.Text.Trim();

            if (Nfile == "")
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(689) + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (File.Exists(Nfile) == false)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(690) + "\n\n" + Nfile + "\n\n" + Kernel_Lingua.cl.Str(691) + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            #endregion

            #region Popola_Griglia

            string PrezzoDaAggiornare = "";

            // Maps the combo text back to an element name. The strings must match the items added
            // in Form_UpdateEp_Load for a mapping to happen.
            if (CmbPrezzi.Text == Kernel_Lingua.cl.Str(621)) PrezzoDaAggiornare = "Prezzo1";
            if (CmbPrezzi.Text == Kernel_Lingua.cl.Str(622)) PrezzoDaAggiornare = "Prezzo2";
            if (CmbPrezzi.Text == Kernel_Lingua.cl.Str(623)) PrezzoDaAggiornare = "Prezzo3";
            if (CmbPrezzi.Text == Kernel_Lingua.cl.Str(624)) PrezzoDaAggiornare = "Prezzo4";
            if (CmbPrezzi.Text == Kernel_Lingua.cl.Str(625)) PrezzoDaAggiornare = "Prezzo5";

            RecEP[] Listino_DCF = new RecEP[0];

            // VociEp888 is reset before the conversion. Afterwards, 0 means no tariffs, -1 makes
            // this method return false without a message, and any other value is the number of
            // lines to read from Tmp.Xml.
            Update_EP.Program.VociEp888 = 0;

            // TopMost is cleared for the duration of Listino and restored afterwards, so this form
            // stays on top of other windows only outside that call.
            TopMost = false;
            Update_EP.Program.Listino(Nfile);
            System.Windows.Forms.Application.DoEvents();

            TopMost = true;

            if (Update_EP.Program.VociEp888 == 0)
            {
                MessageBox.Show(this, "Nel listino:\n\n" + Nfile + "\n\nnon sono state rilevate tariffe da confrontare!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (Update_EP.Program.VociEp888 != -1)
            {
                // Listino's output is read from Tmp.Xml in Prg_Path, one row per line. If the file
                // is missing, Listino_DCF stays empty and Id_Listino_Dcf keeps its starting value
                // of 1.
                string TmpSTR = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + @"\Tmp.Xml";

                if (File.Exists(TmpSTR))
                {
                    StreamReader ListaFile_Memo = File.OpenText(TmpSTR);

                    string Elemento_DCF = "";

                    string D1A;
                    string D1B;
                    string D1C;
                    string D1D;
                    string D1H;
                    string D1E;
                    string D1F;
                    string D1G;

                    // The array is sized to VociEp888 and exactly that many lines are read. Lines
                    // missing at the end come back as null, throw in the tag search, and are
                    // counted as malformed.
                    Listino_DCF = new RecEP[Update_EP.Program.VociEp888];

                    int Conta1 = 0;
                    int Conta2 = 0;

                    // RecLst advances only for accepted rows, so accepted entries are packed from
                    // index 0 and RecLst ends as their count.
                    long RecLst = (Int32)Conta1;

                    for (long RecNow = 0; RecNow < Update_EP.Program.VociEp888; RecNow++)
                    {
                        Elemento_DCF = ListaFile_Memo.ReadLine();

                        // Empty lines are skipped without being counted as accepted or malformed.
                        if (Elemento_DCF != "")
                        {
                            try
                            {
                                D1A = "";
                                D1B = "";
                                D1C = "";
                                D1D = "";
                                D1E = "";
                                D1F = "";
                                D1G = "";
                                D1H = "";

                                // Each row is one line with <Rigo> and the tags A–H. Every value
                                // is the text after its opening tag up to its closing tag. A
                                // missing closing tag makes Substring throw, and the row is
                                // counted in Conta2. A line without <Rigo> leaves all values
                                // empty.
                                if (Elemento_DCF.IndexOf("<Rigo>") > -1 && Elemento_DCF.IndexOf("</Rigo>") > -1)
                                {
                                    D1A = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<A>") + 3);
                                    D1A = D1A.Substring(0, D1A.IndexOf("</A>"));

                                    D1B = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<B>") + 3);
                                    D1B = D1B.Substring(0, D1B.IndexOf("</B>"));

                                    D1C = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<C>") + 3);
                                    D1C = D1C.Substring(0, D1C.IndexOf("</C>"));

                                    D1D = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<D>") + 3);
                                    D1D = D1D.Substring(0, D1D.IndexOf("</D>"));

                                    D1E = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<E>") + 3);
                                    D1E = D1E.Substring(0, D1E.IndexOf("</E>"));

                                    D1F = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<F>") + 3);
                                    D1F = D1F.Substring(0, D1F.IndexOf("</F>"));

                                    D1G = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<G>") + 3);
                                    D1G = D1G.Substring(0, D1G.IndexOf("</G>"));

                                    D1H = Elemento_DCF.Substring(Elemento_DCF.IndexOf("<H>") + 3);
                                    D1H = D1H.Substring(0, D1H.IndexOf("</H>"));
                                }

                                Listino_DCF[RecLst].Tariffa = "";
                                Listino_DCF[RecLst].DesBreve = "";
                                Listino_DCF[RecLst].DesEstesa = "";
                                Listino_DCF[RecLst].DesSintetica = "";
                                Listino_DCF[RecLst].UnMisura = "";
                                Listino_DCF[RecLst].Prezzo1 = "";

                                // Standard mapping A–F. A price is stripped of "€"; a positive
                                // parse is rewritten with ToString, and commas become dots. Under
                                // a comma-decimal culture, "12,50 €" → 12.5 → "12,5" → "12.5". In
                                // this mode even a line with empty values is accepted.
                                if (Chk_Crb.Checked == false)
                                {
                                    Listino_DCF[RecLst].Tariffa = D1A.Trim();
                                    Listino_DCF[RecLst].DesSintetica = D1B.Trim();
                                    Listino_DCF[RecLst].DesBreve = D1C.Trim();
                                    Listino_DCF[RecLst].DesEstesa = D1D.Trim();
                                    Listino_DCF[RecLst].UnMisura = D1E.Trim();

                                    if (D1F != "")
                                    {
                                        D1F = D1F.Replace("€", "");

                                        double Converto = 0;

                                        double.TryParse(D1F, out Converto);

                                        if (Converto > 0) D1F = Converto.ToString();
                                    }

                                    D1F = D1F.Replace(",", ".");

                                    Listino_DCF[RecLst].Prezzo1 = D1F.Trim();
                                    RecLst++;
                                }
                                else
                                {
                                    // The Chk_Crb layout accepts only rows with A, B and C all
                                    // non-blank. The tariff is built as "[A_B] C", for example A
                                    // "1", B "X", C "C.01" gives "[1_X] C.01". D and E fill the
                                    // short and brief descriptions, F the unit and G the price.
                                    if (D1A.Trim() != "" && D1B.Trim() != "" && D1C.Trim() != "")
                                    {
                                        Listino_DCF[RecLst].Tariffa = "[" + D1A.Trim() + "_" + D1B.Trim() + "] " + D1C.Trim();
                                        Listino_DCF[RecLst].DesSintetica = D1D;
                                        Listino_DCF[RecLst].DesBreve = D1E;
                                        Listino_DCF[RecLst].DesEstesa = "";
                                        Listino_DCF[RecLst].UnMisura = D1F.Trim();

                                        if (D1G != "")
                                        {
                                            D1G = D1G.Replace("€", "");

                                            double Converto = 0;

                                            double.TryParse(D1G, out Converto);

                                            if (Converto > 0) D1G = Converto.ToString();
                                        }

                                        D1G = D1G.Replace(",", ".");

                                        Listino_DCF[RecLst].Prezzo1 = D1G.Trim();
                                        RecLst++;
                                    }
                                }
                            }
                            catch
                            {
                                Conta2++;
                            }
                        }
                    }

                    ListaFile_Memo.Close();
                    ListaFile_Memo.Dispose();
                    ListaFile_Memo = null;

                    // The count of accepted rows becomes the list size used by every comparison
                    // that follows.
                    Id_Listino_Dcf = RecLst;

                    Conta = Conta2;

                    // Rows that threw while parsing are reported only as a count, and the scan
                    // continues with the accepted ones.
                    if (Conta > 0)
                    {
                        MessageBox.Show(this, "Nel listino:\n\n" + Nfile + "\n\nsono state rilevate " + Conta.ToString() + " rige non conformi alla formattazione prevista!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The temporary file is removed after parsing. A failed delete is ignored, and
                    // the next conversion replaces the file.
                    try
                    {
                        if (File.Exists(TmpSTR))
                        {
                            File.Delete(TmpSTR);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                return false;
            }
            #endregion

            // A list in which no row was accepted stops the scan before any comparison.
            if (Id_Listino_Dcf == 0)
            {
                Btn_Scansiona.Text = Caption_Btn_Scansiona;
                Btn_Scansiona.Refresh();

                MessageBox.Show(this, Kernel_Lingua.cl.Str(696) + "\n\n" + Kernel_Lingua.cl.Str(678), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            #region Confronto il contenuto dei due file...
            if (TotRec > 0)
            {
                if (Visualizza_Revit)
                {
                    // A false result clears everything the method added and sets TotRec to 0. The
                    // sort then runs on an empty grid, and the empty-grid check below shows
                    // message 697.
                    if (Gestione_Selezione_Revit(Listino_DCF, Id_Listino_Dcf) == false)
                    {
                        Griglia.Rows.Clear();
                        TotRec = 0;
                    }

                    Btn_Scansiona.Text = Caption_Btn_Scansiona;
                    Btn_Scansiona.Refresh();
                }
                else // Confrontare i listini del File Rrf...
                {
                    for (IdRec = 1; IdRec <= TotRec; IdRec++)
                    {
                        // Slots whose Tariffa is null were never filled and are skipped.
                        if (!Confrontabili.Contains("|" + IdRec.ToString() + "|") && Lista_EP[IdRec].Tariffa != null)
                        {
                            Elemento = Lista_EP[IdRec].Tariffa;

                            // Confronto_Valori scans indices 0 through its last argument
                            // inclusive. Listino_DCF is filled from index 0 to Id_Listino_Dcf - 1,
                            // so the bound passed here is the last filled index.
                            TrovataDoppia = Confronto_Valori(Elemento, Listino_DCF, Id_Listino_Dcf - 1);

                            if (TrovataDoppia > -1)
                            {
                                Evidenzia_DesEstesa = false;
                                Evidenzia_DesBreve = false;
                                Evidenzia_DesSintetica = false;
                                Evidenzia_Prezzo = false;
                                Evidenzia = false;

                                // An empty price counts as 0, as in the Revit scan.
                                Dbl1 = Lista_EP[IdRec].Prezzo1.Trim() != "" ? Convert.ToDouble(Lista_EP[IdRec].Prezzo1.Replace(".", ",")) : 0;
                                Dbl2 = Listino_DCF[TrovataDoppia].Prezzo1.Trim() != "" ? Convert.ToDouble(Listino_DCF[TrovataDoppia].Prezzo1.Replace(".", ",")) : 0;

                                if (Chk_Prezzo.Checked && Dbl1 != Dbl2)
                                {
                                    Evidenzia = true;
                                    Evidenzia_Prezzo = true;
                                }

                                if (Chk_Breve.Checked && Lista_EP[IdRec].DesBreve.ToLower() != Listino_DCF[TrovataDoppia].DesBreve.ToLower())
                                {
                                    Evidenzia = true;

                                    Evidenzia_DesBreve = true;
                                }

                                if (Chk_Estesa.Checked && Lista_EP[IdRec].DesEstesa.ToLower() != Listino_DCF[TrovataDoppia].DesEstesa.ToLower())
                                {
                                    Evidenzia = true;

                                    Evidenzia_DesEstesa = true;
                                }

                                if (Chk_Sintetica.Checked && Lista_EP[IdRec].DesSintetica.ToLower() != Listino_DCF[TrovataDoppia].DesSintetica.ToLower())
                                {
                                    Evidenzia = true;

                                    Evidenzia_DesSintetica = true;
                                }

                                if (Evidenzia)
                                {
                                    // Column 0 receives the item's IdEP, which
                                    // Btn_Aggiorna_Click compares with the IdEP found on each
                                    // line of the file.
                                    Griglia.Rows.Add(Lista_EP[IdRec].IdEP, false,
                                        Lista_EP[IdRec].Tariffa,
                                        Lista_EP[IdRec].DesSintetica,
                                        Listino_DCF[TrovataDoppia].DesSintetica,
                                        Lista_EP[IdRec].DesBreve,
                                        Listino_DCF[TrovataDoppia].DesBreve,
                                        Lista_EP[IdRec].DesEstesa,
                                        Listino_DCF[TrovataDoppia].DesEstesa,
                                        Lista_EP[IdRec].UnMisura,
                                        Dbl1.ToString() + " €",
                                        Dbl2.ToString() + " €");

                                    // Record indices go into Confrontabili in the same "|n|" form
                                    // as LstEP in Gestione_Selezione_Revit.
                                    Confrontabili = "|" + IdRec.ToString() + "|" + Confrontabili;

                                    if (Evidenzia_DesSintetica)
                                    {
                                        Evidenzia_Cella(3);
                                    }

                                    if (Evidenzia_DesBreve)
                                    {
                                        Evidenzia_Cella(5);
                                    }

                                    if (Evidenzia_DesEstesa)
                                    {
                                        Evidenzia_Cella(7);
                                    }

                                    if (Evidenzia_Prezzo)
                                    {
                                        Evidenzia_Cella(10);
                                    }
                                }
                            }
                        }
                    }
                }

                // Sorting by tariff happens only after every highlight has been applied to its
                // freshly added last row. The cell styles move together with their rows.
                Griglia.Sort(Griglia.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
            }
            else
            {
                Btn_Scansiona.Text = Caption_Btn_Scansiona;
                Btn_Scansiona.Refresh();

                MessageBox.Show(this, Kernel_Lingua.cl.Str(697), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
            #endregion

            // An empty grid here means no item differed in the chosen fields, and the scan button
            // text is restored before the message.
            if (Griglia.Rows.Count == 0)
            {
                Btn_Scansiona.Text = Caption_Btn_Scansiona;
                Btn_Scansiona.Refresh();

                MessageBox.Show(this, Kernel_Lingua.cl.Str(697), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
            else
            {
                // The results are ready: selection, copy and update are enabled, and the scan
                // button stays hidden until a tab below 4 is selected.
                BtnSelTutto.Enabled = true;
                BtnDeSelTutto.Enabled = true;

                Btn_Aggiorna.Enabled = true;

                BtnDeSelTutto.Visible = false;
                BtnSelTutto.Visible = true;

                Btn_CopiaNegliAppunti.Visible = true;
                Btn_CopiaNegliAppunti.Enabled = true;

                Btn_Scansiona.Visible = false;

                // In the Chk_Crb layout the headers switch to fixed English text, and the extended
                // description columns 7 and 8 are hidden because that layout has no such field.
                if (Chk_Crb.Checked)
                {
                    Griglia.Columns[3].HeaderText = "Title current";
                    Griglia.Columns[4].HeaderText = "Title new";

                    Griglia.Columns[5].HeaderText = "Descriprion current";
                    Griglia.Columns[6].HeaderText = "Description new";

                    Griglia.Columns[7].Visible = false;
                    Griglia.Columns[8].Visible = false;

                    Griglia.Columns[10].HeaderText = "Price current";
                    Griglia.Columns[11].HeaderText = "Price new";
                }

                Griglia.Visible = true;
                Griglia.ClearSelection();

                // The Revit-mode message also reports how many elements were in SelezioneAttiva.
                // Both messages give the list size and the number of rows found.
                if (Rb_Tutte_Vista_Attiva.Enabled)
                {
                    Btn_Scansiona.Text = Caption_Btn_Scansiona;
                    Btn_Scansiona.Refresh();

                    MessageBox.Show(this, "Il listino selezionato contiene " + Id_Listino_Dcf.ToString() + " tariffe." + "\n\n" + Kernel_Lingua.cl.Str(698) + KernelDichiarazioni.RRD_Revit.SelezioneAttiva.Count.ToString() + Kernel_Lingua.cl.Str(699) + Griglia.Rows.Count.ToString() + Kernel_Lingua.cl.Str(700), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Btn_Scansiona.Text = Caption_Btn_Scansiona;
                    Btn_Scansiona.Refresh();

                    MessageBox.Show(this, "Il listino selezionato contiene " + Id_Listino_Dcf.ToString() + " tariffe." + "\n\n" + Kernel_Lingua.cl.Str(701) + Griglia.Rows.Count.ToString() + Kernel_Lingua.cl.Str(700), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;
            }
        }

        private void Chk_Crb_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }

        /// <summary>
        /// Selects every cell and places the grid's clipboard content on the clipboard. The
        /// selection stays on all cells afterwards, and any failure is shown with the exception
        /// text.
        /// </summary>
        private void Btn_CopiaNegliAppunti_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Clipboard.Clear();

            try
            {
                Griglia.SelectAll();

                Clipboard.SetDataObject(Griglia.GetClipboardContent());

                Griglia.Select();

                Griglia.Refresh();

                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(4211), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Errore)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(4210) + Errore.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
