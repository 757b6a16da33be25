/*
 * Writes product and sum formulas into worksheet cells, rounds numbers both as doubles and as
 * comma-decimal strings padded to a fixed count of digits, and builds a progress percentage label.
 * ArrotondaSTR and ArrotondaSTRWord clean the text, parse it and round it through Tronca or
 * TroncaWord, which share the same nudge-then-round step. The string variants differ only in
 * taking the digit count from Program.Decimali or from a parameter.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace GalraRo
{
  public static partial class Program
  {
    /// <summary>
    /// Writes a product formula of the two input cells into the destination cell, then returns 0.
    /// Only if setting the formula throws does it multiply the two cell values itself, treating
    /// empty cells as 0, and return that product without writing it to the sheet.
    /// </summary>
    public static double Prodotto(
      Worksheet Foglio,
      int RigInp1,
      int ColInp1,
      int RigInp2,
      int ColInp2,
      int RigDest,
      int ColDest)
    {
      double Risultato = 0.0;
      Range cell = (Range) Foglio.Range[Foglio.Cells[RigDest, ColDest], Foglio.Cells[RigDest, ColDest]];
      try
      {
        cell.FormulaR1C1Local = Program.Formula_Prodotto + "(" + Program.Formula_Riga + RigInp1.ToString() + Program.Formula_Colonna + ColInp1.ToString() + ";" + Program.Formula_Riga + RigInp2.ToString() + Program.Formula_Colonna + ColInp2.ToString() + ")";
      }
      catch
      {
        double Fattore1 = 0.0;
        double Fattore2 = 0.0;
        if (Foglio.Cells[RigInp1, ColInp1].Value != null)
          Fattore1 = (double) Foglio.Cells[RigInp1, ColInp1].Value;
        if (Foglio.Cells[RigInp2, ColInp2].Value != null)
          Fattore2 = (double) Foglio.Cells[RigInp2, ColInp2].Value;
        Risultato = Fattore1 * Fattore2;
      }
      return Risultato;
    }

    /// <summary>
    /// Builds its formula the same way as Prodotto, but the two cells bound a range joined by a
    /// colon, and there is no fallback if writing the formula fails.
    /// </summary>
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
      // Math.Round rounds halves to even by default, so with 0 digits 2.5 gives 2. The added 1E-08
      // turns it into 2.50000001, which rounds to 3.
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
      int Pos_Virgola;
      int Pos_Seconda_Virgola;
      int Pos_Punto;
      try
      {
        Pos_Virgola = num.IndexOf(",");
        if (Pos_Virgola < 0 && num.IndexOf(".") >= 0)
        {
          num = num.Replace(Program.CI_Decimale, Program.CI_Separatore);
          Pos_Virgola = num.IndexOf(",");
        }
        // Keeps only the text before a second comma, so "1,5,7" is read as "1,5".
        Pos_Seconda_Virgola = num.IndexOf(",", Pos_Virgola + 1);
        if (Pos_Seconda_Virgola > 0)
          num = num.Substring(0, Pos_Seconda_Virgola);
        Pos_Punto = num.IndexOf(".", Pos_Virgola + 1);
        if (Pos_Virgola < Pos_Punto && Pos_Virgola >= 0)
          num = num.Substring(0, Pos_Punto);
        num = Convert.ToString(Program.Tronca(Convert.ToDouble(num)));
        if (num.IndexOf(",") < 0)
          num += ",";
        num += "0000000000000000000000000000000000000000000";
        int Pos_Virgola_Risultato = num.IndexOf(",");
        // Padding and then cutting fixes the digit count. With Decimali at 2, "5" rounds to 5,
        // becomes "5," plus zeros and ends as "5,00".
        num = num.Substring(0, Pos_Virgola_Risultato + Program.Decimali + 1);
        return num;
      }
      catch
      {
        return "0";
      }
    }

    public static string ArrotondaSTRWord(string num, int Dec)
    {
      int Pos_Virgola;
      int Pos_Seconda_Virgola;
      int Pos_Punto;
      try
      {
        Pos_Virgola = num.IndexOf(",");
        if (Pos_Virgola < 0 && num.IndexOf(".") >= 0)
        {
          num = num.Replace(Program.CI_Decimale, Program.CI_Separatore);
          Pos_Virgola = num.IndexOf(",");
        }
        Pos_Seconda_Virgola = num.IndexOf(",", Pos_Virgola + 1);
        if (Pos_Seconda_Virgola > 0)
          num = num.Substring(0, Pos_Seconda_Virgola);
        Pos_Punto = num.IndexOf(".", Pos_Virgola + 1);
        if (Pos_Virgola < Pos_Punto && Pos_Virgola >= 0)
          num = num.Substring(0, Pos_Punto);
        num = Convert.ToString(Program.TroncaWord(Convert.ToDouble(num), Dec));
        if (num.IndexOf(",") < 0)
          num += ",";
        num += "0000000000000000000000000000000000000000000";
        int Pos_Virgola_Risultato = num.IndexOf(",");
        num = num.Substring(0, Pos_Virgola_Risultato + Dec + 1);
        return num;
      }
      catch
      {
        return "0";
      }
    }

    public static string Percentuale(int Valore, int Massimo, string Messaggio)
    {
      string Nome_Programma = "Excel";
      if (Program.Formato == "Docx")
        Nome_Programma = "Word";
      // With Valore 3 and Massimo 8 this is 37.5, which is truncated to 37 and capped at 100. The
      // result is Messaggio followed by "Excel) 37%".
      double percentuale = 100.0 / Massimo * Valore;
      percentuale = (int) percentuale;
      if (percentuale > 100.0)
        percentuale = 100.0;
      return Messaggio + Nome_Programma + ") " + percentuale.ToString() + "%";
    }
  }
}
