using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace ElvoLor.Tests
{
    // Starts "ElvoLor - Office.exe" as the add-in does, on a temp file written here, and reads what it saved.
    internal static class GalraRo_Avvio
    {
        public static readonly string Install = Trova_Install();

        private static string Trova_Install()
        {
            DirectoryInfo Cartella = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the test binaries until the solution folder. With no ElvoLor.sln above,
            // Parent ends as null and the loop throws.
            while (!File.Exists(Path.Combine(Cartella.FullName, "ElvoLor.sln")))
            {
                Cartella = Cartella.Parent;
            }
            return Path.Combine(Cartella.FullName, "install");
        }

        public static string Rigo(string Descrizione, string PartiUguali, string Lunghezza, string Larghezza, string HPeso, int Flags)
        {
            // Values go in unescaped and as written. Campione mixes "5,5" and "3.2" on purpose;
            // Flags 1 marks a deduction there.
            return "<RGItem ID=\"2\" ><IDVV>-2</IDVV><Descrizione>" + Descrizione + "</Descrizione><PartiUguali>" + PartiUguali + "</PartiUguali><Lunghezza>" + Lunghezza + "</Lunghezza><Larghezza>" + Larghezza
                + "</Larghezza><HPeso>" + HPeso + "</HPeso><Flags>" + Flags + "</Flags><IdCad>1001</IdCad></RGItem>";
        }

        public static string Voce(int IdEp, params string[] Righe)
        {
            // IDEP must match an EPItem ID of the file; an unknown one ends the program with code
            // 13.
            return "<VCItem ID=\"1\"><IDEP>" + IdEp + "</IDEP><IDSC>-2</IDSC><DataMis>13/12/2026</DataMis><Flags>64</Flags><IDSpCat>0</IDSpCat><IDCat>2</IDCat><IDSbCat>0</IDSbCat><PweVCMisure>"
                + string.Concat(Righe) + "</PweVCMisure></VCItem>";
        }

        private static string Ep(int Id, string Tariffa, string Descrizione, string Prezzo)
        {
            return "<EPItem ID=\"" + Id + "\" ><TipoEP>0</TipoEP><Tariffa>" + Tariffa + "</Tariffa><Articolo/><DesRidotta>" + Descrizione + "</DesRidotta><DesBreve>" + Descrizione + "</DesBreve><DesEstesa>"
                + Descrizione + " (estesa)</DesEstesa><UnMisura>m²</UnMisura><Prezzo1>" + Prezzo + "</Prezzo1><Prezzo2></Prezzo2><Prezzo3></Prezzo3><Prezzo4></Prezzo4><Prezzo5></Prezzo5><IDSpCap>0</IDSpCap><IDCap>0</IDCap><IDSbCap>0</IDSbCap></EPItem>";
        }

        // The temp file as Form_ElEntExp.GeneraXPWE writes it: general data, one category, two price items, the given items.
        public static string Xpwe(params string[] Voci)
        {
            // "&amp;" in Oggetto reads back as "Scuola & palestra" in the document.
            return "<?mso-application progid=\"DEI.Document\"?><PweDocumento><CopyRight>Copyright Editore Esempio</CopyRight><TipoDocumento>1</TipoDocumento><TipoFormato>XMLPwe</TipoFormato><Versione>1</Versione>"
                + "<PweDatiGenerali><PweDGProgetto><PweDGDatiGenerali><Operatore>Op</Operatore><PercPrezzi>0</PercPrezzi><Comune>Roma</Comune><Provincia>RM</Provincia><Oggetto>Scuola &amp; palestra</Oggetto>"
                + "<Committente>Comune</Committente><Impresa>Impresa</Impresa><ParteOpera></ParteOpera></PweDGDatiGenerali></PweDGProgetto>\r\n<PweDGCapitoliCategorie><PweDGCategorie><DGCategorieItem ID=\"2\">"
                + "<DesSintetica>Murature</DesSintetica><DesEstesa>Murature</DesEstesa><DataInit/><Durata/><CodFase/><Percentuale/><Codice>M</Codice></DGCategorieItem></PweDGCategorie></PweDGCapitoliCategorie>"
                + "<PweDGConfigurazione><PweDGConfigNumeri><Divisa>euro</Divisa></PweDGConfigNumeri></PweDGConfigurazione></PweDatiGenerali>\r\n<PweMisurazioni><PweElencoPrezzi>"
                + Ep(1, "A.01", "Muratura", "45.50") + Ep(2, "B.02", "Pavimento", "30") + "</PweElencoPrezzi>\r\n<PweVociComputo>" + string.Concat(Voci) + "</PweVociComputo></PweMisurazioni></PweDocumento>";
        }

        // Two price items, three measurement rows, the second one a deduction.
        public static readonly string Campione = Xpwe(
            Voce(1, Rigo("Muro esterno", "2", "5,5", "", "3.2", 0), Rigo("Vano finestra", "", "1,2", "", "1,5", 1)),
            Voce(2, Rigo("Pavimento aula", "", "6.25", "4,8", "", 0)));

        // The 16 switches in the add-in's order, on a new temp folder holding the temp file.
        public static string[] Switch(string Formato, string Contenuto)
        {
            // A new folder on each call, so no two runs share ElvoLor.Tmp or the output file.
            string Cartella = Path.Combine(Path.GetTempPath(), "galraro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Cartella);
            File.WriteAllText(Path.Combine(Cartella, "ElvoLor.Tmp"), Contenuto);
            string Modello = Path.Combine(Install, "Office", "Template", "Template_it" + (Formato == "Xlsx" ? ".xltx" : ".dotx"));
            // Tests replace switches by position (1 to 8), and File_Office reads index 7. Keep
            // this order.
            return new[]
            {
                "/User", "/Lingua:it-IT", "/Decimali:2", "/Tipologia:C", "/hwnd:0",
                "/File_Template:\"" + Modello + "\"", "/File_Tmp:\"" + Path.Combine(Cartella, "ElvoLor.Tmp") + "\"", "/File_Office:\"" + Path.Combine(Cartella, "Computo." + Formato) + "\"",
                "/Formato:" + Formato, "/Separa_Schermo:1", "/Massimizza_Schermo:0", "/Des_Breve:1", "/Des_Estesa:0", "/RevitFind:0", "/Nessuna:1", "/Valuta:€"
            };
        }

        public static string File_Office(string[] Switch)
        {
            // Reads index 7 only, the output path without its quotes.
            return Switch[7].Substring("/File_Office:".Length).Trim('"');
        }

        // Exit code, or null when the program was still running after the given time (then it is ended).
        public static int? Avvia(string[] Switch, int Secondi = 60, string Lingua_Sistema = "it_IT.UTF-8")
        {
            // Run under mono. The exe path is quoted because it holds spaces.
            ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + Path.Combine(Install, "ElvoLor - Office.exe") + "\" " + string.Join(" ", Switch))
            {
                WorkingDirectory = Install,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // LANG is the system language the program sees. The tests get German formulas with
            // de_DE and exit code 12 with ja_JP.
            Info.EnvironmentVariables["LANG"] = Lingua_Sistema;
            Info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process Programma = Process.Start(Info))
            {
                // Output is drained as it comes, so a full pipe cannot stall the child before the
                // wait ends.
                Programma.BeginOutputReadLine();
                Programma.BeginErrorReadLine();
                if (Programma.WaitForExit(Secondi * 1000))
                {
                    return Programma.ExitCode;
                }
                Programma.Kill();
                // Gives the killed process time to end before the handle is disposed.
                Programma.WaitForExit(5000);
                return null;
            }
        }

        // The saved file unpacked beside itself, so that its parts can be read.
        private static string Apri(string File_Office)
        {
            string Cartella = File_Office + ".parti";
            // Unpacked once per path. Later calls on the same file read that first copy.
            if (!Directory.Exists(Cartella))
            {
                ZipFile.ExtractToDirectory(File_Office, Cartella);
            }
            return Cartella;
        }

        private static XDocument Parte(string Cartella, string Nome)
        {
            return XDocument.Load(Path.Combine(Cartella, Nome));
        }

        // Cells of one sheet of a saved .xlsx: reference -> (text or number, formula text, style index).
        public static Dictionary<string, (string Valore, string Formula, string Stile)> Celle(string File_Xlsx, string Foglio)
        {
            string Parti = Apri(File_Xlsx);
            // Sheet name leads to its relationship id, then to the part's Target in
            // workbook.xml.rels.
            XElement Scheda = Parte(Parti, "xl/workbook.xml").Descendants().First(e => e.Name.LocalName == "sheet" && (string)e.Attribute("name") == Foglio);
            string Id = Scheda.Attributes().First(a => a.Name.LocalName == "id").Value;
            string Percorso = (string)Parte(Parti, "xl/_rels/workbook.xml.rels").Root.Elements().First(e => (string)e.Attribute("Id") == Id).Attribute("Target");
            // Target may be absolute ("/xl/worksheets/...") or relative ("worksheets/..."); both
            // end up under xl/. A repeated cell reference would make ToDictionary throw.
            return Parte(Parti, "xl/" + Percorso.TrimStart('/').Replace("xl/", "")).Descendants().Where(e => e.Name.LocalName == "c").ToDictionary(
                c => (string)c.Attribute("r"),
                c => (string.Concat(c.Descendants().Where(e => e.Name.LocalName == "t" || e.Name.LocalName == "v").Select(e => e.Value)),
                      c.Elements().FirstOrDefault(e => e.Name.LocalName == "f")?.Value, (string)c.Attribute("s")));
        }

        public static string Stili(string File_Xlsx)
        {
            return Parte(Apri(File_Xlsx), "xl/styles.xml").ToString();
        }

        // Paragraphs of a saved .docx, tabs kept.
        public static List<string> Paragrafi(string File_Docx)
        {
            // Only text and tab elements count; breaks and other runs add nothing.
            return Parte(Apri(File_Docx), "word/document.xml").Descendants().Where(e => e.Name.LocalName == "p").Select(p => string.Concat(p.Descendants()
                .Select(e => e.Name.LocalName == "t" ? e.Value : e.Name.LocalName == "tab" ? "\t" : ""))).ToList();
        }
    }
}
