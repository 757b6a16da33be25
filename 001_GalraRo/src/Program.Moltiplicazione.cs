/*
 * Puts into column 8 of a worksheet row a formula over that row's columns 100 to 103, negated when
 * Negativo is set, and returns 0 when the formula is written. If writing the formula throws, it
 * multiplies those four cell values in code and returns that product instead, using the same sign
 * rule.
 */
using System;

namespace GalraRo
{
public static partial class Program
{
public static double Moltiplicazione(Microsoft.Office.Interop.Excel.Worksheet Foglio,int Riga,bool Negativo)
{
	double Prodotto=0;

	if(!(Negativo))
	try
		{
			// The formula is built from the shared Formula_ strings plus the row number, with
			// semicolon separators; FormulaR1C1Local means it must match the workbook's local
			// formula syntax.
			Foglio.Range[Foglio.Cells[Riga,8],Foglio.Cells[Riga,8]].FormulaR1C1Local=Formula_Prodotto+"("+Formula_Riga+Riga.ToString()+Formula_Colonna+"100;"
							+Formula_Riga+Riga.ToString()+Formula_Colonna+"101;"
							+Formula_Riga+Riga.ToString()+Formula_Colonna+"102;"
							+Formula_Riga+Riga.ToString()+Formula_Colonna+"103)";
		
		}	
		catch
		{
		double Conversione1=0;
		double Conversione2=0;
		double Conversione3=0;
		double Conversione4=0;
		if(Foglio.Cells[Riga,100].Value!=null){Conversione1=Foglio.Cells[Riga,100].Value;} 
		if(Foglio.Cells[Riga,101].Value!=null){Conversione2=Foglio.Cells[Riga,101].Value;} 
		if(Foglio.Cells[Riga,102].Value!=null){Conversione3=Foglio.Cells[Riga,102].Value;} 
		if(Foglio.Cells[Riga,103].Value!=null){Conversione4=Foglio.Cells[Riga,103].Value;} 
		// Null and zero cells are skipped, not multiplied, so 2, empty, 0, 3 gives 6; with no
		// nonzero cell the product stays 0.
		if(Conversione1!=0){Prodotto=Conversione1;}
		if(Conversione2!=0){if(Prodotto!=0){Prodotto=Prodotto*Conversione2;}else{Prodotto=Conversione2;}}
		if(Conversione3!=0){if(Prodotto!=0){Prodotto=Prodotto*Conversione3;}else{Prodotto=Conversione3;}}
		if(Conversione4!=0){if(Prodotto!=0){Prodotto=Prodotto*Conversione4;}else{Prodotto=Conversione4;}}
		}

	if(Negativo)
	{
	try
		{
			Foglio.Range[Foglio.Cells[Riga,8],Foglio.Cells[Riga,8]].FormulaR1C1Local=Formula_Prodotto+"("+Formula_Riga+Riga.ToString()+Formula_Colonna+"100;"
							+Formula_Riga+Riga.ToString()+Formula_Colonna+"101;"
							+Formula_Riga+Riga.ToString()+Formula_Colonna+"102;"
							+Formula_Riga+Riga.ToString()+Formula_Colonna+"103) * -1";
		
		}	
		catch
		{
		double Conversione1=0;
		double Conversione2=0;
		double Conversione3=0;
		double Conversione4=0;
		if(Foglio.Cells[Riga,100].Value!=null){Conversione1=Foglio.Cells[Riga,100].Value;} 
		if(Foglio.Cells[Riga,101].Value!=null){Conversione2=Foglio.Cells[Riga,101].Value;} 
		if(Foglio.Cells[Riga,102].Value!=null){Conversione3=Foglio.Cells[Riga,102].Value;} 
		if(Foglio.Cells[Riga,103].Value!=null){Conversione4=Foglio.Cells[Riga,103].Value;} 
		if(Conversione1!=0){Prodotto=Conversione1;}
		if(Conversione2!=0){if(Prodotto!=0){Prodotto=Prodotto*Conversione2;}else{Prodotto=Conversione2;}}
		if(Conversione3!=0){if(Prodotto!=0){Prodotto=Prodotto*Conversione3;}else{Prodotto=Conversione3;}}
		if(Conversione4!=0){if(Prodotto!=0){Prodotto=Prodotto*Conversione4;}else{Prodotto=Conversione4;}}
		// This matches the "* -1" appended to the formula text.
		Prodotto=Prodotto*-1;
		}

	// Only negative rows reach this, after either branch; it paints columns 1 to 8 of the row red.
	Foglio.Range[Foglio.Cells[Riga,1],Foglio.Cells[Riga,8]].Font.Color=Microsoft.Office.Interop.Word.WdColor.wdColorRed;
	}
return Prodotto;
}//Fine public static double Moltiplicazione

}
}
