/*
 * Handles the form actions that act on the formula row selected in GridFormule: loading it into
 * the edit controls, deleting it, assigning or removing its link to entities, and toggling the
 * external output window. Every row action reads the formula id from column IDX_COL_IDFRM and
 * works on the global tables in Dichiarazioni_Globali: TblFrm for formulas, TblEP for price-list
 * entries, and TblCmpt, whose first MaxCmpt slots pair formulas with entities. Changes that alter
 * the tables are written with ScriviDatabase and then shown by rebuilding the grid with
 * CaricaGrigliaFormule. The cell background colour decides whether a row counts as already
 * associated.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        /// <summary>
        /// Lookup helper used for every table search here (TrovaITblFrm, TrovaITblEP,
        /// TrovaAssociazione) and for starting the output management. It must be assigned before
        /// any of these methods runs.
        /// </summary>
        public KernelDichiarazioni.RRD rrd;

       


        /// <summary>
        /// Copies the selected formula and its price-list entry into the edit controls and sets
        /// which controls are enabled. If the id is not found in TblFrm, the fields are cleared to
        /// defaults instead. Enable state is applied in layers, and later layers override earlier
        /// ones: a general pass, then a stratification pass, then a detraction lock, then the
        /// wall-only layer checkbox.
        /// </summary>
        public void ModificaMisurazione()
        {
            Archivio_Criterio_Ordinamento();
            long f, frm;

            // Stays 0 when the selection read below fails, so a failed read is handled the same as
            // having no valid row.
            int iRiga=0;
            try
            {
                // Index 1 of SelectedCells needs at least two selected cells. With fewer, the
                // exception is swallowed and iRiga keeps 0.
                iRiga = GridFormule.SelectedCells[1].RowIndex;
            }
            catch { }

            // Row 0 is rejected along with "no selection", so only rows from 1 upward can be
            // edited.
            if(iRiga < 1)
            {
                MessageBox.Show(this,
                             Kernel_Lingua.cl.Str(1776),
                                                 Kernel_Lingua.cl.Str(100),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        
            CmbTipoEntita.Enabled = false;
            FlModifica = true;
            // The grid cell holds the formula id, not its table position. It is converted through
            // Int32, so an id outside the int range throws here.
            f = System.Convert.ToInt32(GridFormule[IDX_COL_IDFRM, iRiga].Value);
            TxNomeFrm.Tag = f;
            // TrovaITblFrm maps the id to its position in TblFrm. A result of 0 or less is treated
            // as "not found".
            frm = rrd.TrovaITblFrm(f);
            KernelDichiarazioni.Dichiarazioni_Globali.MisurazioneMagiCAD = false;
            if (frm <= 0)
            {
                TxNomeFrm.Text = "";
                TxNomeFrm.Tag = -1;
                TxNoteFrm.Text = "";
                TxTariffa.Text = "";
                TxTariffa.Tag = -1;
                TxDescSintetica.Text = "";
                TxDescBreve.Text = "";
                TxDescEstesa.Text = "";
                TxUnMis.Text = "";
                // The price is reset to the comma-decimal text "0,00" rather than left empty.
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
                ChkDetrazione_Strato.Checked = true;
            }
            else
            {
                FEdit = true;
                EnableEdit(FEdit, Tipo);
                Elenco_Misure_Mep_Selezionate = "";
                Range_Valori_Selezionati = "";
                try
                {
                    // A name containing the "$$I_MEP$" marker is split in two. Everything from the
                    // marker onward goes into Elenco_Misure_Mep_Selezionate, and only the trimmed
                    // text before it is shown. For example, "Pipe $$I_MEP$x" shows "Pipe" and
                    // keeps "$$I_MEP$x".
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].NomeFrm.IndexOf("$$I_MEP$") > -1)
                    {
                        string s = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].NomeFrm;
                        Elenco_Misure_Mep_Selezionate = s.Substring(s.IndexOf("$$I_MEP$"));
                        TxNomeFrm.Text = s.Substring(0, s.IndexOf("$$I_MEP$")).Trim();
                    }
                    else
                    {
                        TxNomeFrm.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].NomeFrm.Trim();
                        // For type 'M', a name that does not contain the current entity id is
                        // replaced by the stratification prefix plus IdEnt plus "$) (Global)".
                        // That built name later matches the stratification test.
                        if (Tipo == 'M' && !TxNomeFrm.Text.Contains(IdEnt))
                        {
                            TxNomeFrm.Text = Kernel_Lingua.cl.Confronto_Ep_Strati + IdEnt + "$) (Global)";
                            TxTariffa.Text = "";
                            TxDescBreve.Text = "";
                            TxDescEstesa.Text = "";
                            TxDescSintetica.Text = "";
                            TxUnMis.Text = "";
                            TxPrezzo.Text = "";
                        }
                    }
                    Aggiorna_Tool_Tip();
                }
                catch (Exception e)
                {
                    // Any error while splitting the name or refreshing the tooltip is not shown to
                    // the user. It is placed on the clipboard, prefixed "Err. 3".
                    Clipboard.Clear();
                    Clipboard.SetText("Err. 3 " + e.Message.ToString());
                }
                TxNoteFrm.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Commento.Trim();
                // The formula's IdEP is mapped to a TblEP position. The Tag then receives the IdEP
                // read back from that row.
                long eElenco_Prezzi = rrd.TrovaITblEP(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].IdEP);
                long idElenco_Prezzi = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].IdEP;
                TxTariffa.Tag = idElenco_Prezzi;
                TxTariffa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].Tariffa.Trim();
                TxDescSintetica.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].DesSintetica.Trim();
                TxDescBreve.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].DesBreve.Trim();
                TxDescEstesa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].DesEstesa.Trim();
                TxUnMis.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].UnMisura.Trim();
                TxPrezzo.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[eElenco_Prezzi].Prezzo1.Trim();
                TxDescrizione.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Descrizione.Trim();
                TxIntestazione.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Intestazione.Trim();
                // The dimension fields get a leading space. The stratification branch further down
                // trims it off again.
                TxParUg.Text = " " + KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].PartiUguali.Trim();
                TxLunghezza.Text = " " + KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Lunghezza.Trim();
                TxCondizioni.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Condizioni.Trim();
                TxLarghezza.Text = " " + KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Larghezza.Trim();
                TxHPeso.Text = " " + KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].HPeso.Trim();
                // CmbMultirigo index 0 means multi-row and index 1 means single-row.
                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Multiriga)
                {
                    CmbMultirigo.SelectedIndex = 0;
                }
                else
                {
                    CmbMultirigo.SelectedIndex = 1;
                }
                // CmbSegno index 0 means a positive formula (FlagNeg false) and index 1 a negative
                // one.
                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].FlagNeg == false)
                {
                    CmbSegno.SelectedIndex = 0;
                }
                else
                {
                    CmbSegno.SelectedIndex = 1;
                }
                // The pattern case matches only when Detrazione_Strato is false. Every other value
                // falls to default and checks the box.
                switch (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Detrazione_Strato)
                {
                    
                    case bool _ when !KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Detrazione_Strato:
                        {
                            this.ChkDetrazione_Strato.Checked = false;
                            break;
                        }

                    default:
                        {
                            this.ChkDetrazione_Strato.Checked = true;
                            break;
                        }
                }
                // Only the first character of Fase picks the phase. "C" selects construction and
                // anything else selects demolition. Fase must be non-empty, or Substring throws
                // here outside any catch.
                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Fase.Substring(0, 1) == "C")
                {
                    rbCostruzioni.Checked = true;
                    rbDemolizioni.Checked = false;
                }
                else
                {
                    rbCostruzioni.Checked = false;
                    rbDemolizioni.Checked = true;
                }
                // The full Fase string is passed on. Its layout follows the reset value used on
                // delete, "C$Nessuna$Nessuna$Nessuna": the phase letter followed by $-separated
                // parts.
                ScomponiFase(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Fase);
            }
            AggiornaStatoControlli(true);
            // A name that starts with Confronto_Ep_Strati (case-insensitive) and is longer than it
            // marks a stratification. For these, all controls are first disabled and then the
            // listed subset is re-enabled. BtnDetrazione stays off.
            if (TxNomeFrm.Text.Trim() != "" && TxNomeFrm.Text.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length)
            {
                LblStratificazione.Enabled = true;
                if (Strings.Left(TxNomeFrm.Text,  Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                {
                    // The leading spaces added above are removed so the stratification fields show
                    // bare values.
                    TxIntestazione.Text = TxIntestazione.Text.Trim();
                    TxHPeso.Text = TxHPeso.Text.Trim();
                    TxLunghezza.Text = TxLunghezza.Text.Trim();
                    TxCondizioni.Text = TxCondizioni.Text.Trim();
                    TxLarghezza.Text = TxLarghezza.Text.Trim();
                    TxParUg.Text = TxParUg.Text.Trim();
                    AggiornaStatoControlli(false);
                    BtnDetrazione.Enabled = false;
                    CmbSuperCategorie.Enabled = true;
                    Lbl_SuperCategorie.Enabled = true;
                    LblSuperCategorie.Enabled = true;
                    CmbCategorie.Enabled = true;
                    Lbl_Categorie.Enabled = true;
                    LblCategorie.Enabled = true;
                    CmbSubCategorie.Enabled = true;
                    Lbl_SubCategorie.Enabled = true;
                    LblSubCategorie.Enabled = true;
                    BtnGestioneWBS.Enabled = true;
                    txWBS.Enabled = true;
                    Lbl_Param_WBS.Enabled = true;
                    btnWBS.Enabled = true;
                    TxDescrizione.Enabled = true;
                    Lbl_Param_TxDescrizione.Enabled = true;
                    TxParUg.Enabled = true;
                    TxIntestazione.Enabled = true;
                    Lbl_Param_TxIntestazione.Enabled = true;
                    TxLunghezza.Enabled = true;
                    Lbl_Param_TxLunghezza.Enabled = true;
                    TxLarghezza.Enabled = true;
                    Lbl_Param_TxLarghezza.Enabled = true;
                    TxHPeso.Enabled = true;
                    Lbl_Param_TxHPeso.Enabled = true;
                    TxNoteFrm.Enabled = true;
                    Lbl_Param_TxNote.Enabled = true;
                    lblPiu.Enabled = true;
                    lblPer.Enabled = true;
                    lblPotenza.Enabled = true;
                    lblMeno.Enabled = true;
                    lblDiviso.Enabled = true;
                    lblParQuarde.Enabled = true;
                    lblParTonde.Enabled = true;
                    lblVariabili.Enabled = true;
                    CmbMultirigo.Enabled = true;
                    Lbl_Param_TxTariffa.Enabled = true;
                }
            }
            BtnSalva.Enabled = true;
            // When the tariff is a detraction, the price-list fields, sign, name and notes are
            // locked. This runs after the stratification branch, so it overrides any enabling done
            // there.
            if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text) == true)
            {
                TxTariffa.Enabled = false;
                TxDescBreve.Enabled = false;
                TxDescEstesa.Enabled = false;
                TxDescSintetica.Enabled = false;
                TxUnMis.Enabled = false;
                TxPrezzo.Enabled = false;
                CmbSegno.Enabled = false;
                TxNomeFrm.Enabled = false;
                TxNoteFrm.Enabled = false;
                Lbl_Param_TxTariffa.Enabled = false;
                Lbl_MEP.Enabled = false;
            }
            DisabilitaListino();
            // The layer-detraction box is available only for walls. The combo text is compared
            // against wall names in several languages; "Wände" is matched case-sensitively, and
            // the others after ToUpper.
            if (CmbTipoEntita.Text.Trim().ToUpper() == "MURI" || CmbTipoEntita.Text.Trim().ToUpper() == "MUROS" || CmbTipoEntita.Text.Trim().ToUpper() == "WALLS" || CmbTipoEntita.Text.Trim() == "Wände" || CmbTipoEntita.Text.Trim().ToUpper() == "MURS")
            {
                ChkDetrazione_Strato.Enabled = true;
            }
            else
            {
                // When the combo does not name walls, the formula's own stored TipoEntita decides.
                // "Muri" re-enables the box and restores its stored value; any other type disables
                // and unchecks it.
                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].TipoEntita == "Muri")
                {
                    ChkDetrazione_Strato.Enabled = true;
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Detrazione_Strato)
                    {
                        ChkDetrazione_Strato.Checked = true;
                    }
                    else
                    {
                        ChkDetrazione_Strato.Checked = false;
                    }
                }
                else
                {
                    ChkDetrazione_Strato.Enabled = false;
                    ChkDetrazione_Strato.Checked = false;
                }
            }
        }
        /// <summary>
        /// Deletes the selected formula from TblFrm along with every TblCmpt association that uses
        /// it, saves, and reloads the Revit-side data. Deletion is allowed only when Tipo is 'A'.
        /// </summary>
        private void mnElimina()
        {
            bool FlStrato = false;
            int iRiga=0;
            try
            {
                // The selection is read the same way as in ModificaMisurazione. A failure leaves 0
                // and triggers the warning below.
                iRiga = GridFormule.SelectedCells[1].RowIndex;
            }
            catch { }

            if (iRiga < 1)
            {
                MessageBox.Show(this,
                             Kernel_Lingua.cl.Str(1782),
                                                 Kernel_Lingua.cl.Str(100),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DialogResult dlg;
            long f, frm, i;
            // ID is the formula id from the grid. It is used both to match TblCmpt entries and to
            // locate the TblFrm slot.
            long ID = System.Convert.ToInt32(GridFormule[IDX_COL_IDFRM, iRiga].Value);
            bool BypassChkRemove = false;
            dlg = DialogResult.No;
            string LblMex = TxNomeFrm.Text.Trim();
            // For any Tipo other than "A", an information message is shown and nothing is deleted.
            if (Tipo.ToString() != "A")
            {
                MessageBox.Show(this,
                            Kernel_Lingua.cl.Str(1785),
                                                Kernel_Lingua.cl.Str(100),
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FlStrato = false;
            if (LblMex != "")
            {
                // A disabled name box holding the stratification prefix marks a stratification.
                // Such a row gets its own Yes/No warning, and the generic confirmation is skipped.
                if (!(TxNomeFrm.Enabled))
                {
                    if (LblMex.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length)
                    {
                        if (Strings.Left(LblMex,  Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                        {
                            dlg = 
                                MessageBox.Show(this,Kernel_Lingua.cl.Str(1786),
                                                Kernel_Lingua.cl.Str(100),
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                            BypassChkRemove = true;
                            FlStrato = true;
                        }
                    }
                }
            }
            if (BypassChkRemove == false)
            {
                // The generic confirmation defaults to No (Button2), so pressing Enter does not
                // delete.
                dlg =
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1787),
                                    Kernel_Lingua.cl.Str(100),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
            if (dlg == DialogResult.Yes)
            {
                // For a stratification, the parameters are also removed on the Revit side, using
                // the cleaned name and the current price-list fields, before the tables change.
                if (FlStrato)
                {
                    LblMex = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(LblMex);
                    KernelDichiarazioni.RRD_Revit.Rimuovi_Parametri(LblMex, TxTariffa.Text, TxDescBreve.Text, TxUnMis.Text, TxPrezzo.Text);
                }
            }
            if (dlg == DialogResult.Yes)
            {
                // Every association of ID is removed by shifting the later entries down one slot
                // and shrinking MaxCmpt. f is stepped back so the entry moved into the same slot
                // is checked too. For example, with MaxCmpt 5 and matches at 2 and 3: entries 3–5
                // move to 2–4, MaxCmpt becomes 4, slot 2 is rechecked and matches, and MaxCmpt
                // ends at 3.
                for (f = 1; f <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; f++)
                {
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[f].IdFrm == ID)
                    {
                        for (i = f; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1; i++)
                        {

                            // The four fields are copied one by one. The former last slot is left
                            // untouched but falls outside MaxCmpt.
                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i + 1].IdEnt;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i + 1].IdFrm;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i + 1].TipoEnt;
                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].NumProgMis = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i + 1].NumProgMis;
                        }
                        KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1;
                        f--;
                    }
                }
                // The formula slot is blanked in place (IdFrm 0, empty texts, default Fase) rather
                // than removed, so other slot positions stay valid.
                frm = rrd.TrovaITblFrm(ID);
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Commento = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Descrizione = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].FlagNeg = false;
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].HPeso = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].IdEP = 0;
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].IdFrm = 0;
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Lunghezza = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Condizioni = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Larghezza = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Multiriga = false;
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].NomeFrm = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].PartiUguali = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].TipoEntita = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Intestazione = "";
                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[frm].Fase = "C$Nessuna$Nessuna$Nessuna";
                // MaxFrm shrinks only when the blanked slot is the last one. A blank slot in the
                // middle keeps its position.
                if (frm == KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm)
                {
                    KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm--;
                }
                // After the "B" save, the active selection is cleared and the data is read back
                // with "O". The grid is rebuilt only if that read succeeds and no incompatibility
                // warning is raised.
                KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("B");
                KernelDichiarazioni.RRD_Revit.SelezioneAttiva = null;
                if (!((bool)KernelDichiarazioni.RRD_Revit.LeggiDatabase_Revit("O")))
                {
                    return;
                }
                if (KernelDichiarazioni.Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile)
                {
                    return;
                }
                CaricaGrigliaFormule();
            }
        }
        /// <summary>
        /// Toggles the output window on the FPriM flag: it opens when the flag is false and closes
        /// when it is true. Hwnd_BIM is passed to both the open and the close calls.
        /// </summary>
        private void mnAvviaChiudeOutput(int Hwnd_BIM)
        {
            if (KernelDichiarazioni.Dichiarazioni_Globali.FPriM == false)
            {
                try
                {
                    // The value returned by the open call is kept in HPrimRev. If the call throws,
                    // a stop message is shown and the flag is held at false.
                    HPrimRev = KernelDichiarazioni.Dichiarazioni_Globali.Sw_Computo_Apri("", Hwnd_BIM);
                }
                catch
                {
                    MessageBox.Show(this,
                                    Kernel_Lingua.cl.Str(1788),
                                     Kernel_Lingua.cl.Str(100),
                                     MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    KernelDichiarazioni.Dichiarazioni_Globali.FPriM = false;
                }
                // The management step starts only if FPriM has become true by this point. The flag
                // was false on entry to this branch.
                if (KernelDichiarazioni.Dichiarazioni_Globali.FPriM)
                {
                    rrd.Avvia_Gestione_PriMus_DDFMis(this);
                }
                TxtLink.BringToFront();
                // The flag is set to true after the open attempt, so the next call takes the close
                // branch.
                KernelDichiarazioni.Dichiarazioni_Globali.FPriM = true;
            }
            else
            {
                KernelDichiarazioni.RRD.Sw_Computo_Chiudi(Hwnd_BIM);
                KernelDichiarazioni.Dichiarazioni_Globali.FPriM = false;
            }
        }
       

        /// <summary>
        /// Azione "R" removes the selected formula's association with the current entity or
        /// entities, but only for rows coloured as associated. Every other case, including Azione
        /// "C", goes through the sharing routine with "Condividi". Richiesta controls whether a
        /// removal is confirmed first.
        /// </summary>
        private void mnAssegnaRimuoveMisurazione( bool Richiesta, string Azione)
        {
            // Unlike the other row actions, there is no check for row 0 here. A failed selection
            // read leaves f at 0, and that row is used.
            int f = 0;
            try
            {
                f= GridFormule.SelectedCells[1].RowIndex;
            }
            catch { }

            // A removal on a row whose height is 0 is refused with a warning.
            if (Azione == "R")
                if (GridFormule.Rows[f].Height == 0)
                {
                    MessageBox.Show(this,Kernel_Lingua.cl.Str(1789), 
                                                Kernel_Lingua.cl.Str(100),
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

            if (Azione == "C")
            {
                // Assigning is refused when the current tariff is a detraction. The message
                // appends a quoted localized label.
                if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text) == true)
                {
                    MessageBox.Show(this,Kernel_Lingua.cl.Str(1802) + " '" + Kernel_Lingua.cl.Str(1778) + "'",
                                                   Kernel_Lingua.cl.Str(100),
                                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            long ID = System.Convert.ToInt32(GridFormule[IDX_COL_IDFRM, f].Value);
            long cmpt = -1;
            long k;
            string strFasEta;
            int i;
            int Diagnosys;

            // The row is treated as associated only when its id cell has the background colour of
            // either "Misurazioni" or "Stratificazioni".
            if (GridFormule[IDX_COL_IDFRM, f].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni") || GridFormule[IDX_COL_IDFRM, f].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))
            {
                if (Azione == "R")
                {
                    if (Azione == "R")
                    {
                        if (Richiesta)
                        {
                            // A name containing "(Global)" adds a fixed warning to the
                            // confirmation: the configuration will be removed wherever that global
                            // material is used in the project. Both prompts default to No.
                            if (TxNomeFrm.Text.Trim().Contains("(Global)"))
                            {
                                if (MessageBox.Show(this,
                                                 Kernel_Lingua.cl.Str(1790) + "\n\nAttenzione!!\n\nTrattandosi di una configurazione associata a un 'Materiale Globale' essa sarà rimossa ovunque questo materiale sia stato utilizzato nell'intero progetto Revit!" + System.Environment.NewLine,
                                                 Kernel_Lingua.cl.Str(101),
                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == (DialogResult.No))
                                {
                                    return;
                                }
                            }
                            else if (MessageBox.Show(this,
                                                    Kernel_Lingua.cl.Str(1790) + System.Environment.NewLine,
                                                   Kernel_Lingua.cl.Str(101),
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == (DialogResult.No))
                            { return;}
                        }
                    }
                    // Removing a stratification requires the same disabled, prefixed name as in
                    // mnElimina. The Revit parameters are removed before the association is
                    // searched for.
                    if (GridFormule[IDX_COL_IDFRM, f].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))
                    {
                        strFasEta = TxNomeFrm.Text.Trim();
                        if (strFasEta != "" && !(TxNomeFrm.Enabled) && strFasEta.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && Strings.Left(strFasEta,  Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                        {
                            strFasEta = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(strFasEta);
                            KernelDichiarazioni.RRD_Revit.Rimuovi_Parametri(strFasEta, TxTariffa.Text, TxDescBreve.Text, TxUnMis.Text, TxPrezzo.Text);
                            // For types starting with "F", the entity key comes from the hidden
                            // label; otherwise it comes from IdEnt.
                            if (Strings.Left(Tipo.ToString(), 1) == "F")
                            {
                                cmpt = rrd.TrovaAssociazione(lblSpecificaEntita_Nascosta.Text.Trim(), ID);
                            }
                            else
                            {
                                cmpt = rrd.TrovaAssociazione(IdEnt, ID);
                            }
                            // When an association is found, only that single entry is shifted out.
                            // When none is found, the formula name is rebuilt as prefix plus the
                            // cleaned name plus "$)".
                            if (cmpt > 0)
                            {
                                for (k = cmpt; k <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1; k++)
                                {
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdEnt;
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdFrm;
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].TipoEnt;
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].NumProgMis = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].NumProgMis;
                                }
                                KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1;
                            }
                            else
                            {
                                KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[ID].NomeFrm = Kernel_Lingua.cl.Confronto_Ep_Strati + strFasEta +  "$)";
                            }
                        }
                    }
                    else
                    {
                        // For a type "F" measurement, the association with the entity in the
                        // hidden label is removed, if one exists.
                        if (Strings.Left(Tipo.ToString(), 1) == "F")
                        {
                            cmpt = rrd.TrovaAssociazione(lblSpecificaEntita_Nascosta.Text.Trim(), ID);
                            if (cmpt > 0)
                            {
                                for (k = cmpt; k <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1; k++)
                                {
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdEnt;
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdFrm;
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].TipoEnt;
                                    KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].NumProgMis = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].NumProgMis;
                                }
                                KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1;
                            }
                        }
                        // Type "E" removes either one association or one per entity in
                        // Elenco_Id_Istanze_Multiple, depending on whether that list is empty.
                        if (Tipo.ToString() == "E")
                        {
                            if (KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length == 0)
                            {
                                if (lblSpecificaEntita_Nascosta.Text != "")
                                {
                                    // The hidden label is first tried without its first four
                                    // characters, then as a whole if that finds nothing (-1). The
                                    // label must be at least four characters long, or Substring
                                    // throws.
                                    cmpt = rrd.TrovaAssociazione(lblSpecificaEntita_Nascosta.Text.Substring(4).Trim(), ID);
                                    if (cmpt == -1)
                                    {
                                        cmpt = rrd.TrovaAssociazione(lblSpecificaEntita_Nascosta.Text.Trim(), ID);
                                    }
                                }
                                if (cmpt > 0)
                                {
                                    for (k = cmpt; k <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1; k++)
                                    {
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdEnt;
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdFrm;
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].TipoEnt;
                                        KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].NumProgMis = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].NumProgMis;
                                    }
                                    KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1;
                                }
                            }
                            else
                            {
                                for (i = 0, Diagnosys = KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length; i < Diagnosys; i++)
                                {
                                    // Each instance id is written into IdEnt in turn. After the
                                    // loop, IdEnt holds the last id in the list.
                                    IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple[i];
                                    cmpt = rrd.TrovaAssociazione(IdEnt, ID);
                                    if (cmpt > 0)
                                    {
                                        for (k = cmpt; k <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1; k++)
                                        {
                                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdEnt;
                                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].IdFrm;
                                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].TipoEnt;
                                            KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k].NumProgMis = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[k + 1].NumProgMis;
                                        }
                                        KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt = KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt - 1;
                                    }
                                }
                            }
                        }
                    }
                    // The MEP selection and value range are reset before saving with "C" and
                    // rebuilding the grid. The return then skips the sharing path below.
                    Elenco_Misure_Mep_Selezionate = "";
                    Range_Valori_Selezionati = "";
                    Aggiorna_Tool_Tip();
                    KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("C");
                    CaricaGrigliaFormule();
                    return;
                }
            }
            string LblTesto = TxNomeFrm.Text.Trim();
            // For rows already coloured as associated, an empty text is passed instead of the
            // current name.
            if (GridFormule[IDX_COL_IDFRM, f].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni") || GridFormule[IDX_COL_IDFRM, f].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))
            {
                LblTesto = "";
            }

            // If the sharing routine returns false, the grid is not rebuilt. If it returns true,
            // the grid is reloaded, text is refreshed and the filter is switched on and applied.
            if (!Gestione_Condivisioni_e_Duplicazioni_Misurazioni(Tipo, ID, "Condividi", LblTesto, ""))
            {
                return;
            }
            CaricaGrigliaFormule();
            GestisciTesto();
            TgBtnFiltro.Checked = true;
            FiltraGriglia();
        }

        /// <summary>
        /// Lets code outside the form set FEdit, which ModificaMisurazione sets to true and passes
        /// to EnableEdit.
        /// </summary>
        public void set_FEdit(bool flag)
        {
            FEdit = flag;
        }
    }
}
