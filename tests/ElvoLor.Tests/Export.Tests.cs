using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Xunit;
using WinForms = System.Windows.Forms;
using static ElvoLor.Tests.Export_Comune;
using static ElvoLor.Tests.Dialoghi;

namespace ElvoLor.Tests
{
    // The export of quantities from its commands, through the options dialog and the review grid, to the
    // document written by "ElvoLor - Office.exe".
    public class Export_Tests
    {
        // Runs the command with the user's answers: in the options dialog (when File_Office is given) the file, and Word
        // when asked; every other form goes to Utente. Past two minutes the Office program is ended and the test fails.
        private static Result Esporta(string Comando, UIApplication App, string File_Office, bool Word, Action<WinForms.Form> Utente)
        {
            string Messaggio = "";
            Result Esito = Result.Failed;
            Esegui(() => Esito = RevitHost.Comandi.Esegui(Comando, App, Selezione(App), ref Messaggio), F =>
            {
                if (File_Office == null || !(F is KernelSelezione.Form_Sel_Cmpt))
                {
                    Utente(F);
                    return;
                }
                if (Word) Controllo<WinForms.RadioButton>(F, "Chk_File_Word").Checked = true;
                Controllo<WinForms.TextBox>(F, "Txt_File_Generato_Office").Text = File_Office;
                Clic(F, "Btn_Prosegui");
            }, null, 120, Termina_Office);
            return Esito;
        }

        private static void Clic(WinForms.Form F, string Pulsante)
        {
            Controllo<WinForms.Button>(F, Pulsante).PerformClick();
        }

        [Fact]
        public void Esportazione_in_Excel_dalla_griglia()
        {
            UIApplication App = Prepara(out string Cartella);
            List<string> Griglia = null;
            Result Esito = Result.Failed;

            // From the host's window, which the dialogs disable while they are open; the options dialog keeps its
            // default file, beside the model.
            using (WinForms.Form Host = new RevitHost.Form_Host(App))
            {
                Host.Show();
                Esito = Esporta("Kernel.BIM_Esporta_Misurazioni", App, null, false, F =>
                {
                    if (F is KernelSelezione.Form_Sel_Cmpt)
                    {
                        Clic(F, "Btn_Prosegui");
                        return;
                    }
                    Griglia = Righe(F);
                    Clic(F, "Btn_Genera_Computo");
                });
                Assert.True(Host.Enabled);
            }

            Assert.Equal(Result.Succeeded, Esito);
            // The three outer walls (6, 4 and 6 m long, 3 m high), the window in the first one as a deduction,
            // the inner wall (4 m) with its length doubled by the rule's formula, the floor's 24 m².
            Assert.Equal(new[]
            {
                "A.01 | Muratura esterna - (IdEnt: 12) |  | 6 |  | 3 | False",
                "A.01 | Muratura esterna - (IdEnt: 13) |  | 4 |  | 3 | False",
                "A.01 | Muratura esterna - (IdEnt: 15) |  | 6 |  | 3 | False",
                "A.01 | Vano finestra - (IdEnt: 12) |  | 1,2 |  | 1,5 | True",
                "A.01 | Tramezzo doppio - (IdEnt: 14) |  | 4*2 |  | 3 | False",
                "B.02 | Pavimento aula |  | 24 |  |  | False",
            }, Griglia);
            var Celle = GalraRo_Avvio.Celle(Path.Combine(Cartella, "progetto.XLSX"), "Computo");
            Assert.Equal(new[] { "A.01", "Muratura esterna - (IdEnt: 12)", "6,000", "3,000", "Muratura esterna - (IdEnt: 13)", "4,000", "Vano finestra - (IdEnt: 12)", "1,200", "1,500",
                                 "Tramezzo doppio - (IdEnt: 14)", "8,000", "B.02", "Pavimento aula (IdEnt: -5)", "24,000" },
                         new[] { "B6", "C7", "E7", "G7", "C8", "E8", "C10", "E10", "G10", "C11", "E11", "B14", "C15", "E15" }.Select(c => Celle[c].Valore));
            Assert.Equal(new[] { "PRODOTTO(R7C100;R7C101;R7C102;R7C103)", "PRODOTTO(R10C100;R10C101;R10C102;R10C103) * -1", "SOMMA(R7C8:R11C8)" },
                         new[] { "H7", "H10", "H12" }.Select(c => Celle[c].Formula));
        }

        [Fact]
        public void Esportazione_in_Word()
        {
            UIApplication App = Prepara(out string Cartella);
            string Computo = Path.Combine(Cartella, "Computo.docx");

            Result Esito = Esporta("Kernel.BIM_Esporta_Misurazioni", App, Computo, true, F => Clic(F, "Btn_Genera_Computo"));

            Assert.Equal(Result.Succeeded, Esito);
            List<string> Testo = GalraRo_Avvio.Paragrafi(Computo);
            Assert.Contains("\t\tMuratura esterna - (IdEnt: 13)\t\t4,000\t\t3,000\t12,000", Testo);
            Assert.Contains("\t\tVano finestra - (IdEnt: 12)\t\t1,200\t\t1,500\t-1,800", Testo);
            Assert.Contains("\t\tTramezzo doppio - (IdEnt: 14)\t\t8,000\t\t3,000\t24,000", Testo);
            Assert.Contains("\t\tSommano m2\t\t\t\t\t70,200\t€ 45,50\t€ 3194,10", Testo);
            Assert.Contains("\t\tPavimento aula (IdEnt: -5)\t\t24,000\t\t\t24,000", Testo);
            Assert.Equal("\t\tTotale\t\t\t\t\t\t\t€ 3914,10", Testo.Last());
        }

        [Fact]
        public void Esportazione_Quick()
        {
            UIApplication App = Prepara(out string Cartella);
            string Computo = Path.Combine(Cartella, "Computo.xlsx");
            // The floor's rule as an older .dei may hold it: id 9 in the table's fourth place.
            string Dei = Path.Combine(Cartella, "progetto.dei");
            File.WriteAllLines(Dei, File.ReadAllLines(Dei).Select(R => R.StartsWith("<i>4</i><IdFrm>4</IdFrm>") ? R.Replace("<IdFrm>4</IdFrm>", "<IdFrm>9</IdFrm>") : R));
            // What an earlier export of the session leaves: the quick mode on and the file chosen then.
            Dichiarazioni_Globali.Qucik_Computo = true;
            Dichiarazioni_Globali.UltimoComputoGenerato = Computo;

            // No answer from the user: the options dialog confirms itself; any form still open is closed (no file then).
            Result Esito = Esporta("Kernel.BIM_Esporta_Misurazioni_Quick", App, null, false, F => F.Close());

            Assert.Equal(Result.Succeeded, Esito);
            var Celle = GalraRo_Avvio.Celle(Computo, "Computo");
            Assert.Equal(new[] { "Muratura esterna - (IdEnt: 13)", "4,000", "Pavimento aula (IdEnt: -5)", "24,000" }, new[] { "C8", "E8", "C15", "E15" }.Select(c => Celle[c].Valore));
            Assert.EndsWith("* -1", Celle["H10"].Formula);
        }

        [Fact]
        public void Griglia_copiata_negli_appunti()
        {
            UIApplication App = Prepara(out _);
            string Appunti = null;

            Esporta("Kernel.BIM_Esporta_Misurazioni", App, "", false, F =>
            {
                Clic(F, "Btn_CopiaNegliAppunti");
                Appunti = WinForms.Clipboard.GetText();
                Clic(F, "Btn_Chiudi");
            });

            Assert.Contains(Kernel_Lingua.cl.Str(4209), Visti);
            string[] Righe_Copiate = Appunti.Trim().Split('\n');
            Assert.Equal(6, Righe_Copiate.Length);
            Assert.Contains("\tVano finestra\tVano finestra - (IdEnt: 12)\t\t\t1,2\t1,2\t\t\t1,5\t1,5\tTrue\tTrue\t", Righe_Copiate[3]);
            Assert.Contains("\tB.02\tPavimento in gres\tm2\t30,00\tPavimento aula\tPavimento aula\t\t\t$Area$\t24\t", Righe_Copiate[5]);
        }

        [Fact]
        public void Ordinamento_personalizzato()
        {
            UIApplication App = Prepara(out _);
            List<string> Griglia = null;

            try
            {
                Esporta("Kernel.BIM_Esporta_Misurazioni", App, "", false, F =>
                {
                    if (F is Ordinamento.Form_Ordinamento)
                    {
                        WinForms.DataGridView Chiavi = Controllo<WinForms.DataGridView>(F, "Griglia_Chiavi");
                        Chiavi[0, 0].Value = true;
                        Chiavi[1, 0].Value = Kernel_Lingua.cl.Str(1216);
                        Chiavi[2, 0].Value = Kernel_Lingua.cl.Str(1201);
                        Clic(F, "Btn_Salva");
                        return;
                    }
                    Clic(F, "Btn_Ordinamento");
                    Griglia = Righe(F);
                    Clic(F, "Btn_Chiudi");
                });
            }
            finally
            {
                File.Delete(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml");
            }

            // By description, descending.
            Assert.Equal(new[] { "Vano finestra - (IdEnt: 12)", "Tramezzo doppio - (IdEnt: 14)", "Pavimento aula", "Muratura esterna - (IdEnt: 15)", "Muratura esterna - (IdEnt: 13)", "Muratura esterna - (IdEnt: 12)" },
                         Griglia.Select(R => R.Split('|')[1].Trim()));
        }
    }
}
