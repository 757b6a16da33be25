/*
 * Duplicates the measurement formula selected in GridFormule and polls the clipboard for tariff
 * text tagged with a "$dei_plus$" prefix. mnDuplica asks
 * Gestione_Condivisioni_e_Duplicazioni_Misurazioni to process the selected row, then reads a list
 * of formulas, each entry ending in "|", from Dichiarazioni_Globali.ElencoFormuleCondivise. Each
 * copy goes into a newly reserved MaxFrm slot of TblFrm, usually with a TblCmpt row linking it to
 * the entity, and is saved at once through ScriviDatabase("A"). A formula tied to a layer material
 * first lets the user pick a target material from a popup menu. Otherwise, or when that pass
 * writes nothing, each listed formula is copied under a numbered name. GestioneClipboard_Dei
 * starts or tears down a one-second timer whose tick, TimerEventProcessorClipBoard, clears the
 * edit fields and passes the tagged text to GestioneTariffaTrascinata.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Kernel_Lingua;
using KernelDichiarazioni;
using Newtonsoft.Json;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {

        /// <summary>
        /// Copies the formula in the selected grid row into new TblFrm records, along with the
        /// other formulas the sharing routine lists for it, then reloads the grid and disables the
        /// edit controls. It returns early with a message if no row is selected or if the sharing
        /// routine reports nothing to duplicate.
        /// </summary>
        private void mnDuplica()
        {
            // Starts from the standard menu type; only the material branch below switches it to
            // text 1775 before building the material popup.
            TipoMenu = "Standard";

            // Three guards run before anything changes: an entity type equal to text 1779
            // (ignoring case), a tariff that VerificaDetrazione accepts, and Tipo 'A'. Each one
            // shows a message and stops.
            if (CmbTipoEntita.Text.Trim().ToLower() == cl.Str(1779).ToLower())
            {
                _ = MessageBox.Show(this, cl.Str(1773), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(this.TxTariffa.Text) == true)
            {
                // The refusal message joins text 1781 with text 1778 in single quotes.
                _ = MessageBox.Show(this, cl.Str(1781) + " '" + cl.Str(1778) + "'", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (Tipo == 'A')
            {
                _ = MessageBox.Show(this, cl.Str(1773), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The entity type combo is disabled from here on, and nothing in this method enables
            // it again.
            CmbTipoEntita.Enabled = false;
            _ = ChkDetrazione_Strato.Checked;

            int RigaCorr = 0;
            try
            {
                // SelectedCells[1] needs at least two selected cells. With fewer, the exception is
                // swallowed and RigaCorr stays 0. The check below treats 0 as no selection, and a
                // selection on the first grid row also gives 0.
                RigaCorr = GridFormule.SelectedCells[1].RowIndex;
            }
            catch
            {

            }

            // Only the form name Nf is used later; the other reads discard their results.
            string Nf = TxNomeFrm.Text.Trim();
            _ = CmbSuperCategorie.Text;
            _ = CmbCategorie.Text;
            _ = CmbSubCategorie.Text;
            _ = CmbSegno.Text;
            _ = CmbMultirigo.Text;
            _ = TxIntestazione.Text;
            _ = txWBS.Text;
            // Misurazione_Riportata is reset for each candidate name and set only when the picked
            // material name contains "(Global)".
            bool Misurazione_Riportata = false;

            if (CmbTipoEntita.Text.Trim().ToLower() == cl.Str(1779).ToLower())
            {
                _ = MessageBox.Show(this, cl.Str(1773), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (Tipo == 'A')
            {
                _ = MessageBox.Show(this, cl.Str(1773), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The shared list is emptied before the sharing call; the loops below read whatever
            // list is left in it afterwards.
            KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise = "";
            if (RigaCorr == 0)
            {
                _ = MessageBox.Show(this, "Non esistono misurazioni selezionate o in archivio da 'Duplicare'", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool TrovataFormulaDaDup = false;
            // Passes the row's IdEP and IdFrm cells, the action "Duplica" and the current form
            // name. A false result ends the method before any copy is made.
            TrovataFormulaDaDup = Gestione_Condivisioni_e_Duplicazioni_Misurazioni(Tipo, Convert.ToInt32(GridFormule[IDX_COL_IDEP, RigaCorr].Value), "Duplica", Nf, GridFormule[IDX_COL_IDFRM, RigaCorr].Value.ToString());
            if (TrovataFormulaDaDup == false)
            { return; }

            string ParzialeElenco;
            // Every entry in Elenco ends with "|", and any text after the last "|" is never
            // processed. NomeOriginaleMateriale keeps the whole list for the fallback pass.
            string Elenco = KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise;
            long IndxTbl;
            string NomeFormulaCorrente;
            bool TrovataFormula = false;
            // DuplicazioneNonRidondante decides whether the fallback pass runs and whether the
            // grid is refreshed at the end. CopiaDaScrivere carries a chosen material copy from
            // the popup to the write step in the same loop iteration.
            bool DuplicazioneNonRidondante = false;
            bool CopiaDaScrivere = false;
            string Nuovo_Nome;
            Nuovo_Nome = "";
            string NomeOriginaleMateriale = Elenco;
            while (Elenco.Contains("|"))
            {
                // An entry such as "Muro (IdFr: 42)" is cut after the 7-character marker plus one
                // more character, which leaves "42)". Removing ")" gives "42", and TrovaITblFrm
                // maps that number to the table index idxTbl. An entry without the marker leaves
                // TrovataFormula false.
                ParzialeElenco = Elenco.Substring(0, Elenco.IndexOf("|")).Trim();
                int idxTbl = 0;
                TrovataFormula = false;
                if (ParzialeElenco.Contains(" (IdFr:"))
                {
                    ParzialeElenco = ParzialeElenco.Substring(ParzialeElenco.IndexOf(" (IdFr:") + 8);
                    ParzialeElenco = ParzialeElenco.Replace(")", "").Trim();
                    ParzialeElenco = ParzialeElenco.Replace("|", "").Trim();
                    idxTbl = (int)rrd.TrovaITblFrm(Convert.ToInt32(ParzialeElenco));
                    TrovataFormula = true;
                }
                // Removes the consumed entry and its "|", so the loop ends once no separator is
                // left.
                Elenco = Elenco.Substring(Elenco.IndexOf("|") + 1);
                if (TrovataFormula)
                {
                    // Trova il nuovo ID visto che duplico la scheda esistente ma devo assegnare il nuovo ID
                    KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm + 1;
                    // MaxFrm has just been raised by one to reserve the slot for the copy. The
                    // scan below visits every slot up to and including the reserved one.
                    IndxTbl = 0;
                    NomeFormulaCorrente = "";
                    for (IndxTbl = 0; IndxTbl <= KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; IndxTbl++)
                    {
                        // Null or blank names are skipped. Any name containing the source name
                        // TblFrm[idxTbl].NomeFrm is a candidate, and that includes the source
                        // record itself.
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IndxTbl].NomeFrm != null)
                        {
                            NomeFormulaCorrente = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IndxTbl].NomeFrm.Trim();
                            if (NomeFormulaCorrente != "")
                            {
                                if (NomeFormulaCorrente != null && KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].NomeFrm != null && NomeFormulaCorrente.Contains(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].NomeFrm))
                                {
                                    TrovataFormula = false;
                                    NomeFormulaCorrente = NomeFormulaCorrente.Trim();
                                    Misurazione_Riportata = false;
                                    // A name counts as a layer-material formula only if it is
                                    // longer than the Confronto_Ep_Strati prefix and starts with
                                    // it, ignoring case. Pulisci_Formula must then reduce the name
                                    // to a positive integer, which LeggiMaterialeDaRevit turns
                                    // into a material name. An empty result skips the popup.
                                    if (NomeFormulaCorrente.Length > cl.Confronto_Ep_Strati.Length)
                                    {
                                        if (NomeFormulaCorrente.Substring(0, cl.Confronto_Ep_Strati.Length).ToUpper() == cl.Confronto_Ep_Strati.ToUpper())
                                        {
                                            TrovataFormula = true;   // Verificata la presenza del Materiale
                                            NomeFormulaCorrente = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(NomeFormulaCorrente);
                                            if (NomeFormulaCorrente != "" && Convert.ToInt32(NomeFormulaCorrente) > 0)
                                            {
                                                NomeFormulaCorrente = LeggiMaterialeDaRevit(NomeFormulaCorrente);
                                                if (NomeFormulaCorrente != "")
                                                {
                                                    // The popup is built once here only to check whether
                                                    // the entity offers any materials. With no items,
                                                    // the user is warned and the method returns without
                                                    // writing this copy.
                                                    TipoMenu = cl.Str(1775);
                                                    Intestazione_Menu = cl.Str(5022);
                                                    MenuVarStrip = Frm_Mis_MenuVarStrip_Popup(MenuVarStrip, TipoMenu, Tipo, Intestazione_Menu, Tipo_Variabile, TipoEnt, false);
                                                    if (MenuVarStrip.Items.Count == 0)
                                                    {
                                                        _ = MessageBox.Show(this, "E' stata selezionata una " + cl.Str(1002) + " associata al 'Materiale':\n\n\t" + NomeFormulaCorrente + "\n\nAttenzione!\n\nL'entità selezionata NON dispone di 'Materiali' a cui associare tale misurazione qundi la finestra 'Misurazioni' sarà proposta con la misurazione 'Dulicata' ma essa non sarà riferita ad alcun 'Materiale'!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        DuplicazioneNonRidondante = false;
                                                        IndxTbl = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm;
                                                        return;
                                                    }
                                                    // Tipo 'F' gets the family-level wording and every
                                                    // other Tipo gets the instance-level wording. Both
                                                    // messages say that a copy suffix may be added to
                                                    // keep names unique.
                                                    if (Tipo == 'F')
                                                    {
                                                        _ = MessageBox.Show(this, "E' stata selezionata una " + cl.Str(1002) + " associata al 'Materiale':\n\n\t" + NomeFormulaCorrente + "\n\nSuccessivamente saranno elencati tutti i 'Materiali' presenti nell'entità selezionata.\n\nSelezionare il 'Materiale' in cui 'Duplicare' tale " + cl.Str(1002) + ". (Per 'Famiglia' o 'Globale')\n\nPer renderla univoca e qualora si renda necessario al nome di ciascuna singola " + cl.Str(1002) + " sarà accodato il suffisso (Copia con progressivo).\n\nNome della '" + cl.Str(1002) + "' che, ad eccezzione dei materiali, sarà eventualmente modificabile.", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    else
                                                    {
                                                        _ = MessageBox.Show(this, "E' stata selezionata una " + cl.Str(1002) + " associata al 'Materiale':\n\n\t" + NomeFormulaCorrente + "\n\nSuccessivamente saranno elencati tutti i 'Materiali' presenti nell'entità selezionata.\n\nSelezionare il 'Materiale' in cui 'Duplicare' tale " + cl.Str(1002) + ". (Per 'Istanza' o 'Globale')\n\nPer renderla univoca e qualora si renda necessario al nome di ciascuna singola " + cl.Str(1002) + " sarà accodato il suffisso (Copia con progressivo).\n\nNome della '" + cl.Str(1002) + "' che, ad eccezzione dei materiali, sarà eventualmente modificabile.", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    // The popup is rebuilt with a prompt header before
                                                    // it is shown, so the item list matches the header
                                                    // the user sees.
                                                    Intestazione_Menu = "Selezionare il 'Materiale' da 'Duplicare' nella " + cl.Str(1002) + " selezionata in precedenza";
                                                    MenuVarStrip = Frm_Mis_MenuVarStrip_Popup(MenuVarStrip, TipoMenu, Tipo, Intestazione_Menu, Tipo_Variabile, TipoEnt, false);
                                                    Point X = new Point
                                                    {
                                                        X = 0,
                                                        Y = 0
                                                    };

                                                    // VecchioNome holds the name shown before the fields
                                                    // are blanked. A picked name equal to it is treated
                                                    // like no pick, and no copy is made.
                                                    string VecchioNome = TxNomeFrm.Text.Trim();
                                                    TxNomeFrm.Text = "";
                                                    TxNomeFrm.Tag = -1;
                                                    TxNoteFrm.Text = "";
                                                    TxTariffa.Text = "";
                                                    TxTariffa.Tag = -1;
                                                    TxDescSintetica.Text = "";
                                                    TxDescBreve.Text = "";
                                                    TxDescEstesa.Text = "";
                                                    TxUnMis.Text = "";
                                                    TxPrezzo.Text = "0,00";
                                                    TxDescrizione.Text = "";
                                                    TxIntestazione.Text = "";
                                                    TxParUg.Text = "";
                                                    TxLunghezza.Text = "";
                                                    TxCondizioni.Text = "";
                                                    TxLarghezza.Text = "";
                                                    TxHPeso.Text = "";
                                                    rbCostruzioni.Checked = true;
                                                    rbDemolizioni.Checked = false;
                                                    ChkDetrazione_Strato.Checked = false;

                                                    // Because X is (0, 0), the menu opens at the
                                                    // top-left corner of TgBtnGriglia.
                                                    MenuVarStrip.Show(TgBtnGriglia, X);
                                                    while (MenuVarStrip.Visible)
                                                    {
                                                        Application.DoEvents();
                                                    }

                                                    // Show on a tool-strip drop-down returns without
                                                    // waiting for a choice, so events are pumped until
                                                    // the menu closes. If no item was picked, TxNomeFrm is
                                                    // still the blank set above and no copy is written.
                                                    // Other queued events, such as the clipboard timer
                                                    // tick, can also run while waiting.
                                                    Application.DoEvents();
                                                    Nuovo_Nome = TxNomeFrm.Text.Trim();
                                                    if (Nuovo_Nome != "" && Nuovo_Nome != VecchioNome)
                                                    {
                                                        // A picked name containing "(Global)" marks the copy
                                                        // as carried over, and the write step then skips the
                                                        // TblCmpt link row.
                                                        if (Nuovo_Nome.Contains("(Global)"))
                                                        {
                                                            Misurazione_Riportata = true;
                                                        }
                                                        int I = 0;
                                                        string NomeBase = Nuovo_Nome;
                                                        // Appends text 1784, a counter and ")" until
                                                        // rrd.TrovaFrmNome returns -1, meaning no formula
                                                        // has that name. For example, if "Muro" and "Muro" +
                                                        // text 1784 + "1)" both exist, the loop stops at
                                                        // counter 2.
                                                        while (rrd.TrovaFrmNome(Nuovo_Nome) != -1)
                                                        {
                                                            I++;
                                                            Nuovo_Nome = NomeBase + cl.Str(1784) + I.ToString() + ")";
                                                        }
                                                        DuplicazioneNonRidondante = true;
                                                        CopiaDaScrivere = true;
                                                        // Setting IndxTbl to MaxFrm lets the loop increment
                                                        // end the for loop after this iteration. The copy is
                                                        // still written, because the CopiaDaScrivere check
                                                        // is inside the loop body.
                                                        IndxTbl = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; // Esce dal ciclo for
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // Fills the slot reserved at MaxFrm, so IdFrm equals the slot number. The
                        // name is the unique one chosen above, while TipoEntita and all
                        // measurement fields are copied from the source record at idxTbl.
                        if (CopiaDaScrivere)
                        {
                            CopiaDaScrivere = false;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].NomeFrm = Nuovo_Nome;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].TipoEntita = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].TipoEntita;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Commento = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Commento;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Condizioni = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Condizioni;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Larghezza = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Larghezza;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Lunghezza = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Lunghezza;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].HPeso = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].HPeso;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Multiriga = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Multiriga;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Descrizione = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Descrizione;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Detrazione_Strato = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Detrazione_Strato;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Fase = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Fase;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].FlagNeg = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].FlagNeg;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].IdEP = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].IdEP;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Intestazione = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Intestazione;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].PartiUguali = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].PartiUguali;
                            //--------> non è un materiale riportato da altra finestra?
                            if (Misurazione_Riportata == false)
                            {
                                // Reserves the next TblCmpt slot to link the entity named in the
                                // hidden label to the new formula, with NumProgMis set to 0.
                                KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                                // When the label contains " ID: ", the "ID:" text is removed and
                                // the rest trimmed before it is stored as IdEnt; otherwise the
                                // label text is stored unchanged.
                                if (lblSpecificaEntita_Nascosta.Text.Contains(" ID: "))
                                {
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].IdEnt = lblSpecificaEntita_Nascosta.Text.Replace("ID:", "").Trim();
                                }
                                else
                                {
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].IdEnt = lblSpecificaEntita_Nascosta.Text;
                                }
                                KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm;
                                KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].TipoEnt = this.ComboTipoEntita_Tradotta();
                                KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].NumProgMis = 0;
                            }
                            // Each copy is saved right after it is built, so a later return in
                            // this loop leaves the copies already saved in place.
                            KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("A");
                        }
                    }
                }
                else
                    DuplicazioneNonRidondante = false;
            }
            // The fallback pass runs unless the material pass set the flag to true and no later
            // entry without the IdFr marker reset it to false. It then copies every entry of the
            // original list again.
            if (DuplicazioneNonRidondante == false)
            {
                Elenco = NomeOriginaleMateriale;
                while (Elenco.Contains("|"))
                {
                    // Entries with the marker are parsed as in the first pass, and entries without
                    // it must be a bare number. Either way, TrovaITblFrm maps the number to a
                    // table index.
                    ParzialeElenco = Elenco.Substring(0, Elenco.IndexOf("|")).Trim();
                    int idxTbl = 0;
                    if (ParzialeElenco.Contains(" (IdFr:"))
                    {
                        ParzialeElenco = ParzialeElenco.Substring(ParzialeElenco.IndexOf(" (IdFr:") + 8);
                        ParzialeElenco = ParzialeElenco.Replace(")", "").Trim();
                        ParzialeElenco = ParzialeElenco.Replace("|", "").Trim();
                        idxTbl = Convert.ToInt32(ParzialeElenco);
                    }
                    else
                    {
                        idxTbl = Convert.ToInt32(ParzialeElenco);
                    }
                    idxTbl = (int)rrd.TrovaITblFrm(idxTbl);
                    Elenco = Elenco.Substring(Elenco.IndexOf("|") + 1);

                    // Strips any earlier copy suffix, from text 1784 onward, so a copy of a copy
                    // is numbered against the base name.
                    Nuovo_Nome = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].NomeFrm;
                    if (Nuovo_Nome.Contains(cl.Str(1784)))
                    {
                        Nuovo_Nome = Nuovo_Nome.Substring(0, Nuovo_Nome.IndexOf(cl.Str(1784))).Trim();
                    }

                    // Assegna un progressivo al nome della misurazione affinch + 0001-0002()... sia progressivo
                    int Prg = 0;
                    IndxTbl = 0;
                    NomeFormulaCorrente = "";
                    // Prg counts every non-blank name that contains the base name as a substring,
                    // including the source and any longer unrelated names. It is therefore at
                    // least 1 when the source keeps its base name. For example, with "Muro" and
                    // one earlier copy present, Prg is 2 and the suffix becomes text 1784 + "2)".
                    for (IndxTbl = 0; IndxTbl <= KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; IndxTbl++)
                    {
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IndxTbl].NomeFrm != null)
                        {
                            NomeFormulaCorrente = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IndxTbl].NomeFrm.Trim();
                            if (NomeFormulaCorrente != "")
                            {
                                if (NomeFormulaCorrente.Contains(Nuovo_Nome))
                                    Prg++;
                            }
                        }
                    }
                    Nuovo_Nome = Nuovo_Nome + cl.Str(1784) + Prg.ToString() + ")";

                    // Trova il nuovo ID visto che duplico la scheda esistente ma devo assegnare il nuovo ID
                    KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm + 1;
                    // Unlike the material pass, this copy takes TipoEntita from the entity type
                    // combo through ComboTipoEntita_Tradotta, and it always adds a TblCmpt link
                    // row.
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].NomeFrm = Nuovo_Nome;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].TipoEntita = this.ComboTipoEntita_Tradotta();
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Commento = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Commento;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Condizioni = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Condizioni;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Larghezza = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Larghezza;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Lunghezza = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Lunghezza;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].HPeso = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].HPeso;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Multiriga = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Multiriga;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Descrizione = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Descrizione;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Detrazione_Strato = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Detrazione_Strato;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Fase = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Fase;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].FlagNeg = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].FlagNeg;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].IdEP = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].IdEP;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].Intestazione = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].Intestazione;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm].PartiUguali = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[idxTbl].PartiUguali;
                    KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt + 1;
                    if (lblSpecificaEntita_Nascosta.Text.Contains(" ID: "))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].IdEnt = lblSpecificaEntita_Nascosta.Text.Replace("ID:", "").Trim();
                    }
                    else
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].IdEnt = lblSpecificaEntita_Nascosta.Text;
                    }
                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm;
                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].TipoEnt = this.ComboTipoEntita_Tradotta();
                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt].NumProgMis = 0;
                    // Saves each copy as soon as it is built. Setting the flag makes the refresh
                    // block below run even if only this pass wrote anything.
                    KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("A");
                    DuplicazioneNonRidondante = true;
                }
            }
            // After any copy, the formula and category editing controls are disabled.
            // LblStratificazione and LblAnteprima are left enabled.
            if (DuplicazioneNonRidondante == true)
            {
                TxParUg.Enabled = false;
                TxIntestazione.Enabled = false;
                TxHPeso.Enabled = false;
                CmbSegno.Enabled = false;
                CmbMultirigo.Enabled = false;
                TxNomeFrm.Enabled = false;
                TxNoteFrm.Enabled = false;
                TxDescrizione.Enabled = false;
                Lbl_MEP.Enabled = false;
                TxLarghezza.Enabled = false;
                TxLunghezza.Enabled = false;
                lblPiu.Enabled = false;
                lblPotenza.Enabled = false;
                lblMeno.Enabled = false;
                lblPer.Enabled = false;
                lblDiviso.Enabled = false;
                lblParQuarde.Enabled = false;
                lblParTonde.Enabled = false;
                lblVariabili.Enabled = false;
                Lbl_Param_TxDescrizione.Enabled = false;
                Lbl_Param_TxIntestazione.Enabled = false;
                Lbl_Param_TxNote.Enabled = false;
                Lbl_Param_TxHPeso.Enabled = false;
                Lbl_Param_TxLarghezza.Enabled = false;
                Lbl_Param_TxLunghezza.Enabled = false;
                Lbl_Param_TxParUg.Enabled = false;
                Lbl_Param_TxTariffa.Enabled = false;
                BtnDetrazione.Enabled = false;
                CmbSuperCategorie.Enabled = false;
                CmbCategorie.Enabled = false;
                CmbSubCategorie.Enabled = false;
                Lbl_SuperCategorie.Enabled = false;
                Lbl_Categorie.Enabled = false;
                Lbl_SubCategorie.Enabled = false;
                txWBS.Enabled = false;
                Lbl_Param_WBS.Enabled = false;
                btnWBS.Enabled = false;
                BtnGestioneWBS.Enabled = false;
                LblStratificazione.Enabled = true;
                lblVariabili.Enabled = false;
                LblAnteprima.Enabled = true;

                // Once the grid is reloaded, the last visible row is selected, scrolled into view
                // and loaded through SelezRiga. Any error in that sequence is ignored.
                CaricaGrigliaFormule();
                if (GridFormule.Rows.Count > 0)
                {
                    try
                    {
                        GridFormule_Riga_Ultima_Selezione = GridFormule.Rows.GetLastRow(DataGridViewElementStates.Visible);
                        GridFormule.Rows[GridFormule_Riga_Ultima_Selezione].Selected = true;
                        GridFormule.FirstDisplayedScrollingRowIndex = GridFormule_Riga_Ultima_Selezione;
                        SelezRiga(GridFormule_Riga_Ultima_Selezione);
                    }
                    catch { }
                }
                // Tipo 'F' and 'E' each get their own closing message (texts 2078 and 2079), and
                // other types get none.
                if (Tipo.ToString() == "F")
                {
                    _ = MessageBox.Show(this, cl.Str(2078), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                if (Tipo.ToString() == "E")
                {
                    _ = MessageBox.Show(this, cl.Str(2079), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// "Start" creates the timer if none exists, sets a 1000 ms interval, attaches
        /// TimerEventProcessorClipBoard and starts it. "End" stops and disposes the timer and sets
        /// the field to null, so the next Start builds a new one. Any other value does nothing, and
        /// exceptions in either branch are ignored.
        /// </summary>
        public void GestioneClipboard_Dei(string Azione)
        {
            if (Azione == "Start")
            {
                try
                {
                    if (TimerClipBoard == null)
                        TimerClipBoard = new System.Windows.Forms.Timer();
                    TimerClipBoard.Interval = 1000;// in milliseconds
                    TimerClipBoard.Tick += new EventHandler(TimerEventProcessorClipBoard);
                    TimerClipBoard.Start();
                }
                catch { }
            }
            if (Azione == "End")
            {
                try
                {
                    if (TimerClipBoard != null)
                    {
                        TimerClipBoard.Stop();
                        TimerClipBoard.Enabled = false;
                        TimerClipBoard.Dispose();
                        TimerClipBoard = null;
                    }
                }
                catch { }
            }

        }

        //**************************************************************************

        public void TimerEventProcessorClipBoard(object myObject, EventArgs myEventArgs)
        {
            //Verifica se il testo inserito in clipboard ha il prefisso '$dei_plus$'
            //Se presente importa automaticamente la tariffa

            string modtxt = "";

            // Runs on every tick of the clipboard timer and looks only at text content.
            if (Clipboard.ContainsText())
            {

                modtxt = Clipboard.GetText().Trim();

                if (modtxt != null)
                {
                    // The text must be longer than the 10-character marker, which is matched
                    // ignoring case. Substring(11) then skips the marker and one more character,
                    // so "$DEI_PLUS$ abc" yields "abc".
                    if (modtxt != "" && modtxt.Length > 10)
                    {
                        if (modtxt.Substring(0, 10).ToLower() == "$dei_plus$")
                        {
                            modtxt = modtxt.Substring(11).Trim();

                            // Text made only of the marker and one separator leaves modtxt empty
                            // and is ignored.
                            if (modtxt != "")
                            {
                                // While TxTariffa is enabled the form counts as being edited, so
                                // the import is refused. The clipboard is cleared first so the
                                // same text is not found again on the next tick.
                                if (this.TxTariffa.Enabled == true)
                                {
                                    Clipboard.Clear();
                                    _ = MessageBox.Show(this, "Non è possibile recepire la selezione 'ElvoLor on Line' perchè l'applicazione è attualmente in editazione.\n\nCompletare l'editazione e ripetere la selezione!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return;
                                }
                                // Clears the same fields as the material branch of mnDuplica, then
                                // hands the remaining text to GestioneTariffaTrascinata with "Dei"
                                // as the first argument.
                                TxNomeFrm.Text = "";
                                TxNomeFrm.Tag = -1;
                                TxNoteFrm.Text = "";
                                TxTariffa.Text = "";
                                TxTariffa.Tag = -1;
                                TxDescSintetica.Text = "";
                                TxDescBreve.Text = "";
                                TxDescEstesa.Text = "";
                                TxUnMis.Text = "";
                                TxPrezzo.Text = "0,00";
                                TxDescrizione.Text = "";
                                TxIntestazione.Text = "";
                                TxParUg.Text = "";
                                TxLunghezza.Text = "";
                                TxCondizioni.Text = "";
                                TxLarghezza.Text = "";
                                TxHPeso.Text = "";
                                rbCostruzioni.Checked = true;
                                rbDemolizioni.Checked = false;
                                ChkDetrazione_Strato.Checked = false;
                                GestioneTariffaTrascinata("Dei", modtxt);
                            }
                        }
                    }
                }
            }
        }

        private void ChkDetrazione_Strato_CheckStateChanged(object sender, EventArgs e)
        {

        }

    }

}
