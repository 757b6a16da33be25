/*
 * Tests the Kernel's shared services against a Revit model built in a fresh temp folder for each
 * test. The constructor builds the model, binds an RRD instance to it through AggiornaContesto and
 * empties the static rule tables, and Dispose deletes the folder. The tables, counters and
 * preference flags in Dichiarazioni_Globali are static and shared by every test in the process.
 * Any test that changes one resets it, either by clearing the tables or in a finally block, so
 * later tests start from the same state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;

namespace ElvoLor.Tests
{
    // The Kernel's shared services: the .dei file, the rule tables, the language table, the category file and the
    // element helpers. Each test starts from the example's model in a temp folder, with empty rule tables.
    public class Core_Tests : IDisposable
    {
        /// <summary>
        /// A new Guid for each test instance keeps the tests from sharing or overwriting each
        /// other's files; Dispose removes the folder with all it holds.
        /// </summary>
        private readonly string Cartella = Path.Combine(Path.GetTempPath(), "ElvoLor_Core_" + Guid.NewGuid().ToString("N"));
        private readonly Document Doc;
        /// <summary>
        /// Every test calls its methods after the constructor has bound it to the model with
        /// AggiornaContesto.
        /// </summary>
        private readonly RRD rrd = new RRD();

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Clearing the
        /// tables comes last, so each test begins empty whatever the earlier steps or the previous
        /// test left there.
        /// </summary>
        public Core_Tests()
        {
            UIApplication App = RevitHost.Modello.Crea(Cartella);
            Doc = App.ActiveUIDocument.Document;
            Dichiarazioni_Globali.Codice_Lingua = "";
            Assert.True(rrd.AggiornaContesto(new ExternalCommandData(App), null, false));
            Svuota_Tabelle();
        }

        /// <summary>
        /// xUnit calls this after each test; the recursive delete also removes the .dei and
        /// category files the tests write.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(Cartella, true);
        }

        /// <summary>
        /// Array.Clear sets every slot back to its default and the three counters go back to 0.
        /// Without this, a test would see the rules a previous test loaded into the static tables.
        /// </summary>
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
            // Entries start at index 1, and each Max counter holds the highest filled index. The
            // multi-line DesEstesa checks that line breaks survive the write and the read.
            Dichiarazioni_Globali.TblEP[1] = new RecEP { IdEP = 1, Tariffa = "A.01", DesSintetica = "Muratura", DesBreve = "Muratura in laterizio", DesEstesa = "Muratura in laterizio" + Environment.NewLine + "a due teste", UnMisura = "m²", Prezzo1 = "45,50", TipoFormato = "", Versione = "1", FileNameDocumento = "" };
            Dichiarazioni_Globali.MaxEP = 1;
            // The returned id is the rule's index in TblFrm, which AssociaEntFrm then links to the
            // family key.
            long IdFrm = rrd.CaricaFormula(-1, 1, "Muro esterno", "nota", "Riga 1" + Environment.NewLine + "Riga 2", "2", "$$p$Lunghezza$$", "", "", "3,20", true, false, "Muri", "C$Opere$Murature$$", "Intestazione", true);
            Assert.True(rrd.AssociaEntFrm("F", "Muri: Muro base 30", IdFrm, "Muri", 3));
            Dichiarazioni_Globali.FileRec[2] = "C:\\Listini\\Regione.dcf";
            Dichiarazioni_Globali.Sincronizza_Capitoli = true;
            Dichiarazioni_Globali.Comune = "Roma";
            RecEP Voce = Dichiarazioni_Globali.TblEP[1];
            RecFormula Regola = Dichiarazioni_Globali.TblFrm[1];
            // Captured before the tables are cleared, then compared field for field with what the
            // reader rebuilds.
            RecCmpt Legame = Dichiarazioni_Globali.TblCmpt[1];

            Assert.True(Dichiarazioni_Globali.ScriviDatabase("Test"));
            Assert.True(File.Exists(Path.Combine(Cartella, "progetto.dei")));
            Svuota_Tabelle();
            // These settings are set to other values so that only the read from progetto.dei can
            // restore the saved ones.
            Dichiarazioni_Globali.FileRec[2] = "";
            Dichiarazioni_Globali.Sincronizza_Capitoli = false;
            Dichiarazioni_Globali.Comune = "";
            Assert.True(RRD_Revit.LeggiDatabase_Revit("I"));

            // One entry in each table: the read must neither drop nor duplicate records.
            Assert.Equal((1L, 1L, 1L), (Dichiarazioni_Globali.MaxEP, Dichiarazioni_Globali.MaxFrm, Dichiarazioni_Globali.MaxCmpt));
            Assert.Equal(Voce, Dichiarazioni_Globali.TblEP[1]);
            Assert.Equal(Regola, Dichiarazioni_Globali.TblFrm[1]);
            Assert.Equal(Legame, Dichiarazioni_Globali.TblCmpt[1]);
            Assert.Equal(("C:\\Listini\\Regione.dcf", true, "Roma"), (Dichiarazioni_Globali.FileRec[2], Dichiarazioni_Globali.Sincronizza_Capitoli, Dichiarazioni_Globali.Comune));
        }

        [Fact]
        public void La_regola_associata_si_ritrova()
        {
            long Prima = rrd.CaricaFormula(-1, 1, "Intonaco", "", "", "", "", "", "", "", false, false, "Muri", "", "", false);
            long Seconda = rrd.CaricaFormula(-1, 1, "Muratura", "", "", "", "", "", "", "", false, false, "Muri", "", "", false);
            Assert.True(rrd.AssociaEntFrm("F", "Muri: Muro base 30", Seconda, "Muri", 0));
            Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple = new[] { "41", "42" };
            Assert.True(rrd.AssociaEntFrm("E", "", Prima, "Muri", 0));

            // The family key finds its link at index 1 only for the rule it was associated with,
            // and gives -1 for another rule. The "E" association is stored per id from
            // Elenco_Id_Istanze_Multiple, so "42" finds Prima. TrovaFrmNome matches " muratura "
            // to "Muratura" at index 2, so it ignores surrounding spaces and case.
            Assert.Equal(1, rrd.TrovaAssociazione("Muri: Muro base 30", Seconda));
            Assert.Equal(-1, rrd.TrovaAssociazione("Muri: Muro base 30", Prima));
            Assert.NotEqual(-1, rrd.TrovaAssociazione("42", Prima));
            Assert.Equal(2, rrd.TrovaFrmNome(" muratura "));
        }

        [Fact]
        public void Str_da_il_testo_della_tabella()
        {
            // Each line of the text file is "id<tab>text". Substring(5) skips the four digits of
            // 1211 and the tab.
            string Riga = File.ReadLines(Dichiarazioni_Globali.Prg_Path + cl.File_Testi).First(r => r.StartsWith("1211\t"));
            Assert.Equal(Riga.Substring(5), cl.Str(1211));
            Assert.Equal("Nessun criterio predefinito", cl.Str(546));
            Assert.Equal(cl.Str(1213), cl.TestoCategoria);
        }

        [Fact]
        public void Categorie_tradotte_e_famiglie_come_le_confrontano_i_chiamanti()
        {
            // With true, names are turned into the Italian category: "Walls" and "Techos" both
            // give their Italian name, and an Italian name comes back unchanged.
            Assert.Equal(("Muri", "Controsoffitti", "Controsoffitti", "Porte"), (RRD_Revit.Traduci("Walls", true), RRD_Revit.Traduci("Ceilings", true), RRD_Revit.Traduci("Techos", true), RRD_Revit.Traduci("Porte", true)));
            Assert.Equal("Muri", RRD_Revit.Traduci("Muri", false));
            // With Revit in English, both Italian and English names give the English one. The
            // finally block restores the Italian flags so later tests see the default.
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

            Wall Muro = new FilteredElementCollector(Doc).OfClass(typeof(Wall)).Cast<Wall>().First(w => w.Name == "Muro esterno 30");
            FamilyInstance Porta = new FilteredElementCollector(Doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Single(f => f.Category.Name == "Porte");
            Element Locale = new FilteredElementCollector(Doc).OfCategory(BuiltInCategory.OST_Rooms).First();
            // An element with no category, to check how CalcCat and TrovaFamiglia handle that
            // case.
            Element Senza_Categoria = Doc.Aggiungi(new Element());

            Assert.Equal("Muri", RRD_Revit.CalcCat(Muro));
            Assert.Equal("Muri: Muro esterno 30", RRD_Revit.TrovaFamiglia("Muri", Muro));
            Assert.Equal("Porta singola: 80 x 210", RRD_Revit.TrovaFamiglia("Porte", Porta));
            // TrovaFamiglia also leaves the family and type it found in these two globals.
            Assert.Equal(("Porta singola", "80 x 210"), (Dichiarazioni_Globali.Famiglia_Originale, Dichiarazioni_Globali.Tipo_Entita_Originale));
            // Rooms have no family, so the key is the placeholder text followed by a colon; Trim
            // and ToLower make the comparison ignore spacing and case.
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
            // The second call must add nothing: each name below appears once.
            rrd.Integra_Wbs(File_Cat);

            string[] Righe = File.ReadAllLines(File_Cat).Select(r => r.Trim()).ToArray();
            // Takes the lines from the section's opening tag up to, but not including, its closing
            // tag.
            string[] Sezione(string Nome) => Righe.SkipWhile(r => r != "<PweDG" + Nome + ">").TakeWhile(r => r != "</PweDG" + Nome + ">").ToArray();
            // "<DesSintetica>" has 14 characters and "</DesSintetica>" has 15, so Substring(14,
            // Length - 29) leaves only the name.
            string[] Nomi(string Nome) => Sezione(Nome).Where(r => r.StartsWith("<DesSintetica>")).Select(r => r.Substring(14, r.Length - 29)).ToArray();
            // After the placeholder entry ID 1 the file starts with, each new name once, numbered on.
            Assert.Equal(new[] { cl.Str(1155), "Opere edili" }, Nomi("SuperCategorie"));
            Assert.Equal(new[] { cl.Str(1155), "Murature", "Finiture" }, Nomi("Categorie"));
            Assert.Contains("<Codice>ZalviRa RP - 3</Codice>", Sezione("Categorie"));
            Assert.Equal(new[] { cl.Str(1155), "Piano terra" }, Nomi("SubCategorie"));
        }

        [Fact]
        public void I_parametri_della_voce_si_scrivono_alla_chiusura_e_si_tolgono_con_lo_strato()
        {
            Material Laterizio = new FilteredElementCollector(Doc).OfClass(typeof(Material)).Cast<Material>().Single(m => m.Name == "Laterizio");
            // A grid with one row, its current cell set, and the rule column coloured with
            // AssegnaColore's colour for "Stratificazioni", as the grid given to
            // Archivia_Valori_Form_Misurazioni.
            DataGridView Griglia = new DataGridView { ColumnCount = 7 };
            Griglia.Rows.Add();
            Griglia.CurrentCell = Griglia[0, 0];
            Griglia[KernelMisurazioni.Form_Misurazioni_Dcl.IDX_COL_IDFRM, 0].Style.BackColor = Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");
            ComboBox Unita = new ComboBox { Text = "m²" }, Super = new ComboBox { Text = "Opere edili" };

            RRD_Revit.Archivia_Valori_Form_Misurazioni('M', Laterizio.Id.ToString(), Griglia, new TextBox { Text = "A.01" }, new TextBox { Text = "Muratura" }, new TextBox { Text = "45,50" }, Unita, Super);
            // The material's parameters come out in this order: tariff, description, price, unit
            // and super-category.
            Assert.Equal(new[] { "A.01", "Muratura", "45,50", "m²", "Opere edili" }, Laterizio.Parameters.Select(p => p.AsString()));

            // A call with the material's name and another tariff leaves the values in place; the
            // call with its id and its own tariff empties every parameter.
            RRD_Revit.Rimuovi_Parametri("Laterizio", "B.02", "", "", "");
            Assert.Equal("A.01", Laterizio.LookupParameter(cl.Par_Tipo_A).AsString());
            RRD_Revit.Rimuovi_Parametri(Laterizio.Id.ToString(), "A.01", "", "", "");
            Assert.All(Laterizio.Parameters, p => Assert.Equal("", p.AsString()));
        }

        [Fact]
        public void Le_misure_mep_scelte_si_scrivono_come_le_legge_la_regola()
        {
            // Three pipes whose sizes repeat one value, so the dialog's list shows whether
            // duplicates are merged.
            foreach (string Misura in new[] { "25 mm", "20 mm", "25 mm" })
            {
                Autodesk.Revit.DB.Plumbing.Pipe Tubo = Doc.Aggiungi(new Autodesk.Revit.DB.Plumbing.Pipe());
                Tubo.Parameters.Insert(new Parameter("Dimensione", StorageType.String, Misura));
                RRD.Revit.UIDoc.Selection.SetElementIds(new[] { Tubo.Id });
            }
            // Reset first, so the assert sees only what this selection writes.
            KernelMisurazioni.Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate = "";
            System.Collections.Generic.List<string> Elencate = new System.Collections.Generic.List<string>();
            bool Esito = false;
            Dialoghi.Esegui(() => Esito = RRD_Revit.Seleziona_Parametri_MEP(), Aperta =>
            {
                CheckedListBox Lista = Aperta.Controls.OfType<CheckedListBox>().First();
                Elencate.AddRange(Lista.Items.Cast<string>());
                Lista.SetItemChecked(0, true);
                Lista.SetItemChecked(1, true);
                // Checking both items and answering OK should write the sizes between the $$I_MEP$
                // and $$F_MEP$ markers, each followed by "|".
                Aperta.DialogResult = DialogResult.OK;
            });
            Assert.True(Esito);
            // The sizes are listed once each, in ascending order and without the unit: "25 mm",
            // "20 mm", "25 mm" become "20", "25".
            Assert.Equal(new[] { "20", "25" }, Elencate);
            Assert.Equal("$$I_MEP$|20|25|$$F_MEP$", KernelMisurazioni.Form_Misurazioni_Dcl.Elenco_Misure_Mep_Selezionate);
        }

        [Fact]
        public void Le_espressioni_delle_misure_si_risolvono()
        {
            string[] Risultati = null;
            using (var F = new KernelElEntExp.Form_ElEntExp())
            {
                // Run inside Dialoghi.Esegui so that any message box the solver opens is answered
                // rather than blocking. The results show "^" is a power (5-2^3 = -3), division
                // goes left to right (8/2/2 = 2), a unary minus applies to a bracket (6/-(1+2) =
                // -2), and square brackets nest ([3+[1+1]] = 5).
                Dialoghi.Esegui(() => Risultati = new[] { "2*3*4", "5-2^3", "8/2/2", "6/-(1+2)", "[3+[1+1]]" }.Select(F.RisolviQuadre).ToArray());
            }
            Assert.Equal(new[] { "24", "-3", "2", "-2", "5" }, Risultati);
        }

        [Fact]
        public void Ogni_form_si_costruisce_senza_risorse_mancanti()
        {
            var Errori = new System.Collections.Generic.List<string>();
            // Every non-abstract Form in the Kernel assembly is built with its public constructor
            // that takes the fewest parameters.
            foreach (Type Tipo in typeof(RRD).Assembly.GetTypes().Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ConstructorInfo Costruttore = Tipo.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault();
                if (Costruttore == null)
                {
                    Errori.Add(Tipo.FullName + ": nessun costruttore pubblico");
                    continue;
                }
                object[] Argomenti = Costruttore.GetParameters().Select(p => Valore_Semplice(p.ParameterType)).ToArray();
                // Reflection wraps an exception from a constructor in TargetInvocationException,
                // so the inner exception is what gets reported. Each form is disposed at once.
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

        /// <summary>
        /// Strings get "" and char gets 'A'. A Document gets the bound model, and an Element gets a
        /// new one named "Muro" in the category "Muri", added to that model. Other value types get
        /// their default and other reference types get null.
        /// </summary>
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
