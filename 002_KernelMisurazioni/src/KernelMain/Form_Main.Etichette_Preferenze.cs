/*
 * Places and clears element-id labels in Revit's active view. BIM_Etichette first sets up shared
 * state: language tables, program path, preferences, Revit context and database. It then lets the
 * user choose in a dialog and loads the label family from the program folder if needed. After that
 * it either rebuilds labels for a fixed list of element classes in the view or refreshes them for
 * the current selection. Each element goes through GestisciEtichetta, which writes its id into
 * parameters and finds an insertion point, and then CreaTag, which places a multi-category tag;
 * both return false when the user or an error asks to stop.
 */
using System;
using System.IO;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;

using Kernel;
using KernelID;
using KernelDichiarazioni;
using Kernel_Lingua;

using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using System.Net.Http;

using Microsoft.Win32;



using System.Runtime.InteropServices;

using Newtonsoft.Json;
using System.Linq;
using System.IO.Compression;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using System.Security.AccessControl;
using Microsoft.VisualBasic;

namespace KernelMain
{
    public partial class Form_Main : System.Windows.Forms.Form
    {
        #region BIM_Etichette
        /// <summary>
        /// Entry point for the label command. The steps run in a fixed order: language, path and
        /// preferences, then context, view and project checks, then the database read, then the
        /// choice dialog, and only then any change to the document. Every check that fails shows a
        /// message and returns before anything is tagged or deleted.
        /// </summary>
        public static void BIM_Etichette (Autodesk.Revit.UI.ExternalCommandData revit, Form_Main FMain)
        {
            // Language tables are assigned only while Codice_Lingua is still empty, so repeated
            // calls skip the work; the same guard opens the other entry points in this file.
            if (Dichiarazioni_Globali.Codice_Lingua == "") { cl.Assegnazione_Matrici_Lingue(); }

            // Legge il percorso del sistema
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

            // Legge le preferenze utente
            Dichiarazioni_Globali.CaricaPreferenze(true);

            // Aggiorna il contesto
            rrd.AggiornaContesto(revit, FMain, true);

            // Publishes the form's Revit context to RRD.Revit after AggiornaContesto has run, so
            // that RRD.Revit.FileName in the project check below is read through this same
            // context.
            RRD.Revit = Revit;

            Autodesk.Revit.DB.View vi = Revit.UIDoc.ActiveView;

            // Verifica della vista attiva
            if ((vi.ViewType != ViewType.FloorPlan) && (vi.ViewType != ViewType.CeilingPlan) && (vi.ViewType != ViewType.EngineeringPlan) && (vi.ViewType != ViewType.DrawingSheet) && (vi.ViewType != ViewType.DraftingView) && (vi.ViewType != ViewType.Detail))
            {
                // Only floor, ceiling and engineering plans, sheets, drafting views and detail
                // views are accepted; any other view type shows this message and leaves the
                // document untouched.
                MessageBox.Show(cl.Str(454), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // Verifico se è stato aperto un progetto
            rrd.SetPathFileName("E");
            // SetPathFileName("E") must run before this comparison; a file name equal to
            // Progetto_Vuoto stops the command with a notice.
            if (RRD.Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto)
            {
                MessageBox.Show(cl.Str(1710) + AvvisoMdi, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            // Azzera la selezione attiva
            RRD_Revit.SelezioneAttiva = null;

            // Leggo il database di Revit
            if (!Dichiarazioni_Globali.FCarDb)
            {
                // The database is read only while FCarDb is false. A failed read, or the
                // incompatibility flag raised after reading, ends the command before the dialog
                // opens.
                if (!RRD_Revit.LeggiDatabase_Revit("D")) { return; }
                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile) { return; }
            }

            // Apre la form per la visualizzazione delle etichette
            Command.Scelta_ID = "";
            // Scelta_ID is emptied just before the dialog, so a choice left over from an earlier
            // run cannot trigger tagging. Qta_Show hands the current selection count to the
            // dialog.
            Dichiarazioni_Globali.Qta_Show = Revit.UIDoc.Selection.GetElementIds().Count;
            KernelID.RRID fSetupParametri = new RRID();
            fSetupParametri.ShowDialog();

            // Verifica se è stata sceltà di visualizzare oppure di rimuovere le etichette
            if (Command.Scelta_ID == cl.Str(2966))
            {
                // The same name serves as the family file name and as the exact tag name that the
                // delete and count queries below match on.
                string NomeFamiglia = "ElvoLor - Id Entità";
                string Extension = "Rfa";
                string percorso = System.IO.Path.Combine(Dichiarazioni_Globali.Prg_Path, NomeFamiglia + "." + Extension);
                // The family file must sit in Prg_Path, for example Prg_Path\ElvoLor - Id
                // Entità.Rfa; if it is missing, an error is shown and nothing is changed.
                if (!File.Exists(percorso))
                {
                    MessageBox.Show(cl.Str(139) + percorso + Environment.NewLine + Environment.NewLine + cl.Str(140), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Verifico se la famiglia è già stata caricata
                    int nn = 0;
                    // Counts families whose name equals NomeFamiglia exactly. The file is loaded
                    // only when that count is zero, and any exception from LoadFamily is
                    // swallowed, so tagging goes on even if the load failed.
                    nn = new FilteredElementCollector(Revit.Doc).OfClass(typeof(Family)).Cast<Family>().Where(d => d.Name.Equals(NomeFamiglia)).Count();
                    if (nn == 0)
                    {
                        try
                        {
                            Autodesk.Revit.DB.Family familyrvt = null;
                            revit.Application.ActiveUIDocument.Document.LoadFamily(percorso, new CustomFamilyLoadOption(), out familyrvt);
                        }
                        catch
                        { }
                    }


                    // Verifica se deve creare o rimuovere le etichette
                    if (Dichiarazioni_Globali.Sel_Tutto)
                    {
                        // Elimina tutte le etichette di tipo "ElvoLor - Id Entità"
                        bool vai = false;
                        // Each pass builds a fresh collector over the active view and deletes the
                        // first tag named NomeFamiglia; the loop stops once a query finds none.
                        // Tags in other views are not touched.
                        while (vai == false)
                        {
                            IEnumerable<Element> f11 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().Where(d => d.Name.Equals(NomeFamiglia));
                            if (f11.Count() > 0)
                            {
                                IndependentTag ITag = f11.First() as IndependentTag;
                                Revit.UIDoc.Document.Delete(ITag.Id);
                            }
                            else
                            { vai = true; }
                        }


                        // Istanze
                        FilteredElementCollector collector = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        // Results of GestisciEtichetta are ignored for instances here and for
                        // hosted sweeps below, so a stop request only ends the current element
                        // there.
                        collector.OfClass(typeof(Instance));
                        foreach (Element fi in collector)
                        {
                            GestisciEtichetta(fi, percorso);
                        }
                        collector.Dispose();

                        // Famiglie di sistema - Stair
                        FilteredElementCollector collector1 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector1.OfClass(typeof(Autodesk.Revit.DB.Architecture.Stairs));
                        foreach (Element fi in collector1)
                        {
                            // For the other classes, a false result breaks out of that class's
                            // loop only; the next collector still runs, so a stop does not end the
                            // whole pass.
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector1.Dispose();

                        // Famiglie di sistema - Sweep
                        FilteredElementCollector collector9 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector9.OfClass(typeof(Autodesk.Revit.DB.HostedSweep));
                        foreach (Element fi in collector9)
                        {
                            GestisciEtichetta(fi, percorso);
                        }
                        collector9.Dispose();

                        // Famiglie di sistema - Topography
                        FilteredElementCollector collector2 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector2.OfClass(typeof(Autodesk.Revit.DB.Architecture.TopographySurface));
                        foreach (Element fi in collector2)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector2.Dispose();

                        // Famiglie di sistema - BuildingPad
                        FilteredElementCollector collector21 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector21.OfClass(typeof(Autodesk.Revit.DB.Architecture.BuildingPad));
                        foreach (Element fi in collector21)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector21.Dispose();

                        // Famiglie di sistema - Ceiling
                        FilteredElementCollector collector3 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector3.OfClass(typeof(Ceiling));
                        foreach (Element fi in collector3)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector3.Dispose();

                        // Famiglie di sistema - Floor
                        FilteredElementCollector collector4 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector4.OfClass(typeof(Floor));
                        foreach (Element fi in collector4)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector4.Dispose();

                        // Famiglie di sistema - Wall
                        FilteredElementCollector collector5 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector5.OfClass(typeof(Wall));
                        foreach (Element fi in collector5)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector5.Dispose();

                        // Famiglie di sistema - Roof
                        FilteredElementCollector collector6 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector6.OfClass(typeof(RoofBase));
                        foreach (Element fi in collector6)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector6.Dispose();

                        // Famiglie di sistema - Parti
                        FilteredElementCollector collector61 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id).OfCategory(BuiltInCategory.OST_Parts).WhereElementIsNotElementType();
                        // Parts and ramps are gathered by category rather than class;
                        // WhereElementIsNotElementType keeps only placed elements and drops their
                        // types.
                        foreach (Element fi in collector61)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector61.Dispose();

                        // Famiglie di sistema - Rampe
                        FilteredElementCollector collector62 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id).OfCategory(BuiltInCategory.OST_Ramps).WhereElementIsNotElementType();
                        foreach (Element fi in collector62)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector62.Dispose();

                        // Famiglie di sistema - Locali
                        FilteredElementCollector collector8 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        // Rooms are gathered as SpatialElement restricted to the rooms category,
                        // and the foreach casts each result to Room.
                        collector8.OfClass(typeof(SpatialElement)).OfCategory(BuiltInCategory.OST_Rooms);
                        foreach (Autodesk.Revit.DB.Architecture.Room fi in collector8)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }

                        // Elementi MEP - Ductwork
                        FilteredElementCollector collector41 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        // The MEP collectors follow the same pattern for ducts, cable trays,
                        // pipes, flex pipes and conduits, each breaking on a false result.
                        collector41.OfClass(typeof(Autodesk.Revit.DB.Mechanical.Duct));
                        foreach (Element fi in collector41)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector41.Dispose();

                        // Elementi MEP - Cable tray
                        FilteredElementCollector collector5111 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector5111.OfClass(typeof(Autodesk.Revit.DB.Electrical.CableTray));
                        foreach (Element fi in collector5111)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector5111.Dispose();

                        // Elementi MEP - Piping
                        FilteredElementCollector collector51 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector51.OfClass(typeof(Autodesk.Revit.DB.Plumbing.Pipe));
                        foreach (Element fi in collector51)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector51.Dispose();

                        // Elementi MEP - Flex piping
                        FilteredElementCollector collector52 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector52.OfClass(typeof(Autodesk.Revit.DB.Plumbing.FlexPipe));
                        foreach (Element fi in collector52)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector52.Dispose();

                        // Elementi MEP - Electrical
                        FilteredElementCollector collector53 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id);
                        collector53.OfClass(typeof(Autodesk.Revit.DB.Electrical.Conduit));
                        foreach (Element fi in collector53)
                        {
                            if (!GestisciEtichetta(fi, percorso)) break;
                        }
                        collector53.Dispose();
                    }
                    else
                    {
                        // The selection branch works only on the elements the user selected,
                        // whatever their class, instead of the class lists used above.
                        foreach (ElementId eID in Revit.UIDoc.Selection.GetElementIds())
                        {
                            String IdElemento = eID.IntegerValue.ToString();
                            // This search covers the active view only and matches the label tags
                            // that point at this element. Only the first match is deleted.
                            IEnumerable<Element> f11 = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().Where(d => d.Name.Equals(NomeFamiglia) && d.GetTaggedLocalElementIds().Contains(eID));
                            if (f11.Count() > 0)
                            {
                                IndependentTag ITag = f11.First() as IndependentTag;
                                // The found tag is deleted only when its text contains the
                                // element's integer id; for id 4521, a text of "Id: 4521"
                                // qualifies.
                                if (ITag.TagText.IndexOf(IdElemento.ToString()) > -1)
                                {
                                    Revit.UIDoc.Document.Delete(ITag.Id);
                                }
                            }
                            // The element is retagged whether or not an old tag was deleted, and
                            // its return value is ignored, so a stop request does not end the
                            // selection loop.
                            Element e = Revit.UIDoc.Document.GetElement(eID);
                            GestisciEtichetta(e, percorso);
                        }
                    }

                    // Conta le etichette ElvoLor - Id Entità
                    IEnumerable<Element> f = new FilteredElementCollector(Revit.Doc, Revit.Doc.ActiveView.Id).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().Where(d => d.Name.Equals(NomeFamiglia));
                    // Counts the label tags left in the active view after either branch. A
                    // non-zero count is reported with its number; at zero, the message depends on
                    // whether the whole view or a selection was processed.
                    if (f.Count() > 0)
                        { MessageBox.Show(cl.Str(4833) + " " + f.Count().ToString() + " " + cl.Str(4834) + "!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else
                    {
                        if (Dichiarazioni_Globali.Sel_Tutto)
                        { MessageBox.Show(cl.Str(4835), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information); }
                        else
                        {
                            MessageBox.Show(cl.Str(4836), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // Aggiorno il ridisegno
                    Revit.UIDoc.RefreshActiveView();
                }
            }
        }
        #endregion

        #region BIM_Preferenze
        public static void BIM_Preferenze (Autodesk.Revit.UI.ExternalCommandData revit, Form_Main FMain)
        {
            // Keeps the command data in RRD.IstanzaRevit before Func_Preferenze runs.
            if (Dichiarazioni_Globali.Codice_Lingua == "") { cl.Assegnazione_Matrici_Lingue(); }
            KernelDichiarazioni.RRD.IstanzaRevit = revit;
            Func_Preferenze(revit, FMain);
        }
        #endregion
        #region Func_Preferenze_CAD
        /// <summary>
        /// Delegates straight to Func_Preferenze_CAD with no language, path or context setup.
        /// </summary>
        public static void BIM_Preferenze_CAD()
        {
            Func_Preferenze_CAD();
        }
        #endregion

        #region BIM_Upg_Internet
        /// <summary>
        /// Runs the same language, path and preference setup as the label command and then calls
        /// AggiornaDaInternet; no Revit context is read.
        /// </summary>
        public static void BIM_Upg_Internet()
        {

            if (Dichiarazioni_Globali.Codice_Lingua == "") { cl.Assegnazione_Matrici_Lingue(); }

            // Legge il percorso del sistema
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

            // Legge le preferenze utente
            Dichiarazioni_Globali.CaricaPreferenze(true);

            // Scarica l'ultima versione da Internet
            KernelDichiarazioni.Ard.AggiornaDaInternet();

            return;
        }
        #endregion



        #region FUNZIONI OK
        /// <summary>
        /// Returns true only for a multi-category tag whose name contains "elvolor" in any letter
        /// case; every other element returns false.
        /// </summary>
        public static bool VerificaPresenzaEtichetta(Element el)
        {
            // The category name is lowercased and compared against both the Italian and the
            // English label for multi-category tags.
            if ((el.Category.Name.ToLower() == "etichette multicategoria") || (el.Category.Name.ToLower() == "multi-category tags"))
            {
                try
                {
                    // The cast and the name test sit inside the try, so an element that is not an
                    // IndependentTag falls through to false instead of throwing.
                    if (((IndependentTag)el).Name.ToLower().IndexOf("ElvoLor".ToLower()) > -1)
                    { return (true); }
                }
                catch
                { }
                
            }
            return (false);
        }

        /// <summary>
        /// Tags one element if it matches an entry in TblCmpt. True tells the caller to go on and
        /// false asks it to stop. The second argument is used only in error messages; callers pass
        /// the family file path.
        /// </summary>
        public static bool GestisciEtichetta(Element el, String NomeFamiglia)
        {
            //*******************************************************************************************
            // Variabili valide ad uso comune
            //*******************************************************************************************
            bool fHandlers_Eseguito = true;                     // Flag di retorno della funzione
            // IdEnt is the element id as text. It is compared with table entries, written into
            // parameters and shown in messages.
            string IdEnt = "";                                  // ID dell'entità da cercare
            // k is the loop index over TblCmpt; setting it past MaxCmpt ends the loop.
            long k;
            string Cat = "";
            string fTag = "";

            try
            {
                // Tipi Categoria
                try
                {
                    // If CalcCat throws, Cat becomes empty. That affects the "Rampe inclinate"
                    // test below and the category shown in error messages.
                    Cat = RRD_Revit.CalcCat(el);
                }
                catch
                { Cat = ""; }
                // fTag, derived from the category and the element, is the second key an entry can
                // match.
                fTag = RRD_Revit.TrovaFamiglia(Cat, el);


                // Varibili dalle Conostanti
                IdEnt = el.Id.ToString();

                // Scrive su Revit
                Autodesk.Revit.DB.View view = Revit.UIDoc.ActiveView;
                TagMode tagMode = TagMode.TM_ADDBY_MULTICATEGORY;               // Aggiunge etichette multicategoria
                TagOrientation tagorn = TagOrientation.Horizontal;              // Orizzontale
                String eTag = "";
                String eTagHorizontal = "";
                String eTagVertical = "";
                Boolean aggiornare = false;

                // Entries are read from index 1 through MaxCmpt inclusive.
                for (k = 1; k <= Dichiarazioni_Globali.MaxCmpt; k++)
                {
                    eTagHorizontal = "";
                    eTagVertical = "";

                    try
                    {
                        // Both strings are reset to empty on each pass and both come from the same
                        // IdEnt field. A null entry, or an exception while reading it, leaves them
                        // empty.
                        if (Dichiarazioni_Globali.TblCmpt[k].IdEnt != null)
                        {
                            eTagHorizontal = Dichiarazioni_Globali.TblCmpt[k].IdEnt.Trim();
                            eTagVertical = Dichiarazioni_Globali.TblCmpt[k].IdEnt.Trim();
                        }
                    }
                    catch { }

                    // An entry matches when its trimmed IdEnt equals the element id or equals
                    // fTag. For example, entry "123456" matches element 123456. An empty entry
                    // matches whenever fTag trims to empty.
                    if ((eTagHorizontal == IdEnt.Trim()) || (eTagVertical == fTag.Trim()))
                    {
                        //Parametri di progetto
                        aggiornare = false;
                        try
                        {
                            // The result of writing the "Id univoco" parameter decides, together
                            // with the Mark check below, whether the element is updated. An
                            // exception counts as no write.
                            aggiornare = RRD_Revit.ScriviParametro(el, "", "Id univoco", IdEnt);
                        }
                        catch { aggiornare = false; }

                        // The current Mark is read and trimmed; a missing value or a failed read
                        // counts as empty.
                        Parameter parame = el.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
                        try
                        { eTag = parame.AsString().Trim(); }
                        catch { eTag = ""; }
                        bool aggiorna = true;
                        // A non-empty Mark that does not start with "Id: " blocks the update. The
                        // block holds only while ScriviParametro also returned false.
                        if (eTag != "")
                        { if (!eTag.StartsWith("Id: ", StringComparison.Ordinal)) { aggiorna = false; } }
                                            
                        if ((aggiorna == true) || (aggiornare == true))
                        {
                            // Overwrites Mark with the id label; element 123456 gets "Id: 123456".
                            el.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set("Id: " + IdEnt);

                            // Trovo il punto dell'inserimento
                            Autodesk.Revit.DB.Location p1;
                            Autodesk.Revit.DB.LocationPoint p2;
                            Autodesk.Revit.DB.XYZ PtIns = null;
                            p1 = el.Location;
                            p2 = p1 as Autodesk.Revit.DB.LocationPoint;
                            Autodesk.Revit.DB.LocationCurve p3;


                            // The exact runtime type name is compared, so only these exact classes
                            // take the early path. Mullions, railings, building pads, toposolids,
                            // spaces, rooms and sloped ramps are tagged with a null insertion
                            // point, and CreaTag's result is returned directly.
                            if (el.GetType().ToString() == "Autodesk.Revit.DB.Mullion")
                            {
                                if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat))
                                {
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (false);
                                }

                                k = Dichiarazioni_Globali.MaxCmpt + 1;
                                return (true);
                            }

                            if (el.GetType().ToString() == "Autodesk.Revit.DB.Architecture.Railing")
                            {
                                if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat))
                                {
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (false);
                                }
                                k = Dichiarazioni_Globali.MaxCmpt + 1;
                                return (true);
                            }

                            if (el.GetType().ToString() == "Autodesk.Revit.DB.Architecture.BuildingPad")
                            {
                                if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat))
                                {
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (false);
                                }
                                k = Dichiarazioni_Globali.MaxCmpt + 1;
                                return (true);
                            }

                            if (el.GetType().ToString() == "Autodesk.Revit.DB.Toposolid")
                            {
                                if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat))
                                {
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (false);
                                }
                                k = Dichiarazioni_Globali.MaxCmpt + 1;
                                return (true);
                            }

                            if (el.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.Space")
                            { if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat)) { k = Dichiarazioni_Globali.MaxCmpt + 1; return (false); } k = Dichiarazioni_Globali.MaxCmpt + 1; return (true); }
                            if (el.GetType().ToString() == "Autodesk.Revit.DB.Architecture.Room")
                            { if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat)) { k = Dichiarazioni_Globali.MaxCmpt + 1; return (false); } k = Dichiarazioni_Globali.MaxCmpt + 1; return (true); }
                            // This case is chosen by the category text from CalcCat instead of the
                            // type name.
                            if (Cat == "Rampe inclinate")
                            { if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat)) { k = Dichiarazioni_Globali.MaxCmpt + 1; return (false); } k = Dichiarazioni_Globali.MaxCmpt + 1; return (true); }
                            // Other elements take their insertion point from a LocationPoint, or
                            // else from a LocationCurve, or else from a bounding box.
                            if (p2 != null)
                            {
                                PtIns = p2.Point;
                            }
                            else if ((p3 = p1 as Autodesk.Revit.DB.LocationCurve) != null)
                            {
                                // Normalized parameter 0.5 gives the point halfway along the
                                // curve's parameter range; a straight wall from (0,0,0) to
                                // (10,0,0) gives (5,0,0).
                                PtIns = p3.Curve.Evaluate(0.5, true);
                            }
                            else
                            {
                                try
                                {
                                    // The cast succeeds only for a Railing. Otherwise it throws,
                                    // and the catch moves on to the element's own bounding box.
                                    Autodesk.Revit.DB.BoundingBoxXYZ bb43 = ((Autodesk.Revit.DB.Architecture.Railing)el).get_BoundingBox(null);
                                    PtIns = (bb43.Max + bb43.Min) * 0.5;

                                    if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat))
                                    {
                                        k = Dichiarazioni_Globali.MaxCmpt + 1;
                                        return (false);
                                    }
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (true);
                                }
                                catch
                                {
                                    try
                                    {
                                        // A null view asks for the model bounding box. A null
                                        // result makes the Max access throw, which moves on to the
                                        // geometry fallback.
                                        Autodesk.Revit.DB.BoundingBoxXYZ bb43 = el.get_BoundingBox(null);
                                        PtIns = (bb43.Max + bb43.Min) * 0.5;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            // Last fallback: the bounding box of the element's
                                            // geometry as seen in the active view.
                                            Options geomOptions43 = new Options();
                                            geomOptions43.View = Revit.Doc.ActiveView;
                                            geomOptions43.ComputeReferences = true;
                                            Autodesk.Revit.DB.BoundingBoxXYZ bb43 = el.get_Geometry(geomOptions43).GetBoundingBox();
                                            PtIns = (bb43.Max + bb43.Min) * 0.5;
                                        }
                                        catch
                                        {
                                            // When no insertion point can be found, error 17 is
                                            // shown and false is returned, which ends the caller's
                                            // loop where it breaks on false.
                                            MessageBox.Show("Err. n° 17" + Environment.NewLine + Environment.NewLine + cl.Str(141) + Environment.NewLine + Environment.NewLine + NomeFamiglia + Environment.NewLine + Environment.NewLine + cl.Str(142) + Cat + Environment.NewLine + cl.Str(143) + fTag + Environment.NewLine + cl.Str(144) + IdEnt, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            return (false);
                                        }
                                    }
                                }
                            }


                            try
                            {
                                // A point at exactly X = 0 and Y = 0, such as (0,0,3), is
                                // recomputed from the view geometry bounding box before tagging.
                                if ((PtIns.X == 0) && (PtIns.Y == 0))
                                {
                                    Options geomOptions1 = new Options();
                                    geomOptions1.View = Revit.Doc.ActiveView;
                                    geomOptions1.ComputeReferences = true;
                                    Autodesk.Revit.DB.BoundingBoxXYZ bb41 = el.get_Geometry(geomOptions1).GetBoundingBox();
                                    PtIns = (bb41.Max + bb41.Min) * 0.5;
                                }

                                // A false result from CreaTag is passed up unchanged.
                                if (!CreaTag(view, el, tagMode, tagorn, PtIns, IdEnt, Cat))
                                {
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (false);
                                }
                            }
                            catch
                            {
                                // Any exception while computing or tagging asks the user. Yes
                                // returns false to stop; No falls through and the method returns
                                // true.
                                if (MessageBox.Show("Err. n° 20" + Environment.NewLine + Environment.NewLine + cl.Str(141) + Environment.NewLine + Environment.NewLine + NomeFamiglia + Environment.NewLine + Environment.NewLine + cl.Str(142) + Cat + Environment.NewLine + cl.Str(143) + fTag + Environment.NewLine + cl.Str(144) + IdEnt + Environment.NewLine + Environment.NewLine + cl.Str(145), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    k = Dichiarazioni_Globali.MaxCmpt + 1;
                                    return (false);
                                }
                            }
                            // Ends the loop after the first matching entry, so later entries that
                            // would also match are not applied.
                            k = Dichiarazioni_Globali.MaxCmpt + 1;
                        }
                    }
                }
            }
            catch
            { }

            // fHandlers_Eseguito never changes, so the result is true when no entry matches, after
            // an answer of No, and after any exception caught by the outer try.
            return (fHandlers_Eseguito);
        }

        /// <summary>
        /// Creates one multi-category tag on the element and switches it to the label family's
        /// type. It returns false only when the user asks to stop or the element is a curtain
        /// system.
        /// </summary>
        public static bool CreaTag(Autodesk.Revit.DB.View view, Autodesk.Revit.DB.Element el, TagMode tagMode, TagOrientation tagorn, Autodesk.Revit.DB.XYZ PtIns, string IdEnt, string Categoria)
        {
            // Curtain systems are refused outright; callers that break on false then stop tagging
            // that class.
            if (el.GetType().ToString() == "Autodesk.Revit.DB.CurtainSystem")
            { return (false); }

            // The family path is rebuilt here only for the text of the error messages.
            string NomeFamiglia = "ElvoLor - Id Entità";
            string Extension = "Rfa";
            string percorso = System.IO.Path.Combine(Dichiarazioni_Globali.Prg_Path, NomeFamiglia + "." + Extension);

            bool continua = true;

            try
            {
                Autodesk.Revit.DB.Reference bfe = new Autodesk.Revit.DB.Reference(el);
                // Genera_Direttrice decides whether the tag gets a leader; mode and orientation
                // come from the caller.
                Autodesk.Revit.DB.IndependentTag oTag = Autodesk.Revit.DB.IndependentTag.Create(Revit.Doc, view.Id, bfe, Kernel.Command.Genera_Direttrice, tagMode, tagorn, PtIns);

                if (oTag != null)
                {
                    try
                    {
                        string NomeCT = NomeFamiglia;
                        // When the created tag is not already of the label family, the first
                        // family whose name contains that text is used. Its first symbol, in the
                        // set's enumeration order, becomes the tag's type. Failures here are
                        // swallowed and the tag keeps its type.
                        if (!oTag.Name.Contains(NomeCT))
                        {
                            bool TagCt = false;
                            foreach (Family f11 in new FilteredElementCollector(Revit.Doc).OfClass(typeof(Family)))
                            {
                                if (f11.Name.Contains(NomeCT))
                                {
                                    ISet<ElementId> familySymbols = f11.GetFamilySymbolIds();
                                    foreach (ElementId eid in familySymbols)
                                    {
                                        FamilySymbol family_symbol = f11.Document.GetElement(eid) as FamilySymbol;
                                        oTag.ChangeTypeId(family_symbol.Id);
                                        TagCt = true;
                                        break;
                                    }
                                }

                                if (TagCt) { break; }
                            }
                        }
                        
                    }
                    catch { }
                }


                // A null tag asks the user, and Yes stops further tagging.
                if (oTag == null)
                {
                    if (MessageBox.Show(cl.Str(146) + Environment.NewLine + Environment.NewLine + cl.Str(141) + Environment.NewLine + Environment.NewLine + percorso + Environment.NewLine + Environment.NewLine + cl.Str(142) + Categoria + Environment.NewLine + cl.Str(143) + percorso + Environment.NewLine + cl.Str(144) + IdEnt + Environment.NewLine + Environment.NewLine + cl.Str(145), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        continua = false;
                    }
                }
                else
                {
                    // Only the managed wrapper of the created tag is disposed here; the local
                    // reference is then cleared.
                    oTag.Dispose();
                }
                oTag = null;

            }
            catch (Exception ex)
            {
                // Exceptions on family instances, multistory stairs and stairs are passed over
                // silently, and the method returns true.
                if ((el.GetType().ToString() != "Autodesk.Revit.DB.FamilyInstance")
                    && (el.GetType().ToString() != "Autodesk.Revit.DB.Architecture.MultistoryStairs")
                    && (el.GetType().ToString() != "Autodesk.Revit.DB.Architecture.Stairs"))
                {
                    // For other types the exception text is shown, and answering No stops further
                    // tagging.
                    if (MessageBox.Show(cl.Str(147) + IdEnt + " (" + el.GetType().ToString() + ")" + Environment.NewLine
                        + Environment.NewLine
                        + cl.Str(148) + Environment.NewLine
                        + Environment.NewLine + NomeFamiglia + Environment.NewLine + Environment.NewLine + cl.Str(149) + " '" + percorso + "'" + Environment.NewLine + Environment.NewLine + cl.Str(150) + Environment.NewLine + Environment.NewLine + ex.Message.ToString() + Environment.NewLine + Environment.NewLine + cl.Str(151),
                        cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        continua = false;
                    }
                }
            }
            // True means the caller may go on to the next element.
            return (continua);
        }

        #endregion

    }        
}
