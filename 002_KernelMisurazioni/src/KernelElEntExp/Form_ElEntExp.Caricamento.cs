/*
 * Fills the export grid with the measurements bound to the current Revit selection.
 * CaricaGridElenco first resets the per-run state, then handles measurement test mode, which only
 * evaluates one formula, and checks the license. For each selected element it scans TblCmpt for
 * entries naming the element's id or its family, and passes each one to CaricaRigoGrid.
 * CaricaRigoGrid looks up the formula and price-list rows, picks colours, parses the WBS levels
 * out of the phase text, writes one row through Imposta_Cella and drops it again if all four
 * values are zero. The Old_* fields keep the values of the last row prepared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using KernelDichiarazioni;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Revit twin of CaricaGridElencoCAD: one grid row for every measurement (TblCmpt) that
        /// names a selected element by its id (E row) or by its family (F row). In measurement
        /// test mode it only evaluates Contenuto_Simulazione_Campo on Simulazione_Elemento.
        /// </summary>
        public void CaricaGridElenco(System.Windows.Forms.Form Frm_Status_Bar, ProgressBar StBar, bool Aggiorna, Form_ElEntExp Frm)
        {
            // Zero means no cap on the number of rows; a positive value comes from a trial
            // license.
            long QtaEntitàLicenzaTrial = 0;

            // Setting the Old_* values to -1 ensures that no row from an earlier run counts as the
            // previous one.
            Old_IdFrm = -1;
            Old_IdEP = -1;
            Old_Iep = -1;
            Old_Ifrm = -1;

            // The orphan lists and the validated-element list restart empty, with their counters
            // at zero.
            Elenco_Orfani_Ev = new bool[0];
            Elenco_Orfani_Tipo_Elemento = new string[0];
            Elenco_Orfani_Famiglia = new string[0];
            Elenco_Orfani_Categoria = new string[0];
            Elenco_Orfani_ID = new string[0];
            Indice_Elenco_Orfani = 0;

            Elenco_Elementi_Convalidati = new string[0];
            Indice_Elementi_Convalidati = 0;

            FunzioneInterrotta = false;
            ElencoEntitaNonComputate = "";

            // Test mode resolves only Contenuto_Simulazione_Campo on the simulated element and
            // returns before the license check and the grid fill; a value that fails to convert
            // becomes 0.
            if (Dichiarazioni_Globali.TestMisurazione)
            {
                Element Simulato = RRD.Simulazione_Elemento;
                if (Simulato == null) return;
                string CatSim = RRD_Revit.CalcCat(Simulato);
                CaricaVariabiliComputo(Convert.ToInt64(Simulato.Id.ToString()), RRD_Revit.TrovaFamiglia(CatSim, Simulato), CatSim, -1, Simulato);
                // "." is turned into "," before the formula is split, and Scomponi_Formula is
                // called with both flags true, as for the value columns in CaricaRigoGrid.
                string Valore = RisolviEquazione(Scomponi_Formula(Dichiarazioni_Globali.Contenuto_Simulazione_Campo.Replace(".", ","), Simulato, true, true));
                try { Dichiarazioni_Globali.Valore_Simulazione_Campo = Convert.ToDouble(Valore); }
                catch { Dichiarazioni_Globali.Valore_Simulazione_Campo = 0; }
                return;
            }

            // On a failed license check the method returns with the grid unchanged, though the
            // lists above have already been reset.
            if (!License_Manager.Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path))
            {
                return;
            }

            QtaEntitàLicenzaTrial = License_Manager.Form_Licenze.QtaEntitàGestibili;

            // A trial user is told the row limit, built from strings 450 and 451 around the count.
            if (QtaEntitàLicenzaTrial > 0 & License_Manager.Form_Licenze.TipoUtilizzo == "Trial")
            {
                string WMsg = Kernel_Lingua.cl.Str(450) + QtaEntitàLicenzaTrial.ToString() + Kernel_Lingua.cl.Str(451);
                MessageBox.Show(this, WMsg, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (RRD_Revit.SelezioneAttiva == null) return;

            // Ids that no longer resolve to an element are skipped before the progress bar moves.
            foreach (ElementId Id in RRD_Revit.SelezioneAttiva)
            {
                Element Elem = RRD.Revit.UIDoc.Document.GetElement(Id);
                if (Elem == null) continue;

                KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);

                string IdEnt = Elem.Id.ToString();
                string Categoria = RRD_Revit.CalcCat(Elem);
                string Famiglia = RRD_Revit.TrovaFamiglia(Categoria, Elem);

                // TblCmpt is read from index 1 to MaxCmpt; an entry that cannot be read counts as
                // empty and is skipped.
                for (long i = 1; i <= Dichiarazioni_Globali.MaxCmpt; i++)
                {
                    string WStr;
                    try
                    {
                        WStr = Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                    }
                    catch
                    {
                        WStr = "";
                    }
                    // An entry matches when its IdEnt equals this element's id or the name of its
                    // family.
                    if (WStr == "" || (WStr != IdEnt && WStr != Famiglia)) continue;

                    // "E" marks a measurement bound to the element itself, "F" one bound to its
                    // family; id equality is tested first.
                    string TipoRigo = WStr == IdEnt ? "E" : "F";
                    long IdFrm = Dichiarazioni_Globali.TblCmpt[i].IdFrm;

                    CaricaVariabiliComputo(Convert.ToInt64(IdEnt), Famiglia, Categoria, IdFrm, Elem);

                    // The cap counts rows already in the grid, so rows removed for being zero do
                    // not use it up; once the cap is reached, later matches are skipped but the
                    // scan goes on.
                    if (QtaEntitàLicenzaTrial > 0 && GridElenco.Rows.Count >= QtaEntitàLicenzaTrial) continue;

                    // For element 123456, formula 7 and family "Muro", an F row gets IdDato
                    // "S:<category>=123456" and IdUniv "S:Muro=123456=7", while an E row gets
                    // "123456" and "123456=7".
                    if (TipoRigo == "E")
                        CaricaRigoGrid("E", IdEnt, IdEnt + "=" + IdFrm.ToString().Trim(), Categoria, i, Elem);
                    else
                        CaricaRigoGrid("F", "S:" + Categoria.Trim() + "=" + IdEnt, "S:" + Famiglia.Trim() + "=" + IdEnt + "=" + IdFrm.ToString().Trim(), Categoria, i, Elem);

                    // The id is added once per matching measurement, so an element with two
                    // measurements is listed twice.
                    Array.Resize(ref Elenco_Elementi_Convalidati, Indice_Elementi_Convalidati + 1);
                    Elenco_Elementi_Convalidati[Indice_Elementi_Convalidati] = IdEnt;
                    Indice_Elementi_Convalidati++;
                }
            }
        }

        /// <summary>
        /// Revit twin of CaricaRigoGridCAD: adds the row of measurement ITab for Elem, with the
        /// formulas of its TblFrm row resolved on the element; a row whose four values are all
        /// zero is removed again.
        /// </summary>
        private void CaricaRigoGrid(string TipoDato, string IdDato, string IdUniv, string Categoria, long ITab, Element Elem)
        {
            // COL is the row background and FCOL the text colour.
            Color COL;
            Color FCOL;

            // ITab is the TblCmpt index; its IdFrm is mapped to a TblFrm index, which gives the
            // price-list id.
            long IdFrm = Dichiarazioni_Globali.TblCmpt[(int)ITab].IdFrm;
            long IFrm = rrd.TrovaITblFrm(IdFrm);
            long IdEP = Dichiarazioni_Globali.TblFrm[(int)IFrm].IdEP;

            // Later assignments override earlier ones: "(Global)" blue beats the Materiali colour,
            // which beats the E/F colour.
            if (TipoDato == "E")
                COL = COL_VERDE;
            else
                COL = Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni");
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].TipoEntita.Contains("Materiali"))
                COL = Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].NomeFrm.Contains("(Global)"))
                COL = COL_BLU;
            // Only FlagNeg equal to true switches the text to the Detrazioni colour.
            if (Dichiarazioni_Globali.TblFrm[(int)IFrm].FlagNeg != true)
                FCOL = COL_NERO;
            else
                FCOL = Dichiarazioni_Globali.AssegnaColore(null, "Detrazioni");

            // When the price-list item is not found, the method returns before any row or Old_*
            // value is written.
            long IEp = rrd.TrovaITblEP(IdEP);
            if (IEp < 1) return;

            // The text of string 1155 is the default for every WBS level, and Parametro_Wbs also
            // treats it as no category.
            string Nessuna = Kernel_Lingua.cl.Str(1155);
            string Wbs_Super_Categoria = Nessuna;
            string Wbs_Categoria = Nessuna;
            string Wbs_Sub_Categoria = Nessuna;
            string Codice_Wbs = "";
            string Codice_Wbs_Super = "";
            string Codice_Wbs_Cat = "";
            string Codice_Wbs_Sub = "";

            // Phase text "C$super$category$sub$code" (or "D$…"), as read by CaricaRigoGridCAD; a
            // category starting with CaratteriParametriCat names an element parameter.
            string FaseTrim = (Dichiarazioni_Globali.TblFrm[(int)IFrm].Fase ?? "").Trim();
            // Levels are parsed only when WBS management is on and the phase starts with "C$" or
            // "D$"; otherwise all three stay at the default.
            if ((Dichiarazioni_Globali.Gestione_Wbs || Dichiarazioni_Globali.Gestione_Wbs_Multilivello) && FaseTrim.Length > 1
                && (FaseTrim.Substring(0, 1) == "C" || FaseTrim.Substring(0, 1) == "D") && FaseTrim.Substring(1, 1) == "$")
            {
                // Splitting into at most 4 parts keeps any further '$' inside the code;
                // "C$A$B$C$01" gives A, B and C as the levels and "01" as the code.
                string[] Parti = FaseTrim.Substring(2).Split(new[] { '$' }, 4);
                // Two parts set only the super level, three set all levels, and only four also set
                // the code and look up parameter-named levels.
                if (Parti.Length > 1) Wbs_Super_Categoria = Parti[0];
                if (Parti.Length > 2) { Wbs_Categoria = Parti[1]; Wbs_Sub_Categoria = Parti[2]; }
                if (Parti.Length > 3)
                {
                    Codice_Wbs = Parti[3];
                    Wbs_Super_Categoria = Parametro_Wbs(Wbs_Super_Categoria, Elem, ref Codice_Wbs_Super);
                    Wbs_Categoria = Parametro_Wbs(Wbs_Categoria, Elem, ref Codice_Wbs_Cat);
                    Wbs_Sub_Categoria = Parametro_Wbs(Wbs_Sub_Categoria, Elem, ref Codice_Wbs_Sub);
                }
            }

            // These become the previous-row values before the row is added, even if the row is
            // removed again below.
            Old_IdFrm = IdFrm;
            Old_IdEP = IdEP;
            Old_Iep = IEp;
            Old_Ifrm = IFrm;
            Old_Wbs_Super_Categoria = Wbs_Super_Categoria;
            Old_Wbs_Categoria = Wbs_Categoria;
            Old_Wbs_Sub_Categoria = Wbs_Sub_Categoria;
            Old_Codice_Wbs = Codice_Wbs;

            // The row is appended at the end, so Riga is its index.
            GridElenco.Rows.Add();
            int Riga = GridElenco.Rows.Count - 1;
            RecFormula Frm = Dichiarazioni_Globali.TblFrm[(int)IFrm];
            RecEP Ep = Dichiarazioni_Globali.TblEP[(int)IEp];

            // Every form of the id placeholder is stripped and the result trimmed, leaving the
            // bare description.
            string desc = Frm.Descrizione ?? "";
            desc = desc.Replace("- Id:", "").Replace(" - Id:", "").Replace("  - $IdEn$", "").Replace("  -  $IdEn$", "").Replace(" -  $IdEn$", "")
                       .Replace(" - $IdEn$", "").Replace("- $IdEn$", "").Replace("-$IdEn$", "").Replace(" -$IdEn$", "").Replace("$IdEn$", "").Trim();
            // With Revit_Find on, a multi-row description gets the find prefix, the element id and
            // ")" appended, so each element's row can be traced back.
            if (Frm.Multiriga.ToString().ToLower() == "true" && Dichiarazioni_Globali.Revit_Find)
            {
                if (desc != "")
                    desc = desc + " -" + Dichiarazioni_Globali.Prefisso_Revit_Find + Elem.Id.ToString() + ")";
                else
                    desc = (Dichiarazioni_Globali.Prefisso_Revit_Find + Elem.Id.ToString() + ")").Trim();
            }
            else if (Frm.Multiriga.ToString().ToLower() == "true")
            {
                // Without Revit_Find, a multi-row formula keeps its description unstripped.
                desc = Frm.Descrizione ?? "";
            }
            // Column 7 keeps the formula's raw description and column 8 its text resolved on the
            // element.
            Imposta_Cella(7, Riga, Frm.Descrizione, COL, FCOL);
            Imposta_Cella(8, Riga, Scomponi_Formula(desc, Elem, false, false), COL, FCOL);

            // The level label joins NomePiano and NomeFase in the order set by the export type; an
            // unknown type keeps the label of the previous row.
            if (Dichiarazioni_Globali.Gestione_Wbs)
            {
                switch (Dichiarazioni_Globali.GetTipoEsp())
                {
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

            // The key uses the resolved description cut before the Revit find marker, so the
            // element id does not enter the key and equal measurements on different elements share
            // it.
            string descChiave = GridElenco[IDX_COL_ESP_DESCVAL, Riga].Value.ToString();
            if (descChiave.Contains(" -" + Dichiarazioni_Globali.Prefisso_Revit_Find))
                descChiave = descChiave.Substring(0, descChiave.IndexOf(" -" + Dichiarazioni_Globali.Prefisso_Revit_Find));
            if (descChiave.Contains(Dichiarazioni_Globali.Prefisso_Revit_Find))
                descChiave = descChiave.Substring(0, descChiave.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find));

            // For example, an empty level label, tariff "A.01", formula 7, description "Muro" and
            // WBS code "01" give "A.017Muro_01".
            string Chiave = NomePianoCorrente + Ep.Tariffa + IdFrm + descChiave;
            if (Codice_Wbs.Trim() != "") Chiave += "_" + Codice_Wbs.Trim();
            if (Codice_Wbs_Super != "") Chiave += "_" + Codice_Wbs_Super.Trim();
            if (Codice_Wbs_Cat != "") Chiave += "_" + Codice_Wbs_Cat.Trim();
            if (Codice_Wbs_Sub != "") Chiave += "_" + Codice_Wbs_Sub.Trim();

            Imposta_Cella(0, Riga, Chiave, COL, FCOL);
            Imposta_Cella(1, Riga, IdUniv, COL, FCOL);
            Imposta_Cella(2, Riga, IdDato, COL, FCOL);
            Imposta_Cella(3, Riga, Ep.Tariffa, COL, FCOL);
            Imposta_Cella(4, Riga, Ep.DesSintetica, COL, FCOL);
            Imposta_Cella(5, Riga, Ep.UnMisura, COL, FCOL);
            // The price cell shows Prezzo1 at 2 decimals whatever price the Excel export later
            // selects.
            Imposta_Cella(6, Riga, Dichiarazioni_Globali.ArrotondaSTR(Ep.Prezzo1, 2), COL, FCOL);
            Imposta_Cella(9, Riga, Frm.PartiUguali, COL, FCOL);
            // Each value column holds its formula with "." changed to "," and resolved on the
            // element, next to the raw formula in the column before it.
            Imposta_Cella(IDX_COL_ESP_PUVAL, Riga, Scomponi_Formula((Frm.PartiUguali ?? "").Replace(".", ","), Elem, true, true), COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_LUNVAR, Riga, Frm.Lunghezza, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_LUNVAL, Riga, Scomponi_Formula((Frm.Lunghezza ?? "").Replace(".", ","), Elem, true, true), COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_LARVAR, Riga, Frm.Larghezza, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_LARVAL, Riga, Scomponi_Formula((Frm.Larghezza ?? "").Replace(".", ","), Elem, true, true), COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_ALTVAR, Riga, Frm.HPeso, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_ALTVAL, Riga, Scomponi_Formula((Frm.HPeso ?? "").Replace(".", ","), Elem, true, true), COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_MULTIR, Riga, Frm.Multiriga.ToString(), COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_NEG, Riga, Frm.FlagNeg.ToString(), COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_PROGMIS, Riga, Dichiarazioni_Globali.TblCmpt[(int)ITab].NumProgMis, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_PIANO, Riga, NomePianoCorrente, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_WBS_SUPER_CAT, Riga, Wbs_Super_Categoria, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_WBS_CAT, Riga, Wbs_Categoria, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_WBS_SUB_CAT, Riga, Wbs_Sub_Categoria, COL, FCOL);
            Imposta_Cella(IDX_COL_ESP_CODICE_WBS, Riga, Codice_Wbs, COL, FCOL);
            GridElenco[IDX_COL_ESP_ORDINAMENTO, Riga].Value = "";

            // A row whose four values are all zero is removed again; an empty cell counts as 0,
            // and any conversion failure leaves the row in place.
            try
            {
                double Val0 = 0, Val1 = 0, Val2 = 0, Val3 = 0;
                string S0 = GridElenco[IDX_COL_ESP_PUVAL, Riga].EditedFormattedValue.ToString();
                string S1 = GridElenco[IDX_COL_ESP_LUNVAL, Riga].EditedFormattedValue.ToString();
                string S2 = GridElenco[IDX_COL_ESP_LARVAL, Riga].EditedFormattedValue.ToString();
                string S3 = GridElenco[IDX_COL_ESP_ALTVAL, Riga].EditedFormattedValue.ToString();
                if (S0 != "") Val0 = Convert.ToDouble(S0);
                if (S1 != "") Val1 = Convert.ToDouble(S1);
                if (S2 != "") Val2 = Convert.ToDouble(S2);
                if (S3 != "") Val3 = Convert.ToDouble(S3);
                if (Val0 == 0 && Val1 == 0 && Val2 == 0 && Val3 == 0)
                    GridElenco.Rows.RemoveAt(Riga);
            }
            catch
            {
            }

            // The counter is updated after any removal, so it shows the rows kept.
            Lbl_Righe.Text = Kernel_Lingua.cl.Str(3702) + " " + GridElenco.Rows.Count.ToString();
        }

        /// <summary>
        /// A level that starts with the parameter marker names an element parameter: the marker is
        /// removed, the parameter is read as "$$p$&lt;name&gt;$$", and its value becomes both the
        /// returned level text and Codice.
        /// </summary>
        private string Parametro_Wbs(string Categoria, Element Elem, ref string Codice)
        {
            string Marcatore = Dichiarazioni_Globali.CaratteriParametriCat;
            // Empty, the "none" text in any case, and the bare marker all fall through, leaving
            // Codice unchanged.
            if (Categoria != "" && Categoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper()
                && Categoria.Length > Marcatore.Length && Categoria.StartsWith(Marcatore))
            {
                Codice = LeggiValoreParametro("$$p$" + Categoria.Replace(Marcatore, "") + "$$", Elem, true, false);
                return Codice;
            }
            return Categoria;
        }

        /// <summary>
        /// Writes a value together with the row colours and centred alignment, so every cell in a
        /// row looks the same.
        /// </summary>
        private void Imposta_Cella(int Colonna, int Riga, object Valore, Color COL, Color FCOL)
        {
            GridElenco[Colonna, Riga].Value = Valore;
            GridElenco[Colonna, Riga].Style.BackColor = COL;
            GridElenco[Colonna, Riga].Style.ForeColor = FCOL;
            GridElenco[Colonna, Riga].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
    }
}
