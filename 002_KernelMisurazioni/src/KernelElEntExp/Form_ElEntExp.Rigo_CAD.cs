/*
 * Builds one grid row for a CAD entity's measurement record and removes it again when every
 * quantity is zero. CaricaRigoGridCAD follows the TblCmpt entry to its TblFrm formula and TblEP
 * price entry, picks row colours and, when WBS handling is on, parses structure names and codes
 * from the formula's phase text. It records ids and WBS values in the form's Old_ fields, fills
 * columns with raw formula text beside values Scomponi_FormulaCAD evaluates against the entity,
 * and builds a sort key. LeggiFileXpwe_EP joins its three category strings, and Gestione_Xlam has
 * an empty body.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

using KernelDichiarazioni;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : Form
    {
        #region NUOVA: CARICA RIGO DA ELEM (CAD)
        /// <summary>
        /// Aggiunge alla griglia il rigo di computo relativo all'entità CAD indicata.
        /// </summary>
        public void CaricaRigoGridCAD(string TipoDato, string IdDato, string IdUniv, string Categoria, long ITab, Entity Elem)
        {
            // Background colour used by most cells of the row, chosen by the tests below, where a
            // later match overrides an earlier one.
            Color COL;
            // Text colour for the row, derived only from the formula's FlagNeg.
            Color FCOL;

            // IdFrm and IdEP are ids read from the tables; IFrm and IEp are the positions found
            // for them and are used to index TblFrm and TblEP.
            long IdFrm, IdEP, IEp, IFrm;
            // Index of the row this call adds; the zero check at the end may remove that row
            // again.
            int Riga = 0;

            // Numbers parsed back from the four evaluated quantity cells, used only to decide
            // whether the row is all zero.
            double TestVal = 0, Val1 = 0, Val2 = 0, Val3 = 0;
            string StrTestVal = "", StrVal1 = "", StrVal2 = "", StrVal3 = "";

            // The three names get the Str(1155) text further down and end up in the three WBS
            // columns.
            string Wbs_Super_Categoria = "";
            string Wbs_Categoria = "";
            string Wbs_Sub_Categoria = "";
            // Codice_Wbs is the code part of the phase; the other three codes are filled only when
            // a name was resolved as a parameter, and all four feed the sort key.
            string Codice_Wbs = "";
            string Codice_Wbs_Super = "";
            string Codice_Wbs_Cat = "";
            string Codice_Wbs_Sub = "";

            // The colour rules and the row contents use the TblFrm index returned by
            // TrovaITblFrm.
            IdFrm = Dichiarazioni_Globali.TblCmpt[(int)ITab].IdFrm;
            IFrm = rrd.TrovaITblFrm(IdFrm);
            // The price-list id comes from the formula entry, so the lookup chain runs TblCmpt,
            // then TblFrm, then TblEP.
            IdEP = Dichiarazioni_Globali.TblFrm[(int)IFrm].IdEP;

            // Colore riga
            if (TipoDato == "E")
                COL = COL_VERDE;
            else
                COL = Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni");

            // The order of the colour tests sets precedence: a "(Global)" formula name beats a
            // "Materiali" entity type, which beats the TipoDato choice. For example, TipoDato "E"
            // with a TipoEntita containing "Materiali" ends with the Stratificazioni colour, not
            // green.
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].TipoEntita.Contains("Materiali"))
                COL = Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");

            // Checked last, so blue applies whenever the name contains "(Global)", whatever the
            // earlier tests chose.
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].NomeFrm.Contains("(Global)"))
                COL = COL_BLU;

            // Any FlagNeg value other than true keeps black text; only true switches to the
            // Detrazioni colour.
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].FlagNeg != true)
                FCOL = COL_NERO;
            else
                FCOL = Dichiarazioni_Globali.AssegnaColore(null, "Detrazioni");

            // Trova indici tabelle
            IEp = rrd.TrovaITblEP(IdEP);
            // An index below 1 counts as no match. The method returns before adding a row, so the
            // grid, the Old_ fields and the row label stay as they were.
            if (IEp < 1) return;

            // Inizializzazioni WBS
            Wbs_Super_Categoria = Kernel_Lingua.cl.Str(1155);
            // All three names start as the same Str(1155) text, and the later tests compare
            // against it, ignoring case, to tell a parsed name from the default. The codes start
            // empty so nothing extra joins the sort key.
            Wbs_Categoria = Kernel_Lingua.cl.Str(1155);
            Wbs_Sub_Categoria = Kernel_Lingua.cl.Str(1155);
            Codice_Wbs = "";
            Codice_Wbs_Super = "";
            Codice_Wbs_Cat = "";
            Codice_Wbs_Sub = "";

            // Parsing WBS da Fase
            var FaseTrim = Dichiarazioni_Globali.TblFrm[(int)IFrm].Fase.Trim();

            // Parsing runs when either WBS flag is set, but the plan-name switch further down
            // reads only Gestione_Wbs.
            if (Dichiarazioni_Globali.Gestione_Wbs || Dichiarazioni_Globali.Gestione_Wbs_Multilivello)
            {
                // Only phases starting with C or D carry structure data, in the form
                // C$super$category$sub$code; for example "C$A$B$S$X1" gives super "A", category
                // "B", sub "S" and code "X1". An empty phase keeps the defaults.
                if (FaseTrim != "" && (FaseTrim.Substring(0, 1) == "C" || FaseTrim.Substring(0, 1) == "D"))
                {
                    // Drops the leading C or D; the two letters are handled alike.
                    FaseTrim = FaseTrim.Trim().Substring(1);

                    // Without a '$' right after the letter, parsing stops and all defaults stand.
                    if (FaseTrim != "" && FaseTrim.Substring(0, 1) == "$")
                    {
                        FaseTrim = FaseTrim.Substring(1);
                        // Each '$' found closes one field. When one is missing, the fields already
                        // taken keep their values and the rest stay default. For example, "C$A$B"
                        // sets the super category to "A" and leaves category and subcategory at
                        // the default, since "B" has no '$' after it.
                        int idx = FaseTrim.IndexOf("$");

                        if (idx > -1)
                        {
                            Wbs_Super_Categoria = FaseTrim.Substring(0, idx);
                            FaseTrim = FaseTrim.Substring(idx + 1);

                            idx = FaseTrim.IndexOf("$");
                            if (idx > -1)
                            {
                                Wbs_Categoria = FaseTrim.Substring(0, idx);
                                // The subcategory first takes everything after the second '$',
                                // code included; it is split again below.
                                Wbs_Sub_Categoria = FaseTrim.Substring(idx + 1);

                                // With "C$A$B$S" the subcategory is "S" and holds no '$', so it
                                // stays "S", the code stays empty and no parameter substitution
                                // happens: substitution needs all four parts.
                                if (Wbs_Sub_Categoria != "")
                                {
                                    idx = Wbs_Sub_Categoria.IndexOf("$");
                                    if (idx > -1)
                                    {
                                        // Only the first '$' splits, so a remainder "S$X1$Y" gives
                                        // subcategory "S" and code "X1$Y".
                                        Codice_Wbs = Wbs_Sub_Categoria.Substring(idx + 1);
                                        Wbs_Sub_Categoria = Wbs_Sub_Categoria.Substring(0, idx);

                                        // sostituzioni con variabili da computo
                                        if (Wbs_Super_Categoria != "" || Wbs_Categoria != "" || Wbs_Sub_Categoria != "")
                                        {
                                            // Loads the entity's computation variables when at
                                            // least one name differs, ignoring case, from the
                                            // default text. This runs before the three
                                            // Scomponi_FormulaCAD calls below.
                                            if (Wbs_Super_Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper()
                                             || Wbs_Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper()
                                             || Wbs_Sub_Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                                            {
                                                // Carica le variabili di computo dell'entità
                                                CaricaVariabiliComputoCAD(Elem.Id.ToString(), FoNoSt, Categoria, IdFrm, Elem, TipoDato);
                                            }
                                        }

                                        // A name is treated as a parameter reference only when it
                                        // is set, differs from the default, is longer than
                                        // CaratteriParametriCat and starts with it. The prefix
                                        // test reads the first three characters of the name.
                                        if (Wbs_Super_Categoria != "" && Wbs_Super_Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper()
                                            && Wbs_Super_Categoria.Length > Dichiarazioni_Globali.CaratteriParametriCat.Length
                                            && Wbs_Super_Categoria.Substring(0, 3) == Dichiarazioni_Globali.CaratteriParametriCat)
                                        {
                                            // Replace removes every occurrence of the marker, not
                                            // only the leading one. The rest is wrapped, so the
                                            // marker followed by "level" becomes "$$p$level$$" and
                                            // is evaluated against the entity; the WBS column then
                                            // shows the evaluated result.
                                            Wbs_Super_Categoria = Wbs_Super_Categoria.Replace(Dichiarazioni_Globali.CaratteriParametriCat, "");
                                            Wbs_Super_Categoria = Scomponi_FormulaCAD("$$p$" + Wbs_Super_Categoria + "$$", Elem, false, false);
                                            // The code copy is set only on this path, so a literal
                                            // name never adds to the sort key.
                                            Codice_Wbs_Super = Wbs_Super_Categoria;
                                        }

                                        if (Wbs_Categoria != "" && Wbs_Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper()
                                            && Wbs_Categoria.Length > Dichiarazioni_Globali.CaratteriParametriCat.Length
                                            && Wbs_Categoria.Substring(0, 3) == Dichiarazioni_Globali.CaratteriParametriCat)
                                        {
                                            // Same rule as for the super category, applied to the
                                            // category name.
                                            Wbs_Categoria = Wbs_Categoria.Replace(Dichiarazioni_Globali.CaratteriParametriCat, "");
                                            Wbs_Categoria = Scomponi_FormulaCAD("$$p$" + Wbs_Categoria + "$$", Elem, false, false);
                                            Codice_Wbs_Cat = Wbs_Categoria;
                                        }

                                        if (Wbs_Sub_Categoria != "" && Wbs_Sub_Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper()
                                            && Wbs_Sub_Categoria.Length > Dichiarazioni_Globali.CaratteriParametriCat.Length
                                            && Wbs_Sub_Categoria.Substring(0, 3) == Dichiarazioni_Globali.CaratteriParametriCat)
                                        {
                                            // Same rule again, for the subcategory name.
                                            Wbs_Sub_Categoria = Wbs_Sub_Categoria.Replace(Dichiarazioni_Globali.CaratteriParametriCat, "");
                                            Wbs_Sub_Categoria = Scomponi_FormulaCAD("$$p$" + Wbs_Sub_Categoria + "$$", Elem, false, false);
                                            Codice_Wbs_Sub = Wbs_Sub_Categoria;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            try
            {
                // Records the values of the row being built in form fields. After the call they
                // describe the latest row that passed the price-list check, even if that row is
                // then removed as all-zero.
                Old_IdFrm = IdFrm;
                Old_IdEP = IdEP;
                Old_Iep = IEp;
                Old_Ifrm = IFrm;

                Old_Wbs_Super_Categoria = Wbs_Super_Categoria;
                Old_Wbs_Categoria = Wbs_Categoria;
                Old_Wbs_Sub_Categoria = Wbs_Sub_Categoria;
                Old_Codice_Wbs = Codice_Wbs;
            }
            catch
            {
                // If any assignment throws, all eight fields are reset together to -1 or empty, so
                // they never mix values from two rows.
                Old_IdFrm = -1;
                Old_IdEP = -1;
                Old_Iep = -1;
                Old_Ifrm = -1;

                Old_Wbs_Super_Categoria = "";
                Old_Wbs_Categoria = "";
                Old_Wbs_Sub_Categoria = "";
                Old_Codice_Wbs = "";
            }

            // Aggiungi riga
            GridElenco.Rows.Add();
            // Riga addresses the row just added; every cell write below uses it.
            Riga = GridElenco.Rows.Count - 1;

            // Descrizione (colonna 7)
            GridElenco[IDX_COL_ESP_DESCVAR, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].Descrizione;
            // This column holds the raw description formula; the next column holds its evaluated
            // text.
            GridElenco[IDX_COL_ESP_DESCVAR, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_DESCVAR, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_DESCVAR, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Descrizione scomposta (colonna 8)
            GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value = Scomponi_FormulaCAD(Dichiarazioni_Globali.TblFrm[(int)IFrm].Descrizione, Elem, false, false);
            // Only the background colour is set on this cell; the branches below decide its final
            // value.
            GridElenco[IDX_COL_ESP_DESCVAL, Riga].Style.BackColor = COL;

            // Valore "Multiriga = True" & Revit Find
            var desc = Dichiarazioni_Globali.TblFrm[(int)IFrm].Descrizione;
            // Comparing the lower-case text accepts a bool true as well as any casing of the text
            // "true".
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].Multiriga.ToString().ToLower() == "true")
            {
                // With Revit_Find on, the entity-id placeholder and its dash separators are
                // stripped and replaced by a suffix built from Prefisso_Revit_Find and the entity
                // handle.
                if (Dichiarazioni_Globali.Revit_Find)
                {
                    // For example, "Muro - $IdEn$" loses " - $IdEn$" and trims to "Muro"; the
                    // final bare "$IdEn$" pattern catches a placeholder without any dash.
                    desc = desc.Replace("- Id:", "");
                    desc = desc.Replace(" - Id:", "");
                    desc = desc.Replace("  - $IdEn$", "");
                    desc = desc.Replace("  -  $IdEn$", "");
                    desc = desc.Replace(" -  $IdEn$", "");
                    desc = desc.Replace(" - $IdEn$", "");
                    desc = desc.Replace("- $IdEn$", "");
                    desc = desc.Replace("-$IdEn$", "");
                    desc = desc.Replace(" -$IdEn$", "");
                    desc = desc.Replace("$IdEn$", "");
                    desc = desc.Trim();
                    // A non-empty description gets " -", the prefix, the lower-cased handle and
                    // ")". For "Muro" and handle 1A2F this gives "Muro -", the prefix, "1a2f" and
                    // ")". An empty description gets the suffix alone, without the dash.
                    if (desc != "")
                        desc = desc + " -" + Dichiarazioni_Globali.Prefisso_Revit_Find + Elem.Handle.ToString().ToLower() + ")";
                    else
                        desc = (Dichiarazioni_Globali.Prefisso_Revit_Find + Elem.Handle.ToString().ToLower() + ")").Trim();

                    // Evaluated after the suffix is added, so the suffix text also passes through
                    // Scomponi_FormulaCAD.
                    desc = Scomponi_FormulaCAD(desc, Elem, false, false);
                    GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value = desc;
                }
                else
                {
                    // Without Revit_Find, a multi-row description keeps its placeholders and is
                    // evaluated as it stands.
                    GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value = Scomponi_FormulaCAD(desc, Elem, false, false);
                }
            }
            else
            {
                // se non è multiriga
                desc = desc.Replace("- Id:", "");
                // Same stripping as in the Revit_Find branch, but no handle suffix is added, so
                // these descriptions carry no entity reference.
                desc = desc.Replace(" - Id:", "");
                desc = desc.Replace("  - $IdEn$", "");
                desc = desc.Replace("  -  $IdEn$", "");
                desc = desc.Replace(" -  $IdEn$", "");
                desc = desc.Replace(" - $IdEn$", "");
                desc = desc.Replace("- $IdEn$", "");
                desc = desc.Replace("-$IdEn$", "");
                desc = desc.Replace(" -$IdEn$", "");
                desc = desc.Replace("$IdEn$", "");
                desc = desc.Trim();
                GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value = Scomponi_FormulaCAD(desc, Elem, false, false);
            }

            // Piano WBS selezionato
            if (Codice_Wbs.Trim() == "")
            {
                // Sets the plan name for the sort key. Types "A" and "B" join plan and phase names
                // with " - " in either order, and "P" and "F" use one of them. "N" or any other
                // type leaves NomePianoCorrente untouched, so it keeps a value set earlier.
                if (Dichiarazioni_Globali.Gestione_Wbs)
                {
                    string tipo = Dichiarazioni_Globali.GetTipoEsp();
                    switch (tipo)
                    {
                        case "N": break;
                        case "A": NomePianoCorrente = NomePiano.Trim() + " - " + NomeFase.Trim(); break;
                        case "B": NomePianoCorrente = NomeFase.Trim() + " - " + NomePiano.Trim(); break;
                        case "P": NomePianoCorrente = NomePiano.Trim(); break;
                        case "F": NomePianoCorrente = NomeFase.Trim(); break;
                        default: break;
                    }
                }
                else
                {
                    // With WBS off, the plan name is cleared, so it adds nothing to the key and
                    // the plan column is empty.
                    NomePianoCorrente = "";
                }

                // The key uses the evaluated description only up to the Revit find suffix, so rows
                // differing only by entity handle share the same description part. The first cut
                // removes " -" plus the suffix; the second handles a description that was only the
                // suffix, leaving it empty.
                var descChiave = GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value.ToString();
                if (descChiave.Contains(" -" + Dichiarazioni_Globali.Prefisso_Revit_Find))
                    descChiave = descChiave.Substring(0, descChiave.IndexOf(" -" + Dichiarazioni_Globali.Prefisso_Revit_Find));
                if (descChiave.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find))
                    descChiave = descChiave.Substring(0, descChiave.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find));

                // The parts are joined without separators: plan "P1 - F1", tariff "A.01", formula
                // id 12 and description "Muro" give "P1 - F1A.0112Muro".
                GridElenco[IDX_COL_ESP_IDORD, Riga].Value = NomePianoCorrente + Dichiarazioni_Globali.TblEP[(int)IEp].Tariffa + IdFrm + descChiave;
            }
            else
            {
                // Same plan-name choice as in the branch above; only the tail of the key differs.
                if (Dichiarazioni_Globali.Gestione_Wbs)
                {
                    string tipo = Dichiarazioni_Globali.GetTipoEsp();
                    switch (tipo)
                    {
                        case "N": break;
                        case "A": NomePianoCorrente = NomePiano.Trim() + " - " + NomeFase.Trim(); break;
                        case "B": NomePianoCorrente = NomeFase.Trim() + " - " + NomePiano.Trim(); break;
                        case "P": NomePianoCorrente = NomePiano.Trim(); break;
                        case "F": NomePianoCorrente = NomeFase.Trim(); break;
                        default: break;
                    }
                }
                else
                {
                    NomePianoCorrente = "";
                }

                var descChiave = GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value.ToString();
                if (descChiave.Contains(" -" + Dichiarazioni_Globali.Prefisso_Revit_Find))
                    descChiave = descChiave.Substring(0, descChiave.IndexOf(" -" + Dichiarazioni_Globali.Prefisso_Revit_Find));
                if (descChiave.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find))
                    descChiave = descChiave.Substring(0, descChiave.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find));

                // Appends "_" and the trimmed code, so code "X1" turns the earlier example into
                // "P1 - F1A.0112Muro_X1".
                GridElenco[IDX_COL_ESP_IDORD, Riga].Value = NomePianoCorrente + Dichiarazioni_Globali.TblEP[(int)IEp].Tariffa + IdFrm + descChiave + "_" + Codice_Wbs.Trim();
            }

            // Concatenazioni WBS
            if (Codice_Wbs_Super != "")
                GridElenco[IDX_COL_ESP_IDORD, Riga].Value += "_" + Codice_Wbs_Super.Trim();
            // Like the super code above, the category and sub codes are appended only when
            // non-empty, in that order. Value is an object, so += joins its text form with the new
            // part, giving for example "..._X1_L2" when only the super code is "L2".
            if (Codice_Wbs_Cat != "")
                GridElenco[IDX_COL_ESP_IDORD, Riga].Value += "_" + Codice_Wbs_Cat.Trim();
            if (Codice_Wbs_Sub != "")
                GridElenco[IDX_COL_ESP_IDORD, Riga].Value += "_" + Codice_Wbs_Sub.Trim();

            GridElenco[IDX_COL_ESP_IDORD, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_IDORD, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_IDORD, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Codice Vista (colonna 1)
            GridElenco[IDX_COL_ESP_IDUNIV, Riga].Value = IdUniv;
            GridElenco[IDX_COL_ESP_IDUNIV, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_IDUNIV, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_IDUNIV, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // GUID (colonna 2)
            GridElenco[IDX_COL_ESP_IDCAD, Riga].Value = IdDato;
            GridElenco[IDX_COL_ESP_IDCAD, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_IDCAD, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_IDCAD, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Tariffa (3), Descr.Sintetica (4), U.M. (5)
            GridElenco[IDX_COL_ESP_TARIFFA, Riga].Value = Dichiarazioni_Globali.TblEP[(int)IEp].Tariffa;
            GridElenco[IDX_COL_ESP_TARIFFA, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_TARIFFA, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_TARIFFA, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The short description and unit come straight from the TblEP entry found through
            // IdEP.
            GridElenco[IDX_COL_ESP_DESC, Riga].Value = Dichiarazioni_Globali.TblEP[(int)IEp].DesSintetica;
            GridElenco[IDX_COL_ESP_DESC, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_DESC, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_DESC, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridElenco[IDX_COL_ESP_UNMIS, Riga].Value = Dichiarazioni_Globali.TblEP[(int)IEp].UnMisura;
            GridElenco[IDX_COL_ESP_UNMIS, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_UNMIS, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_UNMIS, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Prezzo1 (6) arrotondato a 2
            GridElenco[IDX_COL_ESP_PREZZO, Riga].Value = Dichiarazioni_Globali.ArrotondaSTR(Dichiarazioni_Globali.TblEP[(int)IEp].Prezzo1, 2);
            // The price cell holds the text returned by ArrotondaSTR with 2 as its second
            // argument.
            GridElenco[IDX_COL_ESP_PREZZO, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_PREZZO, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_PREZZO, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Parti Uguali (9) + valore calcolato (10)
            GridElenco[IDX_COL_ESP_PUVAR, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].PartiUguali;
            GridElenco[IDX_COL_ESP_PUVAR, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_PUVAR, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_PUVAR, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Dots become commas before evaluation, so "2.5" reaches Scomponi_FormulaCAD as "2,5".
            // Quantity cells pass true, true where descriptions pass false, false, and length,
            // width and height/weight follow the same pattern.
            GridElenco[IDX_COL_ESP_PUVAL, Riga].Value =
                Scomponi_FormulaCAD(Dichiarazioni_Globali.TblFrm[(int)IFrm].PartiUguali.Replace(".", ","), Elem, true, true);
            // Only the background is set on this evaluated cell.
            GridElenco[IDX_COL_ESP_PUVAL, Riga].Style.BackColor = COL;

            // Lunghezza (11) + valore (12)
            GridElenco[IDX_COL_ESP_LUNVAR, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].Lunghezza;
            GridElenco[IDX_COL_ESP_LUNVAR, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_LUNVAR, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_LUNVAR, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridElenco[IDX_COL_ESP_LUNVAL, Riga].Value =
                Scomponi_FormulaCAD(Dichiarazioni_Globali.TblFrm[(int)IFrm].Lunghezza.Replace(".", ","), Elem, true, true);
            // Unlike the parts-count value, the evaluated length also takes the text colour and
            // alignment.
            GridElenco[IDX_COL_ESP_LUNVAL, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_LUNVAL, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_LUNVAL, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Larghezza (13) + valore (14)
            GridElenco[IDX_COL_ESP_LARVAR, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].Larghezza;
            GridElenco[IDX_COL_ESP_LARVAR, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_LARVAR, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_LARVAR, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridElenco[IDX_COL_ESP_LARVAL, Riga].Value =
                Scomponi_FormulaCAD(Dichiarazioni_Globali.TblFrm[(int)IFrm].Larghezza.Replace(".", ","), Elem, true, true);
            GridElenco[IDX_COL_ESP_LARVAL, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_LARVAL, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_LARVAL, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Peso/Altezza (15) + valore (16)
            GridElenco[IDX_COL_ESP_ALTVAR, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].HPeso;
            GridElenco[IDX_COL_ESP_ALTVAR, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_ALTVAR, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_ALTVAR, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridElenco[IDX_COL_ESP_ALTVAL, Riga].Value = Scomponi_FormulaCAD(Dichiarazioni_Globali.TblFrm[(int)IFrm].HPeso.Replace(".", ","), Elem, true, true);
            GridElenco[IDX_COL_ESP_ALTVAL, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_ALTVAL, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_ALTVAL, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Multiriga (17)
            GridElenco[IDX_COL_ESP_MULTIR, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].Multiriga.ToString();
            // Multiriga and FlagNeg are shown as their ToString text.
            GridElenco[IDX_COL_ESP_MULTIR, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_MULTIR, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_MULTIR, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Negativo (18)
            GridElenco[IDX_COL_ESP_NEG, Riga].Value = Dichiarazioni_Globali.TblFrm[(int)IFrm].FlagNeg.ToString();
            GridElenco[IDX_COL_ESP_NEG, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_NEG, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_NEG, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // ProgMis (19)
            GridElenco[IDX_COL_ESP_PROGMIS, Riga].Value = Dichiarazioni_Globali.TblCmpt[(int)ITab].NumProgMis;
            // The measurement number takes the row's text colour but keeps the grid's default
            // background.
            GridElenco[IDX_COL_ESP_PROGMIS, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_PROGMIS, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Piano Analisi (20)
            GridElenco[IDX_COL_ESP_PIANO, Riga].Value = NomePianoCorrente;
            // Shows the plan name chosen for the key above, including one kept from an earlier
            // call.
            GridElenco[IDX_COL_ESP_PIANO, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_PIANO, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_PIANO, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // WBS extra (21, 22, 23)
            GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga].Value = Wbs_Super_Categoria;
            // The WBS columns show the names as parsed or resolved, or the default text when the
            // phase supplied none.
            GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridElenco[IDX_COL_ESP_WBS_CAT, Riga].Value = Wbs_Categoria;
            GridElenco[IDX_COL_ESP_WBS_CAT, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_WBS_CAT, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_WBS_CAT, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga].Value = Wbs_Sub_Categoria;
            GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Codice Wbs (25)
            GridElenco[IDX_COL_ESP_CODICE_WBS, Riga].Value = Codice_Wbs;
            // Codice_Wbs is shown as parsed; it is never resolved as a parameter.
            GridElenco[IDX_COL_ESP_CODICE_WBS, Riga].Style.BackColor = COL;
            GridElenco[IDX_COL_ESP_CODICE_WBS, Riga].Style.ForeColor = FCOL;
            GridElenco[IDX_COL_ESP_CODICE_WBS, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Ordinamento (24) vuoto
            GridElenco[IDX_COL_ESP_ORDINAMENTO, Riga].Value = "";

            // Pulizia righe a 0
            TestVal = Val1 = Val2 = Val3 = 0;
            StrTestVal = StrVal1 = StrVal2 = StrVal3 = "";

            try
            {
                StrTestVal = GridElenco[IDX_COL_ESP_PUVAL, Riga].EditedFormattedValue.ToString();
                StrVal1 = GridElenco[IDX_COL_ESP_LUNVAL, Riga].EditedFormattedValue.ToString();
                StrVal2 = GridElenco[IDX_COL_ESP_LARVAL, Riga].EditedFormattedValue.ToString();
                StrVal3 = GridElenco[IDX_COL_ESP_ALTVAL, Riga].EditedFormattedValue.ToString();

                if (StrTestVal != "") TestVal = Convert.ToDouble(StrTestVal);
                if (StrVal1 != "") Val1 = Convert.ToDouble(StrVal1);
                if (StrVal2 != "") Val2 = Convert.ToDouble(StrVal2);
                if (StrVal3 != "") Val3 = Convert.ToDouble(StrVal3);

                // The row is removed only when all four are zero. Parts "2" with empty dimensions
                // keeps it, while "0", "0", "" and "" removes it. Any exception while reading or
                // converting is swallowed, and the row stays.
                if (TestVal == 0 && Val1 == 0 && Val2 == 0 && Val3 == 0)
                    GridElenco.Rows.RemoveAt(Riga);
            }
            catch
            {
            }

            // Control.Update repaints the grid's invalidated areas at once.
            GridElenco.Update();
            // Riga + 1 is the row count right after the add, read before any removal above.
            Lbl_Righe.Text = Kernel_Lingua.cl.Str(3702) + " " + (Riga + 1).ToString();
        }
        #endregion

        /// <summary>
        /// Takes a file path and has an empty body, so a call changes nothing.
        /// </summary>
        private void Gestione_Xlam(string File_Tmp)
        {
        }

        /// <summary>
        /// The result depends only on the three category strings; the file name plays no part in
        /// it.
        /// </summary>
        public string LeggiFileXpwe_EP(string FileDaLeggere, string Stringa_SuperCategorie,
            string Stringa_Categorie, string Stringa_SubCategorie)
        {
            // Joined in order with no separator: "A", "B" and "C" give "ABC", and a null part adds
            // nothing, since string concatenation treats null as empty.
            return Stringa_SuperCategorie + Stringa_Categorie + Stringa_SubCategorie;
        }
    }
}
