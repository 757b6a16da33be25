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
    // K6: the export of quantities from its commands, through the options dialog and the review grid, to the
    // document written by "ElvoLor - Office.exe".
    public class Export_Tests
    {
        private readonly ITestOutputHelper Uscita;
        private List<string> Visti;

        public Export_Tests(ITestOutputHelper Uscita)
        {
            this.Uscita = Uscita;
        }

        // Runs the command with the user's answers: in the options dialog the file (and Word when asked), then
        // Utente's in the review grid and in the dialogs it opens; the other dialogs are closed.
        private Result Esporta(string Comando, UIApplication App, string File_Office, bool Word, Func<WinForms.Form, Action> Utente)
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
                string Messaggio = "";
                Result Esito = RevitHost.Comandi.Esegui(Comando, App, Selezione(App), ref Messaggio);
                Visti = P.Visti;
                foreach (string V in Visti) Uscita.WriteLine(V);
                Assert.False(P.Scaduto);
                return Esito;
            }
        }

        private static Func<WinForms.Form, Action> Nella_Griglia(Action<WinForms.Form> Azione)
        {
            return F => F is KernelElEntExp.Form_ElEntExp ? () => Azione(F) : (Action)null;
        }

        private static void Clic(WinForms.Form F, string Pulsante)
        {
            Controllo<WinForms.Button>(F, Pulsante).PerformClick();
        }

        [Fact]
        public void Esportazione_in_Excel_dalla_griglia()
        {
            string Cartella = Cartella_Nuova();
            UIApplication App = Prepara(Cartella);
            string Computo = Path.Combine(Cartella, "Computo.xlsx");
            List<string> Griglia = null;

            Result Esito = Esporta("Kernel.BIM_Esporta_Misurazioni", App, Computo, false, Nella_Griglia(F =>
            {
                Griglia = Righe(F);
                Clic(F, "Btn_Genera_Computo");
            }));

            foreach (string R in Griglia) Uscita.WriteLine("GRIGLIA " + R);
            foreach (var C in GalraRo_Avvio.Celle(Computo, "Computo")) Uscita.WriteLine("CELLA " + C.Key + " = " + C.Value.Valore + " | " + C.Value.Formula);
            Assert.Equal(Result.Succeeded, Esito);
            // Walls 5 m and 4 m long, 3 m high, each less its window; the floor's 20 m².
            Assert.Equal(new[]
            {
                "A.01 | Muratura esterna - (IdEnt: 5) |  | 5 |  | 3 | False",
                "A.01 | Muratura esterna - (IdEnt: 6) |  | 4 |  | 3 | False",
                "A.01 | Vano finestra - (IdEnt: 5) |  | 1,2 |  | 1,5 | True",
                "A.01 | Vano finestra - (IdEnt: 6) |  | 1,2 |  | 1,5 | True",
                "B.02 | Pavimento aula |  | 20 |  |  | False",
            }, Griglia);
            var Celle = GalraRo_Avvio.Celle(Computo, "Computo");
            Assert.Equal(new[] { "A.01", "Muratura esterna - (IdEnt: 5)", "5,000", "3,000", "Muratura esterna - (IdEnt: 6)", "4,000", "Vano finestra - (IdEnt: 5)", "1,200", "1,500",
                                 "Vano finestra - (IdEnt: 6)", "B.02", "Pavimento aula (IdEnt: -4)", "20,000" },
                         new[] { "B6", "C7", "E7", "G7", "C8", "E8", "C9", "E9", "G9", "C10", "B13", "C14", "E14" }.Select(c => Celle[c].Valore));
            Assert.Equal(new[] { "PRODOTTO(R7C100;R7C101;R7C102;R7C103)", "PRODOTTO(R9C100;R9C101;R9C102;R9C103) * -1", "SOMMA(R7C8:R10C8)" },
                         new[] { "H7", "H9", "H11" }.Select(c => Celle[c].Formula));
        }

        [Fact]
        public void Esportazione_in_Word()
        {
            string Cartella = Cartella_Nuova();
            UIApplication App = Prepara(Cartella);
            string Computo = Path.Combine(Cartella, "Computo.docx");

            Result Esito = Esporta("Kernel.BIM_Esporta_Misurazioni", App, Computo, true, Nella_Griglia(F => Clic(F, "Btn_Genera_Computo")));

            Assert.Equal(Result.Succeeded, Esito);
            List<string> Testo = GalraRo_Avvio.Paragrafi(Computo);
            foreach (string R in Testo) Uscita.WriteLine("PAR " + R.Replace("\t", "\\t"));
            Assert.Contains("\t\tMuratura esterna - (IdEnt: 5)\t\t5,000\t\t3,000\t15,000", Testo);
            Assert.Contains("\t\tVano finestra - (IdEnt: 6)\t\t1,200\t\t1,500\t-1,800", Testo);
            Assert.Contains("\t\tSommano m2\t\t\t\t\t23,400\t€ 45,50\t€ 1064,70", Testo);
            Assert.Contains("\t\tPavimento aula (IdEnt: -4)\t\t20,000\t\t\t20,000", Testo);
            Assert.Equal("\t\tTotale\t\t\t\t\t\t\t€ 1664,70", Testo.Last());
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

            Result Esito = Esporta("Kernel.BIM_Esporta_Misurazioni_Quick", App, "", false, F => null);

            Assert.Equal(Result.Succeeded, Esito);
            Assert.DoesNotContain(Visti, V => V.StartsWith("Form_"));
            var Celle = GalraRo_Avvio.Celle(Computo, "Computo");
            Assert.Equal(new[] { "Muratura esterna - (IdEnt: 6)", "4,000", "Pavimento aula (IdEnt: -4)", "20,000" }, new[] { "C8", "E8", "C14", "E14" }.Select(c => Celle[c].Valore));
            Assert.EndsWith("* -1", Celle["H10"].Formula);
        }

        [Fact]
        public void Griglia_copiata_negli_appunti()
        {
            UIApplication App = Prepara(Cartella_Nuova());
            string Appunti = null;

            Esporta("Kernel.BIM_Esporta_Misurazioni", App, "", false, Nella_Griglia(F =>
            {
                Clic(F, "Btn_CopiaNegliAppunti");
                Appunti = WinForms.Clipboard.GetText();
                Clic(F, "Btn_Chiudi");
            }));

            Assert.Contains(Visti, V => V.Contains(Kernel_Lingua.cl.Str(4209)));
            string[] Righe_Copiate = Appunti.Trim().Split('\n');
            Assert.Equal(5, Righe_Copiate.Length);
            Assert.Contains("\tVano finestra\tVano finestra - (IdEnt: 6)\t\t\t1,2\t1,2\t\t\t1,5\t1,5\tTrue\tTrue\t", Righe_Copiate[3]);
            Assert.Contains("\tB.02\tPavimento in gres\tm2\t30,00\tPavimento aula\tPavimento aula\t\t\t$Area$\t20\t", Righe_Copiate[4]);
        }

        [Fact]
        public void Ordinamento_personalizzato()
        {
            UIApplication App = Prepara(Cartella_Nuova());
            List<string> Griglia = null;

            try
            {
                Esporta("Kernel.BIM_Esporta_Misurazioni", App, "", false, F =>
                {
                    if (F is Ordinamento.Form_Ordinamento)
                    {
                        return () =>
                        {
                            WinForms.DataGridView Chiavi = Controllo<WinForms.DataGridView>(F, "Griglia_Chiavi");
                            Chiavi[0, 0].Value = true;
                            Chiavi[1, 0].Value = Kernel_Lingua.cl.Str(1216);
                            Chiavi[2, 0].Value = Kernel_Lingua.cl.Str(1201);
                            Clic(F, "Btn_Salva");
                        };
                    }
                    return Nella_Griglia(G =>
                    {
                        Clic(G, "Btn_Ordinamento");
                        Griglia = Righe(G);
                        Clic(G, "Btn_Chiudi");
                    })(F);
                });
            }
            finally
            {
                File.Delete(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml");
            }

            // By description, descending.
            Assert.Equal(new[] { "Vano finestra - (IdEnt: 6)", "Vano finestra - (IdEnt: 5)", "Pavimento aula", "Muratura esterna - (IdEnt: 6)", "Muratura esterna - (IdEnt: 5)" },
                         Griglia.Select(R => R.Split('|')[1].Trim()));
        }
    }
}
