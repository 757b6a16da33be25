/*
 * Checks and edits measurement formulas typed into the form's text boxes, and drives the controls
 * and grid menu around them. Test_Formula scans a formula one character at a time. It uses
 * Test_variabile to accept $...$ names and @ functions, and returns the 1-based position of the
 * first error, or 0 when the formula is valid. Seleziona_Parametro appends a "$$name$$" block to
 * the focused formula box, and both Test_Formula and Rimuovi_Spazi skip over such blocks when the
 * name starts with "p$" or "t$". The remaining handlers build the grid's context menu, insert
 * operators, toggle controls and fill price fields from a tariff code. State is shared with other
 * code through the static fields of KernelDichiarazioni.Dichiarazioni_Globali.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
    {

#region  Procedura globale di inserimento tipo incognito.

        private int Test_variabile(string variabile)
        {
            int Test_variabile = default;

            // An empty name counts as known; Test_Formula calls this with an empty TipoVar until
            // it has read its first variable or function.
            if (variabile == "")
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$H$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Prm$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Area$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Volume$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Lung$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Sp$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Larg$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Dm$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Arealorda$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$Volumelordo$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$NProg$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$HDav$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$SogLargE$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$HDav$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$SogSpesE$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$SogLungE$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$NAlz$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$SpFi$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$SpMa$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("$SpSg$".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            // A whole compound expression is listed too, so any name that occurs inside it is
            // accepted by containment.
            if ("[[($Larg$*2)+($H$*2)]*$Lung$]".IndexOf(variabile, 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            // From here on the input is upper-cased before the search, so function names match
            // whatever case the user typed.
            if ("@COUNT".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@SUMC()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@SUMC ()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@SUME()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@SUME ()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@SQRT()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@SQRT ()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@INT()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@INT ()".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@INT[]".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            if ("@INT []".IndexOf(variabile.ToUpper(), 0) > -1)
            {
                Test_variabile = 1;
                return Test_variabile;
            }

            return Test_variabile;
        }

#endregion


        /// <summary>
        /// Exposes the FEdit field to code outside the form.
        /// </summary>
        public bool get_FEdit()
        {
            return FEdit;
        }

        /// <summary>
        /// Copies the three description boxes into the shared globals, so other code reads the text
        /// currently shown on the form.
        /// </summary>
        private void EventoCambioDescrizione()
        {
            KernelDichiarazioni.Dichiarazioni_Globali.DescBreve = TxDescBreve.Text;
            KernelDichiarazioni.Dichiarazioni_Globali.DescEstesa = TxDescEstesa.Text;
            KernelDichiarazioni.Dichiarazioni_Globali.DescSintetica = TxDescSintetica.Text;
        }

        /// <summary>
        /// Sets many controls to Valore, and then forces most of them to true in the unconditional
        /// block below. After the call, only TxNomeFrm, Lbl_Param_TxParUg, BtnDetrazione and (for
        /// wall entity types) ChkDetrazione_Strato still follow Valore.
        /// </summary>
        private void AggiornaStatoControlli(bool Valore)
        {
            TxParUg.Enabled = Valore;
            TxIntestazione.Enabled = Valore;
            TxHPeso.Enabled = Valore;
            CmbSegno.Enabled = Valore;
            CmbMultirigo.Enabled = Valore;
            TxNomeFrm.Enabled = Valore;
            TxNoteFrm.Enabled = Valore;
            TxDescrizione.Enabled = Valore;
            Lbl_MEP.Enabled = Valore;
            TxLarghezza.Enabled = Valore;
            TxLunghezza.Enabled = Valore;
            lblPiu.Enabled = Valore;
            lblPotenza.Enabled = Valore;
            lblMeno.Enabled = Valore;
            lblPer.Enabled = Valore;
            lblDiviso.Enabled = Valore;
            lblParQuarde.Enabled = Valore;
            lblParTonde.Enabled = Valore;
            lblVariabili.Enabled = Valore;
            Lbl_Param_TxDescrizione.Enabled = Valore;
            Lbl_Param_TxIntestazione.Enabled = Valore;
            Lbl_Param_TxNote.Enabled = Valore;
            Lbl_Param_TxHPeso.Enabled = Valore;
            Lbl_Param_TxLarghezza.Enabled = Valore;
            Lbl_Param_TxLunghezza.Enabled = Valore;
            Lbl_Param_TxParUg.Enabled = Valore;
            Lbl_Param_TxTariffa.Enabled = Valore;
            BtnDetrazione.Enabled = Valore;
            Lbl_Param_WBS.Enabled = Valore;
            btnWBS.Enabled = Valore;
            BtnGestioneWBS.Enabled = Valore;
            // LblStratificazione is only touched when Valore is false; lblVariabili ends up
            // enabled either way because of the block below.
            if (Valore)
                lblVariabili.Enabled = true;
            else
            {
                LblStratificazione.Enabled = true;
                lblVariabili.Enabled = false;
            }

            // Everything from here on is enabled regardless of Valore, overriding the matching
            // assignments above.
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
            TxNoteFrm.Enabled = true;
            Lbl_Param_TxNote.Enabled = true;
            TxParUg.Enabled = true;
            TxIntestazione.Enabled = true;
            Lbl_Param_TxIntestazione.Enabled = true;
            TxLunghezza.Enabled = true;
            Lbl_Param_TxLunghezza.Enabled = true;
            TxLarghezza.Enabled = true;
            Lbl_Param_TxLarghezza.Enabled = true;
            TxHPeso.Enabled = true;
            Lbl_Param_TxHPeso.Enabled = true;
            lblPiu.Enabled = true;
            lblPer.Enabled = true;
            lblPotenza.Enabled = true;
            lblMeno.Enabled = true;
            lblDiviso.Enabled = true;
            lblParQuarde.Enabled = true;
            lblParTonde.Enabled = true;
            lblVariabili.Enabled = true;
            Lbl_MEP.Enabled = true;
            Lbl_Param_TxTariffa.Enabled = true;
            CmbMultirigo.Enabled = true;
            CmbSegno.Enabled = true;
            TxNoteFrm.Enabled = true;
            // Wall entity names are checked in several languages. "Wände" is compared with its
            // exact case, while the others are compared after upper-casing.
            if (CmbTipoEntita.Text.Trim().ToUpper() == "MURI" |
                CmbTipoEntita.Text.Trim().ToUpper() == "MUROS" |
                CmbTipoEntita.Text.Trim().ToUpper() == "WALLS" |
                CmbTipoEntita.Text.Trim() == "Wände" |
                CmbTipoEntita.Text.Trim().ToUpper() == "MURS")
                ChkDetrazione_Strato.Enabled = Valore;
            else
            {
                // For any other entity type the layer-deduction box is disabled and also cleared,
                // so a stale tick cannot stay set on a non-wall entity.
                ChkDetrazione_Strato.Enabled = false;
                ChkDetrazione_Strato.Checked = false;
            }
        }

        /// <summary>
        /// Validates Formula left to right and returns 0 when it is valid, or the approximate
        /// 1-based position of the problem. For example "2*($H$)" returns 0, and "2a" returns 1.
        /// Conta1 counts pending operators, numero marks that a variable was just read, LParAp
        /// marks that a digit was just read, and Prec_1 is a stack of open brackets. The first
        /// error sets Errore, which ends the loop. An error found at the end shows a message box,
        /// but the two early returns inside the $ and @ branches return k without any message.
        /// </summary>
        private int Test_Formula(string Formula)
        {
            int Test_Formula = default;

            int LenF, Conta1, k, Errore;
            string Carattere, Precedente, TestPar;
            int P, LParAp, Errore1, numero;
            string Prec_1;
            string TipoVar;
            string pp;
            pp = "";
            // LenF keeps the original length; it detects the formula's first character and gives
            // the error position when the end check fails.
            LenF = Strings.Len(Formula);
            Errore = 0;
            Errore1 = 0;
            Prec_1 = "";
            Conta1 = 0;
            k = 0;
            Carattere = "";
            Precedente = "";
            TestPar = "";
            TipoVar = "";
            LParAp = 0;
            numero = 0;
            string X;
            while ((Strings.Len(Formula) > 0 & Errore == 0))
            {
                // k tracks the position in the original formula of the character being read, or of
                // the last character a multi-character token consumed.
                k = k + 1;
                TestPar = "";
                try
                {
                    // Skips a parameter block "$$p$name$$" or "$$t$name$$" (checked on characters
                    // two to four, case-insensitively) and treats it as an operand by clearing
                    // Conta1. For example, with "$$p$Lung$$+2" and k at 1: X is "$Lung$$+2", its
                    // "$$" sits at index 5, so k becomes 11. That is the position of "+", which is
                    // the next character read.
                    if (Strings.Len(Formula) > 4)
                    {
                        TestPar = Strings.Mid(Formula, 2, 3);
                        if (Strings.Trim(Strings.LCase(TestPar)) == "$p$")
                        {
                            X = Strings.Mid(Formula, 4,Strings.Len(Formula));
                            k = k + 5 + X.IndexOf("$$");
                            Formula = Strings.Mid(Formula, 4,Strings.Len(Formula));
                            Formula = Strings.Mid(Formula, Strings.InStr(Formula, "$$") + 2,Strings.Len(Formula));
                            Conta1 = 0;
                        }
                        else if (Strings.Trim(Strings.LCase(TestPar)) == "$t$")
                        {
                            X = Strings.Mid(Formula, 4, Strings.Len(Formula));
                            k = k + 5 + X.IndexOf("$$");
                            Formula = Strings.Mid(Formula, 4, Strings.Len(Formula));
                            Formula = Strings.Mid(Formula, Strings.InStr(Formula, "$$") + 2, Strings.Len(Formula));
                            Conta1 = 0;
                        }
                    }
                }
                catch
                {
                    // If slicing the block fails, the formula is simply scanned as ordinary text.
                    TestPar = "";
                }

                // When only spaces or nothing remain, the formula is accepted at once, and the
                // bracket and operator checks after the loop are not reached.
                if (Strings.Trim(Formula) == "")
                {
                    Test_Formula = 0;
                    return Test_Formula;
                }
                Carattere = Strings.Left(Formula, 1);
                Formula = Strings.Right(Formula, Strings.Len(Formula) - 1);
                // Reads a whole $...$ name into TipoVar. For "$H$*2": P is 1, TipoVar is "$H$",
                // the formula continues at "*2", and k moves to 3, the closing "$". A "$" that
                // opens the formula sets Conta1 to 1, so it passes the rule that a variable must
                // follow an operator or a bracket.
                if (Carattere == "$")
                {
                    if (Strings.Len(Formula) + 1 == LenF)
                        Conta1 = 1;
                    P = Formula.IndexOf("$", 0);
                    // A "$" with no closing "$", or one followed directly by another "$", ends the
                    // scan and returns its position.
                    if (P <= 0)
                    {
                        Test_Formula = k;
                        return Test_Formula;
                    }
                    else
                    {
                        TipoVar = "$" + Strings.Left(Formula, P + 1);
                        if (Strings.Len(TipoVar) < 3)
                            Errore = k;
                        Formula = Strings.Right(Formula, Strings.Len(Formula) - P - 1);
                        k = k + P + 1;
                    }
                }

                // Reads an @ function name up to "(", but keeps the "(" in Formula so it is
                // checked as a bracket next. For "@sqrt(4)": P is 4, TipoVar is "@sqr" (accepted
                // because "@SQRT()" contains it), and scanning resumes at "(4)".
                if (Carattere == "@")
                {
                    if (Strings.Len(Formula) + 1 == LenF)
                        Conta1 = 1;
                    P = Formula.IndexOf("(", 0);
                    // With no "(" or with a lowercase "count", P is found from "count" and capped
                    // at the remaining length. For "@count": P is 6, capped to 5, so TipoVar is
                    // "@coun" and the whole name is consumed.
                    if (P <= 0 | Formula.IndexOf("count", 0) == 0)
                    {
                        P = Formula.IndexOf("count", 0) + 6;
                        if (P > Strings.Len(Formula))
                            P = Strings.Len(Formula);
                    }
                    if (P <= 0)
                    {
                        Test_Formula = k;
                        return Test_Formula;
                    }
                    else
                    {
                        TipoVar = "@" + Strings.Left(Formula, P - 1);
                        if (Strings.Len(TipoVar) < 3)
                            Errore = k;
                        Formula = Strings.Right(Formula, Strings.Len(Formula) - P);
                        k = k + P;
                    }
                }

                // Allowed characters are space, "^", brackets, ".", ",", the four operators,
                // digits, and "$"/"@" whose name Test_variabile accepts. Anything else falls to
                // the else branch.
                if (Carattere == " " | Carattere == "^" | Carattere == "(" | Carattere == ")" | Carattere == "[" | Carattere == "]" | Carattere == "." | Carattere == "," | Carattere == "+" | Carattere == "-" | Carattere == "*" | Carattere == "/" | (Carattere == "$" & Test_variabile(TipoVar) == 1 | (Carattere == "@" & Test_variabile(TipoVar) == 1) | (Carattere.CompareTo("0") >= 0 && Carattere.CompareTo("9") <= 0)))
                {
                    // Rule A: a digit, variable or function directly after a variable. Spaces do
                    // not reset numero, so "$H$ 2" also fails here.
                    if (Carattere == "$" | Carattere == "@" | (Carattere.CompareTo("0") >= 0 && Carattere.CompareTo("9") <= 0))
                    {
                        if (numero == 1)
                        {
                            Errore1 = 1;
                            pp = "A";
                        }
                    }

                    // Rule B: a variable or function directly after a number, as in "2$H$".
                    if (Carattere == "$" | Carattere == "@")
                    {
                        if (LParAp == 1)
                        {
                            Errore1 = 1;
                            pp = "B";
                        }
                    }

                    // Rule C: a variable must open the formula, follow an operator, or come right
                    // after "(" or "[". Precedente is the previous accepted character, spaces
                    // included, so "($H$" passes but "( $H$" does not.
                    if (Carattere == "$" | Carattere == "@")
                    {
                        if (Conta1 == 0 & Precedente != "(" & Precedente != "[")
                        {
                            Errore1 = 1;
                            pp = "C";
                        }
                    }

                    if (Carattere == "$" | Carattere == "@")
                    {
                        numero = 1;
                        pp = "D";
                    }

                    if (Carattere.CompareTo("0") >= 0 && Carattere.CompareTo("9") <= 0)
                    {
                        LParAp = 1;
                        pp = "E";
                    }

                    // Rule F: an operator or ")" right after an operator, as in "2+*3" or "2+)".
                    if (Conta1 == 1)
                    {
                        if (Carattere == "+" | Carattere == "-" | Carattere == "*" | Carattere == "/" | Carattere == ")" | Carattere == "^")
                        {
                            Errore1 = 1;
                            pp = "F";
                        }
                    }

                    // An operand or an opening bracket satisfies the pending operator.
                    if (Conta1 == 1)
                    {
                        if (Carattere == "(" | Carattere == "[" | Carattere == "$" | Carattere == "@" | (Carattere.CompareTo("0") >= 0 && Carattere.CompareTo("9") <= 0))
                        {
                            Conta1 = 0;
                            pp = "G";
                        }
                    }

                    // Opening brackets are pushed onto Prec_1, and they clear the operand flags so
                    // a number or variable may follow.
                    if (Carattere == "(" | Carattere == "[")
                    {
                        Prec_1 = Prec_1 + Carattere;
                        numero = 0;
                        LParAp = 0;
                    }

                    // A closing bracket must match the last opened one, which is then popped. A
                    // mismatch or an empty stack, as in "(2]" or "2)", is rule H.
                    if (Carattere == ")" | Carattere == "]")
                    {
                        try
                        {
                            if ((Carattere == ")" & Strings.Left(Strings.Right(Prec_1, 1), 1) == "(") | (Carattere == "]" & Strings.Left(Strings.Right(Prec_1, 1), 1) == "["))
                                Prec_1 = Strings.Left(Prec_1, Strings.Len(Prec_1) - 1);
                            else
                            {
                                Errore1 = 1;
                                pp = "H";
                            }
                        }
                        catch
                        {
                            Errore1 = 1;
                            pp = "H";
                        }
                    }

                    // Each operator adds to Conta1, so two operators with no operand between them
                    // push it above 1.
                    if (Carattere == "+" | Carattere == "-" | Carattere == "*" | Carattere == "/" | Carattere == "^")
                    {
                        Conta1 = Conta1 + 1;
                        numero = 0;
                        LParAp = 0;
                    }

                    // Rule I: an opening bracket right after a digit or a variable, as in "2(3)"
                    // or "$H$(2)".
                    if (Carattere == "(" | Carattere == "[")
                    {
                        if ((Precedente.CompareTo("0") >= 0 && Precedente.CompareTo("9") <= 0) | Precedente == "$")
                        {
                            Errore1 = 1;
                            pp = "I";
                        }
                    }

                    // Any rule hit inside this branch ends the scan at k. pp is overwritten with
                    // "L" here, so the message reports "L" instead of the letter of the rule that
                    // fired.
                    if (Errore1 == 1 | Conta1 > 1)
                    {
                        Errore = k;
                        pp = "L";
                    }

                    Precedente = Carattere;
                }
                else
                {
                    // Rule M: a character outside the allowed set. The reported position is the
                    // character before it, for example 1 for "2a".
                    if (k > 1)
                        Errore = k - 1;
                    else
                        Errore = 1;
                    pp = "M";
                }

            }

            // Rule N: brackets left open, or an operator left pending at the end. For "(2+3" the
            // result is LenF-1 = 3.
            if ((Strings.Len(Prec_1) > 0 | Conta1 > 0))
            {
                if (Errore == 0)
                {
                    Errore = LenF - 1;
                    pp = "N";
                }
            }

            Test_Formula = Errore;

            // pp is non-empty whenever an error reaches here through rules L, M or N. The message
            // asks the user to check the formula and shows that condition letter.
            if (Errore > 0 && pp!="")
                _ = MessageBox.Show(this, "Errore nella stesura della formula!" + Environment.NewLine + Environment.NewLine + "Accertarsi anche che il campo contenga almeno un valore numerico o in alternativa un parametro valorizzato.\n\nCondizione incontrata tipo: '"+pp+"'", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

            return Test_Formula;
        }


        #region PROCEDURA PER SELEZIONARE IL PARAMETRO
        /// <summary>
        /// When called with a text box, it resets the shared material and simulation values,
        /// focuses Lbl, and, if a formula box now has focus, appends the name returned by
        /// LeggiParametri as "$$name$$".
        /// </summary>
        public void Seleziona_Parametro(TextBox Lbl)
        {
            if (Lbl != null)
            {
                // These globals are cleared before each parameter pick, so values left from an
                // earlier pick are not reused.
                KernelDichiarazioni.Dichiarazioni_Globali.IC_Vol_Mat = 0.0d;
                KernelDichiarazioni.Dichiarazioni_Globali.IC_Area_Mat = 0.0d;
                KernelDichiarazioni.Dichiarazioni_Globali.IC_Spe_Mat = 0.0d;
                KernelDichiarazioni.Dichiarazioni_Globali.IC_Flag_Mat = false;
                KernelDichiarazioni.Dichiarazioni_Globali.IC_Nome_Mat = "";
                KernelDichiarazioni.Dichiarazioni_Globali.IC_Id_Mat = "";
                KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
                KernelDichiarazioni.Dichiarazioni_Globali.ColoreDiFondo = lblVariabili.BackColor;

                // The Focused checks below see the focus only if Lbl could actually take it; any
                // other text box gets no insertion.
                Lbl.Focus();

                bool www;
                System.Windows.Forms.TextBox jj = null;
                www = false;
                if (TxIntestazione.Focused)
                {
                    jj = TxIntestazione;
                    www = true;
                }

                if (TxDescrizione.Focused)
                {
                    jj = TxDescrizione;
                    www = true;
                }

                if (TxParUg.Focused)
                {
                    jj = TxParUg;
                    www = true;
                }

                if (TxLunghezza.Focused)
                {
                    jj = TxLunghezza;
                    www = true;
                }

                if (TxLarghezza.Focused)
                {
                    jj = TxLarghezza;
                    www = true;
                }

                if (TxHPeso.Focused)
                {
                    jj = TxHPeso;
                    www = true;
                }

                if (TxNoteFrm.Focused)
                {
                    jj = TxNoteFrm;
                    www = true;
                }

                // jj is only set when www is true, so the block never uses a null text box.
                if (www)
                {
                    string NomePJT = "";
                    NomePJT = KernelDichiarazioni.RRD_Revit.LeggiParametri(false, "", false, false, false, false);
                    if (NomePJT.Trim() != "")
                        jj.Text = jj.Text + "$$" + NomePJT + "$$";
                    if (jj.Text.Length > 0)
                        try
                        {
                            // Moves the caret after the inserted text; a failure here is ignored.
                            jj.SelectionStart = jj.Text.Length;
                        }
                        catch
                        {
                        }
                }
            }
        }
        #endregion



        /// <summary>
        /// Returns Formula with its spaces removed, except inside "$$p...$$" and "$$t...$$" blocks,
        /// which are copied whole. For example "$$p$A B$$+ 1" becomes "$$p$A B$$+1". The block
        /// marker is always written back as a lowercase "p" or "t".
        /// </summary>
        private static string Rimuovi_Spazi(string Formula)
        {
            string Rimuovi_Spazi = "";
            string TestPar = "";
            int i = 0;

            while (Strings.Len(Formula) > 0)
            {
                if (Strings.Len(Formula) > 4)
                {
                    TestPar = Strings.Mid(Formula, 2, 3);
                    // Drops the leading "$$", copies "$$p" plus the text up to the closing "$$",
                    // and leaves that closing "$$" in Formula for the normal path below.
                    if (Strings.Trim(Strings.LCase(TestPar)) == "$p$")
                    {
                        Formula = Strings.Right(Formula,Strings.Len(Formula) - 2);
                        i = Formula.IndexOf("$$");
                        Rimuovi_Spazi = Rimuovi_Spazi +"$$p"+ Strings.Mid(Formula,2,i);
                        Formula = Strings.Right(Formula,Strings.Len(Formula)-i);
                    }
                    else if (Strings.Trim(Strings.LCase(TestPar)) == "$t$")
                    {
                        Formula = Strings.Right(Formula,Strings.Len(Formula)-2);
                        i = Formula.IndexOf("$$");
                        Rimuovi_Spazi = Rimuovi_Spazi + "$$t" + Strings.Mid(Formula, 2, i);
                        Formula = Strings.Right(Formula,Strings.Len(Formula)-i);
                    }
                    else if (Strings.Left(Formula, 1) != " ")
                        Rimuovi_Spazi = Rimuovi_Spazi + Strings.Left(Formula, 1);
                }
                else if (Strings.Left(Formula, 1) != " ")
                    Rimuovi_Spazi = Rimuovi_Spazi + Strings.Left(Formula, 1);
                // Every pass consumes one character, so the loop always advances.
                Formula = Strings.Right(Formula, Strings.Len(Formula) - 1);
            }
            return Rimuovi_Spazi;
        }

        /// <summary>
        /// Rebuilds the menu items before showing them, so the menu matches the current mode and
        /// selected row; it opens at (6, 6) inside the button.
        /// </summary>
        private void TgBtnGriglia_Click(object sender, System.EventArgs e)
        {
            var poinXY = new System.Drawing.Point();
            poinXY.X = 6;
            poinXY.Y = 6;

            MenuGridStrip_Popup(sender, e);
            MenuGridStrip.Show(this.TgBtnGriglia, poinXY);

        }

        /// <summary>
        /// When the filter button changes, it calls GestisciTesto before FiltraGriglia.
        /// </summary>
        private void TgBtnFiltro_CheckedChanged(object sender, System.EventArgs e)
        {
            GestisciTesto();
            FiltraGriglia();
        }

        /// <summary>
        /// Clears and refills the grid menu each time it is opened. The items that appear depend on
        /// the tariff text, the price-list flag, the form mode in Tipo, and the colour of the
        /// selected row.
        /// </summary>
        private void MenuGridStrip_Popup(object sender, System.EventArgs e)
        {
            MenuGridStrip.Items.Clear();
            // The add item is offered only when the tariff text lacks "[" or lacks "] ", and the
            // CRB price list is not active. The Insert key in GridFormule_KeyDown uses the same
            // test.
            if (TxTariffa.Text.IndexOf("[") <= -1 | TxTariffa.Text.IndexOf("] ") <= -1)
            {
                if (!Kernel_CRB.Listino_CRB)
                    MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1814)); // Aggiungi
            }

            MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1815)); // Modifica
            MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1816)); // Duplica
            MenuGridStrip.Items.Add("-");
            MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1817)); // Elimina
            MenuGridStrip.Items.Add("-");
            if (KernelDichiarazioni.Dichiarazioni_Globali.FPriM)
                MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1818) + " Office...");
            else
                MenuGridStrip.Items.Add("Apri 'ElvoLor' on line ...");
            if (Tipo == 'F' | Tipo == 'E') // se la maschera è in modalità fomule
            {
                try
                {
                    // The extra item appears only when column 1 of the selected row has the colour
                    // assigned to measurements or layerings.
                    if (GridFormule[1, GridFormule.SelectedRows[0].Index].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Misurazioni") ||
                        GridFormule[1, GridFormule.SelectedRows[0].Index].Style.BackColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni"))
                    {
                        MenuGridStrip.Items.Add("-");
                        MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1820));
                    }
                    MenuGridStrip.Items.Add("-");
                    MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1821));
                }
                catch
                {
                    // With no selected row, reading SelectedRows[0] throws, and only the Str(1820)
                    // item is added.
                    MenuGridStrip.Items.Add("-");
                    MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1820));
                }
            }
            // Formula mode adds two more items after the shared ones.
            if (Tipo == 'F')
            {
                MenuGridStrip.Items.Add("-");
                MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1822));
                MenuGridStrip.Items.Add(Kernel_Lingua.cl.Str(1823));
            }
        }
        #region PROCEDURA PER INSERIRE PARAMETRI DI CALCOLO TRAMITE LA LINEA DI COMANDO
        /// <summary>
        /// Each operator label inserts its symbol with a leading space. Test_Formula accepts spaces
        /// and Rimuovi_Spazi drops them.
        /// </summary>
        private void lblPiu_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" +");
        }

        private void lblMeno_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" -");
        }

        private void lblPer_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" *");
        }

        private void lblDiviso_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" /");
        }

        private void lblPotenza_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" ^");
        }

        private void lblParTonde_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" ()");
        }

        private void lblParQuarde_Click(object sender, System.EventArgs e)
        {
            SetEditRigoText(" []");
        }

        private void GridFormule_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Key code 45 is Keys.Insert: it adds a row under the same tariff and price-list
            // conditions as the menu's add item.
            if (Convert.ToInt32(e.KeyCode) == 45)
            {
                if (TxTariffa.Text.IndexOf("[") <= -1 | TxTariffa.Text.IndexOf("] ") <= -1)
                    if (!Kernel_CRB.Listino_CRB)
                        mnAggiungi();
            }

            // Key code 46 is Keys.Delete.
            if (Convert.ToInt32(e.KeyCode) == 46)
                mnElimina();

            // The Shift state is recorded on every key press for use by other handlers.
            TastShift = e.Shift;
        }
#endregion

        /// <summary>
        /// Passes the trimmed entity type to Traduci, with true as the second argument, and returns
        /// the result.
        /// </summary>
        private string ComboTipoEntita_Tradotta()
        {
            return KernelDichiarazioni.RRD_Revit.Traduci(CmbTipoEntita.Text.Trim(), true);
        }


#region DICHIARAZIONI GLOBALI PER IL DATAGRID
        public void GridFormule_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int MR = 0;
            // Uses the row of the entry at index 1 of SelectedCells; when fewer than two cells are
            // selected, the access throws and row 0 is used.
            try { MR = GridFormule.SelectedCells[1].RowIndex; }
            catch { }

            SelezRiga(MR);
        }
#endregion


        /// <summary>
        /// Looks up the typed tariff code and, when a match is found, fills the descriptions, unit
        /// and price from TblEP. It then takes the note from the first formula entry for that
        /// tariff that has a non-blank comment.
        /// </summary>
        private void TxTariffa_Leave(object sender, System.EventArgs e)
        {
            long TblEP;
            TblEP = KernelDichiarazioni.Dichiarazioni_Globali.TrovaEPTariffa(Strings.Trim(TxTariffa.Text));
            // Only a result above zero is used as an index into TblEP; otherwise the fields are
            // left as they are.
            if (TblEP > 0L)
            {
                TxDescSintetica.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[(int)TblEP].DesSintetica;
                TxDescBreve.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[(int)TblEP].DesBreve;
                TxDescEstesa.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[(int)TblEP].DesEstesa;
                TxUnMis.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[(int)TblEP].UnMisura;
                TxPrezzo.Text = KernelDichiarazioni.Dichiarazioni_Globali.TblEP[(int)TblEP].Prezzo1;

                long i; string Comm;
                for (i = 0L; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; i++)
                {
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[(int)i].IdEP == TblEP)
                    {
                        Comm = Strings.Trim(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[(int)i].Commento);
                        if (Comm != "")
                        {
                            TxNoteFrm.Text = Comm;
                            // Pushing i past MaxFrm ends the loop after the first non-blank
                            // comment. Entries with blank comments are skipped, and if none is
                            // found TxNoteFrm keeps its text.
                            i = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm + 1L;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When focus leaves the box, the price text is replaced by the string ArrotondaSTR returns
        /// for it with argument 2.
        /// </summary>
        private void TxPrezzo_Leave(object sender, System.EventArgs e)
        {
            TxPrezzo.Text = KernelDichiarazioni.Dichiarazioni_Globali.ArrotondaSTR(TxPrezzo.Text, 2);
        }

    }
}
