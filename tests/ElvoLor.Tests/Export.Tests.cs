using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Xunit;
using Xunit.Abstractions;
using WinForms = System.Windows.Forms;
using static ElvoLor.Tests.Export_Comune;

namespace ElvoLor.Tests
{
    public class Export_Tests
    {
        private readonly ITestOutputHelper Uscita;

        public Export_Tests(ITestOutputHelper Uscita)
        {
            this.Uscita = Uscita;
        }

        // Runs the export command with the user's answers: in the options dialog the file (and Word when asked),
        // then Utente's in the review grid and the dialogs it opens.
        private Result Esporta(IExternalCommand Comando, UIApplication App, string File_Office, bool Word, Func<WinForms.Form, Action> Utente)
        {
            using (Pilota P = new Pilota(F =>
            {
                if (F is KernelSelezione.Form_Sel_Cmpt)
                {
                    return () =>
                    {
                        if (Word) Controllo<WinForms.RadioButton>(F, "Chk_File_Word").Checked = true;
                        Controllo<WinForms.TextBox>(F, "Txt_File_Generato_Office").Text = File_Office;
                        Controllo<WinForms.Button>(F, "Btn_Prosegui").PerformClick();
                    };
                }
                return Utente(F);
            }))
            {
                Result Esito = Esegui(Comando, App, Selezione(App));
                foreach (string V in P.Visti) Uscita.WriteLine(V);
                Assert.False(P.Scaduto);
                return Esito;
            }
        }

        private static readonly string[] Righe_Attese =
        {
            "A.01 | Muratura esterna - (IdEnt: 5) |  | 5 |  | 3 | False",
            "A.01 | Muratura esterna - (IdEnt: 6) |  | 4 |  | 3 | False",
            "A.01 | Vano finestra - (IdEnt: 5) |  | 1,2 |  | 1,5 | True",
            "A.01 | Vano finestra - (IdEnt: 6) |  | 1,2 |  | 1,5 | True",
            "B.02 | Pavimento aula (IdEnt: -4) |  | 20 |  |  | False",
        };

        [Fact]
        public void Esportazione_in_Excel_dalla_griglia()
        {
            string Cartella = Cartella_Nuova();
            UIApplication App = Prepara(Cartella);
            string Computo = Path.Combine(Cartella, "Computo.xlsx");
            List<string> Griglia = null;

            Result Esito = Esporta(new Kernel.BIM_Esporta_Misurazioni(), App, Computo, false, F => F is KernelElEntExp.Form_ElEntExp ? () =>
            {
                Griglia = Righe(F);
                Controllo<WinForms.Button>(F, "Btn_Genera_Computo").PerformClick();
            } : (Action)null);

            Assert.Equal(Result.Succeeded, Esito);
            Assert.Equal(Righe_Attese, Griglia);
            var Celle = GalraRo_Avvio.Celle(Computo, "Computo");
            foreach (var C in Celle) Uscita.WriteLine(C.Key + " = " + C.Value.Valore + " | " + C.Value.Formula);
        }

        [Fact]
        public void Esportazione_in_Word()
        {
            string Cartella = Cartella_Nuova();
            UIApplication App = Prepara(Cartella);
            string Computo = Path.Combine(Cartella, "Computo.docx");

            Result Esito = Esporta(new Kernel.BIM_Esporta_Misurazioni(), App, Computo, true, F => F is KernelElEntExp.Form_ElEntExp ?
                () => Controllo<WinForms.Button>(F, "Btn_Genera_Computo").PerformClick() : (Action)null);

            Assert.Equal(Result.Succeeded, Esito);
            foreach (string P in GalraRo_Avvio.Paragrafi(Computo)) Uscita.WriteLine(P);
        }

        [Fact]
        public void Esportazione_Quick()
        {
            string Cartella = Cartella_Nuova();
            UIApplication App = Prepara(Cartella);
            string Computo = Path.Combine(Cartella, "Computo.xlsx");
            // What an earlier export of the session leaves: the quick mode on and the file chosen then.
            Dichiarazioni_Globali.Qucik_Computo = true;
            Dichiarazioni_Globali.UltimoComputoGenerato = Computo;

            Result Esito = Esporta(new Kernel.BIM_Esporta_Misurazioni_Quick(), App, Computo, false, F => null);

            Assert.Equal(Result.Succeeded, Esito);
            var Celle = GalraRo_Avvio.Celle(Computo, "Computo");
            foreach (var C in Celle) Uscita.WriteLine(C.Key + " = " + C.Value.Valore + " | " + C.Value.Formula);
        }

        [Fact]
        public void Griglia_copiata_negli_appunti()
        {
            UIApplication App = Prepara(Cartella_Nuova());
            string Appunti = null;

            Esporta(new Kernel.BIM_Esporta_Misurazioni(), App, "", false, F => F is KernelElEntExp.Form_ElEntExp ? () =>
            {
                Controllo<WinForms.Button>(F, "Btn_CopiaNegliAppunti").PerformClick();
                Appunti = WinForms.Clipboard.GetText();
                Controllo<WinForms.Button>(F, "Btn_Chiudi").PerformClick();
            } : (Action)null);

            Uscita.WriteLine(Appunti);
        }

        [Fact]
        public void Ordinamento_personalizzato()
        {
            UIApplication App = Prepara(Cartella_Nuova());
            List<string> Griglia = null;

            try
            {
                Esporta(new Kernel.BIM_Esporta_Misurazioni(), App, "", false, F =>
                {
                    if (F is Ordinamento.Form_Ordinamento)
                    {
                        return () =>
                        {
                            WinForms.DataGridView Chiavi = Controllo<WinForms.DataGridView>(F, "Griglia_Chiavi");
                            Chiavi[0, 0].Value = true;
                            Chiavi[1, 0].Value = Kernel_Lingua.cl.Str(1218);
                            Chiavi[2, 0].Value = Kernel_Lingua.cl.Str(1201);
                            Controllo<WinForms.Button>(F, "Btn_Salva").PerformClick();
                        };
                    }
                    return F is KernelElEntExp.Form_ElEntExp ? () =>
                    {
                        Controllo<WinForms.Button>(F, "Btn_Ordinamento").PerformClick();
                        Griglia = Righe(F);
                        Controllo<WinForms.Button>(F, "Btn_Chiudi").PerformClick();
                    } : (Action)null;
                });
            }
            finally
            {
                File.Delete(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml");
            }
            foreach (string R in Griglia) Uscita.WriteLine(R);
        }
    }
}
