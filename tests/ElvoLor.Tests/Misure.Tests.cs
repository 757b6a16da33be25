/*
 * Drives the measurement-rule commands through Misure_Host.Esegui, each on a new model from
 * Crea_Modello: per family, per instance, per material and the archive. Rules are typed into the
 * grid form, and the tests then check progetto.dei, the rows Righe reads from the grid, the
 * message-box texts in Messaggi and the form types in Finestre. Crea_Modello empties the global
 * tables, so each test starts with no rules. Clearing FCarDb within a test makes the next command
 * reload the rules from the file. Every form a command opens goes to the same callback, so a
 * callback tells dialogs apart by their type or title before acting on the rule form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Xunit;
using static ElvoLor.Tests.Misure_Host;

namespace ElvoLor.Tests
{
    // The measurement-rule jobs, each from its command, the dialogs driven as a user would.
    public class Misure_Tests
    {
        [Fact]
        public void Per_Famiglia_La_Regola_Va_Nel_Dei_E_Si_Rivede()
        {
            Crea_Modello();
            // The rule is typed field by field instead of through Nuova_Regola, so that
            // ChkDetrazione_Strato can be ticked.
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F =>
            {
                Voce_Menu(F, "Aggiungi");
                Dialoghi.Controllo<TextBox>(F, "TxNomeFrm").Text = "Muratura esterna";
                Dialoghi.Controllo<TextBox>(F, "TxTariffa").Text = "A.01";
                Dialoghi.Controllo<TextBox>(F, "TxDescSintetica").Text = "Muratura in laterizio";
                Dialoghi.Controllo<ComboBox>(F, "TxUnMis").Text = "m2";
                Dialoghi.Controllo<TextBox>(F, "TxPrezzo").Text = "45,50";
                Dialoghi.Controllo<TextBox>(F, "TxLunghezza").Text = "$$p$Lunghezza$$";
                Dialoghi.Controllo<TextBox>(F, "TxHPeso").Text = "$$p$Altezza non collegata$$";
                Dialoghi.Controllo<CheckBox>(F, "ChkDetrazione_Strato").Checked = true;
                Dialoghi.Evento(F, "BtnSalva_Click", Dialoghi.Controllo<Control>(F, "BtnSalva"));
                F.Close();
            });
            string Dei = File.ReadAllText(File_Dei);
            // TxDescSintetica is saved as DesRidotta, next to the tariff.
            Assert.Contains("<Tariffa>A.01</Tariffa><DesRidotta>Muratura in laterizio</DesRidotta>", Dei);
            Assert.Contains("<Prezzo1>45,50</Prezzo1>", Dei);
            Assert.Contains("<NomeFrm>Muratura esterna</NomeFrm>", Dei);
            // TxLunghezza and TxHPeso are stored as typed, and Larghezza stays empty.
            Assert.Contains("<Lunghezza>$$p$Lunghezza$$</Lunghezza><Larghezza></Larghezza><HPeso>$$p$Altezza non collegata$$</HPeso>", Dei);
            Assert.Contains("<Detrazione_Strato>True</Detrazione_Strato>", Dei);
            // A per-family rule stores IdEnt as "category: type name" and TipoEnt as the category,
            // not the element id.
            Assert.Contains("<IdFrm>1</IdFrm><IdEnt>Muri: Muro esterno 30</IdEnt><TipoEnt>Muri</TipoEnt>", Dei);

            // A new session reads the rules back from the file. Esci cancels the pick of another element and the next
            // pass, finding the selection empty, says so and ends the command.
            KernelDichiarazioni.Dichiarazioni_Globali.FCarDb = false;
            string[] Viste = null;
            // The callback reads the grid first, then presses Salva.
            var Esito = Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F => { Viste = Righe(F); Dialoghi.Evento(F, "BtnSalva_Click", Dialoghi.Controllo<Control>(F, "BtnSalva")); });
            Assert.Equal(new[] { "A.01|Muratura in laterizio|Muratura esterna" }, Viste);
            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, Esito);
            // Messaggi holds only message-box texts, because Esegui removes the forms' titles from
            // it.
            Assert.Equal(new[] { "Selezionare almeno un elemento del progetto." }, Messaggi);
        }

        [Fact]
        public void Fattore_Non_Numerico_Rifiutato()
        {
            Crea_Modello();
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F =>
            {
                // "2x" in Parti uguali is refused on save, after which Annulla and Close leave the
                // project without a .dei.
                Nuova_Regola(F, "Muratura", "A.01", "2x");
                Dialoghi.Evento(F, "BtnAnnulla_Click", Dialoghi.Controllo<Control>(F, "BtnAnnulla"));
                F.Close();
            });
            Assert.Contains(Messaggi, m => m.StartsWith("Il campo 'Parti uguali' contiene un valore non valido"));
            Assert.False(File.Exists(File_Dei));
        }

        [Fact]
        public void Per_Istanza()
        {
            Crea_Modello();
            // A per-instance rule on the door measures width and height.
            Esegui("Kernel.BIM_Misurazione_Per_Istanza", new[] { Porta.Id }, F =>
            {
                Nuova_Regola(F, "Porta interna", "C.03", "", "$$p$Larghezza$$", "$$p$Altezza$$");
                F.Close();
            });
            string Dei = File.ReadAllText(File_Dei);
            Assert.Contains("<NomeFrm>Porta interna</NomeFrm>", Dei);
            // Per instance, IdEnt is the element id and TipoEnt the door's category.
            Assert.Contains("<IdFrm>1</IdFrm><IdEnt>" + Porta.Id + "</IdEnt><TipoEnt>Porte</TipoEnt>", Dei);
            Assert.Contains("<Lunghezza>$$p$Larghezza$$</Lunghezza><Larghezza></Larghezza><HPeso>$$p$Altezza$$</HPeso>", Dei);
            // Saving a valid rule shows no message box.
            Assert.Empty(Messaggi);
        }

        [Fact]
        public void Archivio_Elenca_Tutte_Le_Regole()
        {
            Crea_Modello();
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F => { Nuova_Regola(F, "Muratura", "A.01"); F.Close(); });
            Esegui("Kernel.BIM_Misurazione_Per_Istanza", new[] { Porta.Id }, F => { Nuova_Regola(F, "Porta interna", "C.03", "", "$$p$Larghezza$$", "$$p$Altezza$$"); F.Close(); });
            string[] Viste = null;
            // The archive runs with no selection and lists the rules of both commands, A.01 before
            // C.03, each with the "Voce " description that Nuova_Regola types.
            Esegui("Kernel.BIM_Archivio_Misure", new ElementId[0], F => { Viste = Righe(F); F.Close(); });
            Assert.Equal(new[] { "A.01|Voce A.01|Muratura", "C.03|Voce C.03|Porta interna" }, Viste);
        }

        [Fact]
        public void Condividi_Duplica_Elimina()
        {
            Crea_Modello();
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F => { Nuova_Regola(F, "Muratura", "A.01"); F.Close(); });
            string[] Viste = null;
            // The second run works on the inner wall. Form_Condividi_Misurazioni is answered with
            // BtnOk when its title contains "Duplica", otherwise with BtnCorrente.
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro_Sottile.Id }, F =>
            {
                if (F is Kernel.Form_Condividi_Misurazioni)
                {
                    Dialoghi.Controllo<Button>(F, F.Text.Contains("Duplica") ? "BtnOk" : "BtnCorrente").PerformClick();
                    return;
                }
                // The Muratura row is selected before each of the two menu items.
                Seleziona_Riga(F, "Muratura");
                Voce_Menu(F, "Condividi");
                Seleziona_Riga(F, "Muratura");
                Voce_Menu(F, "Duplica");
                Viste = Righe(F);
                F.Close();
            });
            string Dei = File.ReadAllText(File_Dei);
            // Both steps report in this order: the share first, then the duplicate.
            Assert.Equal(new[] { "Misurazione condivisa.", "Misurazione per famiglia duplicata." }, Messaggi);
            // After the share, rule 1 is also tied to the inner wall.
            Assert.Contains("<IdFrm>1</IdFrm><IdEnt>Muri: Muro interno 12</IdEnt>", Dei);
            Assert.Contains("<NomeFrm>Muratura (DUPLICATO1)</NomeFrm>", Dei);
            // The duplicate is saved as rule 3 under the name "Muratura (DUPLICATO1)", tied to the
            // inner wall.
            Assert.Contains("<IdFrm>3</IdFrm><IdEnt>Muri: Muro interno 12</IdEnt>", Dei);

            // Rules are deleted from the archive, after the question.
            Esegui("Kernel.BIM_Archivio_Misure", new ElementId[0], F =>
            {
                // Deleting from the archive removes both the rule and its IdFrm 3 link; Esegui
                // confirms the question.
                Seleziona_Riga(F, "Muratura (DUPLICATO1)");
                Voce_Menu(F, "Elimina");
                Viste = Righe(F);
                F.Close();
            });
            Dei = File.ReadAllText(File_Dei);
            Assert.DoesNotContain("DUPLICATO1", Dei);
            Assert.DoesNotContain("<IdFrm>3</IdFrm>", Dei);
            Assert.Equal(new[] { "A.01|Voce A.01|Muratura" }, Viste);
        }

        [Fact]
        public void Importa_Da_Altro_Dei()
        {
            Crea_Modello();
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F => { Nuova_Regola(F, "Muratura", "A.01"); F.Close(); });
            // The .dei is copied out first, because the next Crea_Modello moves to a new folder.
            string Origine = Path.Combine(Path.GetTempPath(), "ElvoLor_Origine_" + Guid.NewGuid().ToString("N") + ".dei");
            File.Copy(File_Dei, Origine);

            // The second model starts with empty tables and no .dei of its own.
            Crea_Modello();
            string[] Viste = null;
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F =>
            {
                // Any form other than the rule form is the file picker, which is answered with
                // Origine.
                if (!(F is KernelMisurazioni.Form_Misurazioni_Dcl))
                {
                    Dialoghi.Scegli_File(F, Origine);
                    return;
                }
                // A click on the grid first: Mono selects no row by itself where .NET selects the first.
                Dialoghi.Controllo<DataGridView>(F, "GridFormule").Rows[0].Selected = true;
                Voce_Menu(F, "Importa misurazioni della famiglia da altro progetto...");
                Viste = Righe(F);
                F.Close();
            });
            string Dei = File.ReadAllText(File_Dei);
            // Finestre records the rule form, then the picker.
            Assert.Equal(new[] { "Form_Misurazioni_Dcl", "DialogForm" }, Finestre);
            Assert.Equal(new[] { "A.01|Voce A.01|Muratura" }, Viste);
            Assert.Contains("<NomeFrm>Muratura</NomeFrm>", Dei);
            // The imported rule keeps its per-family link to the outer wall.
            Assert.Contains("<IdEnt>Muri: Muro esterno 30</IdEnt>", Dei);
        }

        [Fact]
        public void Per_Materiale()
        {
            Crea_Modello();
            Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F => { Nuova_Regola(F, "Muratura", "A.01"); F.Close(); });
            Esegui("Kernel.BIM_Misurazione_Per_Istanza", new[] { Porta.Id }, F => { Nuova_Regola(F, "Porta interna", "C.03", "", "$$p$Larghezza$$", "$$p$Altezza$$"); F.Close(); });
            string[] Viste = null;
            // With no selection, Form_Selezione_Materiali asks for the material, and Laterizio is
            // picked by its name in column 1.
            Esegui("Kernel.BIM_Misurazione_Per_Materiali", new ElementId[0], F =>
            {
                if (F is Kernel.Form_Selezione_Materiali)
                {
                    DataGridView Lista = Dialoghi.Controllo<DataGridView>(F, "Lista_Elementi");
                    Lista.CurrentCell = Lista.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "Laterizio").Cells[1];
                    Dialoghi.Evento(F, "Btn_OK_Click", Dialoghi.Controllo<Control>(F, "Btn_OK"));
                    return;
                }
                // The name is left empty, and the command builds it from the material.
                Nuova_Regola(F, "", "B.02");
                Viste = Righe(F);
                F.Close();
            });
            string Dei = File.ReadAllText(File_Dei);
            // The grid shows the material's id within the name, while the .dei below stores the
            // material's name.
            Assert.Equal(new[] { "B.02|Voce B.02|" + Kernel_Lingua.cl.Confronto_Ep_Strati + Laterizio.Id + "$) (Global)" }, Viste);
            Assert.Contains("<NomeFrm>" + Kernel_Lingua.cl.Confronto_Ep_Strati + "Laterizio$) (Global)</NomeFrm>", Dei);
            Assert.Contains("<TipoEntita>Materiali</TipoEntita>", Dei);
            // The other rules keep their types.
            Assert.Contains("<TipoEntita>Muri</TipoEntita>", Dei);
            Assert.Contains("<TipoEntita>Porte</TipoEntita>", Dei);
        }

        [Fact]
        public void Categorie_E_Wbs()
        {
            Crea_Modello();
            // Both files live in the install folder, outside the test's temp folder.
            string Cat = KernelDichiarazioni.RRD.SetPrgPath() + "ElvoLor.cat", Wbs = KernelDichiarazioni.RRD.SetPrgPath() + "ElvoLor.wbs";
            // The existing .cat is kept so that the finally block can put it back; deleting it
            // makes the test start from no categories.
            string Cat_Prima = File.Exists(Cat) ? File.ReadAllText(Cat) : null;
            File.Delete(Cat);
            // A two-level WBS: "Strutture" with code 1 and "Murature" with code 1.1 beneath it.
            File.WriteAllText(Wbs, "<TITOLO>Strutture</TITOLO>\n<CODICE>1</CODICE>\n<TITOLO>Murature</TITOLO>\n<CODICE>1.1</CODICE>\n");
            string[] Nomi = { "Opere murarie", "Opere edili" };
            // Passo counts the openings of Form_Gestione: the first two get the names in Nomi, and
            // later ones are only confirmed.
            int Passo = 0;
            var Passi = new System.Collections.Generic.List<string>();
            try
            {
                Esegui("Kernel.BIM_Misurazione_Per_Famiglie", new[] { Muro.Id }, F =>
                {
                    if (F is KernelMisurazioni.Form_Gestione)
                    {
                        // The form's third control receives the name, and its first control is
                        // clicked.
                        if (Passo < 2) { F.Controls[2].Text = Nomi[Passo]; }
                        Passo++;
                        ((Button)F.Controls[0]).PerformClick();
                        return;
                    }
                    // Form_Elenco_Wbs opens in two ways, told apart by whether ListaTreeView is
                    // visible: the tree for picking a WBS entry, the list for managing categories.
                    if (F is KernelMisurazioni.Form_Elenco_Wbs && Dialoghi.Controllo<TreeView>(F, "ListaTreeView").Visible)
                    {
                        TreeView Albero = Dialoghi.Controllo<TreeView>(F, "ListaTreeView");
                        Albero.ExpandAll();
                        // Only second-level nodes are searched, where "1.1 - Murature" sits under
                        // "1 - Strutture".
                        Albero.SelectedNode = Albero.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "1.1 - Murature");
                        Dialoghi.Evento(F, "BtnSeleziona_Click");
                        return;
                    }
                    if (F is KernelMisurazioni.Form_Elenco_Wbs)
                    {
                        // Add, rename, then delete a category, reading the .cat after each step;
                        // Form_Gestione supplies the names "Opere murarie" and then "Opere edili".
                        DataGridView Lista = Dialoghi.Controllo<DataGridView>(F, "Lista");
                        Dialoghi.Evento(F, "BtnAggiungi_Click");
                        Passi.Add(File.ReadAllText(Cat));
                        Lista.CurrentCell = Lista.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "Opere murarie").Cells[1];
                        Dialoghi.Evento(F, "BtnModifica_Click");
                        Passi.Add(File.ReadAllText(Cat));
                        Lista.CurrentCell = Lista.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "Opere edili").Cells[1];
                        Dialoghi.Evento(F, "BtnCancella_Click");
                        Passi.Add(File.ReadAllText(Cat));
                        Dialoghi.Evento(F, "BtnChiudi_Click");
                        return;
                    }
                    // Category management, then the WBS pick, are opened from the rule being
                    // edited. The asserts rely on this order: three .cat snapshots first, then the
                    // WBS text.
                    Nuova_Regola(F, "Muratura", "A.01");
                    Seleziona_Riga(F, "Muratura");
                    Voce_Menu(F, "Modifica");
                    Dialoghi.Evento(F, "BtnGestioneWBS_Click");
                    Dialoghi.Evento(F, "btnWBS_Click");
                    Passi.Add(Dialoghi.Controllo<TextBox>(F, "txWBS").Text);
                    // Annulla leaves the rule as it was saved.
                    Dialoghi.Evento(F, "BtnAnnulla_Click");
                    F.Close();
                });
            }
            finally
            {
                File.Delete(Wbs);
                // The .cat is restored, or removed if there was none before.
                if (Cat_Prima == null) { File.Delete(Cat); } else { File.WriteAllText(Cat, Cat_Prima); }
            }
            Assert.Contains("<DesSintetica>Opere murarie</DesSintetica>", Passi[0]);
            // The first category added gets item ID 2.
            Assert.Contains("<DGSuperCategorieItem ID=\"2\">", Passi[0]);
            Assert.Contains("<DesSintetica>Opere edili</DesSintetica>", Passi[1]);
            Assert.DoesNotContain("Opere murarie", Passi[1]);
            Assert.DoesNotContain("Opere edili", Passi[2]);
            // After the delete, only "Nessuna" remains.
            Assert.Contains("<DesSintetica>Nessuna</DesSintetica>", Passi[2]);
            // txWBS shows the text of the picked node.
            Assert.Equal("1.1 - Murature", Passi[3]);
        }
    }
}
