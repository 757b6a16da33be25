/*
 * Validates the measurement form and then saves it into the shared tables, stopping at the first
 * check that fails after showing a message box. The checks cover the license, conflicting MEP
 * percentage formulas, @ functions, balanced brackets, units, single- or multi-row aggregation,
 * required price-list fields and a formula test for each quantity field. Saving comes in a fixed
 * order: CaricaEpDrop stores or finds the price-list entry and returns its index,
 * rrd.CaricaFormula stores the formula against that index, and rrd.AssociaEntFrm binds the formula
 * to the selected entity. A rotating backup of the current Dei file may follow, then
 * ScriviDatabase("F") writes everything out and the cancel handler resets the form. Form fields
 * such as Tipo, TipoEnt, TipoMenu, FlModifica and IdEnt, together with the Dichiarazioni_Globali
 * tables TblFrm, TblEP and TblCmpt, carry state between these steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BIM;
using KernelDichiarazioni;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        /// <summary>
        /// Every rejection is a plain return, so nothing is written until all the checks have
        /// passed. The price-list entry must be stored before the formula, because CaricaFormula
        /// takes the index that CaricaEpDrop returns, and -1 from either call stops the save.
        /// </summary>
        private void BtnSalva_Click(object sender, EventArgs e)
        {
            // When the button caption has been switched to localized string 2070, the click is an
            // exit rather than a save: Loop_Misurazioni is cleared and the form closes without any
            // validation.
            if (BtnSalva.Text == Kernel_Lingua.cl.Str(2070)) {
                Dichiarazioni_Globali.Loop_Misurazioni = false;
                Close();
                return;
            }

            // A blank entity type is refused with the same error text used later for the "no
            // predefined criterion" case.
            if (CmbTipoEntita.Text.Trim() == "") {
                MessageBox.Show(this, "Err. 312 - " + Kernel_Lingua.cl.Str(1912),
                    Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The Tag of the formula-name box holds the formula's index into TblFrm.
            // Convert.ToInt32 turns a null Tag into 0, and later steps compare this value with
            // stored formula ids and with -1.
            var Ctr = Convert.ToInt32(TxNomeFrm.Tag);

            //==== Verifico la congruenza delle parentesi nelle stringhe 
            //     dei parametri di "Parti uguali", "Larghezza",
            //     "Lunghezza" e "H/Peso" =============================
            {
                // For type 'A', when the entity combo matches localized string 1779 (trimmed,
                // case-insensitive), the entity type is taken from the stored formula row instead
                // of the combo text.
                if (Tipo == 'A' && CmbTipoEntita.Text.ToLower().Trim() == Kernel_Lingua.cl.Str( 1779 ).ToLower().Trim()) {
                    TipoEnt = Dichiarazioni_Globali.TblFrm[Ctr].TipoEntita;
                }

                // The license gate runs only when the product is flagged as needing authorization.
                // A failed check shows the message and runs the cancel handler, so the form is
                // reset and nothing is saved.
                if (BIM.IO_BIM.Prodotto_Da_Autorizzare) {
                    if (!License_Manager.Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path)) {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1758), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        BtnAnnulla_Click(null, null);
                        return;
                    }

                    // In "Trial" use the number of visible grid rows is capped by
                    // QtaEntitàGestibili. For example, with a limit of 10, eleven visible rows are
                    // refused, while a limit of zero or less applies no cap.
                    if (License_Manager.Form_Licenze.TipoUtilizzo == "Trial") {
                        //==== Trial version ==========
                        if (License_Manager.Form_Licenze.QtaEntitàGestibili > 0) {
                            if (GridFormule.Rows.GetRowCount(DataGridViewElementStates.Visible) > License_Manager.Form_Licenze.QtaEntitàGestibili) {
                                MessageBox.Show(this, Kernel_Lingua.cl.Str(2020), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                BtnAnnulla_Click(null, null);
                                return;
                            }
                        }
                    }
                }

                // For type 'F' the component table is scanned from index 0 up to and including
                // MaxCmpt. The scan looks for rows that have the same translated entity type and
                // the same entity id but are bound to a different formula. Any exception inside
                // the scan is swallowed, so this warning pass can never stop the save.
                if (Tipo == 'F') {
                    try {
                        //===== Controllo di avvertimento =============================================
                        for (long IdxCmpt = 0; IdxCmpt <= Dichiarazioni_Globali.MaxCmpt; IdxCmpt++) {
                            // Both sides are compared in lower case. The entity type comes from
                            // ComboTipoEntita_Tradotta and the id from the visible entity label,
                            // trimmed.
                            if (Dichiarazioni_Globali.TblCmpt[IdxCmpt].TipoEnt.Trim().ToLower() == ComboTipoEntita_Tradotta().ToLower() && Dichiarazioni_Globali.TblCmpt[IdxCmpt].IdEnt.ToLower() == lblSpecificaEntita.Text.Trim().ToLower()) {
                                var IdFrm = Dichiarazioni_Globali.TblCmpt[IdxCmpt].IdFrm;
                                // IdFrm of zero or less means the component row has no formula,
                                // and Ctr equal to IdFrm means the row belongs to the formula
                                // being edited. In either case there is no conflict.
                                if (IdFrm > 0 && Ctr != IdFrm) {
                                    //==== Formula associata a una % di un certo sistema
                                    var Cmd_Temp = Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm.Trim();
                                    // IndexOf greater than zero, not greater than -1, requires
                                    // text before the "$$I_MEP$" marker. That leading part is the
                                    // formula name shown in the prompt below via Substring(0,
                                    // IndexOf).
                                    if (Cmd_Temp != "" && Cmd_Temp.IndexOf("$$I_MEP$") > 0) {
                                        // With no MEP measurements selected on this form, the user
                                        // is asked once. No abandons the save. Yes pushes IdxCmpt
                                        // past MaxCmpt so the for loop ends after this iteration.
                                        if (Elenco_Misure_Mep_Selezionate == "") {
                                            if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2021), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                                return;
                                            //==== Exit For ===================
                                            IdxCmpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                        }
                                        else {
                                            // The selection list is reduced to '|'-separated items
                                            // and then consumed one item at a time. Example:
                                            // "$$I_MEP$|A|B|$$F_MEP$" becomes "|A|B|", then "A|B|"
                                            // after dropping the first character, giving Rg "A"
                                            // with rest "B|", then Rg "B" with rest "", which ends
                                            // the loop.
                                            var TmpTxt = Elenco_Misure_Mep_Selezionate.Replace("$$I_MEP$", "");
                                            TmpTxt = TmpTxt.Replace("$$F_MEP$", "").Trim();
                                            TmpTxt = TmpTxt.Substring(1);
                                            while (TmpTxt.Trim() != "") {
                                                var Rg = TmpTxt.Substring(0, TmpTxt.IndexOf("|"));
                                                TmpTxt = TmpTxt.Substring(TmpTxt.IndexOf("|") + 1);
                                                // An item conflicts when "|item|" occurs in the
                                                // other formula's name past its first character.
                                                // Ending the for loop does not end this while loop,
                                                // so each remaining item is still checked and may
                                                // prompt.
                                                if (Rg != "" && Cmd_Temp.IndexOf("|" + Rg + "|") > 0) {
                                                    if (MessageBox.Show(this, Kernel_Lingua.cl.Str(2022) + Rg + Kernel_Lingua.cl.Str(2023) + Kernel_Lingua.cl.Str(1002) + ": " + Cmd_Temp.Substring(0, Cmd_Temp.IndexOf("$$I_MEP$")) + Kernel_Lingua.cl.Str(2024), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                                        return;
                                                    //==== Exit For ===================
                                                    IdxCmpt = Dichiarazioni_Globali.MaxCmpt + 1;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch {
                        // ignored
                    }
                }

                //==== Verifico se evidenzia un rapporto di detrazione degli strati ================
                if (!Verifica_Detrazione_Strato(false))
                    return;

                //==== Impedisco l'impiego dei caratteri @Sum e @Int in posizioni non ammesse
                {
                    // A single field that uses both @SUME and @INT is refused. The four fields are
                    // checked independently after trimming and upper-casing, so @SUME in one field
                    // and @INT in another passes.
                    var _With2 = TxParUg;

                    var FlTrovato = false;
                    var TmpStr = _With2.Text.Trim().ToUpper();
                    if (TmpStr.Contains("@SUME") && TmpStr.Contains("@INT")) {
                        FlTrovato = true;
                    }

                    TmpStr = TxHPeso.Text.Trim().ToUpper();
                    if (TmpStr.Contains("@SUME") && TmpStr.Contains("@INT")) {
                        FlTrovato = true;
                    }

                    TmpStr = TxLarghezza.Text.Trim().ToUpper();
                    if (TmpStr.Contains("@SUME") && TmpStr.Contains("@INT")) {
                        FlTrovato = true;
                    }

                    TmpStr = TxLunghezza.Text.Trim().ToUpper();
                    if (TmpStr.Contains("@SUME") && TmpStr.Contains("@INT")) {
                        FlTrovato = true;
                    }

                    if (FlTrovato) {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(5041), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                #region Conto parentesi campo PARTI UGAULI

                {
                    // Only the counts of '(' and ')' are compared, not their order: "a)(b" passes,
                    // "(a" fails. An empty field is skipped. The same check repeats for Larghezza,
                    // Lunghezza and H/Peso, each with its own message string.
                    var _With3 = TxParUg;

                    var TmpTxt = _With3.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '(');
                        TmpNrCh = TmpTxt.Count(f => f == ')');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5042), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                #endregion

                #region Conto parentesi campo Larghezza
                {
                    // Same round-bracket count check as for Parti uguali, applied to Larghezza.
                    var _With4 = TxLarghezza;

                    var TmpTxt = _With4.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '(');
                        TmpNrCh = TmpTxt.Count(f => f == ')');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5043), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                #endregion

                #region Conto parentesi campo Lunghezza
                {
                    // Same round-bracket count check, applied to Lunghezza.
                    var _With5 = TxLunghezza;

                    var TmpTxt = _With5.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '(');
                        TmpNrCh = TmpTxt.Count(f => f == ')');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5044), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                #endregion

                #region Conto parentesi campo H/Peso
                {
                    // Same round-bracket count check, applied to H/Peso.
                    var _With6 = TxHPeso;

                    var TmpTxt = _With6.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '(');
                        TmpNrCh = TmpTxt.Count(f => f == ')');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5045), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                #endregion

                #region Conto le parentesi quadre nel campo PARTI UGAULI
                {
                    // Square brackets get the same count-only test on the same four fields.
                    // "[a][b]" passes and "[a" fails.
                    var _With7 = TxParUg;
                    var TmpTxt = _With7.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '[');
                        TmpNrCh = TmpTxt.Count(f => f == ']');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5046), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                #endregion

                #region Conto le parentesi quadre nel campo Larghezza
                {
                    // Same square-bracket count check, applied to Larghezza.
                    var _With8 = TxLarghezza;
                    var TmpTxt = _With8.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '[');
                        TmpNrCh = TmpTxt.Count(f => f == ']');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5047), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                #endregion

                #region Conto le parentesi quadre nel campo Lunghezza
                {
                    // Same square-bracket count check, applied to Lunghezza.
                    var _With9 = TxLunghezza;
                    var TmpTxt = _With9.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '[');
                        TmpNrCh = TmpTxt.Count(f => f == ']');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5048), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                #endregion

                #region Conto le parentesi quadre nel campo H/Peso
                {
                    // Same square-bracket count check, applied to H/Peso.
                    var _With10 = TxHPeso;
                    var TmpTxt = _With10.Text.Trim();

                    var TmpNrAp = 0;
                    var TmpNrCh = 0;
                    if (TmpTxt != "") {
                        TmpNrAp = TmpTxt.Count(f => f == '[');
                        TmpNrCh = TmpTxt.Count(f => f == ']');
                        if (TmpNrAp != TmpNrCh) {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(5048), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                #endregion

                //==== Di default associo alla misurazione quella di area proiettata piana
                if (TxParUg.Text.ToLower().IndexOf("($area$") > -1) {
                    // A Parti uguali formula containing "($area$" requires an area unit. The unit
                    // is lower-cased before comparison, so "M2" and "MQ" are accepted as well as
                    // "m2", "mq" and "m²". The & operator here simply evaluates all three
                    // comparisons.
                    if (TxUnMis.Text.ToLower() != "m2" & TxUnMis.Text.ToLower() != "mq" & TxUnMis.Text.ToLower() != "m²") {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1908) + TxUnMis.Text + Kernel_Lingua.cl.Str(1909), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Likewise, "($vol$" requires a volume unit of m3, mc or m³, compared in lower
                // case.
                if (TxParUg.Text.ToLower().IndexOf("($vol$") > -1) {
                    if (TxUnMis.Text.ToLower() != "m3" & TxUnMis.Text.ToLower() != "mc" & TxUnMis.Text.ToLower() != "m³") {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1910) + TxUnMis.Text + Kernel_Lingua.cl.Str(1911), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }


                //==== NON devo accettare la misurazione se la tipologia
                //==== risulta "Nessun criterio predefinito"
                if (lblSpecificaEntita.Text.Trim().ToLower() == Kernel_Lingua.cl.Str( 546 ).Trim().ToLower() ) {
                    // A specification label equal to localized string 546 (trimmed,
                    // case-insensitive) is refused with the same error text as a blank entity
                    // type.
                    MessageBox.Show(this, "Err. 312 - " + Kernel_Lingua.cl.Str(1912), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // The two branches ask in opposite situations. In multi-row mode (combo equal to
                // string 1761) the user confirms when any field uses @SUM or @COUNT. Otherwise the
                // user confirms when no field uses them. Both questions default to No, and No
                // abandons the save. Because "@SUM" is a substring match, "@SUME" also counts.
                if (CmbMultirigo.Text == Kernel_Lingua.cl.Str(1761)) {
                    var TmpValT = false;
                    if (TxHPeso.Text.ToUpper().IndexOf("@SUM") > -1) {
                        TmpValT = true;
                    }

                    if (TxLarghezza.Text.ToUpper().IndexOf("@SUM") > -1) {
                        TmpValT = true;
                    }

                    if (TxLunghezza.Text.ToUpper().IndexOf("@SUM") > -1) {
                        TmpValT = true;
                    }

                    if (TxParUg.Text.ToUpper().IndexOf("@SUM") > -1) {
                        TmpValT = true;
                    }

                    if (TxHPeso.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        TmpValT = true;
                    }

                    if (TxLarghezza.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        TmpValT = true;
                    }

                    if (TxLunghezza.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        TmpValT = true;
                    }

                    if (TxParUg.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        TmpValT = true;
                    }

                    if (TmpValT) {
                        if (MessageBox.Show(this, Kernel_Lingua.cl.Str(1913), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                    }
                }
                else {
                    // FlBlc starts true and is cleared by the first @SUM or @COUNT found in any of
                    // the four fields.
                    var FlBlc = true;
                    if (TxHPeso.Text.ToUpper().IndexOf("@SUM") > -1) {
                        FlBlc = false;
                    }

                    if (TxLarghezza.Text.ToUpper().IndexOf("@SUM") > -1) {
                        FlBlc = false;
                    }

                    if (TxLunghezza.Text.ToUpper().IndexOf("@SUM") > -1) {
                        FlBlc = false;
                    }

                    if (TxParUg.Text.ToUpper().IndexOf("@SUM") > -1) {
                        FlBlc = false;
                    }

                    if (TxParUg.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        FlBlc = false;
                    }

                    if (TxHPeso.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        FlBlc = false;
                    }

                    if (TxLarghezza.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        FlBlc = false;
                    }

                    if (TxLunghezza.Text.ToUpper().IndexOf("@COUNT") > -1) {
                        FlBlc = false;
                    }

                    if (FlBlc) {
                        if (MessageBox.Show(this, Kernel_Lingua.cl.Str(1914), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                    }
                }

                // A shared header that contains '$' gets an informational warning unless it
                // contains at least one of the listed allowed tokens. The warning does not stop
                // the save, and one allowed token anywhere in the text suppresses it even if other
                // tokens are present.
                if (TxIntestazione.Text.Trim() != "") {
                    var TmpStr2 = TxIntestazione.Text.Trim();
                    if (TmpStr2.Contains("$") && !TmpStr2.Contains("$NTip$") && !TmpStr2.Contains("$NomeFam$") && !TmpStr2.Contains("$NmMs$") && !TmpStr2.Contains("$NtMs$") && !TmpStr2.Contains("$$p$")) {
                        MessageBox.Show(this, "Il campo 'Primo rigo condiviso' essendo condiviso tra più misurazioni non può fare riferimento a singoli parametri di istanza quali (a titolo di esempio):\n\n   $Lung$, $Larg$, $H$, $Area$, $Volume$, ecc, ecc\n\nQuesta misurazione sarà archiviata e salvata correttamente ma si consiglia di valutarne attentamente la sua configurazione!\n\nQuesto 'Primo rigo condiviso' nei futuri computi generati potrebbe contenere valori fuorvianti e riferiti a una sola entità tra quelle successivamente incluse nel computo.\n\nLa misurazione è stata salvata ed è possibile proseguire comunque.",
                        Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }

                //Verifico l'esistenza di parametri di componente Doppi
                if (Tipo != 'A') {
                    // Outside type 'A', each field containing "$$p$" is passed to
                    // Verifica_Parametro_Doppio with its field caption. Its result is not checked
                    // here, so the save goes on whatever it finds.
                    if (TxDescrizione.Text.Trim().Contains("$$p$")) {
                        Verifica_Parametro_Doppio(TxDescrizione.Text, "Descrizione");
                    }

                    if (TxParUg.Text.Trim().Contains("$$p$")) {
                        Verifica_Parametro_Doppio(TxParUg.Text, "Parti uguali");
                    }

                    if (TxLunghezza.Text.Trim().Contains("$$p$")) {
                        Verifica_Parametro_Doppio(TxLunghezza.Text, "Lunghezza");
                    }

                    if (TxLarghezza.Text.Trim().Contains("$$p$")) {
                        Verifica_Parametro_Doppio(TxLarghezza.Text, "Larghezza");
                    }

                    if (TxHPeso.Text.Trim().Contains("$$p$")) {
                        Verifica_Parametro_Doppio(TxHPeso.Text, "H/Peso");
                    }
                }
            }


            // TipoMenu becomes localized string 1775 only when the formula name is strictly longer
            // than the Confronto_Ep_Strati prefix and starts with it, compared case-insensitively.
            // TipoMenu later decides whether the Parti uguali test runs, which entity type goes to
            // CaricaFormula, and which association branch is taken.
            TipoMenu = "Standard";
            if (TxNomeFrm.Text.Trim() != "") {
                if (TxNomeFrm.Text.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length) {
                    if (TxNomeFrm.Text.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper()) {
                        TipoMenu = Kernel_Lingua.cl.Str( 1775 );
                        {
                            // In that layered case Parti uguali is still stripped of spaces, even
                            // though its formula test is skipped below.
                            var _With11 = TxParUg;
                            var TmpStr = _With11.Text;
                            _With11.Text = Rimuovi_Spazi(TmpStr);
                        }
                    }
                }
            }
            //====================================================


            if (TxTariffa.Text.Trim() == "") {
                // Tariff code, short description, unit and a numeric price are all required before
                // anything is stored.
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1920), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (TxDescSintetica.Text.Trim() == "") {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1921), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            //==== 21/06/2012
            if (TxUnMis.Text.Trim() == "") {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1922), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!(rrd.IsNumeric(TxPrezzo.Text.Trim()))) {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1922), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            //==== Codice articolo di BIM, impostato nelle EP standard
            if (TxParUg.Text.Trim() == "" && TxLarghezza.Text.Trim() == "" && TxLunghezza.Text.Trim() == "" && TxHPeso.Text.Trim() == "") {
                // When all four quantity fields are blank, a warning appears only if the shared
                // article code is empty. The code is cleared afterwards in every case, so it
                // applies to a single save only.
                if (AutoCAD.Codice_Art == "") {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(2060), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                AutoCAD.Codice_Art = "";
            }


            //==== Controllo la congruenza di Detrazione e Prezzo pari a 0
            //==== Non devo configurare prezzi pari a 0 se la trazione si applica in tal senso
            //---strapulito Metodo al 26/06/2008 a #5075
            if (Convert.ToDouble(TxPrezzo.Text.Trim()) is 0d) {
                // A zero price is checked only for a new entry ("Nuova"). If VerificaDetrazione
                // rejects the tariff, a warning is shown but the save continues.
                if (Dichiarazioni_Globali.AggiornaVoceEsistente == "Nuova") {
                    if (!Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text)) {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1924), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }

            // MenuVarStrip is filled through its popup handler when it has no items yet, so it is
            // ready before the formula tests below.
            if (MenuVarStrip.Items.Count == 0) {
                MenuVarStrip_Popup(sender, e);
            }

            // This list of allowed operators is appended to each formula-test error message.
            var TmpMsgTst = Environment.NewLine + Environment.NewLine + "  '+' , '-' , '*' , '/'  , '^'  ,  '('  , '[' , ']'  , ')'";

            //==== Parti uguali deve contenere almeno un'operazione aritmetica e una variabile
            //==== impiegata nella formula formoita o un valore numerico
            var Tmp = 0;

            //==== 26/06/2008
            //==== Impedisco il test in caso di EP Stratigrafiche

            if (TipoMenu != Kernel_Lingua.cl.Str( 1775 )) {
                //==== 16/04/2010
                {
                    // Spaces are stripped from Parti uguali before testing, and the stripped text
                    // is written back into the box, so the stored formula has no spaces. This test
                    // is skipped for layered entries.
                    var _With12 = TxParUg;
                    var TmpStr = _With12.Text;
                    _With12.Text = Rimuovi_Spazi(TmpStr);
                }

                // Test_Formula returns 0 when the text passes and a character position when it
                // fails. For example, a return of 5 puts the caret on the sixth character and
                // selects that one character for the user.
                Tmp = Test_Formula(TxParUg.Text.Trim());

                if (Tmp > 0) {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1926) + " " + Kernel_Lingua.cl.Str(1925) + TmpMsgTst + "\n\nAccertarsi anche che il campo contenga almeno un valore numerico o in alternativa un parametro valorizzato.", Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    {
                        var _With13 = TxParUg;

                        _With13.Focus();
                        _With13.SelectionStart = Tmp;
                        _With13.SelectionLength = 1;
                    }

                    return;
                }
            }

            //==== Lunghezza, Larghezza, H/peso possono o non possono contenere operazioni aritmetiche
            //==== ma devono contenere o valori numerici oppure la variabile di componente
            if (CmbSegno.Text.ToUpper() == Kernel_Lingua.cl.Str( 1760 ).ToUpper() && Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text)) {
                // When the sign combo equals localized string 1760 (case-insensitive) and
                // VerificaDetrazione accepts the tariff, the Lunghezza and Larghezza tests are
                // skipped. H/Peso is always tested below.
                Tmp = 0;
            }
            else {
                {
                    var _With14 = TxLunghezza;

                    // Lunghezza, then Larghezza, get the same treatment: spaces removed and
                    // written back, tested, and the caret placed on the failing character.
                    _With14.Text = Rimuovi_Spazi(_With14.Text);
                }

                Tmp = Test_Formula(TxLunghezza.Text.Trim());

                if (Tmp > 0) {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1927) + " " + Kernel_Lingua.cl.Str(1925) + TmpMsgTst + "\n\nAccertarsi anche che il campo contenga almeno un valore numerico o in alternativa un parametro valorizzato.", Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    {
                        var _With15 = TxLunghezza;

                        _With15.Focus();
                        _With15.SelectionStart = Tmp;
                        _With15.SelectionLength = 1;
                    }

                    return;
                }

                {
                    var _With16 = TxLarghezza;

                    _With16.Text = Rimuovi_Spazi(_With16.Text);
                }

                Tmp = Test_Formula(TxLarghezza.Text.Trim());

                if (Tmp > 0) {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1928) + " " + Kernel_Lingua.cl.Str(1925) + TmpMsgTst + "\n\nAccertarsi anche che il campo contenga almeno un valore numerico o in alternativa un parametro valorizzato.", Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    {
                        var _With17 = TxLarghezza;

                        _With17.Focus();
                        _With17.SelectionStart = Tmp;
                        _With17.SelectionLength = 1;
                    }

                    return;
                }
            }

            {
                // H/Peso is tested on every path, including deductions and layered entries.
                var _With18 = TxHPeso;

                _With18.Text = Rimuovi_Spazi(_With18.Text);
            }

            Tmp = Test_Formula(TxHPeso.Text.Trim());

            if (Tmp > 0) {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1929) + " " + Kernel_Lingua.cl.Str(1925) + TmpMsgTst + "\n\nAccertarsi anche che il campo contenga almeno un valore numerico o in alternativa un parametro valorizzato.", Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                {
                    var _With19 = TxHPeso;

                    _With19.Focus();
                    _With19.SelectionStart = Tmp;
                    _With19.SelectionLength = 1;
                }

                return;
            }

            //=== #4794 Controllo di lettura misurazione
            Dichiarazioni_Globali.TestMisurazioneUtente = false;
            // TestMisurazioneUtente is reset before the trial reading of the single measurement.
            // Contenuto_Simulazione_Nome_Formula is cleared whether the test passes or fails.
            if (!TestSingolaMisurazione() ) {
                Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
                return;
            }

            Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
            //====


            //==== Determino la sola stringa XML da inviare a CaricaEpDrop per obbligare SEMPRE
            //==== l'archiviazione qua sotto di una nuova EP e/o la sua relativa associazione
            var TempXml = "<Tariffa>" + TxTariffa.Text.Trim() + "</Tariffa>";
            // The price-list fragment is six sibling elements with no root element, filled by
            // concatenating the trimmed box texts. CaricaEpDrop receives only this string to store
            // or find the entry.
            TempXml = TempXml + "<DesRidotta>" + TxDescSintetica.Text.Trim() + "</DesRidotta>";
            TempXml = TempXml + "<DesBreve>" + TxDescBreve.Text.Trim() + "</DesBreve>";
            TempXml = TempXml + "<DesEstesa>" + TxDescEstesa.Text.Trim() + "</DesEstesa>";
            TempXml = TempXml + "<UnMisura>" + TxUnMis.Text.Trim() + "</UnMisura>";
            TempXml = TempXml + "<Prezzo1>" + TxPrezzo.Text.Trim() + "</Prezzo1>";

            // -1 marks "no entry" and stays -1 if CaricaEpDrop fails, which stops the save below.
            long TempNr = -1;

            //==== Aggiunto per gestire i MURI MULTISTRATO/QTY00050.009
            string TariffaOriginale = "";

            // The original tariff is passed only when editing an existing formula that has a valid
            // index and a stored price-list index. Every other path passes an empty string.
            // TariffaOriginale is kept for the change check further down.
            if (FlModifica) {
                if (Ctr > -1) {
                    long IdEpArch = -1;
                    IdEpArch = Dichiarazioni_Globali.TblFrm[Ctr].IdEP;
                    if (IdEpArch > -1) {
                        TariffaOriginale = Dichiarazioni_Globali.TblEP[IdEpArch].Tariffa.Trim();
                        if (TariffaOriginale != "") {
                            TempNr = Dichiarazioni_Globali.CaricaEpDrop(TempXml, this, TariffaOriginale);
                        }
                        else {
                            TempNr = Dichiarazioni_Globali.CaricaEpDrop(TempXml, this, "");
                        }
                    }
                    else {
                        TempNr = Dichiarazioni_Globali.CaricaEpDrop(TempXml, this, "");
                    }
                }
                else {
                    TempNr = Dichiarazioni_Globali.CaricaEpDrop(TempXml, this, "");
                }
            }
            else {
                TempNr = Dichiarazioni_Globali.CaricaEpDrop(TempXml, this, "");
            }

            if (TempNr == -1) {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1930), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // When either enlarge button shows "R", its click handler runs once more before the
            // name and header fields are read.
            if (BtnIngrandisci.Text == "R") {
                BtnIngrandisci_Click(null, null);
            }

            if (BtnIngrandisciIntestazione.Text == "R") {
                BtnIngrandisciIntestazione_Click(null, null);
            }


            string TmpEp;
            // The formula name is chosen in this order. Type 'M' always gets the prefix plus IdEnt
            // plus "$) (Global)". A blank name becomes "Frm-EP-" plus the tariff, so tariff "A.01"
            // gives "Frm-EP-A.01". Otherwise the typed name is used as it stands.
            if (Tipo == 'M') {
                TxNomeFrm.Text = Kernel_Lingua.cl.Confronto_Ep_Strati + IdEnt + "$) (Global)";
                TmpEp = TxNomeFrm.Text.Trim();
            }
            else if (TxNomeFrm.Text.Trim() == "") {
                //==== Modifica del 26/06/2008 #5075
                TmpEp = "Frm-EP-" + TxTariffa.Text.Trim();
            }
            else {
                TmpEp = TxNomeFrm.Text.Trim();
            }

            // Selected MEP measurements are appended to the name if there are any; otherwise
            // selected value ranges are. Never both. The tooltip is refreshed after either append.
            if (Elenco_Misure_Mep_Selezionate != "") {
                TmpEp += Elenco_Misure_Mep_Selezionate;
                Aggiorna_Tool_Tip();
            }
            else if (Range_Valori_Selezionati != "") {
                TmpEp += Range_Valori_Selezionati;
                Aggiorna_Tool_Tip();
            }

            // TempNrFrm stays -1 for a new formula and is passed as the first argument of
            // CaricaFormula. When editing, a Tag of zero or less is refused.
            long TempNrFrm = -1;
            if (FlModifica) {
                //==== Modifica
                if (Convert.ToInt32( TxNomeFrm.Tag) <= 0) {
                    //==== 07/07/2008 #5081
                    MessageBox.Show(this, Kernel_Lingua.cl.Str( 1931 ), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                TempNrFrm = Convert.ToInt32( TxNomeFrm.Tag);

                //==== Controllo se l'archiviazione della nuova EP ha dato origine a un registro differente o se il nome della EP
                //==== è cambiata.
                if (Dichiarazioni_Globali.TblFrm[rrd.TrovaITblFrm(TempNrFrm)].IdEP != TempNr || TariffaOriginale != TxTariffa.Text) {
                    var TestoMessaggio = Kernel_Lingua.cl.Str(1932).ToUpper();

                    TestoMessaggio = TestoMessaggio + "!!" + Environment.NewLine + Environment.NewLine;

                    TestoMessaggio = TestoMessaggio + Kernel_Lingua.cl.Str(1933) + Environment.NewLine + Environment.NewLine;

                    TestoMessaggio = TestoMessaggio + Kernel_Lingua.cl.Str(1934) + Environment.NewLine + Environment.NewLine;
                    TestoMessaggio = TestoMessaggio + Kernel_Lingua.cl.Str(1935).ToUpper() + Environment.NewLine + Environment.NewLine;

                    TestoMessaggio += Kernel_Lingua.cl.Str(1936);

                    if (MessageBox.Show(this, TestoMessaggio, Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        DialogResult.No)
                        return;

                    // The fields are copied into the returned entry only when the tariff really
                    // changed, compared case-insensitively. A case-only change therefore still
                    // triggers the warning above but copies nothing.
                    if (TariffaOriginale.Trim() != "" && TariffaOriginale.Trim().ToLower() != TxTariffa.Text.Trim().ToLower()) {
                        //==== Sostituisco i campi che NON mi hanno fatto creare una nuova EP in fase di aggiornamento per facilitare l'utente 
                        Dichiarazioni_Globali.TblEP[TempNr].Tariffa = TxTariffa.Text.Trim();
                        Dichiarazioni_Globali.TblEP[TempNr].DesSintetica = TxDescSintetica.Text.Trim();
                        Dichiarazioni_Globali.TblEP[TempNr].DesEstesa = TxDescEstesa.Text.Trim();
                        Dichiarazioni_Globali.TblEP[TempNr].DesBreve = TxDescBreve.Text.Trim();
                        Dichiarazioni_Globali.TblEP[TempNr].UnMisura = TxUnMis.Text.Trim();
                        Dichiarazioni_Globali.TblEP[TempNr].Prezzo1 = TxPrezzo.Text.Trim();
                    }
                }
            }

            //Ora Descrivo la misurazione
            Boolean ChkC;
            Boolean ChkM;
            Boolean ChkDt;

            // The three flags come from the layer-deduction checkbox, the sign combo equal to
            // string 1760 (exact match here) and the row combo equal to string 1761.
            ChkDt = false;
            ChkC = false;
            ChkM = false;

            if (ChkDetrazione_Strato.Checked) {
                ChkDt = true;
            }

            if (CmbSegno.Text == Kernel_Lingua.cl.Str( 1760 )) {
                ChkC = true;
            }

            if (CmbMultirigo.Text == Kernel_Lingua.cl.Str( 1761 )) {
                ChkM = true;
            }

            string TmWdb;
            // The breakdown key is "C" or "D" followed by super category, category, subcategory
            // and WBS, joined with '$'. Empty parts keep their separators: categories "A", "B", ""
            // and WBS "1.2" give "C$A$B$$1.2".
            if (rbCostruzioni.Checked) {
                TmWdb = "C";
            }
            else {
                TmWdb = "D";
            }

            TmWdb = TmWdb + "$" + CmbSuperCategorie.Text.Trim() + "$" + CmbCategorie.Text.Trim() + "$" + CmbSubCategorie.Text.Trim() + "$" + txWBS.Text.Trim();

            // FlEpSt marks names that contain both localized string 1784 and the layer prefix.
            var FlEpSt = false;
            if (TmpEp.Contains( Kernel_Lingua.cl.Str(1784) ) && TmpEp.Contains( Kernel_Lingua.cl.Confronto_Ep_Strati )) {
                FlEpSt = true;
            }

            //==== EP Multistrato
            if (TipoMenu != Kernel_Lingua.cl.Str( 1775 ) || FlEpSt) {
                // Standard entries, and names flagged by FlEpSt, are stored with the form's
                // TipoEnt. Other layered entries are stored in the second call with the entity
                // type fixed to "Materiali". Every other argument is the same in both calls.
                TempNrFrm = rrd.CaricaFormula(
                    TempNrFrm,
                    TempNr,
                    TmpEp,
                    TxNoteFrm.Text.Trim(),
                    TxDescrizione.Text.Trim(),
                    TxParUg.Text.Trim(),
                    TxLunghezza.Text.Trim(),
                    TxCondizioni.Text.Trim(),
                    TxLarghezza.Text.Trim(),
                    TxHPeso.Text.Trim(),
                    ChkC,
                    ChkM,
                    TipoEnt,
                    TmWdb,
                     TxIntestazione.Text.Trim(),
                    ChkDt
                );
            }
            else {
                //===================
                //==== ATTENZIONE: QUA DEVO ASSOLUTAMENTE FISSARE IL TITOLO DEL FILTRO ONDE EVITARE DI
                //====             OTTENERE UN NOME EP ERRATO E INCONGRUENTE !!!
                TempNrFrm = rrd.CaricaFormula(
                    TempNrFrm,
                    TempNr,
                    TmpEp,
                    TxNoteFrm.Text.Trim(),
                    TxDescrizione.Text.Trim(),
                    TxParUg.Text.Trim(),
                    TxLunghezza.Text.Trim(),
                    TxCondizioni.Text.Trim(),
                    TxLarghezza.Text.Trim(),
                    TxHPeso.Text.Trim(),
                     ChkC,
                    ChkM,
                    "Materiali",
                    TmWdb,
                    TxIntestazione.Text.Trim(),
                    ChkDt
                );
            }


            // -1 from CaricaFormula means the formula was not stored. The price-list entry from
            // CaricaEpDrop is left in place.
            if (TempNrFrm == -1) {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1937), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //==== 09/08/2008 #5098
            var I = GridFormule.Rows.Count;
            var J = 1;
            try {
                for (; J < I; J++) {
                    if (GridFormule[IDX_COL_IDFRM, J].Value != null) {
                        if (GridFormule[IDX_COL_IDFRM, J].Value.ToString() == TempNrFrm.ToString()) {
                            J = I + 1;
                        }
                    }
                }
            }
            catch {
                // ignored
            }

            //Associo l'entità alla formula
            if (TipoMenu != Kernel_Lingua.cl.Str( 1775 )) {
                // Association happens only for non-layered entries. Type 'F' passes the hidden
                // label text as it is. A failed association shows a message, but the save still
                // continues.
                if (Tipo == 'F') {
                    var TmpEntAss = lblSpecificaEntita_Nascosta.Text.Trim();
                    if (!(rrd.AssociaEntFrm(Tipo.ToString(), TmpEntAss, TempNrFrm, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))) {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1938), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (Tipo == 'E') {
                    // For type 'E' the id comes from the hidden label after its first four
                    // characters. " ID: 123" gives " 123", which trims to "123". When a
                    // multiple-instance list exists, an empty id is passed instead.
                    var TmpEnt = "";
                    if (Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length <= 0) {
                        TmpEnt = lblSpecificaEntita_Nascosta.Text.Substring(4).Trim();
                    }

                    if (!(rrd.AssociaEntFrm(Tipo.ToString(), TmpEnt, TempNrFrm, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))) {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1939), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    //==== Eliminazione istanze multiple #4761
                    if (Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length > 0) {
                        IdEnt = Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple[0];
                        lblSpecificaEntita_Nascosta.Text = (" ID: " + IdEnt);
                    }
                }
            }

            //==== 26/06/2008
            //==== Le EP che hanno l'anteprima verde e il nome della formula che inizia con Kernel_Lingua.cl.Confronto_Ep_Strati
            if (TipoMenu == Kernel_Lingua.cl.Str( 1775 ) || Tipo == 'M') {
                // Layered entries and type 'M' are handled here. A blank name on a disabled name
                // box is first rebuilt as the "(Global)" form. Association then happens only when
                // the disabled name starts with the layer prefix and is longer than it. Any
                // exception produces a warning rather than stopping the save.
                try {
                    var TmpFrm = TxNomeFrm.Text.Trim();

                    if (TmpFrm == "" && Tipo == 'M' && !TxNomeFrm.Enabled)
                    {
                        //====  23/06/2008 17.4.11.10 ===========
                        //====  Impedisco l'associazione alla voce e a un G00001 nel caso la %  è globale
                        TxNomeFrm.Text = Kernel_Lingua.cl.Confronto_Ep_Strati + IdEnt + "$) (Global)";
                        lblSpecificaEntita_Nascosta.Text = " ID: " + IdEnt;
                        TmpFrm = TxNomeFrm.Text.Trim();
                    }

                    if (TmpFrm != "" && !TxNomeFrm.Enabled) {
                        if (TmpFrm.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length) {
                            if (TmpFrm.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper()) {
                                var TestoEntit = lblSpecificaEntita_Nascosta.Text.Trim();

                                // For types 'E' and 'M', a label containing "ID: " is cut after
                                // its first four characters, as for type 'E' above. Other types
                                // pass the trimmed label unchanged.
                                if (Tipo == 'E' || Tipo == 'M') {
                                    if (TestoEntit.IndexOf("ID: ") > -1) {
                                        TestoEntit = lblSpecificaEntita_Nascosta.Text.Substring(4).Trim();
                                    }
                                }
                                // Names containing "(Global)" are never bound to a single entity.
                                if (!TmpFrm.Contains("(Global)") ) {
                                    //==== Di fatto se NON associo questo magico in tal caso la misurazione
                                    //==== relativa alla EP Scalarizzata sarà attiva su tutti gli enti
                                    //==== restituiti dai 'filtri'... con il rischio che a ogni aggiornamento
                                    //==== delle EP di quell'oggetto vengano applicate azioni errate e incongruenti
                                    if (!(rrd.AssociaEntFrm(Tipo.ToString(), TestoEntit , TempNrFrm, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))) {
                                        MessageBox.Show(this, Kernel_Lingua.cl.Str(1938), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                    }
                }
                //================
                catch (Exception ex) {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1940) + Environment.NewLine + Environment.NewLine + ex.Message, Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            //===== Backup del file Dei ================================
            // ReSharper disable once InvertIf
            if (Dichiarazioni_Globali.Backup_rrf_Salva) {
                // The counter grows by one on each completed save. The backup runs once the
                // counter exceeds the configured interval. With an interval of 5, the sixth save
                // triggers it, and the message reports 6 - 1 = 5 saves.
                Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti += 1;
                if (Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti > Convert.ToInt32( Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi ) ) {
                    //==== è il momento di eseguire il backup
                    try {
                        var ConteggioEstensioni = Convert.ToInt32( Dichiarazioni_Globali.Backup_rrf_Qta_Backup );

                        var RrfFile = Dichiarazioni_Globali.File_RRF_Corrente;

                        // The base name is the lower-cased path with every ".dei" removed, so
                        // "Prog.dei" becomes "prog" and copies are named like "prog.dei_1.Bak".
                        RrfFile = RrfFile.ToLower().Replace("." + "dei", "");

                        var EstFil = ".Bak";

                        // Copies are shifted from the highest number down, so each one is copied
                        // before it is overwritten. With a count of 3, _2 goes to _3, then _1 to
                        // _2, then the current file becomes _1. With a count of 1 or less, only _1
                        // is written. A single failed copy is ignored.
                        while ((ConteggioEstensioni > 1)) {
                            if (File.Exists(RrfFile + ".dei_" + (ConteggioEstensioni - 1) + EstFil)) {
                                try {
                                    File.Copy(RrfFile + ".dei_" + (ConteggioEstensioni - 1) + EstFil, RrfFile + ".dei_" + ConteggioEstensioni + EstFil, true);
                                }
                                catch {
                                    // ignored
                                }
                            }

                            ConteggioEstensioni -= 1;
                        }


                        // The current file is copied under its original path. Only the target name
                        // uses the lower-cased base.
                        if (File.Exists(Dichiarazioni_Globali.File_RRF_Corrente)) {
                            try {
                                File.Copy(Dichiarazioni_Globali.File_RRF_Corrente, RrfFile + ".dei_1" + EstFil, true);
                            }
                            catch {
                                // ignored
                            }
                        }

                        //==== Visualizzo il messaggio che i backup sono stati eseguiti
                        if (Dichiarazioni_Globali.Backup_rrf_Avviso) {
                            MessageBox.Show(this, "Sono stati eseguiti " + (Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti - 1) + " salvataggi dei criteri di computazione ed è stata eseguita una copia di backup del file Dei relativo al progetto corrente.\n\nNel dialogo 'Preferenze, Opzioni e Lingua' della applicazione è possibile personalizzare questa funzionalità, configurare l'intervallo di salvataggi tra ciascun 'Backup', configurare la quantità di backup cronologici da archiviare ed eventualmente disattivarla.", Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception ex2) {
                        MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile eseguire la copia di Backup e di sicurezza del file Dei.\n\n" +
                            "Dettaglio dell'errore:\n\n" + ex2.Message + "\n\nSi potrà proseguire nell'impiego dell'applicazione ma si consiglia di contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }

                    // The counter is reset even when the backup threw, so a failure waits a full
                    // interval before the next attempt.
                    Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti = 0;
                    Application.DoEvents();
                }
            }

            //=====

            if (Dichiarazioni_Globali.MisurazioneMagiCAD) {
                // The format code "1" or "" is set on the entry returned by CaricaEpDrop. The
                // global flag is then cleared, so it affects this save only.
                Dichiarazioni_Globali.TblEP[TempNr].TipoFormato = "1";
            }
            else {
                Dichiarazioni_Globali.TblEP[TempNr].TipoFormato = "";
            }

            Dichiarazioni_Globali.MisurazioneMagiCAD = false;

            // ScriviDatabase("F") runs after every table update above, then the cancel handler
            // resets the form.
            Dichiarazioni_Globali.ScriviDatabase( "F");

            BtnAnnulla_Click(sender, e);


            // Type 'A' gets the entity combo enabled again after the reset.
            if (Tipo == 'A') {
                CmbTipoEntita.Enabled = true;
            }

            //==== Forzo i parametri relativi alla detrazione
            if (CmbTipoEntita.Text.Trim().ToLower() == "finestre" || CmbTipoEntita.Text.Trim().ToLower() == "windows" || CmbTipoEntita.Text.Trim().ToLower() == "ventanas" || CmbTipoEntita.Text.Trim().ToLower() == "fenster" || CmbTipoEntita.Text.Trim().ToLower() == "porte" || CmbTipoEntita.Text.Trim().ToLower() == "doors" || CmbTipoEntita.Text.Trim().ToLower() == "puertas" || CmbTipoEntita.Text.Trim().ToLower() == "türen" || CmbTipoEntita.Text.Trim().ToLower() == "portes" || CmbTipoEntita.Text.Trim().ToLower() == "fenêtres" || CmbTipoEntita.Text.Trim().ToLower() == "aperture" || CmbTipoEntita.Text.Trim().ToLower().Contains("apertura")) {
                // The entity combo is read after the cancel handler has run. For window, door or
                // opening types in several languages, the deduction button is shown, and its
                // caption is string 1824 or 1825 depending on VerificaDetrazione. Other types hide
                // the button and show the layer checkbox.
                if (Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text)) {
                    BtnDetrazione.Text = Kernel_Lingua.cl.Str( 1824 );
                }
                else {
                    BtnDetrazione.Text = Kernel_Lingua.cl.Str( 1825 );
                }

                BtnDetrazione.Enabled = true;
                BtnDetrazione.Visible = true;
            }
            else {
                BtnDetrazione.Enabled = false;
                BtnDetrazione.Visible = false;

                ChkDetrazione_Strato.Visible = true;
            }

            // The layer checkbox is disabled for everything except wall types. "Wände" is compared
            // without upper-casing, so only that exact spelling matches.
            if (CmbTipoEntita.Text.Trim().ToUpper() != "MURI" && CmbTipoEntita.Text.Trim().ToUpper() != "MUROS" && CmbTipoEntita.Text.Trim().ToUpper() != "WALLS" && CmbTipoEntita.Text.Trim() != "Wände" && CmbTipoEntita.Text.Trim().ToUpper() != "MURS") {
                ChkDetrazione_Strato.Enabled = false;
            }


            //===== Richiamo le misurazioni, in maniera NON smart #5017
            Leggi_Criterio_Ordinamento();
        }
    }
}
