/*
 * Connects the measurement tables to the open host model. LeggiDatabase_Revit clears TblEP, TblFrm
 * and TblCmpt and refills them from the project's .dei file, using the paths AggiornaContesto
 * stored on RRD.Revit; RRD_Civil calls it too. TrovaFamiglia and Traduci produce the texts rules
 * are matched with: TrovaFamiglia builds "Family: Type", and Traduci maps category names between
 * the host's language and the Italian names rules are stored with. The remaining methods read the
 * selection and write the price-list parameters. ScriviParametro is the single write path used by
 * Archivia_Valori_Form_Misurazioni and Rimuovi_Parametri, and Rimuovi_Parametri finds materials
 * through Trova_Materiale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace KernelDichiarazioni
{
    /// <summary>
    /// Host-side services: the selection, categories and families, parameters and the reader of
    /// the project's .dei file.
    /// </summary>
    public class RRD_Revit
    {
        public static ICollection<ElementId> SelezioneAttiva;

        public static double Mat_Spessore_Strato = 0;
        public static double Mat_Spessore_Muro = 0;
        public static int Mat_Qta_Strati = 0;
        public static int Mat_Prog_Strato = 0;
        public static long Mat_Id_Materiale = 0;
        public static string Mat_Nome_Materiale = "";
        public static string Mat_Funzione_Strato = "";

        /// <summary>
        /// Name of the element's category, "" when it has none.
        /// </summary>
        public static string CalcCat(Element Elemento)
        {
            // An element without a category gives "", which TrovaFamiglia turns into the
            // no-criterion text.
            if (Elemento.Category == null)
            {
                return "";
            }
            return Elemento.Category.Name;
        }

        /// <summary>
        /// The family text the family rules are linked to: "Family: Type", the family being the
        /// loaded family or, for system families, the category. Without a category the element has
        /// no criterion (cl.Str(546)); without a type its family can't be found (cl.Str(546) + ":").
        /// Famiglia_Originale and Tipo_Entita_Originale keep the two parts.
        /// </summary>
        public static string TrovaFamiglia(string Categoria, Element Elemento)
        {
            // For an element without a type, GetTypeId gives an invalid id and GetElement returns
            // null, which leads to the Str(546) + ": " result.
            Element Tipo = Elemento.Document.GetElement(Elemento.GetTypeId());
            // The globals are reset before any check, so they never keep the previous element's
            // values, even on the early return.
            Dichiarazioni_Globali.Famiglia_Originale = Kernel_Lingua.cl.Str(546);
            Dichiarazioni_Globali.Tipo_Entita_Originale = "";
            if (Categoria.Trim() == "")
            {
                return Kernel_Lingua.cl.Str(546);
            }
            if (Tipo != null)
            {
                // Loaded families give their family name. System types such as wall types are not
                // FamilySymbol and fall back to the category: a type 80x210 of family Porta 80
                // gives "Porta 80: 80x210", and a wall type Base 30 in category Muri gives "Muri:
                // Base 30".
                Dichiarazioni_Globali.Famiglia_Originale = Tipo is FamilySymbol Simbolo && Simbolo.Family != null ? Simbolo.Family.Name : Categoria;
                Dichiarazioni_Globali.Tipo_Entita_Originale = Tipo.Name;
            }
            return Dichiarazioni_Globali.Famiglia_Originale + ": " + Dichiarazioni_Globali.Tipo_Entita_Originale;
        }

        /// <summary>
        /// Host category names in the five interface languages (Italian, English, Spanish,
        /// German, French), aliases split by "|", as the code compares them.
        /// </summary>
        private static readonly string[][] Nomi_Categorie =
        {
            new[] { "Muri", "Walls", "Muros", "Wände", "Murs" },
            new[] { "Pavimenti|Solette", "Floors", "Suelos", "Geschossdecken", "Sols" },
            new[] { "Fondazioni strutturali", "Structural Foundations", "Cimentación estructural", "Fundamente", "Fondations" },
            new[] { "Controsoffitti", "Ceilings|Cellings", "Techos", "Decken", "Plafonds" },
            new[] { "Tetti", "Roofs", "Cubiertas", "Dächer", "Toit" },
            new[] { "Materiali", "Materials", "Materiales", "Materialien", "Matèriaux" },
            new[] { "Dividi superficie", "Split Face|Face splitter", "Dividir cara", "Fläche trennen", "Scinder la face" },
        };

        /// <summary>
        /// Verso true: a category name of the host's language to the Italian one the rules are
        /// stored with; false: an Italian name to the host's language (Revit_In_* flags). Names
        /// not in the list come back unchanged.
        /// </summary>
        public static string Traduci(string Nome, bool Verso)
        {
            // The first flag set wins, checked in the order English, Spanish, German, French; with
            // none set, the host counts as Italian (column 0).
            int Lingua_Host = Dichiarazioni_Globali.Revit_In_Inglese ? 1 : Dichiarazioni_Globali.Revit_In_Spagnolo ? 2 : Dichiarazioni_Globali.Revit_In_Tedesco ? 3 : Dichiarazioni_Globali.Revit_In_Francese ? 4 : 0;
            foreach (string[] Riga in Nomi_Categorie)
            {
                for (int Lingua = 0; Lingua < Riga.Length; Lingua++)
                {
                    // Nome is trimmed for the match and compared exactly, with case, so "walls" is
                    // not found; an unchanged name comes back untrimmed.
                    if (Array.IndexOf(Riga[Lingua].Split('|'), Nome.Trim()) < 0)
                    {
                        continue;
                    }
                    // A foreign name becomes the first Italian alias: "Walls" gives "Muri" and
                    // "Ceilings" gives "Controsoffitti".
                    if (Verso && Lingua > 0)
                    {
                        return Riga[0].Split('|')[0];
                    }
                    // An Italian name becomes the host's first alias: "Solette" on an English host
                    // gives "Floors".
                    if (!Verso && Lingua == 0 && Lingua_Host > 0)
                    {
                        return Riga[Lingua_Host].Split('|')[0];
                    }
                    // Every other hit comes back unchanged: an Italian name with Verso true, any
                    // name on an Italian host, or a foreign name with Verso false ("Walls" stays
                    // "Walls" on a Spanish host). The first column holding the name decides.
                    return Nome;
                }
            }
            return Nome;
        }

        /// <summary>
        /// Opens the parameter picker on the first selected element (RRD.Istanza) and returns the
        /// chosen parameter ("p$" and its name), "" when none is chosen.
        /// </summary>
        public static string LeggiParametri(bool Tariffa, string Valori, bool IFC, bool MagiCAD, bool Istanza, bool Tipo)
        {
            // Only the first selected element is taken; with no selection, RRD.Istanza keeps its
            // earlier value.
            foreach (ElementId Id in RRD.Revit.UIDoc.Selection.GetElementIds())
            {
                RRD.Istanza = RRD.Revit.UIDoc.Document.GetElement(Id);
                break;
            }
            // Cleared before the dialog, so a value from an earlier pick is never returned.
            Dichiarazioni_Globali.ParametroSelezionato = "";
            Dichiarazioni_Globali.ValoreParametroSelezionato = "";
            Kernel.Form_Parametri Dialogo = new Kernel.Form_Parametri(Tariffa, IFC, MagiCAD, Istanza, Tipo);
            // Any result but OK clears both values again, so a cancelled dialog returns ""
            // whatever it set.
            if (Dialogo.ShowDialog() != DialogResult.OK)
            {
                Dichiarazioni_Globali.ParametroSelezionato = "";
                Dichiarazioni_Globali.ValoreParametroSelezionato = "";
            }
            return Dichiarazioni_Globali.ParametroSelezionato;
        }

        /// <summary>
        /// Writes Valore into the element's parameter NomeParametro; false when the element has no
        /// such parameter.
        /// </summary>
        public static bool ScriviParametro(Element Elemento, string Gruppo, string NomeParametro, string Valore)
        {
            // LookupParameter searches by name and takes the first match when several parameters
            // share it.
            Parameter Parametro = Elemento.LookupParameter(NomeParametro);
            if (Parametro == null)
            {
                return false;
            }
            // Returns the result of Set; the host API accepts model changes only inside an open
            // transaction on the document.
            return Parametro.Set(Valore);
        }

        /// <summary>
        /// Clears the price-list parameters (cl.Par_Tipo_A..E) of the material (id or name) of a
        /// layer rule being removed, when they still hold that rule's tariff.
        /// </summary>
        public static void Rimuovi_Parametri(string Materiale, string Tariffa, string DesBreve, string UnMisura, string Prezzo)
        {
            Element Elemento = Trova_Materiale(Materiale);
            // A missing material or parameter gives null, and nothing is cleared.
            Parameter Codice = Elemento == null ? null : Elemento.LookupParameter(Kernel_Lingua.cl.Par_Tipo_A);
            // Clears only when the code parameter still holds this rule's tariff (compared
            // trimmed), so a material that now carries another tariff keeps its values.
            if (Codice == null || (Codice.AsString() ?? "").Trim() != Tariffa.Trim())
            {
                return;
            }
            // All five parameters are emptied and each write result is ignored, so parameters the
            // material lacks are simply passed over.
            foreach (string Nome in new[] { Kernel_Lingua.cl.Par_Tipo_A, Kernel_Lingua.cl.Par_Tipo_B, Kernel_Lingua.cl.Par_Tipo_C, Kernel_Lingua.cl.Par_Tipo_D, Kernel_Lingua.cl.Par_Tipo_E })
            {
                ScriviParametro(Elemento, "", Nome, "");
            }
        }

        private static Element Trova_Materiale(string Materiale)
        {
            long Id;
            // Numeric text is read as an element id; the cast gives null when that id is not a
            // material, and a material whose name is all digits is only looked up by id.
            if (long.TryParse(Materiale.Trim(), out Id))
            {
                return RRD.Revit.Doc.GetElement(new ElementId(Id)) as Material;
            }
            // Otherwise returns the first material whose name equals the trimmed text, with case.
            foreach (Element Elemento in new FilteredElementCollector(RRD.Revit.Doc).OfClass(typeof(Material)))
            {
                if (Elemento.Name == Materiale.Trim())
                {
                    return Elemento;
                }
            }
            return null;
        }

        /// <summary>
        /// Lets the user tick the sizes (the "Dimensione" parameter, in mm) of the elements of the
        /// selected MEP element's kind that a rule measures; the choice goes to
        /// Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate as "$$I_MEP$|20|25|$$F_MEP$".
        /// False when nothing is chosen.
        /// </summary>
        public static bool Seleziona_Parametri_MEP()
        {
            // Only the first selected element sets the kind; with no selection, the method returns
            // false without a dialog.
            Element Primo = null;
            foreach (ElementId Id in RRD.Revit.UIDoc.Selection.GetElementIds())
            {
                Primo = RRD.Revit.Doc.GetElement(Id);
                break;
            }
            if (Primo == null)
            {
                return false;
            }
            List<string> Misure = new List<string>();
            // OfClass with the element's runtime class gathers every element of that class in the
            // document, not only the selected ones.
            foreach (Element Elemento in new FilteredElementCollector(RRD.Revit.Doc).OfClass(Primo.GetType()))
            {
                Parameter Dimensione = Elemento.LookupParameter("Dimensione");
                // Takes the display text of Dimensione without "mm", so "25 mm" gives "25";
                // missing or empty values are dropped, and each size is kept once.
                string Misura = Dimensione == null ? "" : (Dimensione.AsValueString() ?? "").Replace("mm", "").Trim();
                if (Misura != "" && !Misure.Contains(Misura))
                {
                    Misure.Add(Misura);
                }
            }
            // Ordinal order sorts sizes as text, so "100" comes before "25".
            Misure.Sort(string.CompareOrdinal);

            Form Dialogo = new Form();
            Dialogo.Text = Kernel_Lingua.cl.Str(1768);
            Dialogo.StartPosition = FormStartPosition.CenterParent;
            Dialogo.MinimizeBox = false;
            Dialogo.MaximizeBox = false;
            CheckedListBox Lista = new CheckedListBox();
            Lista.Dock = DockStyle.Fill;
            Lista.CheckOnClick = true;
            // Sizes chosen before come back ticked: with $$I_MEP$|20|25|$$F_MEP$, 20 and 25 are
            // pre-checked. The bars on both sides keep 2 from matching 20.
            string Elenco = KernelMisurazioni.Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate;
            foreach (string Misura in Misure)
            {
                Lista.Items.Add(Misura, Elenco.Contains("|" + Misura + "|"));
            }
            Button Ok = new Button();
            Ok.Text = "OK";
            Ok.Dock = DockStyle.Bottom;
            // The button's DialogResult closes the modal dialog with OK; closing it any other way
            // gives Cancel.
            Ok.DialogResult = DialogResult.OK;
            Dialogo.Controls.Add(Lista);
            Dialogo.Controls.Add(Ok);
            Dialogo.AcceptButton = Ok;
            // Cancelling or ticking nothing leaves the stored list as it was and returns false.
            if (Dialogo.ShowDialog() != DialogResult.OK || Lista.CheckedItems.Count == 0)
            {
                Dialogo.Dispose();
                return false;
            }
            // Rebuilt from the ticked items in list order, each followed by a bar.
            Elenco = "$$I_MEP$|";
            foreach (object Misura in Lista.CheckedItems)
            {
                Elenco = Elenco + Misura + "|";
            }
            KernelMisurazioni.Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate = Elenco + "$$F_MEP$";
            Dialogo.Dispose();
            return true;
        }

        /// <summary>
        /// On closing the measurement dialog, writes the price-list item of the rule shown, when
        /// it is linked (its id cell coloured as linked), into the ElvoLor parameters
        /// (cl.Par_Tipo_A..E) of what is measured: the type for family rules, the element(s) for
        /// instance rules, the material for material rules. Elements without them are left as
        /// they are.
        /// </summary>
        public static void Archivia_Valori_Form_Misurazioni(char Tipo, string IdEnt, DataGridView Griglia, TextBox Tariffa, TextBox DesSintetica, TextBox Prezzo, ComboBox UnMisura, ComboBox SuperCategorie)
        {
            // Nothing is written for Tipo 'A', without a document or current row, or when the grid
            // lacks the rule id column.
            if (Tipo == 'A' || RRD.Revit.Doc == null || Griglia.CurrentRow == null || Griglia.ColumnCount <= KernelMisurazioni.Form_Misurazioni_Dcl.IDX_COL_IDFRM)
            {
                return;
            }
            // The back colour of the rule id cell marks the link. Only the colours AssegnaColore
            // gives for Misurazioni and Stratificazioni count, and an empty tariff also stops
            // here.
            System.Drawing.Color Colore = Griglia[KernelMisurazioni.Form_Misurazioni_Dcl.IDX_COL_IDFRM, Griglia.CurrentRow.Index].Style.BackColor;
            if (Tariffa.Text.Trim() == "" || (Colore != Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni") && Colore != Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni")))
            {
                return;
            }
            // Uses the same list rule as AssociaEntFrm: an instance rule with an empty IdEnt
            // covers every id of Elenco_Id_Istanze_Multiple.
            string[] Elenco = Tipo == 'E' && IdEnt.Trim() == "" ? Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple : new[] { IdEnt };
            foreach (string Id in Elenco)
            {
                long Numero;
                // Ids that do not parse as numbers are skipped.
                Element Elemento = long.TryParse(Id.Trim(), out Numero) ? RRD.Revit.Doc.GetElement(new ElementId(Numero)) : null;
                if (Elemento != null && Tipo == 'F')
                {
                    // Family rules write to the element's type, so every instance of that type
                    // shows the values.
                    Elemento = RRD.Revit.Doc.GetElement(Elemento.GetTypeId());
                }
                if (Elemento == null)
                {
                    continue;
                }
                // Each write stands alone, so a missing parameter skips only its own value.
                ScriviParametro(Elemento, "", Kernel_Lingua.cl.Par_Tipo_A, Tariffa.Text.Trim());
                ScriviParametro(Elemento, "", Kernel_Lingua.cl.Par_Tipo_B, DesSintetica.Text.Trim());
                ScriviParametro(Elemento, "", Kernel_Lingua.cl.Par_Tipo_C, Prezzo.Text.Trim());
                ScriviParametro(Elemento, "", Kernel_Lingua.cl.Par_Tipo_D, UnMisura.Text.Trim());
                ScriviParametro(Elemento, "", Kernel_Lingua.cl.Par_Tipo_E, SuperCategorie.Text.Trim());
            }
        }

        /// <summary>
        /// Reads the project's .dei file (the one Dichiarazioni_Globali.ScriviDatabase writes)
        /// into the tables, each row at its saved index. A missing file leaves the tables empty.
        /// Chiamante names the caller.
        /// </summary>
        public static bool LeggiDatabase_Revit(string Chiamante)
        {
            string NomeFile;
            // A workset file name takes over when Workset_LeggiValori("R") returns true; otherwise
            // the file sits beside the project, so a project file name Casa gives Casa.dei.
            if (Dichiarazioni_Globali.Workset_LeggiValori("R"))
            {
                NomeFile = Dichiarazioni_Globali.Workset_NomeFileRrf;
            }
            else
            {
                NomeFile = RRD.Revit.FilePath + RRD.Revit.FileName + ".dei";
            }
            // Tables and counters are emptied before the file check, so a missing file leaves them
            // empty, and a read error leaves only the rows read so far.
            Array.Clear(Dichiarazioni_Globali.TblEP, 0, Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(Dichiarazioni_Globali.TblFrm, 0, Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(Dichiarazioni_Globali.TblCmpt, 0, Dichiarazioni_Globali.TblCmpt.Length);
            Dichiarazioni_Globali.MaxEP = 0L;
            Dichiarazioni_Globali.MaxFrm = 0L;
            Dichiarazioni_Globali.MaxCmpt = 0L;
            // Price-list paths 1 to 5 are cleared; index 0 is not touched.
            for (int n = 1; n < 6; n++)
            {
                Dichiarazioni_Globali.FileRec[n] = "";
            }
            if (!File.Exists(NomeFile))
            {
                // A missing file counts as loaded: FCarDb is set and true is returned, while
                // File_RRF_Corrente keeps its previous name.
                Dichiarazioni_Globali.FCarDb = true;
                return true;
            }
            try
            {
                string Tabella = "";
                foreach (string Letta in File.ReadLines(NomeFile))
                {
                    string Riga = Letta.Trim();
                    // Lines are trimmed, so indentation does not matter; opening tags switch the
                    // current table and closing tags end it.
                    if (Riga == "<TblEP>" || Riga == "<TblFrm>" || Riga == "<TblCmpt>")
                    {
                        Tabella = Riga;
                        continue;
                    }
                    if (Riga == "</TblEP>" || Riga == "</TblFrm>" || Riga == "</TblCmpt>")
                    {
                        Tabella = "";
                        continue;
                    }
                    if (Tabella == "<TblEP>")
                    {
                        // Rows go to their saved index i, not in read order, and MaxEP becomes the
                        // highest index seen. Rows 1 and 3 give MaxEP 3 with row 2 left cleared
                        // (IdEP 0), which TrovaEPId refuses; an index past the array end throws
                        // and ends the read with false.
                        long i = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("i", Riga));
                        Dichiarazioni_Globali.TblEP[i].IdEP = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdEP", Riga));
                        Dichiarazioni_Globali.TblEP[i].Tariffa = Dichiarazioni_Globali.TrovaInXml("Tariffa", Riga);
                        Dichiarazioni_Globali.TblEP[i].DesSintetica = ACapo(Dichiarazioni_Globali.TrovaInXml("DesRidotta", Riga));
                        Dichiarazioni_Globali.TblEP[i].DesBreve = ACapo(Dichiarazioni_Globali.TrovaInXml("DesBreve", Riga));
                        Dichiarazioni_Globali.TblEP[i].DesEstesa = ACapo(Dichiarazioni_Globali.TrovaInXml("DesEstesa", Riga));
                        Dichiarazioni_Globali.TblEP[i].UnMisura = Dichiarazioni_Globali.TrovaInXml("UnMisura", Riga);
                        Dichiarazioni_Globali.TblEP[i].Prezzo1 = Dichiarazioni_Globali.TrovaInXml("Prezzo1", Riga);
                        Dichiarazioni_Globali.TblEP[i].TipoFormato = Dichiarazioni_Globali.TrovaInXml("TipoFormato", Riga);
                        Dichiarazioni_Globali.TblEP[i].Versione = Dichiarazioni_Globali.TrovaInXml("Versione", Riga);
                        Dichiarazioni_Globali.TblEP[i].FileNameDocumento = Dichiarazioni_Globali.TrovaInXml("FileNameDocumento", Riga);
                        Dichiarazioni_Globali.MaxEP = Math.Max(Dichiarazioni_Globali.MaxEP, i);
                    }
                    else if (Tabella == "<TblFrm>")
                    {
                        long i = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("i", Riga));
                        Dichiarazioni_Globali.TblFrm[i].IdFrm = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdFrm", Riga));
                        Dichiarazioni_Globali.TblFrm[i].IdEP = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdEP", Riga));
                        Dichiarazioni_Globali.TblFrm[i].NomeFrm = Dichiarazioni_Globali.TrovaInXml("NomeFrm", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Commento = Dichiarazioni_Globali.TrovaInXml("Commento", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Descrizione = ACapo(Dichiarazioni_Globali.TrovaInXml("Descrizione", Riga));
                        Dichiarazioni_Globali.TblFrm[i].PartiUguali = Dichiarazioni_Globali.TrovaInXml("PartiUguali", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Lunghezza = Dichiarazioni_Globali.TrovaInXml("Lunghezza", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Larghezza = Dichiarazioni_Globali.TrovaInXml("Larghezza", Riga);
                        Dichiarazioni_Globali.TblFrm[i].HPeso = Dichiarazioni_Globali.TrovaInXml("HPeso", Riga);
                        // Convert.ToBoolean accepts "True" or "False" in any letter case; any
                        // other text throws and ends the read.
                        Dichiarazioni_Globali.TblFrm[i].FlagNeg = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("FlagNeg", Riga));
                        Dichiarazioni_Globali.TblFrm[i].Multiriga = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("Multiriga", Riga));
                        Dichiarazioni_Globali.TblFrm[i].TipoEntita = Dichiarazioni_Globali.TrovaInXml("TipoEntita", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Fase = Dichiarazioni_Globali.TrovaInXml("Fase", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Intestazione = ACapo(Dichiarazioni_Globali.TrovaInXml("Intestazione", Riga));
                        Dichiarazioni_Globali.TblFrm[i].Detrazione_Strato = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("Detrazione_Strato", Riga));
                        Dichiarazioni_Globali.TblFrm[i].Condizioni = Dichiarazioni_Globali.TrovaInXml("Condizioni", Riga);
                        Dichiarazioni_Globali.MaxFrm = Math.Max(Dichiarazioni_Globali.MaxFrm, i);
                    }
                    else if (Tabella == "<TblCmpt>")
                    {
                        long i = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("i", Riga));
                        Dichiarazioni_Globali.TblCmpt[i].IdFrm = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdFrm", Riga));
                        Dichiarazioni_Globali.TblCmpt[i].IdEnt = Dichiarazioni_Globali.TrovaInXml("IdEnt", Riga);
                        Dichiarazioni_Globali.TblCmpt[i].TipoEnt = Dichiarazioni_Globali.TrovaInXml("TipoEnt", Riga);
                        Dichiarazioni_Globali.TblCmpt[i].NumProgMis = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("NumProgMis", Riga));
                        Dichiarazioni_Globali.MaxCmpt = Math.Max(Dichiarazioni_Globali.MaxCmpt, i);
                    }
                    else if (Riga.StartsWith("<NomeComputo>"))
                    {
                        // Header lines are recognised by their opening tag, and only outside table
                        // sections.
                        RRD.SetFileComputo(Dichiarazioni_Globali.TrovaInXml("NomeComputo", Riga));
                    }
                    else if (Riga.StartsWith("<Operatore>"))
                    {
                        Dichiarazioni_Globali.Operatore = Dichiarazioni_Globali.TrovaInXml("Operatore", Riga);
                    }
                    else if (Riga.StartsWith("<Comune>"))
                    {
                        Dichiarazioni_Globali.Comune = Dichiarazioni_Globali.TrovaInXml("Comune", Riga);
                    }
                    else if (Riga.StartsWith("<Provincia>"))
                    {
                        Dichiarazioni_Globali.Provincia = Dichiarazioni_Globali.TrovaInXml("Provincia", Riga);
                    }
                    else if (Riga.StartsWith("<Oggetto>"))
                    {
                        Dichiarazioni_Globali.Oggetto = Dichiarazioni_Globali.TrovaInXml("Oggetto", Riga);
                    }
                    else if (Riga.StartsWith("<Committente>"))
                    {
                        Dichiarazioni_Globali.Committente = Dichiarazioni_Globali.TrovaInXml("Committente", Riga);
                    }
                    else if (Riga.StartsWith("<ParteOpera>"))
                    {
                        Dichiarazioni_Globali.ParteOpera = Dichiarazioni_Globali.TrovaInXml("ParteOpera", Riga);
                    }
                    else if (Riga.StartsWith("<Impresa>"))
                    {
                        Dichiarazioni_Globali.Impresa = Dichiarazioni_Globali.TrovaInXml("Impresa", Riga);
                    }
                    else if (Riga.StartsWith("<Listino_1>"))
                    {
                        // All five price-list paths and the sync flags come from the single line
                        // that starts with <Listino_1>; a flag is true only for "1".
                        for (int n = 1; n <= 5; n++)
                        {
                            Dichiarazioni_Globali.FileRec[n] = Dichiarazioni_Globali.TrovaInXml("Listino_" + n, Riga);
                        }
                        Dichiarazioni_Globali.Sincronizza_SuperCapitoli = Dichiarazioni_Globali.TrovaInXml("Sincronizza_SuperCapitoli", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_Capitoli = Dichiarazioni_Globali.TrovaInXml("Sincronizza_Capitoli", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_SubCapitoli = Dichiarazioni_Globali.TrovaInXml("Sincronizza_SubCapitoli", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_IMDO = Dichiarazioni_Globali.TrovaInXml("Sincronizza_IMDO", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_IMAT = Dichiarazioni_Globali.TrovaInXml("Sincronizza_IMAT", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_IATT = Dichiarazioni_Globali.TrovaInXml("Sincronizza_IATT", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_ISIC = Dichiarazioni_Globali.TrovaInXml("Sincronizza_ISIC", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_Analisi = Dichiarazioni_Globali.TrovaInXml("Sincronizza_Analisi", Riga) == "1";
                    }
                    else if (Riga.StartsWith("<ProgressivoSalvataggiEseguiti>"))
                    {
                        Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("ProgressivoSalvataggiEseguiti", Riga));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or parse error shows the file name and message and returns false;
                // FCarDb is not set and File_RRF_Corrente keeps its previous name.
                MessageBox.Show(NomeFile + "\n\n" + ex.Message, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            Dichiarazioni_Globali.File_RRF_Corrente = NomeFile;
            Dichiarazioni_Globali.FCarDb = true;
            return true;
        }

        private static string ACapo(string Testo)
        {
            // Descriptions are stored on one line with CarattereACapo in place of each line break;
            // this turns each one back into Environment.NewLine.
            return Testo.Replace(Dichiarazioni_Globali.CarattereACapo, Environment.NewLine);
        }
    }
}
