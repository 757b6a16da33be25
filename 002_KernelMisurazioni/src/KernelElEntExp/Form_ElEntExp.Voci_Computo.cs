/*
 * Builds tagged export text by string concatenation, reading the form's grid GridElenco.
 * Accoda_Voci appends category items read from a catalog file and leaves the next free item number
 * in Prog_Super_Cat, Prog_Cat or Prog_Sub_Cat. GestisciVoceDiComputo wraps one VCItem and calls
 * PweVCMisure. PweVCMisure emits RGItem measurement rows starting at Ciclo_i, moves the shared
 * Riga_Esportata cursor forward and sets Ciclo_i to mark where the item ended. Converti_Stringa
 * blanks zero values, LeggiParametriRevitRigoComuneCondiviso resolves header text against a Revit
 * element, and Revit id sequences collect in Dichiarazioni_Globali.SequenzeId.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.DB;
using KernelDichiarazioni;
using Microsoft.VisualBasic;
namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns N_Stringa with one DG{Voce}Item appended for each distinct &lt;DesSintetica&gt;
        /// line found inside the catalog's &lt;pwedg{Voce}&gt; section. Items are numbered from 2
        /// upward. Voce is matched case-insensitively in the catalog tags but is written unchanged
        /// into the item tags. Only the values SuperCategorie, Categorie and SubCategorie update a
        /// Prog_ counter. Any exception discards everything this call appended and shows an error
        /// box instead of propagating.
        /// </summary>
        public string Accoda_Voci(string N_Stringa, string Voce)
        {
            // Kept so the catch can roll N_Stringa back to exactly what the caller passed in.
            String OldN_Stringa = N_Stringa;
            // Item counter: the first appended item gets ID 2, and the value left after the loop
            // is the next unused number, which is stored into a Prog_ field at the end. If reading
            // fails midway, the string is rolled back but the counter keeps the increments made
            // before the failure.
            int FoID = 2;
            try
            {
                String cPathCat = "";
                // The result of Workset_LeggiValori("FF") picks the catalog: true takes the path
                // from Workset_NomeFileCat, false uses the fixed ElvoLor.cat under Prg_Path.
                if (Dichiarazioni_Globali.Workset_LeggiValori("FF"))
                {
                    cPathCat = Dichiarazioni_Globali.Workset_NomeFileCat;
                }
                else
                {
                    cPathCat = Dichiarazioni_Globali.Prg_Path + "ElvoLor.cat";
                }
                // Runs before the file is opened. An exception from opening or reading the file
                // still lands in the catch below.
                RRD.VerificaPresenzaFileCat(cPathCat);
                StreamReader XOParser = new StreamReader(cPathCat);
                String temStr = "";
                String x = "";
                bool TuttoAbilitato = false;
                // Reads the file line by line. TuttoAbilitato carries the in-section state from
                // one line to the next, so the order of lines in the file matters.
                while ((temStr = XOParser.ReadLine()) != null)
                {
                    // The emptiness test runs before trimming, so a line of only spaces passes
                    // here and is then dropped by the length check once trimmed.
                    if (temStr != "")
                    {
                        temStr = temStr.Trim();
                        // Lines of 12 characters or fewer after trimming are ignored completely,
                        // section tags included. A tag only counts when its trimmed line is longer
                        // than 12 characters.
                        if (temStr.Length > 12)
                        {
                            // Both tags are searched anywhere in the lowered line. If the opening
                            // and closing tags sit on the same line, the closing check runs second
                            // and leaves the section off.
                            if (temStr.ToLower().IndexOf("<pwedg" + Voce.ToLower() + ">") > -1)
                            {
                                TuttoAbilitato = true;
                            }
                            if (temStr.ToLower().IndexOf("</pwedg" + Voce.ToLower() + ">") > -1)
                            {
                                TuttoAbilitato = false;
                            }
                            // Only lines inside the section are harvested. The opening-tag line
                            // itself is also tested, but the closing-tag line is not.
                            if (TuttoAbilitato)
                            {
                                // This is a case-insensitive prefix test. The Length guard stops
                                // Substring(0, 14) from throwing on 13-character lines.
                                if (temStr.Length >= 14 && temStr.ToUpper().Substring(0, 14) == "<DESSINTETICA>")
                                {
                                    // Strips the 14-character opening tag, and the next line drops
                                    // the last 15 characters, the length of </DesSintetica>. For
                                    // example, <DesSintetica>Muri</DesSintetica> gives Muri.
                                    x = temStr.Substring(14);
                                    // A remainder shorter than 15 characters makes Substring
                                    // throw. The catch then rolls back everything appended by this
                                    // call.
                                    x = x.Substring(0, x.Length - 15);
                                    // Skips the entry whose text equals localized string 1155,
                                    // compared case-insensitively.
                                    if (x.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                                    {
                                        // A description already written as a whole
                                        // <DesSintetica> is a duplicate and is skipped.
                                        if (N_Stringa.IndexOf("<DesSintetica>" + x + "</DesSintetica>") == -1)
                                        {
                                            // Strings.Chr(34) is the double quote, so the tag
                                            // reads ID="2" for the first item. Both DesSintetica
                                            // and DesEstesa take x. DataInit, Durata, CodFase and
                                            // Percentuale are written as empty elements, and
                                            // Codice ends with the same number as the ID.
                                            N_Stringa += "<DG" + Voce + "Item ID=" + Strings.Chr(34).ToString() + FoID.ToString() + Strings.Chr(34).ToString() + ">";
                                            N_Stringa += "<DesSintetica>" + x + "</DesSintetica>";
                                            N_Stringa += "<DesEstesa>" + x + "</DesEstesa>";
                                            N_Stringa += "<DataInit/><Durata/><CodFase/><Percentuale/>";
                                            N_Stringa += "<Codice>ZalviRa RP - " + FoID.ToString() + "</Codice>";
                                            N_Stringa += "</DG" + Voce + "Item>";
                                            // Raised only when an item was actually appended, so
                                            // skipped entries leave no gaps in the IDs.
                                            FoID += 1;
                                        };
                                    };
                                };
                            };
                        };
                    }
                }
                XOParser.Close();
                XOParser.Dispose();
            }
            catch { N_Stringa = OldN_Stringa; MessageBox.Show(this, Kernel_Lingua.cl.Str(355) + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(337) + " " + Kernel_Lingua.cl.TestoSub_Categorie + Kernel_Lingua.cl.Str(356), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error); };
            // Runs after both the normal path and the catch, so the matching Prog_ field receives
            // FoID either way. A Voce other than the three literal values leaves all three fields
            // untouched.
            if (Voce == "SuperCategorie")
            {
                Prog_Super_Cat = FoID;
            }
            if (Voce == "Categorie")
            {
                Prog_Cat = FoID;
            }
            if (Voce == "SubCategorie")
            {
                Prog_Sub_Cat = FoID;
            }
            return N_Stringa;
        }
        /// <summary>
        /// Returns one complete VCItem holding: the number TrovaEPTariffa gives for the row's
        /// tariff cell, a fixed IDSC of -2 and Flags of 64, the DataMis date, optional category ids
        /// and WBS code, and the PweVCMisure block. The Riga_Esportata parameter only selects the
        /// tariff cell here. PweVCMisure reads the form's own Riga_Esportata member, so both should
        /// point at the same row.
        /// </summary>
        private string GestisciVoceDiComputo(string IdSuperCategoria, string IdCategoria, string IdSubCategoria, string Data,
                                             int Ciclo, string NomeFileCat, string PrefissoRigoMis, int Riga_Esportata, string CodiceWBS, string Modulo_Chiamante)
        {
            string Id_Cad;
            string EsportaStrCat = "";
            Id_Cad = this.GridElenco[IDX_COL_ESP_TARIFFA, Riga_Esportata].Value.ToString();
            long le = 0;
            // TrovaEPTariffa turns the tariff cell text into the number written in IDEP.
            le = Dichiarazioni_Globali.TrovaEPTariffa(Id_Cad);
            bool Esiste;
            // Ciclo is used only as the VCItem ID attribute.
            EsportaStrCat = "<VCItem ID=\"" + System.Convert.ToString(Ciclo) + "\">";
            EsportaStrCat = EsportaStrCat + "<IDEP>" + le.ToString() + "</IDEP><IDSC>-2</IDSC>";
            EsportaStrCat = EsportaStrCat + "<DataMis>" + Data + "</DataMis><Flags>64</Flags>";
            // With Gestione_Wbs off, no category ids are written at all. With it on, a missing
            // NomeFileCat forces all three ids to 0, whatever ids the caller passed.
            if (Dichiarazioni_Globali.Gestione_Wbs)
            {
                Esiste = System.IO.File.Exists(NomeFileCat);
                if (!Esiste)
                {
                    EsportaStrCat += "<IDSpCat>0</IDSpCat>";
                    EsportaStrCat += "<IDCat>0</IDCat>";
                    EsportaStrCat += "<IDSbCat>0</IDSbCat>";
                }
                else
                {
                    // The form's Id_Wbs_ fields are cleared each time a VCItem takes its category
                    // ids from the parameters.
                    Id_Wbs_Sup_Cat = "";
                    Id_Wbs_Cat = "";
                    Id_Wbs_Sub_Cat = "";
                    EsportaStrCat = EsportaStrCat + "<IDSpCat>" + IdSuperCategoria + "</IDSpCat>";
                    EsportaStrCat = EsportaStrCat + "<IDCat>" + IdCategoria + "</IDCat>";
                    EsportaStrCat = EsportaStrCat + "<IDSbCat>" + IdSubCategoria + "</IDSbCat>";
                }
            }
            // An empty CodiceWBS omits the element entirely.
            if (CodiceWBS != "") EsportaStrCat += "<CodiceWBS>" + CodiceWBS + "</CodiceWBS>";
            // PweVCMisure reads and moves Ciclo_i and the form's Riga_Esportata. This call
            // therefore consumes grid rows rather than only formatting one.
            EsportaStrCat = EsportaStrCat + PweVCMisure(PrefissoRigoMis);
            EsportaStrCat = EsportaStrCat + "</VCItem>";
            return EsportaStrCat;
        }
        private string Converti_Stringa(string StrEsp)
        {
            try
            {
                if ((StrEsp.Length > 0) && (rrd.IsNumeric(StrEsp) == true) && (System.Convert.ToDouble(StrEsp) == 0))
                {
                    StrEsp = "";
                }
            }
            catch
            {
                // DecSepUs receives the current culture's group separator and DecSepSis its
                // decimal separator. Both only feed the message text.
                String DecSepUs = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator.ToString().Trim();
                String DecSepSis = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString().Trim();
                StrEsp = "";
                // AvvisoFormatString is tested first, so once it is set the dialog is not shown
                // again and later failures silently return "". Button2, which is No, is the
                // default button, and only No yields "Err".
                if ((AvvisoFormatString == false) && (MessageBox.Show(Kernel_Lingua.cl.Str(136) + DecSepSis + Kernel_Lingua.cl.Str(137) + DecSepUs + "'" + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(138), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
                {
                    StrEsp = "Err";
                }
                // Set after the first failure whatever the answer, so the question is asked at
                // most once while the flag stays true.
                AvvisoFormatString = true;
            }
            return StrEsp;
        }

        /// <summary>
        /// Builds the PweVCMisure block of one VCItem by walking GridElenco from Ciclo_i. It emits
        /// an optional header RGItem taken from the measurement formula, then one RGItem for each
        /// row it does not skip. Each pass compares the row at Riga_Esportata with the next row on
        /// ordering, WBS code, IDORD, tariff and Direzione, then either continues or breaks. On
        /// exit, Ciclo_i and Riga_Esportata are left for the caller. With Revit_Find on, it also
        /// records Revit id sequences in SequenzeId.
        /// </summary>
        private string PweVCMisure(string PrefissoRigoMis)
        {
            int i;
            String EsportaStrCat = "";
            String Descrizione = "";
            String Convert1;
            String Convert2;
            String Convert3;
            String Convert4;
            String Id_Cad;
            String Ordinamento;
            String NuovaVoce = "";
            String WBS_Super_Cat = "";
            String WBS_Cat = "";
            String WBS_Sub_Cat = "";
            String Codice_WBS = "";
            String Direzione;
            String Out_DimDefImg = "";
            String Pezzo = "";
            // Righe_Esportate numbers the RGItem IDs. It starts at 1 and is raised at the top of
            // each pass, so the first RGItem gets ID 2. A header row takes one extra number, which
            // pushes the first measurement to ID 3.
            int Righe_Esportate = 0;
            // These values come from the starting row and stay fixed for the whole walk. The later
            // comparisons use them even after Riga_Esportata has moved on.
            Direzione = this.GridElenco[IDX_COL_ESP_PIANO, Riga_Esportata].Value.ToString();
            Id_Cad = this.GridElenco[IDX_COL_ESP_TARIFFA, Riga_Esportata].Value.ToString();
            WBS_Super_Cat = this.GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();
            WBS_Cat = this.GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();
            WBS_Sub_Cat = this.GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();
            Codice_WBS = this.GridElenco[IDX_COL_ESP_CODICE_WBS, Riga_Esportata].Value.ToString();
            Ordinamento = this.GridElenco[IDX_COL_ESP_ORDINAMENTO, Riga_Esportata].Value.ToString();
            Convert4 = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata].Value.ToString();
            if (Convert4 != "")
            {
                if (Convert4.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find.Trim()))
                {
                    Convert4 = Convert4.Substring(0, Convert4.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find.Trim()));
                }
            }
            // The row count is read once. Both the loop bound and the Ciclo_i = righeTotali end
            // marker use it.
            int righeTotali = this.GridElenco.Rows.Count;
            String Id_Multiriga = "";
            EsportaStrCat = "<PweVCMisure>";
            Righe_Esportate = 1;
            // The body resets i to Riga_Esportata - 1 so that the loop increment lands on the row
            // Riga_Esportata has moved to. Grid cells are always read through Riga_Esportata,
            // never through i.
            for (i = Ciclo_i; i < righeTotali; i++)
            {
                Righe_Esportate += 1;
                // The header row is considered only on the first pass.
                if (i == Ciclo_i)
                {
                    try
                    {
                        // Devo recuperare il nome della formula di misurazione dalla colonna 1 del Grid!!
                        Pezzo = this.GridElenco[IDX_COL_ESP_IDUNIV, Riga_Esportata].Value.ToString();
                        // The IDUNIV cell must end in '=' followed by a formula number; for
                        // example, a cell ending in =12 selects TblFrm[12]. There is no header row
                        // when: the last '=' is missing or sits at position 0, the tail is empty,
                        // the number is 0 or less, or Intestazione is empty. A non-numeric tail
                        // throws, and the empty catch then drops only the header.
                        if (Pezzo != "")
                        {
                            int PosDelimi = Pezzo.LastIndexOf("=");
                            if (PosDelimi > 0)
                            {
                                Pezzo = Pezzo.Substring(PosDelimi + 1).Trim();
                                // Ora devo recuperare l'Id della formula!
                                if (Pezzo != "")
                                {
                                    PosDelimi = System.Convert.ToInt32(Pezzo);
                                    if (PosDelimi > 0)
                                    {
                                        // The Intestazione text goes through TestSTR and
                                        // SostituisciAMP. LeggiParametriRevitRigoComuneCondiviso
                                        // may then rewrite it for the Revit element of the current
                                        // row.
                                        Descrizione = Dichiarazioni_Globali.TblFrm[PosDelimi].Intestazione.Trim();
                                        if (Descrizione != "")
                                        {
                                            // Ok, trovata un'intestazione da esportare
                                            Descrizione = rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Descrizione));

                                            // ok, ma posso avere valori "variabili" in questa prima misura
                                            Descrizione = LeggiParametriRevitRigoComuneCondiviso(Descrizione, PosDelimi);

                                            // ok, con i parametri presenti da leggere nel rigo di intestazione
                                            // continuo con la generazione dell'intestazione da esportare
                                            EsportaStrCat = EsportaStrCat + "<RGItem ID=\"" + Righe_Esportate.ToString() + "\" ><IDVV>-2</IDVV>";
                                            // The header RGItem carries only the description and
                                            // the IDCAD cell. PartiUguali, Lunghezza, Larghezza,
                                            // HPeso and Flags are left empty.
                                            EsportaStrCat = EsportaStrCat + "<Descrizione>" + Descrizione + "</Descrizione>";
                                            EsportaStrCat += "<PartiUguali></PartiUguali>";
                                            EsportaStrCat += "<Lunghezza></Lunghezza>";
                                            EsportaStrCat += "<Larghezza></Larghezza>";
                                            EsportaStrCat += "<HPeso></HPeso>";
                                            EsportaStrCat += "<Flags></Flags>";
                                            EsportaStrCat += "<IdCad>";
                                            EsportaStrCat += this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata].Value.ToString();
                                            EsportaStrCat += "</IdCad></RGItem>";
                                            // Takes one extra ID so the measurement row that
                                            // follows comes after the header.
                                            Righe_Esportate += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Every pass opens an RGItem for the row at Riga_Esportata. Its description is
                // PrefissoRigoMis followed by the escaped DESCVAL cell.
                EsportaStrCat = EsportaStrCat + "<RGItem ID=\"" + Righe_Esportate.ToString() + "\" ><IDVV>-2</IDVV>";
                Descrizione = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata].Value.ToString();
                Descrizione = rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Descrizione));
                EsportaStrCat = EsportaStrCat + "<Descrizione>" + PrefissoRigoMis + Descrizione + "</Descrizione>";
                NuovaVoce = PrefissoRigoMis + Descrizione;
                // PweVCMisura -------------------------------------------------------------------
                Convert1 = this.GridElenco[IDX_COL_ESP_PUVAL, Riga_Esportata].Value.ToString();
                // Each of the four measure cells goes through Converti_Stringa before escaping, so
                // a zero becomes an empty element. An "Err" result stops the walk at once: Ciclo_i
                // is set to the row count and the loop is left, skipping the rest of this row.
                Convert1 = Converti_Stringa(Convert1);
                if (Convert1 == "Err")
                {
                    i = righeTotali + 1;
                    Ciclo_i = righeTotali;
                    break;
                }

                Convert1 = rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Convert1));
                EsportaStrCat = EsportaStrCat + "<PartiUguali>" + Convert1 + "</PartiUguali>";
                Convert2 = this.GridElenco[IDX_COL_ESP_LUNVAL, Riga_Esportata].Value.ToString();

                Convert2 = Converti_Stringa(Convert2);
                if (Convert2 == "Err")
                {
                    i = righeTotali + 1;
                    Ciclo_i = righeTotali;
                    break;
                }

                Convert2 = rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Convert2));
                EsportaStrCat = EsportaStrCat + "<Lunghezza>" + Convert2 + "</Lunghezza>";
                Convert3 = this.GridElenco[IDX_COL_ESP_LARVAL, Riga_Esportata].Value.ToString();

                Convert3 = Converti_Stringa(Convert3);
                if (Convert3 == "Err")
                {
                    i = righeTotali + 1;
                    Ciclo_i = righeTotali;
                    break;
                }

                Convert3 = rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Convert3));
                EsportaStrCat = EsportaStrCat + "<Larghezza>" + Convert3 + "</Larghezza>";
                Convert4 = this.GridElenco[IDX_COL_ESP_ALTVAL, Riga_Esportata].Value.ToString();
                Convert4 = Converti_Stringa(Convert4);
                if (Convert4 == "Err")
                {
                    i = righeTotali + 1;
                    Ciclo_i = righeTotali;
                    break;
                }

                Convert4 = rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Convert4));
                EsportaStrCat = EsportaStrCat + "<HPeso>" + Convert4 + "</HPeso>";
                // Flags is 1 when the NEG cell reads "true" in any letter case, or when the ALTVAL
                // cell is painted in the colour AssegnaColore returns for "Detrazioni". Otherwise
                // Flags is 0.
                if ((this.GridElenco[IDX_COL_ESP_NEG, Riga_Esportata].Value.ToString().ToLower() == "true") || (this.GridElenco[IDX_COL_ESP_ALTVAL, Riga_Esportata].Style.ForeColor == Dichiarazioni_Globali.AssegnaColore(null, "Detrazioni")))
                {
                    EsportaStrCat += "<Flags>1</Flags>";
                }
                else
                {
                    EsportaStrCat += "<Flags>0</Flags>";
                };
                // The measurement row's IdCad comes from the IDUNIV cell, whereas the header row
                // used the IDCAD cell.
                Pezzo = this.GridElenco[IDX_COL_ESP_IDUNIV, Riga_Esportata].Value.ToString();

                String FecadId;

                FecadId = Pezzo.Trim();

                EsportaStrCat = EsportaStrCat + "<IdCad>" + FecadId + "</IdCad></RGItem>";
                // ------
                // 2a Direzione uguale alla 1a
                // Riga_Esportata + 1, non faccio l'enumerico perch
                // alcuni dati della riga esportata mi forniscono gia
                // altri valori (Riga_Esportata + 1) lo uso solo per
                // i confronti in if
                Pezzo = this.GridElenco[IDX_COL_ESP_IDORD, Riga_Esportata].Value.ToString();
                // Pezzo, the IDORD of the row just written, and Id_Multiriga are the keys compared
                // with the next row. Id_Multiriga is compared with the exact text "True", so any
                // other text counts as a row that is not multi-row.
                Id_Multiriga = this.GridElenco[IDX_COL_ESP_MULTIR, Riga_Esportata].Value.ToString();

                // When the row just written is not the last, Riga_Esportata moves to the next row
                // and that row's values are read for comparison. From here on, Riga_Esportata - 1
                // means the row just written.
                if (Riga_Esportata < righeTotali - 1)
                {
                    String WBS_Super_Cat_1;
                    String WBS_Cat_1;
                    String WBS_Sub_Cat_1;
                    String ID_Cad_1;
                    String Codice_WBS_Up;
                    String FecadIdSeq = "";
                    ID_Cad_1 = "";
                    Riga_Esportata += 1;
                    ID_Cad_1 = this.GridElenco[IDX_COL_ESP_TARIFFA, Riga_Esportata].Value.ToString();
                    String Id_Multiriga_1 = this.GridElenco[IDX_COL_ESP_MULTIR, Riga_Esportata].Value.ToString();
                    String Pezzo1 = this.GridElenco[IDX_COL_ESP_IDORD, Riga_Esportata].Value.ToString();
                    WBS_Super_Cat_1 = this.GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();
                    WBS_Cat_1 = this.GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();
                    WBS_Sub_Cat_1 = this.GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();
                    String Id_Ordine_1 = this.GridElenco[IDX_COL_ESP_ORDINAMENTO, Riga_Esportata].Value.ToString();
                    Codice_WBS_Up = this.GridElenco[IDX_COL_ESP_CODICE_WBS, Riga_Esportata].Value.ToString();
                    // A change of ORDINAMENTO closes the item. Ciclo_i becomes the index of the
                    // row just written, the loop breaks, and Riga_Esportata stays on the next row.
                    if (Id_Ordine_1 != Ordinamento)
                    {
                        if (Id_Multiriga != "True")
                        {
                            // Records the Revit id of the row just written. If its description
                            // contains Prefisso_Revit_Find followed by '-', the text starting 8
                            // characters after the marker's start, without ')', is joined with ';'
                            // to the text after the last '=' of its IDCAD cell. A non-empty
                            // description without the marker stays in Out_DimDefImg as it is. If
                            // the description is empty, every empty Descrizione element in the
                            // output is filled, and Out_DimDefImg becomes, for example, "-5;1234"
                            // for row 5 with IDCAD ending =1234. The same block recurs in the
                            // branches below.
                            if (Dichiarazioni_Globali.Revit_Find == true)
                            {
                                Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata - 1].Value.ToString();
                                if (Out_DimDefImg != "")
                                {
                                    if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                    {
                                        Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                        Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                        String FecadIdz;
                                        FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                        FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                    };
                                }
                                else
                                {
                                    if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                    {
                                        Out_DimDefImg = "-" + (Riga_Esportata - 1).ToString();
                                        EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                        "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                        String FecadIdzz;
                                        FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                        FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                    }
                                }
                            }
                        }
                        Ciclo_i = Riga_Esportata - 1;
                        break;
                    }
                    else if ((Codice_WBS_Up != "") && (Codice_WBS != "") && (Codice_WBS != Codice_WBS_Up))
                    {
                        // Reached when the ordering matches but both WBS codes are non-empty and
                        // differ. An empty code on either side does not trigger this branch. The
                        // item closes exactly as it does for an ordering change.
                        if (Id_Multiriga != "True")
                        {
                            if (Dichiarazioni_Globali.Revit_Find == true)
                            {
                                Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata - 1].Value.ToString();
                                if (Out_DimDefImg != "")
                                {
                                    if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                    {
                                        Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                        Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                        String FecadIdz;
                                        FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                        FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                    };
                                }
                                else
                                {
                                    if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                    {
                                        Out_DimDefImg = "-" + (Riga_Esportata - 1).ToString();
                                        EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                        "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                        String FecadIdzz;
                                        FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                        FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                    }
                                }
                            }
                        }
                        Ciclo_i = Riga_Esportata - 1;
                        break;
                    }
                    else if (Pezzo1 == Pezzo)
                    {
                        // The next row has the same IDORD. For a row not flagged multi-row, the
                        // rows sharing this IDORD are skipped instead of written, and the first
                        // row after them decides whether the item continues. A multi-row row
                        // bypasses all of this and goes straight to the Direzione test.
                        if (Id_Multiriga != "True")
                        {
                            if (Dichiarazioni_Globali.Revit_Find == true)
                            {
                                Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata - 1].Value.ToString();
                                if (Out_DimDefImg != "")
                                {
                                    if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                    {
                                        Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                        Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                        String FecadIdz;
                                        FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                        FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                    };
                                }
                                else
                                {
                                    if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                    {
                                        Out_DimDefImg = "-" + (Riga_Esportata - 1).ToString();
                                        EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                        "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                        String FecadIdzz;
                                        FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                        FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                    }
                                }
                            }
                            // Moves Riga_Esportata past every row whose IDORD equals Pezzo,
                            // stopping at the last grid row; the first row tested is the next row,
                            // which already matched. With Revit_Find on, each skipped row's IDCAD
                            // id is appended after ';'. The id is the text after the last '=', or
                            // the whole cell when it has no '='.
                            while ((Pezzo == this.GridElenco[IDX_COL_ESP_IDORD, Riga_Esportata].Value.ToString()) && (Riga_Esportata < (this.GridElenco.Rows.Count - 1)))
                            {
                                /* Gestione Revit X ID Rigo esportato */
                                if (Dichiarazioni_Globali.Revit_Find == true)
                                {
                                    FecadIdSeq = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata + 0].Value.ToString();
                                    if (FecadIdSeq != "")
                                    {
                                        if (FecadIdSeq.Contains("="))
                                        {
                                            FecadIdSeq = FecadIdSeq.Substring(FecadIdSeq.LastIndexOf("=") + 1).Trim();
                                        }
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdSeq;
                                    }
                                }
                                Riga_Esportata += 1;
                            }
                            // The skip ended on the last grid row and that row still shares the
                            // IDORD. Its id is collected too, and Ciclo_i is set to the row count
                            // because the walk is complete.
                            if ((Pezzo == this.GridElenco[IDX_COL_ESP_IDORD, Riga_Esportata].Value.ToString()) && (Riga_Esportata == (this.GridElenco.Rows.Count - 1)))
                            {
                                /* Gestione Revit X ID Rigo esportato */
                                if (Dichiarazioni_Globali.Revit_Find == true)
                                {
                                    FecadIdSeq = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata + 0].Value.ToString();
                                    if (FecadIdSeq != "")
                                    {
                                        if (FecadIdSeq.Contains("="))
                                        {
                                            FecadIdSeq = FecadIdSeq.Substring(FecadIdSeq.LastIndexOf("=") + 1).Trim();
                                        }
                                        Out_DimDefImg = Out_DimDefImg + ";" + FecadIdSeq;
                                    }
                                }
                                Ciclo_i = righeTotali;
                                break;
                            }
                            else if (Id_Cad != this.GridElenco[IDX_COL_ESP_TARIFFA, Riga_Esportata].Value.ToString())
                            {
                                /* Gestione Revit X ID Rigo esportato */
                                if (Dichiarazioni_Globali.Revit_Find == true)
                                {
                                    // The first row after the skipped run has a different tariff,
                                    // so the item closes. That row's Revit id goes straight into
                                    // SequenzeId as a separate entry, but only when its IDCAD cell
                                    // is non-empty and its description carries the
                                    // Prefisso_Revit_Find marker.
                                    FecadIdSeq = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata + 0].Value.ToString();
                                    if (FecadIdSeq != "")
                                    {
                                        if (FecadIdSeq.Contains("="))
                                        {
                                            FecadIdSeq = FecadIdSeq.Substring(FecadIdSeq.LastIndexOf("=") + 1).Trim();
                                        }
                                        String tmpdel = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata].Value.ToString();
                                        if (tmpdel != "")
                                        {
                                            if (tmpdel.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                            {
                                                tmpdel = tmpdel.Substring(tmpdel.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                                tmpdel = tmpdel.Replace(")", "").Trim();
                                                tmpdel = tmpdel + ";" + FecadIdSeq;
                                                if (Dichiarazioni_Globali.SequenzeId != "")
                                                {
                                                    Dichiarazioni_Globali.SequenzeId = Dichiarazioni_Globali.SequenzeId + "\n\r" + tmpdel;
                                                }
                                                else
                                                {
                                                    Dichiarazioni_Globali.SequenzeId = tmpdel;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Riga_Esportata is now the first row after the run, so Ciclo_i
                                // points at the last skipped row.
                                Ciclo_i = Riga_Esportata - 1;
                                break;
                            }
                            else if (Ordinamento != this.GridElenco[IDX_COL_ESP_ORDINAMENTO, Riga_Esportata].Value.ToString())
                            {
                                // The ordering differs after the run. The Revit id block runs for
                                // Riga_Esportata - 1, the last skipped row, and the item closes.
                                if (Id_Multiriga != "True")
                                {
                                    if (Dichiarazioni_Globali.Revit_Find == true)
                                    {
                                        Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata - 1].Value.ToString();
                                        if (Out_DimDefImg != "")
                                        {
                                            if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                            {
                                                Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                                Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                                String FecadIdz;
                                                FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                                FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                                Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                            };
                                        }
                                        else
                                        {
                                            if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                            {
                                                Out_DimDefImg = "-" + (Riga_Esportata - 1).ToString();
                                                EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                                "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                                String FecadIdzz;
                                                FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                                FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                                Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                            }
                                        }
                                    }
                                }
                                Ciclo_i = Riga_Esportata - 1;
                                break;
                            }
                            else if (Codice_WBS != Codice_WBS_Up)
                            {
                                // Compares Codice_WBS with Codice_WBS_Up. Codice_WBS_Up was read
                                // from the row right after the start, not from the row where the
                                // skip stopped. Here an empty code on one side also counts as a
                                // difference.
                                if (Id_Multiriga != "True")
                                {
                                    if (Dichiarazioni_Globali.Revit_Find == true)
                                    {
                                        Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata - 1].Value.ToString();
                                        if (Out_DimDefImg != "")
                                        {
                                            if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                            {
                                                Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                                Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                                String FecadIdz;
                                                FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                                FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                                Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                            };
                                        }
                                        else
                                        {
                                            if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                            {
                                                Out_DimDefImg = "-" + (Riga_Esportata - 1).ToString();
                                                EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                                "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                                String FecadIdzz;
                                                FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                                FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                                Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                            }
                                        }
                                    }
                                }
                                Ciclo_i = Riga_Esportata - 1;
                                break;
                            }
                        }
                        // Reached for a multi-row row, or after a skip that none of the checks
                        // above closed. The item continues only if Pezzo1, the next row's IDORD,
                        // contains the trimmed Direzione of the starting row. For example,
                        // Direzione "X" continues for "X-2" and stops for "Y-2". An empty
                        // Direzione never stops the item, because IndexOf("") returns 0.
                        if (Pezzo1.IndexOf(Direzione.Trim(), 0) == -1)
                        {
                            Ciclo_i = Riga_Esportata - 1;
                            break;
                        }
                        // The item continues. i is set so the loop increment lands on
                        // Riga_Esportata. Ciclo_i holds the row count, which stays in place if the
                        // loop runs out instead of breaking.
                        Ciclo_i = righeTotali;
                        i = Riga_Esportata - 1;
                    }
                    else
                    {
                        // The next row has a different IDORD but the same ordering. For a row not
                        // flagged multi-row, the Revit id block runs here even with Revit_Find
                        // off, unlike the other branches.
                        if (Id_Multiriga != "True")
                        {
                            /* Gestione Revit X ID Rigo esportato */
                            Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata - 1].Value.ToString();
                            if (Out_DimDefImg != "")
                            {
                                if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                {
                                    Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                    Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                    String FecadIdz;
                                    FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                    FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                    Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                }
                            }
                            else
                            {
                                if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                {
                                    Out_DimDefImg = "-" + (Riga_Esportata - 1).ToString();
                                    EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                    "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                    String FecadIdzz;
                                    FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata - 1].Value.ToString();
                                    FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                    Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                }
                            }
                        }
                        // Any WBS difference, including one empty side, closes the item. Otherwise
                        // the Direzione test decides, as above.
                        if (Codice_WBS != Codice_WBS_Up)
                        {
                            Ciclo_i = Riga_Esportata - 1;
                            break;
                        }
                        else
                        if (Pezzo1.IndexOf(Direzione.Trim(), 0) == -1)
                        {
                            Ciclo_i = Riga_Esportata - 1;
                            break;
                        }
                        Ciclo_i = righeTotali;
                        i = Riga_Esportata - 1;
                    }
                }
                else
                {
                    // The row just written is the last grid row. Its Revit id is recorded using
                    // Riga_Esportata itself rather than Riga_Esportata - 1, and the walk is
                    // complete.
                    if (Id_Multiriga != "True")
                    {
                        /* Gestione Revit X ID Rigo esportato */
                        if (Dichiarazioni_Globali.Revit_Find == true)
                        {
                            Out_DimDefImg = this.GridElenco[IDX_COL_ESP_DESCVAL, Riga_Esportata].Value.ToString();
                            if (Out_DimDefImg != "")
                            {
                                if (Out_DimDefImg.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find + "-"))
                                {
                                    Out_DimDefImg = Out_DimDefImg.Substring(Out_DimDefImg.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find + "-") + 8).Trim();
                                    Out_DimDefImg = Out_DimDefImg.Replace(")", "").Trim();
                                    String FecadIdz;
                                    FecadIdz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata].Value.ToString();
                                    FecadIdz = FecadIdz.Substring(FecadIdz.LastIndexOf("=") + 1).Trim();
                                    Out_DimDefImg = Out_DimDefImg + ";" + FecadIdz;
                                };
                            }
                            else
                            {
                                if (EsportaStrCat.Contains("<Descrizione></Descrizione>"))
                                {
                                    Out_DimDefImg = "-" + Riga_Esportata.ToString();
                                    EsportaStrCat = EsportaStrCat.Replace("<Descrizione></Descrizione>",
                                    "<Descrizione>" + Dichiarazioni_Globali.Prefisso_Revit_Find.Trim() + " " + Out_DimDefImg + ")</Descrizione>");
                                    String FecadIdzz;
                                    FecadIdzz = this.GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata].Value.ToString();
                                    FecadIdzz = FecadIdzz.Substring(FecadIdzz.LastIndexOf("=") + 1).Trim();
                                    Out_DimDefImg = Out_DimDefImg + ";" + FecadIdzz;
                                }
                            }
                        }
                    }
                    Ciclo_i = righeTotali;
                    break;
                }
                // After a pass that continues, Out_DimDefImg is added to SequenzeId, separated by
                // "\n\r", unless that text is already contained there. The test is a substring
                // match, so an entry that appears inside an earlier one is not added.
                if (Dichiarazioni_Globali.Revit_Find == true)
                {
                    if (Out_DimDefImg != "")
                    {
                        if (Dichiarazioni_Globali.SequenzeId != "")
                        {
                            if (Dichiarazioni_Globali.SequenzeId.Contains(Out_DimDefImg) == false)
                            {
                                Dichiarazioni_Globali.SequenzeId = Dichiarazioni_Globali.SequenzeId + "\n\r" + Out_DimDefImg;
                            }
                        }
                        else
                        {
                            if (Dichiarazioni_Globali.SequenzeId.Contains(Out_DimDefImg) == false)
                            {
                                Dichiarazioni_Globali.SequenzeId = Out_DimDefImg;
                            }
                        }
                    }
                }
            }
            // Once the loop ends, by break or by running out, the last Out_DimDefImg is appended
            // again without the contains test used inside the loop.
            if (Dichiarazioni_Globali.Revit_Find == true)
            {
                if (Out_DimDefImg != "")
                {
                    if (Dichiarazioni_Globali.SequenzeId != "")
                    {
                        Dichiarazioni_Globali.SequenzeId = Dichiarazioni_Globali.SequenzeId + "\n\r" + Out_DimDefImg;
                    }
                    else
                    {
                        Dichiarazioni_Globali.SequenzeId = Out_DimDefImg;
                    }
                }
            }
            // The closing tag is added on every exit path, including an "Err" stop.
            EsportaStrCat = EsportaStrCat + "</PweVCMisure>";
            return EsportaStrCat;
        }

        /// <summary>
        /// Returns StrEsp rewritten by Scomponi_Formula for the Revit element whose id ends the
        /// IDCAD cell of row Riga_Esportata. StrEsp comes back unchanged when that id is not
        /// numeric, not positive or not found in the document. As side effects, the method sets
        /// FoNmMs, FoNtMs and FoNTip from the formula table, and FoNoSt from TblCmpt; these stay on
        /// the form after the call. IdFrm is used as an index into TblFrm.
        /// </summary>
        public string LeggiParametriRevitRigoComuneCondiviso(string StrEsp, int IdFrm)
        {
            // Takes the text after the last '=' and trims it. For example, "Id = 1234" gives
            // "1234", and a cell without '=' is used whole.
            string Pz = GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata].Value.ToString();
            Pz = Pz.Trim();
            if (Pz.Contains("="))
            {
                Pz = Pz.Substring(Pz.LastIndexOf("=") + 1);
            }
            Pz = Pz.Trim();
            if (rrd.IsNumeric(Pz))
            {
                int El = System.Convert.ToInt32(Pz);
                if (El > 0)
                {
                    // The id is looked up in RRD.Revit.UIDoc.Document, while Scomponi_Formula at
                    // the end receives the element fetched from RRD.Revit.Doc.
                    ElementId eleID = new Autodesk.Revit.DB.ElementId(El);
                    Element theElement = RRD.Revit.UIDoc.Document.GetElement(eleID);
                    if (theElement != null)
                    {
                        // Trovato un elemento originale di Revit, allora posso
                        // continuare con la funzione di misurazine in questo caso
                        // con l'estrazioni dei parametri per le misurazioni.
                        FoNmMs = Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm;
                        // Scarto i pezzi che determinano la riga di intestazione!!
                        if (FoNmMs != null && FoNmMs.Contains("$$p$")) FoNmMs = FoNmMs.Substring(0, FoNmMs.IndexOf("$$p$"));
                        // Keeps only the text before the earliest $$p$ or $$t$ marker, in
                        // whichever order they appear. For example, Muro$$t$a$$p$b becomes
                        // Muro$$t$a and then Muro.
                        if (FoNmMs != null && FoNmMs.Contains("$$t$")) FoNmMs = FoNmMs.Substring(0, FoNmMs.IndexOf("$$t$"));
                        FoNtMs = Dichiarazioni_Globali.TblFrm[IdFrm].Commento;
                        FoNTip = Dichiarazioni_Globali.TblFrm[IdFrm].TipoEntita;
                        // A null NomeFrm starts a search of TblFrm[1..MaxFrm] for the first entry
                        // with a positive IdFrm that rrd.TrovaAssociazione links to FoNoSt. At
                        // this point FoNoSt still holds the value left by the previous call,
                        // because it is reset only below. IdFrm becomes the table index i of the
                        // match, not its IdFrm field, and the loop ends by pushing i past MaxFrm.
                        if (FoNmMs == null)
                        {
                            bool e = false;
                            for (long i = 1; i <= Dichiarazioni_Globali.MaxFrm; i++)
                            {
                                if (Dichiarazioni_Globali.TblFrm[i].IdFrm > 0)
                                {
                                    if (rrd.TrovaAssociazione(this.FoNoSt, Dichiarazioni_Globali.TblFrm[i].IdFrm) != -1)
                                    {
                                        e = true;
                                        FoNmMs = Dichiarazioni_Globali.TblFrm[i].NomeFrm;
                                        FoNtMs = Dichiarazioni_Globali.TblFrm[i].Commento;
                                        FoNTip = Dichiarazioni_Globali.TblFrm[i].TipoEntita;
                                        IdFrm = System.Convert.ToInt32(i);
                                        i = Dichiarazioni_Globali.MaxFrm + 1;
                                    }
                                }
                            }
                            // No match was found. A warning shows the element id and the original
                            // IdFrm, FoNmMs becomes "", and the work below still runs.
                            if (!e)
                            {
                                MessageBox.Show("ATTENZIONE!!\n\nSi è verificata una anomalia nella lettura del file dei!\n\nL'elemento così configurato ...\n\n"
                                 + " · Id Entità Revit: " + eleID.ToString() + "\n\nFa riferimento a una formula di misurazione che non è stata trovata!\n\n"
                                 + " · Id Formula: " + IdFrm.ToString() + "\n\n"
                                 + "La computazione proseguirà ma questa entità potrebbe contenere valori non congrui, non affidabili o vuoti!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                FoNmMs = "";
                            }
                        }
                        // FoNoSt is rebuilt from the first TblCmpt entry in 0..MaxCmpt that has a
                        // non-null TipoEnt and a matching IdFrm; it stays "" when nothing matches.
                        // The empty catch swallows any failure of the scan, keeping whatever
                        // FoNoSt held at that moment.
                        this.FoNoSt = "";
                        try
                        {
                            for (long i = 0, loopTo = Dichiarazioni_Globali.MaxCmpt; i <= loopTo; i++)
                            {
                                if (Dichiarazioni_Globali.TblCmpt[i].TipoEnt != null)
                                {
                                    if (Dichiarazioni_Globali.TblCmpt[i].IdFrm == IdFrm)
                                    {
                                        this.FoNoSt = Dichiarazioni_Globali.TblCmpt[i].IdEnt;
                                        i = loopTo + 1;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                        // The result replaces StrEsp, which PweVCMisure then writes as the header
                        // row's description.
                        StrEsp = Scomponi_Formula(StrEsp, RRD.Revit.Doc.GetElement(eleID), false, false);
                    }
                }
            }
            return StrEsp;
        }
    }
}
