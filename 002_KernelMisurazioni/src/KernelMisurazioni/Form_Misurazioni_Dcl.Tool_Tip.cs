/*
 * Part of a Windows Forms dialog that manages the measurement formulas attached to a Revit
 * element. Scomponi_Tool_Tip turns a formula's stored condition markup into readable multi-line
 * tooltip text. The name text box locks itself once its text starts with a reserved prefix, and a
 * button opens the form's web address. mnCaricaMisurazioniFamiglia imports into the entity named
 * in lblSpecificaEntita_Nascosta the price items and formulas recorded in another project's
 * database file: it checks the file's build, parses three tables into local arrays, adds the
 * missing price items and formulas to the global tables, links them to the entity, then saves,
 * reloads and refreshes the formula grid. The import both reads and extends shared state in
 * KernelDichiarazioni.Dichiarazioni_Globali, namely the global price item and formula tables and
 * their counters.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Microsoft.VisualBasic;

namespace KernelMisurazioni {
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form {

        #region Tool Tip per le condizioni delle formule

        /// <summary>
        /// Builds the tooltip text from Cond, which holds five groups G1 to G5. Each group carries
        /// six condition sections, C1 to C6, with a flag plus parameter name and values. In every
        /// group, each condition whose flag reads "true" in any letter case adds one indented line.
        /// The group's localized label heads its text once, written by the first active condition.
        /// Groups with no active condition add nothing. Any exception stops the work, and whatever
        /// was built so far is returned.
        /// </summary>
        private string Scomponi_Tool_Tip(string Cond) {
            string risultato = "";

            try {

                // n chooses both the label string (2432 to 2436) and the group tag G1 to G5, so
                // each label stays paired with its group.
                for (int n = 0; n < 5; n++) {
                    string test = "";
                    string testo = "";
                    string NomeC = "";

                    if (n == 0) {
                        NomeC = Kernel_Lingua.cl.Str(2432).Trim();
                        test = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("G1", Cond);
                    } else if (n == 1) {
                        NomeC = Kernel_Lingua.cl.Str(2433).Trim();
                        test = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("G2", Cond);
                    } else if (n == 2) {
                        NomeC = Kernel_Lingua.cl.Str(2434).Trim();
                        test = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("G3", Cond);
                    } else if (n == 3) {
                        NomeC = Kernel_Lingua.cl.Str(2435).Trim();
                        test = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("G4", Cond);
                    } else if (n == 4) {
                        NomeC = Kernel_Lingua.cl.Str(2436).Trim();
                        test = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("G5", Cond);
                    }

                    // C1 is a range condition: it prints the parameter name Np with the bounds
                    // VpMin and VpMax, and it is the only condition read from the whole group
                    // text.
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("C1", test).ToLower() == "true") {
                        if (testo == "") {
                            testo = NomeC;
                        }

                        testo = testo + "\n " + Kernel_Lingua.cl.Str(2437) + " '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Np", test) + "'";
                        testo = testo + " da '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("VpMin", test) + "'";
                        testo = testo + " a '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("VpMax", test) + "'";
                    }

                    // Cutting test so it starts at the <C2> tag makes the Np and Vp lookups below
                    // search only from that section onward, not the C1 text before it. If the tag
                    // is missing, IndexOf returns -1, Substring throws, and the outer catch
                    // returns the text built so far without the final trim. The same cut is
                    // repeated before C3, C4, C5 and C6, each time from the already shortened
                    // string.
                    test = test.Substring(test.IndexOf("<C2>"));

                    // C2 is an equality test. Uguale and Diverso are checked independently, so
                    // each flag that is true adds its own phrase before the value Vp.
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("C2", test).ToLower() == "true") {
                        if (testo == "") {
                            testo = NomeC;
                        }

                        testo = testo + "\n " + Kernel_Lingua.cl.Str(2438) + " '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Np", test) + "'";
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Uguale", test).ToLower() == "true") {
                            testo += " uguale a '";
                        }

                        if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Diverso", test).ToLower() == "true") {
                            testo += " diverso da '";
                        }

                        testo = testo + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Vp", test) + "'";
                    }

                    test = test.Substring(test.IndexOf("<C3>"));

                    // C3 to C6 share one pattern: the parameter name Np, an operator word (less
                    // than, greater than, contains, does not contain), and the value Vp.
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("C3", test).ToLower() == "true") {
                        if (testo == "") {
                            testo = NomeC;
                        }

                        testo = testo + "\n " + Kernel_Lingua.cl.Str(2439) + " '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Np", test) + "'";
                        testo = testo + " minore di '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Vp", test) + "'";
                    }

                    test = test.Substring(test.IndexOf("<C4>"));

                    if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("C4", test).ToLower() == "true") {
                        if (testo == "") {
                            testo = NomeC;
                        }

                        testo = testo + "\n " + Kernel_Lingua.cl.Str(2440) + " '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Np", test) + "'";
                        testo = testo + " maggiore di '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Vp", test) + "'";
                    }

                    test = test.Substring(test.IndexOf("<C5>"));

                    if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("C5", test).ToLower() == "true") {
                        if (testo == "") {
                            testo = NomeC;
                        }

                        testo = testo + "\n " + Kernel_Lingua.cl.Str(2441) + " '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Np", test) + "'";
                        testo = testo + " contiene '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Vp", test) + "'";
                    }

                    test = test.Substring(test.IndexOf("<C6>"));

                    if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("C6", test).ToLower() == "true") {
                        if (testo == "") {
                            testo = NomeC;
                        }
                        testo = testo + "\n " + Kernel_Lingua.cl.Str(2442) + " '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Np", test) + "'";
                        testo = testo + " non contiene '" + KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Vp", test) + "'";
                    }

                    // Each group with at least one active condition ends with two newlines, which
                    // leaves a blank line between groups.
                    if (testo != "") {
                        risultato = risultato + testo + "\n\n";
                    }
                }

                // Drops only the last character, so one trailing newline remains: "A\n\nB\n\n"
                // becomes "A\n\nB\n". An empty result is left as it is.
                if (risultato != "") {
                    risultato = risultato.Substring(0, risultato.Length - 1);
                }
            } catch {

            }

            return risultato;
        }

        #endregion  // Tool Tip per le condizioni delle formule


        // Al volo...
        private void TxNomeFrm_TextChanged(object sender, EventArgs e) {
            string NomeFr;

            NomeFr = TxNomeFrm.Text.Trim();
            // Disables the box once the trimmed text is strictly longer than Confronto_Ep_Strati
            // and starts with it, ignoring case. With a prefix "XY", "xy1" disables it but "XY"
            // alone does not. Nothing here turns it back on, and the Enabled test stops later text
            // changes from repeating the step.
            if (TxNomeFrm.Enabled && NomeFr != "" && NomeFr.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && NomeFr.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper()) {
                TxNomeFrm.Enabled = false;
            }
        }

        private void BtnDei_Click(object sender, EventArgs e) {

            try {
                // An empty Url_Dei makes the button do nothing, and any error while opening the
                // address is swallowed.
                if (Url_Dei != "") {
                    // TopMost is cleared before the address is opened, so the form no longer stays
                    // above other windows.
                    TopMost = false;
                    KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(this, Url_Dei, false);  // 18 Giugno 2016 - Lingua
                }
            } catch {
            }
        }


        // mnCaricaMisurazioniFamiglia standalone, copiata da quella presente in Form_Misurazioni...
        private void mnCaricaMisurazioniFamiglia() {
            // Refreshes the global program path from RRD each time the import runs, before any
            // other shared state is used.
            KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();

            string Nome_File = "";
            // Nome_File is the open project's own database path. It comes from the workset
            // settings when Workset_LeggiValori("F") returns true; otherwise it is the Revit
            // document's folder and name with ".rvt" swapped for ".dei".
            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("F")) {
                Nome_File = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileRrf;
            } else {
                string PathFile = "";
                PathFile = KernelDichiarazioni.RRD.Revit.FilePath + KernelDichiarazioni.RRD.Revit.FileName + ".rvt";  // Attenzione !!! In Exp di default il revit sviluppa <Nome_Progetto>_rvt e non .rvt
                // The whole path is lower-cased before the swap, and every ".rvt" in it is
                // replaced, not only the final extension.
                Nome_File = PathFile.ToLower().Replace(".rvt", ".dei");
            }

            // 17 Dicembre 2014
            RecEP[] tbl_EP_Da_Fam = new RecEP[10000];
            // The three local tables are indexed by the "i" value of each file row. Rows whose
            // index falls outside a table's size (10,000 price items, 10,000 formulas, 100,000
            // entity rows) are skipped. x, y and z record the highest index seen in each table and
            // bound the searches further down.
            RecFormula[] tbl_Frm_da_Fam = new RecFormula[10000];
            RecCmpt[] tbl_Cmpt_Da_Fam = new RecCmpt[100000];

            string nomeFile = "";
            string Riga = "";
            string xx = "";
            string APP = "";
            long x = 0;
            long y = 0;
            long z = 0;
            long c = 0;
            long confr_Frm = 0;
            int Build = 0;
            bool FileVecchio = false;
            bool ep_Famiglie = false;

            StreamReader objReader = null;

            // Only entity rows in the file that carry this id are imported; the value is read
            // once, before the file dialog opens.
            string id_Ent_In_Input = lblSpecificaEntita_Nascosta.Text.Trim();   // Aggiunto il 4 Febbraio 2017

            ApriFile.FileName = "";
            ApriFile.Title = Kernel_Lingua.cl.Str(1794);     // Percorso del file da importare (Estensione per il database di ElvoLor .rrf)
            ApriFile.Filter = Kernel_Lingua.cl.Str(1795);    // ElvoLor Files (*.rrf)|*.rrf"
            // The dialog result is not checked. A cancel leaves FileName empty, and the length
            // test then returns.
            ApriFile.ShowDialog();
            nomeFile = ApriFile.FileName;
            if (nomeFile.Length < 1) { return; }

            if (!File.Exists(nomeFile)) {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(1796), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);  // NON è stato trovato il file da importare
                return;
            }

            // Importing from the file of the project already open is refused. Whole paths are
            // compared ignoring case, so only an identical path is caught.
            if (Nome_File.ToLower() == nomeFile.ToLower()) {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(1797), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);  // Impossibile procedere con questa modalità di importazione; il progetto di destinazione è identico a quello di origine!
                return;
            }


            // 20 Gennaio 2023, Bug importazioni multiple dallo stesso EP
            #region Controllo Build

            objReader = File.OpenText(nomeFile);
            // First pass over the file: only the first line containing "<Build>" is looked at, and
            // the loop stops there either way.
            while ((Riga = objReader.ReadLine()) != null) {
                if (Riga != null && Riga.Contains("<Build>")) {
                    // Assumes the tag opens the line. The 7 characters of "<Build>" are skipped
                    // and the next 8 are parsed, so "<Build>12345678</Build>" gives 12345678. A
                    // non-numeric value makes Convert.ToInt32 throw, and nothing in this method
                    // catches it.
                    Build = Convert.ToInt32(Riga.Substring(7, 8));
                    if (Build >= 20230119) {  // i nuovi formati di entrata salvataggio iniziano dal 19 Gennaio 2023
                        break;
                    } else {
                        FileVecchio = true;
                        break;
                    }
                }
            }

            objReader.Close();
            objReader.Dispose();
            objReader = null;

            // A file with no Build line keeps Build at 0 and FileVecchio false, so it passes this
            // check. Only a build below the threshold stops the import with this message.
            if (FileVecchio) {
                System.Windows.Forms.MessageBox.Show(this, "Attenzione!!\n\nAttualmente si sta utilizzando ElvoLor rel. " + BIM.IO_BIM.VerProdotto + " (Build: 20240506)\n\nLa struttura e la formattazione del file del database che si intende importate è obsoleta:\n\n" + nomeFile + "\n\ned è risalente a una versione precedente (Build : " + Build.ToString() + ") e non è utilizzabile in questo istante.\n\nVogliate gentilmente aprire il progetto a cui esso fa riferimento così facendo il file " + nomeFile + " sarà aggiornato e in futuro potrà essere utilizzato e potrà essere importato in altri progetti.\n\nIn questo istante non è possibile proseguire nel rilevamento delle misurazioni presenti nel file rrf selezionato.\n\nPer ulteriori informazioni ed assistenza potrete contattare ElvoLor " + BIM.IO_BIM.Rif_Tel + " oppure scrivere a " + BIM.IO_BIM.Indirizzo_E_Mail, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }

            #endregion  // Controllo Build


            // Second pass: reopens the file from the start and reads the three tables in whatever
            // order they appear.
            objReader = File.OpenText(nomeFile);
            while ((Riga = objReader.ReadLine()) != null) {
                // The two-space prefix makes a tag at column 0 give IndexOf 2, so the "> 0" tests
                // below match it. Without it, a line that begins with the tag would return 0 and
                // be missed.
                Riga = "  " + Riga;

                // ------>>>>    EP  du Famiglie    <<<<------
                if (Riga.IndexOf("<TblEP>", 0) > 0) {
                    // Rows are consumed until a line that is exactly "</TblEP>", untrimmed, or
                    // until end of file. The outer loop then resumes with the next line.
                    while ((Riga = objReader.ReadLine()) != null && Riga != "</TblEP>") {
                        // A non-numeric "i" value makes Convert.ToInt32 throw here, and nothing in
                        // this method catches it.
                        c = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("i", Riga));

                        if (c < 0 || c >= tbl_EP_Da_Fam.Length) {
                            continue;
                        }

                        // x keeps the largest index actually stored, so gaps in the numbering are
                        // allowed; the EP search later scans 1 to x.
                        if (x < c) {
                            x = c;
                        }

                        tbl_EP_Da_Fam[c].IdEP = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEP", Riga));
                        tbl_EP_Da_Fam[c].Tariffa = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Tariffa", Riga);
                        tbl_EP_Da_Fam[c].DesSintetica = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesRidotta", Riga);
                        tbl_EP_Da_Fam[c].DesBreve = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesBreve", Riga);
                        tbl_EP_Da_Fam[c].DesEstesa = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("DesEstesa", Riga);
                        tbl_EP_Da_Fam[c].UnMisura = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("UnMisura", Riga);
                        tbl_EP_Da_Fam[c].Prezzo1 = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Prezzo1", Riga);
                        tbl_EP_Da_Fam[c].TipoFormato = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("TipoFormato", Riga);
                        tbl_EP_Da_Fam[c].Versione = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Versione", Riga);
                        tbl_EP_Da_Fam[c].FileNameDocumento = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("FileNameDocumento", Riga); // 26 Aprile 2018
                    }
                }

                // ------>>>>    FORMULE  du Famiglie    <<<<------
                if (Riga.IndexOf("<TblFrm>", 0) > 0) {
                    // Same scheme as the price item table, with y tracking the highest formula
                    // index.
                    while ((Riga = objReader.ReadLine()) != null && Riga != "</TblFrm>") {
                        c = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("i", Riga));

                        if (c < 0 || c >= tbl_Frm_da_Fam.Length) {
                            continue;
                        }

                        if (y < c) {
                            y = c;
                        }

                        tbl_Frm_da_Fam[c].IdFrm = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdFrm", Riga));
                        tbl_Frm_da_Fam[c].IdEP = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEP", Riga));
                        tbl_Frm_da_Fam[c].NomeFrm = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("NomeFrm", Riga);
                        tbl_Frm_da_Fam[c].Commento = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Commento", Riga);
                        tbl_Frm_da_Fam[c].Descrizione = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Descrizione", Riga);
                        tbl_Frm_da_Fam[c].Intestazione = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Intestazione", Riga);
                        tbl_Frm_da_Fam[c].PartiUguali = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("PartiUguali", Riga);
                        tbl_Frm_da_Fam[c].Lunghezza = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Lunghezza", Riga);
                        tbl_Frm_da_Fam[c].Condizioni = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Condizioni", Riga);
                        tbl_Frm_da_Fam[c].Larghezza = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Larghezza", Riga);
                        tbl_Frm_da_Fam[c].HPeso = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("HPeso", Riga);

                        // Boolean fields that fail to parse become false instead of stopping the
                        // import.
                        try {
                            tbl_Frm_da_Fam[c].FlagNeg = Convert.ToBoolean(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("FlagNeg", Riga));
                        } catch {
                            tbl_Frm_da_Fam[c].FlagNeg = false;
                        }

                        try {
                            tbl_Frm_da_Fam[c].Multiriga = Convert.ToBoolean(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Multiriga", Riga));
                        } catch {
                            tbl_Frm_da_Fam[c].Multiriga = false;
                        }

                        tbl_Frm_da_Fam[c].TipoEntita = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("TipoEntita", Riga);
                        tbl_Frm_da_Fam[c].Fase = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Fase", Riga);
                        if (tbl_Frm_da_Fam[c].Fase == "0") {  // 30 Settembre 2013; Compatibilità con le misurazioni dalla versione 5 ed estensioni precedenti
                            tbl_Frm_da_Fam[c].Fase = "C$Nessuna$Nessuna$Nessuna";
                        }

                        try {
                            tbl_Frm_da_Fam[c].Detrazione_Strato = Convert.ToBoolean(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Detrazione_Strato", Riga));
                        } catch {
                            tbl_Frm_da_Fam[c].Detrazione_Strato = false;
                        }

                        // ep_Famiglie turns on when any formula name is longer than the
                        // Confronto_Ep_Strati prefix and starts with it, ignoring case. This runs
                        // before the duplicate check, so a formula that is already present still
                        // sets it. The flag later enables GestioneMaterialiRevitFamiglia.
                        if (!ep_Famiglie && tbl_Frm_da_Fam[c].NomeFrm.Trim().Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && tbl_Frm_da_Fam[c].NomeFrm.Trim().Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper()) {
                            ep_Famiglie = true;
                        }

                        // A result above -1 from ConfrontaFormule blanks this row: IdFrm and IdEP
                        // become -1 and the name and entity type become empty. Entity rows
                        // pointing at its old id then find no formula, so e1 stays -1, va becomes
                        // -1 in the catch, and (unless a file price item has IdEP -1) x1 stays -1,
                        // the tariff read fails, and nothing is loaded for them.
                        confr_Frm = ConfrontaFormule(tbl_Frm_da_Fam[c].NomeFrm, tbl_Frm_da_Fam[c].Commento, tbl_Frm_da_Fam[c].Descrizione, tbl_Frm_da_Fam[c].PartiUguali, tbl_Frm_da_Fam[c].Lunghezza, tbl_Frm_da_Fam[c].Condizioni, tbl_Frm_da_Fam[c].Larghezza, tbl_Frm_da_Fam[c].HPeso, tbl_Frm_da_Fam[c].FlagNeg, tbl_Frm_da_Fam[c].Multiriga, tbl_Frm_da_Fam[c].TipoEntita, tbl_Frm_da_Fam[c].Fase, tbl_Frm_da_Fam[c].Intestazione, tbl_Frm_da_Fam[c].Detrazione_Strato);
                        if (confr_Frm > -1) {
                            tbl_Frm_da_Fam[c].IdFrm = -1;
                            tbl_Frm_da_Fam[c].IdEP = -1;
                            tbl_Frm_da_Fam[c].NomeFrm = "";
                            tbl_Frm_da_Fam[c].TipoEntita = "";
                        }
                    }
                }

                // ------>>>>    CMPT (con EP e Formule SENZA DATABASE DI MISURAZIONI CHIAMATE KUPE !!!)   <<<<------
                if (Riga.IndexOf("<TblCmpt>", 0) > 0) {
                    while ((Riga = objReader.ReadLine()) != null && Riga != "</TblCmpt>") {
                        // Entity rows use the same index scheme, with z as the highest index; the
                        // loop below walks rows 1 to z.
                        c = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("i", Riga));

                        if (c < 0 || c >= tbl_Cmpt_Da_Fam.Length) {
                            continue;
                        }

                        if (z < c) {
                            z = c;
                        }
                        tbl_Cmpt_Da_Fam[c].IdFrm = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdFrm", Riga));
                        tbl_Cmpt_Da_Fam[c].IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEnt", Riga);
                        tbl_Cmpt_Da_Fam[c].TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("TipoEnt", Riga);
                        tbl_Cmpt_Da_Fam[c].NumProgMis = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("NumProgMis", Riga));
                    }
                }
            }

            objReader.Close();
            objReader.Dispose();
            objReader = null;

            // Iniziare qui il ciclo di scrittura nel database dalla tabella tbl_Cmpt_Da_Fam
            long va;
            long m1, e1, e2, x1;

            // Slot 0 is never visited by this loop, nor by the formula and price item searches,
            // which also start at 1.
            c = 1;
            for (c = 1; c <= z; c++) {
                // Controllo ALLA SPERANZA (coeff. oggetti, max cmpt, max EP ecc.)...
                if (KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt < 99999 && KernelDichiarazioni.Dichiarazioni_Globali.MaxEP < 9999 && KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm < 9999) {

                    // 4 Febbraio 2017, Add importazioni dalla toolbox Param...
                    try {
                        // A slot the file never filled makes Trim throw, and the catch sets xx to
                        // empty so the row does not match a non-empty id.
                        xx = tbl_Cmpt_Da_Fam[c].IdEnt.Trim();   // 4 Febbraio 2017, LO USO ANCHE PER VERIFICARE SE CI SONO ENTITA' CON GUID SUL FILE rrf from project...
                        APP = tbl_Cmpt_Da_Fam[c].TipoEnt.Trim();
                    } catch {
                        xx = "";
                    }

                    // Only rows whose entity id equals id_Ent_In_Input and that rrd.IsNumeric does
                    // not accept as numeric go further.
                    if (xx == id_Ent_In_Input && !rrd.IsNumeric(tbl_Cmpt_Da_Fam[c].IdEnt.Trim())) {
                        // 12 Dicembre 2014, INIZIO ACQUISIZIONE/AGGIUNTA NUOVE EP/FORMULE...
                        long id_Da_Cercare;
                        id_Da_Cercare = tbl_Cmpt_Da_Fam[c].IdFrm;
                        e1 = -1;
                        // The first match wins. If two formulas share an IdFrm, the one with the
                        // lower index is used.
                        for (m1 = 1; m1 <= y; m1++) { // Individuazione della formula desiderata e quindi dell'EP!!!
                            if (tbl_Frm_da_Fam[m1].IdFrm == id_Da_Cercare) {
                                e1 = m1;
                                break;
                            }
                        }

                        // ATTENZIONE - ATTENZIONE - ATTENZIONE - ATTENZIONE - ATTENZIONE IN REALTà CI POSSONO ESSERE PIù FORMULE CHIAMATE: IDENTICHE, STESO EP
                        //    ESSENDO IN PIù CASI D'USO B IMPOSSIBILE PER UNO SPECIFICO ENTITY IDENTIFICARE CON PRECISIONE A QUALE IDENTICA FORMULA IN DIVERSI EP B DIVERSI
                        //    S DIVERSI, SUL DESTINATARIO RRF SI USA UN NUOVA TECNICA BASATA SULLA CONSERVAZIONE DELL'ORDINE DELLE MISURAZIONI...
                        //    MOLTO SEMPLICE MA PENSO EFFICACE; DI SEGUITO MANTENGO ATTIVA LA VECCHIA MODALITà PERCHé NON è FACILE LA IMPLEMENTAZIONE V2.0 XCHé TISCA
                        //    VA INTRODOTTO UN '2' PER I DOPPIONI OVVERO DIVERSO ENTITY-DIVERSA MISURAZIONE...
                        try {
                            // If no formula matched, e1 is -1 and indexing with it throws, so va
                            // becomes -1.
                            va = tbl_Frm_da_Fam[e1].IdEP;
                        } catch {
                            va = -1;
                        }

                        // Alla speranza...
                        x1 = -1;
                        // Finds the file's price item for the formula's IdEP, again keeping the
                        // first match. x1 stays -1 when none matches.
                        for (e2 = 1; e2 <= x; e2++) {
                            if (tbl_EP_Da_Fam[e2].IdEP == va) {
                                x1 = e2;
                                break;
                            }
                        }

                        try {
                            // With x1 at -1 the indexing throws, Riga becomes empty and the test
                            // below skips the row.
                            Riga = tbl_EP_Da_Fam[x1].Tariffa;
                        } catch {
                            Riga = "";
                        }

                        if (Riga != "") {
                            long trovato;
                            // TrovaEPTariffa is called with the tariff code. On -1 the price item
                            // is added; any other value is used as the price item id that the new
                            // formula is attached to.
                            trovato = KernelDichiarazioni.Dichiarazioni_Globali.TrovaEPTariffa(Riga);

                            if (trovato == -1) {  // L'EP non è presente nel database; Lo aggiungo...

                                // Carica l'EP...
                                Riga = "<Tariffa>" + tbl_EP_Da_Fam[x1].Tariffa + "</Tariffa><DesRidotta>" + tbl_EP_Da_Fam[x1].DesSintetica + "</DesRidotta><DesBreve>" + tbl_EP_Da_Fam[x1].DesBreve + "</DesBreve><DesEstesa>" + tbl_EP_Da_Fam[x1].DesEstesa + "</DesEstesa><UnMisura>" + tbl_EP_Da_Fam[x1].UnMisura + "</UnMisura><Prezzo1>" + tbl_EP_Da_Fam[x1].Prezzo1 + "</Prezzo1>";
                                trovato = KernelDichiarazioni.Dichiarazioni_Globali.CaricaEpDrop(Riga, this, "");
                            } else {
                                for (x1 = 1; x1 <= KernelDichiarazioni.Dichiarazioni_Globali.MaxEP; x1++) {
                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblEP[x1].IdEP == trovato) {
                                        break;
                                    }
                                }
                            }

                            // Carica la Formula...
                            Riga = tbl_Frm_da_Fam[e1].NomeFrm;
                            // Removes the localized duplicate marker and everything after it,
                            // leaving the base name of the formula.
                            if (Riga.Contains(Kernel_Lingua.cl.Str(1784))) {  // " (DUPLICATO"
                                Riga = Riga.Substring(0, Riga.IndexOf(Kernel_Lingua.cl.Str(1784))).Trim();  // " (DUPLICATO"
                            }

                            int JJ = 0;
                            long e3 = 0;
                            var Nome_Cercato = "";
                            // Counts global formulas whose trimmed name contains the base name as
                            // a substring, scanning 0 to MaxFrm inclusive and skipping null or
                            // empty names. Example: existing names "Wall" and "Wall" + marker +
                            // "1)" give JJ = 2, so the import is named "Wall" + marker + "2)". A
                            // name such as "Wall2" would also be counted.
                            for (e3 = 0; e3 <= KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; e3++) {
                                if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[e3].NomeFrm != null) {
                                    Nome_Cercato = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[e3].NomeFrm.Trim();

                                    if (Nome_Cercato != "")  // 16 Febbraio 2022, Esclude le formule 'STR_TRAVE=-'
                                    {
                                        if (Nome_Cercato.Contains(Riga)) {  // L'EP dovrebbe creare (Duplicate#)...
                                            JJ += 1;
                                        }
                                    }
                                }
                            }

                            if (JJ > 0) {
                                Riga += Kernel_Lingua.cl.Str(1784) + JJ.ToString() + ")";
                            }

                            // CaricaFormula receives -1 as its first argument and the price item
                            // id held in trovato. A result above -1 is taken as the new formula
                            // id, and AssociaEntFrm links it to this entity together with the
                            // form's Tipo, the translated entity type and
                            // Numero_Progressivo_Configurato.
                            confr_Frm = rrd.CaricaFormula(-1, trovato, Riga, tbl_Frm_da_Fam[e1].Commento, tbl_Frm_da_Fam[e1].Descrizione, tbl_Frm_da_Fam[e1].PartiUguali, tbl_Frm_da_Fam[e1].Lunghezza, tbl_Frm_da_Fam[e1].Condizioni, tbl_Frm_da_Fam[e1].Larghezza, tbl_Frm_da_Fam[e1].HPeso, tbl_Frm_da_Fam[e1].FlagNeg, tbl_Frm_da_Fam[e1].Multiriga, tbl_Frm_da_Fam[e1].TipoEntita, tbl_Frm_da_Fam[e1].Fase, tbl_Frm_da_Fam[e1].Intestazione, tbl_Frm_da_Fam[e1].Detrazione_Strato);
                            if (confr_Frm > -1) {
                                rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Trim(), confr_Frm, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato);
                            }
                        }
                        // 12 Dicembre 2014, FINE ACQUISIZIONE/AGGIUNTA NUOVE EP/FORMULE...
                    }
                } else {
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(1798) + " " + c.ToString() + " " + Kernel_Lingua.cl.Str(1799), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);  // Non è stato possibile effettuare l'importazione dell'oggetto BIM con identificativo: xxx; Il database ha terminato lo spazio disponibile per la scrittura in tabella...
                    break;
                }
            }

            // ***************************************************************
            // * 17 Agosto 2017 - Incapsulamento codice per materiali Revit  *
            // ***************************************************************
            if (ep_Famiglie) {
                // Gets the highest formula index, the formula table, the price item table, the
                // highest entity row index and the entity row table, so it can walk the same
                // parsed data.
                GestioneMaterialiRevitFamiglia(y, tbl_Frm_da_Fam, tbl_EP_Da_Fam, z, tbl_Cmpt_Da_Fam);
            }

            // Writes the database, lets pending window messages run, and reads the database back.
            // The formula grid is then refilled from the reloaded data, and its last row is
            // selected.
            KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("D");  // Rif Main_Entrypoint...
            System.Windows.Forms.Application.DoEvents();
            KernelDichiarazioni.RRD_Revit.LeggiDatabase_Revit("O");  // Rif Main_Entrypoint...
            CaricaGrigliaFormule();
            SelezRiga(GridFormule.Rows.Count - 1);
        }

    }

}
