/*
 * Imports measurement formulas and their price-list entries from another database file, chosen by
 * the user, into the project open in the measurement form. The main routine reads the file twice.
 * The first pass rejects files whose <Build> value is below a fixed minimum. The second pass loads
 * the <TblEP>, <TblFrm> and <TblCmpt> sections into temporary arrays, placing each row at the slot
 * given by its "i" value. Each link row is then resolved to its formula and price entry, which are
 * reused or added in the global tables through Dichiarazioni_Globali and rrd, and can be relinked
 * to families. Formulas whose name starts with Kernel_Lingua.cl.Confronto_Ep_Strati are treated as
 * material formulas and matched against the document's Revit Material elements. ConfrontaFormule
 * is the shared equality test against the global formula table.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BIM;
using KernelDichiarazioni;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Windows.Forms;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entry point of the import. Takes no arguments but reads the form's Tipo field, the
        /// ApriFile dialog and the global tables. It ends by writing the database, reading it back
        /// and refreshing the formula grid, even when nothing was added.
        /// </summary>
        private void mnImportaMisurazioniFamiglie()
        {
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            string fileDatabase = "";
            // Works out the path of the current project's own database. When
            // Workset_LeggiValori("G") returns true the workset file name is used; otherwise the
            // path comes from the Revit file. The value serves only to refuse importing the
            // project into itself.
            if (Dichiarazioni_Globali.Workset_LeggiValori("G"))
            {
                fileDatabase = Dichiarazioni_Globali.Workset_NomeFileRrf;
            }
            else
            {
                string fileProgetto = RRD.Revit.FilePath + RRD.Revit.FileName + ".rvt";
                // ToLower runs before Replace, so an upper-case ".RVT" is replaced as well. For
                // example, folder "Prj\" with file name "Casa" gives "prj\casa.dei".
                fileDatabase = fileProgetto.ToLower().Replace(".rvt", ".dei");
            }

            // Each row is stored at the slot named by its own "i" field, not in read order. The
            // file's indices must therefore stay below these sizes, and slots with no row keep
            // default values (null strings, zero ids).
            RecEP[] tmpEP = new RecEP[10000L];
            RecFormula[] tmpFrm = new RecFormula[10000L];
            RecCmpt[] tmpCmpt = new RecCmpt[100000L];
            string fileSelezionato = "";
            string riga = "";
            long maxEP = 0L;
            long maxFrm = 0L;
            long maxCmpt = 0L;
            int build = 0;
            bool obsoleto = false;
            bool presentiMateriali = false;
            string confronto_Variab = "";
            string tipoEnt = "";
            StreamReader streamReader = null;
            bool associaMisurazioni = false;
            bool importato = false;
            // Clearing FileName before ShowDialog means a cancelled dialog leaves it empty, so the
            // length check below ends the method quietly.
            ApriFile.FileName = "";
            ApriFile.Title = Kernel_Lingua.cl.Str(1794);
            ApriFile.Filter = Kernel_Lingua.cl.Str(1795);
            ApriFile.ShowDialog();
            fileSelezionato = ApriFile.FileName;
            if (fileSelezionato.Length < 1)
            {
                return;
            }

            if (!File.Exists(fileSelezionato))
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1796), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The comparison ignores case on both sides, matching the lower-cased project path
            // built above.
            if (fileDatabase.ToLower() == fileSelezionato.ToLower())
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1797), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The first pass only looks for the <Build> line. Substring(7, 8) reads the eight
            // characters right after the seven-character "<Build>" tag, so the tag must start the
            // line. A file with no <Build> line leaves obsoleto false and is accepted.
            streamReader = File.OpenText(fileSelezionato);
            while ((riga = streamReader.ReadLine()) != null)
            {
                if (riga != null && riga.Contains("<Build>"))
                {
                    build = Convert.ToInt32(riga.Substring(7, 8));
                    // The scan stops at the first <Build> line. A value at or above the threshold
                    // lets the import go on; a lower value marks the file as outdated.
                    if (build >= 20230119)
                    {
                        break;
                    }

                    obsoleto = true;
                    break;
                }
            }

            // The reader is closed here so the second pass can reopen the file and read it again
            // from its first line.
            streamReader.Close();
            streamReader.Dispose();
            streamReader = null;
            // For an outdated file, a fixed Italian message shows the running version, the file
            // path and the file's build number. The method then returns before anything is read
            // into the tables.
            if (obsoleto)
            {
                MessageBox.Show(this, "Attenzione!!\n\nAttualmente si sta utilizzando ElvoLor rel. " + IO_BIM.VerProdotto + " (Build: 20240506)\n\nLa struttura e la formattazione del file del database che si intende importate è obsoleta:\n\n" + fileSelezionato + "\n\ned è risalente a una versione precedente (Build : " + Conversions.ToString(build) + ") e non è utilizzabile in questo istante.\n\nVogliate gentilmente aprire il progetto a cui esso fa riferimento così facendo il file " + fileSelezionato + " sarà aggiornato e in futuro potrà essere utilizzato e potrà essere importato in altri progetti.\n\nIn questo istante non è possibile proseguire nel rilevamento delle misurazioni presenti nel file rrf selezionato.\n\nPer ulteriori informazioni ed assistenza potrete contattare ElvoLor " + IO_BIM.Rif_Tel + " oppure scrivere a " + IO_BIM.Indirizzo_E_Mail, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            streamReader = File.OpenText(fileSelezionato);
            while ((riga = streamReader.ReadLine()) != null)
            {
                // The two leading spaces make IndexOf return a value above 0 even when a start tag
                // opens the line. Without them, the "> 0" tests below would miss a tag at position
                // 0.
                riga = "  " + riga;
                if (riga.IndexOf("<TblEP>", 0) > 0)
                {
                    // Section rows are read until a line exactly equal to "</TblEP>". The closing
                    // tag is compared without the padding or trimming, so it must stand alone on
                    // its line. Each row carries all its fields as inline tags extracted with
                    // TrovaInXml.
                    while ((riga = streamReader.ReadLine()) != null && riga != "</TblEP>")
                    {
                        // maxEP keeps the highest slot seen, so later searches scan slots 1 to
                        // maxEP, including any empty slots in between.
                        long indice = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("i", riga));
                        if (maxEP < indice)
                        {
                            maxEP = indice;
                        }

                        // The file's DesRidotta field is kept in DesSintetica and is written back
                        // under the DesRidotta tag when a price entry is rebuilt later.
                        tmpEP[indice].IdEP = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("IdEP", riga));
                        tmpEP[indice].Tariffa = Dichiarazioni_Globali.TrovaInXml("Tariffa", riga);
                        tmpEP[indice].DesSintetica = Dichiarazioni_Globali.TrovaInXml("DesRidotta", riga);
                        tmpEP[indice].DesBreve = Dichiarazioni_Globali.TrovaInXml("DesBreve", riga);
                        tmpEP[indice].DesEstesa = Dichiarazioni_Globali.TrovaInXml("DesEstesa", riga);
                        tmpEP[indice].UnMisura = Dichiarazioni_Globali.TrovaInXml("UnMisura", riga);
                        tmpEP[indice].Prezzo1 = Dichiarazioni_Globali.TrovaInXml("Prezzo1", riga);
                        tmpEP[indice].TipoFormato = Dichiarazioni_Globali.TrovaInXml("TipoFormato", riga);
                        tmpEP[indice].Versione = Dichiarazioni_Globali.TrovaInXml("Versione", riga);
                        tmpEP[indice].FileNameDocumento = Dichiarazioni_Globali.TrovaInXml("FileNameDocumento", riga);
                    }
                }

                // After the price-list loop, riga holds "</TblEP>", so this test fails in the same
                // outer iteration. The formula section is picked up when its own start line is
                // read.
                if (riga.IndexOf("<TblFrm>", 0) > 0)
                {
                    while ((riga = streamReader.ReadLine()) != null && riga != "</TblFrm>")
                    {
                        // Same slot rule as the price-list section. maxFrm bounds the formula
                        // searches done later.
                        long indice = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("i", riga));
                        if (maxFrm < indice)
                        {
                            maxFrm = indice;
                        }

                        tmpFrm[indice].IdFrm = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("IdFrm", riga));
                        tmpFrm[indice].IdEP = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("IdEP", riga));
                        tmpFrm[indice].NomeFrm = Dichiarazioni_Globali.TrovaInXml("NomeFrm", riga);
                        tmpFrm[indice].Commento = Dichiarazioni_Globali.TrovaInXml("Commento", riga);
                        tmpFrm[indice].Descrizione = Dichiarazioni_Globali.TrovaInXml("Descrizione", riga);
                        tmpFrm[indice].Intestazione = Dichiarazioni_Globali.TrovaInXml("Intestazione", riga);
                        tmpFrm[indice].PartiUguali = Dichiarazioni_Globali.TrovaInXml("PartiUguali", riga);
                        tmpFrm[indice].Lunghezza = Dichiarazioni_Globali.TrovaInXml("Lunghezza", riga);
                        tmpFrm[indice].Condizioni = Dichiarazioni_Globali.TrovaInXml("Condizioni", riga);
                        tmpFrm[indice].Larghezza = Dichiarazioni_Globali.TrovaInXml("Larghezza", riga);
                        tmpFrm[indice].HPeso = Dichiarazioni_Globali.TrovaInXml("HPeso", riga);
                        // Convert.ToBoolean accepts only "True" or "False", in any case. Any other
                        // text makes the flag fall back to false instead of stopping the import;
                        // the same holds for the next two flags.
                        try
                        {
                            tmpFrm[indice].FlagNeg = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("FlagNeg", riga));
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            tmpFrm[indice].FlagNeg = false;
                            ProjectData.ClearProjectError();
                        }
                        try
                        {
                            tmpFrm[indice].Multiriga = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("Multiriga", riga));
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            tmpFrm[indice].Multiriga = false;
                            ProjectData.ClearProjectError();
                        }
                        tmpFrm[indice].TipoEntita = Dichiarazioni_Globali.TrovaInXml("TipoEntita", riga);
                        tmpFrm[indice].Fase = Dichiarazioni_Globali.TrovaInXml("Fase", riga);
                        // A phase of "0" is replaced by the four-part "$"-separated value before
                        // the formula is compared with the project's formulas.
                        if (tmpFrm[indice].Fase == "0")
                        {
                            tmpFrm[indice].Fase = "C$Nessuna$Nessuna$Nessuna";
                        }
                        try
                        {
                            tmpFrm[indice].Detrazione_Strato = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("Detrazione_Strato", riga));
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            tmpFrm[indice].Detrazione_Strato = false;
                            ProjectData.ClearProjectError();
                        }
                        // Flags the file as containing material formulas. The trimmed name must be
                        // longer than the Confronto_Ep_Strati prefix and start with it, ignoring
                        // case.
                        if (!presentiMateriali && tmpFrm[indice].NomeFrm.Trim().Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && Operators.CompareString(tmpFrm[indice].NomeFrm.Trim().Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper(), Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper(), false) == 0)
                        {
                            presentiMateriali = true;
                        }
                        // A formula already present with identical fields in the global table is
                        // blanked: IdFrm and IdEP become -1, and the name and entity type become
                        // empty. Link rows pointing to it then find no formula slot, and the catch
                        // blocks below turn that into an empty tariff, so those rows are skipped.
                        // The material pass also skips it, because of its empty name.
                        long idFrmTrovata = ConfrontaFormule(tmpFrm[indice].NomeFrm, tmpFrm[indice].Commento, tmpFrm[indice].Descrizione, tmpFrm[indice].PartiUguali, tmpFrm[indice].Lunghezza, tmpFrm[indice].Condizioni, tmpFrm[indice].Larghezza, tmpFrm[indice].HPeso, tmpFrm[indice].FlagNeg, tmpFrm[indice].Multiriga, tmpFrm[indice].TipoEntita, tmpFrm[indice].Fase, tmpFrm[indice].Intestazione, tmpFrm[indice].Detrazione_Strato);
                        if (idFrmTrovata > -1)
                        {
                            tmpFrm[indice].IdFrm = -1L;
                            tmpFrm[indice].IdEP = -1L;
                            tmpFrm[indice].NomeFrm = "";
                            tmpFrm[indice].TipoEntita = "";
                        }
                    }
                }

                // Link rows tie a formula id in the file to an entity id and an entity type.
                if (riga.IndexOf("<TblCmpt>", 0) > 0)
                {
                    while ((riga = streamReader.ReadLine()) != null && riga != "</TblCmpt>")
                    {
                        long indice = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("i", riga));
                        if (maxCmpt < indice)
                        {
                            maxCmpt = indice;
                        }

                        tmpCmpt[indice].IdFrm = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("IdFrm", riga));
                        tmpCmpt[indice].IdEnt = Dichiarazioni_Globali.TrovaInXml("IdEnt", riga);
                        tmpCmpt[indice].TipoEnt = Dichiarazioni_Globali.TrovaInXml("TipoEnt", riga);
                        tmpCmpt[indice].NumProgMis = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("NumProgMis", riga));
                    }
                }
            }

            streamReader.Close();
            streamReader.Dispose();
            streamReader = null;
            // The question about recreating formula-family links is asked only when Tipo is "F".
            // With any other Tipo, or the answer No, associaMisurazioni stays false: formulas are
            // loaded but no entity links are created.
            if (Conversions.ToString(Tipo) == "F" && MessageBox.Show("Desiderate ricreare i collegamenti 'Formula-Famiglia' (anche per eventuali 'Materiali') presenti nel file dei selezionato?\n\nScegliendo 'Si' tutte le 'Famiglie' presenti in questo progetto e nel file dei selezionato saranno automaticamente ricollegate alle formule a cui fanno riferimento!\n\nScegliendo 'No' tutte le formule saranno caricate nell'archivio ma non saranno collegate alle relative famiglie e saranno visualizzabili nell'elenco solo disattivando i 'filtri' e saranno eventualmente condivisibili o duplicabili selezionando ed editando singolarmente ciascuna famiglia.\n\nEventuali misurazioni per 'Famiglie' e per 'Materiale' (anche Globali) già presenti nel progetto attivo NON saranno sovrascritte, tutte le misurazioni per 'Istanza' NON saranno importate!", Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                associaMisurazioni = true;
            }

            // Link rows are walked from slot 1 to maxCmpt. Each row is the path by which a formula
            // and its price entry enter the project.
            for (long indiceCmpt = 1L; indiceCmpt <= maxCmpt; indiceCmpt = checked(indiceCmpt + 1))
            {
                // Each iteration first checks that the global tables still have room. When a limit
                // is reached, an error naming the current row index is shown and the loop stops.
                // Materials, the database write and the grid refresh still run afterwards.
                if (Dichiarazioni_Globali.MaxCmpt < 99999L && Dichiarazioni_Globali.MaxEP < 9999L && Dichiarazioni_Globali.MaxFrm < 9999L)
                {
                    checked
                    {
                        try
                        {
                            // An unfilled slot has null strings, so Trim throws. The catch turns
                            // that into empty strings, and the row is then skipped.
                            confronto_Variab = tmpCmpt[indiceCmpt].IdEnt.Trim();
                            tipoEnt = tmpCmpt[indiceCmpt].TipoEnt.Trim();
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            confronto_Variab = "";
                            tipoEnt = "";
                            ProjectData.ClearProjectError();
                        }
                        // A row is processed only when both the entity id and the type are present
                        // and the id is not numeric.
                        if (confronto_Variab != "" && tipoEnt != "" && !rrd.IsNumeric(tmpCmpt[indiceCmpt].IdEnt.Trim()))
                        {
                            // Linear search for the formula slot whose IdFrm matches the row.
                            // indiceFrm stays -1 when none matches, as happens for formulas
                            // blanked during loading.
                            long idFrm = tmpCmpt[indiceCmpt].IdFrm;
                            long indiceFrm = -1L;
                            long j = 1L;
                            while (j <= maxFrm)
                            {
                                if (tmpFrm[j].IdFrm == idFrm)
                                {
                                    indiceFrm = j;
                                    break;
                                }
                                j = unchecked(j + 1);
                            }

                            long idEP;
                            // With indiceFrm at -1 the array access throws, and the catch maps
                            // that to idEP -1.
                            try
                            {
                                idEP = tmpFrm[indiceFrm].IdEP;
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                idEP = -1L;
                                ProjectData.ClearProjectError();
                            }
                            // Same search for the price entry. When it fails, indiceEP stays -1,
                            // the access below throws, and tariffa becomes empty, so the row is
                            // skipped.
                            long indiceEP = -1L;
                            long k = 1L;
                            while (k <= maxEP)
                            {
                                if (tmpEP[k].IdEP == idEP)
                                {
                                    indiceEP = k;
                                    break;
                                }
                                k = unchecked(k + 1);
                            }

                            string tariffa;
                            try
                            {
                                tariffa = tmpEP[indiceEP].Tariffa;
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                tariffa = "";
                                ProjectData.ClearProjectError();
                            }
                            if (Operators.CompareString(tariffa, "", false) != 0)
                            {
                                // The project's price list is searched by tariff code. When the
                                // code is absent, the file's fields are wrapped as inline tags and
                                // added through CaricaEpDrop, which returns the new id. For
                                // example, Tariffa "A.01" and UnMisura "m2" give
                                // "<Tariffa>A.01</Tariffa>…<UnMisura>m2</UnMisura>…".
                                long idEPProgetto = Dichiarazioni_Globali.TrovaEPTariffa(tariffa);
                                if (idEPProgetto == -1)
                                {
                                    tariffa = "<Tariffa>" + tmpEP[indiceEP].Tariffa + "</Tariffa>" + "<DesRidotta>" + tmpEP[indiceEP].DesSintetica + "</DesRidotta>" + "<DesBreve>" + tmpEP[indiceEP].DesBreve + "</DesBreve>" + "<DesEstesa>" + tmpEP[indiceEP].DesEstesa + "</DesEstesa>" + "<UnMisura>" + tmpEP[indiceEP].UnMisura + "</UnMisura>" + "<Prezzo1>" + tmpEP[indiceEP].Prezzo1 + "</Prezzo1>";
                                    idEPProgetto = Dichiarazioni_Globali.CaricaEpDrop(tariffa, this, "");
                                }
                                else
                                {
                                    long n = 1L;
                                    while (n <= Dichiarazioni_Globali.MaxEP)
                                    {
                                        if (Dichiarazioni_Globali.TblEP[n].IdEP == idEPProgetto)
                                        {
                                            break;
                                        }
                                        n = unchecked(n + 1);
                                    }
                                }

                                // Material formulas, whose name carries the Confronto_Ep_Strati
                                // prefix, are not loaded in this loop. They only set
                                // presentiMateriali and are handled by GestioneMaterialiRevit
                                // after the loop.
                                string nomeFrm = tmpFrm[indiceFrm].NomeFrm;
                                bool isStrato = false;
                                if (nomeFrm.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && Operators.CompareString(nomeFrm.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper(), Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper(), false) == 0)
                                {
                                    presentiMateriali = (isStrato = true);
                                }
                                if (!isStrato)
                                {
                                    // The project table is checked again because an earlier link
                                    // row may already have added the same formula. On -1,
                                    // CaricaFormula is called with id -1 and returns the id of the
                                    // new formula.
                                    long idFrmTrovata = ConfrontaFormule(tmpFrm[indiceFrm].NomeFrm, tmpFrm[indiceFrm].Commento, tmpFrm[indiceFrm].Descrizione, tmpFrm[indiceFrm].PartiUguali, tmpFrm[indiceFrm].Lunghezza, tmpFrm[indiceFrm].Condizioni, tmpFrm[indiceFrm].Larghezza, tmpFrm[indiceFrm].HPeso, tmpFrm[indiceFrm].FlagNeg, tmpFrm[indiceFrm].Multiriga, tmpFrm[indiceFrm].TipoEntita, tmpFrm[indiceFrm].Fase, tmpFrm[indiceFrm].Intestazione, tmpFrm[indiceFrm].Detrazione_Strato);
                                    if (idFrmTrovata == -1)
                                    {
                                        idFrmTrovata = rrd.CaricaFormula(-1L, idEPProgetto, nomeFrm, tmpFrm[indiceFrm].Commento, tmpFrm[indiceFrm].Descrizione, tmpFrm[indiceFrm].PartiUguali, tmpFrm[indiceFrm].Lunghezza, tmpFrm[indiceFrm].Condizioni, tmpFrm[indiceFrm].Larghezza, tmpFrm[indiceFrm].HPeso, tmpFrm[indiceFrm].FlagNeg, tmpFrm[indiceFrm].Multiriga, tmpFrm[indiceFrm].TipoEntita, tmpFrm[indiceFrm].Fase, tmpFrm[indiceFrm].Intestazione, tmpFrm[indiceFrm].Detrazione_Strato);
                                        // A new formula is linked only when it received a valid
                                        // id, Tipo is "F" and the user chose to relink. The entity
                                        // type is passed through RRD_Revit.Traduci first.
                                        if (idFrmTrovata > -1L && Operators.CompareString(Conversions.ToString(Tipo), "F", false) == 0 && associaMisurazioni)
                                        {
                                            rrd.AssociaEntFrm("F", confronto_Variab, idFrmTrovata, RRD_Revit.Traduci(tipoEnt, false), 0);
                                        }
                                        // importato is set whether the formula was new or already
                                        // present. It selects the closing message.
                                        importato = true;
                                    }
                                    else
                                    {
                                        // An existing match is passed to CaricaFormula with its
                                        // found id instead of -1, together with the project's
                                        // price-entry id.
                                        rrd.CaricaFormula(idFrmTrovata, idEPProgetto, nomeFrm, tmpFrm[indiceFrm].Commento, tmpFrm[indiceFrm].Descrizione, tmpFrm[indiceFrm].PartiUguali, tmpFrm[indiceFrm].Lunghezza, tmpFrm[indiceFrm].Condizioni, tmpFrm[indiceFrm].Larghezza, tmpFrm[indiceFrm].HPeso, tmpFrm[indiceFrm].FlagNeg, tmpFrm[indiceFrm].Multiriga, tmpFrm[indiceFrm].TipoEntita, tmpFrm[indiceFrm].Fase, tmpFrm[indiceFrm].Intestazione, tmpFrm[indiceFrm].Detrazione_Strato);
                                        if (Operators.CompareString(Conversions.ToString(Tipo), "F", false) == 0 && associaMisurazioni)
                                        {
                                            rrd.AssociaEntFrm("F", confronto_Variab, idFrmTrovata, RRD_Revit.Traduci(tipoEnt, false), 0);
                                        }
                                        importato = true;
                                    }
                                }
                            }
                        }
                    }
                    continue;
                }

                MessageBox.Show(this, Kernel_Lingua.cl.Str(1798) + " " + Conversions.ToString(indiceCmpt) + " " + Kernel_Lingua.cl.Str(1799), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                break;
            }

            // Material formulas are processed only after all link rows. They receive the temporary
            // tables and the user's relinking choice.
            if (presentiMateriali)
            {
                GestioneMaterialiRevit(maxFrm, tmpFrm, tmpEP, associaMisurazioni, maxCmpt, tmpCmpt);
            }

            // The global tables are written with mode "A", pending UI messages are processed, and
            // the database is read back with mode "O". The formula grid is then rebuilt with its
            // last row selected.
            Dichiarazioni_Globali.ScriviDatabase("A");
            Application.DoEvents();
            RRD_Revit.LeggiDatabase_Revit("O");
            CaricaGrigliaFormule();
            SelezRiga(GridFormule.Rows.Count - 1);
            // When something was imported but not linked, an extra text is added to the success
            // message. A separate message is shown when no formula went through CaricaFormula.
            if (importato)
            {
                if (!associaMisurazioni)
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1800) + "\n\n" + Kernel_Lingua.cl.Str(2085), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(1800), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, Kernel_Lingua.cl.Str(1801), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the variable context menu and, with the user's consent, imports the file formulas
        /// whose name contains each distinct menu item text. An item's formulas are skipped when a
        /// project formula with the same name already uses the same tariff. New formulas get fresh
        /// price entries. When Tipo is "F", each is relinked to the entities that the file's link
        /// rows attached to the original formula id.
        /// </summary>
        private void GestioneMaterialiRevitFamiglia(long TMFrm, RecFormula[] TmpFrm, RecEP[] TmpEP, long TMCmpt, RecCmpt[] TmpCmpt)
        {
            ContextMenuStrip contextMenuStrip = Frm_Mis_MenuVarStrip_Popup(MenuVarStrip, TipoMenu, Tipo, Intestazione_Menu, Tipo_Variabile, TipoEnt, true);
            string confronto_Variab = "";
            string tipoEnt = "";
            int numVoci = contextMenuStrip.Items.Count;
            string voce = "";
            string vociElaborate = "";
            int indiceVoce = 0;
            // The question is shown only when the menu has at least one item.
            if (numVoci > 0 && MessageBox.Show(this, "Desiderate importare anche eventuali misurazioni riferite ai 'Materiali' (anche Globali) presenti nell'entità selezionata?\n\nNota: Tutte le misurazioni per 'Istanza' NON saranno importate!", Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                while (indiceVoce < numVoci)
                {
                    voce = contextMenuStrip.Items[indiceVoce].Text.Trim();
                    checked
                    {
                        // Items shorter than three characters and separators starting with "---"
                        // are ignored. vociElaborate is a pipe-delimited record of handled texts:
                        // after "Legno" and "Vetro" it reads "|Legno||Vetro|", so a repeated
                        // "Legno" fails the "|Legno|" test. indiceVoce advances outside the test,
                        // so every item is visited.
                        if (voce.Length > 2 && Operators.CompareString(voce.Substring(0, 3), "---", false) != 0 && !vociElaborate.Contains("|" + voce + "|"))
                        {
                            vociElaborate = vociElaborate + "|" + voce + "|";
                            bool daImportare = true;
                            long i = 0L;
                            // The check pass scans slots 0 to TMFrm. A match by name
                            // (TrovaFrmNome) with an equal tariff clears daImportare, and setting
                            // i to TMFrm ends the loop at the next increment.
                            while (i <= TMFrm)
                            {
                                if (TmpFrm[i].NomeFrm != null && TmpFrm[i].NomeFrm.Contains(voce))
                                {
                                    // TmpEP is indexed directly by the formula's IdEP, which
                                    // relies on each price entry in the file sitting at the slot
                                    // equal to its IdEP.
                                    string tariffa = TmpEP[TmpFrm[i].IdEP].Tariffa;
                                    string nomeFrm = TmpFrm[i].NomeFrm;
                                    long idFrmProgetto = rrd.TrovaFrmNome(nomeFrm);
                                    if (idFrmProgetto > -1L)
                                    {
                                        long idEP = Dichiarazioni_Globali.TblFrm[idFrmProgetto].IdEP;
                                        if (Operators.CompareString(tariffa, Dichiarazioni_Globali.TblEP[idEP].Tariffa, false) == 0)
                                        {
                                            daImportare = false;
                                            i = TMFrm;
                                        }
                                    }
                                }
                                i = unchecked(i + 1);
                            }

                            // The import pass adds a new price entry and a new formula (id -1) for
                            // every formula containing the item text. It does not reuse existing
                            // ones.
                            if (daImportare)
                            {
                                i = 0L;
                                while (i <= TMFrm)
                                {
                                    if (TmpFrm[i].NomeFrm != null && TmpFrm[i].NomeFrm.Contains(voce))
                                    {
                                        long idEPTmp = TmpFrm[i].IdEP;
                                        long idEPNuovo = Dichiarazioni_Globali.CaricaEpDrop("<Tariffa>" + TmpEP[idEPTmp].Tariffa + "</Tariffa>" + "<DesRidotta>" + TmpEP[idEPTmp].DesSintetica + "</DesRidotta>" + "<DesBreve>" + TmpEP[idEPTmp].DesBreve + "</DesBreve>" + "<DesEstesa>" + TmpEP[idEPTmp].DesEstesa + "</DesEstesa>" + "<UnMisura>" + TmpEP[idEPTmp].UnMisura + "</UnMisura>" + "<Prezzo1>" + TmpEP[idEPTmp].Prezzo1 + "</Prezzo1>", this, "");
                                        long idFrmNuova = rrd.CaricaFormula(-1L, idEPNuovo, TmpFrm[i].NomeFrm, TmpFrm[i].Commento, TmpFrm[i].Descrizione, TmpFrm[i].PartiUguali, TmpFrm[i].Lunghezza, TmpFrm[i].Condizioni, TmpFrm[i].Larghezza, TmpFrm[i].HPeso, TmpFrm[i].FlagNeg, TmpFrm[i].Multiriga, TmpFrm[i].TipoEntita, TmpFrm[i].Fase, TmpFrm[i].Intestazione, TmpFrm[i].Detrazione_Strato);
                                        // Relinking here depends only on Tipo being "F". Every
                                        // file link row carrying the formula's original IdFrm is
                                        // attached to the new formula id.
                                        if (Operators.CompareString(Conversions.ToString(Tipo), "F", false) == 0)
                                        {
                                            int j = 0;
                                            j = 1;
                                            while (j <= TMCmpt)
                                            {
                                                if (TmpCmpt[j].IdFrm == TmpFrm[i].IdFrm)
                                                {
                                                    try
                                                    {
                                                        confronto_Variab = TmpCmpt[j].IdEnt.Trim();
                                                        tipoEnt = TmpCmpt[j].TipoEnt.Trim();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        ProjectData.SetProjectError(ex);
                                                        confronto_Variab = "";
                                                        tipoEnt = "";
                                                        ProjectData.ClearProjectError();
                                                    }
                                                    if (Operators.CompareString(confronto_Variab, "", false) != 0 && Operators.CompareString(tipoEnt, "", false) != 0)
                                                    {
                                                        rrd.AssociaEntFrm("F", confronto_Variab, idFrmNuova, RRD_Revit.Traduci(tipoEnt, false), 0);
                                                    }
                                                }
                                                j = unchecked(j + 1);
                                            }
                                        }
                                    }
                                    i = unchecked(i + 1);
                                }
                            }
                        }

                        indiceVoce++;
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, pairs each Material element of the active Revit document with the
        /// file's material formulas whose cleaned name equals the material name. Each match is
        /// imported with a new price entry and a new formula. Links are recreated only when
        /// AssociaMisurazioni is set, Tipo is "F" and the name lacks "(Global)".
        /// </summary>
        private void GestioneMaterialiRevit(long TMFrm, RecFormula[] TmpFrm, RecEP[] TmpEP, bool AssociaMisurazioni, long TMCmpt, RecCmpt[] TmpCmpt)
        {
            string confronto_Variab;
            string tipoEnt;
            if (MessageBox.Show(this, "Il file dei selezionato include associazioni a uno o più 'Materiali'!\n\nDesiderate importare anche tutte le eventuali misurazioni riferite a tutti i 'Materiali' (anche Globali) presenti nel file selezionato?\n\nTutti i 'Materiali' configurati nel file selezionato e presenti anche in questo progetto saranno automaticamente configurati.\n\nEventuali misurazioni per 'Materiale Famiglia' e 'Materiale Globale' già presenti nel progetto attivo NON saranno sovrascritte e tutte le misurazioni per 'Materiale Istanza' NON saranno importate!.", Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                confronto_Variab = "";
                tipoEnt = "";
                // The collector, restricted by OfClass, yields every Material element in the
                // document open in Revit.
                FilteredElementCollector collector = new FilteredElementCollector(RRD.Revit.Doc);
                collector.OfClass(typeof(Material));
                foreach (Element materiale in collector)
                {
                    for (int i = 0; i <= TMFrm; i = checked(i + 1))
                    {
                        // A formula matches a material when its name is non-null and longer than
                        // the Confronto_Ep_Strati prefix, and starts with that prefix ignoring
                        // case. Its name must also contain the material name exactly,
                        // case-sensitive. Finally, its name cleaned by Pulisci_Formula must equal
                        // the material name ignoring case.
                        if (TmpFrm[i].NomeFrm != null && TmpFrm[i].NomeFrm.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && Operators.CompareString(TmpFrm[i].NomeFrm.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper(), Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper(), false) == 0 && TmpFrm[i].NomeFrm.Contains(materiale.Name) && Operators.CompareString(Dichiarazioni_Globali.Pulisci_Formula(TmpFrm[i].NomeFrm).ToLower(), materiale.Name.ToLower(), false) == 0)
                        {
                            long idEP = TmpFrm[i].IdEP;
                            // Price entry and formula are added as new records (formula id -1),
                            // with no check against the project's existing ones in this method.
                            long idEPNuovo = Dichiarazioni_Globali.CaricaEpDrop("<Tariffa>" + TmpEP[idEP].Tariffa + "</Tariffa>" + "<DesRidotta>" + TmpEP[idEP].DesSintetica + "</DesRidotta>" + "<DesBreve>" + TmpEP[idEP].DesBreve + "</DesBreve>" + "<DesEstesa>" + TmpEP[idEP].DesEstesa + "</DesEstesa>" + "<UnMisura>" + TmpEP[idEP].UnMisura + "</UnMisura>" + "<Prezzo1>" + TmpEP[idEP].Prezzo1 + "</Prezzo1>", this, "");
                            long idFrmNuova = rrd.CaricaFormula(-1L, idEPNuovo, TmpFrm[i].NomeFrm, TmpFrm[i].Commento, TmpFrm[i].Descrizione, TmpFrm[i].PartiUguali, TmpFrm[i].Lunghezza, TmpFrm[i].Condizioni, TmpFrm[i].Larghezza, TmpFrm[i].HPeso, TmpFrm[i].FlagNeg, TmpFrm[i].Multiriga, TmpFrm[i].TipoEntita, TmpFrm[i].Fase, TmpFrm[i].Intestazione, TmpFrm[i].Detrazione_Strato);
                            // Formulas named with "(Global)" are still loaded above but are never
                            // attached to entities.
                            if (AssociaMisurazioni && !TmpFrm[i].NomeFrm.Contains("(Global)"))
                            {
                                checked
                                {
                                    if (Operators.CompareString(Conversions.ToString(Tipo), "F", false) == 0)
                                    {
                                        int j = 0;
                                        j = 1;
                                        // Every link row with the formula's original file IdFrm is
                                        // attached to the new formula id, provided both its entity
                                        // id and type are non-empty.
                                        while (j <= TMCmpt)
                                        {
                                            if (TmpCmpt[j].IdFrm == TmpFrm[i].IdFrm)
                                            {
                                                try
                                                {
                                                    confronto_Variab = TmpCmpt[j].IdEnt.Trim();
                                                    tipoEnt = TmpCmpt[j].TipoEnt.Trim();
                                                }
                                                catch (Exception ex)
                                                {
                                                    ProjectData.SetProjectError(ex);
                                                    confronto_Variab = "";
                                                    tipoEnt = "";
                                                    ProjectData.ClearProjectError();
                                                }
                                                if (Operators.CompareString(confronto_Variab, "", false) != 0 && Operators.CompareString(tipoEnt, "", false) != 0)
                                                {
                                                    rrd.AssociaEntFrm("F", confronto_Variab, idFrmNuova, RRD_Revit.Traduci(tipoEnt, false), 0);
                                                }
                                            }
                                            j++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index in Dichiarazioni_Globali.TblFrm of the first formula that matches the
        /// given one, or -1 when none does. Slots 0 to MaxFrm are scanned. A slot matches when its
        /// name equals NomeFrm or its material name corresponds, and every other field is equal.
        /// Operators.CompareString with false compares binary, case-sensitive, and treats null as
        /// equal to "".
        /// </summary>
        private long ConfrontaFormule(string NomeFrm, string Comm, string Descr, string PU, string Lu, string Co, string La, string HP, bool FN, bool Multi, string TipoEnt, string Fase, string Intestazione, bool FD_Strato)
        {
            long result = -1L;
            for (long i = 0L; i <= Dichiarazioni_Globali.MaxFrm; i = checked(i + 1))
            {
                bool materialeCorrisponde = false;
                if (Dichiarazioni_Globali.TblFrm[i].NomeFrm != null)
                {
                    string nomeFrmTbl = Dichiarazioni_Globali.TblFrm[i].NomeFrm;
                    // For a project material formula, the cleaned name is resolved through
                    // LeggiMaterialeDaRevit. It matches when NomeFrm contains that name wrapped as
                    // "($…$)": a resolved name "Legno" matches any NomeFrm containing "($Legno$)".
                    if (Operators.CompareString(nomeFrmTbl.Trim(), "", false) != 0 && nomeFrmTbl.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && Operators.CompareString(nomeFrmTbl.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper(), Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper(), false) == 0)
                    {
                        nomeFrmTbl = LeggiMaterialeDaRevit(Dichiarazioni_Globali.Pulisci_Formula(nomeFrmTbl).Trim());
                        if (NomeFrm.Contains("($" + nomeFrmTbl + "$)"))
                        {
                            materialeCorrisponde = true;
                        }
                    }
                    if (Operators.CompareString(Dichiarazioni_Globali.TblFrm[i].NomeFrm, NomeFrm, false) == 0 || materialeCorrisponde)
                    {
                        string commento = Dichiarazioni_Globali.TblFrm[i].Commento;
                        string descrizione = Dichiarazioni_Globali.TblFrm[i].Descrizione;
                        string partiUguali = Dichiarazioni_Globali.TblFrm[i].PartiUguali;
                        string lunghezza = Dichiarazioni_Globali.TblFrm[i].Lunghezza;
                        string condizioni = Dichiarazioni_Globali.TblFrm[i].Condizioni;
                        string larghezza = Dichiarazioni_Globali.TblFrm[i].Larghezza;
                        string hPeso = Dichiarazioni_Globali.TblFrm[i].HPeso;
                        bool flagNeg = Dichiarazioni_Globali.TblFrm[i].FlagNeg;
                        bool multiriga = Dichiarazioni_Globali.TblFrm[i].Multiriga;
                        string tipoEntita = Dichiarazioni_Globali.TblFrm[i].TipoEntita;
                        string fase = Dichiarazioni_Globali.TblFrm[i].Fase;
                        string intestazione = Dichiarazioni_Globali.TblFrm[i].Intestazione;
                        bool detrazione_Strato = Dichiarazioni_Globali.TblFrm[i].Detrazione_Strato;
                        // All thirteen remaining fields must be equal, booleans included. Setting
                        // i to MaxFrm makes the loop end after the first full match.
                        if (Operators.CompareString(commento, Comm, false) == 0 && Operators.CompareString(descrizione, Descr, false) == 0 && Operators.CompareString(partiUguali, PU, false) == 0 && Operators.CompareString(lunghezza, Lu, false) == 0 && Operators.CompareString(condizioni, Co, false) == 0 && Operators.CompareString(larghezza, La, false) == 0 && Operators.CompareString(hPeso, HP, false) == 0 && flagNeg == FN && multiriga == Multi && Operators.CompareString(tipoEntita, TipoEnt, false) == 0 && Operators.CompareString(fase, Fase, false) == 0 && Operators.CompareString(intestazione, Intestazione, false) == 0 && detrazione_Strato == FD_Strato)
                        {
                            result = i;
                            i = Dichiarazioni_Globali.MaxFrm;
                        }
                    }
                }
            }

            return result;
        }
    }
}
