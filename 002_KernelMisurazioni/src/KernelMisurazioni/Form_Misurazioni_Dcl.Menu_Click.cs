/*
 * Event handlers for the measurement form's two context menus and the controls that open them.
 * MenuGridStrip_Click runs a grid command chosen by the clicked item's position, and the positions
 * depend on whether a bracketed price-list code is in use. MenuVarStrip_Click chooses by the
 * clicked item's localized text: it inserts a Revit parameter into the focused text box, fills the
 * form from an entry picked in the measurement archive, or passes the text on to SetEditRigoText.
 * The label click and right-click handlers set the shared fields Tipo_Variabile, Intestazione_Menu
 * and TipoMenu before calling MenuVarStrip_Popup, so the menu is built for the caller's context.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using KernelDichiarazioni;
using KernelMisurazioni;
using Autodesk.Revit.DB.ExtensibleStorage;

using System.Data.OleDb;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
    {
        #region "MenuGridStrip_Click"
        /// <summary>
        /// Runs the grid command for the clicked item, found by its position in the menu. Positions
        /// the switches below do not list (for example 3 in normal mode) do nothing.
        /// </summary>
        private void MenuGridStrip_Click(object sender, EventArgs e)
        {
            ContextMenuStrip s = sender as ContextMenuStrip;
            int i = 0;
            int x = -1;
            string stringa = "";


            // Takes the first item reported as Selected as the clicked one, keeping its index in x
            // and its text in stringa.
            for (i = 0; i < s.Items.Count; i++)
            {
                if (s.Items[i].Selected)
                {
                    x = i;
                    stringa = s.Items[i].Text;
                    break;
                }
            }

            // Hides the menu before running the command, so it is not still open behind any dialog
            // the command shows.
            s.Visible = false;

            // Returns without action when no item is selected or the selected item has no text.
            if (x == -1 || stringa == "")
            {
                return;
            }

            // A tariff text holding both "[" and "] " switches to price-list mode. Once
            // Kernel_CRB.Listino_CRB is set, the mode stays on even after the tariff text changes,
            // because the flag alone satisfies this test.
            if ((((TxTariffa.Text.IndexOf("[") > -1) && (TxTariffa.Text.IndexOf("] ") > -1)) || (Kernel_CRB.Listino_CRB == true)))
            {
                Kernel_CRB.Listino_CRB = true;

                // In price-list mode the menu has no "add" entry, so each command sits one
                // position lower than in normal mode: modify is 0 here but 1 below, duplicate 1
                // against 2, delete 3 against 4. Excel, Word, removal and the two family actions
                // have their own positions.
                switch (x)
                {
                    case 0:
                        ModificaMisurazione();
                        return;
                    case 1:
                        mnDuplica();
                        return;
                    case 3:
                        mnElimina();
                        return;
                    case 5:
                        mmAvvia_Excel();
                        return;
                    case 6:
                        mmAvvia_Word();
                        return;
                    case 8:
                        mnAssegnaRimuoveMisurazione(true, "R");
                        return;
                    case 10:
                        mnCaricaMisurazioniFamiglia();
                        return;
                    case 11:
                        mnImportaMisurazioniFamiglie();
                        return;
                }
                return;
            }
            else
            {
                // Normal-mode layout: 0 add, 1 modify, 2 duplicate, 4 delete, 6 Excel. Positions 8
                // and 10 depend on the selected grid row, and 11 to 13 load or import family
                // measurements.
                switch (x)
                {
                    case 0:
                        mnAggiungi();
                        break;
                    case 1:
                        ModificaMisurazione();
                        break;
                    case 2:
                        mnDuplica();
                        break;
                    case 4:
                        mnElimina();
                        break;
                    case 6:
                        mmAvvia_Excel();
                        break;
                    case 8:
                        // Reads column 1 of the first selected row when a row is selected;
                        // with none selected the row counts as uncoloured. A background colour equal to the Misurazioni or
                        // Stratificazioni colour marks the row as one of those kinds, and it is
                        // always handled with "R".
                        if (GridFormule.SelectedRows.Count > 0 && ((GridFormule[1, GridFormule.SelectedRows[0].Index].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni")) || (GridFormule[1, GridFormule.SelectedRows[0].Index].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))))
                            mnAssegnaRimuoveMisurazione(true,"R");
                        else
                        {
                            // No coloured row is selected here, so the form's Tipo chooses the
                            // mode: 'E' removes ("R") and any other value assigns ("C").
                            if (Tipo == 'E')
                                mnAssegnaRimuoveMisurazione(true, "R");
                            else
                                mnAssegnaRimuoveMisurazione(true, "C");
                        }
                        return;
                    // The same colour test as position 8: a Misurazioni or Stratificazioni row
                    // runs the assign/remove action with "C", and any other row (or none selected)
                    // loads the family's measurements instead.
                    case 10:
                        if (GridFormule.SelectedRows.Count > 0 && ((GridFormule[1, GridFormule.SelectedRows[0].Index].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni")) || (GridFormule[1, GridFormule.SelectedRows[0].Index].Style.BackColor == Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))))
                            mnAssegnaRimuoveMisurazione(true, "C");
                        else
                            mnCaricaMisurazioniFamiglia();
                        return;
                    case 11:
                        mnImportaMisurazioniFamiglie();
                        return;
                    case 12:
                        mnCaricaMisurazioniFamiglia();
                        break;
                    case 13:
                        mnImportaMisurazioniFamiglie();
                        break;
                    default:
                        break;
                }

                return;
            }
            
        }
        #endregion
        
        #region "MenuVarStrip_Click"

        /// <summary>
        /// Handles a click in the variables menu. It compares the item's text with localized string
        /// 1154 (Revit parameter insertion) and 1159 (archive selection), and passes any other text
        /// unchanged to SetEditRigoText.
        /// </summary>
        private void MenuVarStrip_Click(object sender, EventArgs e)
        {
            ContextMenuStrip s = sender as ContextMenuStrip;
            int i = 0;
            int x = -1;
            string stringa = "";


            //Acquisizione Messaggio Selezionato
            for (i = 0; i < s.Items.Count; i++)
            {
                if (s.Items[i].Selected)
                {
                    x = i;
                    stringa = s.Items[i].Text;
                    break;
                }
            }

            //Nasconde il Context Menù
            s.Visible = false;

            //Controlli Iniziali
            if (x == -1 || stringa == "")
            {
                return;
            }

            // The comparison uses the translated text, so the branch is chosen the same way in
            // every interface language.
            if (stringa == Kernel_Lingua.cl.Str(1154))
            {
                //Variabili Revit/Gruppi/WSet
                bool Visibile;
                // Testo keeps the focused text box. The boxes are checked in a fixed order, and if
                // more than one reported focus, the last one checked would win.
                System.Windows.Forms.TextBox Testo = null;

                Visibile = false;

                if (TxIntestazione.Focused == true)
                {
                    Testo = TxIntestazione;
                    Visibile = true;
                }
                
                if (TxDescrizione.Focused == true)
                {
                    Testo = TxDescrizione;
                    Visibile = true;
                }

                if (TxParUg.Focused == true)
                {
                    Testo = TxParUg;
                    Visibile = true;
                }

                if (TxLunghezza.Focused == true)
                {
                    Testo = TxLunghezza;
                    Visibile = true;
                }

                if (TxLarghezza.Focused == true)
                {
                    Testo = TxLarghezza;
                    Visibile = true;
                }

                if (TxHPeso.Focused == true)
                {
                    Testo = TxHPeso;
                    Visibile = true;
                }

                // Nothing happens when none of the six boxes has focus.
                if (Visibile)
                {
                    // The header box gets the parameter picker. The global display filter is set
                    // to "T" only for that call and cleared right after, so other pickers do not
                    // inherit it.
                    if (TxIntestazione.Focused == true)
                    {
                        Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "T";
                        Seleziona_Parametro(TxIntestazione);
                        Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "";
                    }
                    else
                    {
                        // For every other box the parameter value read from the current selection
                        // is appended wrapped in "$$" markers. For example, a value W appended to
                        // "2*" gives "2*$$W$$". A blank result appends nothing.
                        string Valore = KernelDichiarazioni.RRD_Revit.LeggiParametri(false, Range_Valori_Selezionati, false, false, false, false);

                        if (Valore.Trim() != "")
                            Testo.Text += "$$" + Valore + "$$";

                        if (Testo.Text.Length > 0)
                        {
                            // Moves the caret to the end of the text so the user goes on typing
                            // after the inserted value. Any exception from this is ignored,
                            // because the caret position is only cosmetic.
                            try { Testo.SelectionStart = Testo.Text.Length; }
                            catch { }
                        }
                    }
                }
            }
            else if (stringa == Kernel_Lingua.cl.Str(1159))
            {
                // Refreshes the program path before the archive dialog opens.
                Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

                string sFileDaVisualizzare = "";
                string sPercorsoFile = "";

                // When the workset values for "H" load, the workset's file name is used as the
                // source file. Otherwise the path is built from the open Revit document's folder
                // and name plus ".rvt".
                if (Dichiarazioni_Globali.Workset_LeggiValori("H") == true)
                    sFileDaVisualizzare = Dichiarazioni_Globali.Workset_NomeFileRrf;
                else
                    sFileDaVisualizzare = RRD.Revit.FilePath + RRD.Revit.FileName + ".rvt";

                sPercorsoFile = sFileDaVisualizzare;
            
                // The whole path is lower-cased and ".rvt" or ".dwg" becomes ".dei". For example
                // "C:\Prj\Casa.rvt" becomes "c:\prj\casa.dei", which is passed to the archive as
                // its file.
                sPercorsoFile = sPercorsoFile.ToLower().Replace(".rvt", ".dei");
                sPercorsoFile = sPercorsoFile.ToLower().Replace(".dwg", ".dei");

                // The archive form is configured through static fields. RigoSelezionato is cleared
                // before ShowDialog so that a stale selection from an earlier use is never read
                // after OK.
                ArchivioMisure.Form_ArchivioMisure F_AMP = new ArchivioMisure.Form_ArchivioMisure();
                ArchivioMisure.Form_ArchivioMisure.RigoSelezionato = "";
                ArchivioMisure.Form_ArchivioMisure.CategoriaCorrente = CmbTipoEntita.Text.Trim();
                ArchivioMisure.Form_ArchivioMisure.FileRRFCorrente = sPercorsoFile;
                // The form is only filled when the dialog returns OK and a row string came back.
                if (F_AMP.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (ArchivioMisure.Form_ArchivioMisure.RigoSelezionato != "")
                    {
                        try
                        {
                            string Valore = "";
                            string sMessaggioMEP = "";
                            // The selected row is a tagged string. Each field present as
                            // <Tag>value</Tag> is cut out and trimmed. The start offset is the
                            // opening tag's length (13 for "<Descrizione>"), and the length runs
                            // up to the closing tag. A missing closing tag gives a negative
                            // length, Substring throws, and the catch below reports it.
                            string strAppoggio = ArchivioMisure.Form_ArchivioMisure.RigoSelezionato;

                            // Tags not present in the row leave the matching control unchanged.
                            if (strAppoggio.IndexOf("<Descrizione>") > -1)
                                TxDescrizione.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Descrizione>") + 13, (strAppoggio.IndexOf("</Descrizione>")) - (strAppoggio.IndexOf("<Descrizione>")) - 13).Trim();

                            if (strAppoggio.IndexOf("<Intestazione>") > -1)
                                TxIntestazione.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Intestazione>") + 14, (strAppoggio.IndexOf("</Intestazione>")) - (strAppoggio.IndexOf("<Intestazione>")) - 14).Trim();

                            if (strAppoggio.IndexOf("<Parti_Uguali>") > -1)
                                TxParUg.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Parti_Uguali>") + 14, (strAppoggio.IndexOf("</Parti_Uguali>")) - (strAppoggio.IndexOf("<Parti_Uguali>")) - 14).Trim();

                            if (strAppoggio.IndexOf("<Lunghezza>") > -1)
                                TxLunghezza.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Lunghezza>") + 11, (strAppoggio.IndexOf("</Lunghezza>")) - (strAppoggio.IndexOf("<Lunghezza>")) - 11).Trim();

                            if (strAppoggio.IndexOf("<Condizioni>") > -1)
                                TxCondizioni.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Condizioni>") + 12, (strAppoggio.IndexOf("</Condizioni>")) - (strAppoggio.IndexOf("<Condizioni>")) - 12).Trim();

                            if (strAppoggio.IndexOf("<Larghezza>") > -1)
                                TxLarghezza.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Larghezza>") + 11, (strAppoggio.IndexOf("</Larghezza>")) - (strAppoggio.IndexOf("<Larghezza>")) - 11).Trim();

                            if (strAppoggio.IndexOf("<HPeso>") > -1)
                                TxHPeso.Text = strAppoggio.Substring(strAppoggio.IndexOf("<HPeso>") + 7, (strAppoggio.IndexOf("</HPeso>")) - (strAppoggio.IndexOf("<HPeso>")) - 7).Trim();

                            if (strAppoggio.IndexOf("<WBS>") > -1)
                                txWBS.Text = strAppoggio.Substring(strAppoggio.IndexOf("<WBS>") + 5, (strAppoggio.IndexOf("</WBS>")) - (strAppoggio.IndexOf("<WBS>")) - 5).Trim();

                            if (strAppoggio.IndexOf("<Note>") > -1)
                                TxNoteFrm.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Note>") + 6, (strAppoggio.IndexOf("</Note>")) - (strAppoggio.IndexOf("<Note>")) - 6).Trim();

                            // <Vincoli> writes the same box as <Condizioni>, and because it is
                            // read later it wins when both tags are present.
                            if (strAppoggio.IndexOf("<Vincoli>") > -1)
                                TxCondizioni.Text = strAppoggio.Substring(strAppoggio.IndexOf("<Vincoli>") + 9, (strAppoggio.IndexOf("</Vincoli>")) - (strAppoggio.IndexOf("<Vincoli>")) - 9).Trim();

                            if (strAppoggio.IndexOf("<Super_Categorie>") > -1)
                            {
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<Super_Categorie>") + 17, (strAppoggio.IndexOf("</Super_Categorie>")) - (strAppoggio.IndexOf("<Super_Categorie>")) - 17).Trim();
                                // The value is added to the combo's list only if missing and then
                                // shown, so an archive value the combo does not offer is still
                                // displayed without creating duplicates.
                                if (!CmbSuperCategorie.Items.Contains(Valore))
                                    CmbSuperCategorie.Items.Add(Valore);
                                CmbSuperCategorie.Text = Valore;
                            }

                            if (strAppoggio.IndexOf("<Categorie>") > -1)
                            {
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<Categorie>") + 11, (strAppoggio.IndexOf("</Categorie>")) - (strAppoggio.IndexOf("<Categorie>")) - 11).Trim();
                                if (!CmbCategorie.Items.Contains(Valore))
                                    CmbCategorie.Items.Add(Valore);
                                CmbCategorie.Text = Valore;
                            }

                            if (strAppoggio.IndexOf("<Sub_Categorie>") > -1)
                            {
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<Sub_Categorie>") + 15, (strAppoggio.IndexOf("</Sub_Categorie>")) - (strAppoggio.IndexOf("<Sub_Categorie>")) - 15).Trim();
                                if (!CmbSubCategorie.Items.Contains(Valore))
                                    CmbSubCategorie.Items.Add(Valore);
                                CmbSubCategorie.Text = Valore;
                            }

                            if (strAppoggio.IndexOf("<Fase>") > -1)
                            {
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<Fase>") + 6, (strAppoggio.IndexOf("</Fase>")) - (strAppoggio.IndexOf("<Fase>")) - 6).Trim();
                                // Phase "c" in any case selects construction, and every other
                                // value, including an empty one, selects demolition.
                                if (Valore.ToLower() == "c")
                                    rbCostruzioni.Checked = true;
                                else
                                    rbDemolizioni.Checked = true;
                            }

                            if (strAppoggio.IndexOf("<Segno>") > -1)
                            {
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<Segno>") + 7, (strAppoggio.IndexOf("</Segno>")) - (strAppoggio.IndexOf("<Segno>")) - 7).Trim();
                                // Only "+" maps to the localized plus sign (1759). Anything else
                                // maps to the minus sign (1760).
                                if (Valore == "+")
                                    CmbSegno.Text = Kernel_Lingua.cl.Str(1759);
                                else
                                    CmbSegno.Text = Kernel_Lingua.cl.Str(1760);
                            }

                            if (strAppoggio.IndexOf("<TipoRigo>") > -1)
                            {
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<TipoRigo>") + 10, (strAppoggio.IndexOf("</TipoRigo>")) - (strAppoggio.IndexOf("<TipoRigo>")) - 10).Trim();
                                // "M" in any case selects multi-row (1761). Every other value
                                // selects the single-row text (1762).
                                if (Valore.ToUpper() == "M")
                                    CmbMultirigo.Text = Kernel_Lingua.cl.Str(1761);
                                else
                                    CmbMultirigo.Text = Kernel_Lingua.cl.Str(1762);
                            }
                            if (strAppoggio.IndexOf("<MEP>") > -1)
                            {
                                // The MEP list is cleared first, so a <MEP> tag that is empty or
                                // fails the MEP test leaves no earlier MEP selection behind.
                                Elenco_Misure_Mep_Selezionate = "";
                                Valore = strAppoggio.Substring(strAppoggio.IndexOf("<MEP>") + 5, (strAppoggio.IndexOf("</MEP>")) - (strAppoggio.IndexOf("<MEP>")) - 5).Trim();
                                if (Valore != "")
                                {
                                    // The value is kept only if Verifica_Test_Mep passes. It is
                                    // wrapped as "$$I_MEP$|value|$$F_MEP$", and if the test fails
                                    // the user is told and the list stays empty.
                                    if (Verifica_Test_Mep() == true)
                                    {
                                        Elenco_Misure_Mep_Selezionate = "$$I_MEP$|" + Valore + "|$$F_MEP$";
                                    } else
                                    {
                                        System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(1160), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }

                                if (Elenco_Misure_Mep_Selezionate != "")
                                {
                                    int iConta = 0;

                                    // Counts "|" characters. The wrapper adds two, so a list of n
                                    // pipe-separated sizes holds n+1 pipes.
                                    for (int j = 0; j < Elenco_Misure_Mep_Selezionate.Length; j++)
                                    {
                                        if (Elenco_Misure_Mep_Selezionate.Substring(j, 1) == "|")
                                            iConta += 1;
                                    }

                                    // Worked example: value "100|150" gives
                                    // "$$I_MEP$|100|150|$$F_MEP$" with 3 pipes. Stripping the
                                    // markers and the leading pipe leaves "100|150|", and each
                                    // pipe becomes " mm" plus a newline, so the tooltip shows "100
                                    // mm" and "150 mm" on separate lines. The label reads "MEP
                                    // (2)", which is the pipe count minus one.
                                    if (iConta > 0)
                                    {
                                        //Imposto il Tooltip
                                        toolTip1.InitialDelay = 50;
                                        toolTip1.AutoPopDelay = 50000;
                                        sMessaggioMEP = Elenco_Misure_Mep_Selezionate.Replace("$$I_MEP$", "");
                                        sMessaggioMEP = sMessaggioMEP.Replace("$$F_MEP$", "");
                                        sMessaggioMEP = sMessaggioMEP.Trim();
                                        sMessaggioMEP = sMessaggioMEP.Substring(1);
                                        sMessaggioMEP = sMessaggioMEP.Replace("|", " mm" + Environment.NewLine);
                                        toolTip1.SetToolTip(Lbl_MEP, sMessaggioMEP);
                                        Lbl_MEP.Text = "MEP (" + (iConta - 1).ToString() + ")";
                                    }
                                    else
                                    {
                                        //Imposto il Tooltip
                                        toolTip1.InitialDelay = 50;
                                        toolTip1.AutoPopDelay = 50000;
                                        Lbl_MEP.Text = "MEP (1)";

                                        // A list with no pipes shows "MEP (1)". The text between
                                        // the 8-character start marker and the end marker is shown
                                        // with " mm" added. Without a start marker the generic
                                        // text 1768 is shown.
                                        if (Elenco_Misure_Mep_Selezionate.IndexOf("$$I_MEP$") > -1)
                                        {
                                            sMessaggioMEP = Elenco_Misure_Mep_Selezionate.Substring(8);
                                            sMessaggioMEP = sMessaggioMEP.Substring(0, sMessaggioMEP.IndexOf("$$F_MEP$"));
                                            sMessaggioMEP += " mm";
                                            toolTip1.SetToolTip(Lbl_MEP, sMessaggioMEP);
                                        }
                                        else
                                            toolTip1.SetToolTip(Lbl_MEP, Kernel_Lingua.cl.Str(1768));
                                    }
                                }
                                else
                                {
                                    // With no MEP sizes left, the label returns to plain "MEP"
                                    // with the generic tooltip.
                                    Lbl_MEP.Text = "MEP";
                                    toolTip1.SetToolTip(Lbl_MEP, Kernel_Lingua.cl.Str(1768));
                                }
                            }
                        }

                        catch (Exception Err)
                        {
                            // Any failure while filling the form, such as a malformed tag, is
                            // reported under error number 1848 with the exception message. Fields
                            // filled before the failure keep their new values.
                            System.Windows.Forms.MessageBox.Show(this, "Error 1848 - Detail:" + "\n" + "\n" + Err.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // Any item that is not one of the two commands is handled by SetEditRigoText,
                // which receives its text unchanged.
                SetEditRigoText(stringa);
            }
        }

        #endregion
        
        #region "lblVariabili_Click"
        /// <summary>
        /// Opens the standard variables menu under its label. The shared fields are reset and the
        /// menu is rebuilt by MenuVarStrip_Popup before Show, so leftover stratification settings
        /// never reach this menu.
        /// </summary>
        private void lblVariabili_Click(object sender, EventArgs e)
        {
            System.Drawing.Point StringaPos = new System.Drawing.Point();

            // The menu opens 6 pixels right of and 6 pixels below the label's top-left corner.
            StringaPos.X = 6;
            StringaPos.Y = 6;

            Tipo_Variabile = "";
            Intestazione_Menu = "";
            TipoMenu = "Standard";
            MenuVarStrip_Popup(sender, e);
            MenuVarStrip.Show(lblVariabili, StringaPos);
        }
        #endregion
        
        #region "lblStratificazione_Click"
        /// <summary>
        /// Opens the stratification variables menu, with the variable chosen by the unit of
        /// measure. The menu is only shown when the form name check below does not block it.
        /// </summary>
        private void LblStratificazione_Click(object sender, System.EventArgs e)
        {
            string MessaggioFinale = "";

            Tipo_Variabile = "";
            Intestazione_Menu = "";

            MessaggioFinale = Kernel_Lingua.cl.Str(1889) + " (" + TxUnMis.Text + ") " + Kernel_Lingua.cl.Str(1890);

            Intestazione_Menu = Kernel_Lingua.cl.Str(5022);
            // The unit is compared in lower case. Area units (m2, mm2, cm2, mq, m², dm²) offer the
            // $Area$ variable, and volume units (m3, mm3, cm3, mc, m³) offer $Vol$. Any other unit
            // leaves Tipo_Variabile empty, with the header set to string 5022.
            if (TxUnMis.Text.ToLower() == "m2" || TxUnMis.Text.ToLower() == "mm2" || TxUnMis.Text.ToLower() == "cm2" || TxUnMis.Text.ToLower() == "mq" || TxUnMis.Text.ToLower() == "m²" || TxUnMis.Text.ToLower() == "dm²")
            {
                MessaggioFinale = "";
                Tipo_Variabile = "$Area$";
                Intestazione_Menu = Kernel_Lingua.cl.Str(1892);  // variabile valore area prevista per l’intera misurazione (Area)
            }
            if (TxUnMis.Text.ToLower() == "m3" || TxUnMis.Text.ToLower() == "mm3" || TxUnMis.Text.ToLower() == "cm3" || TxUnMis.Text.ToLower() == "mc" || TxUnMis.Text.ToLower() == "m³")
            {
                MessaggioFinale = "";
                Tipo_Variabile = "$Vol$";
                Intestazione_Menu = Kernel_Lingua.cl.Str(1893);  // variabile valore volume previsto per l’intera stratificazione (Vol)
            }

            MessaggioFinale = Kernel_Lingua.cl.Str(1894);
            
            // Blocks the menu when the form name is filled in, enabled and longer than the
            // Confronto_Ep_Strati prefix. The message includes the name when the name does not
            // start with that prefix (compared ignoring case), and leaves it out when it does. In
            // both cases the method returns here.
            if (TxNomeFrm.Text.Trim() != "" && TxNomeFrm.Enabled == true && TxNomeFrm.Text.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length)
            {
                if (TxNomeFrm.Text.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() != Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                {
                    System.Windows.Forms.MessageBox.Show(this,
                        Kernel_Lingua.cl.Str(1895) + " (" + TxNomeFrm.Text + ")" + Environment.NewLine + Environment.NewLine +
                        MessaggioFinale,
                        Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this,
                        Kernel_Lingua.cl.Str(1895) + Environment.NewLine + Environment.NewLine + MessaggioFinale,
                        Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }


            System.Drawing.Point Pos = new System.Drawing.Point();

            Pos.X = 6;
            Pos.Y = 6;

            // TipoMenu is set to the localized stratification menu name before MenuVarStrip_Popup,
            // which builds the menu from these fields. After that the menu is shown at 6,6
            // relative to the label.
            TipoMenu = Kernel_Lingua.cl.Str(1775);  // MENU SPECIALE ATTIVO X STRATIFICAZIONE
            MenuVarStrip_Popup(sender, e);
            MenuVarStrip.Show(LblStratificazione, Pos);
        }
        #endregion
        
        #region "TxParUg_MouseDown"
		/// <summary>
		/// On a right-click, resets the shared fields to the standard menu and rebuilds
		/// MenuVarStrip for this box. This handler does not call Show itself. The same pattern
		/// repeats for the other text boxes below.
		/// </summary>
		private void TxParUg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            if (e.Button == MouseButtons.Right)
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
		    }
		}
        #endregion
        
        #region "TxLunghezza_MouseDown"
        /// <summary>
        /// Same right-click preparation as TxParUg_MouseDown, for the length box.
        /// </summary>
        private void TxLunghezza_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) 
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
		    }
        }
        #endregion
        
        #region "TxLarghezza_MouseDown"
        /// <summary>
        /// Same right-click preparation, for the width box.
        /// </summary>
        private void TxLarghezza_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) 
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
		    }
        }
        #endregion
        
        #region "TxHPeso_MouseDown"
        /// <summary>
        /// Same right-click preparation, for the height/weight box.
        /// </summary>
        private void TxHPeso_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) 
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
		    }
        }
        #endregion
        
        #region "TxNoteFrm_MouseDown"
        /// <summary>
        /// Same right-click preparation, for the notes box.
        /// </summary>
        private void TxNoteFrm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) 
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
		    }
        }
        #endregion
        
        #region "TxDescrizione_MouseDown"
        /// <summary>
        /// Same right-click preparation, for the description box.
        /// </summary>
        private void TxDescrizione_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) 
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
		    }
        }
        #endregion
        
        #region "TxIntestazione_MouseDown"
		/// <summary>
		/// Same right-click preparation, for the header box. Its parameter insertion in
		/// MenuVarStrip_Click goes through the parameter picker, not a direct append.
		/// </summary>
		private void TxIntestazione_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) 
            {
                Tipo_Variabile = "";
                Intestazione_Menu = "";
                TipoMenu = "Standard";
                MenuVarStrip_Popup(sender, e);
            }
        }
        #endregion

        #region "Dispose"
        /// <summary>
        /// Releases the designer's components container only on an explicit dispose (disposing
        /// true) and when it was created, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
