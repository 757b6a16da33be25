/*
 * Evaluates text formulas for the measurement form and reads the level name of Revit elements.
 * RisolviQuadre removes square-bracket groups innermost first, then sends bracket-free text
 * through RisolviParentesi and RisolviEquazione. RisolviEquazione collapses round brackets by
 * recursion, then reduces the flat text in passes: powers, products, quotients and finally a
 * signed sum, rewriting the string after each step. Each numeric step goes through
 * Dichiarazioni_Globali.Tronca with NDecExp and back to text, so numbers travel between passes as
 * strings formatted and parsed with the current culture. Failures come back as "-1" or "", and
 * Dichiarazioni_Globali.TestMisurazione decides whether errors are shown in message boxes or the
 * form is hidden and closed. Leggi_Livello works apart from the evaluator and resolves a level
 * name through the document held in KernelMain.Form_Main.Revit.Doc.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using KernelDichiarazioni;
using Kernel_Lingua;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : Form
    {
        /// <summary>
        /// Resolves the first square-bracket group of teststr and splices its value back into the
        /// text. With no "[" the whole text is evaluated instead. Positions are 1-based, as the
        /// scans up to teststr.Length inclusive show. A call replaces only the first top-level
        /// group and returns the text around it unevaluated. Example: in "2*[3+[1+1]]" the inner
        /// "[1+1]" is resolved first, giving "3+2", and that value then replaces the whole group
        /// after "2*".
        /// </summary>
        public string RisolviQuadre(string teststr)
        {
            int Ind;
            int NumQuadraInterne = 0;
            string Singolo;
            string StrProgr;
            string Ris;
            string oriStr;
            string RisStr = teststr;

            //verifichiamo che ci siano quadre aperte e chiuse
            int indini = Dichiarazioni_Globali.VbInStr(1, teststr, "[");
            // indini is the position of the first "[". The depth counter starts at 1 to account
            // for it.
            if (indini > 0)
            {
                NumQuadraInterne = 1;

                Ris = "";
                oriStr = teststr;

                // Walks right from the character after the "[" and collects everything up to the
                // matching "]" into Ris. The depth count keeps nested pairs inside Ris, so for
                // "[a[b]c]d" Ris becomes "a[b]c".
                for (Ind = indini + 1; Ind <= teststr.Length; Ind++)
                {
                    Singolo = Dichiarazioni_Globali.VbMid(teststr, Ind, 1);
                    if (Singolo == "]")
                        NumQuadraInterne -= 1;
                    if (Singolo == "[")
                        NumQuadraInterne += 1;
                    // Depth zero means the matching "]" was reached, and Ind stays on it so the
                    // splice below resumes after it. If no matching "]" exists, the loop ends with
                    // Ind at teststr.Length + 1 and Ris holding the rest of the text.
                    if (NumQuadraInterne <= 0)
                    {
                        break;
                    }
                    Ris += Singolo;
                }

                // Recursion handles the nested groups one level at a time, so the depth of
                // brackets sets the depth of the calls. Inner groups are resolved first, so the
                // inner text is evaluated once no "[" is left in it.
                while (Dichiarazioni_Globali.VbInStr(1, Ris, "[") > 0)
                    Ris = RisolviQuadre(Ris);
                // Ris has no "[" at this point, so this call takes the else branch and evaluates
                // the group's content to a number string or a failure marker.
                StrProgr = RisolviQuadre(Ris);
                // Rebuilds the text from three parts: positions 1 to indini-1 before the "[", the
                // evaluated value, and the text after the matching "]". Operators around the group
                // are kept, so "2*[3]" becomes "2*" followed by the value of "3".
                RisStr = Dichiarazioni_Globali.VbMid(oriStr, 1, indini - 1) + StrProgr + Dichiarazioni_Globali.VbMid(oriStr, Ind + 1, -1);

            }
            else
            {
                // Bracket-free text: RisolviParentesi handles it first, and its output is then
                // reduced to a number by RisolviEquazione.
                RisStr = RisolviParentesi(teststr);
                RisStr = RisolviEquazione(RisStr);

                // Both failure markers are mapped to the one of the current mode: "-1" in normal
                // runs and "" when TestMisurazione is set. The returned marker therefore depends
                // only on the mode, not on which step failed.
                if (RisStr == "-1" || RisStr == "")
                {
                    if (!Dichiarazioni_Globali.TestMisurazione)
                    {
                        return "-1";
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            return RisStr;
        }

        /// <summary>
        /// Evaluates an arithmetic string of numbers, + - * / ^ and round brackets, and returns the
        /// result as text. Round brackets are removed innermost first through recursive calls.
        /// Bracket-free text is reduced in place by successive passes, each taking the first
        /// operator of its kind, computing the operands on both sides and rewriting Equaz with the
        /// result. Any exception in the body, such as an operand that does not parse, lands in the
        /// outer catch and yields "".
        /// </summary>
        public string RisolviEquazione(string Equaz)
        {
            // In test mode the form stays hidden for the whole evaluation, and the error paths
            // below also close it.
            if (Dichiarazioni_Globali.TestMisurazione)
                Visible = false;

            try
            {
                string RisFormul; //Risultato della formula cercata
                string NumRis;
                string RisStr;
                string RisTemp;
                string RisBefore;
                string RisAfter;
                string Singolo;
                int ind1;
                int ind2;
                int ind;
                // Value is used only by the final summing pass. The earlier passes keep their
                // intermediate results as strings in Equaz.
                double Value = 0;

                // IndIniParentesi is 1-based. A value of 0 means there is no "(" and the flat
                // passes in the else branch run instead.
                int IndIniParentesi = Dichiarazioni_Globali.VbInStr(1, Equaz, "(");//Prima apertura parentesi
                if (IndIniParentesi > 0) //Cerchiamo se ci sono parentesi tonde e risolviamo equazioni annidate
                {
                    while (IndIniParentesi > 0)
                    {
                        //trovo prima parentesi aperta
                        ind1 = IndIniParentesi;
                        //trovo prima parentesi chiusa
                        ind2 = IndIniParentesi + 1;
                        // Finds an innermost pair. Every "(" met before the first ")" moves ind1
                        // forward, so ind1 ends on the last "(" that precedes the first ")". For
                        // "1+(2*(3-1))" ind1 is 6 and ind2 is 10, which selects "3-1". If no ")"
                        // follows, ind2 keeps its starting value of IndIniParentesi + 1.
                        for (ind = IndIniParentesi + 1; ind <= Equaz.Length; ind++)
                        {
                            Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind, 1);
                            if (Singolo == "(")
                                ind1 = ind;
                            if (Singolo == ")")
                            {
                                ind2 = ind;
                                break;
                            }
                        }

                        // Takes the text strictly between the pair: it starts after ind1 and has
                        // ind2 - ind1 - 1 characters, 3 in the example above.
                        string equazione = Dichiarazioni_Globali.VbMid(Equaz, ind1 + 1, ind2 - ind1 - 1);

                        //risolvo equazione dentro parentesi
                        RisTemp = RisolviEquazione(equazione);
                        // A failed inner evaluation stops the whole formula. In normal mode an
                        // error box lists the fields of the grid's current row, so the measurement
                        // that produced the formula can be found. In test mode the form is hidden
                        // and closed instead.
                        if (RisTemp == "-1" || RisTemp == "")
                        {
                            if (!Dichiarazioni_Globali.TestMisurazione)
                            {
                                Visible = true;
                                Refresh();
                                TopMost = true;
                                GridElenco.Refresh();
                                // The reported row is GridElenco.CurrentRow, so a current row must
                                // exist. Each listed cell is converted with ToString, and a null
                                // cell value would throw here into the outer catch.
                                int indRow = GridElenco.CurrentRow.Index;
                                MessageBox.Show(this,
                                    "Dettaglio dell'errore:\n\n" +
                                    "Nome Formula (se disponibile include anche l'ID oggetto Revit):\n\t" +
                                    GridElenco[IDX_COL_ESP_IDUNIV, indRow].Value.ToString() + "\n\n" +
                                    "Tag BIM  (se disponibile include anche l'ID oggetto Revit):\n\t" +
                                    GridElenco[IDX_COL_ESP_IDCAD, indRow].Value.ToString() + "\n\n" +
                                    "Tariffa o Articolo:\n\t" +
                                    GridElenco[IDX_COL_ESP_TARIFFA, indRow].Value.ToString() + "\n\n" +
                                    "Descrizione EP:\n\t" +
                                    GridElenco[IDX_COL_ESP_DESC, indRow].Value.ToString() + "\n\n" +
                                    "UM\n\t" +
                                    GridElenco[IDX_COL_ESP_UNMIS, indRow].Value.ToString() + "\n\n" +
                                    "Prezzo:\n\t" +
                                    GridElenco[IDX_COL_ESP_PREZZO, indRow].Value.ToString() + "\n\n" +
                                    "Descrizione della misurazione:\n\t" +
                                    GridElenco[IDX_COL_ESP_DESCVAR, indRow].Value.ToString() + "\n\n" +
                                    "Valore:\n\t" +
                                    GridElenco[IDX_COL_ESP_DESCVAL, indRow].Value.ToString() + "\n\n" +
                                    "Parti uguali:\n\t" +
                                    GridElenco[IDX_COL_ESP_PUVAR, indRow].Value.ToString() + "\n\n" +
                                    "Valore:\n\t" +
                                    GridElenco[IDX_COL_ESP_PUVAL, indRow].Value.ToString() + "\n\n" +
                                    "Lunghezza:\n\t" +
                                    GridElenco[IDX_COL_ESP_LUNVAR, indRow].Value.ToString() + "\n\n" +
                                    "Valore:\n\t" +
                                    GridElenco[IDX_COL_ESP_LUNVAL, indRow].Value.ToString() + "\n\n" +
                                    "Larghezza:\n\t" +
                                    GridElenco[IDX_COL_ESP_LARVAR, indRow].Value.ToString() + "\n\n" +
                                    "Valore:\n\t" +
                                    GridElenco[IDX_COL_ESP_LARVAL, indRow].Value.ToString() + "\n\n" +
                                    "H/Peso:\n\t" +
                                    GridElenco[IDX_COL_ESP_ALTVAR, indRow].Value.ToString() + "\n\n" +
                                    "Valore:\n\t" +
                                    GridElenco[IDX_COL_ESP_ALTVAL, indRow].Value.ToString(),
                                    cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                Visible = false;
                                Close();
                            }
                            if (!Dichiarazioni_Globali.TestMisurazione)
                            {
                                return "-1";
                            }
                            else
                            {
                                return "";
                            }
                        }

                        //se risultato precedente è negativo e segno precente più, si inverte segno
                        //se risultato precedente e segno precente meno, si inverte segno
                        if (rrd.VbLeft(RisTemp, 1) == "-" || rrd.VbLeft(RisTemp, 1) == "+")
                        {
                            // Handles an inner result that starts with a sign when the character
                            // just before "(" is also + or -. The two signs merge into one and the
                            // operator before "(" is dropped, because the prefix keeps only
                            // positions 1 to ind1-2. Equal signs give "+" and different signs give
                            // "-". Example: in "5-(2-7)" the inner result is "-5", so the text
                            // becomes "5+5".
                            if (rrd.VbRight(Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 1), 1) == "-"
                                || rrd.VbRight(Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 1), 1) == "+")
                            {
                                if ((rrd.VbLeft(RisTemp, 1) == "-" && rrd.VbRight(Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 1), 1) == "-")
                                    || (rrd.VbLeft(RisTemp, 1) == "+" && rrd.VbRight(Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 1), 1) == "+"))
                                {
                                    Equaz = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 2) + "+" + Dichiarazioni_Globali.VbMid(RisTemp, 2, -1)
                                        + Dichiarazioni_Globali.VbMid(Equaz, ind2 + 1, -1);
                                }
                                else
                                {
                                    Equaz = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 2) + "-" + Dichiarazioni_Globali.VbMid(RisTemp, 2, -1)
                                        + Dichiarazioni_Globali.VbMid(Equaz, ind2 + 1, -1);
                                }
                            }
                            else //equazione con meno iniziale
                            {
                                // The inner result is signed, but the character before "(" is not
                                // + or -; it may be "*" or the start of the text. The result is
                                // inserted as it is, so "2*(1-3)" becomes "2*-2", and the
                                // multiplication pass accepts a sign after "*".
                                Equaz = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 1) + RisTemp + Dichiarazioni_Globali.VbMid(Equaz, ind2 + 1, -1);
                            }
                        }
                        else
                        {
                            // For an unsigned result, the bracketed group, brackets included, is
                            // replaced by the number.
                            Equaz = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1 - 1) + RisTemp + Dichiarazioni_Globali.VbMid(Equaz, ind2 + 1, -1);
                        }

                        RisStr = Equaz;

                        // Each round removes one pair, so the loop runs once per pair of round
                        // brackets, innermost first.
                        IndIniParentesi = Dichiarazioni_Globali.VbInStr(1, Equaz, "(");
                    }

                    // Equaz has no round brackets left, so this call runs the flat passes of the
                    // else branch.
                    RisStr = RisolviEquazione(Equaz);
                }
                else
                {
                    #region Esponenziale
                    // Powers come first. Each round takes the first "^", reads the base leftwards
                    // and the exponent rightwards, and replaces "base^exponent" with the result.
                    int IndEsponenziale = Dichiarazioni_Globali.VbInStr(1, Equaz, "^");//Esponenziale

                    while (IndEsponenziale > 0) //Calcoliamo l'esponenziale
                    {
                        NumRis = "";
                        Singolo = "";

                        //controlliamo prima del simbolo
                        ind1 = IndEsponenziale - 1;
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                        // Left scan: collects the base's characters in reverse until a + - * / or
                        // the start of the text. ind1 ends on that operator, or at 0 at the start.
                        while (ind1 > 0 && (Singolo != "+" && Singolo != "-" && Singolo != "*" && Singolo != "/"))
                        {
                            NumRis = Singolo + NumRis;
                            ind1 -= 1;
                            if (ind1 > 0)
                                Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                            else
                                Singolo = "";
                        }
                        // A "+" just before the base becomes part of it. A "-" stays in the text
                        // before the result, so "-2^2" gives -(2^2) = -4.
                        if (Singolo == "+")
                            NumRis = Singolo + NumRis;

                        //controlliamo dopo il simbolo
                        RisFormul = "";
                        // Right scan: collects the exponent until + - * / or the end, so ind2 ends
                        // on that operator or at Equaz.Length + 1. A sign directly after "^" ends
                        // the scan at once with an empty exponent, which fails to convert and ends
                        // in the outer catch.
                        ind2 = IndEsponenziale + 1;
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind2, 1);
                        while (ind2 <= Equaz.Length && (Singolo != "+" && Singolo != "-" && Singolo != "*" && Singolo != "/" && Singolo != ""))
                        {
                            RisFormul = RisFormul + Singolo;
                            ind2++;
                            if (ind2 <= Equaz.Length)
                                Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind2, 1);
                            else
                                Singolo = "";
                        }

                        //Arrotondiamo per evitare errori di troppo
                        RisStr = Convert.ToString(Dichiarazioni_Globali.Tronca(Math.Pow(Convert.ToDouble(NumRis), Convert.ToDouble(RisFormul)), Dichiarazioni_Globali.NDecExp));

                        // RisBefore keeps positions 1 to ind1, so the operator that stopped the
                        // left scan survives. RisAfter starts at the operator at ind2. Example:
                        // for "1+2^2*3" the base is "+2", the exponent "2" and the result "4", so
                        // the text becomes "1+4*3".
                        RisBefore = "";
                        RisAfter = "";
                        if (ind1 > 0)
                            RisBefore = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1);
                        if (ind2 < Equaz.Length)
                            RisAfter = Dichiarazioni_Globali.VbMid(Equaz, ind2, -1);

                        //ricomponiamo la formula
                        Equaz = RisBefore + RisStr + RisAfter;

                        // The search restarts from position 1 because the rewrite shifts every
                        // later position.
                        IndEsponenziale = Dichiarazioni_Globali.VbInStr(1, Equaz, "^");
                    }
                    #endregion

                    #region Moltiplicazioni
                    // Products come next. The left operand stops at + - or /, since no "*" can
                    // come before the first "*".
                    int IndMoltiplicaz = Dichiarazioni_Globali.VbInStr(1, Equaz, "*");//Moltiplicazioni

                    while (IndMoltiplicaz > 0) //Calcoliamo le moltiplicazioni
                    {
                        NumRis = "";
                        Singolo = "";

                        //controlliamo prima del simbolo
                        ind1 = IndMoltiplicaz - 1;
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                        while (ind1 > 0 && (Singolo != "+" && Singolo != "-" && Singolo != "/"))
                        {
                            NumRis = Singolo + NumRis;
                            ind1 -= 1;
                            if (ind1 > 0)
                                Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                            else
                                Singolo = "";
                        }

                        // The sign before the left operand becomes part of it, so the signed
                        // product can replace that sign in the rewrite. Example: in "1-2*3" the
                        // left operand is "-2", the product is "-6" and the text becomes "1-6".
                        if (Singolo == "+" || Singolo == "-")
                            NumRis = Singolo + NumRis;

                        //controlliamo dopo il simbolo
                        RisFormul = "";
                        ind2 = IndMoltiplicaz + 1;
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind2, 1);
                        // Right operand: stops at + - * / or the end. A + or - met while the
                        // operand is still empty is taken as its sign, so "2*-2" multiplies 2 by
                        // -2. In "2*3*4" the second "*" ends the operand at 3, and the rewrite
                        // gives "+6*4" for the next round, which then gives "+24".
                        while (ind2 <= Equaz.Length &&
                        (Singolo != "+"
                        && Singolo != "-"
                        && Singolo != "*"
                        && Singolo != "/"
                        && Singolo != ""
                        ||
                        (Singolo == "-"
                        && RisFormul == "")
                        ||
                        (Singolo == "+"
                        && RisFormul == "")))
                        {
                            RisFormul = RisFormul + Singolo;
                            ind2++;
                            if (ind2 <= Equaz.Length)
                                Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind2, 1);
                            else
                                Singolo = "";
                        }

                        RisStr = "";
                        // A non-numeric operand, such as a name left in the formula, throws here.
                        // This catch shows the two operands and the current text, then returns the
                        // mode's failure marker itself, so the outer catch's message is not shown
                        // for this case.
                        try
                        {
                            //Arrotondiamo per evitare errori di troppo
                            RisStr = Convert.ToString(Dichiarazioni_Globali.Tronca(Convert.ToDouble(NumRis) * Convert.ToDouble(RisFormul), Dichiarazioni_Globali.NDecExp));
                        }
                        catch
                        {
                            if (!Dichiarazioni_Globali.TestMisurazione)
                            {
                                MessageBox.Show(this,
                                    cl.Str(345) + Environment.NewLine + Environment.NewLine
                                    + NumRis.ToString() + " * " + RisFormul.ToString() + "\n\nVal: " + Equaz + Environment.NewLine + Environment.NewLine
                                    + cl.Str(346) + Environment.NewLine + Environment.NewLine + cl.Str(347),
                                    cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                Visible = false;
                                Close();
                            }
                            if (!Dichiarazioni_Globali.TestMisurazione)
                            {
                                return "-1";
                            }
                            else
                            {
                                return "";
                            }
                        }

                        // Moves back past the sign that was absorbed into the left operand. That
                        // sign is then replaced by RisStr, which carries its own sign. A "/"
                        // before the left operand is kept.
                        bool DopoDivisione = ind1 > 0 && Dichiarazioni_Globali.VbMid(Equaz, ind1, 1) == "/";
                        if (!DopoDivisione)
                            ind1 = ind1 - 1;//To correct (, +, -, *,/
                        // A non-negative product gets an explicit "+", so it still separates the
                        // preceding text from the number and is read as a signed term by the final
                        // sum. After a kept "/" no "+" is added.
                        if (!DopoDivisione && RisStr.Substring(0, 1) != "-")
                            RisStr = "+" + RisStr;

                        RisBefore = "";
                        RisAfter = "";
                        // When the left operand began at the start of the text, ind1 is 0 or -1
                        // and RisBefore stays empty. RisAfter begins at the operator that ended
                        // the right operand, or stays empty at the end of the text.
                        if (ind1 > 0)
                            RisBefore = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1);
                        if (ind2 < Equaz.Length)
                            RisAfter = Dichiarazioni_Globali.VbMid(Equaz, ind2, -1);

                        //Ricomponiamo la formula
                        Equaz = RisBefore + RisStr + RisAfter;

                        IndMoltiplicaz = Dichiarazioni_Globali.VbInStr(1, Equaz, "*");
                    }
                    #endregion

                    #region Divisioni
                    // Quotients are computed once all products are gone. No "*" and no earlier "/"
                    // remain to the left, so the left operand stops only at + or -, and that sign
                    // is absorbed as in the multiplication pass.
                    int IndDivisione = Dichiarazioni_Globali.VbInStr(1, Equaz, "/");//Divisioni 

                    while (IndDivisione > 0) //Calcoliamo le divisioni
                    {
                        NumRis = "";
                        Singolo = "";

                        //controlliamo prima del simbolo
                        ind1 = IndDivisione - 1;
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                        while (ind1 > 0 && (Singolo != "+" && Singolo != "-"))
                        {
                            NumRis = Singolo + NumRis;
                            ind1 -= 1;
                            if (ind1 > 0)
                                Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                            else
                                Singolo = "";
                        }

                        if (Singolo == "+" || Singolo == "-")
                            NumRis = Singolo + NumRis;

                        //controlliamo dopo il simbolo
                        RisFormul = "";
                        ind2 = IndDivisione + 1;
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind2, 1);
                        // The divisor stops at + - / or the end, with the same leading-sign
                        // exception, so "6/-3" divides by -3. A divisor that parses to zero gives
                        // a quotient of 0 rather than an exception.
                        while (ind2 <= Equaz.Length && (Singolo != "+" && Singolo != "-" && Singolo != "/" && Singolo != "" || ((Singolo == "-" || Singolo == "+") && RisFormul == "")))
                        {
                            RisFormul = RisFormul + Singolo;
                            ind2++;
                            if (ind2 <= Equaz.Length)
                                Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind2, 1);
                            else
                                Singolo = "";
                        }

                        //Arrotondiamo per evitare errori di troppo
                        if (Convert.ToDouble(RisFormul) != 0)
                            RisStr = Convert.ToString(Dichiarazioni_Globali.Tronca(Convert.ToDouble(NumRis) / Convert.ToDouble(RisFormul), Dichiarazioni_Globali.NDecExp));
                        else
                            RisStr = Convert.ToString(Dichiarazioni_Globali.Tronca(0, Dichiarazioni_Globali.NDecExp));

                        // ind1 always steps back over the absorbed sign, or to -1 at the start,
                        // and a non-negative quotient gets a "+". Example: for "1-6/3" the left
                        // operand is "-6" and the quotient "-2", so the text becomes "1-2".
                        ind1 = ind1 - 1;//To correct (, +, -, *,/
                        if (RisStr.Substring(0, 1) != "-")
                            RisStr = "+" + RisStr;

                        RisBefore = "";
                        RisAfter = "";
                        if (ind1 > 0)
                            RisBefore = Dichiarazioni_Globali.VbMid(Equaz, 1, ind1);
                        if (ind2 < Equaz.Length)
                            RisAfter = Dichiarazioni_Globali.VbMid(Equaz, ind2, -1);

                        //Ricomponiamo la formula
                        Equaz = RisBefore + RisStr + RisAfter;

                        // Chains are reduced from left to right: "8/2/2" becomes "+4/2" and then
                        // "+2".
                        IndDivisione = Dichiarazioni_Globali.VbInStr(1, Equaz, "/");
                    }
                    #endregion

                    #region Addizioni
                    // At this point the text is a run of signed numbers, which are summed term by
                    // term. A + or - starts a new term unless the current term is still empty, so
                    // a leading sign stays with its number.
                    NumRis = "";
                    Value = 0; //Azzeriamo Risultato

                    ind1 = 1;
                    while (ind1 <= Equaz.Length)
                    {
                        Singolo = Dichiarazioni_Globali.VbMid(Equaz, ind1, 1);
                        if ((Singolo != "+" && Singolo != "-") || NumRis == "")
                        {
                            NumRis = NumRis + Singolo;
                        }
                        else
                        {
                            // On a sign after a non-empty term, the term is added and ind1 steps
                            // back, so the same sign is read again as the first character of the
                            // next term. Example: "+6-2" gives the terms "+6" and "-2", with sum
                            // 4.
                            Value += Convert.ToDouble(NumRis);
                            NumRis = "";
                            ind1--;
                        }
                        ind1++;
                    }

                    if (NumRis != "")
                    {
                        double n2add = 0;
                        double.TryParse(NumRis, out n2add);
                        Value += n2add;
                    }

                    RisStr = Convert.ToString(Dichiarazioni_Globali.Tronca(Value, Dichiarazioni_Globali.NDecExp));
                    #endregion
                }

                return RisStr;
            }
            catch
            {
                // Any other exception in the evaluation ends here. Unlike the inner failure paths,
                // this one returns "" in both modes.
                if (!Dichiarazioni_Globali.TestMisurazione)
                {
                    MessageBox.Show(this,
                        "ElvoLor " + cl.Str(5000) + "\n\n" + Equaz + "\n\n" + cl.Str(5001),
                        cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Visible = false;
                    Close();
                }

                return "";
            }
        }

        /// <summary>
        /// Rewrites a formula so that each run of digits, "." and "," becomes that number passed
        /// through Tronca with NDecExp and formatted back. Every other character is copied
        /// unchanged. Dato is used only in the error messages; when it contains "=", the text after
        /// its last "=" must parse as an integer, shown as the id. Example: "12+ab" yields the
        /// formatted 12 followed by "+ab".
        /// </summary>
        private string RCharExp(string Formula, string Dato)
        {
            var Equaz = Formula; //Cerchiamo un carattere
            string Singolo;
            string Numero;
            string Risultato = "";

            Numero = "";
            // The loop runs Formula.Length rounds. Each round reads the first character of Equaz
            // and drops it at the end, so Equaz shrinks by one character per round.
            for (long Ind = 1; Ind <= Formula.Length; Ind++)
            {
                Singolo = Dichiarazioni_Globali.VbMid(Equaz, 1, 1);
                if (Singolo == "." || Singolo == "," || (Singolo.CompareTo("0") >= 0 && Singolo.CompareTo("9") <= 0))
                {
                    Numero = Numero + Singolo;
                }
                else
                {
                    if (Numero == "")
                    {
                        Risultato = Risultato + Singolo;
                    }
                    else
                    {
                        // The number and the character that ended it are appended together. When
                        // parsing fails, the error box is shown and neither of them is appended.
                        try
                        {
                            Risultato = Risultato + Convert.ToString(Dichiarazioni_Globali.Tronca(Convert.ToDouble(Numero), Dichiarazioni_Globali.NDecExp)) + Singolo;
                        }
                        catch
                        {
                            if (Dato.Contains("="))
                            {
                                int nreKEY = Convert.ToInt32(Dato.Substring(Dato.LastIndexOf("=") + 1));
                                MessageBox.Show("Attenzione!\n\nIl valore " + Numero + " non è gestibile e sarà ignorato!\n\nPotrebbe esistere una struttura WBS configurata in modo scoretto.\n\nVogliate verificare attentamente la seguente configurazione:\n\n" + Dato + "\n\nId univoco: " + nreKEY.ToString() + "\n\nControllare i singoli valori delle misurazioni configurate.\n\nQuesto computo non sarà completo!",
                                    cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show("Attenzione!\n\nIl valore " + Numero + " non è gestibile e sarà ignorato!\n\nVogliate verificare attentamente la configurazione della formula:\n\n" + Equaz + "\n\nId univoco: " + Dato + "\n\nVogliate verificare i singoli valori dei parametri da gestire.\n\nQuesto computo non sarà completo!",
                                    cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    // Numero is cleared whether or not the number could be added.
                    Numero = "";
                }
                Equaz = Dichiarazioni_Globali.VbMid(Equaz, 2, -1);
            }

            // A number at the end of the formula has no following character to flush it, so it is
            // added here. Appending the double to the string formats it with the current culture.
            if (Numero != "")
            {
                try
                {
                    Risultato += Dichiarazioni_Globali.Tronca(Convert.ToDouble(Numero), Dichiarazioni_Globali.NDecExp);
                }
                catch
                {
                    // On failure the digits are rounded by ArrotondaSTR and tried once more. A
                    // second failure is ignored and the number is left out of the result.
                    Numero = Dichiarazioni_Globali.ArrotondaSTR(Numero, Dichiarazioni_Globali.NDecExp);
                    try
                    {
                        Risultato += Dichiarazioni_Globali.Tronca(Convert.ToDouble(Numero), Dichiarazioni_Globali.NDecExp);
                    }
                    catch { }
                }
            }

            return Risultato;
        }

        /// <summary>
        /// The close button and Chiudi both end in Close, so closing from code and from the button
        /// take the same path.
        /// </summary>
        private void btnChiudi_Click(object sender, EventArgs e)
        {
            Chiudi();
        }

        public void Chiudi()
        {
            Close();
        }

        public static void InviaMessaggio(string Messaggio)
        {
        }

        /// <summary>
        /// Legge dalla classe Element(generica) il Livello. Dovrebbe leggere da ogni tipo di elemento.
        /// </summary>
        /// <param name="Prefisso">Stringa di prefisso</param>
        /// <param name="Elem">Elemento Element</param>
        /// <returns>Stringa contenente il nome del Livello</returns>
        public static string Leggi_Livello(string Prefisso, Element Elem)
        {
            // The first attempt resolves the element's LevelId in the document. If the id resolves
            // to nothing or to an element that is not a Level, LV is null, LV.Name throws, and the
            // type-specific fallback below runs.
            try //Tento con LevelID
            {
                ElementId Id = Elem.LevelId;
                Level LV = KernelMain.Form_Main.Revit.Doc.GetElement(Id) as Level;
                return (Prefisso + LV.Name).Trim();
            }
            catch
            {
                // The fallback is chosen by the exact runtime type name, so derived types match
                // none of these branches. A branch either returns at once or may set Level, which
                // is turned into a name at the end. An exception inside a branch returns
                // cl.STR_NO_PIANO.
                try
                {
                    string TIPO_cl = Elem.GetType().ToString();

                    Level Level = null;

                    if (TIPO_cl == "Autodesk.Revit.DB.FamilyInstance")
                    {
                        try
                        {
                            FamilyInstance Oggetto = Elem as FamilyInstance;
                            #region test
                            // A level id whose text is "-1" is treated as no level. The host's
                            // level is tried next, then the element's own parameters.
                            if (Oggetto.LevelId.ToString() != "-1")
                                Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.LevelId) as Autodesk.Revit.DB.Level;
                            else
                            {
                                Level = null;
                                if (Oggetto.Host != null)
                                {
                                    Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.Host.LevelId) as Autodesk.Revit.DB.Level;
                                }
                                if (Level == null)
                                {
                                    ParameterSet Pars = Elem.Parameters;
                                    if (!Elem.Parameters.IsEmpty)
                                    {
                                        ParameterSetIterator pramit = Pars.ForwardIterator();
                                        pramit.Reset();
                                        string Nome = "";
                                        string Value = "";
                                        // The first parameter with a non-empty value whose
                                        // lower-cased name is one of the listed Italian or English
                                        // level names supplies the text. The value comes from
                                        // AsValueString, or from AsString when that is empty or
                                        // throws. Parameters are visited in iteration order, so
                                        // that order decides which matching parameter wins, not
                                        // the order of the name checks.
                                        while (pramit.MoveNext())
                                        {
                                            try
                                            {
                                                Parameter par = pramit.Current as Parameter;
                                                if (par.HasValue)
                                                {
                                                    Nome = par.Definition.Name.Trim().ToLower();
                                                    try
                                                    {
                                                        Value = par.AsValueString().Trim();
                                                    }
                                                    catch
                                                    {
                                                        Value = "";
                                                    }
                                                    if (Value == "")
                                                    {
                                                        try
                                                        {
                                                            Value = par.AsString().Trim();
                                                        }
                                                        catch
                                                        {
                                                            Value = "";
                                                        }
                                                    }
                                                    if (Value.Trim() != "")
                                                    {
                                                        if (Nome.ToLower() == "livello abaco" || Nome.ToLower() == "schedule level")
                                                        {
                                                            return (Prefisso + Value).Trim();
                                                        }
                                                        else if (Nome.ToLower() == "livello di riferimento" || Nome.ToLower() == "reference level" || Nome.ToLower() == "work plane")
                                                        {
                                                            return (Prefisso + Value).Trim();
                                                        }
                                                        else if (Nome.ToLower() == "piano di riferimento" || Nome.ToLower() == "reference plane")
                                                        {
                                                            return (Prefisso + Value).Trim();
                                                        }
                                                        else if (Nome.ToLower() == "livello" || Nome.ToLower() == "level")
                                                        {
                                                            return (Prefisso + Value).Trim();
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                    else
                                    {
                                        // An element without parameters returns cl.STR_NO_PIANO at
                                        // once. When parameters exist but none matches, control
                                        // falls through to the final Level check with Level still
                                        // null.
                                        return cl.STR_NO_PIANO;
                                    }
                                }
                            }
                            #endregion
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.BeamSystem")
                    {
                        try
                        {
                            BeamSystem Oggetto = Elem as BeamSystem;
                            // For a beam system, the level of Oggetto.BeamType is tried first and
                            // the element's own LevelId second.
                            if (Oggetto.BeamType.LevelId.ToString() != "-1")
                                Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.BeamType.LevelId) as Autodesk.Revit.DB.Level;
                            else
                            {
                                if (Oggetto.LevelId.ToString() != "-1")
                                    Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.LevelId) as Autodesk.Revit.DB.Level;
                                // With no level found, the search looks for a parameter named
                                // "piano di lavoro". Unlike the family instance search, a match is
                                // returned even when its value is empty, which leaves only the
                                // trimmed prefix. No match returns cl.STR_NO_PIANO.
                                if (Level == null)
                                {
                                    ParameterSet Pars = Elem.Parameters;
                                    if (!Elem.Parameters.IsEmpty)
                                    {
                                        ParameterSetIterator pramit = Pars.ForwardIterator();
                                        pramit.Reset();
                                        string Nome = "";
                                        string Value = "";
                                        while (pramit.MoveNext())
                                        {
                                            try
                                            {
                                                Parameter par = pramit.Current as Parameter;
                                                if (par.HasValue)
                                                {
                                                    Nome = par.Definition.Name.Trim().ToLower();
                                                    try
                                                    {
                                                        Value = par.AsValueString().Trim();
                                                    }
                                                    catch
                                                    {
                                                        Value = "";
                                                    }
                                                    if (Value == "")
                                                    {
                                                        try
                                                        {
                                                            Value = par.AsString().Trim();
                                                        }
                                                        catch
                                                        {
                                                            Value = "";
                                                        }
                                                    }
                                                    if (Nome.ToLower() == "piano di lavoro")
                                                    {
                                                        return (Prefisso + Value).Trim();
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                    else
                                    {
                                        return cl.STR_NO_PIANO;
                                    }
                                    return cl.STR_NO_PIANO;
                                }
                                else
                                {
                                    return cl.STR_NO_PIANO;
                                }
                            }
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    // Ducts, cable trays, pipes, flex pipes and conduits take their level from
                    // ReferenceLevel. A null ReferenceLevel throws and returns cl.STR_NO_PIANO.
                    if (TIPO_cl == "Autodesk.Revit.DB.Mechanical.Duct")
                    {
                        try
                        {
                            Duct Oggetto = Elem as Duct;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.ReferenceLevel.Id) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Electrical.CableTray")
                    {
                        try
                        {
                            CableTray Oggetto = Elem as CableTray;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.ReferenceLevel.Id) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Plumbing.Pipe")
                    {
                        try
                        {
                            Pipe Oggetto = Elem as Pipe;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.ReferenceLevel.Id) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Plumbing.FlexPipe")
                    {
                        try
                        {
                            FlexPipe Oggetto = Elem as FlexPipe;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.ReferenceLevel.Id) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Electrical.Conduit")
                    {
                        try
                        {
                            Conduit Oggetto = Elem as Conduit;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.ReferenceLevel.Id) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    //Altro
                    if (TIPO_cl == "Autodesk.Revit.DB.CurtainSystem")
                    {
                        try
                        {
                            // Curtain systems, duct insulation, duct lining and pipe insulation
                            // look up their own LevelId. A result that is not a Level leaves Level
                            // null.
                            CurtainSystem Oggetto = Elem as CurtainSystem;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.LevelId) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Mechanical.DuctInsulation")
                    {
                        try
                        {
                            DuctInsulation Oggetto = Elem as DuctInsulation;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.LevelId) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Mechanical.DuctLining")
                    {
                        try
                        {
                            DuctLining Oggetto = Elem as DuctLining;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.LevelId) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }
                    if (TIPO_cl == "Autodesk.Revit.DB.Plumbing.PipeInsulation")
                    {
                        try
                        {
                            PipeInsulation Oggetto = Elem as PipeInsulation;
                            Level = KernelMain.Form_Main.Revit.Doc.GetElement(Oggetto.LevelId) as Level;
                        }
                        catch
                        {
                            return cl.STR_NO_PIANO;
                        }
                    }

                    // Prefix and name are joined and trimmed together, so an empty prefix gives
                    // the bare name. Other types, or a Level left null by the branches above,
                    // return cl.STR_NO_PIANO.
                    if (Level != null)
                    {
                        return (Prefisso + Level.Name).Trim();
                    }
                    else
                    {
                        return cl.STR_NO_PIANO;
                    }
                }
                catch
                {
                    return cl.STR_NO_PIANO;
                }
            }
        }
    }
}
