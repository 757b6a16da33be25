/*
 * Supports a measurement form. It fills a price-list entry from parameters of the Revit selection,
 * splits phase strings into category and WBS parts, handles the closing of the form and prepares a
 * new measurement row. GestisciMagiCAD copies parameter values of the first selected element into
 * the global TblEP entry. It sets Dichiarazioni_Globali.MisurazioneMagiCAD only when it found a
 * price, and a blank row from AggiungiRigoMisurazioni clears that flag again.
 * AggiungiRigoMisurazioni is reached from mnAggiungi or called with a price-list id; it fills the
 * edit fields from rrd.TrovaEPId and rrd.TrovaFrmId and passes the stored phase to ScomponiFase.
 * In exclusive use, the closing handler saves window and column sizes to the globals, refuses to
 * close while BtnAnnulla is enabled, and otherwise deletes the lock file.
 */
#region "Using"

using KernelDichiarazioni;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Microsoft.VisualBasic.ApplicationServices;

#endregion

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        #region "Gestione_MagiCAD"

        /// <summary>
        /// Fills the price-list entry TblEP[Idep] from parameters of the selected Revit elements.
        /// Each of the six fields has an _i and a _t flag, each with its own parameter name. When
        /// _i is on, the _i name is read first and the _t name is the fallback, even if the _t flag
        /// is off. When only _t is on, just the _t name is read. Only non-empty values overwrite
        /// the entry, so existing text stays when a parameter is missing.
        /// </summary>
        public void GestisciMagiCAD(Int64 Idep)
        {
 
            // Nothing is read unless at least one of the twelve flags is on; with all of them off,
            // the method returns before touching MisurazioneMagiCAD.
            bool bContieneInfoMagiCAD = false;
            if (Dichiarazioni_Globali.MagiCAD_Tariffa_i) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_i) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_i) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_i) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Unita_Misura_i) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Importo_i) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Tariffa_t) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_t) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_t) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_t) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Unita_Misura_t) bContieneInfoMagiCAD = true;
            if (Dichiarazioni_Globali.MagiCAD_Importo_t) bContieneInfoMagiCAD = true;

            if (bContieneInfoMagiCAD == false)
                return;

            string sTariffa = "";
            string sDescSintetica = "";
            string sDescBreve = "";
            string sDescEstesa = "";
            string sUnMisura = "";
            string sPrezzo = "";

            Autodesk.Revit.DB.Element oEl = null;
            
            // The flag is reset before reading, so it ends up true only when this call wrote a
            // price; an exception or a missing price leaves it false.
            Dichiarazioni_Globali.MisurazioneMagiCAD = false;
            // Any exception from the selection, a parameter read or the TblEP access is swallowed,
            // and fields already written before it stay written.
            try
            {

            // Every path through the loop body ends in break, so only the first selected element
            // is ever read; with three elements selected, only the values of the first one are
            // used.
            foreach (Autodesk.Revit.DB.ElementId oELIdX in KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds())
            {
                oEl = null;
                oEl = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(oELIdX);
              
                // An element id that does not resolve to an element ends the scan without any
                // change to TblEP.
                if ((oEl == null))
                    break; 
                

                sTariffa = "";

                    
                    if (Dichiarazioni_Globali.MagiCAD_Tariffa_i)
                    {
                        // Parameters are addressed by the token "$$p$" + name + "$$", so the name
                        // Codice gives $$p$Codice$$. An empty result counts as not found and
                        // triggers the fallback name.
                        sTariffa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                            ("$$p$" + Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_i + "$$",
                            oEl,false,false);

                        if(sTariffa == "")
                        {
                            sTariffa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                                ("$$p$" + Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_t + "$$",
                                oEl,false,false);
                        }
                    }

                    else if (Dichiarazioni_Globali.MagiCAD_Tariffa_t)                 
                    {
                        sTariffa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                            ("$$p$" + Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_t + "$$",
                            oEl,false,false);
                    }
                         
                    
                  

                    // Tariff, descriptions and unit are each written as soon as they are found,
                    // before the price is checked, so they are kept even when the price turns out
                    // empty.
                    if (sTariffa != "")
                        Dichiarazioni_Globali.TblEP[Idep].Tariffa = sTariffa;


                    sDescSintetica = "";

                    if (Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_i)
                    {
                        sDescSintetica = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                            ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_i + "$$",
                            oEl,false,false);

                        if (sDescSintetica == "")
                        {
                            sDescSintetica = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                                ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_t + "$$",
                                oEl,false,false);
                        }

                        
                    }
                    else if (Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_t)
                    {
                        sDescSintetica = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                       ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_t + "$$",
                       oEl,false,false);
                    }
                    

                 

                if (sDescSintetica != "")
                    Dichiarazioni_Globali.TblEP[Idep].DesSintetica = sDescSintetica;


                sDescBreve = "";

                    if (Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_i)
                    {
                        sDescBreve = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                             ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_i + "$$",
                             oEl ,false,false);

                        if (sDescBreve == "")
                        {
                            sDescBreve = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                                ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_t + "$$",
                                oEl ,false, false);
                        }

                      
                    }
                    else if (Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_t)
                    {
                        sDescBreve = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                       ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_t + "$$",
                       oEl, false, false);
                    }

                    

                    if (sDescBreve != "")
                        Dichiarazioni_Globali.TblEP[Idep].DesBreve = sDescBreve;


                sDescEstesa = "";

                    if (Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_i)
                    {
                        sDescEstesa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                            ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_i + "$$",
                            oEl,false,false);

                        if (sDescEstesa == "") 
                        { 
                            sDescEstesa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                                ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_t + "$$",
                                oEl, false, false);
                        }
                        

                       
                    }
                    else if (Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_t)
                    {
                        sDescEstesa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                       ("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_t + "$$",
                       oEl, false, false);
                    }

                    if (sDescEstesa != "")
                        Dichiarazioni_Globali.TblEP[Idep].DesEstesa = sDescEstesa;

                sUnMisura = "";

                    if (Dichiarazioni_Globali.MagiCAD_Unita_Misura_i)
                    {
                        sUnMisura = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                            ("$$p$" + Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_i + "$$",
                             oEl,false,false );

                        if (sUnMisura == "")
                        {
                            sUnMisura = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                                ("$$p$" + Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_t + "$$",
                                oEl,false,false );
                        }

                       
                    }
                    else if (Dichiarazioni_Globali.MagiCAD_Unita_Misura_t)
                    {
                        sUnMisura = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                       ("$$p$" + Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_t + "$$",
                       oEl, false, false);
                    }

                    if (sUnMisura != "")
                        Dichiarazioni_Globali.TblEP[Idep].UnMisura = sUnMisura;


                sPrezzo = "";

                    if (Dichiarazioni_Globali.MagiCAD_Importo_i)
                    {
                        sPrezzo = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                            ("$$p$" + Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_i + "$$",
                             oEl, false, false);

                        if (sPrezzo == "")
                        {
                            sPrezzo = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                                ("$$p$" + Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_t + "$$",
                                oEl, false, false);

                            
                        }
                    }
                    else if (Dichiarazioni_Globali.MagiCAD_Importo_t)
                    {
                        sPrezzo = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro
                       ("$$p$" + Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_t + "$$", 
                       oEl, false, false);
                    }

                    // The price gates the flag: without a price the loop ends with
                    // MisurazioneMagiCAD still false, although the earlier fields are already in
                    // TblEP.
                    if (sPrezzo == "")
                        break;
   
                // The price text is stored exactly as read, without conversion to a number.
                Dichiarazioni_Globali.TblEP[Idep].Prezzo1 = sPrezzo;
                Dichiarazioni_Globali.MisurazioneMagiCAD = true;
                break;
           }
            }
            catch { }
        }

        #endregion

        #region "Caricamento nomi fasi"

        /// <summary>
        /// Splits a phase string shaped as C$Super$Cat$Sub$WBS (or with D first) and shows its
        /// parts in the three category combos and in txWBS. Fase needs at least one character,
        /// because its first character is read before any check. Parts that are absent keep the
        /// localized defaults: Str(1155) for the categories and Str(1156) for the WBS. A first
        /// character other than C or D keeps every default.
        /// </summary>
        public void ScomponiFase(string Fase)
        {
            string sSuperCategoria = Kernel_Lingua.cl.Str(1155);
            string sCategoria = Kernel_Lingua.cl.Str(1155);
            string sSubCategoria = Kernel_Lingua.cl.Str(1155);
            string sWBS = Kernel_Lingua.cl.Str(1156);

            // Example C$A$B$S$W: the leading C is dropped, then the $, leaving A$B$S$W. The first
            // $ yields super category A, the second category B, and the third sub category S and
            // WBS W. The C/D test uses the untrimmed string; Trim is applied only afterwards.
            if (Fase.Substring(0, 1) == "C" || Fase.Substring(0, 1) == "D")
            {
                Fase = Fase.Trim().Substring(1);
                if (Fase != "" && Fase.Substring(0, 1) == "$")
                {
                    Fase = Fase.Substring(1);
                    int i = Fase.IndexOf("$");
                    if (i > -1)
                    {
                        sSuperCategoria = Fase.Substring(0, i);
                        Fase = Fase.Substring(i + 1);
                        i = Fase.IndexOf("$");
                        if (i > -1)
                        {
                            sCategoria = Fase.Substring(0, i);
                            // Without a third $, the whole rest becomes the sub category and the
                            // WBS keeps its default, so C$A$B$S gives sub category S.
                            sSubCategoria = Fase.Substring(i + 1);
                            Fase = Fase.Substring(i + 1);
                            i = Fase.IndexOf("$");

                            if (i > -1)
                            {
                                sSubCategoria = Fase.Substring(0, i);
                                sWBS = Fase.Substring(i + 1);
                            }
                        }
                    }
                }
            }

            // If the combo does not take the text, as a drop-down list does with a value not among
            // its items, the value is added to Items and set again. A value the combo already
            // accepts is never added a second time.
            CmbSuperCategorie.Text = sSuperCategoria;
            if (CmbSuperCategorie.Text != sSuperCategoria)
            {
                CmbSuperCategorie.Items.Add(sSuperCategoria);
                CmbSuperCategorie.Text = sSuperCategoria;
            }
            CmbCategorie.Text = sCategoria;
            if (CmbCategorie.Text != sCategoria)
            {
                CmbCategorie.Items.Add(sCategoria);
                CmbCategorie.Text = sCategoria;
            }
            CmbSubCategorie.Text = sSubCategoria;
            if (CmbSubCategorie.Text != sSubCategoria)
            {
                CmbSubCategorie.Items.Add(sSubCategoria);
                CmbSubCategorie.Text = sSubCategoria;
            }

            this.txWBS.Text = sWBS;
        }

        /// <summary>
        /// Uses the same parsing as ScomponiFase but leaves the controls alone and returns only the
        /// WBS part. It returns Str(1156) unless the string has the full C$Super$Cat$Sub$WBS or
        /// D$Super$Cat$Sub$WBS shape. Fase likewise needs at least one character.
        /// </summary>
        public string ScomponiWBS(string Fase)
        {
            string sSuperCategoria = Kernel_Lingua.cl.Str(1155);
            string sCategoria = Kernel_Lingua.cl.Str(1155);
            string sSubCategoria = Kernel_Lingua.cl.Str(1155);
            string sWBS = Kernel_Lingua.cl.Str(1156);

            if (Fase.Substring(0, 1) == "C" || Fase.Substring(0, 1) == "D")
            {
                Fase = Fase.Trim().Substring(1);
                if (Fase != "" && Fase.Substring(0, 1) == "$")
                {
                    Fase = Fase.Substring(1);
                    int i = Fase.IndexOf("$");
                    if (i > -1)
                    {
                        sSuperCategoria = Fase.Substring(0, i);
                        Fase = Fase.Substring(i + 1);
                        i = Fase.IndexOf("$");
                        if (i > -1)
                        {
                            sCategoria = Fase.Substring(0, i);
                            sSubCategoria = Fase.Substring(i + 1);
                            Fase = Fase.Substring(i + 1);
                            i = Fase.IndexOf("$");
                            if (i > -1)
                            {
                                sSubCategoria = Fase.Substring(0, i);
                                sWBS = Fase.Substring(i + 1);
                            }
                        }
                    }
                }
            }

            return sWBS;
        }

        #endregion

        #region "Eventi iniziali"

        /// <summary>
        /// Clipboard handling is ended on every close attempt. Everything after the UsoEsclusivo
        /// test runs only in exclusive use; otherwise no size, position or preference is saved.
        /// </summary>
        private void Form_Misurazioni_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {

            GestioneClipboard_Dei("End");

            if (UsoEsclusivo == false)
                return;

            // The final size and the column widths go to the globals. The columns are looked up by
            // name, so COL_TARIFFA, COL_DESC and COL_NOME must exist whenever the grid has any
            // column.
            Dichiarazioni_Globali.LARG_FIN_MISURAZIONI = this.Width;
            Dichiarazioni_Globali.ALT_FIN_MISURAZIONI = this.Height;

            if (GridFormule.Columns.Count > 0)
            {
                Dichiarazioni_Globali.LAR_COL_TARIFFA = GridFormule.Columns["COL_TARIFFA"].Width;
                Dichiarazioni_Globali.LAR_COL_DESC = GridFormule.Columns["COL_DESC"].Width;
                Dichiarazioni_Globali.LAR_COL_NOME = GridFormule.Columns["COL_NOME"].Width;
            }

            // For Tipo F or E with the filter toggle off, the toggle handler is invoked with null
            // sender and args. DoEvents then lets the form process the resulting messages before
            // the values are archived.
            if (Tipo == 'F' || Tipo == 'E')
            {
                if (TgBtnFiltro.Checked == false)
                {
                    TgBtnFiltro_CheckedChanged(null, null);
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            // An enabled BtnAnnulla marks a pending edit. The user is warned and the close is
            // cancelled, which skips the archiving and the lock-file removal.
            if (this.BtnAnnulla.Enabled == true)
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1772), 
                    Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);

                e.Cancel = true;
            }
            else
            {
                // Values are archived only when an entity type is chosen in CmbTipoEntita.
                if(CmbTipoEntita.Text.Trim() != "")
                     KernelDichiarazioni.RRD_Revit.Archivia_Valori_Form_Misurazioni(
                        Tipo, IdEnt, GridFormule, TxTariffa, TxDescSintetica, TxPrezzo, TxUnMis, CmbSuperCategorie);

                KernelMisurazioni.Form_Misurazioni_Dcl.ElencoMaterialiAssociati = "";

                if (UsoEsclusivo)
                {
                    try
                    {
                        string sNomeFileLock = "";
                        // When Workset_LeggiValori("E") returns true, the lock name comes from the
                        // workset file name, lower-cased, with every .dei replaced by the lock
                        // extension. Otherwise it is the Revit file path and name plus that
                        // extension. With the extension .lck, Progetto.DEI becomes progetto.lck.
                        // Any failure while checking or deleting the file is ignored.
                        if (Dichiarazioni_Globali.Workset_LeggiValori("E"))
                        {
                            sNomeFileLock = Dichiarazioni_Globali.Workset_NomeFileRrf.ToLower().Replace
                                (".dei", Dichiarazioni_Globali.WorkSet_EstensioneFileLock);
                        }
                        else
                        {
                            sNomeFileLock = KernelDichiarazioni.RRD.Revit.FilePath +         
                                KernelDichiarazioni.RRD.Revit.FileName +                   
                                Dichiarazioni_Globali.WorkSet_EstensioneFileLock;
                               
                        } 
                            
                      

                        if (System.IO.File.Exists(sNomeFileLock))
                            System.IO.File.Delete(sNomeFileLock);
                        
                    }
                    catch
                    {

                    }
                }
            }

            // Position and preferences are saved on every close attempt in exclusive use,
            // including when the close was cancelled above.
            rrd.SetXY("XMis", this.Left);
            rrd.SetXY("YMis", this.Top);

            KernelDichiarazioni.RRD.SalvaPreferenze();
        }
        #endregion

        #region "Aggiungi voce di misurazioni"

        /// <summary>
        /// Starts a blank measurement row. Setting TxTariffa.Tag to -1 keeps IdEP at -1 inside
        /// AggiungiRigoMisurazioni, so no price-list entry is loaded. Afterwards, for any entity
        /// type other than walls (checked by their Italian, Spanish, English, German and French
        /// names), the layer deduction box is unchecked and disabled. This step also runs when
        /// AggiungiRigoMisurazioni refused to add a row.
        /// </summary>
        private void mnAggiungi()
        {
            TxTariffa.Tag = -1;
            TipoMenu = "Standard";
            this.AggiungiRigoMisurazioni( -1);

            // Wände is compared as written, without upper-casing, unlike the other names.
            if (!((CmbTipoEntita.Text.Trim().ToUpper() == "MURI") ||
                (CmbTipoEntita.Text.Trim().ToUpper() == "MUROS") || 
                (CmbTipoEntita.Text.Trim().ToUpper() == "WALLS") || 
                (CmbTipoEntita.Text.Trim() == "Wände") ||
                (CmbTipoEntita.Text.Trim().ToUpper() == "MURS"))) 
            {
                ChkDetrazione_Strato.Enabled = false;
                ChkDetrazione_Strato.Checked = false;
            }
        }

        /// <summary>
        /// Adds a row to GridFormule and prepares the edit fields for it. A value of IdEP other
        /// than -1 is stored in TxTariffa.Tag and that entry is loaded. With -1, the method falls
        /// back to a Tag other than -1 left by an earlier call. With both at -1, an empty row is
        /// added and every field is cleared.
        /// </summary>
        public void AggiungiRigoMisurazioni(Int64 IdEP)
        {
          
            // Rows are refused with the same message for the entity type named by Str(1779) and
            // for Tipo A. Both checks run before any field is changed.
            if(CmbTipoEntita.Text.Trim().ToLower() == Kernel_Lingua.cl.Str(1779).ToLower())
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1773), 
                    Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, 
                    MessageBoxIcon.Information);

               return ;
            }
            if(Tipo == 'A')
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1773),
                      Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, 
                      MessageBoxIcon.Information);

               return ;
            }

            // The MEP selection lists are cleared here and again at the end, so no earlier
            // selection carries over to the new row.
            Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate = "";
            Form_Misurazioni_Dcl.Range_Valori_Selezionati = "";

            Aggiorna_Tool_Tip();
            
            // BtnDetrazione is hidden for every new row; it is shown again below only for window,
            // door and opening types.
            BtnDetrazione.Enabled = false;
            BtnDetrazione.Visible = false;

            // The multi-row and sign combos return to their localized defaults, Str(1761) and
            // Str(1759).
            this.CmbMultirigo.Text = Kernel_Lingua.cl.Str(1761);
            this.CmbSegno.Text = Kernel_Lingua.cl.Str(1759);

            int i = 0;
            int RigoMultiPosto = 0;

            // Edit mode is switched on before any field is filled.
            this.set_FEdit(true);
            EnableEdit(this.get_FEdit(), Tipo);

            if (IdEP != -1)
            {
                this.TxTariffa.Tag = IdEP;
            }
            else
            {
                if (Convert.ToInt64(this.TxTariffa.Tag)!= -1)
                {
                    IdEP = Convert.ToInt64(this.TxTariffa.Tag);
                }
            }
            
            // A formula name longer than Confronto_Ep_Strati that starts with it (ignoring case)
            // and contains Str(1784) forces the standard menu.
            string sNomeFrmTmp = this.TxNomeFrm.Text.Trim();
            if(sNomeFrmTmp != "" && sNomeFrmTmp.Length >
                Kernel_Lingua.cl.Confronto_Ep_Strati.Length &&
                sNomeFrmTmp.Substring(0,
                Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == 
                Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper() &&
                sNomeFrmTmp.Contains(Kernel_Lingua.cl.Str(1784)))
            {
                TipoMenu = "Standard";
            }

            // Fields are cleared before branching. TxNomeFrm.Tag is not reset here, so a formula
            // id left by a previous row can still be loaded below. The price is set to the text
            // 0,00, with a comma as decimal separator.
            this.TxTariffa.Text = "";
            this.TxDescSintetica.Text = "";
            this.TxDescBreve.Text = "";
            this.TxDescEstesa.Text = "";
            this.TxUnMis.Text = "";
            this.TxPrezzo.Text = "0,00";
            this.TxNomeFrm.Text = "";
            this.TxNoteFrm.Text = "";
            this.TxDescrizione.Text = "";
            this.TxIntestazione.Text = "";
            this.TxParUg.Text = "";
            this.TxLunghezza.Text = "";
            this.TxCondizioni.Text = "";
            this.TxLarghezza.Text = "";
            this.TxHPeso.Text = "";
            this.rbCostruzioni.Checked = true;
            this.rbDemolizioni.Checked = false;
            BtnDetrazione.Enabled = false;
            BtnDetrazione.Visible = false;

            // For Tipo E, a split-face entity (named in five languages) enables the layering
            // label, focuses the unit field and switches TipoMenu to Str(1780).
            if (Tipo == 'E')
            {
                if (TipoEnt == "Dividi superficie" ||
                    TipoEnt == "Dividir cara" ||
                    TipoEnt == "Split Face" ||
                    TipoEnt == "Face splitter" ||
                    TipoEnt =="Fläche trennen")
                {
                    LblStratificazione.Enabled = true;
                    this.TxUnMis.Focus();
                    TipoMenu = Kernel_Lingua.cl.Str(1780);
                }
            }

            // The Str(1775) menu adds a layering row whose tariff, description and id cells are
            // coloured but left without values. It then returns TipoMenu to Standard, so the next
            // call builds a normal row.
            if (TipoMenu == Kernel_Lingua.cl.Str(1775))
            {
                i = this.GridFormule.Rows.Add();

                this.GridFormule.Rows[i].Cells[Form_Misurazioni_Dcl.IDX_COL_TARIFFA].Style.BackColor =         
                    Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");

                this.GridFormule.Rows[i].Cells[Form_Misurazioni_Dcl.IDX_COL_DESC].Style.BackColor =            
                    Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");

                this.GridFormule.Rows[i].Cells[Form_Misurazioni_Dcl.IDX_COL_IDEP].Style.BackColor =             
                    Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");

                this.GridFormule.Rows[i].Cells[Form_Misurazioni_Dcl.IDX_COL_IDFRM].Style.BackColor =
                    Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");

                this.TxNomeFrm.Text = "";
                
                this.TxNomeFrm.Tag = -1;
                this.TxNoteFrm.Text = "";
                this.TxTariffa.Text = "";
                this.TxTariffa.Tag = -1;
                this.TxDescSintetica.Text = "";
                this.TxDescBreve.Text = "";
                this.TxDescEstesa.Text = "";
                this.TxUnMis.Text = "";
                this.TxPrezzo.Text = "0,00";
                this.TxDescrizione.Text = "";
                this.TxIntestazione.Text = "";
                this.TxParUg.Text = "";
                this.TxLunghezza.Text = "";
                this.TxCondizioni.Text = "";
                this.TxLarghezza.Text = "";
                this.TxHPeso.Text = "";
                this.rbCostruzioni.Checked = true;
                this.rbDemolizioni.Checked = false;

                TipoMenu = "Standard";
            }
            else
            {
                string sTmpWBS = "";

                // The current WBS text is kept so that it survives the lookups below, where
                // ScomponiFase may overwrite txWBS.
                if (IdEP != -1)
                {
                    sTmpWBS = this.txWBS.Text.Trim();

                    this.GridFormule.Rows.Add();
                    RigoMultiPosto = this.GridFormule.Rows.Count - 1;
                    // The fields below are read from Dichiarazioni_Globali.TrovEP right after
                    // rrd.TrovaEPId, so this call must stay ahead of them.
                    this.rrd.TrovaEPId(IdEP);
                    this.TxTariffa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.Tariffa;
                    this.TxTariffa.Tag = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.IdEP;                                        
                    this.TxDescSintetica.Text = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.DesSintetica;
                    this.TxDescBreve.Text = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.DesBreve;
                    this.TxDescEstesa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.DesEstesa;
                        string sUnMisuraTmp = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.UnMisura;
                        // A unit containing § holds two forms: de-DE takes the part after the
                        // first §, and other languages take the part before it, trimmed. For
                        // example, ab § cd gives cd for de-DE and ab otherwise.
                        if (sUnMisuraTmp.Contains("§"))
                        {

                            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "de-DE")
                            {
                                sUnMisuraTmp = sUnMisuraTmp.Substring(
                               sUnMisuraTmp.IndexOf("§") + 1);
                            }
                            else
                            {
                                sUnMisuraTmp = sUnMisuraTmp.Substring(
                                0, sUnMisuraTmp.IndexOf("§"));
                            }
                                sUnMisuraTmp = sUnMisuraTmp.Trim();

                        }

                        this.TxUnMis.Text = sUnMisuraTmp;
                    this.TxPrezzo.Text = KernelDichiarazioni.Dichiarazioni_Globali.TrovEP.Prezzo1;

                    // A formula id still in TxNomeFrm.Tag loads that formula's texts, its layer
                    // deduction flag and its phase. A phase starting with C selects constructions;
                    // any other first character selects demolitions.
                    if (Convert.ToInt64(this.TxNomeFrm.Tag) != -1)
                    {
                        this.rrd.TrovaFrmId(Convert.ToInt64(this.TxNomeFrm.Tag));
                        this.TxNomeFrm.Text = this.rrd.TrovFrm.NomeFrm;
                        this.TxNomeFrm.Tag = this.rrd.TrovFrm.IdFrm;
                        this.TxNoteFrm.Text = this.rrd.TrovFrm.Commento;
                        this.TxDescrizione.Text = this.rrd.TrovFrm.Descrizione;
                        this.TxIntestazione.Text = this.rrd.TrovFrm.Intestazione;
                        this.TxParUg.Text = this.rrd.TrovFrm.PartiUguali;
                        this.TxLunghezza.Text = this.rrd.TrovFrm.Lunghezza;
                        this.TxCondizioni.Text = this.rrd.TrovFrm.Condizioni;
                        this.TxLarghezza.Text = this.rrd.TrovFrm.Larghezza;
                        this.TxHPeso.Text = this.rrd.TrovFrm.HPeso;
                        ChkDetrazione_Strato.Checked = this.rrd.TrovFrm.Detrazione_Strato;

                        if (this.rrd.TrovFrm.Fase.Substring(0, 1) == "C")
                        {
                            this.rbCostruzioni.Checked = true;
                            this.rbDemolizioni.Checked = false;
                        }
                        else 
                        {
                            this.rbCostruzioni.Checked = false;
                            this.rbDemolizioni.Checked = true;
                        }

                        ScomponiFase(this.rrd.TrovFrm.Fase);
                    }


                    // The new row stores the tariff, the short description and the price-list id.
                    // The formula id column is set to -1 even when a formula was loaded above.
                    this.GridFormule[IDX_COL_TARIFFA, RigoMultiPosto].Value = this.TxTariffa.Text;
                    this.GridFormule[IDX_COL_DESC, RigoMultiPosto].Value = this.TxDescSintetica.Text;
                    this.GridFormule[IDX_COL_IDEP, RigoMultiPosto].Value = this.TxTariffa.Tag.ToString();
                    this.GridFormule[IDX_COL_IDFRM, RigoMultiPosto].Value = "-1";
                }
                else
                {
                        // Without a price-list id, the row stays empty, every field and combo
                        // returns to its default, and the MagiCAD flag set by GestisciMagiCAD is
                        // cleared.
                        this.GridFormule.Rows.Add();

                        this.TxNomeFrm.Text = "";
                        this.TxNomeFrm.Tag = -1;
                        this.TxNoteFrm.Text = "";
                        this.TxTariffa.Text = "";
                        this.TxTariffa.Tag = -1;
                        this.TxDescSintetica.Text = "";
                        this.TxDescBreve.Text = "";
                        this.TxDescEstesa.Text = "";
                        this.TxUnMis.Text = "";
                        this.TxPrezzo.Text = "0,00";
                        this.TxDescrizione.Text = "";
                        this.TxIntestazione.Text = "";
                        this.TxParUg.Text = "";
                        this.TxLunghezza.Text = "";
                        this.TxCondizioni.Text = "";
                        this.TxLarghezza.Text = "";
                        this.TxHPeso.Text = "";
                        this.rbCostruzioni.Checked = true;
                        this.rbDemolizioni.Checked = false;
                        this.txWBS.Text = Kernel_Lingua.cl.Str(1156);
                        this.CmbCategorie.Text = Kernel_Lingua.cl.Str(1155);
                        this.CmbSuperCategorie.Text = Kernel_Lingua.cl.Str(1155);
                        this.CmbSubCategorie.Text = Kernel_Lingua.cl.Str(1155);
                        KernelDichiarazioni.Dichiarazioni_Globali.MisurazioneMagiCAD = false;
                }

                // The category combos are set back to Str(1155) after any values ScomponiFase
                // placed in them. txWBS gets the text kept before the lookup, or Str(1156) when
                // none was kept.
                this.CmbSuperCategorie.Text = Kernel_Lingua.cl.Str(1155);
                this.CmbCategorie.Text = Kernel_Lingua.cl.Str(1155);
                this.CmbSubCategorie.Text = Kernel_Lingua.cl.Str(1155);
                if (sTmpWBS != "")
                {
                    this.txWBS.Text = sTmpWBS;

                }
                else
                {
                    this.txWBS.Text = Kernel_Lingua.cl.Str(1156);
                }
                this.CmbSegno.Text = Kernel_Lingua.cl.Str(1759);
                // Focus goes to the formula name when it is editable, otherwise to the
                // description.
                if (this.TxNomeFrm.Enabled == true)
                {
                    this.TxNomeFrm.Focus();
                }
                else
                {
                    this.TxDescrizione .Focus();
                }

                // For walls, the layer deduction box is checked and enabled. Other types only
                // uncheck it and leave its Enabled state to the caller, which is what mnAggiungi
                // relies on.
                if ((CmbTipoEntita.Text.Trim().ToUpper() == "MURI") || 
                    (CmbTipoEntita.Text.Trim().ToUpper() == "MUROS") ||
                    (CmbTipoEntita.Text.Trim().ToUpper() == "WALLS") ||
                    (CmbTipoEntita.Text.Trim() == "Wände") ||
                    (CmbTipoEntita.Text.Trim().ToUpper() == "MURS")) 
                {
                    this.ChkDetrazione_Strato.Checked = true;
                    ChkDetrazione_Strato.Enabled = true;
                }
                else
                {
                    this.ChkDetrazione_Strato.Checked = false;
                }

                // Windows, doors and openings hide the checkbox and show BtnDetrazione instead;
                // any type containing apertura also matches.
                if ((CmbTipoEntita.Text.Trim().ToLower() == "finestre") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "windows") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "ventanas") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "fenster") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "porte") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "doors") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "puertas") ||
                    (CmbTipoEntita.Text.Trim().ToLower() == "türen")
                    || (CmbTipoEntita.Text.Trim().ToLower() == "portes") 
                    || (CmbTipoEntita.Text.Trim().ToLower() == "fenêtres") 
                    || (CmbTipoEntita.Text.Trim().ToLower() == "aperture")
                    || (CmbTipoEntita.Text.Trim().ToLower().Contains("apertura")))                                  
                {
                    this.ChkDetrazione_Strato.Visible = false;

                    BtnDetrazione.Visible = true;
                    BtnDetrazione.Enabled = true;
                }
                else
                {
                    this.ChkDetrazione_Strato.Visible = true;  
                }

                this.Activate();

            }

            Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate = "";
            Form_Misurazioni_Dcl.Range_Valori_Selezionati = "";

            // The MEP label is reset and the tooltip refreshed once the selection lists are empty
            // again.
            Lbl_MEP.Text = "MEP";
            Aggiorna_Tool_Tip();

        }

        #endregion
    }
}
