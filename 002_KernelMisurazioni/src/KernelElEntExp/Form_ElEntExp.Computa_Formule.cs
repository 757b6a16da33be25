using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {

        private void ComputaFormule(System.Windows.Forms.Form Frm_Status_Bar,
                              System.Windows.Forms.ProgressBar StBar)
        {
            int I;
            string PvcF;
            // Ogni riga può sommarsi con le VRD nel Sommatore cumulo intestazione

            int IndiceIntestazioni = 0;
            bool HoSaltatoUnaRiga = false;
            string PvcV;
            int Indice_Inizio;
            int Indice_Fine;
            //
            int[,] Indici = new int[3, 100000];

            //---
            IndiceIntestazioni = 1;

            // A first row without an IDORD value stops the whole computation.
            if (GridElenco[IDX_COL_ESP_IDORD, 0].Value == null) return;

            //Indicatore dell'ultima intestazione
            PvcV = GridElenco[IDX_COL_ESP_IDORD, 0].Value.ToString();

            // Indici[0,g], [1,g] and [2,g] hold the first row, last row and row count of heading
            // group g, counted from 1; there is room for 100000 groups, and group 1 starts at row
            // 0.
            Indici[0, IndiceIntestazioni] = 0;
            Indici[1, IndiceIntestazioni] = 1;
            Indici[2, IndiceIntestazioni] = 1;

            Indice_Inizio = 0;
            Indice_Fine = GridElenco.Rows.Count - 1;

            for (I = Indice_Inizio; I <= Indice_Fine; I++)
            {
                KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                try
                {
                    // A new IDORD value closes the open group at I-1 and opens one at I. Example:
                    // for A,A,B,B,B, group 1 closes as rows 0 to 1 (2 rows) at I=2. At the last
                    // row the value is still B, so group 2 ends at 4 with 3 rows. The one-row
                    // group opened there is never reached by later passes.
                    if (PvcV != GridElenco[IDX_COL_ESP_IDORD, I].Value.ToString() || (I == GridElenco.Rows.Count - 1))
                    {
                        Indici[1, IndiceIntestazioni] = I - 1;
                        // At the last row an unchanged value belongs to the open group, so its end
                        // moves one row on.
                        if(I == GridElenco.Rows.Count - 1 && (PvcV == GridElenco[IDX_COL_ESP_IDORD, I].Value.ToString()))
                        {
                            Indici[1, IndiceIntestazioni] = Indici[1, IndiceIntestazioni] + 1;
                        }
                        Indici[2, IndiceIntestazioni] = Indici[1, IndiceIntestazioni] - Indici[0, IndiceIntestazioni] + 1;
                        IndiceIntestazioni++;
                        //
                        Indici[0, IndiceIntestazioni] = I;
                        Indici[1, IndiceIntestazioni] = I;
                        Indici[2, IndiceIntestazioni] = 1;
                        PvcV = GridElenco[IDX_COL_ESP_IDORD, I].Value.ToString();
                    }

                    // Repeated until no @SQRT is left in any letter case; each call must remove at
                    // least one or the loop never ends.
                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString().ToUpper(), "@SQRT") > 0)
                    {
                        GridElenco[IDX_COL_ESP_PUVAL, I].Value = SostituisciSQRT(GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString());
                    }

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString().ToUpper(), "@SQRT") > 0)
                    {
                        GridElenco[IDX_COL_ESP_LUNVAL, I].Value = SostituisciSQRT(GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString());
                    }

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1,GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString().ToUpper(), "@SQRT") > 0)
                    {
                        GridElenco[IDX_COL_ESP_LARVAL, I].Value = SostituisciSQRT(GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString());
                    }

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString().ToUpper(), "@SQRT") > 0)
                    {
                        GridElenco[IDX_COL_ESP_ALTVAL, I].Value = SostituisciSQRT(GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString());
                    }
                }
                catch (System.Exception ex)
                {
                    string _CopiaInClipboard = GridElenco[IDX_COL_ESP_IDCAD, I].Value.ToString();
                    if (_CopiaInClipboard.Contains("="))
                    {
                        _CopiaInClipboard = _CopiaInClipboard.Substring(_CopiaInClipboard.LastIndexOf("=") + 1);
                        Clipboard.Clear();
                        Clipboard.SetText(_CopiaInClipboard);
                    }

                    string _FormuParziale = GridElenco[IDX_COL_ESP_DESC, I].Value.ToString();
                    string _FormuVal = GridElenco[IDX_COL_ESP_PUVAR, I].Value.ToString(); // Formula misura
                    string _FormuLuVal = GridElenco[IDX_COL_ESP_LUNVAR, I].Value.ToString(); // Formula Lunghezza
                    string _FormuLaVal = GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString(); // Formula Larghezza calcolata
                    string _FormuAlVal = GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString(); // Formula Altezza calcolata

                    System.Windows.Forms.MessageBox.Show(this, "Err. n° 38" + Environment.NewLine +
                                                 Environment.NewLine + Kernel_Lingua.cl.Str(349) + Environment.NewLine +
                                                 Environment.NewLine + "'" + _FormuParziale + "'" + Environment.NewLine +
                                                 Environment.NewLine + Kernel_Lingua.cl.Str(350) + _FormuVal + Environment.NewLine + Kernel_Lingua.cl.Str(351) + _FormuLuVal + Environment.NewLine + Kernel_Lingua.cl.Str(352) + _FormuLaVal + Environment.NewLine + Kernel_Lingua.cl.Str(353) + _FormuAlVal + Environment.NewLine + Environment.NewLine +
                                                 "Nome del Tipo e IdEnt Revit: " + GridElenco[IDX_COL_ESP_IDCAD, I].Value.ToString() + Environment.NewLine + Environment.NewLine +
                                                 "IdEnt Revit: " + _CopiaInClipboard + " (Copiato negli appunti di Windows)" + Environment.NewLine + Environment.NewLine +
                                                 "Index (TblFrm): " + I + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(319) + Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + "ElvoLor" + Kernel_Lingua.cl.Str(354), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    GridElenco.Rows.Clear();

                    // Skips the later passes; the sorting copy at the end then finds no rows.
                    HoSaltatoUnaRiga = true;
                    I = Indice_Fine + 1;
                }
            }

            if (HoSaltatoUnaRiga == false)
            {
                //Secondo ciclo di ricerca formule contenenti la parola riservata: "@COUNT"
                IndiceIntestazioni = 1;

                for (I = Indice_Inizio; I <= Indice_Fine; I++)
                {
                    KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                    // Groups are contiguous, so moving on at most one group per row keeps
                    // IndiceIntestazioni in step with I.
                    if (I > Indici[1, IndiceIntestazioni]) IndiceIntestazioni++;

                    PvcF = "";

                    // @COUNT is replaced by the row count of the row's heading group, truncated to
                    // NDecExp decimals. Example: in a group of 3 rows, "@Count*2" becomes "3*2".
                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString().ToUpper(), "@COUNT") > 0)
                    {
                        PvcF = GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString().Replace("@Count", KernelDichiarazioni.Dichiarazioni_Globali.Tronca(Indici[2, IndiceIntestazioni], KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString());
                        GridElenco[IDX_COL_ESP_PUVAL, I].Value = PvcF;
                    }

                    PvcF = "";

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString().ToUpper(), "@COUNT") > 0)
                    {
                        PvcF = GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString().Replace("@Count", KernelDichiarazioni.Dichiarazioni_Globali.Tronca(Indici[2, IndiceIntestazioni], KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString());
                        GridElenco[IDX_COL_ESP_LUNVAL, I].Value = PvcF;
                    }

                    PvcF = "";

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString().ToUpper(), "@COUNT") > 0)
                    {
                        PvcF = GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString().Replace("@Count", KernelDichiarazioni.Dichiarazioni_Globali.Tronca(Indici[2, IndiceIntestazioni], KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString());
                        GridElenco[IDX_COL_ESP_LARVAL, I].Value = PvcF;
                    }

                    PvcF = "";

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString().ToUpper(), "@COUNT") > 0)
                    {
                        PvcF = GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString().Replace("@Count", KernelDichiarazioni.Dichiarazioni_Globali.Tronca(Indici[2, IndiceIntestazioni], KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString());
                        GridElenco[IDX_COL_ESP_ALTVAL, I].Value = PvcF;
                    }
                }

                //Terzo ciclo di ricerca formule contenenti la parola riservata: "@SUM"
                IndiceIntestazioni = 1;

                for (I = Indice_Inizio; I <= Indice_Fine; I++)
                {
                    KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                    if (I > Indici[1, IndiceIntestazioni]) IndiceIntestazioni++;

                    PvcV = GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString();

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, PvcV.ToUpper(), "@SUM") > 0)
                    {
                        // @SUM is resolved over the rows of the current heading group, from its
                        // first to its last row.
                        PvcV = RisolviFor(PvcV, IDX_COL_ESP_PUVAL, Indici[0, IndiceIntestazioni], Indici[1, IndiceIntestazioni], 1);
                    }

                    PvcV = GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString();

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, PvcV.ToUpper(), "@SUM") > 0)
                    {
                        PvcV = RisolviFor(PvcV, IDX_COL_ESP_LUNVAL, Indici[0, IndiceIntestazioni], Indici[1, IndiceIntestazioni], 1);
                    }

                    PvcV = GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString();

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, PvcV.ToUpper(), "@SUM") > 0)
                    {
                        PvcV = RisolviFor(PvcV, IDX_COL_ESP_LARVAL, Indici[0, IndiceIntestazioni], Indici[1, IndiceIntestazioni], 1);
                    }

                    PvcV = GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString();

                    if (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, PvcV.ToUpper(), "@SUM") > 0)
                    {
                        PvcV = RisolviFor(PvcV, 16, Indici[0, IndiceIntestazioni], Indici[1, IndiceIntestazioni], 1);
                    }
                }
                //

                bool HoModificato = true;
                int _Avanzamento = 0;
                int _FinePrezzi = 0;
                //Ricerca Doppioni e uniche voci nella DESCRIZIONE
                for (I = Indice_Inizio; I <= Indice_Fine; I++)
                {
                    KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                    _FinePrezzi = I;

                    if (Indice_Fine > 2 && (I < (Indice_Fine - 1)))
                    {
                        //Ok lo faccio solo se ci sono almeno 3 voci
                        HoModificato = true;

                        _Avanzamento = I + 1;

                        while (HoModificato)
                        {
                            HoModificato = false;

                            KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar); // Per: Intestazioni uguali dal numero 6888 (Per: # Formula di SUM) che Clona le linee 33942/44541 (Il programma si blocca quando compila).

                            if ((GridElenco[IDX_COL_ESP_TARIFFA, I].Value.ToString() == GridElenco[IDX_COL_ESP_TARIFFA, _Avanzamento].Value.ToString()) &&
                                (GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString() == GridElenco[IDX_COL_ESP_PUVAL, _Avanzamento].Value.ToString()) &&
                                (GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString() == GridElenco[IDX_COL_ESP_LUNVAL, _Avanzamento].Value.ToString()) &&
                                (GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString() == GridElenco[IDX_COL_ESP_LARVAL, _Avanzamento].Value.ToString()) &&
                                (GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString() == GridElenco[IDX_COL_ESP_ALTVAL, _Avanzamento].Value.ToString()))
                            {
                                HoModificato = true;
                                _FinePrezzi = _Avanzamento;
                                _Avanzamento = _Avanzamento + 1;
                            }

                            if (_Avanzamento >= Indice_Fine)
                            {
                                HoModificato = false;
                            }
                        }

                        int _NumeroRigaDaSviluppare = _FinePrezzi + 1;

                        GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString()); //Toglie gli spazi dentro le parentesi

                        // Each RisolviQuadre call must remove at least one "[" or this loop never
                        // ends.
                        while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString(), "[") > 0)
                        {
                            GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString());
                        }

                        GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value = RCharExp(GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, _NumeroRigaDaSviluppare].Value.ToString());

                        GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString()); //Toglie gli spazi dentro le parentesi
                        while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString(), "[") > 0)
                        {
                            GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString());
                        }

                        GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value = RCharExp(GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, _NumeroRigaDaSviluppare].Value.ToString());

                        GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString()); //Toglie gli spazi dentro le parentesi
                        while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString(), "[") > 0)
                        {
                            GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString());
                        }

                        GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value = RCharExp(GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, _NumeroRigaDaSviluppare].Value.ToString());

                        GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString()); //Toglie gli spazi dentro le parentesi
                        while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString(), "[") > 0)
                        {
                            GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString());
                        }

                        GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value = RCharExp(GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, _NumeroRigaDaSviluppare].Value.ToString());

                        // @INT is tested on the formula column but stripped from the value column,
                        // which is also upper-cased. The operators are then resolved in order:
                        // brackets, then parentheses, then * and / before + and -. The result goes
                        // to SostituisciINT.
                        if (GridElenco[IDX_COL_ESP_ALTVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            //Pulisce dal vb.net
                            GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value = GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                            Scomponi(IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare, "[", true);
                            Scomponi(IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare, "(", true);
                            Scomponi(IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare, "*", true);
                            Scomponi(IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare, "/", true);
                            Scomponi(IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare, "+", true);
                            Scomponi(IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare, "-", true);

                            if (GridElenco[IDX_COL_ESP_ALTVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                            {
                                GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value = SostituisciINT(GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString());
                            }
                        }

                        if (GridElenco[IDX_COL_ESP_LARVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            //Pulisce dal vb.net
                            GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value = GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                            Scomponi(IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare, "[", true);
                            Scomponi(IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare, "(", true);
                            Scomponi(IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare, "*", true);
                            Scomponi(IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare, "/", true);
                            Scomponi(IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare, "+", true);
                            Scomponi(IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare, "-", true);

                            if (GridElenco[IDX_COL_ESP_LARVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                            {
                                GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value = SostituisciINT(GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString());
                            }
                        }

                        if (GridElenco[IDX_COL_ESP_LUNVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            //Pulisce dal vb.net
                            GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value = GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                            Scomponi(IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare, "[", true);
                            Scomponi(IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare, "(", true);
                            Scomponi(IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare, "*", true);
                            Scomponi(IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare, "/", true);
                            Scomponi(IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare, "+", true);
                            Scomponi(IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare, "-", true);

                            if ((GridElenco[IDX_COL_ESP_LUNVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT")))
                            {
                                GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value = SostituisciINT(GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString());
                            }
                        }

                        if (GridElenco[IDX_COL_ESP_PUVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            //Pulisce dal vb.net
                            GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value = GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                            Scomponi(IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare, "[", true);
                            Scomponi(IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare, "(", true);
                            Scomponi(IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare, "*", true);
                            Scomponi(IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare, "/", true);
                            Scomponi(IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare, "+", true);
                            Scomponi(IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare, "-", true);

                            if (GridElenco[IDX_COL_ESP_PUVAR, _NumeroRigaDaSviluppare].Value.ToString().ToUpper().Contains("@INT"))
                            {
                                GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value = SostituisciINT(GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString());
                            }
                        }


                    }

                    KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                    GridElenco[IDX_COL_ESP_PUVAL, I].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString()); // Toglie gli spazi dentro le parentesi

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString(), "[") > 0)
                    {
                        GridElenco[IDX_COL_ESP_PUVAL, I].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString());
                    }

                    GridElenco[IDX_COL_ESP_PUVAL, I].Value = RCharExp(GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, I].Value.ToString());

                    GridElenco[IDX_COL_ESP_LUNVAL, I].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString()); // Toglie gli spazi dentro le parentesi

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString(), "[") > 0)
                    {
                        GridElenco[IDX_COL_ESP_LUNVAL, I].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString());
                    }

                    GridElenco[IDX_COL_ESP_LUNVAL, I].Value = RCharExp(GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, I].Value.ToString());

                    GridElenco[IDX_COL_ESP_LARVAL, I].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString()); // Toglie gli spazi dentro le parentesi

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString(), "[") > 0)
                    {
                        GridElenco[IDX_COL_ESP_LARVAL, I].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString());
                    }

                    GridElenco[IDX_COL_ESP_LARVAL, I].Value = RCharExp(GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, I].Value.ToString());

                    GridElenco[IDX_COL_ESP_ALTVAL, I].Value = RisolviParentesi(GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString()); // Toglie gli spazi dentro le parentesi

                    while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(1, GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString(), "[") > 0)
                    {
                        GridElenco[IDX_COL_ESP_ALTVAL, I].Value = RisolviQuadre(GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString());
                    }
                    GridElenco[IDX_COL_ESP_ALTVAL, I].Value = RCharExp(GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, I].Value.ToString());

                    if (GridElenco[IDX_COL_ESP_ALTVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                    {
                        //Pulisce dal vb.net
                        GridElenco[IDX_COL_ESP_ALTVAL, I].Value = GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                        Scomponi(IDX_COL_ESP_ALTVAL, I, "[", true);
                        Scomponi(IDX_COL_ESP_ALTVAL, I, "(", true);
                        Scomponi(IDX_COL_ESP_ALTVAL, I, "*", true);
                        Scomponi(IDX_COL_ESP_ALTVAL, I, "/", true);
                        Scomponi(IDX_COL_ESP_ALTVAL, I, "+", true);
                        Scomponi(IDX_COL_ESP_ALTVAL, I, "-", true);

                        if (GridElenco[IDX_COL_ESP_ALTVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            GridElenco[IDX_COL_ESP_ALTVAL, I].Value = SostituisciINT(GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString());
                        }
                    }

                    if (GridElenco[IDX_COL_ESP_LARVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                    {
                        //Pulisce dal vb.net
                        GridElenco[IDX_COL_ESP_LARVAL, I].Value = GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                        Scomponi(IDX_COL_ESP_LARVAL, I, "[", true);
                        Scomponi(IDX_COL_ESP_LARVAL, I, "(", true);
                        Scomponi(IDX_COL_ESP_LARVAL, I, "*", true);
                        Scomponi(IDX_COL_ESP_LARVAL, I, "/", true);
                        Scomponi(IDX_COL_ESP_LARVAL, I, "+", true);
                        Scomponi(IDX_COL_ESP_LARVAL, I, "-", true);

                        if (GridElenco[IDX_COL_ESP_LARVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            GridElenco[IDX_COL_ESP_LARVAL, I].Value = SostituisciINT(GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString());
                        }
                    }

                    if (GridElenco[IDX_COL_ESP_LUNVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                    {
                        //Pulisce dal vb.net
                        GridElenco[IDX_COL_ESP_LUNVAL, I].Value = GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                        Scomponi(IDX_COL_ESP_LUNVAL, I, "[", true);
                        Scomponi(IDX_COL_ESP_LUNVAL, I, "(", true);
                        Scomponi(IDX_COL_ESP_LUNVAL, I, "*", true);
                        Scomponi(IDX_COL_ESP_LUNVAL, I, "/", true);
                        Scomponi(IDX_COL_ESP_LUNVAL, I, "+", true);
                        Scomponi(IDX_COL_ESP_LUNVAL, I, "-", true);

                        if (GridElenco[IDX_COL_ESP_LUNVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            GridElenco[IDX_COL_ESP_LUNVAL, I].Value = SostituisciINT(GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString());
                        }
                    }

                    if (GridElenco[IDX_COL_ESP_PUVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                    {
                        //Pulisce dal vb.net
                        GridElenco[IDX_COL_ESP_PUVAL, I].Value = GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString().ToUpper().Replace("@INT", "").Trim();
                        Scomponi(IDX_COL_ESP_PUVAL, I, "[", true);
                        Scomponi(IDX_COL_ESP_PUVAL, I, "(", true);
                        Scomponi(IDX_COL_ESP_PUVAL, I, "*", true);
                        Scomponi(IDX_COL_ESP_PUVAL, I, "/", true);
                        Scomponi(IDX_COL_ESP_PUVAL, I, "+", true);
                        Scomponi(IDX_COL_ESP_PUVAL, I, "-", true);

                        if (GridElenco[IDX_COL_ESP_PUVAR, I].Value.ToString().ToUpper().Contains("@INT"))
                        {
                            GridElenco[IDX_COL_ESP_PUVAL, I].Value = SostituisciINT(GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString());
                        }
                    }


                    if (_FinePrezzi > I)
                    {
                        int _NumeroRigaDaSviluppare = I;
                        // Quando Metrico ha già sviluppato le formule ( "OkElaborata" = 9999 ) questo trucco PERMETTE di copiare le formule dalla prima
                        // formula (Uguale a se stessa) alla formula Descr1 (Uguale a se stessa) PARTENDO dalla formula 9999 e portandola a se stessa + 1.
                        while (I <= _FinePrezzi)
                        {
                            GridElenco[IDX_COL_ESP_PUVAL, I].Value = GridElenco[IDX_COL_ESP_PUVAL, _NumeroRigaDaSviluppare].Value.ToString();
                            GridElenco[IDX_COL_ESP_LUNVAL, I].Value = GridElenco[IDX_COL_ESP_LUNVAL, _NumeroRigaDaSviluppare].Value.ToString();
                            GridElenco[IDX_COL_ESP_LARVAL, I].Value = GridElenco[IDX_COL_ESP_LARVAL, _NumeroRigaDaSviluppare].Value.ToString();
                            GridElenco[IDX_COL_ESP_ALTVAL, I].Value = GridElenco[IDX_COL_ESP_ALTVAL, _NumeroRigaDaSviluppare].Value.ToString();
                            I++;
                            KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                        }
                    }

                }

            }


            // Ordinamento Numeri ---
            if (System.IO.File.Exists(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml") == true)
            {
                // Only when Ordinamento.xml is in Prg_Path: the values are copied to the _ORD
                // columns with a decimal point in place of the comma.
                Indice_Fine = GridElenco.Rows.Count - 1;
                for (I = 0; I <= Indice_Fine; I++)
                {
                    GridElenco[IDX_COL_ESP_PUVAL_ORD, I].Value = GridElenco[IDX_COL_ESP_PUVAL, I].Value.ToString().Replace(",", "."); //Risolto bug di ordinamento, prima non venivano calcolate tutte le posizioni, poi ho capito che era colpa della sostituzione con le virgole. Ottimo così.... metodo usato in terzo come exp valore
                    GridElenco[IDX_COL_ESP_LUNVAL_ORD, I].Value = GridElenco[IDX_COL_ESP_LUNVAL, I].Value.ToString().Replace(",", ".");
                    GridElenco[IDX_COL_ESP_LARVAL_ORD, I].Value = GridElenco[IDX_COL_ESP_LARVAL, I].Value.ToString().Replace(",", ".");
                    GridElenco[IDX_COL_ESP_ALTVAL_ORD, I].Value = GridElenco[IDX_COL_ESP_ALTVAL, I].Value.ToString().Replace(",", ".");
                    GridElenco[IDX_COL_ESP_TARVAL_ORD, I].Value = GridElenco[IDX_COL_ESP_TARIFFA, I].Value.ToString().Replace(",", ".");
                    GridElenco[IDX_COL_ESP_PROGVAL_ORD, I].Value = GridElenco[IDX_COL_ESP_PROGMIS, I].Value.ToString().Replace(",", ".");
                }
            }

        }


        // *************************************************************************************************************
        // FUNZIONI ******************: QUESTE FUNZIONI MI AIUTANO NEL MANIPOLARE LE EQUAZIONI... stringhe/caratteri *****
        // *************************************************************************************************************
        public void Scomponi(int Colonna, int Riga, string Simbolo, bool GestioneSommatoria)
        {
            // la formula è scritta nella casella X.
            // LEGGO LA FORMULA CHE DEVO SVILUPPARE ANCHE "SUM"
            if (GridElenco[Colonna - 1, Riga] == null) return;

            // The formula is read from the column just left of Colonna, so every value column must
            // follow its formula column. Nothing happens when that formula lacks Simbolo; with
            // @SUME only the "[" step runs.
            if (!GridElenco[Colonna - 1, Riga].Value.ToString().Contains(Simbolo)) return;

            if (GridElenco[Colonna - 1, Riga].Value.ToString().ToUpper().Contains("@SUME") && Simbolo != "[") return;

            // questa istruzione elimina tutti gli spazi vuoti all'interno
            // delle parentesi quadre, curve o tonde
            GridElenco[Colonna, Riga].Value = RisolviParentesi(GridElenco[Colonna, Riga].Value.ToString());
            // The search starts at the second character, so a leading symbol, such as a minus sign
            // on the first term, is not taken as an operator.
            while (KernelDichiarazioni.Dichiarazioni_Globali.VbInStr(2, GridElenco[Colonna, Riga].Value.ToString(), Simbolo) > 0)
            {
                //questa mi risolve le parentesi quadre []
                string _pSub1 = RisolviQuadre(GridElenco[Colonna, Riga].Value.ToString());
                // A result that starts with Simbolo is kept as it is; otherwise RisolviEquazione
                // is applied until Simbolo is gone.
                if (_pSub1.Substring(0, 1) != Simbolo)
                {
                    // qui risolve la parentesi quadra
                    while (_pSub1.Contains(Simbolo))
                    {
                        // a questo punto restituisce la formula con il
                        // risultato con al massimo due variabili
                        // 2 * alfa
                        _pSub1 = RisolviEquazione(_pSub1);
                        // A "-1" result ends the step, leaving the cell as it was and skipping
                        // RCharExp.
                        if (_pSub1 == "-1") return; // fine elaborazione
                    }
                }
                GridElenco[Colonna, Riga].Value = _pSub1;
            }
            // riporto nelle stringhe i caratteri delle virgolette e del punto e virgola
            GridElenco[Colonna, Riga].Value = RCharExp(GridElenco[Colonna, Riga].Value.ToString(), GridElenco[IDX_COL_ESP_IDCAD, Riga].Value.ToString());
        }

        /// <summary>
        /// Scans the file line by line for a block whose opening and closing VoceDaLeggere tags
        /// stand on lines of their own. Inside it, an ID line sets the current id and a
        /// DesSintetica line is cut to its inner text. The first line equal to Valore, ignoring
        /// case and outer spaces, returns the id seen last; "0" when nothing matches.
        /// </summary>
        public string Rileva_Id_Wbs(string NomeFile, string VoceDaLeggere, string Valore)
        {
            string Ln = "";
            bool Entro = false;
            int PosCar = 0;
            string Id_Sintetica = "0";
            StreamReader SourceFile = new StreamReader(NomeFile);
            while ((Ln = SourceFile.ReadLine()) != null)
            {
                if (Ln != "")
                {
                    Ln = Ln.Trim();

                    if (Ln == "<" + VoceDaLeggere + ">")
                    {
                        Entro = true;
                    }

                    if (Ln == "</" + VoceDaLeggere + ">")
                    {
                        Entro = false;
                    }

                    //Entro è true quando Voce del prezzario corrente è aperta
                    if (Entro == true)
                    {
                        PosCar = Ln.IndexOf(@"ID=""");
                        //Cerchiamo la posizione della voce richiesta
                        if (PosCar > -1)
                        {
                            // An ID line must contain a quote followed by ">" after the value, or
                            // the Substring below throws. Example: <Voce ID="12"> gives "12".
                            Ln = Ln.Substring(PosCar + 4);
                            PosCar = Ln.LastIndexOf(@""">");
                            Ln = Ln.Substring(0, PosCar);
                            Id_Sintetica = Ln;
                        }

                        if (Id_Sintetica != "")
                        {
                            PosCar = Ln.IndexOf(@"<DesSintetica>");
                            //Cerchiamo la posizione della DesSintetica
                            if (PosCar > -1)
                            {
                                // Cuts the 14 characters of "<DesSintetica>", so that tag must
                                // open the trimmed line.
                                Ln = Ln.Substring(14);
                                PosCar = Ln.LastIndexOf(@"</DesSintetica>");
                                Ln = Ln.Substring(0, PosCar);
                            }
                        }

                        if (Ln.Trim().ToUpper() == Valore.Trim().ToUpper())
                        {
                            SourceFile.Close();
                            SourceFile.Dispose();
                            return Id_Sintetica;
                        }
                    }
                }
            }
            SourceFile.Close();
            SourceFile.Dispose();
            return "0";

        }

        /// <summary>
        /// Returns the node text wrapped in VoceDaLeggere tags after SostituisciAMP. It returns ""
        /// when the text is empty or the node is missing, since the failure on a missing node is
        /// swallowed.
        /// </summary>
        public string RilevaValoreNodo(MSXML2.IXMLDOMNode Nodo, string VoceDaLeggere)
        {

            //Estrazione sicura della Voce:
            string RetVal = "";
            try
            {
                MSXML2.IXMLDOMNode Qprezzi = Nodo.selectSingleNode(VoceDaLeggere);
                var Valore = rrd.SostituisciAMP(Qprezzi.text.ToString().Trim());
                if (Valore != "") { RetVal = "<" + VoceDaLeggere + ">" + Valore + "</" + VoceDaLeggere + ">"; }

            }
            catch { }

            return RetVal;
        }

    }
}
