/*
 * Builds a bill of quantities in Excel or Word from the temporary XML export and leaves the new
 * Office document open for the user. Fixed-position command-line switches are read first, and any
 * invalid one ends the process with its own exit code through ChiudiForzatamente. Next the thread
 * culture is set, an Office instance is started (its process id is recorded), and the formula
 * names matching its interface language are chosen. The price list and the category tables are
 * indexed, then the VCItem entries are walked in order. Consecutive entries are grouped by their
 * category text, and each group gets a total row and a summary line. In Excel, sums and products
 * are left to worksheet formulas written by helper methods, while the Word branch computes every
 * quantity and amount in code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace GalraRo
{
    public static partial class Program
    {
        // Per language: wait message, the "none" category, estimate sheet, summary sheet,
        // quantity total, total, calculation error.
        private static readonly Dictionary<string, string[]> Testi_Lingua = new Dictionary<string, string[]>
        {
            { "it-IT", new[] { "Generazione del computo in corso (MS ", "Nessuna", "Computo", "Riepilogo", "Sommano", "Totale", "Errore nel calcolo: " } },
            { "en-GB", new[] { "Generating the bill of quantities (MS ", "None", "Estimate", "Summary", "Total quantity", "Total", "Calculation error: " } },
            { "es-ES", new[] { "Generando el presupuesto (MS ", "Ninguna", "Presupuesto", "Resumen", "Suman", "Total", "Error de cálculo: " } },
            { "fr-FR", new[] { "Génération du métré en cours (MS ", "Aucune", "Métré", "Récapitulatif", "Total quantité", "Total", "Erreur de calcul : " } },
            { "de-DE", new[] { "Aufmaß wird erstellt (MS ", "Keine", "Aufmaß", "Zusammenfassung", "Summe", "Gesamt", "Rechenfehler: " } }
        };

        /// <summary>
        /// Returns the trimmed text of the child element Nome, or "" when Nodo is null or has no
        /// such child, so callers can test for "" and never need to test for null.
        /// </summary>
        private static string Leggi_Nodo(XmlNode Nodo, string Nome)
        {
            return Nodo?.SelectSingleNode(Nome)?.InnerText.Trim() ?? "";
        }

        /// <summary>
        /// Parametri is read by position: slot 0 is skipped and slots 1 to 15 must each hold their
        /// own switch, so a switch that is present but in another slot counts as missing.
        /// </summary>
        static void Codice(string[] Parametri)
        {
            // Gives the text after the prefix, trimmed of spaces and then of double quotes, or
            // null when the slot is missing or starts with another prefix; for example
            // "/Lingua:\"it-IT\"" yields "it-IT". The prefix match ignores case.
            string Leggi_Switch(int Posizione, string Nome)
            {
                if (Parametri.Length <= Posizione || !Parametri[Posizione].StartsWith(Nome, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                return Parametri[Posizione].Substring(Nome.Length).Trim().Trim('"');
            }

            // ChiudiForzatamente ends the process through Environment.Exit, so the indexing of
            // Testi_Lingua below is reached only with a known culture name (exit code 2 means
            // missing, 3 means unknown).
            string Lingua = Leggi_Switch(1, "/Lingua:");
            if (string.IsNullOrEmpty(Lingua))
            {
                ChiudiForzatamente(null, 2);
            }
            if (!Testi_Lingua.ContainsKey(Lingua))
            {
                ChiudiForzatamente(null, 3);
            }
            string[] Testi = Testi_Lingua[Lingua];
            // A missing or non-numeric /Decimali: switch leaves Decimali at its default of 2.
            if (int.TryParse(Leggi_Switch(2, "/Decimali:"), out int Numero_Decimali))
            {
                Decimali = Numero_Decimali;
            }
            // Unlike the prefix, the value is compared case-sensitively, so "a" ends the run with
            // code 4.
            string Tipologia = Leggi_Switch(3, "/Tipologia:");
            if (Tipologia != "A" && Tipologia != "C")
            {
                ChiudiForzatamente(null, 4);
            }
            // Hwnd_Bim is the host window handle; -1 is the value that later skips every resize.
            if (!int.TryParse(Leggi_Switch(4, "/hwnd:"), out Hwnd_Bim))
            {
                ChiudiForzatamente(null, 5);
            }
            // Both files must name an existing path, each with separate exit codes: 6 and 7 for
            // the template, 8 and 9 for the temporary XML.
            string File_Template = Leggi_Switch(5, "/File_Template:");
            if (string.IsNullOrEmpty(File_Template))
            {
                ChiudiForzatamente(null, 6);
            }
            if (!File.Exists(File_Template))
            {
                ChiudiForzatamente(null, 7);
            }
            string File_Tmp = Leggi_Switch(6, "/File_Tmp:");
            if (string.IsNullOrEmpty(File_Tmp))
            {
                ChiudiForzatamente(null, 8);
            }
            if (!File.Exists(File_Tmp))
            {
                ChiudiForzatamente(null, 9);
            }
            string File_Office = Leggi_Switch(7, "/File_Office:");
            Formato = Leggi_Switch(8, "/Formato:");
            // Formato is matched exactly; it selects the Excel or Word branch in every later step
            // and in ChiudiForzatamente.
            if (Formato != "Xlsx" && Formato != "Docx")
            {
                ChiudiForzatamente(null, 10);
            }
            // Each on/off switch is true only when its value is exactly "1"; a missing switch
            // reads as null and so as false.
            Separa_Schermo = Leggi_Switch(9, "/Separa_Schermo:") == "1";
            Massimizza_Schermo = Leggi_Switch(10, "/Massimizza_Schermo:") == "1";
            bool Des_Breve = Leggi_Switch(11, "/Des_Breve:") == "1";
            bool Des_Estesa = Leggi_Switch(12, "/Des_Estesa:") == "1";
            RevitFind = Leggi_Switch(13, "/RevitFind:") == "1";
            Nessuna = Leggi_Switch(14, "/Nessuna:") == "1";
            // Without /Valuta:, both currency fields keep the "€" default of Valuta.
            Valuta = ValutaWord = Leggi_Switch(15, "/Valuta:") ?? Valuta;

            New_Test_Conformità_Unita();

            // The form is shown modelessly and refreshed with DoEvents, because the whole job runs
            // on this thread without a message loop.
            Form Attendere = new Form { Text = Titolo, Width = 420, Height = 110, StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, TopMost = true, ShowInTaskbar = false };
            Label Avanzamento = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = Percentuale(0, 1, Testi[0]) };
            Attendere.Controls.Add(Avanzamento);
            Attendere.Show();
            System.Windows.Forms.Application.DoEvents();

            Microsoft.Office.Core.LanguageSettings Lingua_Office;
            // The office processes already running are the user's; the new one is the one
            // ChiudiForzatamente may end.
            Process[] Processi_Utente = Process.GetProcessesByName(Formato == "Xlsx" ? "EXCEL" : "WINWORD");
            // The new Office instance is created after the snapshot, so any process with that name
            // that is missing from Processi_Utente is the one just started; if several are found,
            // the last one listed wins, and if none is found the id stays 0.
            if (Formato == "Xlsx")
            {
                Applicazione = "EXCEL";
                Applicazione_Excel = new Excel.Application();
                Lingua_Office = Applicazione_Excel.LanguageSettings;
            }
            else
            {
                Applicazione = "WINWORD";
                Applicazione_Word = new Word.Application();
                Lingua_Office = Applicazione_Word.LanguageSettings;
            }
            foreach (Process Processo in Process.GetProcessesByName(Applicazione))
            {
                if (!Array.Exists(Processi_Utente, Utente => Utente.Id == Processo.Id)) Id_Processo_Applicazione = Processo.Id;
            }
            Office_Attivo = true;

            string Lingua_Interfaccia = "";
            try
            {
                // The Office interface language ID is turned into a two-letter code such as "it";
                // an ID that CultureInfo rejects ends the run with code 11.
                Lingua_Interfaccia = new CultureInfo(Lingua_Office.get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI)).TwoLetterISOLanguageName;
            }
            catch
            {
                ChiudiForzatamente(Attendere, 11);
            }
            // Function names and the R1C1 row/column letters as the Office interface language writes them.
            switch (Lingua_Interfaccia)
            {
                case "it":
                    Formula_Prodotto = "=PRODOTTO"; Formula_Somma = "=SOMMA"; Formula_Concatena = "=CONCATENA"; Formula_Riga = "R"; Formula_Colonna = "C";
                    break;
                case "en":
                    Formula_Prodotto = "=PRODUCT"; Formula_Somma = "=SUM"; Formula_Concatena = "=CONCATENATE"; Formula_Riga = "R"; Formula_Colonna = "C";
                    break;
                case "es":
                    Formula_Prodotto = "=PRODUCTO"; Formula_Somma = "=SUMA"; Formula_Concatena = "=CONCATENAR"; Formula_Riga = "F"; Formula_Colonna = "C";
                    break;
                case "fr":
                    Formula_Prodotto = "=PRODUIT"; Formula_Somma = "=SOMME"; Formula_Concatena = "=CONCATENER"; Formula_Riga = "L"; Formula_Colonna = "C";
                    break;
                case "de":
                    Formula_Prodotto = "=PRODUKT"; Formula_Somma = "=SUMME"; Formula_Concatena = "=VERKETTEN"; Formula_Riga = "Z"; Formula_Colonna = "S";
                    break;
                // Any interface language outside the five listed ends the run with code 12.
                default:
                    ChiudiForzatamente(Attendere, 12);
                    break;
            }

            XmlDocument Computo = new XmlDocument();
            Dictionary<string, XmlNode> Voci_EP = new Dictionary<string, XmlNode>();
            Dictionary<string, string> Categorie = new Dictionary<string, string>();
            try
            {
                // Any failure while loading or indexing ends the run with code 13, including a
                // missing ID attribute and a repeated price-list ID, since Dictionary.Add throws
                // on duplicates.
                Computo.Load(File_Tmp);
                foreach (XmlNode Voce in Computo.SelectNodes("//PweElencoPrezzi/EPItem"))
                {
                    Voci_EP.Add(Voce.Attributes["ID"].Value, Voce);
                }
                foreach (XmlNode Categoria in Computo.SelectNodes("//PweDGSuperCategorie/*|//PweDGCategorie/*|//PweDGSubCategorie/*"))
                {
                    // Keys join the element name and the ID, so equal IDs on different levels stay
                    // apart: ID 3 under DGCategorieItem becomes "DGCategorieItem3". A repeated key
                    // keeps the last description.
                    Categorie[Categoria.Name + Categoria.Attributes["ID"].Value] = Leggi_Nodo(Categoria, "DesSintetica");
                }
            }
            catch
            {
                ChiudiForzatamente(Attendere, 13);
            }
            // Generali may be null; Leggi_Nodo then yields "" for each header field.
            XmlNode Generali = Computo.SelectSingleNode("//PweDGDatiGenerali");
            XmlNodeList Voci = Computo.SelectNodes("//PweVociComputo/VCItem");

            Excel.Workbook Libro = null;
            Excel.Worksheet Foglio = null;
            Excel.Worksheet Riepilogo = null;
            Word.Document Documento = null;
            if (Formato == "Xlsx")
            {
                // The workbook is a new document based on the template, so the template file
                // itself is never written; column 3 of rows 1 to 3 receives the three header
                // fields.
                Libro = Applicazione_Excel.Workbooks.Add(File_Template);
                Foglio = CreaFoglioExcel(Testi[2], Libro, true, 1);
                Riepilogo = CreaFoglioExcel(Testi[3], Libro, true, 2);
                Foglio.Cells[1, 3].Value = Leggi_Nodo(Generali, "Oggetto");
                Foglio.Cells[2, 3].Value = Leggi_Nodo(Generali, "Committente");
                Foglio.Cells[3, 3].Value = Leggi_Nodo(Generali, "Impresa");
            }
            else
            {
                // In Word, "\r" ends a paragraph: the three header fields take one paragraph each
                // and are followed by an empty one.
                Documento = Applicazione_Word.Documents.Add(File_Template);
                Documento.Content.InsertAfter(Leggi_Nodo(Generali, "Oggetto") + "\r" + Leggi_Nodo(Generali, "Committente") + "\r" + Leggi_Nodo(Generali, "Impresa") + "\r\r");
            }

            // Excel rows: the template's heading takes rows 1-4 of the estimate and 1-2 of the summary.
            int Riga = 5;
            // Summary lines start at row 3, the first row below the template heading.
            int Riga_Riepilogo = 3;
            // Inizio_Gruppo is the first row of the current group's items, which is where the
            // group sum starts.
            int Inizio_Gruppo = Riga;
            double Importo_Gruppo = 0;
            double Importo_Totale = 0;
            // Null means no group is open yet; this differs from "", which is the group of items
            // that have no category names.
            string Gruppo = null;

            // Closes the current group. In Excel it writes a label row whose column 10 sums the
            // item amounts from Inizio_Gruppo to the row above, then links that cell into the
            // summary sheet. For example, with items in rows 6 to 12 and Riga at 13, it sums 6 to
            // 12 into row 13, and the next row becomes 15. Word uses Importo_Gruppo computed in
            // code instead.
            void Chiudi_Gruppo()
            {
                // For the group "" the label trims to the total word alone.
                string Etichetta = (Testi[5] + " " + Gruppo).Trim();
                if (Formato == "Xlsx")
                {
                    Foglio.Cells[Riga, 3].Value = Etichetta;
                    Foglio.Cells[Riga, 9].Value = Valuta;
                    Sommatoria(Foglio, Inizio_Gruppo, 10, Riga - 1, 10, Riga, 10);
                    // An unnamed group is listed in the summary under the total word.
                    Riepilogo.Cells[Riga_Riepilogo, 1].Value = Gruppo == "" ? Testi[5] : Gruppo;
                    Riferimento(Foglio, Riga, 10, Riepilogo, Riga_Riepilogo, 2);
                    // Adding 2 leaves one empty row after the total.
                    Riga += 2;
                    Riga_Riepilogo++;
                }
                else
                {
                    // The running sums are used only by Word; Excel totals are formulas.
                    Documento.Content.InsertAfter("\t\t" + Etichetta + "\t\t\t\t\t\t\t" + ValutaWord + " " + ArrotondaSTRWord(Importo_Gruppo.ToString(), 2) + "\r\r");
                    Importo_Totale += Importo_Gruppo;
                    Importo_Gruppo = 0;
                }
            }

            int Numero = 0;
            // Items are written in document order; numbering and progress both count every VCItem.
            foreach (XmlNode Voce in Voci)
            {
                Numero++;
                Avanzamento.Text = Percentuale(Numero, Voci.Count, Testi[0]);
                System.Windows.Forms.Application.DoEvents();
                // An item whose IDEP has no price-list entry ends the run with code 13.
                if (!Voci_EP.TryGetValue(Leggi_Nodo(Voce, "IDEP"), out XmlNode Ep))
                {
                    ChiudiForzatamente(Attendere, 13);
                }

                List<string> Nomi = new List<string>();
                // Each entry pairs the item's ID field with the category element name used in the
                // Categorie keys.
                foreach (string Livello in new[] { "IDSpCat|DGSuperCategorieItem", "IDCat|DGCategorieItem", "IDSbCat|DGSubCategorieItem" })
                {
                    // A level with no matching category is left out; with /Nessuna:1 a level whose
                    // name equals the "none" word in any case is left out too.
                    if (Categorie.TryGetValue(Livello.Split('|')[1] + Leggi_Nodo(Voce, Livello.Split('|')[0]), out string Nome) && !(Nessuna && string.Equals(Nome, Testi[1], StringComparison.OrdinalIgnoreCase)))
                    {
                        Nomi.Add(Nome);
                    }
                }
                // For example, "Strutture" and "Pilastri", with a skipped middle level, give
                // "Strutture - Pilastri".
                string Categoria = string.Join(" - ", Nomi);
                // A group changes only when the category of consecutive items differs, so a
                // category that comes back after another one opens a second block with its own
                // total.
                if (Categoria != Gruppo)
                {
                    if (Gruppo != null)
                    {
                        Chiudi_Gruppo();
                    }
                    Gruppo = Categoria;
                    if (Formato == "Xlsx")
                    {
                        // In Excel a heading row is written only for a named group, and the item
                        // rows start below it.
                        if (Gruppo != "")
                        {
                            Foglio.Cells[Riga++, 3].Value = Gruppo;
                        }
                        Inizio_Gruppo = Riga;
                    }
                    else if (Gruppo != "")
                    {
                        Documento.Content.InsertAfter(Gruppo + "\r");
                    }
                }

                List<string> Descrizioni = new List<string>();
                if (Des_Breve)
                {
                    Descrizioni.Add(Leggi_Nodo(Ep, "DesBreve"));
                }
                if (Des_Estesa)
                {
                    Descrizioni.Add(Leggi_Nodo(Ep, "DesEstesa"));
                }
                // Empty descriptions are dropped; when none is left, DesRidotta is used, even if
                // it is also empty.
                Descrizioni.RemoveAll(d => d == "");
                if (Descrizioni.Count == 0)
                {
                    Descrizioni.Add(Leggi_Nodo(Ep, "DesRidotta"));
                }
                string Prezzo = "";
                // The loop runs from 5 down to 1 and each non-empty price overwrites the last, so
                // the lowest-numbered non-empty one wins: with Prezzo1 empty, Prezzo2 "12.50" and
                // Prezzo4 "9", the result is "12.50".
                for (int p = 5; p >= 1; p--)
                {
                    if (Leggi_Nodo(Ep, "Prezzo" + p) != "")
                    {
                        Prezzo = Leggi_Nodo(Ep, "Prezzo" + p);
                    }
                }
                // Prices are parsed with the invariant culture, so they use "." decimals whatever
                // the thread culture is; a missing price counts as 0.
                double Prezzo_Voce = Prezzo == "" ? 0 : Convert.ToDouble(Prezzo, CultureInfo.InvariantCulture);
                string Sommano = Testi[4] + " " + Leggi_Nodo(Ep, "UnMisura");

                if (Formato == "Xlsx")
                {
                    // The item row holds the number, the tariff code and the descriptions joined
                    // by line feeds, which become line breaks inside the cell.
                    Foglio.Cells[Riga, 1].Value = Numero;
                    Foglio.Cells[Riga, 2].Value = Leggi_Nodo(Ep, "Tariffa");
                    Foglio.Cells[Riga, 3].Value = string.Join("\n", Descrizioni);
                    Riga++;
                    // Prima_Misura is where the quantity sum of this item starts.
                    int Prima_Misura = Riga;
                    // Each measurement (RGItem) takes one row, with its description in column 3
                    // and, when RevitFind is on, its IdCad in column 11.
                    foreach (XmlNode Misura in Voce.SelectNodes("PweVCMisure/RGItem"))
                    {
                        Foglio.Cells[Riga, 3].Value = Leggi_Nodo(Misura, "Descrizione");
                        if (RevitFind)
                        {
                            Foglio.Cells[Riga, 11].Value = Leggi_Nodo(Misura, "IdCad");
                        }
                        bool Misurato = false;
                        // The four factors go to columns 4 to 7 in the order shown; "." is turned
                        // into "," before evaluation so that the text matches the comma-decimal
                        // culture.
                        string[] Fattori = { Leggi_Nodo(Misura, "PartiUguali"), Leggi_Nodo(Misura, "Lunghezza"), Leggi_Nodo(Misura, "Larghezza"), Leggi_Nodo(Misura, "HPeso") };
                        for (int k = 0; k < 4; k++)
                        {
                            if (Fattori[k] != "")
                            {
                                string Valore = ArrotondaSTR(formule.RisolviQuadre(Fattori[k].Replace(CI_Decimale, CI_Separatore), Testi[6], "", Titolo));
                                Foglio.Cells[Riga, 4 + k].Value = Valore;
                                // The quantity formula multiplies columns 100-103, where a factor left out stays empty.
                                Foglio.Cells[Riga, 100 + k].Value = Convert.ToDouble(Valore);
                                Misurato = true;
                            }
                        }
                        // A row with no factor gets no quantity formula; the Flags "1" test is the
                        // same one that negates the quantity in the Word branch.
                        if (Misurato)
                        {
                            Moltiplicazione(Foglio, Riga, Leggi_Nodo(Misura, "Flags") == "1");
                        }
                        Riga++;
                    }
                    // The closing row sums column 8 of the measurement rows and multiplies it by
                    // the price in column 9 into column 10, the column the group total adds up.
                    Foglio.Cells[Riga, 3].Value = Sommano;
                    Sommatoria(Foglio, Prima_Misura, 8, Riga - 1, 8, Riga, 8);
                    // With no price, column 9 stays empty.
                    if (Prezzo != "")
                    {
                        Foglio.Cells[Riga, 9].Value = Prezzo_Voce;
                    }
                    Prodotto(Foglio, Riga, 8, Riga, 9, Riga, 10);
                    Riga += 2;
                }
                else
                {
                    // Extra descriptions go on new paragraphs indented by two tabs, under the
                    // description column.
                    Documento.Content.InsertAfter(Numero + "\t" + Leggi_Nodo(Ep, "Tariffa") + "\t" + string.Join("\r\t\t", Descrizioni) + "\r");
                    string Espressione = "";
                    foreach (XmlNode Misura in Voce.SelectNodes("PweVCMisure/RGItem"))
                    {
                        // Prodotto_Fattori joins only the non-empty factors with "*", while
                        // Fattori keeps one tab per factor even when it is empty, so the Word
                        // columns stay aligned.
                        string Prodotto_Fattori = "";
                        string Fattori = "";
                        foreach (string Nome in new[] { "PartiUguali", "Lunghezza", "Larghezza", "HPeso" })
                        {
                            string Valore = Leggi_Nodo(Misura, Nome) == "" ? "" : ArrotondaSTRWord(formule.RisolviQuadre(Leggi_Nodo(Misura, Nome).Replace(CI_Decimale, CI_Separatore), Testi[6], "", Titolo), Decimali);
                            if (Valore != "")
                            {
                                Prodotto_Fattori = Prodotto_Fattori == "" ? Valore : Prodotto_Fattori + "*" + Valore;
                            }
                            Fattori += "\t" + Valore;
                        }
                        string Quantita = "";
                        if (Prodotto_Fattori != "")
                        {
                            // Word has no formulas: the product of the factors is worked out here.
                            Quantita = ArrotondaSTRWord(formule.RisolviQuadre(Prodotto_Fattori, Testi[6], "", Titolo), Decimali);
                            if (Leggi_Nodo(Misura, "Flags") == "1")
                            {
                                Quantita = "-" + Quantita;
                            }
                            // Quantities are chained with "+", except before the first and before
                            // negative ones, which carry their own "-"; for example 3, -1 and 2
                            // give "3-1+2".
                            Espressione += (Espressione == "" || Quantita.StartsWith("-") ? "" : "+") + Quantita;
                        }
                        Documento.Content.InsertAfter("\t\t" + Leggi_Nodo(Misura, "Descrizione") + Fattori + "\t" + Quantita + "\r");
                    }
                    // An item with no measured row gets quantity "0".
                    string Quantita_Voce = ArrotondaSTRWord(Espressione == "" ? "0" : formule.RisolviQuadre(Espressione, Testi[6], "", Titolo), Decimali);
                    // The item amount goes through TroncaWord at 2 places before it is added, so
                    // the group and grand totals are sums of these amounts.
                    double Importo = TroncaWord(Convert.ToDouble(Quantita_Voce) * Prezzo_Voce, 2);
                    Importo_Gruppo += Importo;
                    Documento.Content.InsertAfter("\t\t" + Sommano + "\t\t\t\t\t" + Quantita_Voce + "\t" + ValutaWord + " " + ArrotondaSTRWord(Prezzo_Voce.ToString(), 2) + "\t" + ValutaWord + " " + ArrotondaSTRWord(Importo.ToString(), 2) + "\r\r");
                }
            }
            // This closes the last group; Gruppo is still null only when there were no items.
            if (Gruppo != null)
            {
                Chiudi_Gruppo();
            }

            if (Formato == "Xlsx")
            {
                // The summary total sums column 2 from row 3 down to the last group line, with the
                // currency in column 3.
                Riepilogo.Cells[Riga_Riepilogo, 1].Value = Testi[5];
                Riepilogo.Cells[Riga_Riepilogo, 3].Value = Valuta;
                Sommatoria(Riepilogo, 3, 2, Riga_Riepilogo - 1, 2, Riga_Riepilogo, 2);
                // The finished file is saved under File_Office and Excel is made visible, so the
                // instance stays open for the user.
                Libro.SaveAs(File_Office);
                Applicazione_Excel.Visible = true;
            }
            else
            {
                Documento.Content.InsertAfter("\t\t" + Testi[5] + "\t\t\t\t\t\t\t" + ValutaWord + " " + ArrotondaSTRWord(Importo_Totale.ToString(), 2) + "\r");
                Documento.SaveAs2(File_Office);
                Applicazione_Word.Visible = true;
            }

            // The host keeps the left half of the screen beside Office, or takes it whole.
            if (Hwnd_Bim != -1 && (Separa_Schermo || Massimizza_Schermo))
            {
                // The host window takes the left half of the primary working area, or all of it,
                // at full height; flag value 20 keeps its z-order and focus, and any failure is
                // ignored.
                int Larghezza_Schermo = Screen.PrimaryScreen.WorkingArea.Width;
                try
                {
                    SetWindowPos(Hwnd_Bim, 0, 0, 0, Separa_Schermo ? Larghezza_Schermo / 2 : Larghezza_Schermo, Screen.PrimaryScreen.WorkingArea.Height, 20);
                }
                catch
                {
                }
            }
            // Ripristino_Unita acts only if New_Test_Conformità_Unita left a saved culture.
            Attendere.Close();
            Ripristino_Unita();
        }
    }
}
