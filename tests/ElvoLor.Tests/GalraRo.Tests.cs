using System.IO;
using System.Linq;
using Xunit;
using static ElvoLor.Tests.GalraRo_Avvio;

namespace ElvoLor.Tests
{
    public class GalraRo_Tests
    {
        [Fact]
        public void Computo_Excel_dal_file_temporaneo()
        {
            string[] Parametri = Switch("Xlsx", Campione);
            Assert.Equal(0, Avvia(Parametri));

            var Computo = Celle(File_Office(Parametri), "Computo");
            Assert.Equal("Scuola & palestra", Computo["C1"].Valore);
            Assert.Equal("Murature", Computo["C5"].Valore);
            Assert.Equal(("1", "A.01", "Muratura"), (Computo["A6"].Valore, Computo["B6"].Valore, Computo["C6"].Valore));
            // Shown values have two decimals and a comma. Columns CV to CY (100 to 103) hold the
            // raw factors with a dot. An empty Larghezza leaves no CX cell.
            Assert.Equal(new[] { "Muro esterno", "2,00", "5,50", "3,20", "2", "5.5", "3.2" }, new[] { "C7", "D7", "E7", "G7", "CV7", "CW7", "CY7" }.Select(c => Computo[c].Valore));
            Assert.False(Computo.ContainsKey("CX7"));
            // H multiplies the four raw columns of its row: R7C100..R7C103 are CV7..CY7.
            Assert.Equal("PRODOTTO(R7C100;R7C101;R7C102;R7C103)", Computo["H7"].Formula);
            Assert.Equal("PRODOTTO(R8C100;R8C101;R8C102;R8C103) * -1", Computo["H8"].Formula);
            // The deduction row uses style 1, which the styles part makes red; plain rows carry no
            // style.
            Assert.Equal(new[] { "1" }, new[] { "A8", "C8", "H8" }.Select(c => Computo[c].Stile).Distinct());
            Assert.Null(Computo["C7"].Stile);
            Assert.Contains("FFFF0000", Stili(File_Office(Parametri)));
            // Worked: 2·5,5·3,2 = 35,2, minus 1,2·1,5 = 1,8, gives 33,4 m²; times 45,5 gives
            // 1519,70.
            Assert.Equal(("Sommano m²", "SOMMA(R7C8:R8C8)", "45.5", "PRODOTTO(R9C8;R9C9)"), (Computo["C9"].Valore, Computo["H9"].Formula, Computo["I9"].Valore, Computo["J9"].Formula));
            Assert.Equal(("B.02", "Pavimento aula", "PRODOTTO(R12C100;R12C101;R12C102;R12C103)", "30"), (Computo["B11"].Valore, Computo["C12"].Valore, Computo["H12"].Formula, Computo["I13"].Valore));
            Assert.Equal(("Totale Murature", "SOMMA(R6C10:R14C10)"), (Computo["C15"].Valore, Computo["J15"].Formula));

            var Riepilogo = Celle(File_Office(Parametri), "Riepilogo");
            Assert.Equal(("Murature", "('Computo'!R15C10)", "SOMMA(R3C2:R3C2)"), (Riepilogo["A3"].Valore, Riepilogo["B3"].Formula, Riepilogo["B4"].Formula));
        }

        [Fact]
        public void Computo_Word_dal_file_temporaneo()
        {
            string[] Parametri = Switch("Docx", Campione);
            Assert.Equal(0, Avvia(Parametri));

            var Testo = Paragrafi(File_Office(Parametri));
            Assert.Equal(new[] { "Computo metrico estimativo", "Scuola & palestra", "Comune", "Impresa", "", "Murature", "1\tA.01\tMuratura" }, Testo.Take(7));
            Assert.Contains("\t\tMuro esterno\t2,00\t5,50\t\t3,20\t35,20", Testo);
            Assert.Contains("\t\tVano finestra\t\t1,20\t\t1,50\t-1,80", Testo);
            Assert.Contains("\t\tSommano m²\t\t\t\t\t33,40\t€ 45,50\t€ 1519,70", Testo);
            Assert.Contains("2\tB.02\tPavimento", Testo);
            Assert.Contains("\t\tPavimento aula\t\t6,25\t4,80\t\t30,00", Testo);
            // 6,25·4,8 = 30 m² · 30 = 900; 1519,70 + 900 = 2419,70.
            Assert.Equal("\t\tTotale\t\t\t\t\t\t\t€ 2419,70", Testo.Last());
        }

        [Fact]
        public void Avvio_manuale_rifiutato()
        {
            // The refusal is a message box that waits for the operator: the program neither goes on nor ends.
            foreach (string[] Parametri in new[] { new string[0], new[] { "Computo" } })
            {
                // Null means still running after 8 seconds, so the process was ended.
                Assert.Null(Avvia(Parametri, 8));
            }
        }

        [Fact]
        public void Template_o_file_temporaneo_mancanti()
        {
            string[] Parametri = Switch("Xlsx", Campione);
            Parametri[5] = "/File_Template:\"" + Path.Combine(Install, "Office", "Template", "Template_xx.xltx") + "\"";
            // A missing template ends with code 7 before anything is written.
            Assert.Equal(7, Avvia(Parametri));

            Parametri = Switch("Docx", Campione);
            Parametri[6] = "/File_Tmp:\"" + Path.Combine(Path.GetTempPath(), "manca", "ElvoLor.Tmp") + "\"";
            Assert.Equal(9, Avvia(Parametri));
            // With the temp file missing (code 9), no output file is created.
            Assert.False(File.Exists(File_Office(Parametri)));
        }

        [Fact]
        public void Controllo_degli_switch()
        {
            (int Posizione, string Valore, int Codice)[] Casi =
            {
                (1, "/Decimali:2", 2), (1, "/Lingua:pt-PT", 3), (3, "/Tipologia:", 4), (4, "/hwnd:Revit", 5), (5, "/File_Template:", 6),
                (6, "/File_Tmp:", 8), (8, "/Formato:Pdf", 10)
            };
            foreach (var Caso in Casi)
            {
                string[] Parametri = Switch("Xlsx", Campione);
                Parametri[Caso.Posizione] = Caso.Valore;
                Assert.Equal(Caso.Codice, Avvia(Parametri));
            }
            Assert.Equal(12, Avvia(Switch("Xlsx", Campione), 60, "ja_JP.UTF-8"));
            // Broken XML and an item whose IDEP has no price item both end with 13.
            Assert.Equal(13, Avvia(Switch("Xlsx", "<PweDocumento><PweMisurazioni><PweElencoPrezzi><EPItem></EPItem>")));
            Assert.Equal(13, Avvia(Switch("Docx", Xpwe(Voce(7, Rigo("Senza voce di EP", "1", "", "", "", 0))))));
        }

        [Fact]
        public void La_lingua_di_Office_sceglie_le_formule()
        {
            string[] Parametri = Switch("Xlsx", Campione);
            Assert.Equal(0, Avvia(Parametri, 60, "de_DE.UTF-8"));
            var Computo = Celle(File_Office(Parametri), "Computo");
            // German formulas use Z (row) and S (column) in place of R and C.
            Assert.Equal(("PRODUKT(Z7S100;Z7S101;Z7S102;Z7S103)", "SUMME(Z7S8:Z8S8)"), (Computo["H7"].Formula, Computo["H9"].Formula));
        }

        [Fact]
        public void Decimali_richiesti()
        {
            string Tmp = Xpwe(Voce(1, Rigo("Muro", "2", "1,23456", "", "3.2", 0)));
            string[] Parametri = Switch("Xlsx", Tmp);
            Parametri[2] = "/Decimali:3";
            Assert.Equal(0, Avvia(Parametri));
            var Computo = Celle(File_Office(Parametri), "Computo");
            // With three decimals, 1,23456 shows as 1,235, and the raw column also holds 1.235.
            Assert.Equal(("2,000", "1,235", "3,200", "1.235"), (Computo["D7"].Valore, Computo["E7"].Valore, Computo["G7"].Valore, Computo["CW7"].Valore));

            Parametri = Switch("Docx", Tmp);
            Parametri[2] = "/Decimali:1";
            Assert.Equal(0, Avvia(Parametri));
            // With one decimal the product uses the rounded factors: 2,0·1,2·3,2 = 7,68, shown
            // 7,7.
            Assert.Contains("\t\tMuro\t2,0\t1,2\t\t3,2\t7,7", Paragrafi(File_Office(Parametri)));
        }

        [Fact]
        public void Fattori_scritti_come_formule()
        {
            string[] Parametri = Switch("Docx", Xpwe(Voce(1, Rigo("Formule", "2*3*4", "5-2^3", "8/2/2", "[1+[1+1]]*2", 0))));
            Assert.Equal(0, Avvia(Parametri));
            // Worked: 2*3*4 = 24; 5-2^3 = -3; 8/2/2 = 2, left to right; [1+[1+1]]*2 = 6, brackets
            // as parentheses. 24·-3·2·6 = -864.
            Assert.Contains("\t\tFormule\t24,00\t-3,00\t2,00\t6,00\t-864,00", Paragrafi(File_Office(Parametri)));
        }
    }
}
