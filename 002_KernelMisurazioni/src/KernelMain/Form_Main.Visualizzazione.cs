/*
 * Hides, shows or selects Revit elements depending on whether each one is tied, through the
 * component table, to a TblEP row whose Tariffa passes a user filter. Selezione_Globale gathers
 * the non-type elements of the active view or of the whole document and routes them. With a
 * Visualizza flag set, it unhides everything and then permanently hides elements one by one
 * through BIM_Gestisci_Elemento_Singolo. With GestisciVistaTemporanea, it applies temporary hides
 * through BIM_Gestisci_Visualizzazione. Otherwise it replaces the current selection. Both
 * per-element methods follow the same lookup chain TblCmpt → TblFrm → TblEP in
 * Dichiarazioni_Globali and bump a shared counter for every hidden id.
 */
using System;
using System.Windows.Forms;
using SolidDocument = Autodesk.Revit.DB.Document;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Dimension = Autodesk.AutoCAD.DatabaseServices.Dimension;
using KernelDichiarazioni;

namespace KernelMain
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// Incremented once per element id passed to a hide call by the two per-element methods;
        /// nothing here resets it, so it accumulates across calls.
        /// </summary>
        public static int QtaGestiteInVisualizzaNascondi = 0;
        /// <summary>
        /// Shared Revit context whose Doc and UIDoc are read by every static method here, so it
        /// must be assigned before Selezione_Globale runs.
        /// </summary>
        public static KernelDichiarazioni.Rvt Revit;

        /// <summary>
        /// GestisciVistaTemporanea chooses temporary hiding over selection, and Vista chooses the
        /// whole document over the active view as the element source; the Visualizza_Entita_* flags
        /// override both.
        /// </summary>
        public static void Selezione_Globale(bool GestisciVistaTemporanea, bool Vista)
        {
                FilteredElementCollector FEC = null;
                IList<Autodesk.Revit.DB.Element> isolatedElements = null;
                // Either display flag forces collection from the whole document, so elements
                // outside the active view are scanned too, and the early-return branch below is
                // taken.
                if ((Dichiarazioni_Globali.Visualizza_Entita_Associate == true) || (Dichiarazioni_Globali.Visualizza_Entita_Non_Associate == true)) { Vista = true; }
                    
                if (!Vista)
                  {
                      FEC = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                      // The OR of the two type filters accepts any element, so the result is
                      // simply the non-type elements owned by the active view.
                      isolatedElements = FEC.WhereElementIsNotElementType().WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true))).ToElements();
                  }
                 else
                 {
                      FEC = new FilteredElementCollector(Revit.Doc);
                      isolatedElements = FEC.WhereElementIsNotElementType().WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true))).ToElements();
                  }
                  var selectedElemId = from elem in isolatedElements select elem;
                  // All three branches below iterate this deferred query over isolatedElements.
                  var listOfElemIds = selectedElemId.Distinct();
                  if ((Dichiarazioni_Globali.Visualizza_Entita_Associate == true) || (Dichiarazioni_Globali.Visualizza_Entita_Non_Associate == true))
                  {
                      // Every collected element that can be hidden is unhidden first, so the per-element hides below
                      // always start from a fully visible view rather than from earlier hides.
                      List<ElementId> ie = isolatedElements.Where(x => x.CanBeHidden(Revit.UIDoc.ActiveView)).Select(x => x.Id).ToList();
                      if (ie.Count > 0) { Revit.UIDoc.ActiveView.UnhideElements(ie); }
                      // Elements with no category are skipped here, unlike in the branches further
                      // down.
                      foreach (var elemSet in listOfElemIds)
                         {
                              // A failure on one element is swallowed so the scan moves on to the
                              // next one.
                              try
                              {
                                  if ((elemSet != null) && (elemSet.Category != null))
                                  {
                                      try
                                      {
                                          // The exact type-name comparison matches only
                                          // AssemblyInstance itself; its members are resolved
                                          // through the UI document and judged on their own ids
                                          // and families rather than the assembly's.
                                          if (elemSet.GetType().ToString() == "Autodesk.Revit.DB.AssemblyInstance") //10.72
                                          {
                                              foreach (ElementId xx in (elemSet as Autodesk.Revit.DB.AssemblyInstance).GetMemberIds())
                                              { BIM_Gestisci_Elemento_Singolo(Revit.UIDoc.Document.GetElement(xx)); }
                                          }
                                          else
                                          {
                                              BIM_Gestisci_Elemento_Singolo(elemSet);
                                          }
                                      }
                                      catch { }
                                  } //fine scansione elementi
                              }
                              catch { }                       
                        }
                      // Returns before the temporary-hide and selection branches, so a display
                      // flag excludes both of them.
                      return;
                  }

                  if (GestisciVistaTemporanea)
                  {
                       foreach (var elemSet in listOfElemIds)
                        {
                            try
                            {
                                if (elemSet != null)
                                {
                                    if (elemSet.Category != null)
                                    {
                                        // Camera elements, recognised by their category name in
                                        // several UI languages, are left out; an element whose
                                        // category is null, or whose category read throws, is
                                        // still processed.
                                        if ((elemSet.Category.Name != "Kameras") && (elemSet.Category.Name != "Cameras") && (elemSet.Category.Name != "Caméras") && (elemSet.Category.Name != "Cineprese") && (elemSet.Category.Name != "Cámaras"))
                                        {
                                            //nel caso contrario mantiene la selezione modificata precedentemente!!!
                                            BIM_Gestisci_Visualizzazione(elemSet);
                                        }
                                    }
                                    else
                                    {BIM_Gestisci_Visualizzazione(elemSet);}
                                }
                            }
                            catch { BIM_Gestisci_Visualizzazione(elemSet); }
                        }
                    }
                    else
                    {
                      // Built with the same camera exclusion as the temporary-hide branch.
                      ICollection<ElementId> selectedIds = new List<ElementId>();
                       foreach (var elemSet in listOfElemIds)
                        {
                            try
                            {
                                if (elemSet != null)
                                {
                                    if (elemSet.Category != null)
                                    {
                                        if (
                                            (elemSet.Category.Name != "Kameras")    &&  
                                            (elemSet.Category.Name != "Caméras")    &&
                                            (elemSet.Category.Name != "Cameras")    &&  // Kamera
                                            (elemSet.Category.Name != "Cineprese")  &&    
                                            (elemSet.Category.Name != "Cámaras")    //Cineprese  // Camaras
                                            )
                                        {
                                            selectedIds.Add(elemSet.Id);
                                        }
                                    }
                                    else
                                    { selectedIds.Add(elemSet.Id); }
                                }
                            }
                            catch { selectedIds.Add(elemSet.Id); }
                        }
                       // SetElementIds replaces the current selection rather than extending it; an
                       // empty list clears it.
                       Revit.UIDoc.Selection.SetElementIds(selectedIds);
                    }
                FEC.Dispose();
        }

        /// <summary>
        /// Permanently hides el in the active view based on whether a component row gives it a
        /// qualifying tariff; with Visualizza_Entita_Non_Associate qualifying elements are hidden,
        /// with Visualizza_Entita_Associate non-qualifying ones are, and with both flags every
        /// element reaching the end is hidden.
        /// </summary>
        public static void BIM_Gestisci_Elemento_Singolo(Autodesk.Revit.DB.Element el)
        {
                string IDs = el.Id.ToString();
                string Cat = "";
                if (IDs.Trim() != "")
                {
                    try
                    {
                        // A failing category lookup falls back to an empty category, which is
                        // still passed to TrovaFamiglia.
                        try
                        { Cat = RRD_Revit.CalcCat(el); }
                        catch { Cat = ""; }
                        string Fam = RRD_Revit.TrovaFamiglia(Cat, el);
                        long Cpt = 0;
                        string xTar = "";
                        // Valida and each tariff are both trimmed and upper-cased, so the
                        // comparison ignores case and surrounding blanks.
                        string Valida = Dichiarazioni_Globali.FiltroTariffeDaVisualizzare.Trim().ToUpper();
                        long idFrm = 0, idEp = 0;
                        bool Valido = false;
                        // Rows run from 1 to MaxCmpt inclusive; a row matches when IdEnt equals
                        // the element id or the family, and an IdFrm or IdEP of zero stops that
                        // row from qualifying.
                        for (Cpt = 1; Cpt <= Dichiarazioni_Globali.MaxCmpt; Cpt++)
                        {
                            if (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt != null)
                            {
                                if ((Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == IDs.Trim()) || (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == Fam.Trim()))
                                {
                                    idFrm = Dichiarazioni_Globali.TblCmpt[Cpt].IdFrm;
                                    if (idFrm > 0)
                                    {
                                        idEp = Dichiarazioni_Globali.TblFrm[idFrm].IdEP;
                                        if (idEp > 0)
                                        {
                                            xTar = Dichiarazioni_Globali.TblEP[idEp].Tariffa.Trim().ToUpper();
                                            if (xTar != "")
                                            {
                                                // An empty filter string, or FiltraPerTariffa off,
                                                // means any non-empty tariff qualifies.
                                                if ((Valida != "") && (Dichiarazioni_Globali.FiltraPerTariffa))
                                                {
                                                    // Substring test: with Valida "A1.02;B3", the
                                                    // tariffs "A1" and "B3" pass and so would "1.0",
                                                    // while "C4" fails and the scan goes on with later
                                                    // rows.
                                                    if (Valida.IndexOf(xTar) > -1)
                                                    {
                                                        Valido = true;
                                                        // Pushing Cpt past MaxCmpt ends the for loop at the
                                                        // first qualifying row, as a break would.
                                                        Cpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                                    }
                                                }
                                                else
                                                {
                                                    Valido = true;
                                                    Cpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (Valido)
                        {
                            if (Dichiarazioni_Globali.Visualizza_Entita_Non_Associate)
                            {
                                ICollection<ElementId> x1 = new List<ElementId>();
                                x1.Add(el.Id);
                                // HideElements makes a persistent view change, unlike the
                                // HideElementTemporary calls in BIM_Gestisci_Visualizzazione, and
                                // is called with a one-element list each time.
                                Revit.UIDoc.ActiveView.HideElements(x1);
                                QtaGestiteInVisualizzaNascondi++;
                            }
                        }
                        else
                        {
                            if (Dichiarazioni_Globali.Visualizza_Entita_Associate)
                            {
                                ICollection<ElementId> x1 = new List<ElementId>();
                                x1.Add(el.Id);
                                Revit.UIDoc.ActiveView.HideElements(x1);
                                QtaGestiteInVisualizzaNascondi++;
                            }
                        }
                    }
                    catch { }
                }
        }
        /// <summary>
        /// Decides whether to temporarily hide el. Hide starts as the negation of
        /// Nascondi_Entita_Associate, so an element with no matching row is hidden only when
        /// associated elements are not the ones being hidden.
        /// </summary>
        public static void BIM_Gestisci_Visualizzazione(Autodesk.Revit.DB.Element el)
        {
            string IDs;
            string Cat;
            bool Hide = false;
            if (!Dichiarazioni_Globali.Nascondi_Entita_Associate) { Hide = true; }
            IDs = el.Id.ToString();
            Cat = "";
            if (IDs.Trim() != "")
            {
                try { Cat = RRD_Revit.CalcCat(el); }
                catch { Cat = ""; }
                string Fam = RRD_Revit.TrovaFamiglia(Cat, el);
                // Elements whose family equals localized string 546 are never hidden by this
                // method.
                if (Fam == Kernel_Lingua.cl.Str(546))
                { return; }
               // Codice per scremare le tariffe da analizzare
               try
               {
                    long Cpt = 0;
                    string xTar = "";
                    string Valida = Dichiarazioni_Globali.FiltroTariffeDaVisualizzare.Trim().ToUpper();
                    long idFrm = 0, idEp = 0;

                    // Filtered mode with Nascondi_Entita_Non_Associate: Hide restarts at false, so
                    // an element with no matching row stays visible; a matching row whose tariff
                    // is outside the filter sets Hide to true, but a later in-filter row can still
                    // reset it to false and stop the scan.
                    if ((Dichiarazioni_Globali.Nascondi_Entita_Non_Associate)&&(Valida != "")&&(Dichiarazioni_Globali.FiltraPerTariffa))
                    {
                        Hide = false;
                        for (Cpt = 1; Cpt <= Dichiarazioni_Globali.MaxCmpt; Cpt++)
                        {
                            if (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt != null)
                            {
                                if ((Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == IDs.Trim()) || (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == Fam.Trim()))
                                {
                                    idFrm = Dichiarazioni_Globali.TblCmpt[Cpt].IdFrm;
                                    if (idFrm > 0)
                                    {
                                        idEp = Dichiarazioni_Globali.TblFrm[idFrm].IdEP;
                                        if (idEp > 0)
                                        {
                                            xTar = Dichiarazioni_Globali.TblEP[idEp].Tariffa.Trim().ToUpper();
                                            if (xTar != "")
                                            {
                                                if (Valida.IndexOf(xTar) > -1)
                                                {
                                                    Hide = false;
                                                    Cpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                                }
                                                else
                                                {
                                                    // No early exit here, so later rows for the same
                                                    // element are still checked.
                                                    Hide = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the first qualifying row sets Hide to
                        // Nascondi_Entita_Associate, and without one Hide keeps its starting
                        // value; with that flag true, Hide starts false and becomes true on a
                        // match, and with it false, Hide starts true and becomes false on a match.
                        for (Cpt = 1; Cpt <= Dichiarazioni_Globali.MaxCmpt; Cpt++)
                        {
                            // With an active filter, a row counts only if it resolves to a
                            // non-empty tariff that is a substring of Valida.
                            if ((Valida != "") && (Dichiarazioni_Globali.FiltraPerTariffa))
                            {
                                if (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt != null)
                                {
                                    idFrm = Dichiarazioni_Globali.TblCmpt[Cpt].IdFrm;
                                    if (idFrm > 0)
                                    {
                                        idEp = Dichiarazioni_Globali.TblFrm[idFrm].IdEP;
                                        if (idEp > 0)
                                        {
                                            xTar = Dichiarazioni_Globali.TblEP[idEp].Tariffa.Trim().ToUpper();
                                            if ((xTar != "") && ((Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == IDs.Trim()) || (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == Fam.Trim())))
                                            {
                                                if (Valida.IndexOf(xTar) > -1)
                                                {
                                                    Hide = Dichiarazioni_Globali.Nascondi_Entita_Associate;
                                                    Cpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a filter, a matching IdEnt is enough, even if the row
                                // has no IdFrm or tariff.
                                if (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt != null)
                                {
                                    if ((Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == IDs.Trim()) || (Dichiarazioni_Globali.TblCmpt[Cpt].IdEnt.Trim() == Fam.Trim()))
                                    {
                                        Hide = Dichiarazioni_Globali.Nascondi_Entita_Associate;
                                        Cpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                    }
                                }
                            }
                        }
                    }
               }
               catch (Exception ex){}
               // An exception in the scan above leaves Hide at whatever value it held when the
               // exception was thrown.
               if (Hide == true)
               {
                   try
                   {
                       // Assembly members are hidden one by one and the counter rises once per
                       // member, so a four-member assembly adds 4.
                       if (el.GetType().ToString() == "Autodesk.Revit.DB.AssemblyInstance") //10.77
                       {
                           foreach (ElementId x in (el as Autodesk.Revit.DB.AssemblyInstance).GetMemberIds())
                           { QtaGestiteInVisualizzaNascondi++; Revit.UIDoc.ActiveView.HideElementTemporary(x); }
                       }
                       else
                       {
                           QtaGestiteInVisualizzaNascondi++; Revit.UIDoc.ActiveView.HideElementTemporary(el.Id);
                       }
                   }
                   catch (Exception ex) { }
               }
            }
        }

        /// <summary>
        /// When both the computation and project file names are empty, an emulation dialog is shown
        /// first and only OK continues; any path that continues ends with a not-available message
        /// whose caption is localized string 100.
        /// </summary>
        private void Project_Explorer_Click(object sender, EventArgs e)
        {
            bool Mostra = false;
            // Only the computation file name is trimmed, so a project name made of blanks counts
            // as set and skips the dialog.
            if (RRD.GetFileComputo().Trim() == "" && RRD.GetFileProgetto() == "")
            {
                Kernel.Form_Emulazione x2 = new Kernel.Form_Emulazione();
                x2.TopMost = true;
                if (x2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                { Mostra = true; }
            }
            else { Mostra = true; }
            if (Mostra)
            {
                MessageBox.Show(this, "Funzione non ancora disponbile in questa versione!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// Designer components are released only on an explicit dispose (disposing true), never
        /// from the finalizer path, and the base form is always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
