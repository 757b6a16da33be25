/*
 * Two helpers of the export form. The first rebuilds Revit selection filters: it deletes the ones
 * whose name carries the application's name and saves the current selection into a fixed-name
 * filter. It then turns the group/id list in Dichiarazioni_Globali.SequenzeId into one filter per
 * group and reselects the saved entities at the end. The second walks a price-list item's analysis
 * tree in the source XML. It appends each visited EPItem to an accumulating XML string with ids
 * shifted by DeltaId. When a component's tariff is found in the grid, its reference is replaced by
 * the id returned by TrovaEPTariffa; otherwise the component is expanded recursively.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.OleDb;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MSXML2;
using KernelDichiarazioni;
using System.Linq;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every failure in each of the four stages is swallowed by an empty catch, so the method
        /// never throws and a failed stage simply leaves the document as it was at that point.
        /// </summary>
        private void Gestione_Selezione_Righi_Singoli()
        {
            // Dapprima cancello tutti i gruppi di selezioni registrati con il nome dell'applicazione.
            try
            {
                // Every selection filter whose name contains "ElvoLor" is removed here, including
                // both the "Entità incluse…" filter and the "ElvoLor <n>" group filters, so each
                // run rebuilds them from scratch.
                FilteredElementCollector colFilters = new FilteredElementCollector(RRD.Revit.Doc).OfClass(typeof(Autodesk.Revit.DB.SelectionFilterElement));
                // ToList() takes a snapshot of the collector first, so deleting filters inside the
                // loop does not alter the sequence being iterated.
                foreach (Element el in colFilters.ToList())
                {
                    if (el.Name.Contains("ElvoLor"))
                    {
                        Autodesk.Revit.DB.SelectionFilterElement filter1 = (Autodesk.Revit.DB.SelectionFilterElement)el;
                        RRD.Revit.Doc.Delete(filter1.Id);
                        filter1.Dispose();
                        filter1 = null;
                    }
                }
                colFilters.Dispose();
                colFilters = null;
            }
            catch
            {
            }

            // Quindi archivio la selezione corrente in un nuovo filtro di selezione
            try
            {
                // The delete pass runs first so that this fixed name is normally free; if creation
                // still fails, nothing is saved and the final reselection finds no filter.
                Autodesk.Revit.DB.SelectionFilterElement FilttroDiSelezionePerSelezioniMod = SelectionFilterElement.Create(RRD.Revit.Doc, "Entità incluse nell'ultimo computo realizzato in ElvoLor");
                FilttroDiSelezionePerSelezioniMod.SetElementIds(Revit.UIDoc.Selection.GetElementIds());
            }
            catch
            {
            }

            // Se le variabili relative alle selezioni di entità Revit sono abilitate e se sono ok...
            if (!Dichiarazioni_Globali.Gestione_Selezioni)
                return;

            // All three guards must pass (selections enabled, Revit_Find set, a non-blank id
            // list); otherwise only the saved-selection filter above is written.
            if (!Dichiarazioni_Globali.Revit_Find)
                return;

            if (Dichiarazioni_Globali.SequenzeId.Trim() == "")
                return;

            // Cnt/Stop bound the outer retry loop to three passes, and Contatore counts the
            // positive element ids collected; the loop ends after the first pass that collected at
            // least one.
            int Cnt = 0, Stop = 3;
            int Contatore = 0;
            int IdGruppo = -1;

            String Gruppo = "";
            string Elenco = "";
            string Sequenze = "";
            int NumGruppiFiltroRVT = 0;

            try
            {
                Autodesk.Revit.DB.SelectionFilterElement filter = null;
                // Each pass re-reads SequenzeId from scratch, so a repeated pass reparses the same
                // text.
                while (Cnt < Stop && Contatore == 0)
                {
                    Cnt++;

                    Sequenze = Dichiarazioni_Globali.SequenzeId.Trim();

                    // Vengono cancellate tutte le selezioni precedenti
                    ICollection<ElementId> es = new List<ElementId>();
                    // Clearing the UI selection at the start of each pass is why the saved
                    // selection has to be restored at the end of the method.
                    RRD.Revit.UIDoc.Selection.SetElementIds(es);

                    // Sequenze is consumed line by line; each line has the form "group;id;id;...",
                    // and lines are separated by the two-character sequence "\n\r".
                    while (Sequenze != "")
                    {
                        // Elenco receives the current line, or the whole remainder when no
                        // separator is left.
                        if (Sequenze.Contains("\n\r"))
                            Elenco = Sequenze.Substring(0, Sequenze.IndexOf("\n\r")).ToString();
                        else
                            Elenco = Sequenze;

                        // Empty lines and lines that begin with ";" (no group id) are skipped, but
                        // the remainder is still advanced at the bottom of the loop.
                        if (Elenco != "")
                            if (Elenco.Substring(0, 1) != ";")
                            {
                                // Individuo il gruppo... 
                                IdGruppo = System.Convert.ToInt32(Elenco.Substring(0, Elenco.IndexOf(";")).ToString());
                                // After this step Elenco holds only the element ids; for example,
                                // the line "-7;101; 102" gives IdGruppo = -7 and Elenco = "101;
                                // 102". A line with no ";" makes the Substring above throw, and
                                // the outer catch then stops all further parsing.
                                Elenco = Elenco.Substring(Elenco.IndexOf(";") + 1).ToString();

                                // Inizializza la lista delle selezioni...
                                ICollection<ElementId> ElemnetRevit = new List<ElementId>();
                                RRD.Revit.UIDoc.Selection.SetElementIds(ElemnetRevit);

                                while (Elenco != "")
                                {
                                    string Pezzo = "";

                                    // Ids are split on ";" and trimmed, so "101; 102" yields the
                                    // pieces "101" and "102", and a trailing ";" leaves an empty
                                    // piece that is ignored.
                                    if (Elenco.Contains(";"))
                                    {
                                        Pezzo = Elenco.Substring(0, Elenco.IndexOf(";")).Trim();
                                        Elenco = Elenco.Substring(Elenco.IndexOf(";") + 1).Trim();
                                    }
                                    else
                                    {
                                        Pezzo = Elenco;
                                        Elenco = "";
                                    }

                                    if (Pezzo != "")
                                    {
                                        int IdElemento = 0;

                                        // A non-numeric piece makes Convert.ToInt32 throw, which
                                        // ends the whole parsing silently; groups already written
                                        // keep their filters.
                                        IdElemento = System.Convert.ToInt32(Pezzo);

                                        // Zero and negative ids are dropped and do not count
                                        // toward Contatore.
                                        if (IdElemento > 0)
                                        {
                                            // Aggiunta degli elementi...
                                            ElementId ElementidRevit = new ElementId(IdElemento);
                                            ElemnetRevit.Add(ElementidRevit);
                                            Contatore++;
                                            ElementidRevit = null;
                                        }

                                    }
                                }
                                // ElemnetRevit is always non-null here, so a group whose ids were
                                // all dropped still produces a filter with an empty id set.
                                if (ElemnetRevit != null)
                                {
                                    // With the example line above, the filter name becomes the
                                    // application's name followed by " -7".
                                    Gruppo = "ElvoLor " + IdGruppo.ToString();

                                    // Because matching filters were deleted at the start, names
                                    // are normally unique and a new filter is created and counted.
                                    // A group id repeated in the same input instead finds the
                                    // filter made earlier in this run and is not counted again.
                                    if (FilterElement.IsNameUnique(RRD.Revit.Doc, Gruppo))
                                    {
                                        filter = SelectionFilterElement.Create(RRD.Revit.Doc, Gruppo);
                                        NumGruppiFiltroRVT++;
                                    }
                                    else
                                        filter = (from f in new FilteredElementCollector(RRD.Revit.Doc).OfClass(typeof(Autodesk.Revit.DB.SelectionFilterElement)).Cast<Autodesk.Revit.DB.SelectionFilterElement>() where f.Name == Gruppo select f).First();

                                    // SetElementIds replaces the filter's whole set, so for a
                                    // repeated group id the last line wins.
                                    filter.SetElementIds(ElemnetRevit);
                                    ElemnetRevit.Clear();
                                    ElemnetRevit = null;
                                }
                            }
                        // Skipping IndexOf + 1 drops only the first separator character; the
                        // leading "\r" that remains is removed by Trim().
                        if (Sequenze.Contains("\n\r"))
                            Sequenze = Sequenze.Substring(Sequenze.IndexOf("\n\r") + 1).Trim();
                        else
                            Sequenze = "";
                    }
                }
            }
            catch
            {
            }

            System.Windows.Forms.Application.DoEvents();
            // The notice appears only when at least one filter was newly created in this call, not
            // when existing ones were only overwritten.
            if (NumGruppiFiltroRVT > 0)
            {
                MessageBox.Show("Essendo stata attivata l'opzione:\n\n\"Archivia ID misure su RigoSingolo in filtri Revit riselezionabili\"\n\nsono stati generati o aggiornati " + NumGruppiFiltroRVT.ToString() + " filtri di selezione aventi l'id univoco negativo esposto nel suffisso del loro nome e inclusi nelle misurazioni del computo generato."
                    + "\n\nTrattasi di 'Id univoci negativi' e riguardanti esclusivamente le entità computate su 'RigoSingolo' (@Count, @SumC o @SumE)"
                    + "\n\nEssi resteranno sempre riselezionabili nel tempo, anche qualora non si disponga dell'applicazione installata"
                    + " e saranno elencati e selezionabili direttamente nella lista dei gruppi dei filtri di selezione Revit archiviati, quindi salvati e inclusi nel progetto attivo!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Riseleziona le entità incluse nell'ultimo computo
            try
            {
                // This puts back the selection stored in the fixed-name filter before parsing
                // began, undoing the clearing done during parsing.
                FilteredElementCollector colFilters = new FilteredElementCollector(RRD.Revit.Doc).OfClass(typeof(Autodesk.Revit.DB.SelectionFilterElement));
                foreach (Element el in colFilters)
                {
                    if (el.Name.Contains("Entità incluse nell'ultimo computo realizzato in ElvoLor"))
                    {
                        // The filter is looked up again by exact name to get it typed as
                        // SelectionFilterElement; break stops at the first match.
                        Autodesk.Revit.DB.SelectionFilterElement filter1 = (from f in new FilteredElementCollector(RRD.Revit.Doc).OfClass(typeof(Autodesk.Revit.DB.SelectionFilterElement)).Cast<Autodesk.Revit.DB.SelectionFilterElement>() where f.Name == el.Name select f).First();

                        RRD.Revit.UIDoc.Selection.SetElementIds(filter1.GetElementIds());
                        filter1.Dispose();
                        filter1 = null;
                        break;
                    }
                }
                colFilters.Dispose();
                colFilters = null;
            }
            catch
            {
            }

        }
        /// <summary>
        /// Returns StrutturaXmlVociDiEp with the item Id_Ta and any expanded sub-items appended; if
        /// Id_Ta is not found, the input string comes back unchanged. It fills
        /// Val_Risorsa/Val_Tariffa and advances IdRisorse as a side effect, and exceptions from
        /// Convert or missing child nodes reach the caller.
        /// </summary>
        private String CicloRicorsivoAnalisi(MSXML2.IXMLDOMElement DocSrcRoot, string Id_Ta, String StrutturaXmlVociDiEp, Int64 DeltaId, String Tariffa, String Tar, String ListinoDaLeggere)
        {
            // The XPath lookup needs Id_Ta to be the exact text of the ID attribute.
            MSXML2.IXMLDOMNode NodoEPDaLeggere = DocSrcRoot.selectSingleNode("/PweDocumento/PweMisurazioni/PweElencoPrezzi/EPItem[@ID='" + Id_Ta + "']");
            if (NodoEPDaLeggere != null)
            {
                String ItemVirgolettato = NodoEPDaLeggere.xml;
                // Only an opening tag written exactly as <EPItem ID="n"> is rewritten; with
                // DeltaId = 1000, ID "12" becomes "1012".
                ItemVirgolettato = ItemVirgolettato.Replace("<EPItem ID=\"" + Id_Ta + "\">", "<EPItem ID=\"" + (Convert.ToInt32(Id_Ta) + DeltaId).ToString() + "\">");
                StrutturaXmlVociDiEp += ItemVirgolettato;
                // PosizioneItem marks where the appended item starts, so later IDEP searches are
                // limited to this item and never touch earlier text.
                int PosizioneItem = StrutturaXmlVociDiEp.Length - ItemVirgolettato.Length;
                string Prefisso_Include = "";

                // An item with analysis components is expanded per component; an item without any
                // is treated as a leaf in the else branch below.
                MSXML2.IXMLDOMNodeList ListaAnalisiComposta = NodoEPDaLeggere.selectNodes("PweEPAnalisi/PweEPAR/EPARItem");
                if (ListaAnalisiComposta != null)
                {
                    if (ListaAnalisiComposta.length > 0)
                    {
                        foreach (MSXML2.IXMLDOMNode Nodo_EPAR in ListaAnalisiComposta)
                        {
                            string IDEP = Nodo_EPAR.selectSingleNode("IDEP").text.ToString();

                            // The -2 component is not counted; it only sets Riga_Esportata one
                            // past the current grid row count.
                            if (IDEP == "-2")
                            {
                                Riga_Esportata = GridElenco.RowCount + 1;

                                // Non conteggia la voce preposta all'inserimento dei materiali!
                                continue;
                            }

                            // Only this component's IDEP, inside the current item, is rewritten.
                            int PosIDEP = StrutturaXmlVociDiEp.IndexOf("<IDEP>" + IDEP + "</IDEP>", PosizioneItem, StringComparison.Ordinal);
                            // Searching from PosizioneItem and then moving it just past the match
                            // means two components with the same IDEP rewrite two successive
                            // occurrences instead of the same one twice.
                            if (PosIDEP >= 0)
                            {
                                // The component reference is shifted by DeltaId, for example
                                // <IDEP>12</IDEP> becoming <IDEP>1012</IDEP>, so it matches the
                                // shifted ID of the sub-item if that sub-item is appended by
                                // recursion.
                                StrutturaXmlVociDiEp = StrutturaXmlVociDiEp.Remove(PosIDEP, ("<IDEP>" + IDEP + "</IDEP>").Length).Insert(PosIDEP, "<IDEP>" + (Convert.ToInt32(IDEP) + DeltaId).ToString() + "</IDEP>");
                                PosizioneItem = PosIDEP + 1;
                            }

                            // Reassigning NodoEPDaLeggere does not disturb the foreach, which
                            // iterates the component list obtained before the loop.
                            NodoEPDaLeggere = DocSrcRoot.selectSingleNode("/PweDocumento/PweMisurazioni/PweElencoPrezzi/EPItem[@ID='" + IDEP + "']");

                            if (NodoEPDaLeggere != null)
                            {
                                string TariffaAnalisata = NodoEPDaLeggere.selectSingleNode("Tariffa").text.Trim();
                                string RigoComputazione = "";

                                bool startsWith = false;
                                // startsWith is reset for each component; it records whether the
                                // component's tariff already appears in a grid row.
                                for (int Righe = 0; Righe < GridElenco.RowCount; Righe++)
                                {
                                    RigoComputazione = GridElenco[IDX_COL_ESP_TARIFFA, Righe].Value.ToString();
                                    Prefisso_Include = "";

                                    // For article rows, the tariff is the text before
                                    // Prefisso_Articolo; Prefisso_Include takes the text starting
                                    // six characters past the prefix's start, without its last
                                    // character.
                                    if (Dichiarazioni_Globali.Computa_Articoli && RigoComputazione.Contains(Dichiarazioni_Globali.Prefisso_Articolo))
                                    {
                                        // Si tratta di un articolo...
                                        Prefisso_Include = RigoComputazione.Substring(RigoComputazione.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo) + 6);
                                        Prefisso_Include = Prefisso_Include.Substring(0, Prefisso_Include.Length - 1).Trim();
                                        RigoComputazione = RigoComputazione.Substring(0, RigoComputazione.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo)).Trim();
                                    }

                                    // The comparison is exact and case-sensitive after trimming
                                    // both sides.
                                    if (TariffaAnalisata == RigoComputazione)
                                    {
                                        string TipoDiRisorsaDelPiePagina = NodoEPDaLeggere.selectSingleNode("TipoRisorsa").text.Trim();
                                        Val_Risorsa[IdRisorse] = TipoDiRisorsaDelPiePagina;
                                        Val_Tariffa[IdRisorse] = TariffaAnalisata;
                                        IdRisorse++;

                                        // In questo modo anche le componenti del prezziario vengono esplose
                                        // Potendo determinare per ciascuna componente se è presente in 
                                        // cmputazione e se va esportata...

                                        long IDListino_RigoComputazione = Dichiarazioni_Globali.TrovaEPTariffa(TariffaAnalisata);
                                        // Replace acts on the whole accumulated string, so every
                                        // occurrence of the shifted reference, including those in
                                        // earlier items, gets the price-list id from
                                        // TrovaEPTariffa.
                                        StrutturaXmlVociDiEp = StrutturaXmlVociDiEp.Replace("<IDEP>" + (Convert.ToInt32(IDEP) + DeltaId).ToString() + "</IDEP>", "<IDEP>" + IDListino_RigoComputazione.ToString() + "</IDEP>");

                                        startsWith = true;
                                        // Setting Righe past RowCount makes the continue fall out
                                        // of the for loop at the first matching row.
                                        Righe = GridElenco.RowCount + 1;
                                        continue;
                                    }
                                }

                                // A component not found in the grid is expanded: its own item is
                                // appended with shifted ids and its sub-components are handled the
                                // same way, to any depth.
                                if (!startsWith)
                                {
                                    Id_Ta = IDEP;
                                    StrutturaXmlVociDiEp = CicloRicorsivoAnalisi(DocSrcRoot, IDEP, StrutturaXmlVociDiEp, DeltaId, Tariffa, Tar, ListinoDaLeggere);
                                }
                            }
                            else
                            {
                                // A component id that has no EPItem in the source leaves its
                                // shifted reference in place and only shows this error.
                                MessageBox.Show("Codice tariffa analizzata non interpretato da questa versione di ElvoLor!\n\nCodice rilevato: " + IDEP + "\n\nQuesto computo potrebbe contenere analisi incomplete o non allineate al listino sincronizzato.\n\nGentilmente vogliate contattare il supporto ElvoLor scrivendo a: "
                                    + BIM.IO_BIM.Indirizzo_E_Mail + " oppure telefonando al n° " + BIM.IO_BIM.Rif_Tel + " grazie!", Kernel_Lingua.cl.Str(101), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        // Leaf case: the match uses the leaf's own tariff, and the reference
                        // replaced is the one its parent shifted (Id_Ta + DeltaId).
                        string TariffaAnalisata = NodoEPDaLeggere.selectSingleNode("Tariffa").text.Trim();
                        string RigoComputazione = "";
                        int nr = GridElenco.RowCount;

                        // nr is read once, so the exit by Righe = nr + 1 ends the loop at the
                        // first match.
                        for (int Righe = 0; Righe < nr; Righe++)
                        {
                            RigoComputazione = GridElenco[IDX_COL_ESP_TARIFFA, Righe].Value.ToString();
                            Prefisso_Include = "";

                            if (Dichiarazioni_Globali.Computa_Articoli && RigoComputazione.Contains(Dichiarazioni_Globali.Prefisso_Articolo))
                            {
                                // Si tratta di un articolo...
                                Prefisso_Include = RigoComputazione.Substring(RigoComputazione.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo) + 6);
                                Prefisso_Include = Prefisso_Include.Substring(0, Prefisso_Include.Length - 1).Trim();
                                RigoComputazione = RigoComputazione.Substring(0, RigoComputazione.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo)).Trim();
                            }

                            if (TariffaAnalisata == RigoComputazione)
                            {
                                string TipoDiRisorsaDelPiePagina = NodoEPDaLeggere.selectSingleNode("TipoRisorsa").text.Trim();
                                Val_Risorsa[IdRisorse] = TipoDiRisorsaDelPiePagina;
                                Val_Tariffa[IdRisorse] = TariffaAnalisata;
                                IdRisorse++;

                                // In questo modo anche le componenti del prezziario vengono esplose
                                // Potendo determinare per ciascuna componente se è presente in 
                                // cmputazione e se va esportata...

                                long IDListino_RigoComputazione = Dichiarazioni_Globali.TrovaEPTariffa(TariffaAnalisata);
                                // For example, with DeltaId = 1000, a leaf "12" matched in the
                                // grid turns the parent's <IDEP>1012</IDEP> into the price-list
                                // id.
                                StrutturaXmlVociDiEp = StrutturaXmlVociDiEp.Replace("<IDEP>" + (Convert.ToInt32(Id_Ta) + DeltaId).ToString() + "</IDEP>", "<IDEP>" + IDListino_RigoComputazione.ToString() + "</IDEP>");

                                Righe = nr + 1;
                                continue;
                            }
                        }
                    }
                }
            }

            // Callers must use the returned string, because strings are immutable and the argument
            // passed in is never changed.
            return (StrutturaXmlVociDiEp);
        }

    }
}
