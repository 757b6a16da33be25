/*
 * Evaluates arithmetic formulas held as text, with the help of 1-based string helpers, and adds a
 * four-field RECT struct to Program. RisolviFor rewrites the last @Sum or @SumC call into
 * bracketed text, and for @SumC it adds square brackets, the form that RisolviQuadre resolves.
 * SostituisciSQRT turns each @Sqrt(x) into (x)^(0,5). RisolviQuadre resolves square-bracket groups
 * innermost first. It then passes bracket-free text to RisolviParentesi, which folds signed
 * numbers out of round brackets, and to RisolviEquazione, which collapses brackets and applies ^,
 * *, / and a final sum in that order. Every partial result goes back into the text through Tronca,
 * rounded to Program.Decimali decimals.
 */
using System;
using System.Windows.Forms;

namespace GalraRo
{
    public static partial class Program
    {
        /// <summary>
        /// Four integer edges in Left, Top, Right, Bottom order; as a struct it is copied by value,
        /// and the default sequential layout keeps the fields in declaration order.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }

    /// <summary>
    /// Every member is static and works only on its arguments plus Program.Decimali, so calls share
    /// no state.
    /// </summary>
    internal class formule
    {
        public static string RisolviFor(string InVal)
        {
            string result = "";
            int position = 1;
            int sumPosition;
            int endPosition;
            string inner = "";
            string functionName = "";
            string source = "";
            string character = "";
            int depth;
            string solved = "";
            try
            {
                // 1-based position of the last match, 0 when absent, so this branch needs at least
                // one "@Sum".
                sumPosition = VbInStrRev(InVal, "@Sum");
                if (sumPosition > 0)
                {
                    // Five characters from the '@', for example "@SumC", which decides below
                    // whether square brackets are added.
                    functionName = VbMid(InVal, sumPosition, 5);
                    depth = 1;
                    inner = "";
                    // Six past the '@' is the first character after the "(" of a five-letter name
                    // such as "@SumC(", and depth 1 stands for that already opened bracket.
                    position = sumPosition + 6;
                    while (position <= InVal.Length)
                    {
                        character = VbMid(InVal, position, 1);
                        if (character == ")")
                        {
                            depth--;
                        }
                        if (character == "(")
                        {
                            depth++;
                        }
                        if (depth > 0)
                        {
                            inner += character;
                        }
                        else
                        {
                            // The ")" that brings depth back to 0 ends the scan by pushing
                            // position past the end, so that bracket is not collected into inner.
                            position = InVal.Length + 1;
                        }
                        position++;
                    }
                    // An argument without "@Sum" comes back wrapped in round brackets, so "1+2"
                    // becomes "(1+2)".
                    solved = RisolviFor(inner);
                    if (functionName.ToUpper() == "@SUMC")
                    {
                        solved = "[" + solved + "]";
                    }
                    source = InVal;
                    // The same call is scanned again to find its closing bracket; endPosition
                    // stops on the ")" that returns depth to 0, or past the end when it is
                    // unmatched.
                    sumPosition = VbInStrRev(source, "@Sum");
                    depth = 1;
                    inner = "";
                    endPosition = sumPosition + 6;
                    while (endPosition <= source.Length)
                    {
                        character = VbMid(source, endPosition, 1);
                        if (character == ")")
                        {
                            depth--;
                        }
                        if (character == "(")
                        {
                            depth++;
                        }
                        if (depth <= 0)
                        {
                            break;
                        }
                        inner += character;
                        endPosition++;
                    }
                    // For "@SumC(1+2)" sumPosition is 1 and endPosition is 10, so the prefix
                    // VbMid(source, 1, 0) and the tail VbMid(source, 11, -1) are both "" and the
                    // result is "[(1+2)]".
                    result = string.Concat(VbMid(source, 1, sumPosition - 1), solved, VbMid(source, endPosition + 1, -1));
                }
                else
                {
                    result = "";
                    source = InVal;
                    sumPosition = VbInStrRev(source, "@Sum");
                    depth = 1;
                    endPosition = sumPosition + 6;
                    while (endPosition <= source.Length)
                    {
                        character = VbMid(source, endPosition, 1);
                        if (character == ")")
                        {
                            depth--;
                        }
                        if (character == "(")
                        {
                            depth++;
                        }
                        if (depth == 0)
                        {
                            break;
                        }
                        endPosition++;
                    }
                    if (sumPosition < 1)
                    {
                        sumPosition = 1;
                    }
                    // Text with no "@Sum" is returned wrapped in round brackets.
                    result = "(" + source + ")";
                }
            }
            catch (Exception)
            {
            }
            // Any exception inside the try leaves result as it stood, which is "" if it was not
            // yet assigned.
            return result;
        }

        public static double Tronca(double num, int NDec)
        {
            // The small nudge turns exact halves upward before Math.Round, which rounds halves to
            // even by default: Tronca(2.5, 0) gives 3 instead of 2, while -2.5 becomes -2.49999999
            // and gives -2. Math.Round throws when NDec is outside 0 to 15.
            num += 1E-08;
            return Math.Round(num, NDec);
        }

        /// <summary>
        /// Returns the last lungh characters; a count at or above the length gives the whole string
        /// and a count of zero or less gives "".
        /// </summary>
        public static string VbRight(string STR1, int lungh)
        {
            if (lungh >= STR1.Length)
            {
                return STR1;
            }
            if (lungh <= 0)
            {
                return "";
            }
            return STR1.Substring(STR1.Length - lungh, lungh);
        }

        /// <summary>
        /// Returns the first lungh characters, with the same whole-string and empty-string limits
        /// as VbRight.
        /// </summary>
        public static string VbLeft(string STR1, int lungh)
        {
            if (lungh >= STR1.Length)
            {
                return STR1;
            }
            if (lungh <= 0)
            {
                return "";
            }
            return STR1.Substring(0, lungh);
        }

        /// <summary>
        /// start is 1-based and lungh == -1 means to the end of the string; unlike a truncating
        /// substring, any span that runs past the end returns "".
        /// </summary>
        public static string VbMid(string STR1, int start, int lungh)
        {
            try
            {

                if (start > STR1.Length)
                    return "";

                // VbMid("abc", 2, 5) asks for characters 2 to 6 of a 3-character string, so it
                // returns "" rather than "bc".
                if (start + lungh - 1 > STR1.Length)
                    return "";

                // VbMid("abc", 2, -1) gives "bc"; the two checks above already return "" when
                // start is past the end.
                if (lungh == -1)
                    return STR1.Substring(start - 1);

                if (lungh < 0)
                    return "";

                return STR1.Substring(start - 1, lungh);
            }
            catch (Exception)
            {
                // A start of 0 or less, or a null string, makes Substring or Length throw, and the
                // result is "".
                return "";
            }            
        }

        /// <summary>
        /// Turns LastIndexOf's 0-based index into a 1-based position, with -1 (not found) becoming
        /// 0; the search uses the current culture.
        /// </summary>
        public static int VbInStrRev(string STR1, string STR2)
        {
            return STR1.LastIndexOf(STR2) + 1;
        }

        public static int VbInStr(int start, string STR1, string STR2)
        {
            // A start at or beyond the length returns 0 before searching, so a one-character
            // string never matches from start 1: VbInStr(1, "(", "(") is 0.
            if (start >= STR1.Length)
            {
                return 0;
            }
            if (STR2.Length <= 0)
            {
                return 0;
            }
            // start - 1 converts the 1-based start for IndexOf, and + 1 turns the found index back
            // into a 1-based position, or 0 when nothing is found.
            return STR1.IndexOf(STR2, start - 1) + 1;
        }

        public static string SostituisciSQRT(string teststr)
        {
            int sqrtPosition = VbInStr(1, teststr, "@Sqrt");
            string result;
            if (sqrtPosition > 0)
            {
                int depth = 1;
                string inner = "";
                string character = "";
                // Six past the '@' is the first character after "@Sqrt(", with depth 1 standing
                // for that bracket.
                int position = sqrtPosition + 6;
                while (position <= teststr.Length)
                {
                    character = VbMid(teststr, position, 1);
                    if (character == ")")
                    {
                        depth--;
                    }
                    if (character == "(")
                    {
                        depth++;
                    }
                    if (depth <= 0)
                    {
                        break;
                    }
                    inner += character;
                    position++;
                }
                string solved = SostituisciSQRT(inner);
                // Prefix length plus inner length plus 7 lands on the closing bracket: for
                // "2*@Sqrt(9)+1", ("2*" + "9").Length + 7 is 10, the position of ")".
                int closePosition = (VbMid(teststr, 1, sqrtPosition - 1) + inner).Length + 7;
                string prefix = VbMid(teststr, 1, sqrtPosition - 1);
                solved = "(" + solved + ")^(0,5)";
                // Continuing the example, the tail "+1" holds no "@Sqrt" and comes back unchanged,
                // so the result is "2*(9)^(0,5)+1".
                result = prefix + solved + SostituisciSQRT(VbMid(teststr, closePosition + 1, -1));
                return result;
            }
            result = teststr;
            return result;
        }

        public static string RisolviQuadre(string teststr, string Msg1, string Msg2, string Msg3)
        {
            int bracketPosition = VbInStr(1, teststr, "[");
            string text = teststr;
            // The first "[" group is matched across nesting and replaced by its evaluated value,
            // and the rebuilt text is evaluated in turn. Without square brackets, the text goes through round-bracket cleanup and then
            // evaluation. Msg1 to Msg3 only feed the error dialog.
            if (bracketPosition > 0)
            {
                int depth = 1;
                string inner = "";
                string character = "";
                // Scanning starts just after the "[" with depth 1; position ends on the matching
                // "]", or one past the end when it is unmatched.
                int position = bracketPosition + 1;
                while (position <= teststr.Length)
                {
                    character = VbMid(teststr, position, 1);
                    if (character == "]")
                    {
                        depth--;
                    }
                    if (character == "[")
                    {
                        depth++;
                    }
                    if (depth <= 0)
                    {
                        break;
                    }
                    inner += character;
                    position++;
                }
                string solved = RisolviQuadre(inner, Msg1, Msg2, Msg3);
                // For "2*[1+3]" bracketPosition is 3 and inner "1+3" resolves to "4", so the text
                // becomes "2*4" and the next call evaluates it to "8".
                text = VbMid(teststr, 1, bracketPosition - 1) + solved + VbMid(teststr, position + 1, -1);
                text = RisolviQuadre(text, Msg1, Msg2, Msg3);
            }
            else
            {
                text = RisolviParentesi(teststr);
                text = RisolviEquazione(text, Msg1, Msg2, Msg3);
            }
            return text;
        }

        /// <summary>
        /// Copies the text one character at a time, taking out round brackets that hold only a
        /// signed number or a digit run and merging the sign with the operator before it; brackets
        /// that hold an operator are kept.
        /// </summary>
        public static string RisolviParentesi(string teststr)
        {
            string result = "";
            string rest = teststr;
            string current = VbLeft(rest, 1);
            rest = VbMid(rest, 2, -1);
            string previous = "";
            int hasOperator = 0;
            int position = 2;
            while (position <= teststr.Length + 1)
            {
                // Fires when the previous character was "(" and the current one is "-" or a digit,
                // tested by string comparison against "0" and "9".
                if (previous == "(" && (current == "-" || current.CompareTo("0") >= 0 && current.CompareTo("9") <= 0))
                {
                    // Drops the "(" already copied into result.
                    result = VbLeft(result, result.Length - 1);
                    previous = "";
                    // Only characters after the first are checked for an operator, so a leading
                    // "-" is read as a sign and does not stop the loop.
                    while (current != ")" && current != "" && hasOperator == 0)
                    {
                        previous += current;
                        current = VbLeft(rest, 1);
                        rest = VbMid(rest, 2, -1);
                        if (current == "+" || current == "-" || current == "*" || current == "/")
                        {
                            hasOperator = 1;
                        }
                    }
                    if (hasOperator == 0)
                    {
                        string lastCharacter = VbRight(result, 1);
                        if (lastCharacter == VbLeft(previous, 1))
                        {
                            // Equal signs merge to "+": for "2-(-3)" result is "2-" and previous
                            // is "-3", so result becomes "2+3".
                            result = VbLeft(result, result.Length - 1) + "+" + VbRight(previous, previous.Length - 1);
                        }
                        else if ((lastCharacter == "+" || lastCharacter == "-") && (VbLeft(previous, 1) == "+" || VbLeft(previous, 1) == "-"))
                        {
                            // Opposite signs merge to "-": "2+(-3)" becomes "2-3".
                            result = VbLeft(result, result.Length - 1) + "-" + VbRight(previous, previous.Length - 1);
                        }
                        else
                        {
                            // Any other preceding character keeps the number as is, so "2*(-3)"
                            // becomes "2*-3".
                            result += previous;
                        }
                    }
                    else
                    {
                        // An operator inside means this is a real group, so the "(" is put back
                        // with what was read: "(-3+1)" is copied unchanged.
                        result = result + "(" + previous + current;
                    }
                    hasOperator = 0;
                }
                else
                {
                    result += current;
                }
                // After a rewrite current is the ")" that ended it; it is never appended, so the
                // bracket pair disappears from the output.
                previous = current;
                current = VbLeft(rest, 1);
                rest = VbMid(rest, 2, -1);
                // The loop ends once both the current character and the rest are empty; position
                // only caps the outer pass count.
                if (rest == "" && current == "")
                {
                    break;
                }
                position++;
            }
            return result;
        }

        /// <summary>
        /// Resolves the innermost round brackets one pair at a time, then evaluates the
        /// bracket-free text in passes for ^, *, / and a final left-to-right sum.
        /// </summary>
        public static string RisolviEquazione(string Equaz, string Msg1, string Msg2, string Msg3)
        {
            string result;
            int position = VbInStr(1, Equaz, "(");
            if (position > 0)
            {
                while (position > 0)
                {
                    // start moves to each later "(" and end stops at the first ")", so the pair
                    // found is the innermost one: in "2*(3+(1+1))" it spans positions 6 to 10.
                    int start = position;
                    int end = position + 1;
                    int index = position + 1;
                    while (index <= Equaz.Length)
                    {
                        string character = VbMid(Equaz, index, 1);
                        if (character == "(")
                        {
                            start = index;
                        }
                        if (character == ")")
                        {
                            end = index;
                            break;
                        }
                        index++;
                    }
                    // Each inner text holds no brackets, so the recursive call evaluates it
                    // directly: "2*(3+(1+1))" becomes "2*(3+2)" and then "2*5".
                    string inner = RisolviEquazione(VbMid(Equaz, start + 1, end - start - 1), Msg1, Msg2, Msg3);
                    if (VbLeft(inner, 1) == "-" || VbLeft(inner, 1) == "+")
                    {
                        if (VbRight(VbMid(Equaz, 1, start - 1), 1) == "-" || VbRight(VbMid(Equaz, 1, start - 1), 1) == "+")
                        {
                            if (VbLeft(inner, 1) == "-" && VbRight(VbMid(Equaz, 1, start - 1), 1) == "-" || VbLeft(inner, 1) == "+" && VbRight(VbMid(Equaz, 1, start - 1), 1) == "+")
                            {
                                // A signed result merges with the sign before the bracket: for
                                // "3-(2-7)" inner is "-5", so start - 2 drops the "-" and the text
                                // becomes "3+5".
                                Equaz = VbMid(Equaz, 1, start - 2) + "+" + VbMid(inner, 2, -1) + VbMid(Equaz, end + 1, -1);
                            }
                            else
                            {
                                Equaz = VbMid(Equaz, 1, start - 2) + "-" + VbMid(inner, 2, -1) + VbMid(Equaz, end + 1, -1);
                            }
                        }
                        else
                        {
                            Equaz = VbMid(Equaz, 1, start - 1) + inner + VbMid(Equaz, end + 1, -1);
                        }
                    }
                    else
                    {
                        Equaz = VbMid(Equaz, 1, start - 1) + inner + VbMid(Equaz, end + 1, -1);
                    }
                    position = VbInStr(1, Equaz, "(");
                }
                // The text is now bracket-free, so this call goes through the operator passes.
                result = RisolviEquazione(Equaz, Msg1, Msg2, Msg3);
            }
            else
            {
                // Powers are evaluated first, each time taking the leftmost "^" until none is
                // left.
                position = VbInStr(1, Equaz, "^");
                while (position > 0)
                {
                    string left = "";
                    int start = position - 1;
                    string character = VbMid(Equaz, start, 1);
                    while (start > 0 && character != "+" && character != "-" && character != "*" && character != "/")
                    {
                        left = character + left;
                        start--;
                        if (start > 0)
                        {
                            character = VbMid(Equaz, start, 1);
                        }
                        else
                        {
                            character = "";
                        }
                    }
                    // A "+" joins the operand, but a "-" stays in the text, so "3-2^2" keeps "3-"
                    // and becomes "3-4".
                    if (character == "+")
                    {
                        left = character + left;
                    }
                    string right = "";
                    int end = position + 1;
                    character = VbMid(Equaz, end, 1);
                    while (end <= Equaz.Length && character != "+" && character != "-" && character != "*" && character != "/" && character != "")
                    {
                        right += character;
                        end++;
                        if (end <= Equaz.Length)
                        {
                            character = VbMid(Equaz, end, 1);
                        }
                        else
                        {
                            character = "";
                        }
                    }
                    // The left operand ends at an operator, but the right one does not stop at
                    // "^", so "2^3^2" gives right "3^2". A failing conversion here is not caught
                    // and reaches the caller. Values are parsed and printed by the current
                    // culture, so they round-trip between passes.
                    string value = Tronca(Math.Pow(Convert.ToDouble(left), Convert.ToDouble(right)), Program.Decimali).ToString();
                    string before = "";
                    string after = "";
                    if (start > 0)
                        before = VbMid(Equaz, 1, start);

                    if (end < Equaz.Length)
                        after = VbMid(Equaz, end, -1);

                    Equaz = before + value + after;
                    position = VbInStr(1, Equaz, "^");
                }

                // Products are evaluated before quotients, so "6/2*3" becomes "6/6" and then "1".
                position = VbInStr(1, Equaz, "*");
                while (position > 0)
                {
                    string left = "";
                    int start = position - 1;
                    string character = VbMid(Equaz, start, 1);
                    // Since this is the leftmost "*", no "*" can come before it, so the left
                    // operand stops only at a sign or "/".
                    while (start > 0 && character != "+" && character != "-" && character != "/")
                    {
                        left = character + left;
                        start--;
                        if (start > 0)
                        {
                            character = VbMid(Equaz, start, 1);
                        }
                        else
                        {
                            character = "";
                        }
                    }
                    if (character == "+" || character == "-")
                    {
                        left = character + left;
                    }
                    string right = "";
                    int end = position + 1;
                    character = VbMid(Equaz, end, 1);
                    // A sign directly after the "*" is taken as part of the right operand: "2*-3"
                    // gives right "-3" and value "-6".
                    while (end <= Equaz.Length && character != "+" && character != "-" && character != "*" && character != "/" && character != "" || (character == "-" && right == "") || (character == "+" && right == ""))
                    {
                        right += character;
                        end++;
                        if (end <= Equaz.Length)
                        {
                            character = VbMid(Equaz, end, 1);
                        }
                        else
                        {
                            character = "";
                        }
                    }
                    string value = "";
                    try
                    {
                        value = Tronca(Convert.ToDouble(left) * Convert.ToDouble(right), Program.Decimali).ToString();
                    }
                    catch (Exception)
                    {
                        // Shows Msg1, the two operands, the current expression and Msg2 in an
                        // error box titled Msg3, then stops the evaluation and returns "".
                        MessageBox.Show(Msg1 + left + " * " + right + "\n\nVal: " + Equaz + Environment.NewLine + Environment.NewLine + Msg2, Msg3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        result = "";
                        return result;
                    }
                    // start pointed at the operator before the left operand. When it is a sign,
                    // stepping back drops it, since value now carries its own sign. For "1+2*3", left is
                    // "+2", value is "+6" and the text becomes "1+6". A "/" there is kept.
                    if (VbMid(Equaz, start, 1) != "/")
                    {
                        start--;
                        if (value.Substring(0, 1) != "-")
                        {
                            value = "+" + value;
                        }
                    }
                    string before = "";
                    string after = "";
                    if (start > 0)
                        before = VbMid(Equaz, 1, start);

                    if (end < Equaz.Length)
                        after = VbMid(Equaz, end, -1);

                    Equaz = before + value + after;
                    position = VbInStr(1, Equaz, "*");
                }

                // Last operator pass; all "^" and "*" have been evaluated, and this leftmost "/"
                // has no "/" before it.
                position = VbInStr(1, Equaz, "/");
                while (position > 0)
                {
                    string left = "";
                    int start = position - 1;
                    string character = VbMid(Equaz, start, 1);
                    // Quotients are the last operator pass, so their left operand stops only at a sign.
                    while (start > 0 && character != "+" && character != "-")
                    {
                        left = character + left;
                        start--;
                        if (start > 0)
                        {
                            character = VbMid(Equaz, start, 1);
                        }
                        else
                        {
                            character = "";
                        }
                    }
                    if (character == "+" || character == "-")
                    {
                        left = character + left;
                    }
                    string right = "";
                    int end = position + 1;
                    character = VbMid(Equaz, end, 1);
                    while (end <= Equaz.Length && character != "+" && character != "-" && character != "/" && character != "" || (character == "-" && right == "") || (character == "+" && right == ""))
                    {
                        right += character;
                        end++;
                        if (end <= Equaz.Length)
                        {
                            character = VbMid(Equaz, end, 1);
                        }
                        else
                        {
                            character = "";
                        }
                    }
                    string value;
                    // A zero divisor gives 0 and no exception is raised.
                    if (Convert.ToDouble(right) != 0.0)
                    {
                        value = Tronca(Convert.ToDouble(left) / Convert.ToDouble(right), Program.Decimali).ToString();
                    }
                    else
                    {
                        value = Tronca(0.0, Program.Decimali).ToString();
                    }
                    // The left operand already includes its sign, so start moves back over it: for
                    // "1+6/3" left is "+6", value becomes "+2" and the text becomes "1+2".
                    start--;
                    if (value.Substring(0, 1) != "-")
                    {
                        value = "+" + value;
                    }
                    string before = "";
                    string after = "";
                    if (start > 0)
                        before = VbMid(Equaz, 1, start);

                    if (end < Equaz.Length)
                        after = VbMid(Equaz, end, -1);

                    Equaz = before + value + after;
                    position = VbInStr(1, Equaz, "/");
                }
                // Only numbers with signs remain; each sign ends the number before it and begins
                // the next one, so "1+2-3" adds 1, +2 and -3 to give 0.
                string number = "";
                double total = 0.0;
                int j = 1;
                while (j <= Equaz.Length)
                {
                    string character = VbMid(Equaz, j, 1);
                    if (character != "+" && character != "-")
                    {
                        number += character;
                    }
                    else if (number == "")
                    {
                        number += character;
                    }
                    else
                    {
                        total += Convert.ToDouble(number);
                        number = "";
                        // Moves back one place so the sign that ended a number is read again as
                        // the start of the next number.
                        j--;
                    }
                    j++;
                }
                if (number != "")
                {
                    total += Convert.ToDouble(number);
                }
                // The total is rounded to Program.Decimali decimals and printed by the current
                // culture, like every partial result.
                result = Tronca(total, Program.Decimali).ToString();
            }
            return result;
        }
    }
}
