// Stand-in for Microsoft Excel (host program): the members ElvoLor - Office calls. A workbook is
// made from the sheets and cells of its template (.xltx), kept in memory, and written by SaveAs to
// a real .xlsx through DocumentFormat.OpenXml: each cell's value, each formula's text as it was
// given (the stand-in evaluates nothing) and its font colour. It has no window (Hwnd 0).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign
    {
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public Microsoft.Office.Core.LanguageSettings LanguageSettings { get; } = new Microsoft.Office.Core.LanguageSettings();

        public bool Visible { get; set; }

        public int Hwnd => 0;
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            Workbook Libro = new Workbook();
            using (SpreadsheetDocument Modello = SpreadsheetDocument.Open((string)Template, false))
            {
                WorkbookPart Parte = Modello.WorkbookPart;
                List<string> Stringhe = Parte.SharedStringTablePart?.SharedStringTable.Elements<S.SharedStringItem>().Select(i => i.InnerText).ToList();
                foreach (S.Sheet Scheda in Parte.Workbook.Sheets.Elements<S.Sheet>())
                {
                    Worksheet Foglio = new Worksheet { Name = Scheda.Name };
                    foreach (S.Cell Cella in ((WorksheetPart)Parte.GetPartById(Scheda.Id)).Worksheet.Descendants<S.Cell>())
                    {
                        Cella Dato = Foglio.Cella(Cella.CellReference.Value, true);
                        Dato.Formula = Cella.CellFormula == null ? null : "=" + Cella.CellFormula.Text;
                        string Testo = Cella.DataType?.Value == S.CellValues.InlineString ? Cella.InlineString.InnerText : Cella.CellValue?.Text;
                        if (Testo == null || Dato.Formula != null)
                        {
                            continue;
                        }
                        if (Cella.DataType?.Value == S.CellValues.SharedString)
                        {
                            Dato.Valore = Stringhe[int.Parse(Testo)];
                        }
                        else if (Cella.DataType == null || Cella.DataType.Value == S.CellValues.Number)
                        {
                            Dato.Valore = double.Parse(Testo, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Dato.Valore = Testo;
                        }
                    }
                    Libro.Fogli.Add(Foglio);
                }
            }
            return Libro;
        }
    }

    public class Workbook
    {
        internal readonly List<Worksheet> Fogli = new List<Worksheet>();

        public Sheets Worksheets => new Sheets(Fogli);

        public void SaveAs(object Filename)
        {
            List<int> Colori = Fogli.SelectMany(f => f.Celle.Values).Where(c => c.Colore != null).Select(c => c.Colore.Value).Distinct().ToList();
            using (SpreadsheetDocument Documento = SpreadsheetDocument.Create((string)Filename, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Parte = Documento.AddWorkbookPart();
                Parte.Workbook = new S.Workbook(new S.Sheets());
                S.Fonts Caratteri = new S.Fonts(new S.Font());
                S.CellFormats Formati = new S.CellFormats(new S.CellFormat());
                foreach (int Colore in Colori)
                {
                    // Office colours are 0xBBGGRR; the file wants AARRGGBB.
                    Caratteri.Append(new S.Font(new S.Color { Rgb = string.Format("FF{0:X2}{1:X2}{2:X2}", Colore & 255, (Colore >> 8) & 255, (Colore >> 16) & 255) }));
                    Formati.Append(new S.CellFormat { FontId = (uint)Caratteri.Count() - 1, ApplyFont = true });
                }
                Parte.AddNewPart<WorkbookStylesPart>().Stylesheet = new S.Stylesheet(Caratteri,
                    new S.Fills(new S.Fill(new S.PatternFill { PatternType = S.PatternValues.None }), new S.Fill(new S.PatternFill { PatternType = S.PatternValues.Gray125 })),
                    new S.Borders(new S.Border()), Formati);
                uint Numero = 1;
                foreach (Worksheet Foglio in Fogli)
                {
                    S.SheetData Dati = new S.SheetData();
                    foreach (IGrouping<int, KeyValuePair<(int Riga, int Colonna), Cella>> Riga in Foglio.Celle.OrderBy(c => c.Key.Riga).ThenBy(c => c.Key.Colonna).GroupBy(c => c.Key.Riga))
                    {
                        S.Row Rigo = new S.Row { RowIndex = (uint)Riga.Key };
                        foreach (KeyValuePair<(int Riga, int Colonna), Cella> Voce in Riga)
                        {
                            Cella Dato = Voce.Value;
                            S.Cell Cella = new S.Cell { CellReference = Worksheet.Riferimento(Voce.Key.Riga, Voce.Key.Colonna) };
                            if (Dato.Colore != null)
                            {
                                Cella.StyleIndex = (uint)Colori.IndexOf(Dato.Colore.Value) + 1;
                            }
                            if (Dato.Formula != null)
                            {
                                Cella.CellFormula = new S.CellFormula(Dato.Formula.TrimStart('='));
                            }
                            else if (Dato.Valore is string || Dato.Valore is char)
                            {
                                Cella.DataType = S.CellValues.InlineString;
                                Cella.InlineString = new S.InlineString(new S.Text(Dato.Valore.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                            }
                            else if (Dato.Valore != null)
                            {
                                Cella.CellValue = new S.CellValue(Convert.ToDouble(Dato.Valore).ToString("R", CultureInfo.InvariantCulture));
                            }
                            Rigo.Append(Cella);
                        }
                        Dati.Append(Rigo);
                    }
                    WorksheetPart Scheda = Parte.AddNewPart<WorksheetPart>();
                    Scheda.Worksheet = new S.Worksheet(Dati);
                    Parte.Workbook.Sheets.Append(new S.Sheet { Id = Parte.GetIdOfPart(Scheda), SheetId = Numero++, Name = Foglio.Name });
                }
            }
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> Fogli;

        internal Sheets(List<Worksheet> Fogli)
        {
            this.Fogli = Fogli;
        }

        public object this[int Index] => Fogli[Index - 1];
    }

    internal class Cella
    {
        public object Valore;
        public string Formula;
        public int? Colore;
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int Riga, int Colonna), Cella> Celle = new Dictionary<(int Riga, int Colonna), Cella>();

        public string Name { get; set; }

        public Range Cells => new Range(this, 1, 1, 1, 1);

        public Range Range => Cells;

        internal Cella Cella(int Riga, int Colonna, bool Crea)
        {
            if (!Celle.TryGetValue((Riga, Colonna), out Cella Dato) && Crea)
            {
                Dato = new Cella();
                Celle[(Riga, Colonna)] = Dato;
            }
            return Dato;
        }

        internal Cella Cella(string Riferimento, bool Crea)
        {
            int Colonna = 0;
            int i = 0;
            for (; char.IsLetter(Riferimento[i]); i++)
            {
                Colonna = Colonna * 26 + char.ToUpperInvariant(Riferimento[i]) - 'A' + 1;
            }
            return Cella(int.Parse(Riferimento.Substring(i)), Colonna, Crea);
        }

        internal static string Riferimento(int Riga, int Colonna)
        {
            string Lettere = "";
            for (; Colonna > 0; Colonna = (Colonna - 1) / 26)
            {
                Lettere = (char)('A' + (Colonna - 1) % 26) + Lettere;
            }
            return Lettere + Riga.ToString();
        }
    }

    public class Range
    {
        private readonly Worksheet Foglio;
        private readonly int Riga1, Colonna1, Riga2, Colonna2;

        internal Range(Worksheet Foglio, int Riga1, int Colonna1, int Riga2, int Colonna2)
        {
            this.Foglio = Foglio;
            this.Riga1 = Riga1;
            this.Colonna1 = Colonna1;
            this.Riga2 = Riga2;
            this.Colonna2 = Colonna2;
        }

        public dynamic this[int RowIndex, int ColumnIndex] => new Range(Foglio, RowIndex, ColumnIndex, RowIndex, ColumnIndex);

        public Range this[Range Cell1, Range Cell2] => new Range(Foglio, Cell1.Riga1, Cell1.Colonna1, Cell2.Riga2, Cell2.Colonna2);

        private IEnumerable<Cella> Celle()
        {
            for (int r = Riga1; r <= Riga2; r++)
            {
                for (int c = Colonna1; c <= Colonna2; c++)
                {
                    yield return Foglio.Cella(r, c, true);
                }
            }
        }

        public object Value
        {
            get => Foglio.Cella(Riga1, Colonna1, false)?.Valore;
            set
            {
                foreach (Cella Dato in Celle())
                {
                    Dato.Valore = value;
                    Dato.Formula = null;
                }
            }
        }

        public string FormulaR1C1Local
        {
            set
            {
                foreach (Cella Dato in Celle())
                {
                    Dato.Formula = value;
                    Dato.Valore = null;
                }
            }
        }

        public Font Font => new Font(Celle().ToList());
    }

    public class Font
    {
        private readonly List<Cella> Celle;

        internal Font(List<Cella> Celle)
        {
            this.Celle = Celle;
        }

        public object Color
        {
            set
            {
                foreach (Cella Dato in Celle)
                {
                    Dato.Colore = Convert.ToInt32(value);
                }
            }
        }
    }
}
