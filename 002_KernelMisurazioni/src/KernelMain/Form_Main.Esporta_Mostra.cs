/*
 * Runs the measurement export on the active Revit model and offers a separate entry point that
 * shows elements. Export loads language tables and preferences, makes sure a selection exists, and
 * reads the measurement database into the shared tables TblFrm and TblCmpt in
 * Dichiarazioni_Globali. It then widens the selection with group members, multistory stair parts,
 * nested subcomponents and duct or pipe insulations and linings found in those tables, writing the
 * selection back to Revit after each step. A selection dialog set up from the same tables is shown
 * and its outcome is read through the global export mode. The schedule form then either opens for
 * review or writes the output file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using KernelDichiarazioni;
using KernelSelezione;
using Kernel;
using KernelElEntExp;

namespace KernelMain
{
    public partial class Form_Main : System.Windows.Forms.Form
    {

        #region PROCEDURE_PUBBLICHE
        /// <summary>
        /// Works entirely through static state: the Revit wrapper, rrd and FElEnt members of this
        /// class, plus the globals in Dichiarazioni_Globali. An early return leaves the selection
        /// as far as it had been changed; nothing is rolled back. The steps must stay in this order
        /// because each one reads the selection that the earlier steps wrote back to Revit.
        /// </summary>
        public static void BIM_Esporta_Misurazioni()
        {
            // Shared loop counter reused by several table scans below; each scan sets it before
            // use.
            long i = 0;
            // Offset of the next extra row appended past MaxCmpt in TblCmpt while stair parts are
            // processed. It starts at 1, so the first extra row lands at MaxCmpt + 1.
            int NCfrm = 1;

            // Language tables are loaded lazily. An empty language code means they are not loaded
            // yet, and every Str call below depends on them.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }

            // Program path and preferences must be set before the database and GetPref are read
            // further down. RRD.Revit receives the same wrapper this class uses, so the shared
            // code works on the same document.
            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
            KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);
            KernelDichiarazioni.RRD.Revit = Revit;

            rrd.SetPathFileName("D");

            // A document whose file name equals the configured empty-project name is treated as
            // having no model, so the command stops after the message.
            if (KernelDichiarazioni.RRD.Revit.FileName == KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1710)+AvvisoMdi, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            #region SelezioneEntità
            // The user chooses how to select only when nothing is preselected. The dialog result
            // picks the path: Cancel exits, OK and Yes run a global selection with the second
            // argument false or true, Ignore picks by rectangle, and Retry picks a single element.
            if (Revit.UIDoc.Selection.GetElementIds().Count < 1)
            {

                Kernel.Form_Tipo_Selezione FTS = new Kernel.Form_Tipo_Selezione();
                DialogResult FTit = FTS.ShowDialog();
                if (FTit == DialogResult.Cancel)
                {
                    return;
                }

                // These visibility flags are set before Selezione_Globale runs, so the global
                // selection is made with only Nascondi_Entita_Associate switched on.
                KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_Entita_Associate = false;
                KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_Entita_Non_Associate = false;
                KernelDichiarazioni.Dichiarazioni_Globali.Nascondi_Entita_Associate = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Nascondi_Entita_Non_Associate = false;

                if (FTit == DialogResult.OK)
                {
                    Selezione_Globale(false, false);
                }

                if (FTit == DialogResult.Yes)
                {
                    Selezione_Globale(false, true);
                }

                if (FTit == DialogResult.Ignore)
                {
                    // PickElementsByRectangle throws when the user cancels the pick. The empty
                    // catch turns that into an unchanged, possibly empty selection, which the
                    // check below treats as an exit.
                    try
                    {
                        IList<Element> SelectionList = Revit.UIDoc.Selection.PickElementsByRectangle(Kernel_Lingua.cl.Str(5079) + " ElvoLor");

                        if (SelectionList.Count > 0)
                        {
                            // The picked elements are written to the Revit selection because every
                            // later step reads Selection.GetElementIds again rather than a local
                            // list.
                            ICollection<ElementId> FilteredElementIds = new List<ElementId>();
                            for (int index = 0; index < SelectionList.Count; index++)
                            {
                                FilteredElementIds.Add(SelectionList[index].Id);
                            }
                            Revit.UIDoc.Selection.SetElementIds(FilteredElementIds);
                        }
                    }
                    catch { }

                    // Whether the pick failed, was cancelled or returned nothing, an empty
                    // selection ends the command here.
                    if (Revit.UIDoc.Selection.GetElementIds().Count < 1)
                    {
                        return;
                    }
                }

                if (FTit == System.Windows.Forms.DialogResult.Retry)
                {
                    try
                    {
                        // PickObject returns a reference and GetElement turns it into the element.
                        // A cancelled pick throws and lands in the empty catch, after which the
                        // emptiness check decides.
                        Element SelectedElement = Revit.Doc.GetElement(Revit.UIDoc.Selection.PickObject(ObjectType.Element, "Selezionare la singola entità da computare in ElvoLor"));
                        if (SelectedElement != null)
                        {
                            ICollection<ElementId> FilteredElementIds = new List<ElementId>();
                            FilteredElementIds.Add(SelectedElement.Id);
                            Revit.UIDoc.Selection.SetElementIds(FilteredElementIds);
                        }
                    }
                    catch { }

                    if (Revit.UIDoc.Selection.GetElementIds().Count < 1)
                    {
                        return;
                    }
                }
            }
            #endregion


            // rrd.NPiani starts at zero on every run, before the database and the forms use rrd.
            rrd.NPiani = 0;


            // SelezioneAttiva stays cleared while the selection is being widened. It is set again
            // from the final selection just before the schedule form is built.
            KernelDichiarazioni.RRD_Revit.SelezioneAttiva = null;

            // The database is read only outside test mode and only when FCarDb is false. A failed
            // read or an incompatibility notice stops the command, since the TblFrm and TblCmpt
            // scans below depend on the loaded tables.
            if (!KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione && !KernelDichiarazioni.Dichiarazioni_Globali.FCarDb)
            {
                if (!KernelDichiarazioni.RRD_Revit.LeggiDatabase_Revit("C"))
                {
                    return;
                }

                if (KernelDichiarazioni.Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile)
                {
                    return;
                }
            }

            // The selection dialog is created now so its check boxes and radio buttons can be set
            // from the tables before it is shown.
            KernelSelezione.Form_Sel_Cmpt FSel = new KernelSelezione.Form_Sel_Cmpt();
            FSel.rrd = rrd;



            #region VERIFICA GRUPPI/STAIRS
            // Category names come back localised, so each kind is recognised by its label in five
            // languages.
            string NomeCategoria = "";

            // ElementiSelezionati is the collection returned by the selection. Later steps add ids
            // to it and push it back with SetElementIds, so it gathers group members, stair parts,
            // subcomponents and insulations across all the steps.
            ICollection<ElementId> ElementiSelezionati = Revit.UIDoc.Selection.GetElementIds();
            long NumGruppi = 0;
            long NumScale = 0;

            // This first pass only counts groups and multistory stairs, so the expansion passes
            // below run only when at least one of them is selected.
            foreach (ElementId id in Revit.UIDoc.Selection.GetElementIds())
            {
                Element e = Revit.UIDoc.Document.GetElement(id);
                NomeCategoria = "";
                try
                {
                    try
                    {
                        // If CalcCat fails, the name stays empty, matches no label and counts
                        // nothing.
                        NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(e);
                    }
                    catch { NomeCategoria = "";}

                    if (NomeCategoria == "Gruppi di modello") NumGruppi++;
                    if (NomeCategoria == "Model Groups") NumGruppi++;
                    if (NomeCategoria == "Grupos de modelo") NumGruppi++;
                    if (NomeCategoria == "Modellgruppen") NumGruppi++;
                    if (NomeCategoria == "Groupes de modèles") NumGruppi++;

                    if (NomeCategoria == "Scala multipiano") NumScale++;
                    if (NomeCategoria == "Multystory Stairs") NumScale++;
                    if (NomeCategoria == "Escaleras multiplanta") NumScale++;
                    if (NomeCategoria == "Mehrgeschossige Treppe") NumScale++;
                    if (NomeCategoria == "Escalier multiétage") NumScale++;
                }
                catch { }
            }

            // gruppi
            List<Element> GElems = new List<Element>();
            // Each selected model group is expanded. GetMembersRecursive receives the accumulator
            // list and its return value replaces it, so the members of every group end up in
            // GElems.
            if (NumGruppi > 0)
            {
                foreach (ElementId id in Revit.UIDoc.Selection.GetElementIds())
                {
                    Element e = Revit.UIDoc.Document.GetElement(id);
                    NomeCategoria = "";

                    try
                    {
                        try
                        {
                            NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(e);
                        }
                        catch { NomeCategoria = ""; }

                        if (NomeCategoria == "Gruppi di modello" || NomeCategoria == "Model Groups" || NomeCategoria == "Grupos de modelo" || NomeCategoria == "Groupes de modèles" || NomeCategoria == "Modellgruppen")
                        {
                            // Any exception raised while expanding is swallowed by the outer
                            // catch, and that element then adds nothing.
                            GElems = GetMembersRecursive(Revit.UIDoc.Document, e as Group, GElems);
                        }
                    }
                    catch { }
                }
            }
            // Null entries are skipped. The remaining member ids are added and the selection is
            // replaced once, after all groups are expanded.
            if (GElems.Count > 0)
            {
                foreach (Element E in GElems)
                {
                    if (E != null)
                    {
                        ElementiSelezionati.Add(E.Id);
                    }
                }
                Revit.UIDoc.Selection.SetElementIds(ElementiSelezionati);
            }

            // scale
            List<Element> SElems = new List<Element>();
            // Stairs are scanned from the selection just updated, so multistory stairs among group
            // members are also expanded, provided at least one stair was counted in the first
            // pass.
            if (NumScale > 0)
            {
                foreach (ElementId id in Revit.UIDoc.Selection.GetElementIds())
                {
                    Element e = Revit.UIDoc.Document.GetElement(id);
                    NomeCategoria = "";

                    try
                    {
                        try
                        {
                            NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(e);
                        }
                        catch { NomeCategoria = ""; }

                        if (NomeCategoria == "Scala multipiano" || NomeCategoria == "Multystory Stairs" || NomeCategoria == "Escaleras multiplanta" || NomeCategoria == "Escalier multiétage" || NomeCategoria == "Mehrgeschossige Treppe")
                        {
                            // Parts of every multistory stair accumulate in SElems through
                            // GetMembersRecursiveStair, the same way group members accumulate
                            // above.
                            SElems = GetMembersRecursiveStair(Revit.UIDoc.Document, e as Autodesk.Revit.DB.Architecture.MultistoryStairs, SElems);
                        }
                    }
                    catch { }

                }

                // Every stair part is added to the selection. For parts whose category is SCALE or
                // RINGHIERE, TblCmpt is also searched for rows tied to them by element id or
                // family code, and a part matched more than once gets a copy of the matched row
                // appended to the table.
                if (SElems.Count > 0)
                {
                    // IdTrovati and IdTrovati1 record, as ' - '-separated text, the ids already
                    // matched by the stair test and by the railing test. IndexOf on that text
                    // decides whether a match is the first one or a repeat.
                    string IdTrovati = "";
                    string IdTrovati1 = "";
                    foreach (Element E in SElems)
                    {
                        if (E != null)
                        {
                            ElementiSelezionati.Add(E.Id);

                            NomeCategoria = "";
                            try
                            {
                                try
                                {
                                    NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(E);
                                }
                                catch { NomeCategoria = ""; }

                                try
                                {
                                    // The comparison ignores case through ToUpper. Only these two
                                    // labels go through the table search; other stair part
                                    // categories are just added to the selection.
                                    if (NomeCategoria.ToUpper() == "SCALE" || NomeCategoria.ToUpper() == "RINGHIERE")
                                    {
                                        // The family code that is not looked up stays '-'. So for
                                        // a railing, the stair test below matches only rows whose
                                        // IdEnt is the part id or literally '-', and the same
                                        // holds the other way round.
                                        string CodFamS = "-";
                                        string CodFam1 = "-";
                                        if (NomeCategoria.ToUpper() == "SCALE")
                                        {
                                            CodFamS = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(NomeCategoria, E);
                                        }
                                        if (NomeCategoria.ToUpper() == "RINGHIERE")
                                        {
                                            CodFam1 = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(NomeCategoria, E);
                                        }
                                        // Only forms whose TipoEntita is SCALE or RINGHIERE are
                                        // considered, and only component rows with the same IdFrm
                                        // as that form are compared. Both tables are walked from
                                        // index 1 up to MaxFrm and MaxCmpt.
                                        for (i = 1; i <= Dichiarazioni_Globali.MaxFrm; i++)
                                        {
                                            try
                                            {
                                                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].TipoEntita.ToUpper() == "SCALE" || KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].TipoEntita.ToUpper() == "RINGHIERE")
                                                {
                                                    for (int j = 1; j <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; j++)
                                                    {
                                                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdFrm == KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].IdFrm)
                                                        {
                                                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdEnt == Convert.ToString(E.Id) || KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdEnt == CodFamS)
                                                            {
                                                                // The first match only records the id. From the
                                                                // second match on, the row at MaxCmpt + NCfrm
                                                                // receives this part's id as IdEnt plus the matched
                                                                // row's IdFrm and TipoEnt. Example: with MaxCmpt 50
                                                                // and NCfrm 1, a repeated match writes row 51.
                                                                if (IdTrovati.IndexOf(E.Id.ToString()) > -1)
                                                                {
                                                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt + NCfrm].IdEnt = Convert.ToString(E.Id);
                                                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt + NCfrm].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdFrm;
                                                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt + NCfrm].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].TipoEnt;
                                                                }
                                                                IdTrovati = IdTrovati + " - " + Convert.ToString(E.Id);
                                                            }

                                                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdEnt == Convert.ToString(E.Id)||KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdEnt==CodFam1)
                                                            {
                                                                if (IdTrovati1.IndexOf(E.Id.ToString()) > -1)
                                                                {
                                                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt + NCfrm].IdEnt = Convert.ToString(E.Id);
                                                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt + NCfrm].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].IdFrm;
                                                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt + NCfrm].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[j].TipoEnt;
                                                                }
                                                                IdTrovati1 = IdTrovati1 + " - " + Convert.ToString(E.Id);
                                                            }

                                                            // NCfrm advances for every component row of a
                                                            // matching form, whether or not anything was copied
                                                            // at this step.
                                                            NCfrm++;
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }
                            catch { }
                        }
                    }
                    // MaxCmpt grows by NCfrm - 1 so that later scans up to MaxCmpt include the
                    // appended rows. For example, NCfrm 4 after the loop raises MaxCmpt by 3.
                    if (NCfrm > 1)
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + NCfrm - 1;
                    }
                }

                // This write-back runs whenever stairs were counted, even if no parts were found.
                Revit.UIDoc.Selection.SetElementIds(ElementiSelezionati);
            }
            #endregion


            string NomeFrm = "";
            // Holds IndexOf results while the Fase text of each form is parsed.
            int FindRiconnOggetti = 0;

            // Both options start off. The scan below enables WBS only when some form's Fase
            // carries a usable last field, and enables MEP filtering only when some form name
            // contains $$I_MEP$.
            FSel.Chk_WBS.Enabled = false;
            FSel.Chk_WBS.Checked = false;
            FSel.Chk_Filtro_MEP.Checked = false;

            bool Vedo_I_Mep = false;
            string WMs = "";

            if (!KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione)
            {

                // An error while reading one form is reported with the form name, and the loop
                // moves on to the next form.
                for (i = 0; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; i++)
                {
                    try
                    {
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].NomeFrm != null)
                        {
                            NomeFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].NomeFrm;
                            if (NomeFrm != "")
                            {
                                if (NomeFrm.IndexOf("$$I_MEP$") > -1)
                                {
                                    Vedo_I_Mep = true;
                                }
                            }
                            // Fase is parsed as C or D, then '$', then fields separated by '$'.
                            // Trace with 'C$x$Cat$y$W': dropping C gives '$x$Cat$y$W'. Dropping
                            // the $ gives 'x$Cat$y$W'. Skipping past the next $ gives 'Cat$y$W'.
                            // The text before the next $ becomes NomeCategoria 'Cat', leaving
                            // 'y$W'. Skipping past the next $ leaves 'W'. A non-empty last field
                            // that differs, ignoring case, from Str(1156) enables WBS.
                            WMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].Fase.Trim();
                            if (WMs != "")
                            {
                                if (WMs.Substring(0, 1) == "C" || WMs.Substring(0, 1) == "D")
                                {
                                    WMs = WMs.Trim().Substring(1);

                                    if (WMs != "")
                                    {
                                        if (WMs.Substring(0, 1) == "$")
                                        {
                                            WMs = WMs.Substring(1);
                                            FindRiconnOggetti = WMs.IndexOf("$");
                                            if (FindRiconnOggetti > -1)
                                            {
                                                WMs = WMs.Substring(FindRiconnOggetti + 1);
                                                FindRiconnOggetti = WMs.IndexOf("$");
                                                if (FindRiconnOggetti > -1)
                                                {
                                                    // NomeCategoria is only scratch here; it is reset
                                                    // before each later use.
                                                    NomeCategoria = WMs.Substring(0, FindRiconnOggetti);
                                                    WMs = WMs.Substring(FindRiconnOggetti + 1);
                                                    FindRiconnOggetti = WMs.IndexOf("$");
                                                    if (FindRiconnOggetti > -1)
                                                    {
                                                        WMs = WMs.Substring(FindRiconnOggetti + 1);
                                                        if (WMs != "" && WMs.ToUpper() != Kernel_Lingua.cl.Str(1156).ToUpper())
                                                        {
                                                            FSel.Chk_WBS.Enabled = true;
                                                            // WBS is ticked by default only with
                                                            // ZalviRa_RP_Pro; otherwise the user just gets
                                                            // the choice.
                                                            if (KernelDichiarazioni.Dichiarazioni_Globali.ZalviRa_RP_Pro)
                                                            {
                                                                FSel.Chk_WBS.Checked = true;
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
                    }
                    catch (Exception eMN)
                    {
                        MessageBox.Show("Err. n° 713" + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(156) + " " + NomeFrm + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(157) + Environment.NewLine + Environment.NewLine + eMN.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // In test mode the form scan is skipped and both WBS and MEP filtering are treated
                // as available.
                FSel.Chk_WBS.Checked = true;
                Vedo_I_Mep = true;
            }


            // MEP filtering is offered only if some form name contained the marker. When it is
            // offered, its default follows the Gestione_Filtri_MEP preference.
            if (Vedo_I_Mep == false)
            {
                FSel.Chk_Filtro_MEP.Enabled = false;
                FSel.Chk_Filtro_MEP.Checked = false;
            }
            else
            {
                FSel.Chk_Filtro_MEP.Enabled = true;

                if (KernelDichiarazioni.Dichiarazioni_Globali.Gestione_Filtri_MEP)
                {
                    FSel.Chk_Filtro_MEP.Checked = true;
                }
                else
                {
                    FSel.Chk_Filtro_MEP.Checked = false;
                }
            }

            // Outside test mode these values override the ones set above. The MEP box ends up
            // ticked even when it was disabled, and the replace option is selected before the mode
            // check below may change it.
            if (!KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione)
            {
                FSel.Chk_Filtro_MEP.Checked = true;
                FSel.rB_Sostituisci.Checked = true;
            }



            // FunzioneInterrotta is cleared before the dialog, so a true value afterwards can only
            // come from this run.
            KernelElEntExp.Form_ElEntExp.FunzioneInterrotta = false;
            // An empty Destinazione_Categoria falls back to the default label from the language
            // tables.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Destinazione_Categoria == "")
            {
                FSel.Cmb_Colloca.Text = Kernel_Lingua.cl.TestoSuper_Categoria;
            }
            else
            {
                FSel.Cmb_Colloca.Text = KernelDichiarazioni.Dichiarazioni_Globali.Destinazione_Categoria;
            }


            bool SostPossibile = false;
            // When TipoPrimus is set, the user cannot choose: both radio buttons are disabled and
            // the export mode is forced to C.
            if (KernelDichiarazioni.Dichiarazioni_Globali.TipoPrimus == false)
            {
                SostPossibile = true;

                FSel.rB_Aggiorna.Enabled = true;
                FSel.rB_Sostituisci.Enabled = true;
            }
            else
            {
                FSel.rB_Aggiorna.Enabled = false;
                FSel.rB_Sostituisci.Enabled = false;
                FSel.rB_Sostituisci.Checked = true;
                KernelDichiarazioni.Dichiarazioni_Globali.SetModEsp("C");
            }

            if (SostPossibile == false)
            {
                KernelDichiarazioni.Dichiarazioni_Globali.SetModEsp("C");
            }

            // The stored export mode selects the matching radio button, A for rB_Aggiorna and C
            // for rB_Sostituisci. Any other value leaves the buttons as set above.
            if (KernelDichiarazioni.Dichiarazioni_Globali.GetModEsp() == "A")
            {
                FSel.rB_Aggiorna.Checked = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.GetModEsp() == "C")
            {
                FSel.rB_Sostituisci.Checked = true;
            }





            FSel.rrd = rrd;
            FSel.TopMost = true;
            // The dialog is shown modally only outside test mode. In test mode the preset options
            // are used as they are.
            if (!KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione)
            {
                FSel.ShowDialog();
            }


            // An interruption is turned into mode U. Mode U, whatever set it, ends the command
            // after clearing the flag and restoring mode A for the next run.
            if (KernelElEntExp.Form_ElEntExp.FunzioneInterrotta == true)
            {
                KernelDichiarazioni.Dichiarazioni_Globali.SetModEsp("U");
            }

            if (KernelDichiarazioni.Dichiarazioni_Globali.GetModEsp() == "U")
            {
                KernelElEntExp.Form_ElEntExp.FunzioneInterrotta = false;
                KernelDichiarazioni.Dichiarazioni_Globali.SetModEsp("A");
                return;
            }


            if (!KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione)
            {
                // The view is redrawn after the group and stair widening, before the slower steps
                // below.
                Revit.UIDoc.RefreshActiveView();
            }


            #region Componenti
            // For each selected top-level family instance (SuperComponent is null), nested family
            // instances are added to the selection when TblCmpt has a row whose IdEnt equals their
            // element id or their family code.
            Autodesk.Revit.DB.FamilyInstance FI_SuperComponente = null;
            Autodesk.Revit.DB.Element Rvt_Elemento = null;
            bool ElementoAssociatoComponente = false;
            string WIdEnt = "";
            string CodFam = "";
            foreach (ElementId id in Revit.UIDoc.Selection.GetElementIds())
            {
                Rvt_Elemento = Revit.UIDoc.Document.GetElement(id);
                // The type is compared by its full name, so only objects whose exact runtime type
                // is FamilyInstance pass, not derived types.
                if (Convert.ToString(Rvt_Elemento.GetType()) == "Autodesk.Revit.DB.FamilyInstance")
                {
                    try
                    {
                        FI_SuperComponente = (Autodesk.Revit.DB.FamilyInstance)Rvt_Elemento;
                        if (FI_SuperComponente.SuperComponent == null)
                        {
                            ICollection<ElementId> IdSubComp = FI_SuperComponente.GetSubComponentIds();
                            if (IdSubComp.Count > 0)
                            {
                                foreach (ElementId SellId in IdSubComp)
                                {
                                    Element ElSub = Rvt_Elemento.Document.GetElement(SellId);
                                    if (ElSub is Autodesk.Revit.DB.FamilyInstance)
                                    {
                                        NomeCategoria = "";
                                        CodFam = "";
                                        try
                                        {
                                            NomeCategoria = KernelDichiarazioni.RRD_Revit.CalcCat(ElSub);
                                        }
                                        catch { NomeCategoria = ""; }
                                        // TrovaFamiglia sits outside the inner try, so an
                                        // exception here reaches the outer catch and skips the
                                        // remaining subcomponents of this instance.
                                        CodFam = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(NomeCategoria, ElSub);
                                        WIdEnt = "";
                                        try
                                        {
                                            i = 1;
                                            for (; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; i++)
                                            {
                                                try
                                                {
                                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt != null)
                                                    {
                                                        WIdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                                                    }
                                                }
                                                catch { WIdEnt = ""; }
                                                // Blank ids never match, so unused rows are passed
                                                // over.
                                                if (WIdEnt.Trim() != "")
                                                {
                                                    if (WIdEnt == Convert.ToString(ElSub.Id) || WIdEnt == CodFam.Trim())
                                                    {
                                                        ElementoAssociatoComponente = true;

                                                        ElementiSelezionati.Add(ElSub.Id);
                                                        // Setting i past MaxCmpt and breaking both end the
                                                        // scan at the first matching row, so each
                                                        // subcomponent is added at most once.
                                                        i = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
            #endregion

            try
            {
                // The selection is replaced only when at least one subcomponent matched.
                // ElementiSelezionati already holds the ids added by the group and stair steps.
                if (ElementoAssociatoComponente)
                {
                    Revit.UIDoc.Selection.SetElementIds(ElementiSelezionati);
                }
            }
            catch { }

            #region Isolamenti Condotti
            // These scratch variables are cleared because they still hold values from the
            // component step.
            CodFam = "";
            NomeCategoria = "";
            WIdEnt = "";

            Element Revit_Elemento = null;
            Element Rvt_Isolamento = null;
            bool ElementiAssociatiIsolaCondotto = false;
            bool ElementiAssociatiRivesCondotto = false;

            // For each selected duct or flexible duct, its insulations and linings are checked
            // against TblCmpt, and a match adds that insulation or lining to the selection.
            foreach (ElementId id in Revit.UIDoc.Selection.GetElementIds())
            {
                Revit_Elemento = Revit.UIDoc.Document.GetElement(id);
                // As above, the exact runtime type name is compared, so derived types do not pass.
                if (Convert.ToString(Revit_Elemento.GetType()) == "Autodesk.Revit.DB.Mechanical.Duct" || Convert.ToString(Revit_Elemento.GetType()) == "Autodesk.Revit.DB.Mechanical.FlexDuct")
                {
                    try
                    {
                        foreach (ElementId IdInsulation in Autodesk.Revit.DB.InsulationLiningBase.GetInsulationIds(Revit.UIDoc.Document, Revit_Elemento.Id))
                        {
                            Rvt_Isolamento = Revit.UIDoc.Document.GetElement(IdInsulation);

                            Autodesk.Revit.DB.Mechanical.DuctInsulation DuctInsulation = Rvt_Isolamento as Autodesk.Revit.DB.Mechanical.DuctInsulation;
                            if (DuctInsulation != null)
                            {
                                WIdEnt = "";
                                try
                                {
                                    i = 1;
                                    for (; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; i++)
                                    {
                                        try
                                        {
                                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt != null)
                                            {
                                                WIdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                                            }
                                        }
                                        catch { WIdEnt = ""; }
                                        if (WIdEnt.Trim() != "")
                                        {
                                            // English and Spanish category names are mapped to the
                                            // Italian labels, because the comparison below expects
                                            // 'label: type name' with the Italian label, or the
                                            // element id. Example: an English 'Duct Insulations'
                                            // item named X matches a row 'Isolamenti condotti: X'.
                                            NomeCategoria = Rvt_Isolamento.Category.Name;
                                            if (NomeCategoria == "Pipe Insulations") NomeCategoria = "Isolamenti tubazioni";
                                            if (NomeCategoria == "Duct Insulations") NomeCategoria = "Isolamenti condotti";
                                            if (NomeCategoria == "Pipe Linings") NomeCategoria = "Rivestimenti tubazioni";
                                            if (NomeCategoria == "Duct Linings") NomeCategoria = "Rivestimenti condotti";

                                            if (NomeCategoria == "Aislamientos de tubería") NomeCategoria = "Isolamenti tubazioni";
                                            if (NomeCategoria == "Aislamientos de conducto") NomeCategoria = "Isolamenti condotti";
                                            if (NomeCategoria == "Aislamientos interiores de conducto") NomeCategoria = "Rivestimenti condotti";

                                            if (WIdEnt == NomeCategoria + ": " + DuctInsulation.Name || WIdEnt == Convert.ToString(DuctInsulation.Id))
                                            {
                                                ElementiAssociatiIsolaCondotto = true;
                                                ElementiSelezionati.Add(DuctInsulation.Id);
                                                i = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                                                break;
                                            }
                                        }
                                    }

                                }
                                catch { }
                            }

                            // The flag is not reset between selected elements. After the first
                            // match, each later duct checks only its first insulation.
                            if (ElementiAssociatiIsolaCondotto)
                            {
                                break;
                            }
                        }

                        // Linings are checked the same way. Only the English and Spanish duct
                        // lining labels are mapped to the Italian one here.
                        foreach (ElementId IdLining in Autodesk.Revit.DB.InsulationLiningBase.GetLiningIds(Revit.UIDoc.Document, Revit_Elemento.Id))
                        {
                            Rvt_Isolamento = Revit.UIDoc.Document.GetElement(IdLining);
                            Autodesk.Revit.DB.Mechanical.DuctLining DuctLining = Rvt_Isolamento as Autodesk.Revit.DB.Mechanical.DuctLining;
                            if (DuctLining != null)
                            {
                                WIdEnt = "";
                                try
                                {
                                    i = 1;
                                    for (; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; i++)
                                    {
                                        try
                                        {
                                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt != null)
                                            {
                                                WIdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                                            }
                                        }
                                        catch { WIdEnt = ""; }
                                        if (WIdEnt.Trim() != "")
                                        {
                                            NomeCategoria = Rvt_Isolamento.Category.Name;
                                            if (NomeCategoria == "Duct Linings") NomeCategoria = "Rivestimenti condotti";
                                            if (NomeCategoria == "Aislamientos interiores de conducto") NomeCategoria = "Rivestimenti condotti";

                                            if (WIdEnt == NomeCategoria + ": " + DuctLining.Name || WIdEnt == Convert.ToString(DuctLining.Id))
                                            {
                                                ElementiAssociatiRivesCondotto = true;
                                                ElementiSelezionati.Add(DuctLining.Id);
                                                i = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                                                break;
                                            }
                                        }
                                    }

                                }
                                catch { }
                            }

                            if (ElementiAssociatiRivesCondotto)
                            {
                                break;
                            }
                        }


                    }
                    catch { }
                }
            }
            // A single SetElementIds covers both insulation and lining matches, after all ducts
            // are processed.
            try
            {
                if (ElementiAssociatiIsolaCondotto || ElementiAssociatiRivesCondotto)
                {
                    Revit.UIDoc.Selection.SetElementIds(ElementiSelezionati);
                }
            }
            catch { }
            #endregion

            #region Isolamenti Tubazioni
            Element R_Elemento = null;
            Element Rev_Isolamento = null;
            bool ElementiAssociatiIsolaTubazione = false;

            // Pipes and flexible pipes get the same treatment for insulation; pipe linings are not
            // looked up in this step.
            foreach (ElementId id in Revit.UIDoc.Selection.GetElementIds())
            {
                R_Elemento = Revit.UIDoc.Document.GetElement(id);
                if (Convert.ToString(R_Elemento.GetType()) == "Autodesk.Revit.DB.Plumbing.Pipe" || Convert.ToString(R_Elemento.GetType()) == "Autodesk.Revit.DB.Plumbing.FlexPipe")
                {
                    try
                    {
                        foreach (ElementId IdInsulation in Autodesk.Revit.DB.InsulationLiningBase.GetInsulationIds(Revit.UIDoc.Document, R_Elemento.Id))
                        {
                            Rev_Isolamento = Revit.UIDoc.Document.GetElement(IdInsulation);

                            Autodesk.Revit.DB.Plumbing.PipeInsulation PipeInsulation = Rev_Isolamento as Autodesk.Revit.DB.Plumbing.PipeInsulation;
                            if (PipeInsulation != null)
                            {
                                WIdEnt = "";
                                try
                                {
                                    i = 1;
                                    for (; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; i++)
                                    {
                                        try
                                        {
                                            if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt != null)
                                            {
                                                WIdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                                            }
                                        }
                                        catch { WIdEnt = ""; }
                                        if (WIdEnt.Trim() != "")
                                        {
                                            // Only the English and Spanish labels of pipe
                                            // insulation are mapped; any other name is compared as
                                            // it is.
                                            NomeCategoria = Rev_Isolamento.Category.Name;
                                            if (NomeCategoria == "Pipe Insulations") NomeCategoria = "Isolamenti tubazioni";
                                            if (NomeCategoria == "Aislamientos de tubería") NomeCategoria = "Isolamenti tubazioni";

                                            if (WIdEnt == NomeCategoria + ": " + PipeInsulation.Name || WIdEnt == Convert.ToString(PipeInsulation.Id))
                                            {
                                                ElementiAssociatiIsolaTubazione = true;
                                                ElementiSelezionati.Add(PipeInsulation.Id);
                                                i = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                                                break;
                                            }
                                        }
                                    }

                                }
                                catch { }
                            }

                            if (ElementiAssociatiIsolaTubazione)
                            {
                                break;
                            }
                        }
                    }
                    catch { }

                }
            }
            try
            {
                if (ElementiAssociatiIsolaTubazione)
                {
                    Revit.UIDoc.Selection.SetElementIds(ElementiSelezionati);
                }
            }
            catch { }

            #endregion


            #region Creazione Form Schedulazione
            // The final widened selection is published in SelezioneAttiva for the schedule form to
            // read.
            KernelDichiarazioni.RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();

            // Each run creates a new schedule form, which shares rrd and the Revit wrapper with
            // this class.
            FElEnt = new KernelElEntExp.Form_ElEntExp();
            FElEnt.rrd = rrd;
            FElEnt.Revit = Revit;

            Kernel.Form_Progress_Bar FormProgressBar = new Kernel.Form_Progress_Bar();
            // The progress bar is taken as the first control of the progress form. If that control
            // is not a ProgressBar, the as cast leaves FormPB null.
            ProgressBar FormPB = FormProgressBar.Controls[0] as ProgressBar;
            FormProgressBar.Text = Kernel_Lingua.cl.Str(128);
            // With preference ER on and quick mode off, the loaded grid is shown modally for
            // review. Otherwise the form stays hidden and the output file is generated directly.
            if (KernelDichiarazioni.RRD.GetPref("ER") == true && KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo == false)
            {
                // If CaricaForm does not return true, nothing further happens in this branch.
                // After a successful load, the progress form is closed before the grid is checked.
                if (FElEnt.CaricaForm ("Revit", FormProgressBar, FormPB)  == true)
                {
                    Chiudi_Progress_Bar(FormProgressBar);

                    // An empty grid means the selection produced no rows. The warning carries code
                    // 18, which sets it apart from the other branch.
                    if (FElEnt.GridElenco.Rows.Count < 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(130) + " n° 18)", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Ripristino_Unita();


                    FElEnt.TopMost = true;
                    FElEnt.GridElenco.Visible = true;
                    FElEnt.GridElenco.Show();

                    // Visible is set to false before ShowDialog because WinForms refuses to show a
                    // form modally while it is already visible.
                    FElEnt.Visible = false;
                    FElEnt.ShowDialog();

                    // After the form closes, the grid is detached, emptied and disposed; errors
                    // during this cleanup are ignored.
                    try
                    {
                        FElEnt.GridElenco.DataSource = null;
                        FElEnt.GridElenco.Rows.Clear();
                        FElEnt.GridElenco.Dispose();
                    }
                    catch { }
                }
            }
            else
            {
                // In this branch the progress form stays open and is passed to
                // GeneraFileDiComputo. It is closed here only when the grid is empty.
                if (FElEnt.CaricaForm("Revit", FormProgressBar, FormPB) == true)
                {
                    if (FElEnt.GridElenco.Rows.Count < 1)
                    {
                        Chiudi_Progress_Bar(FormProgressBar);
                        
                        MessageBox.Show(Kernel_Lingua.cl.Str(130) + " n° 19)", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Ripristino_Unita();

                    // Show creates the form's window. Setting Visible to false before and after
                    // keeps it off screen while the file is generated.
                    FElEnt.Visible = false;                    
                    FElEnt.Show();
                    FElEnt.Visible = false;

                    FElEnt.GeneraFileDiComputo(FormProgressBar);
                    
                    try
                    {
                        FElEnt.GridElenco.DataSource = null;
                        FElEnt.GridElenco.Rows.Clear();
                        FElEnt.GridElenco.Dispose();
                    }
                    catch { }

                }
            }
            #endregion

        }
        
        /// <summary>
        /// Lighter entry point: it loads the language tables if needed, as export does, then hands
        /// over to Func_Show_Elementi without the document or selection checks.
        /// </summary>
        public static void BIM_Show_Elementi()
        {
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }

            Func_Show_Elementi();
        }

        #endregion

    }
}
