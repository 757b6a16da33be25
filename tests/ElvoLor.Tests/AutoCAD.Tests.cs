using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using KernelDichiarazioni;
using Xunit;
using static ElvoLor.Tests.Dialoghi;

namespace ElvoLor.Tests
{
    public class AutoCAD_Tests
    {
        // ELVOLOR_MISURA_ENTITA on the circle and ELVOLOR_MISURA_LAYER on a line of MURI store a rule for the handle
        // and one for "Linea:MURI" in the drawing's .dei, which LeggiDatabase_Civil reads back.
        [Fact]
        public void Misurazioni_Per_Entita_E_Per_Layer()
        {
            AutoCAD_Host.Crea();
            Circle Cerchio = AutoCAD_Host.Entita<Circle>()[0];
            Line Linea = AutoCAD_Host.Entita<Line>()[0];

            AutoCAD_Host.Esegui("ELVOLOR_MISURA_ENTITA", new[] { Cerchio }, F => AutoCAD_Host.Nuova_Regola(F, "C.01", "$Area$"));
            AutoCAD_Host.Esegui("ELVOLOR_MISURA_LAYER", new[] { Linea }, F => AutoCAD_Host.Nuova_Regola(F, "M.01", "$Lung$"));
            Assert.True(File.Exists(AutoCAD_Host.File_Dei), string.Join(" | ", Dialoghi.Visti));

            Dichiarazioni_Globali.FCarDb = false;
            Assert.True(RRD_Civil.LeggiDatabase_Civil());
            var Righe = Dichiarazioni_Globali.TblCmpt.Take((int)Dichiarazioni_Globali.MaxCmpt + 1).Where(R => R.IdEnt != null && R.IdEnt != "").ToList();
            var Per_Entita = Righe.Single(R => R.IdEnt == Cerchio.Handle.ToString());
            var Per_Layer = Righe.Single(R => R.IdEnt == "Linea:MURI");
            Assert.Equal("C.01", Dichiarazioni_Globali.TblEP[Dichiarazioni_Globali.TblFrm[Per_Entita.IdFrm].IdEP].Tariffa);
            Assert.Equal("$Lung$", Dichiarazioni_Globali.TblFrm[Per_Layer.IdFrm].Lunghezza);
        }

        // ELVOLOR_ESPORTA on the whole drawing: in the options dialog the Excel file, then the review grid holds a row
        // for each line of MURI and one for the circle, and "Genera computo" has "ElvoLor - Office.exe" write them.
        [Fact]
        public void Esportazione_Del_Computo()
        {
            AutoCAD_Host.Crea();
            AutoCAD_Host.Salva_Regole();
            // The circle's rule as an older .dei may hold it: id 7 in the table's second place, with no phase.
            File.WriteAllLines(AutoCAD_Host.File_Dei, File.ReadAllLines(AutoCAD_Host.File_Dei).Select(R => R.StartsWith("<i>2</i><IdFrm>2</IdFrm>")
                ? System.Text.RegularExpressions.Regex.Replace(R.Replace("<IdFrm>2</IdFrm>", "<IdFrm>7</IdFrm>"), "<Fase>[^<]*</Fase>", "<Fase></Fase>") : R));
            Dichiarazioni_Globali.CaricaPreferenze(false);
            new RRD().SetPref("ER", true);
            RRD.SalvaPreferenze();
            string Computo = Path.Combine(AutoCAD_Host.Cartella, "Computo.xlsx");
            List<string> Griglia = null;

            AutoCAD_Host.Esegui("ELVOLOR_ESPORTA", AutoCAD_Host.Entita<Entity>(), F =>
            {
                if (F is KernelSelezione.Form_Sel_Cmpt)
                {
                    Controllo<TextBox>(F, "Txt_File_Generato_Office").Text = Computo;
                    Controllo<Button>(F, "Btn_Prosegui").PerformClick();
                }
                else if (F is KernelElEntExp.Form_ElEntExp)
                {
                    Griglia = Controllo<DataGridView>(F, "GridElenco").Rows.Cast<DataGridViewRow>()
                        .Select(R => string.Join(" | ", new[] { 3, 8, 12 }.Select(c => Convert.ToString(R.Cells[c].Value)))).ToList();
                    Controllo<Button>(F, "Btn_Genera_Computo").PerformClick();
                }
                else
                {
                    F.Close();
                }
            }, 120);

            Func<Entity, string> Id = E => E.Handle.ToString().ToLower();
            List<Line> Linee = AutoCAD_Host.Entita<Line>();
            Assert.Equal(new[] { "C.01 | Pozzetto - (IdEnt: " + Id(AutoCAD_Host.Entita<Circle>()[0]) + ") | 3,142",
                                 "M.01 | Muro - (IdEnt: " + Id(Linee[1]) + ") | 4", "M.01 | Muro - (IdEnt: " + Id(Linee[0]) + ") | 5" }, Griglia);
            var Celle = GalraRo_Avvio.Celle(Computo, "Computo");
            Assert.Contains(Celle.Values, C => C.Valore == "M.01");
            Assert.Contains(Celle.Values, C => C.Valore == "3,142");
        }

        // ELVOLOR_NASCONDI on the whole drawing hides the entities with rules (the lines of MURI by their layer, the
        // circle by its handle) and no other; ELVOLOR_MOSTRA shows them again.
        [Fact]
        public void Nascondi_E_Mostra_Per_Regola()
        {
            AutoCAD_Host.Crea();
            AutoCAD_Host.Salva_Regole();
            List<Entity> Tutte = AutoCAD_Host.Entita<Entity>();
            Func<string> Nascoste = () => string.Join(" ", Tutte.Where(E => !E.Visible).Select(E => E.GetType().Name));

            AutoCAD_Host.Esegui("ELVOLOR_NASCONDI", Tutte);
            Assert.Equal("Line Line Circle", Nascoste());

            AutoCAD_Host.Esegui("ELVOLOR_MOSTRA", Tutte);
            Assert.Equal("", Nascoste());
        }

        // ELVOLOR_ID: "Genera" writes the handle of each entity with rules as an MText at the middle of its extents,
        // "Cerca" finds the circle by its handle typed in lower case and zooms to it, "Cancella" erases the labels.
        [Fact]
        public void Etichette_Id_Generate_Cercate_E_Cancellate()
        {
            AutoCAD_Host.Crea();
            AutoCAD_Host.Salva_Regole();
            Circle Cerchio = AutoCAD_Host.Entita<Circle>()[0];

            List<string> Visti = AutoCAD_Host.Esegui("ELVOLOR_ID", new Entity[0], F => Controllo<Button>(F, "Btn_Genera").PerformClick());
            List<MText> Etichette = AutoCAD_Host.Entita<MText>();
            Assert.Equal(AutoCAD_Host.Entita<Line>().Select(E => E.Handle.ToString()).Concat(new[] { Cerchio.Handle.ToString() }), Etichette.Select(E => E.Contents));
            Assert.Equal("10 2", Etichette[2].Location.X + " " + Etichette[2].Location.Y);
            // The form's title, then the one message.
            Assert.StartsWith(Kernel_Lingua.cl.Str(190) + " 3 ", Visti.Skip(1).Single());

            AutoCAD_Host.Esegui("ELVOLOR_ID", new Entity[0], F =>
            {
                Controllo<TextBox>(F, "Txt_Handle").Text = Cerchio.Handle.ToString().ToLower();
                Controllo<Button>(F, "Btn_Cerca").PerformClick();
            });
            Assert.True(Cerchio.Evidenziata);
            Assert.Equal(new[] { "_Zoom _w 9,1 11,3 ", "_Zoom 0.5xp " }, AutoCAD_Host.Documento.Comandi_Inviati);

            Visti = AutoCAD_Host.Esegui("ELVOLOR_ID", new Entity[0], F => Controllo<Button>(F, "Btn_Cancella").PerformClick());
            Assert.Empty(AutoCAD_Host.Entita<MText>());
            Assert.Equal(Kernel_Lingua.cl.Str(197) + " 3 " + Kernel_Lingua.cl.Str(198), Visti.Skip(1).Single());
        }

        // ELVOLOR_PREFERENZE opens the preferences; the review before the export ("ER"), changed and saved, is read
        // back from ElvoLor.ini.
        [Fact]
        public void Preferenze_CAD()
        {
            string Ini = Path.Combine(KernelDichiarazioni.RRD.SetPrgPath(), "ElvoLor.ini");
            byte[] Originale = File.Exists(Ini) ? File.ReadAllBytes(Ini) : null;
            try
            {
                AutoCAD_Host.Crea();
                Dichiarazioni_Globali.CaricaPreferenze(false);
                bool Prima = RRD.GetPref("ER");

                AutoCAD_Host.Esegui("ELVOLOR_PREFERENZE", new Entity[0], F =>
                {
                    Controllo<CheckBox>(F, "Chk_Riepilogo").Checked = !Prima;
                    Evento(F, "BtnApplica_Click");
                });

                new RRD().SetPref("ER", Prima);
                Dichiarazioni_Globali.CaricaPreferenze(false);
                Assert.Equal(!Prima, RRD.GetPref("ER"));
            }
            finally
            {
                if (Originale == null) File.Delete(Ini); else File.WriteAllBytes(Ini, Originale);
            }
        }

        // The commands' refusals: a drawing never saved (nowhere for its .dei), a pick cancelled at the prompt, an
        // entity type that takes no rules (a text).
        [Fact]
        public void Comandi_Rifiutati()
        {
            Autodesk.AutoCAD.ApplicationServices.Document Disegno = AutoCAD_Host.Crea();
            string Percorso = Disegno.Database.Filename;
            Disegno.Database.Filename = "";
            Assert.Equal(new[] { Kernel_Lingua.cl.Str(178) }, AutoCAD_Host.Esegui("ELVOLOR_MISURA_ENTITA", AutoCAD_Host.Entita<Circle>()));
            Disegno.Database.Filename = Percorso;

            Assert.Equal(new[] { Kernel_Lingua.cl.Str(186) }, AutoCAD_Host.Esegui("ELVOLOR_ESPORTA", new Entity[0]));

            MText Testo = new MText { Contents = "Nota" };
            using (Transaction Tr = Disegno.TransactionManager.StartTransaction())
            {
                BlockTable Blocchi = (BlockTable)Tr.GetObject(Disegno.Database.BlockTableId, OpenMode.ForRead);
                ((BlockTableRecord)Tr.GetObject(Blocchi[BlockTableRecord.ModelSpace], OpenMode.ForWrite)).AppendEntity(Testo);
                Tr.Commit();
            }
            Assert.Equal(new[] { Kernel_Lingua.cl.Str(182) + "MTEXT" + Kernel_Lingua.cl.Str(183) }, AutoCAD_Host.Esegui("ELVOLOR_MISURA_LAYER", new[] { Testo }));
        }
    }
}
