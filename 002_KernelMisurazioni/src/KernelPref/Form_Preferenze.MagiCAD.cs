/*
 * Lets the preferences dialog link MagiCAD settings (Unità di misura and Importo here, with
 * Tariffa and the Descrizione fields also read back) to Revit parameters, each in an instance
 * ("I") and a type ("T") form. Every checkbox and button handler passes its controls to
 * Selezione_Param_MagiCAD. That method needs an element selected in Revit, asks the user to
 * confirm, opens the parameter picker through LeggiParametri and writes the chosen name and value
 * into the paired labels. The picker returns its result through the shared Dichiarazioni_Globali
 * fields ParametroSelezionato and ValoreParametroSelezionato, which are cleared before each call.
 * LeggiParametriMagiCAD works the other way, filling the labels from the stored parameter names
 * and the values read from the first selected element.
 */
using System;
using System.Windows.Forms;

namespace KernelPref
{
    public partial class Form_Preferenze : Form
    {

        /// <summary>
        /// Checkbox path for the instance unit-of-measure setting. ModificaValore is false, so the
        /// user is asked to confirm, and a refused or empty pick unchecks the box.
        /// </summary>
        private void Chk_MagiCAD_Un_Mis_i_CheckedChanged(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Un_Mis_i, "Unità di misura", Lbl_MagiCAD_Un_Mis_Parametro_i, Lbl_MagiCAD_Un_Mis_Valore_i, false, "I");
        }

        /// <summary>
        /// Type form of the handler above; "T" sets the type branch of the picker call and the type
        /// wording of the messages.
        /// </summary>
        private void Chk_MagiCAD_Un_Mis_t_CheckedChanged(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Un_Mis_t, "Unità di misura", Lbl_MagiCAD_Un_Mis_Parametro_t, Lbl_MagiCAD_Un_Mis_Valore_t, false, "T");
        }

        /// <summary>
        /// Button path: ModificaValore is true, so there is no Yes/No question and an empty pick
        /// leaves the name and value labels as they were. The box must already be checked and
        /// something must be selected; an unchecked box clears the labels.
        /// </summary>
        private void Btn_MagiCAD_Un_Mis_i_Click(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Un_Mis_i, "Unità di misura", Lbl_MagiCAD_Un_Mis_Parametro_i, Lbl_MagiCAD_Un_Mis_Valore_i, true, "I");
        }

        /// <summary>
        /// Type form of the button path above, using the _t checkbox and labels.
        /// </summary>
        private void Btn_MagiCAD_Un_Mis_t_Click(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Un_Mis_t, "Unità di misura", Lbl_MagiCAD_Un_Mis_Parametro_t, Lbl_MagiCAD_Un_Mis_Valore_t, true, "T");
        }

        /// <summary>
        /// Instance checkbox path for the Importo setting, following the same flow as the
        /// unit-of-measure handlers.
        /// </summary>
        private void Chk_MagiCAD_Importo_CheckedChanged(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Importo_i, "Importo", Lbl_MagiCAD_Importo_Parametro_i, Lbl_MagiCAD_Importo_Valore_i, false, "I");
        }

        /// <summary>
        /// Type checkbox path for Importo.
        /// </summary>
        private void Chk_MagiCAD_Importo_t_CheckedChanged(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Importo_t, "Importo", Lbl_MagiCAD_Importo_Parametro_t, Lbl_MagiCAD_Importo_Valore_t, false, "T");
        }

        /// <summary>
        /// Button path for the instance Importo setting, with no confirmation question.
        /// </summary>
        private void Btn_MagiCAD_Importo_i_Click(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Importo_i, "Importo", Lbl_MagiCAD_Importo_Parametro_i, Lbl_MagiCAD_Importo_Valore_i, true, "I");
        }

        /// <summary>
        /// Button path for the type Importo setting.
        /// </summary>
        private void Btn_MagiCAD_Importo_t_Click(object sender, EventArgs e)
        {
            Selezione_Param_MagiCAD(Chk_MagiCAD_Importo_t, "Importo", Lbl_MagiCAD_Importo_Parametro_t, Lbl_MagiCAD_Importo_Valore_t, true, "T");
        }

        /// <summary>
        /// Shared flow for all handlers above. Controllo is the box that enables the setting.
        /// TipoParametro is used only inside the messages. NomeParametro and ValoreParametro
        /// receive the chosen name and its value. ModificaValore marks the button path, and Tipo is
        /// "I" for instance or "T" for type parameters. Every call that passes the flag check ends
        /// in Gestione_MagiCAD.
        /// </summary>
        private void Selezione_Param_MagiCAD(CheckBox Controllo, string TipoParametro, Label NomeParametro, Label ValoreParametro, bool ModificaValore, string Tipo)
        {
            // Nothing runs, not even Gestione_MagiCAD, unless Flag_Caricamento_Dialogo is true, so
            // calls made while it is false leave the controls untouched.
            if (!Flag_Caricamento_Dialogo)
            {
                return;
            }
            // Read before anything changes, so the prompt below can tell whether a parameter name
            // is already configured.
            string nomeAttuale = NomeParametro.Text.Trim();
            // The picker needs a selected Revit element to list parameters from, so an empty
            // selection only reports the problem and changes no label.
            if (KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().Count == 0)
            {
                if (Controllo.Checked)
                {
                    if (Tipo == "I")
                    {
                        MessageBox.Show(this, "Per utilizzare questa funzione si rende necessaria la preventiva selezione in Revit di una entità 'MagiCAD' in cui poter selezionare il nome del parametro di Istanza da utilizzare come '" + TipoParametro + "' di riferimento.\n\nUscire, selezionare una entità MagiCAD e riavviare questa funzione.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(this, "Per utilizzare questa funzione si rende necessaria la preventiva selezione in Revit di una entità 'MagiCAD' in cui poter selezionare il nome del parametro di Tipo da utilizzare come '" + TipoParametro + "' di riferimento.\n\nUscire, selezionare una entità MagiCAD e riavviare questa funzione.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // Only the checkbox path reverts its box; from a button the box keeps its
                    // current state.
                    if (!ModificaValore)
                    {
                        Controllo.Checked = false;
                    }
                }
            }
            else if (Controllo.Checked)
            {
                string testoRichiesta;
                if (Tipo == "I")
                {
                    // Five parts are joined into the prompt; the null in slot 3 is a placeholder
                    // filled with the currently shown value just below.
                    string[] partiRichiesta = new string[5]
                    {
                        "Attenzione! - Richiesta per l’operatore.\n\nSarà richiesto di selezionare con cura il parametro di Istanza da utilizzare come riferimento futuro per indicare all'applicazione quale sarà il parametro di Istanza MagiCAD da interpretare come ‘",
                        TipoParametro,
                        "' per poterne riconoscere e rilevare il suo valore.\n\nNota!\n\nLa eventuale modifica del valore di questo parametro di Istanza andrà ad influire i futuri computi generati e aggiornati.\n\nQuesta configurazione è 'globale' e non è riferita a progetto aperto in questo istante.\n\nIl valore attualmente configurato e: ",
                        null,
                        "\n\nDesiderate proseguire con la configurazione di questo parametro di Istanza in questo istante?"
                    };
                    // The null-conditional yields null if no value label is passed, and
                    // string.Concat treats a null element as an empty string, so the prompt then
                    // shows nothing after the colon.
                    partiRichiesta[3] = ValoreParametro?.Text;
                    testoRichiesta = string.Concat(partiRichiesta);
                }
                else
                {
                    // Same five-part prompt in its type-parameter wording.
                    string[] partiRichiesta = new string[5]
                    {
                        "Attenzione! - Richiesta per l’operatore.\n\nSarà richiesto di selezionare con cura il parametro di Tipo da utilizzare come riferimento futuro per indicare all'applicazione quale sarà il parametro di Tipo MagiCAD da interpretare come ‘",
                        TipoParametro,
                        "' per poterne riconoscere e rilevare il suo valore.\n\nNota!\n\nLa eventuale modifica del valore di questo parametro di Tipo andrà ad influire i futuri computi generati e aggiornati.\n\nQuesta configurazione è 'globale' e non è riferita a progetto aperto in questo istante.\n\nIl valore attualmente configurato e: ",
                        null,
                        "\n\nDesiderate proseguire con la configurazione di questo parametro diTipo in questo istante?"
                    };
                    partiRichiesta[3] = ValoreParametro?.Text;
                    testoRichiesta = string.Concat(partiRichiesta);
                }
                // When no parameter name is set yet, the prompt built above is replaced by a
                // wording without the current-value line.
                if (nomeAttuale == "")
                {
                    if (Tipo == "I")
                    {
                        testoRichiesta = "Attenzione! - Richiesta per l’operatore.\n\nSarà richiesto di selezionare con cura il parametro di Istanza da utilizzare come riferimento futuro per indicare all'applicazione quale sarà il parametro di Istanza MagiCAD da interpretare come ‘" + TipoParametro + "' per poterne riconoscere e rilevare il suo valore.\n\nNota!\n\nLa eventuale modifica del valore di questo parametro di Istanza andrà ad influire i futuri computi generati e aggiornati.\n\nQuesta configurazione è 'Globale' e non è riferita al progetto aperto in questo istante.\n\nDesiderate proseguire con la configurazione di questo parametro di Istanza in questo istante?";
                    }
                    else
                    {
                        testoRichiesta = "Attenzione! - Richiesta per l’operatore.\n\nSarà richiesto di selezionare con cura il parametro di Tipo da utilizzare come riferimento futuro per indicare all'applicazione quale sarà il parametro di Tipo MagiCAD da interpretare come ‘" + TipoParametro + "' per poterne riconoscere e rilevare il suo valore.\n\nNota!\n\nLa eventuale modifica del valore di questo parametro di Tipo andrà ad influire i futuri computi generati e aggiornati.\n\nQuesta configurazione è 'Globale' e non è riferita al progetto aperto in questo istante.\n\nDesiderate proseguire con la configurazione di questo parametro di Tipo in questo istante?";
                    }
                }
                // Starts as Yes, so the button path and every call after Messaggio_MagiCAD is set
                // go straight to the picker without a question.
                DialogResult dialogResult = DialogResult.Yes;
                if (!ModificaValore && !Messaggio_MagiCAD)
                {
                    // Button2 makes No the default button, so pressing Enter declines and the
                    // setting is cleared below.
                    dialogResult = MessageBox.Show(this, testoRichiesta, Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
                if (dialogResult == DialogResult.Yes)
                {
                    // The reminder shows at most once, because Messaggio_MagiCAD is set right
                    // after it.
                    if (!Messaggio_MagiCAD)
                    {
                        if (Tipo == "I")
                        {
                            MessageBox.Show(this, "Accertarsi di selezionare un parametro di Istanza presente in TUTTE le entità MagiCAD da cui ne sarà rilevato il valore del parametro '" + TipoParametro + "'", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, "Accertarsi di selezionare un parametro di Tipo presente in TUTTE le entità MagiCAD da cui ne sarà rilevato il valore del parametro '" + TipoParametro + "'", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    // Set before the picker opens, so neither the confirmation nor the reminder
                    // appears on later calls, whether or not this pick succeeds.
                    Messaggio_MagiCAD = true;
                    // Both shared outputs are cleared first, so a cancelled pick reads back as
                    // empty instead of returning the previous result.
                    KernelDichiarazioni.Dichiarazioni_Globali.ParametroSelezionato = "";
                    KernelDichiarazioni.Dichiarazioni_Globali.ValoreParametroSelezionato = "";
                    if (Tipo == "I")
                    {
                        // The two branches differ only in this visibility code and the last two
                        // LeggiParametri flags: "I" passes true,false and "T" passes false,true.
                        KernelDichiarazioni.Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "I";
                        KernelDichiarazioni.RRD_Revit.LeggiParametri(false, "", false, true, true, false);
                    }
                    else
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "T";
                        KernelDichiarazioni.RRD_Revit.LeggiParametri(false, "", false, true, false, true);
                    }
                    // LeggiParametri is expected to have written the user's choice into the shared
                    // fields by the time it returns.
                    string nomeScelto = KernelDichiarazioni.Dichiarazioni_Globali.ParametroSelezionato.Trim();
                    // Every "p$" occurrence is removed and the rest trimmed, so " p$Importo "
                    // becomes "Importo"; a name that ends up empty counts as no pick.
                    nomeScelto = nomeScelto.Replace("p$", "").Trim();
                    if (nomeScelto != "")
                    {
                        NomeParametro.Text = nomeScelto;
                        // The value is the one read from the element the picker worked on, so it
                        // is a sample from a single entity.
                        ValoreParametro.Text = KernelDichiarazioni.Dichiarazioni_Globali.ValoreParametroSelezionato.Trim();
                        // An empty sample value is still accepted but triggers a warning, because
                        // computations will later rely on this parameter being filled.
                        if (ValoreParametro.Text == "")
                        {
                            if (Tipo == "I")
                            {
                                MessageBox.Show(this, "Attenzione!\n\nAttualmente il parametro di Istanza '" + nomeScelto + "' dell'istanza selezionata non ha alcun valore!\n\nNell'impiego futuro il suo utilizzo potrebbe dare risultati fuorvianti, accertarsi che nelle future entità configurate e computate esso sia effettivamente valorizzato!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(this, "Attenzione!\n\nAttualmente il parametro di Tipo '" + nomeScelto + "' dell'istanza selezionata non ha alcun valore!\n\nNell'impiego futuro il suo utilizzo potrebbe dare risultati fuorvianti, accertarsi che nelle future entità configurate e computate esso sia effettivamente valorizzato!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else if (!ModificaValore)
                    {
                        // An empty pick from the checkbox path disables the setting; from a button
                        // path the previous name and value stay.
                        NomeParametro.Text = "";
                        ValoreParametro.Text = "";
                        // Changing Checked raises the box's CheckedChanged event, so if one of the
                        // handlers above is attached to it, this method re-enters with the box
                        // unchecked, clears the same labels and calls Gestione_MagiCAD before this
                        // call goes on.
                        Controllo.Checked = false;
                    }
                }
                else
                {
                    // Answering No disables the setting and clears both labels.
                    NomeParametro.Text = "";
                    ValoreParametro.Text = "";
                    Controllo.Checked = false;
                }
            }
            else
            {
                // An unchecked box with a selection present clears the labels; Checked is already
                // false, so setting it again raises no change event.
                NomeParametro.Text = "";
                ValoreParametro.Text = "";
                Controllo.Checked = false;
            }
            // Reached on every outcome past the flag check, including the empty-selection message.
            Gestione_MagiCAD();
        }

        private void Tabulazione_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ = Flag_Caricamento_Dialogo;
        }

        /// <summary>
        /// Fills the MagiCAD labels from the stored global setup. For each enabled setting, the
        /// name label gets the stored parameter name and the value label gets that parameter's
        /// value on the first selected Revit element.
        /// </summary>
        private void LeggiParametriMagiCAD()
        {
            // The twelve enable flags, six settings each in an _i and a _t form, are OR-ed
            // together; if none is set the method returns without touching any label.
            bool impostazioneAttiva = false;
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_i)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_i)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_i)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_i)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_i)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_i)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_t)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_t)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_t)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_t)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_t)
            {
                impostazioneAttiva = true;
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_t)
            {
                impostazioneAttiva = true;
            }
            if (!impostazioneAttiva)
            {
                return;
            }
            // These holders are shared by the _i and _t reads and reset before each reuse, so one
            // read never shows another's result.
            string valoreTariffa = "";
            string valoreDescSintetica = "";
            string valoreDescBreve = "";
            string valoreDescEstesa = "";
            string valoreUnMis = "";
            string valoreImporto = "";
            Autodesk.Revit.DB.Element element = null;
            // Any exception from Revit or from the value reader is caught and ignored; labels
            // written before it keep their new text, and the rest keep their old text.
            try
            {
                // The loop body ends in a break on every path, so only the first selected element
                // is read; an empty selection leaves every label unchanged.
                using (System.Collections.Generic.IEnumerator<Autodesk.Revit.DB.ElementId> enumerator = KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Autodesk.Revit.DB.ElementId current = enumerator.Current;
                        element = null;
                        element = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(current);
                        // An id that resolves to no element ends the loop before any label
                        // changes.
                        if (element == null)
                        {
                            break;
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_i)
                        {
                            Lbl_MagiCAD_Tariffa_Parametro_i.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_i;
                            valoreTariffa = "";
                            // The stored name is wrapped as "$$p$" + name + "$$" before reading,
                            // so a name Tariffa is passed as "$$p$Tariffa$$".
                            valoreTariffa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_i + "$$", element, false, false);
                            // An empty read keeps the value label's previous text, while the name
                            // label above is always overwritten.
                            if (valoreTariffa != "")
                            {
                                Lbl_MagiCAD_Tariffa_Valore_i.Text = valoreTariffa;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_i)
                        {
                            Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_i;
                            valoreDescSintetica = "";
                            // Same read-and-keep-if-empty pattern as the Tariffa setting, applied
                            // to each remaining instance setting in turn.
                            valoreDescSintetica = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_i + "$$", element, false, false);
                            if (valoreDescSintetica != "")
                            {
                                Lbl_MagiCAD_Desc_Sintetica_Valore_i.Text = valoreDescSintetica;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_i)
                        {
                            Lbl_MagiCAD_Desc_Breve_Parametro_i.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_i;
                            valoreDescBreve = "";
                            valoreDescBreve = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_i + "$$", element, false, false);
                            if (valoreDescBreve != "")
                            {
                                Lbl_MagiCAD_Desc_Breve_Valore_i.Text = valoreDescBreve;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_i)
                        {
                            Lbl_MagiCAD_Desc_Estesa_Parametro_i.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_i;
                            valoreDescEstesa = "";
                            valoreDescEstesa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_i + "$$", element, false, false);
                            if (valoreDescEstesa != "")
                            {
                                Lbl_MagiCAD_Desc_Estesa_Valore_i.Text = valoreDescEstesa;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_i)
                        {
                            Lbl_MagiCAD_Un_Mis_Parametro_i.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_i;
                            valoreUnMis = "";
                            valoreUnMis = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_i + "$$", element, false, false);
                            if (valoreUnMis != "")
                            {
                                Lbl_MagiCAD_Un_Mis_Valore_i.Text = valoreUnMis;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_i)
                        {
                            Lbl_MagiCAD_Importo_Parametro_i.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_i;
                            valoreImporto = "";
                            valoreImporto = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_i + "$$", element, false, false);
                            if (valoreImporto != "")
                            {
                                Lbl_MagiCAD_Importo_Valore_i.Text = valoreImporto;
                            }
                        }
                        // The type settings read from the same element in the same way; only the
                        // stored names and the _t labels differ.
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_t)
                        {
                            Lbl_MagiCAD_Tariffa_Parametro_t.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_t;
                            valoreTariffa = "";
                            valoreTariffa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_t + "$$", element, false, false);
                            if (valoreTariffa != "")
                            {
                                Lbl_MagiCAD_Tariffa_Valore_t.Text = valoreTariffa;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_t)
                        {
                            Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_t;
                            valoreDescSintetica = "";
                            valoreDescSintetica = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_t + "$$", element, false, false);
                            if (valoreDescSintetica != "")
                            {
                                Lbl_MagiCAD_Desc_Sintetica_Valore_t.Text = valoreDescSintetica;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_t)
                        {
                            Lbl_MagiCAD_Desc_Breve_Parametro_t.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_t;
                            valoreDescBreve = "";
                            valoreDescBreve = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_t + "$$", element, false, false);
                            if (valoreDescBreve != "")
                            {
                                Lbl_MagiCAD_Desc_Breve_Valore_t.Text = valoreDescBreve;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_t)
                        {
                            Lbl_MagiCAD_Desc_Estesa_Parametro_t.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_t;
                            valoreDescEstesa = "";
                            valoreDescEstesa = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_t + "$$", element, false, false);
                            if (valoreDescEstesa != "")
                            {
                                Lbl_MagiCAD_Desc_Estesa_Valore_t.Text = valoreDescEstesa;
                            }
                        }
                        if (KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_t)
                        {
                            Lbl_MagiCAD_Un_Mis_Parametro_t.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_t;
                            valoreUnMis = "";
                            valoreUnMis = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_t + "$$", element, false, false);
                            if (valoreUnMis != "")
                            {
                                Lbl_MagiCAD_Un_Mis_Valore_t.Text = valoreUnMis;
                            }
                        }
                        // With Importo_t disabled the loop ends here; otherwise it ends right
                        // after that read, so both routes stop after one element.
                        if (!KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_t)
                        {
                            break;
                        }
                        Lbl_MagiCAD_Importo_Parametro_t.Text = KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_t;
                        valoreImporto = "";
                        valoreImporto = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + KernelDichiarazioni.Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_t + "$$", element, false, false);
                        if (valoreImporto != "")
                        {
                            // Like the other settings, an empty Importo_t read leaves the value
                            // label as it was.
                            Lbl_MagiCAD_Importo_Valore_t.Text = valoreImporto;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
