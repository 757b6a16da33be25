using Microsoft.Office.Interop.Excel;
using System;

namespace GalraRo
{
  public static partial class Program
  {
    public static double Prodotto(
      Worksheet Foglio,
      int RigInp1,
      int ColInp1,
      int RigInp2,
      int ColInp2,
      int RigDest,
      int ColDest)
    {
      double num = 0.0;
      Range cell = (Range) Foglio.Range[Foglio.Cells[RigDest, ColDest], Foglio.Cells[RigDest, ColDest]];
      try
      {
        // If Excel rejects the formula, the product is computed from the two cell values instead;
        // the return value is 0 whenever the formula was accepted.
        cell.FormulaR1C1Local = Program.Formula_Prodotto + "(" + Program.Formula_Riga + RigInp1.ToString() + Program.Formula_Colonna + ColInp1.ToString() + ";" + Program.Formula_Riga + RigInp2.ToString() + Program.Formula_Colonna + ColInp2.ToString() + ")";
      }
      catch
      {
        double num1 = 0.0;
        double num2 = 0.0;
        if (Foglio.Cells[RigInp1, ColInp1].Value != null)
          num1 = (double) Foglio.Cells[RigInp1, ColInp1].Value;
        if (Foglio.Cells[RigInp2, ColInp2].Value != null)
          num2 = (double) Foglio.Cells[RigInp2, ColInp2].Value;
        num = num1 * num2;
      }
      return num;
    }

    public static void Sommatoria(
      Worksheet Foglio,
      int RigInp1,
      int ColInp1,
      int RigInp2,
      int ColInp2,
      int RigDest,
      int ColDest)
    {
      ((Range) Foglio.Range[Foglio.Cells[RigDest, ColDest], Foglio.Cells[RigDest, ColDest]]).FormulaR1C1Local = Program.Formula_Somma + "(" + Program.Formula_Riga + RigInp1.ToString() + Program.Formula_Colonna + ColInp1.ToString() + ":" + Program.Formula_Riga + RigInp2.ToString() + Program.Formula_Colonna + ColInp2.ToString() + ")";
    }

    public static double Tronca(double num)
    {
      // Adds 1E-08 before rounding so values stored just below a half, such as 2.4999999999 read
      // back for 2.5, still round upward.
      num += 1E-08;
      return Math.Round(num, Program.Decimali);
    }

    public static double TroncaWord(double num, int Dec)
    {
      num += 1E-08;
      return Math.Round(num, Dec);
    }

    public static string ArrotondaSTR(string num)
    {
      int startIndex1;
      int startIndex2;
      int startIndex3;
      try
      {
        startIndex1 = num.IndexOf(",");
        if (startIndex1 < 0 && num.IndexOf(".") >= 0)
        {
          // A string with a dot but no comma is treated as using the dot as decimal mark and is
          // rewritten to the comma form before parsing.
          num = num.Replace(Program.CI_Decimale, Program.CI_Separatore);
          startIndex1 = num.IndexOf(",");
        }
        // Anything from a second comma on is dropped, so only the first comma-separated number is
        // converted.
        startIndex2 = num.IndexOf(",", startIndex1 + 1);
        if (startIndex2 > 0)
          num = num.Substring(0, startIndex2);
        startIndex3 = num.IndexOf(".", startIndex1 + 1);
        if (startIndex1 < startIndex3 && startIndex1 >= 0)
          num = num.Substring(0, startIndex3);
        // The result is scanned for a comma below, so this relies on the current culture writing
        // the decimal mark as a comma.
        num = Convert.ToString(Program.Tronca(Convert.ToDouble(num)));
        if (num.IndexOf(",") < 0)
          num += ",";
        // Pads with zeros so the Substring below never runs past the end; the pad is longer than
        // any decimal count this is expected to be called with.
        num += "0000000000000000000000000000000000000000000";
        int index = num.IndexOf(",");
        // Keeps exactly Decimali digits after the comma, e.g. "3,5" padded becomes "3,5000…" and
        // with Decimali = 2 yields "3,50".
        num = num.Substring(0, index + Program.Decimali + 1);
        return num;
      }
      catch
      {
        // Any text that fails to parse yields "0", with no decimal digits.
        return "0";
      }
    }

    public static string ArrotondaSTRWord(string num, int Dec)
    {
      int startIndex1;
      int startIndex2;
      int startIndex3;
      try
      {
        startIndex1 = num.IndexOf(",");
        if (startIndex1 < 0 && num.IndexOf(".") >= 0)
        {
          num = num.Replace(Program.CI_Decimale, Program.CI_Separatore);
          startIndex1 = num.IndexOf(",");
        }
        startIndex2 = num.IndexOf(",", startIndex1 + 1);
        if (startIndex2 > 0)
          num = num.Substring(0, startIndex2);
        startIndex3 = num.IndexOf(".", startIndex1 + 1);
        if (startIndex1 < startIndex3 && startIndex1 >= 0)
          num = num.Substring(0, startIndex3);
        num = Convert.ToString(Program.TroncaWord(Convert.ToDouble(num), Dec));
        if (num.IndexOf(",") < 0)
          num += ",";
        num += "0000000000000000000000000000000000000000000";
        int index = num.IndexOf(",");
        num = num.Substring(0, index + Dec + 1);
        return num;
      }
      catch
      {
        return "0";
      }
    }

    public static string Percentuale(int Valore, int Massimo, string Messaggio)
    {
      string str1 = "Excel";
      if (Program.Formato == "Docx")
        str1 = "Word";
      // A Massimo of zero gives infinity or NaN, not an exception.
      double percentuale = 100.0 / Massimo * Valore;
      // Truncates rather than rounds, e.g. 2 of 3 gives 66, and is capped at 100.
      percentuale = (int) percentuale;
      if (percentuale > 100.0)
        percentuale = 100.0;
      return Messaggio + str1 + ") " + percentuale.ToString() + "%";
    }
  }
}
