using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;

namespace ElvoLor.Tests
{
    // The Kernel's shared services: the .dei file, the preferences, the rule tables, the language table and the
    // forms' resources. Each test starts from an empty model beside a project file in a temp folder.
    public class Core_Tests : IDisposable
    {
        private readonly string Cartella = Path.Combine(Path.GetTempPath(), "ElvoLor_Core_" + Guid.NewGuid().ToString("N"));
        private readonly Document Doc;
        private readonly RRD rrd = new RRD();

        public Core_Tests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            Directory.CreateDirectory(Cartella);
            Doc = new Document(Cartella.Replace('/', '\\') + "\\Progetto.rvt");
            Autodesk.Revit.ApplicationServices.Application Applicazione = new Autodesk.Revit.ApplicationServices.Application();
            Applicazione.Documents.Add(Doc);
            UIApplication App = new UIApplication(Applicazione) { ActiveUIDocument = new UIDocument(Doc) };
            Dichiarazioni_Globali.Codice_Lingua = "";
            Assert.True(rrd.AggiornaContesto(new ExternalCommandData(App), null, false));
            Svuota_Tabelle();
        }

        public void Dispose()
        {
            Directory.Delete(Cartella, true);
        }

        private static void Svuota_Tabelle()
        {
            Array.Clear(Dichiarazioni_Globali.TblEP, 0, Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(Dichiarazioni_Globali.TblFrm, 0, Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(Dichiarazioni_Globali.TblCmpt, 0, Dichiarazioni_Globali.TblCmpt.Length);
            Dichiarazioni_Globali.MaxEP = Dichiarazioni_Globali.MaxFrm = Dichiarazioni_Globali.MaxCmpt = 0;
            Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple = new string[0];
        }

        [Fact]
        public void Il_file_dei_scritto_si_rilegge_intero()
        {
            Dichiarazioni_Globali.TblEP[1] = new RecEP { IdEP = 1, Tariffa = "A.01", DesSintetica = "Muratura", DesBreve = "Muratura in laterizio", DesEstesa = "Muratura in laterizio" + Environment.NewLine + "a due teste", UnMisura = "m²", Prezzo1 = "45,50", TipoFormato = "", Versione = "1", FileNameDocumento = "" };
            Dichiarazioni_Globali.MaxEP = 1;
            long IdFrm = rrd.CaricaFormula(-1, 1, "Muro esterno", "nota", "Riga 1" + Environment.NewLine + "Riga 2", "2", "$$p$Lunghezza$$", "", "", "3,20", true, false, "Muri", "C$Opere$Murature$$", "Intestazione", true);
            Assert.True(rrd.AssociaEntFrm("F", "Muri: Muro base 30", IdFrm, "Muri", 3));
            Dichiarazioni_Globali.FileRec[2] = "C:\\Listini\\Regione.dcf";
            Dichiarazioni_Globali.Sincronizza_Capitoli = true;
            Dichiarazioni_Globali.Comune = "Roma";
            RecEP Voce = Dichiarazioni_Globali.TblEP[1];
            RecFormula Regola = Dichiarazioni_Globali.TblFrm[1];
            RecCmpt Legame = Dichiarazioni_Globali.TblCmpt[1];

            Assert.True(Dichiarazioni_Globali.ScriviDatabase("Test"));
            Assert.True(File.Exists(Path.Combine(Cartella, "Progetto.dei")));
            Svuota_Tabelle();
            Dichiarazioni_Globali.FileRec[2] = "";
            Dichiarazioni_Globali.Sincronizza_Capitoli = false;
            Dichiarazioni_Globali.Comune = "";
            Assert.True(RRD_Revit.LeggiDatabase_Revit("I"));

            Assert.Equal((1L, 1L, 1L), (Dichiarazioni_Globali.MaxEP, Dichiarazioni_Globali.MaxFrm, Dichiarazioni_Globali.MaxCmpt));
            Assert.Equal(Voce, Dichiarazioni_Globali.TblEP[1]);
            Assert.Equal(Regola, Dichiarazioni_Globali.TblFrm[1]);
            Assert.Equal(Legame, Dichiarazioni_Globali.TblCmpt[1]);
            Assert.Equal(("C:\\Listini\\Regione.dcf", true, "Roma"), (Dichiarazioni_Globali.FileRec[2], Dichiarazioni_Globali.Sincronizza_Capitoli, Dichiarazioni_Globali.Comune));
        }

        [Fact]
        public void Le_preferenze_salvate_si_ricaricano()
        {
            string Ini = Dichiarazioni_Globali.Prg_Path + "ElvoLor.ini";
            string Originale = File.Exists(Ini) ? File.ReadAllText(Ini) : null;
            try
            {
                Dichiarazioni_Globali.SeparaSchermo = false;
                Dichiarazioni_Globali.ApreListino_Word = true;
                Dichiarazioni_Globali.XMis = 123;
                Dichiarazioni_Globali.FileListino_Excel = "C:\\Listini\\Prezzi.xlsx";
                Dichiarazioni_Globali.NDecExp = 2;
                Dichiarazioni_Globali.ChkDetrazioniMurature = true;
                Dichiarazioni_Globali.Valuta = "€";
                Dichiarazioni_Globali.Backup_rrf_Qta_Backup = "7";
                RRD.SalvaPreferenze();

                Dichiarazioni_Globali.XMis = 0;
                Dichiarazioni_Globali.FileListino_Excel = "";
                Dichiarazioni_Globali.ChkDetrazioniMurature = false;
                Dichiarazioni_Globali.Valuta = "";
                Dichiarazioni_Globali.Backup_rrf_Qta_Backup = "";
                Dichiarazioni_Globali.CaricaPreferenze(false);

                Assert.Equal((false, true, 123, "C:\\Listini\\Prezzi.xlsx", 2), (Dichiarazioni_Globali.SeparaSchermo, Dichiarazioni_Globali.ApreListino_Word, Dichiarazioni_Globali.XMis, Dichiarazioni_Globali.FileListino_Excel, Dichiarazioni_Globali.NDecExp));
                Assert.Equal((true, "€", "7"), (Dichiarazioni_Globali.ChkDetrazioniMurature, Dichiarazioni_Globali.Valuta, Dichiarazioni_Globali.Backup_rrf_Qta_Backup));
            }
            finally
            {
                if (Originale == null) File.Delete(Ini); else File.WriteAllText(Ini, Originale);
            }
        }

        [Fact]
        public void La_regola_associata_si_ritrova()
        {
            long Prima = rrd.CaricaFormula(-1, 1, "Intonaco", "", "", "", "", "", "", "", false, false, "Muri", "", "", false);
            long Seconda = rrd.CaricaFormula(-1, 1, "Muratura", "", "", "", "", "", "", "", false, false, "Muri", "", "", false);
            Assert.True(rrd.AssociaEntFrm("F", "Muri: Muro base 30", Seconda, "Muri", 0));
            Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple = new[] { "41", "42" };
            Assert.True(rrd.AssociaEntFrm("E", "", Prima, "Muri", 0));

            Assert.Equal(1, rrd.TrovaAssociazione("Muri: Muro base 30", Seconda));
            Assert.Equal(-1, rrd.TrovaAssociazione("Muri: Muro base 30", Prima));
            Assert.NotEqual(-1, rrd.TrovaAssociazione("42", Prima));
            Assert.Equal(2, rrd.TrovaFrmNome(" muratura "));
        }

        [Fact]
        public void Str_da_il_testo_della_tabella()
        {
            string Riga = File.ReadLines(Dichiarazioni_Globali.Prg_Path + cl.File_Testi).First(r => r.StartsWith("1211\t"));
            Assert.Equal(Riga.Substring(5), cl.Str(1211));
            Assert.Equal("Nessun criterio predefinito", cl.Str(546));
            Assert.Equal(cl.Str(1213), cl.TestoCategoria);
        }

        [Fact]
        public void Ogni_form_si_costruisce_senza_risorse_mancanti()
        {
            var Errori = new System.Collections.Generic.List<string>();
            foreach (Type Tipo in typeof(RRD).Assembly.GetTypes().Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ConstructorInfo Costruttore = Tipo.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault();
                if (Costruttore == null)
                {
                    Errori.Add(Tipo.FullName + ": nessun costruttore pubblico");
                    continue;
                }
                object[] Argomenti = Costruttore.GetParameters().Select(p => Valore_Semplice(p.ParameterType)).ToArray();
                try
                {
                    ((Form)Costruttore.Invoke(Argomenti)).Dispose();
                }
                catch (TargetInvocationException ex)
                {
                    Errori.Add(Tipo.FullName + ": " + ex.InnerException.GetType().Name + " " + ex.InnerException.Message);
                }
            }
            Assert.Empty(Errori);
        }

        [Fact]
        public void Stringhe_e_ricerche_come_le_usa_il_codice()
        {
            Assert.Equal((3, 0, 1), (rrd.VbInStrRev("a\\b\\", "b"), rrd.VbInStrRev("abc", "x"), rrd.VbInStrRev("abc", "a")));
            Assert.Equal(("ab", "abc", "bc"), (rrd.VbLeft("abc", 2), rrd.VbLeft("abc", 9), rrd.VbRight("abc", 2)));
            Assert.Equal("A &amp; B &lt;C&gt; &quot;D&quot; &apos;E&apos;", rrd.SostituisciAMP("A & B <C> \"D\" 'E'"));

            Dichiarazioni_Globali.TblEP[1] = new RecEP { IdEP = 5, Tariffa = "A.01" };
            Dichiarazioni_Globali.MaxEP = 1;
            Dichiarazioni_Globali.TrovEP = new RecEP { Tariffa = "prima" };
            Assert.Equal((1L, -1L, 5L, -1L), (rrd.TrovaITblEP(5), rrd.TrovaITblEP(6), rrd.TrovaEPId(5), rrd.TrovaEPId(0)));
            Assert.Equal("A.01", Dichiarazioni_Globali.TrovEP.Tariffa);
            Assert.Equal((-1L, -1L, -1L), (rrd.TrovaFrmNome("Muratura"), rrd.TrovaFrmId(1), rrd.CaricaFormula(9, 5, "", "", "", "", "", "", "", "", false, false, "", "", "", false)));
        }

        [Fact]
        public void Categorie_tradotte_e_famiglie_come_le_confrontano_i_chiamanti()
        {
            Assert.Equal(("Muri", "Controsoffitti", "Controsoffitti", "Porte"), (RRD_Revit.Traduci("Walls", true), RRD_Revit.Traduci("Ceilings", true), RRD_Revit.Traduci("Techos", true), RRD_Revit.Traduci("Porte", true)));
            Assert.Equal("Muri", RRD_Revit.Traduci("Muri", false));
            Dichiarazioni_Globali.Revit_In_Italiano = false;
            Dichiarazioni_Globali.Revit_In_Inglese = true;
            try
            {
                Assert.Equal(("Walls", "Walls"), (RRD_Revit.Traduci("Muri", false), RRD_Revit.Traduci("Walls", false)));
            }
            finally
            {
                Dichiarazioni_Globali.Revit_In_Inglese = false;
                Dichiarazioni_Globali.Revit_In_Italiano = true;
            }

            Category Muri = new Category(BuiltInCategory.INVALID, "Muri");
            WallType Tipo_Muro = Doc.Aggiungi(new WallType { Name = "Muro base 30", Category = Muri });
            Wall Muro = Doc.Aggiungi(new Wall { Category = Muri, TypeId = Tipo_Muro.Id });
            Family Porte = Doc.Aggiungi(new Family { Name = "Porta singola" });
            FamilySymbol Tipo_Porta = Doc.Aggiungi(new FamilySymbol { Name = "90 x 210", Family = Porte });
            FamilyInstance Porta = Doc.Aggiungi(new FamilyInstance { Category = new Category(BuiltInCategory.INVALID, "Porte"), TypeId = Tipo_Porta.Id });
            Element Locale = Doc.Aggiungi(new Element { Category = new Category(BuiltInCategory.OST_Rooms, "Locali") });
            Element Senza_Categoria = Doc.Aggiungi(new Element());

            Assert.Equal("Muri", RRD_Revit.CalcCat(Muro));
            Assert.Equal("Muri: Muro base 30", RRD_Revit.TrovaFamiglia("Muri", Muro));
            Assert.Equal("Porta singola: 90 x 210", RRD_Revit.TrovaFamiglia("Porte", Porta));
            Assert.Equal(("Porta singola", "90 x 210"), (Dichiarazioni_Globali.Famiglia_Originale, Dichiarazioni_Globali.Tipo_Entita_Originale));
            Assert.Equal(cl.Str(546).ToLower() + ":", RRD_Revit.TrovaFamiglia("Locali", Locale).Trim().ToLower());
            Assert.Equal(cl.Str(546), RRD_Revit.TrovaFamiglia(RRD_Revit.CalcCat(Senza_Categoria), Senza_Categoria));
        }

        [Fact]
        public void Le_categorie_wbs_delle_regole_entrano_nel_file_cat_una_volta()
        {
            string File_Cat = Path.Combine(Cartella, "ElvoLor.cat");
            rrd.CaricaFormula(-1, 1, "Muratura", "", "", "", "", "", "", "", false, false, "Muri", "C$Opere edili$Murature$" + cl.Str(1155) + "$W1", "", false);
            rrd.CaricaFormula(-1, 1, "Intonaco", "", "", "", "", "", "", "", false, false, "Muri", "C$Opere edili$Finiture$Piano terra$W2", "", false);
            rrd.Integra_Wbs(File_Cat);
            rrd.Integra_Wbs(File_Cat);

            string[] Righe = File.ReadAllLines(File_Cat).Select(r => r.Trim()).ToArray();
            Assert.Equal(1, Righe.Count(r => r == "<DesSintetica>Opere edili</DesSintetica>"));
            Assert.Equal(new[] { "<PweDGCategorie>", "<DGCategorieItem ID=\"2\">", "<DesSintetica>Murature</DesSintetica>" }, Righe.SkipWhile(r => r != "<PweDGCategorie>").Take(3));
            Assert.Contains("<Codice>ZalviRa RP - 3</Codice>", Righe.SkipWhile(r => r != "<PweDGCategorie>").TakeWhile(r => r != "</PweDGCategorie>"));
            Assert.Equal(new[] { "<DesSintetica>Piano terra</DesSintetica>" }, Righe.SkipWhile(r => r != "<PweDGSubCategorie>").Where(r => r.StartsWith("<DesSintetica>")));
        }

        [Fact]
        public void I_parametri_della_voce_si_scrivono_alla_chiusura_e_si_tolgono_con_lo_strato()
        {
            Material Laterizio = Doc.Aggiungi(new Material { Name = "Laterizio" });
            foreach (string Nome in new[] { cl.Par_Tipo_A, cl.Par_Tipo_B, cl.Par_Tipo_C, cl.Par_Tipo_D, cl.Par_Tipo_E })
            {
                Laterizio.Parameters.Insert(new Parameter(Nome, StorageType.String, ""));
            }
            DataGridView Griglia = new DataGridView { ColumnCount = 7 };
            Griglia.Rows.Add();
            Griglia.CurrentCell = Griglia[0, 0];
            Griglia[KernelMisurazioni.Form_Misurazioni_Dcl.IDX_COL_IDFRM, 0].Style.BackColor = Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
            ComboBox Unita = new ComboBox { Text = "m²" }, Super = new ComboBox { Text = "Opere edili" };

            RRD_Revit.Archivia_Valori_Form_Misurazioni('M', Laterizio.Id.ToString(), Griglia, new TextBox { Text = "A.01" }, new TextBox { Text = "Muratura" }, new TextBox { Text = "45,50" }, Unita, Super);
            Assert.Equal(new[] { "A.01", "Muratura", "45,50", "m²", "Opere edili" }, Laterizio.Parameters.Select(p => p.AsString()));

            RRD_Revit.Rimuovi_Parametri("Laterizio", "B.02", "", "", "");
            Assert.Equal("A.01", Laterizio.LookupParameter(cl.Par_Tipo_A).AsString());
            RRD_Revit.Rimuovi_Parametri(Laterizio.Id.ToString(), "A.01", "", "", "");
            Assert.All(Laterizio.Parameters, p => Assert.Equal("", p.AsString()));
        }

        [Fact]
        public void Le_misure_mep_scelte_si_scrivono_come_le_legge_la_regola()
        {
            foreach (string Misura in new[] { "25 mm", "20 mm", "25 mm" })
            {
                Autodesk.Revit.DB.Plumbing.Pipe Tubo = Doc.Aggiungi(new Autodesk.Revit.DB.Plumbing.Pipe());
                Tubo.Parameters.Insert(new Parameter("Dimensione", StorageType.String, Misura));
                RRD.Revit.UIDoc.Selection.SetElementIds(new[] { Tubo.Id });
            }
            KernelMisurazioni.Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate = "";
            System.Collections.Generic.List<string> Elencate = new System.Collections.Generic.List<string>();
            System.Windows.Forms.Timer Scelta = new System.Windows.Forms.Timer { Interval = 200 };
            int Giri = 0;
            Scelta.Tick += (o, e) =>
            {
                foreach (Form Aperta in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    CheckedListBox Lista = Aperta.Controls.OfType<CheckedListBox>().FirstOrDefault();
                    if (Lista != null && ++Giri < 25)
                    {
                        Elencate.AddRange(Lista.Items.Cast<string>());
                        Lista.SetItemChecked(0, true);
                        Lista.SetItemChecked(1, true);
                        Aperta.DialogResult = DialogResult.OK;
                    }
                    Aperta.Close();
                }
            };
            Scelta.Start();
            try
            {
                Assert.True(RRD_Revit.Seleziona_Parametri_MEP());
            }
            finally
            {
                Scelta.Dispose();
            }
            Assert.Equal(new[] { "20", "25" }, Elencate);
            Assert.Equal("$$I_MEP$|20|25|$$F_MEP$", KernelMisurazioni.Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate);
        }

        private static object Valore_Semplice(Type Tipo)
        {
            if (Tipo == typeof(string)) return "";
            if (Tipo == typeof(char)) return 'A';
            if (Tipo == typeof(Autodesk.Revit.DB.Document)) return RRD.Revit.Doc;
            if (Tipo == typeof(Element)) return RRD.Revit.Doc.Aggiungi(new Element { Name = "Muro", Category = new Category(BuiltInCategory.INVALID, "Muri") });
            return Tipo.IsValueType ? Activator.CreateInstance(Tipo) : null;
        }
    }
}
