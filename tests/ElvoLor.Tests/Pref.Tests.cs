/*
 * Drives the add-in's preference, price-update, chapter and measurement dialogs on the hosted
 * model, then checks what they leave on disk and in the shared Dichiarazioni_Globali fields. Most
 * tests open the preferences through Preferenze and pass Dialoghi.Esegui a handler that receives
 * the windows opened. The handler branches on the window's type: the preference form, a sub-form,
 * or a chooser answered with Scegli_File or Scegli_Colore. Buttons are pressed by raising their
 * handler methods with Evento, and controls are found by name with Controllo. Afterwards the tests
 * read the messages in Dialoghi.Visti, reload state from the files, and compare file lines;
 * Conserva puts back the install files that the dialogs overwrite.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Kernel_Lingua;
using Xunit;
using static ElvoLor.Tests.Dialoghi;
using static ElvoLor.Tests.Pref_Aiuto;

namespace ElvoLor.Tests
{
    public class Pref_Tests
    {
        /// <summary>
        /// The command receives the current selection, which is the wall Nuovo_Modello selected;
        /// the message it may fill is not checked.
        /// </summary>
        private static void Preferenze(UIApplication App)
        {
            string Messaggio = "";
            RevitHost.Comandi.Esegui("Kernel.BIM_Preferenze", App, App.ActiveUIDocument.Selection.GetElementIds(), ref Messaggio);
        }

        // Kernel.BIM_Preferenze opens the preferences; a non-numeric number of decimals and a negative deduction
        // threshold are refused, then decimals, thresholds and Excel options are saved to ElvoLor.ini and read back.
        [Fact]
        public void Preferenze_Salvate_E_Rilette()
        {
            // Conserva keeps a copy because Apply writes the preferences into ElvoLor.ini.
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                Dialoghi.Esegui(() => Preferenze(App), Finestra =>
                {
                    // "tre" is not a number, so this Apply must be refused and the form must stay
                    // open, as the next check asserts.
                    Controllo<TextBox>(Finestra, "Txt_Decimali").Text = "tre";
                    Evento(Finestra, "BtnApplica_Click");
                    Assert.True(Finestra.Visible);
                    Controllo<TextBox>(Finestra, "Txt_Decimali").Text = "4";
                    Controllo<CheckBox>(Finestra, "ChkDetrazioniFinestre").Checked = true;
                    // The threshold is enabled and given a negative value, so this second Apply
                    // must be refused as well.
                    Controllo<TextBox>(Finestra, "TxtDetrazioniFinestre").Text = "-1";
                    Evento(Finestra, "BtnApplica_Click");
                    Assert.True(Finestra.Visible);
                    // "1.5" is typed with a dot but read back as "1,5", while "2,25" is kept as
                    // typed.
                    Controllo<TextBox>(Finestra, "TxtDetrazioniFinestre").Text = "1.5";
                    Controllo<CheckBox>(Finestra, "ChkDetrazioniMurature").Checked = true;
                    Controllo<TextBox>(Finestra, "TxtDetrazioniMurature").Text = "2,25";
                    Controllo<CheckBox>(Finestra, "Chk_Separa_Excel").Checked = true;
                    Controllo<CheckBox>(Finestra, "Chk_Massimizza_Excel").Checked = true;
                    Evento(Finestra, "BtnApplica_Click");
                });
                // Both messages only need to have appeared, but the one numbered 1553 must be the
                // last one shown, after the third Apply.
                Assert.Contains(cl.Str(1551), Dialoghi.Visti);
                Assert.Contains(cl.Str(5057), Dialoghi.Visti);
                Assert.Equal(cl.Str(1553), Dialoghi.Visti.Last());

                // Two of the values are cleared before the reload, so the checks below prove they
                // came back from ElvoLor.ini and were not left over from the form.
                Dichiarazioni_Globali.TxtDetrazioniFinestre = "";
                Dichiarazioni_Globali.ChkDetrazioniMurature = false;
                Dichiarazioni_Globali.CaricaPreferenze(false);
                Assert.Equal(4, Dichiarazioni_Globali.NDecExp);
                Assert.True(Dichiarazioni_Globali.ChkDetrazioniFinestre && Dichiarazioni_Globali.ChkDetrazioniMurature);
                Assert.Equal("1,5", Dichiarazioni_Globali.TxtDetrazioniFinestre);
                Assert.Equal("2,25", Dichiarazioni_Globali.TxtDetrazioniMurature);
                Assert.True(Dichiarazioni_Globali.SeparaSchermo_Excel && Dichiarazioni_Globali.MassimizzaRevit_Excel);
            }
        }

        // From the preferences, the file mapping's wizard adds the model with its .dei, .cat and computo files; saved,
        // Workset_LeggiValori finds them for the open model.
        [Fact]
        public void Percorsi_Mappatura_Salvata_E_Riletta()
        {
            using (Conserva("ElvoLor.ini"))
            using (Conserva("ElvoLor - Configurazioni Percorsi.xml"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                // An empty progetto.rvt is created in the model's folder, so a file exists at that
                // path.
                File.WriteAllText(Path.Combine(Dir, "progetto.rvt"), "");
                // Deleting the mapping file makes the wizard start with no saved configurations;
                // Conserva restores it afterwards.
                File.Delete(Path.Combine(Install, "ElvoLor - Configurazioni Percorsi.xml"));
                // The order must match the order in which the choosers open: model, .dei, .cat,
                // then computo. An extra chooser would make Dequeue throw, and Assert.Empty below
                // fails if one of them never opened.
                Queue<string> Scelte = new Queue<string>(new[] { App.ActiveUIDocument.Document.PathName, Path.Combine(Dir, "Misure.dei"), Path.Combine(Dir, "Misure.cat"), Path.Combine(Dir, "Computo.xlsx") });
                Dialoghi.Esegui(() => Preferenze(App), Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Evento(Finestra, "BtnAssociazioniFile_Click");
                    }
                    else if (Finestra is Kernel.Form_Percorsi_File_Condivisi)
                    {
                        Evento(Finestra, "Btn_Aggiungi_Configurazione_Click");
                        Evento(Finestra, "Btn_Salva_Modifiche_Click");
                        // Setting DialogResult on a form shown modally closes it, which lets the
                        // wizard return to the preferences.
                        Finestra.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Scegli_File(Finestra, Scelte.Dequeue());
                    }
                });
                Assert.Empty(Scelte);

                bool Trovato = false;
                // Workset_LeggiValori runs inside Dialoghi.Esegui with no window handler, and its
                // boolean result shows whether the mapping for the open model was found.
                Dialoghi.Esegui(() => Trovato = Dichiarazioni_Globali.Workset_LeggiValori("R"));
                Assert.True(Trovato);
                Assert.Equal(Path.Combine(Dir, "Misure.dei"), Dichiarazioni_Globali.Workset_NomeFileRrf);
                Assert.Equal(Path.Combine(Dir, "Misure.cat"), Dichiarazioni_Globali.Workset_NomeFileCat);
                Assert.Equal(Path.Combine(Dir, "Computo.xlsx"), Dichiarazioni_Globali.Workset_NomeComputoDcf);
            }
        }

        // From the preferences, the DEI optimiser on the model's .dei removes the formula no element uses and then the
        // price item only that formula used, after a backup copy.
        [Fact]
        public void Ottimizzatore_Dei_Rimuove_Formula_E_Tariffa_Orfane()
        {
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                string Dei = Scrivi_Dei(Dir);
                string[] Prima = File.ReadAllLines(Dei);
                Dialoghi.Esegui(() => Preferenze(App), Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Evento(Finestra, "Btn_Utility_RRF_Click");
                        // Closing the preferences once the optimiser returns lets the command end.
                        Finestra.Close();
                    }
                    else
                    {
                        // The path shown in the text box is compared after backslashes are turned
                        // into slashes.
                        Assert.Equal(Dei, Controllo<TextBox>(Finestra, "TxtFileRrf").Text.Replace('\\', '/'));
                        Controllo<CheckBox>(Finestra, "Chk_OttimizzaFormule").Checked = true;
                        Controllo<CheckBox>(Finestra, "Chk_OttimizzaTariffe").Checked = true;
                        Evento(Finestra, "Btn_Prosegui_Click");
                    }
                });
                string[] Dopo = File.ReadAllLines(Dei);
                // Only two lines contain these markers, the formula 2 record and the B.02 price
                // record. The expected file is every other line, in its original order.
                Assert.Equal(Prima.Where(r => !r.Contains("<IdFrm>2</IdFrm>") && !r.Contains("<Tariffa>B.02</Tariffa>")), Dopo);
                // The line count confirms that exactly two lines were removed.
                Assert.Equal(Prima.Length - 2, Dopo.Length);
                // Single requires exactly one file ending in ".dei_1.Bak" in the folder, and that
                // file must hold the untouched lines.
                Assert.Equal(Prima, File.ReadAllLines(Directory.GetFiles(Dir).Single(f => f.EndsWith(".dei_1.Bak"))));
            }
        }

        // The price-list update (the preferences' handler) on a chosen .dei and an .xlsx list: the differences are
        // listed; the first, confirmed, is written into the .dei after a backup copy.
        private static DataGridViewRow[] Aggiorna_Prezzi(UIApplication App, string Dei, string Xlsx)
        {
            // This stays null when the update form closes during the scan, because the handler
            // then returns before reading the grid; the incomplete-archive test relies on this.
            DataGridViewRow[] Differenze = null;
            Dialoghi.Esegui(() => Preferenze(App), Finestra =>
            {
                if (Finestra is KernelPref.Form_Preferenze)
                {
                    // The preference form may already be disposed when the update returns, so it
                    // is closed only if it is still open.
                    Evento(Finestra, "Btn_Upg_Ep_Click");
                    if (!Finestra.IsDisposed) Finestra.Close();
                }
                else if (Finestra is Kernel.Form_UpdateEp)
                {
                    // This button opens a file chooser, which the last branch answers with Dei.
                    Evento(Finestra, "Btn_File_Rrf_Click");
                    // The .xlsx path is typed straight into the text box, with no chooser.
                    Controllo<TextBox>(Finestra, "Txt_File_Dcf").Text = Xlsx;
                    Controllo<CheckBox>(Finestra, "Chk_Prezzo").Checked = true;
                    Evento(Finestra, "Btn_Scansiona_Click");
                    if (Finestra.IsDisposed) return;
                    DataGridView Griglia = Controllo<DataGridView>(Finestra, "Griglia");
                    // The rows are copied before the update runs, so the caller gets the list
                    // exactly as the scan produced it.
                    Differenze = Griglia.Rows.Cast<DataGridViewRow>().ToArray();
                    // Only the first row's cell 1 is ticked, so only that difference is confirmed
                    // and written.
                    Griglia.Rows[0].Cells[1].Value = true;
                    Evento(Finestra, "Btn_Aggiorna_Click");
                }
                else
                {
                    Scegli_File(Finestra, Dei);
                }
            });
            return Differenze;
        }

        // The one price that differs, on the list's first row, is listed and written.
        [Fact]
        public void Aggiornamento_Prezzi_Da_Excel()
        {
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                string Dei = Scrivi_Dei(Dir, "Archivio.dei");
                string[] Prima = File.ReadAllLines(Dei);
                string Xlsx = Path.Combine(Dir, "Listino.xlsx");
                // B.02 keeps the price 30 that the .dei already has, so A.01 at 48.75 is the only
                // difference.
                Scrivi_Xlsx(Xlsx,
                    new object[] { "A.01", "Muratura", "Muratura", "Muratura estesa", "m²", 48.75 },
                    new object[] { "B.02", "Pavimento", "Pavimento", "Pavimento estesa", "m²", 30.0 });
                DataGridViewRow[] Differenze = Aggiorna_Prezzi(App, Dei, Xlsx);
                Assert.Single(Differenze);
                Assert.Equal("A.01", Differenze[0].Cells[2].Value);
                // Cell 2 holds the code, cell 10 the old price and cell 11 the new one, both shown
                // with a comma decimal and €.
                Assert.Equal(new object[] { "45,5 €", "48,75 €" }, new[] { Differenze[0].Cells[10].Value, Differenze[0].Cells[11].Value });
                string[] Dopo = File.ReadAllLines(Dei);
                // The new price is written as "48,75", with a comma, in place of the "45.5" with a
                // dot; every other line stays the same.
                Assert.Equal(Prima.Select(r => r.Replace("<Prezzo1>45.5</Prezzo1>", "<Prezzo1>48,75</Prezzo1>")), Dopo);
                // This backup is named with "Archivio.dei - Backup del ", not with the optimiser's
                // ".dei_1.Bak" ending.
                Assert.Equal(Prima, File.ReadAllLines(Directory.GetFiles(Dir).Single(f => f.Contains("Archivio.dei - Backup del "))));
            }
        }

        // A list shorter than the .dei's items still reaches the later ones: the second item, whose IdEP is not its
        // place and whose price is empty, is listed at 0 and gets the list's price.
        [Fact]
        public void Aggiornamento_Prezzi_Voce_Oltre_Il_Listino()
        {
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                string Dei = Scrivi_Dei(Dir, "Archivio.dei");
                // The IdEP becomes 7 although the item is second, and its price becomes empty;
                // both replacements match only the B.02 record.
                File.WriteAllText(Dei, File.ReadAllText(Dei).Replace("<IdEP>2</IdEP><Tariffa>B.02", "<IdEP>7</IdEP><Tariffa>B.02").Replace("<Prezzo1>30</Prezzo1>", "<Prezzo1></Prezzo1>"));
                string[] Prima = File.ReadAllLines(Dei);
                string Xlsx = Path.Combine(Dir, "Listino.xlsx");
                // The list has one row, for B.02, while the .dei has two items.
                Scrivi_Xlsx(Xlsx, new object[] { "B.02", "Pavimento", "Pavimento", "Pavimento estesa", "m²", 32.0 });
                DataGridViewRow[] Differenze = Aggiorna_Prezzi(App, Dei, Xlsx);
                Assert.Equal("B.02", Differenze.Single().Cells[2].Value);
                // The empty price is listed as "0 €".
                Assert.Equal(new object[] { "0 €", "32 €" }, new[] { Differenze[0].Cells[10].Value, Differenze[0].Cells[11].Value });
                Assert.Equal(Prima.Select(r => r.Replace("<Prezzo1></Prezzo1>", "<Prezzo1>32</Prezzo1>")), File.ReadAllLines(Dei));
            }
        }

        // A .dei with an incomplete price item: the update tells so, closes and lists nothing.
        [Fact]
        public void Aggiornamento_Prezzi_Archivio_Incompleto()
        {
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                string Dei = Scrivi_Dei(Dir, "Archivio.dei");
                // Only the B.02 record loses its FileNameDocumento element, which is what makes
                // that item incomplete.
                File.WriteAllLines(Dei, File.ReadAllLines(Dei).Select(r => r.Contains("<Tariffa>B.02") ? r.Replace("<FileNameDocumento></FileNameDocumento>", "") : r));
                string Xlsx = Path.Combine(Dir, "Listino.xlsx");
                Scrivi_Xlsx(Xlsx, new object[] { "A.01", "Muratura", "Muratura", "Muratura estesa", "m²", 48.75 });
                // Null means the grid was never read, because the form was disposed after the
                // scan.
                Assert.Null(Aggiorna_Prezzi(App, Dei, Xlsx));
                // Only the start of the last message is compared with the text numbered 393.
                Assert.StartsWith(cl.Str(393), Dialoghi.Visti.Last());
            }
        }

        // From the preferences, the colour chooser: the colour picked for the measurements is kept and saved to
        // ElvoLor.ini when the preferences close, and read back from it.
        [Fact]
        public void Colori_Scelti_Salvati_E_Riletti()
        {
            // BIM.IO_BIM is internal to ElvoLor.dll.
            System.Reflection.FieldInfo[] Campi = new[] { "R", "G", "B" }.Select(c => typeof(RRD).Assembly.GetType("BIM.IO_BIM").GetField("Colore_Misurazioni_" + c)).ToArray();
            // The three colour fields are static and shared with other tests, so their values are
            // saved here and restored at the end.
            object[] Colori = Campi.Select(c => c.GetValue(null)).ToArray();
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                Dialoghi.Esegui(() => Preferenze(App), Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Evento(Finestra, "Btn_Colori_Click");
                    }
                    else if (Finestra is KernelPref.Form_ConfigColori)
                    {
                        // The measurements button is passed as the sender of the handler.
                        Evento(Finestra, "Btn_Colore_Click", Controllo<Button>(Finestra, "Btn_Misurazioni"));
                        Evento(Finestra, "Btn_Ok_Click");
                    }
                    else
                    {
                        // The colour 12, 34, 56 is expected back as the strings "12", "34" and
                        // "56".
                        Scegli_Colore(Finestra, System.Drawing.Color.FromArgb(12, 34, 56));
                    }
                });
                Assert.Equal(new object[] { "12", "34", "56" }, Campi.Select(c => c.GetValue(null)));
                // Only R is put back before the reload, so reading "12" again proves the value
                // came from ElvoLor.ini.
                Campi[0].SetValue(null, Colori[0]);
                Dichiarazioni_Globali.CaricaPreferenze(false);
                Assert.Equal("12", Campi[0].GetValue(null));
            }
            for (int i = 0; i < 3; i++) Campi[i].SetValue(null, Colori[i]);
        }

        // From the preferences, the language chooser: the chosen code goes to ElvoLor.lan and Codice_Lingua, the
        // change is flagged and the preferences close.
        [Fact]
        public void Lingua_Scelta()
        {
            // Both files are kept, because the language choice writes ElvoLor.lan and the
            // preferences write ElvoLor.ini.
            using (Conserva("ElvoLor.ini"))
            using (Conserva("ElvoLor.lan"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                try
                {
                    // After the change Func_Preferenze rebuilds the ribbon, whose WPF images Mono cannot load (see the README).
                    Assert.Throws<FileNotFoundException>(() => Dialoghi.Esegui(() => Preferenze(App), Finestra =>
                    {
                        if (Finestra is KernelPref.Form_Preferenze)
                        {
                            Evento(Finestra, "Btn_CambioLingua_Click");
                        }
                        else
                        {
                            // This picks the second entry, which the checks below expect to be
                            // en-GB.
                            Controllo<ComboBox>(Finestra, "Cmb_Lingua").SelectedIndex = 1;
                            Evento(Finestra, "Btn_Ok_Click");
                        }
                    }));
                    // The exception comes after the language was stored, so these values still
                    // hold.
                    Assert.True(Dichiarazioni_Globali.Cambio_Lingua);
                    Assert.Equal("en-GB", Dichiarazioni_Globali.Codice_Lingua);
                    Assert.Equal("en-GB", File.ReadAllLines(Path.Combine(Install, "ElvoLor.lan")).Last());
                }
                finally
                {
                    // The finally block puts the language back to it-IT even when a check fails,
                    // because later tests compare messages with Italian texts.
                    Dichiarazioni_Globali.Cambio_Lingua = false;
                    Dichiarazioni_Globali.Codice_Lingua = "it-IT";
                }
            }
            // cl's setup is run again after the language globals are reset.
            cl.Assegnazione_Matrici_Lingue();
        }

        // From the export options (Form_Sel_Cmpt's chapters button), the chapter sync settings: a price list and two
        // sync flags are saved into the model's .dei and read back from it.
        [Fact]
        public void Sincronizzazione_Capitoli_Salvata_E_Riletta()
        {
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                // The model is given to RRD, and the database is read before the form, so the
                // chapter settings start from the model's state.
                new RRD().AggiornaContesto(new ExternalCommandData(App), null, false);
                RRD_Revit.LeggiDatabase_Revit("T");
                string Dcf = Path.Combine(Dir, "Listino.dcf");
                // The .dcf only needs to exist on disk for the chooser to return it.
                File.WriteAllText(Dcf, "");
                // The selection form is created but never shown; only its chapters handler is
                // raised.
                Dialoghi.Esegui(() => Evento(new KernelSelezione.Form_Sel_Cmpt(), "Btn_Capitoli_Click"), Finestra =>
                {
                    if (Finestra is GestioneCapitoli.Form_Gestione_Capitoli)
                    {
                        Controllo<CheckBox>(Finestra, "Chk_File_Dcf_1").Checked = true;
                        Controllo<CheckBox>(Finestra, "ChkCapitoli").Checked = true;
                        Controllo<CheckBox>(Finestra, "ChkMDO").Checked = true;
                        Evento(Finestra, "Btn_Salva_Click");
                        // Setting DialogResult closes the chapter form.
                        Finestra.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Scegli_File(Finestra, Dcf);
                    }
                });
                Assert.Contains("<Listino_1>" + Dcf + "</Listino_1>", File.ReadAllText(Path.Combine(Dir, "progetto.dei")));

                // FileRec[1] and the two flags are cleared before the reload, so the checks prove
                // they are read from the .dei. Index 1 matches Listino_1 and Chk_File_Dcf_1.
                Dichiarazioni_Globali.FileRec[1] = "";
                Dichiarazioni_Globali.Sincronizza_Capitoli = Dichiarazioni_Globali.Sincronizza_IMDO = false;
                Assert.True(RRD_Revit.LeggiDatabase_Revit("T"));
                Assert.Equal(Dcf, Dichiarazioni_Globali.FileRec[1]);
                Assert.True(Dichiarazioni_Globali.Sincronizza_Capitoli && Dichiarazioni_Globali.Sincronizza_IMDO);
                // The two flags that were not ticked must still be false after the reload.
                Assert.False(Dichiarazioni_Globali.Sincronizza_SuperCapitoli || Dichiarazioni_Globali.Sincronizza_ISIC);
            }
        }

        /// <summary>
        /// This is group G1 with six criterion slots; only C2 is on, requiring Contrassegno to
        /// equal M1, the mark set by Nuovo_Modello. C1 also has VpMin and VpMax range fields.
        /// </summary>
        private static string Criterio_Contrassegno = "<G1><C1>false</C1><Np></Np><VpMin></VpMin><VpMax></VpMax><C2>true</C2><Np>Contrassegno</Np><Uguale>true</Uguale><Diverso>false</Diverso><Vp>M1</Vp>"
            + "<C3>false</C3><Np></Np><Vp></Vp><C4>false</C4><Np></Np><Vp></Vp><C5>false</C5><Np></Np><Vp></Vp><C6>false</C6><Np></Np><Vp></Vp></G1>";

        // From the measurement form's conditions label, the criteria editor on the selected wall: the saved condition
        // is shown with its parameter highlighted; a range on another parameter, picked from the grid, is added in
        // group 2; on OK the conditions come back in the form's G1-G5/C1-C6 text, which its tooltip reads.
        [Fact]
        public void Criteri_Letti_E_Scritti_Dal_Form_Misurazioni()
        {
            UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
            new RRD().AggiornaContesto(new ExternalCommandData(App), null, false);
            KernelMisurazioni.Form_Misurazioni_Dcl Misure = new KernelMisurazioni.Form_Misurazioni_Dcl('F', 0, "Muro esterno 30", "Muro esterno 30", false, "Muri");
            TextBox Condizioni = Controllo<TextBox>(Misure, "TxCondizioni");
            // The conditions are put in before the editor opens, so the editor parses them into
            // its controls.
            Condizioni.Text = Criterio_Contrassegno;
            Dialoghi.Esegui(() => Evento(Misure, "Lbl_Param_TxTariffa_Click"), Finestra =>
            {
                DataGridView Istanza = Controllo<DataGridView>(Finestra, "ListaParametri_Istanza");
                Assert.True(Controllo<CheckBox>(Finestra, "ChkCriterioAlfaNumerico_1").Checked);
                Assert.Equal("Contrassegno", Controllo<TextBox>(Finestra, "Txt_Parametro_Alfanumerico_1").Text);
                Assert.Equal("M1", Controllo<TextBox>(Finestra, "Txt_Valore_Alfanumerico_1").Text);
                // The Contrassegno row of the instance grid must be the selected one.
                Assert.True(Istanza.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Contrassegno").Selected);

                // Tab 1 is the second group, so the new criterion is added in G2.
                Controllo<TabControl>(Finestra, "Tab_Gruppi_Criteri").SelectedIndex = 1;
                // The current cell is set before the click is raised, so the click handler finds
                // the Lunghezza row.
                Istanza.CurrentCell = Istanza.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Lunghezza").Cells[0];
                Evento(Finestra, "ListaParametri_Istanza_Click");
                Controllo<TextBox>(Finestra, "Txt_Range_Min_2").Text = "1";
                Controllo<TextBox>(Finestra, "Txt_Range_Max_2").Text = "9";
                Evento(Finestra, "BtnOk_Click");
                // Setting DialogResult closes the editor.
                Finestra.DialogResult = DialogResult.OK;
            });
            // G1 must come back unchanged, followed by G2, whose C1 is the range from 1 to 9 on
            // Lunghezza and whose C2 is off; the rest of the text is not checked.
            Assert.StartsWith(Criterio_Contrassegno + "<G2><C1>true</C1><Np>Lunghezza</Np><VpMin>1</VpMin><VpMax>9</VpMax><C2>false</C2>", Condizioni.Text);
            // toolTip1 is a private instance field, so it is read through reflection.
            string Suggerimento = ((ToolTip)typeof(KernelMisurazioni.Form_Misurazioni_Dcl).GetField("toolTip1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Misure))
                .GetToolTip(Controllo<Control>(Misure, "Lbl_Param_TxTariffa"));
            Assert.Contains("'Contrassegno' uguale a 'M1'", Suggerimento);
            Assert.Contains("'Lunghezza' da '1' a '9'", Suggerimento);
        }

        // From the measurement form, the parameter picker of the length field, used first (no element given to the
        // picker before): it lists the selected wall's parameters; a double click on its instance parameter returns it
        // ("p$" and its name, with its value) and the field gets it as "$$p$Lunghezza$$".
        [Fact]
        public void Parametro_Scelto_Dal_Form_Misurazioni()
        {
            UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
            new RRD().AggiornaContesto(new ExternalCommandData(App), null, false);
            // Both values are cleared so the picker starts with no element or type left by an
            // earlier test.
            RRD.Istanza = null;
            Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "";
            KernelMisurazioni.Form_Misurazioni_Dcl Misure = new KernelMisurazioni.Form_Misurazioni_Dcl('F', 0, "Muro esterno 30", "Muro esterno 30", false, "Muri");
            TextBox Lunghezza = Controllo<TextBox>(Misure, "TxLunghezza");
            string Testo = null;
            Dialoghi.Esegui(() =>
            {
                // The form is shown, its state set, the click raised and the form closed all
                // inside the action, so the picker opens while the handler is there to answer it.
                Misure.Show();
                // The state of the form while a formula is edited: its fields and parameter labels enabled.
                typeof(KernelMisurazioni.Form_Misurazioni_Dcl).GetMethod("AggiornaStatoControlli", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Misure, new object[] { true });
                // The existing "2*" stays, and the chosen parameter is appended after it.
                Lunghezza.Text = "2*";
                Evento(Misure, "Lbl_Param_TxLunghezza_Click");
                Testo = Lunghezza.Text;
                Misure.Close();
            }, Finestra =>
            {
                DataGridView Istanza = Controllo<DataGridView>(Finestra, "ListaParametri_Istanza");
                // Cell 1 of the Lunghezza row is made current before the double click is raised.
                Istanza.CurrentCell = Istanza.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Lunghezza").Cells[1];
                Evento(Finestra, "ListaParametri_Istanza_DoubleClick");
            });
            Assert.Equal("2*$$p$Lunghezza$$", Testo);
            Assert.Equal("p$Lunghezza", Dichiarazioni_Globali.ParametroSelezionato);
            // This is the wall's value returned by the picker, with a comma decimal.
            Assert.Equal("6,00", Dichiarazioni_Globali.ValoreParametroSelezionato);
        }

        // The price-list update on a list with no rows reports that nothing was found; on a file Excel cannot read it
        // stops without listing anything. The .dei is left as it was.
        [Fact]
        public void Aggiornamento_Prezzi_Listino_Vuoto_O_Illeggibile()
        {
            using (Conserva("ElvoLor.ini"))
            {
                UIApplication App = Nuovo_Modello(out string Dir, out Wall Muro);
                string Dei = Scrivi_Dei(Dir, "Archivio.dei");
                string[] Prima = File.ReadAllLines(Dei);
                string Vuoto = Path.Combine(Dir, "Vuoto.xlsx");
                // With no rows, the workbook holds only an empty sheet.
                Scrivi_Xlsx(Vuoto);
                string Illeggibile = Path.Combine(Dir, "Testo.xlsx");
                // This is plain text under an .xlsx name, not a workbook package.
                File.WriteAllText(Illeggibile, "A.01;Muratura;48,75");
                List<int> Righe = new List<int>();
                List<string>[] Messaggi = new List<string>[2];
                Dialoghi.Esegui(() => Preferenze(App), Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Evento(Finestra, "Btn_Upg_Ep_Click");
                        Finestra.Close();
                    }
                    else if (Finestra is Kernel.Form_UpdateEp)
                    {
                        Evento(Finestra, "Btn_File_Rrf_Click");
                        Controllo<CheckBox>(Finestra, "Chk_Prezzo").Checked = true;
                        for (int n = 0; n < 2; n++)
                        {
                            // The message count is noted before each scan, so that only the
                            // messages from that scan are kept for it.
                            int Prima_Del_Passo = Dialoghi.Visti.Count;
                            Controllo<TextBox>(Finestra, "Txt_File_Dcf").Text = n == 0 ? Vuoto : Illeggibile;
                            Evento(Finestra, "Btn_Scansiona_Click");
                            Messaggi[n] = Dialoghi.Visti.Skip(Prima_Del_Passo).ToList();
                            // The grid rows are counted after each scan, and both counts must be
                            // 0.
                            Righe.Add(Controllo<DataGridView>(Finestra, "Griglia").Rows.Count);
                        }
                        // Exit closes the update form without writing anything.
                        Evento(Finestra, "Btn_Esci_Click");
                    }
                    else
                    {
                        Scegli_File(Finestra, Dei);
                    }
                });
                Assert.Equal(new[] { 0, 0 }, Righe);
                // The empty list produces exactly one message, with this Italian text, while the
                // unreadable file produces none.
                Assert.Contains("non sono state rilevate tariffe da confrontare", Messaggi[0].Single());
                Assert.Empty(Messaggi[1]);
                // Neither scan may change the .dei.
                Assert.Equal(Prima, File.ReadAllLines(Dei));
            }
        }
    }
}
