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

namespace ElvoLor.Tests
{
    public class Pref_Tests
    {
        private static string Cartella() => Path.Combine(Path.GetTempPath(), "elvolor_pref_" + Guid.NewGuid().ToString("N"));

        // Kernel.BIM_Preferenze opens the preferences; a non-numeric number of decimals is refused, then decimals,
        // deduction thresholds and Excel options are saved to ElvoLor.ini and read back from it.
        [Fact]
        public void Preferenze_Salvate_E_Rilette()
        {
            using (Pref_Aiuto.Conserva("ElvoLor.ini"))
            {
                UIApplication App = Pref_Aiuto.Modello(Cartella(), out Wall Muro);
                Pref_Aiuto.Esegui(() =>
                {
                    string Messaggio = "";
                    new Kernel.BIM_Preferenze().Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
                }, Finestra =>
                {
                    Pref_Aiuto.Controllo<TextBox>(Finestra, "Txt_Decimali").Text = "tre";
                    Pref_Aiuto.Evento(Finestra, "BtnApplica_Click");
                    Assert.True(Finestra.Visible);
                    Pref_Aiuto.Controllo<TextBox>(Finestra, "Txt_Decimali").Text = "4";
                    Pref_Aiuto.Controllo<CheckBox>(Finestra, "ChkDetrazioniFinestre").Checked = true;
                    Pref_Aiuto.Controllo<TextBox>(Finestra, "TxtDetrazioniFinestre").Text = "1.5";
                    Pref_Aiuto.Controllo<CheckBox>(Finestra, "ChkDetrazioniMurature").Checked = true;
                    Pref_Aiuto.Controllo<TextBox>(Finestra, "TxtDetrazioniMurature").Text = "2,25";
                    Pref_Aiuto.Controllo<CheckBox>(Finestra, "Chk_Separa_Excel").Checked = true;
                    Pref_Aiuto.Controllo<CheckBox>(Finestra, "Chk_Massimizza_Excel").Checked = true;
                    Pref_Aiuto.Evento(Finestra, "BtnApplica_Click");
                });
                Assert.Contains(cl.Str(1551), Pref_Aiuto.Messaggi);
                Assert.Equal(cl.Str(1553), Pref_Aiuto.Messaggi.Last());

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
            using (Pref_Aiuto.Conserva("ElvoLor.ini"))
            using (Pref_Aiuto.Conserva("ElvoLor - Configurazioni Percorsi.xml"))
            {
                string Dir = Cartella();
                UIApplication App = Pref_Aiuto.Modello(Dir, out Wall Muro);
                File.WriteAllText(Path.Combine(Dir, "Progetto.rvt"), "");
                File.Delete(Path.Combine(Pref_Aiuto.Install, "ElvoLor - Configurazioni Percorsi.xml"));
                Queue<string> Scelte = new Queue<string>(new[] { Dir + "\\Progetto.rvt", Path.Combine(Dir, "Misure.dei"), Path.Combine(Dir, "Misure.cat"), Path.Combine(Dir, "Computo.xlsx") });
                Pref_Aiuto.Esegui(() =>
                {
                    string Messaggio = "";
                    new Kernel.BIM_Preferenze().Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
                }, Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Pref_Aiuto.Evento(Finestra, "BtnAssociazioniFile_Click");
                    }
                    else if (Finestra is Kernel.Form_Percorsi_File_Condivisi)
                    {
                        Pref_Aiuto.Evento(Finestra, "Btn_Aggiungi_Configurazione_Click");
                        Pref_Aiuto.Evento(Finestra, "Btn_Salva_Modifiche_Click");
                        Finestra.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Pref_Aiuto.Scegli_File(Finestra, Scelte.Dequeue());
                    }
                });
                Assert.Empty(Scelte);

                bool Trovato = false;
                Pref_Aiuto.Esegui(() => Trovato = Dichiarazioni_Globali.Workset_LeggiValori("R"), Finestra => { });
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
            using (Pref_Aiuto.Conserva("ElvoLor.ini"))
            {
                string Dir = Cartella();
                UIApplication App = Pref_Aiuto.Modello(Dir, out Wall Muro);
                string Dei = Pref_Aiuto.Scrivi_Dei(Dir);
                string[] Prima = File.ReadAllLines(Dei);
                Pref_Aiuto.Esegui(() =>
                {
                    string Messaggio = "";
                    new Kernel.BIM_Preferenze().Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
                }, Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Pref_Aiuto.Evento(Finestra, "Btn_Utility_RRF_Click");
                        Finestra.Close();
                    }
                    else
                    {
                        Assert.Equal(Dei, Pref_Aiuto.Controllo<TextBox>(Finestra, "TxtFileRrf").Text.Replace('\\', '/'));
                        Pref_Aiuto.Controllo<CheckBox>(Finestra, "Chk_OttimizzaFormule").Checked = true;
                        Pref_Aiuto.Controllo<CheckBox>(Finestra, "Chk_OttimizzaTariffe").Checked = true;
                        Pref_Aiuto.Evento(Finestra, "Btn_Prosegui_Click");
                    }
                });
                string[] Dopo = File.ReadAllLines(Dei);
                Assert.Equal(Prima.Where(r => !r.Contains("<IdFrm>2</IdFrm>") && !r.Contains("<Tariffa>B.02</Tariffa>")), Dopo);
                Assert.Equal(Prima.Length - 2, Dopo.Length);
                Assert.Equal(Prima, File.ReadAllLines(Directory.GetFiles(Dir).Single(f => f.EndsWith(".dei_1.Bak"))));
            }
        }

        // The price-list update (the preferences' handler) on a chosen .dei and an .xlsx list: the one price that
        // differs, on the list's first row, is listed; confirmed, it is written into the .dei after a backup copy.
        [Fact]
        public void Aggiornamento_Prezzi_Da_Excel()
        {
            using (Pref_Aiuto.Conserva("ElvoLor.ini"))
            {
                string Dir = Cartella();
                UIApplication App = Pref_Aiuto.Modello(Dir, out Wall Muro);
                string Dei = Pref_Aiuto.Scrivi_Dei(Dir, "Archivio.dei");
                string[] Prima = File.ReadAllLines(Dei);
                string Xlsx = Path.Combine(Dir, "Listino.xlsx");
                Pref_Aiuto.Scrivi_Xlsx(Xlsx,
                    new object[] { "A.01", "Muratura", "Muratura", "Muratura estesa", "m²", 48.75 },
                    new object[] { "B.02", "Pavimento", "Pavimento", "Pavimento estesa", "m²", 30.0 });
                DataGridViewRow[] Differenze = null;
                Pref_Aiuto.Esegui(() =>
                {
                    string Messaggio = "";
                    new Kernel.BIM_Preferenze().Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
                }, Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Pref_Aiuto.Evento(Finestra, "Btn_Upg_Ep_Click");
                        if (!Finestra.IsDisposed) Finestra.Close();
                    }
                    else if (Finestra is Kernel.Form_UpdateEp)
                    {
                        Pref_Aiuto.Evento(Finestra, "Btn_File_Rrf_Click");
                        Pref_Aiuto.Controllo<TextBox>(Finestra, "Txt_File_Dcf").Text = Xlsx;
                        Pref_Aiuto.Controllo<CheckBox>(Finestra, "Chk_Prezzo").Checked = true;
                        Pref_Aiuto.Evento(Finestra, "Btn_Scansiona_Click");
                        DataGridView Griglia = Pref_Aiuto.Controllo<DataGridView>(Finestra, "Griglia");
                        Differenze = Griglia.Rows.Cast<DataGridViewRow>().ToArray();
                        Griglia.Rows[0].Cells[1].Value = true;
                        Pref_Aiuto.Evento(Finestra, "Btn_Aggiorna_Click");
                    }
                    else
                    {
                        Pref_Aiuto.Scegli_File(Finestra, Dei);
                    }
                });
                Assert.Single(Differenze);
                Assert.Equal("A.01", Differenze[0].Cells[2].Value);
                Assert.Equal(new object[] { "45,5 €", "48,75 €" }, new[] { Differenze[0].Cells[10].Value, Differenze[0].Cells[11].Value });
                string[] Dopo = File.ReadAllLines(Dei);
                Assert.Equal(Prima.Select(r => r.Replace("<Prezzo1>45.5</Prezzo1>", "<Prezzo1>48,75</Prezzo1>")), Dopo);
                Assert.Equal(Prima, File.ReadAllLines(Directory.GetFiles(Dir).Single(f => f.Contains("Archivio.dei - Backup del "))));
            }
        }

        // From the preferences, the colour chooser: the colour picked for the measurements is kept and saved to
        // ElvoLor.ini when the preferences close, and read back from it.
        [Fact]
        public void Colori_Scelti_Salvati_E_Riletti()
        {
            // BIM.IO_BIM is internal to ElvoLor.dll.
            System.Reflection.FieldInfo[] Campi = new[] { "R", "G", "B" }.Select(c => typeof(RRD).Assembly.GetType("BIM.IO_BIM").GetField("Colore_Misurazioni_" + c)).ToArray();
            object[] Colori = Campi.Select(c => c.GetValue(null)).ToArray();
            using (Pref_Aiuto.Conserva("ElvoLor.ini"))
            {
                UIApplication App = Pref_Aiuto.Modello(Cartella(), out Wall Muro);
                Pref_Aiuto.Esegui(() =>
                {
                    string Messaggio = "";
                    new Kernel.BIM_Preferenze().Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
                }, Finestra =>
                {
                    if (Finestra is KernelPref.Form_Preferenze)
                    {
                        Pref_Aiuto.Evento(Finestra, "Btn_Colori_Click");
                    }
                    else if (Finestra is KernelPref.Form_ConfigColori)
                    {
                        Pref_Aiuto.Evento(Finestra, "Btn_Colore_Click", Pref_Aiuto.Controllo<Button>(Finestra, "Btn_Misurazioni"));
                        Pref_Aiuto.Evento(Finestra, "Btn_Ok_Click");
                    }
                    else
                    {
                        Pref_Aiuto.Scegli_Colore(Finestra, System.Drawing.Color.FromArgb(12, 34, 56));
                    }
                });
                Assert.Equal(new object[] { "12", "34", "56" }, Campi.Select(c => c.GetValue(null)));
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
            using (Pref_Aiuto.Conserva("ElvoLor.ini"))
            using (Pref_Aiuto.Conserva("ElvoLor.lan"))
            {
                UIApplication App = Pref_Aiuto.Modello(Cartella(), out Wall Muro);
                try
                {
                    Pref_Aiuto.Esegui(() => KernelMain.Form_Main.BIM_Preferenze_CAD(), Finestra =>
                    {
                        if (Finestra is KernelPref.Form_Preferenze)
                        {
                            Pref_Aiuto.Evento(Finestra, "Btn_CambioLingua_Click");
                        }
                        else
                        {
                            Pref_Aiuto.Controllo<ComboBox>(Finestra, "Cmb_Lingua").SelectedIndex = 1;
                            Pref_Aiuto.Evento(Finestra, "Btn_Ok_Click");
                        }
                    });
                    Assert.True(Dichiarazioni_Globali.Cambio_Lingua);
                    Assert.Equal("en-GB", Dichiarazioni_Globali.Codice_Lingua);
                    Assert.Equal("en-GB", File.ReadAllLines(Path.Combine(Pref_Aiuto.Install, "ElvoLor.lan")).Last());
                }
                finally
                {
                    Dichiarazioni_Globali.Cambio_Lingua = false;
                    Dichiarazioni_Globali.Codice_Lingua = "it-IT";
                }
            }
            cl.Assegnazione_Matrici_Lingue();
        }
    }
}
