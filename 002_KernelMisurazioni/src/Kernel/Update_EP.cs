/*
 * Turns the first sheet of an .xlsx workbook into a text file with one <Rigo> element per line and
 * no root element. Listino drives the work: it loads the shared-string table once, decodes each
 * cell's column with Indice_Colonna and its display text with Valore_Cella, and keeps slots A to
 * H. Afterwards it records a count in VociEp888, which the caller reads once the call returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Update_EP
{
    /// <summary>
    /// Reads an Excel price list into Prg_Path\Tmp.Xml for Form_UpdateEp.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Items read by the last Listino call: 0 when the list is empty, -1 on failure.
        /// </summary>
        public static long VociEp888 = 0;

        /// <summary>
        /// Writes one line "&lt;Rigo&gt;&lt;A&gt;…&lt;/A&gt;…&lt;H&gt;…&lt;/H&gt;&lt;/Rigo&gt;" for each non-empty row of
        /// the first sheet, numbers in the current culture as Excel shows them.
        /// </summary>
        public static void Listino(string Nfile)
        {
            try
            {
                List<string> Righe = new List<string>();
                using (SpreadsheetDocument Cartella = SpreadsheetDocument.Open(Nfile, false))
                {
                    WorkbookPart Libro = Cartella.WorkbookPart;
                    Sheet Foglio = Libro.Workbook.Descendants<Sheet>().First();
                    WorksheetPart Parte = (WorksheetPart)Libro.GetPartById(Foglio.Id);
                    // Shared strings are loaded once into an array, so each shared-string cell
                    // becomes a plain index lookup. A workbook without that part gets an empty
                    // array.
                    string[] Testi = Libro.SharedStringTablePart == null ? new string[0] : Libro.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().Select(t => t.InnerText).ToArray();
                    foreach (Row Riga in Parte.Worksheet.Descendants<Row>())
                    {
                        string[] Colonne = new string[8];
                        foreach (Cell Cella in Riga.Elements<Cell>())
                        {
                            // A reference such as "C7" gives index 2.
                            int Indice = Indice_Colonna(Cella.CellReference);
                            if (Indice < 8) Colonne[Indice] = Valore_Cella(Cella, Testi);
                        }
                        // A row whose eight kept cells are all blank or absent writes nothing and
                        // does not count toward VociEp888.
                        if (Colonne.All(c => string.IsNullOrWhiteSpace(c))) continue;
                        string Xml = "<Rigo>";
                        for (int i = 0; i < 8; i++)
                        {
                            string Lettera = ((char)('A' + i)).ToString();
                            // Line breaks inside a cell become spaces, so each row stays on one
                            // line of the output file.
                            Xml += "<" + Lettera + ">" + (Colonne[i] ?? "").Replace("\r\n", " ").Replace("\n", " ") + "</" + Lettera + ">";
                        }
                        Righe.Add(Xml + "</Rigo>");
                    }
                }
                // The file is written only after the workbook is closed. Any exception from
                // opening, reading or writing ends up in the catch.
                File.WriteAllLines(Path.Combine(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path, "Tmp.Xml"), Righe);
                VociEp888 = Righe.Count;
            }
            catch
            {
                // On failure the count becomes -1. If the failure comes before WriteAllLines, no
                // file is written.
                VociEp888 = -1;
            }
        }

        private static int Indice_Colonna(string Riferimento)
        {
            int Indice = 0;
            foreach (char c in Riferimento.TakeWhile(char.IsLetter))
            {
                // Base 26 with A counting as 1, so "AB" gives 1*26+2 = 28. Lowercase letters count
                // the same as uppercase.
                Indice = Indice * 26 + (char.ToUpper(c) - 'A' + 1);
            }
            // Shifts to zero-based, so "A" maps to 0, "H" to 7 and "AB" to 27.
            return Indice - 1;
        }

        private static string Valore_Cella(Cell Cella, string[] Testi)
        {
            if (Cella.DataType != null && Cella.DataType.Value == CellValues.SharedString)
            {
                // For this cell type, the stored value is an index into the shared-string array.
                return Testi[int.Parse(Cella.CellValue.Text)];
            }
            if (Cella.DataType != null && Cella.DataType.Value == CellValues.InlineString)
            {
                return Cella.InlineString.InnerText;
            }
            string Testo = Cella.CellValue == null ? "" : Cella.CellValue.Text;
            // Numbers and untyped cells are parsed with the invariant culture, as the file stores
            // them, then printed with the current culture. For example, "1234.5" comes out as
            // "1234,5" under an Italian culture.
            if ((Cella.DataType == null || Cella.DataType.Value == CellValues.Number) && double.TryParse(Testo, NumberStyles.Float, CultureInfo.InvariantCulture, out double Numero))
            {
                return Numero.ToString();
            }
            // Booleans, formula strings and anything that does not parse come back as the raw
            // stored text.
            return Testo;
        }
    }
}
