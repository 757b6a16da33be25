/*
 * Builds the fixtures that the preference tests share. Nuovo_Modello creates a hosted model in a
 * fresh temp folder and selects one wall. Scrivi_Dei and Scrivi_Xlsx write input files into that
 * folder, and Conserva snapshots a file of the install folder so a test may overwrite it. Tests
 * call Nuovo_Modello first, because the writers take its folder. They wrap their body in
 * Conserva's using block, so the snapshot is put back on exit even when an assertion throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace ElvoLor.Tests
{
    // The preference tests' model and files: the example's model, a .dei, a price list, install files kept.
    internal static class Pref_Aiuto
    {
        // The example's model in a new temp folder, its first outer wall marked M1 and selected.
        public static UIApplication Nuovo_Modello(out string Cartella, out Wall Muro)
        {
            // The "N" format gives 32 hex digits with no dashes, so each call gets a folder of its
            // own and repeated tests never share files.
            Cartella = Path.Combine(Path.GetTempPath(), "elvolor_pref_" + Guid.NewGuid().ToString("N"));
            UIApplication App = RevitHost.Modello.Crea(Cartella);
            // First throws if no wall carries that name, so a changed example model fails here
            // rather than in a later assertion.
            Muro = new FilteredElementCollector(App.ActiveUIDocument.Document).OfClass(typeof(Wall)).Cast<Wall>().First(w => w.Name == "Muro esterno 30");
            // The mark M1 is the value that the criteria test's Criterio_Contrassegno matches
            // against this wall.
            Muro.LookupParameter("Contrassegno").Set("M1");
            // Commands started through Preferenze receive this selection as their element ids.
            App.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { Muro.Id });
            // This is the same call the Install property reads the install folder from; here its
            // result is not kept.
            KernelDichiarazioni.RRD.SetPrgPath();
            return App;
        }

        // The model's .dei as Dichiarazioni_Globali.ScriviDatabase writes it: price items A.01 and B.02, formula 1 (on
        // A.01) used by the wall's type, formula 2 (on B.02) used by nothing.
        public static string Scrivi_Dei(string Cartella, string Nome = "progetto.dei")
        {
            // The record is written on one line, with i used for both the row and IdEP. The price
            // stays the string given, so "45.5" is written with a dot, which the price-update test
            // then expects to see replaced.
            string Ep(int i, string Tariffa, string Descrizione, string Prezzo) => "<i>" + i + "</i><IdEP>" + i + "</IdEP><Tariffa>" + Tariffa + "</Tariffa><DesRidotta>" + Descrizione
                + "</DesRidotta><DesBreve>" + Descrizione + "</DesBreve><DesEstesa>" + Descrizione + " estesa</DesEstesa><UnMisura>m²</UnMisura><Prezzo1>" + Prezzo
                + "</Prezzo1><TipoFormato></TipoFormato><Versione></Versione><FileNameDocumento></FileNameDocumento>";
            // The formula links to its price item through IdEP, and its Lunghezza holds the
            // $Lunghezza$ placeholder.
            string Frm(int i, int IdEP, string Nome) => "<i>" + i + "</i><IdFrm>" + i + "</IdFrm><IdEP>" + IdEP + "</IdEP><NomeFrm>" + Nome + "</NomeFrm><Commento></Commento><Descrizione></Descrizione>"
                + "<PartiUguali>1</PartiUguali><Lunghezza>$Lunghezza$</Lunghezza><Larghezza></Larghezza><HPeso>3</HPeso><FlagNeg>False</FlagNeg><Multiriga>False</Multiriga><TipoEntita>Muri</TipoEntita>"
                + "<Fase></Fase><Intestazione></Intestazione><Detrazione_Strato>True</Detrazione_Strato><Condizioni></Condizioni>";
            string Dei = Path.Combine(Cartella, Nome);
            // Each record sits on its own line, so tests can drop or edit whole records line by
            // line. The single TblCmpt row ties formula 1 to "Muro esterno 30", and that leaves
            // formula 2 with no user.
            File.WriteAllLines(Dei, new[]
            {
                "<Informazioni_Generali>", "<Società>ElvoLor</Società>", "<Prodotto>ElvoLor</Prodotto>", "</Informazioni_Generali>",
                "<TblEP>", Ep(1, "A.01", "Muratura", "45.5"), Ep(2, "B.02", "Pavimento", "30"), "</TblEP>",
                "<TblFrm>", Frm(1, 1, "Muro"), Frm(2, 2, "Pavimento"), "</TblFrm>",
                "<TblCmpt>", "<i>1</i><IdFrm>1</IdFrm><IdEnt>Muro esterno 30</IdEnt><TipoEnt>F</TipoEnt><NumProgMis>1</NumProgMis>", "</TblCmpt>"
            });
            return Dei;
        }

        // A price list as Excel saves it: one row per item, text as shared strings, numbers as numbers.
        public static void Scrivi_Xlsx(string Percorso, params object[][] Righe)
        {
            // Disposing the document at the end of the using block saves the package to Percorso.
            // With no rows it still writes a workbook holding one empty sheet.
            using (SpreadsheetDocument Documento = SpreadsheetDocument.Create(Percorso, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Libro = Documento.AddWorkbookPart();
                Libro.Workbook = new Workbook();
                WorksheetPart Parte = Libro.AddNewPart<WorksheetPart>();
                SharedStringTablePart Testi = Libro.AddNewPart<SharedStringTablePart>();
                Testi.SharedStringTable = new SharedStringTable();
                SheetData Dati = new SheetData();
                for (int r = 0; r < Righe.Length; r++)
                {
                    // RowIndex is 1-based, so r = 0 becomes row 1.
                    Row Riga = new Row { RowIndex = (uint)(r + 1) };
                    for (int c = 0; c < Righe[r].Length; c++)
                    {
                        // The column letter comes from 'A' plus the index. For example, the sixth
                        // value (c = 5) of the first row goes to F1; the letters cover A to Z.
                        Cell Cella = new Cell { CellReference = ((char)('A' + c)).ToString() + (r + 1) };
                        // Only boxed doubles become numeric cells. Any other value is cast to
                        // string, so an int such as 30 would throw InvalidCastException, which is
                        // why callers pass 30.0.
                        if (Righe[r][c] is double Numero)
                        {
                            // The invariant culture writes 48.75 with a dot, as the file format
                            // needs, whatever the culture of the test machine.
                            Cella.CellValue = new CellValue(Numero.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // Strings are appended with no de-duplication, so a repeated text gets
                            // a second item.
                            Testi.SharedStringTable.AppendChild(new SharedStringItem(new Text((string)Righe[r][c])));
                            // The new item's index is the table's count minus one, so the first
                            // string is 0 and the second is 1.
                            Cella.CellValue = new CellValue((Testi.SharedStringTable.Count() - 1).ToString());
                            Cella.DataType = CellValues.SharedString;
                        }
                        Riga.AppendChild(Cella);
                    }
                    Dati.AppendChild(Riga);
                }
                Parte.Worksheet = new Worksheet(Dati);
                // The sheet points to its worksheet through the relationship id of the part, and
                // it is the workbook's only sheet.
                Libro.Workbook.AppendChild(new Sheets(new Sheet { Id = Libro.GetIdOfPart(Parte), SheetId = 1, Name = "Listino" }));
            }
        }

        /// <summary>
        /// Every read calls SetPrgPath again.
        /// </summary>
        public static string Install => KernelDichiarazioni.RRD.SetPrgPath();

        // Puts back a file of the install folder (or removes it) when the test ends.
        public static IDisposable Conserva(string Nome)
        {
            string Percorso = Path.Combine(Install, Nome);
            // Null records that the file was absent. An existing empty file gives a zero-length
            // array, so it is later rewritten as empty, not deleted.
            byte[] Contenuto = File.Exists(Percorso) ? File.ReadAllBytes(Percorso) : null;
            return new Ripristino(() =>
            {
                // This runs on Dispose. File.Delete does not throw when the file is already gone.
                if (Contenuto == null) File.Delete(Percorso); else File.WriteAllBytes(Percorso, Contenuto);
            });
        }

        /// <summary>
        /// Dispose runs the stored action each time it is called.
        /// </summary>
        private sealed class Ripristino : IDisposable
        {
            private readonly Action Azione;
            public Ripristino(Action Azione) { this.Azione = Azione; }
            public void Dispose() { Azione(); }
        }
    }
}
