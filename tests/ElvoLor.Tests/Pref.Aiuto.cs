using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Parameter = Autodesk.Revit.DB.Parameter;
using Control = System.Windows.Forms.Control;

namespace ElvoLor.Tests
{
    // Preferences and their dialogs as a user runs them: a small model in a temp folder, a command or form opened as
    // the code opens it, its modal dialogs driven from a timer (message boxes answered, their texts kept).
    internal static class Pref_Aiuto
    {
        public static readonly List<string> Messaggi = new List<string>();

        // A wall with instance parameters, its type and one material, the project file Progetto.rvt in Cartella.
        public static UIApplication Modello(string Cartella, out Wall Muro)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            Directory.CreateDirectory(Cartella);
            Document Doc = new Document(Cartella + "\\Progetto.rvt");
            Doc.Aggiungi(new ProjectInfo { Name = "Informazioni progetto" });
            Material Laterizio = Doc.Aggiungi(new Material { Name = "Laterizio" });
            Laterizio.Parameters.Insert(new Parameter("Classe", "A1"));
            Category Muri = new Category(BuiltInCategory.INVALID, "Muri");
            WallType Tipo = Doc.Aggiungi(new WallType { Name = "Muro 30", Category = Muri });
            Tipo.Parameters.Insert(new Parameter("Spessore", 0.98) { Testo_Valore = "30,0" });
            Muro = Doc.Aggiungi(new Wall { Name = "Muro 30", Category = Muri, TypeId = Tipo.Id });
            Muro.Parameters.Insert(new Parameter("Lunghezza", 16.4) { Testo_Valore = "5,00" });
            Muro.Parameters.Insert(new Parameter("Commenti", ""));
            Muro.Parameters.Insert(new Parameter("Contrassegno", "M1"));
            Muro.Imposta_Materiale(Laterizio.Id, 15, 4.5);
            Autodesk.Revit.ApplicationServices.Application Applicazione = new Autodesk.Revit.ApplicationServices.Application();
            Applicazione.Documents.Add(Doc);
            UIApplication App = new UIApplication(Applicazione) { ActiveUIDocument = new UIDocument(Doc) };
            App.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { Muro.Id });
            KernelDichiarazioni.RRD.SetPrgPath();
            return App;
        }

        // The model's .dei as Dichiarazioni_Globali.ScriviDatabase writes it: price items A.01 and B.02, formula 1 (on
        // A.01) used by the wall's type, formula 2 (on B.02) used by nothing.
        public static string Scrivi_Dei(string Cartella, string Nome = "Progetto.dei")
        {
            string Ep(int i, string Tariffa, string Descrizione, string Prezzo) => "<i>" + i + "</i><IdEP>" + i + "</IdEP><Tariffa>" + Tariffa + "</Tariffa><DesRidotta>" + Descrizione
                + "</DesRidotta><DesBreve>" + Descrizione + "</DesBreve><DesEstesa>" + Descrizione + " estesa</DesEstesa><UnMisura>m²</UnMisura><Prezzo1>" + Prezzo
                + "</Prezzo1><TipoFormato></TipoFormato><Versione></Versione><FileNameDocumento></FileNameDocumento>";
            string Frm(int i, int IdEP, string Nome) => "<i>" + i + "</i><IdFrm>" + i + "</IdFrm><IdEP>" + IdEP + "</IdEP><NomeFrm>" + Nome + "</NomeFrm><Commento></Commento><Descrizione></Descrizione>"
                + "<PartiUguali>1</PartiUguali><Lunghezza>$Lunghezza$</Lunghezza><Larghezza></Larghezza><HPeso>3</HPeso><FlagNeg>False</FlagNeg><Multiriga>False</Multiriga><TipoEntita>Muri</TipoEntita>"
                + "<Fase></Fase><Intestazione></Intestazione><Detrazione_Strato>True</Detrazione_Strato><Condizioni></Condizioni>";
            string Dei = Path.Combine(Cartella, Nome);
            File.WriteAllLines(Dei, new[]
            {
                "<Informazioni_Generali>", "<Società>ElvoLor</Società>", "<Prodotto>ElvoLor</Prodotto>", "</Informazioni_Generali>",
                "<TblEP>", Ep(1, "A.01", "Muratura", "45.5"), Ep(2, "B.02", "Pavimento", "30"), "</TblEP>",
                "<TblFrm>", Frm(1, 1, "Muro"), Frm(2, 2, "Pavimento"), "</TblFrm>",
                "<TblCmpt>", "<i>1</i><IdFrm>1</IdFrm><IdEnt>Muro 30</IdEnt><TipoEnt>F</TipoEnt><NumProgMis>1</NumProgMis>", "</TblCmpt>"
            });
            return Dei;
        }

        // A price list as Excel saves it: one row per item, text as shared strings, numbers as numbers.
        public static void Scrivi_Xlsx(string Percorso, params object[][] Righe)
        {
            using (SpreadsheetDocument Documento = SpreadsheetDocument.Create(Percorso, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Libro = Documento.AddWorkbookPart();
                Libro.Workbook = new Workbook();
                WorksheetPart Parte = Libro.AddNewPart<WorksheetPart>();
                SharedStringTablePart Testi = Libro.AddNewPart<SharedStringTablePart>();
                Testi.SharedStringTable = new SharedStringTable();
                SheetData Dati = new SheetData();
                for (int r = 0; r < Righe.Length; r++)
                {
                    Row Riga = new Row { RowIndex = (uint)(r + 1) };
                    for (int c = 0; c < Righe[r].Length; c++)
                    {
                        Cell Cella = new Cell { CellReference = ((char)('A' + c)).ToString() + (r + 1) };
                        if (Righe[r][c] is double Numero)
                        {
                            Cella.CellValue = new CellValue(Numero.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            Testi.SharedStringTable.AppendChild(new SharedStringItem(new Text((string)Righe[r][c])));
                            Cella.CellValue = new CellValue((Testi.SharedStringTable.Count() - 1).ToString());
                            Cella.DataType = CellValues.SharedString;
                        }
                        Riga.AppendChild(Cella);
                    }
                    Dati.AppendChild(Riga);
                }
                Parte.Worksheet = new Worksheet(Dati);
                Libro.Workbook.AppendChild(new Sheets(new Sheet { Id = Libro.GetIdOfPart(Parte), SheetId = 1, Name = "Listino" }));
            }
        }

        public static string Install => KernelDichiarazioni.RRD.SetPrgPath();

        // Runs Azione (which opens a modal form); each modal form it opens goes once to Guida, run after the timer's tick
        // so that the dialogs Guida opens are driven in turn. Message boxes get Yes/OK, their text kept. Anything still
        // open after Secondi is closed and the test fails.
        public static void Esegui(Action Azione, Action<Form> Guida, int Secondi = 60)
        {
            Messaggi.Clear();
            HashSet<Form> Viste = new HashSet<Form>();
            Stopwatch Tempo = Stopwatch.StartNew();
            bool Scaduto = false;
            Exception Errore = null;
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 100 };
            Timer.Tick += (s, e) =>
            {
                foreach (Form Aperta in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!Aperta.Visible)
                    {
                        continue;
                    }
                    if (Tempo.Elapsed.TotalSeconds > Secondi)
                    {
                        Scaduto = true;
                        Aperta.Close();
                        continue;
                    }
                    if (Viste.Contains(Aperta))
                    {
                        continue;
                    }
                    FieldInfo Testo = Aperta.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (Testo != null)
                    {
                        Viste.Add(Aperta);
                        Messaggi.Add((string)Testo.GetValue(Aperta));
                        MessageBoxButtons Pulsanti = (MessageBoxButtons)Aperta.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Aperta);
                        Aperta.DialogResult = Pulsanti == MessageBoxButtons.YesNo || Pulsanti == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                        Aperta.Close();
                    }
                    else if (Aperta.Modal && (bool)typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Aperta))
                    {
                        // Driven only once shown: a Load that pumps messages must end first.
                        // A dialog shown again (file dialogs are) is driven again.
                        Viste.Add(Aperta);
                        Aperta.VisibleChanged += (o, a) => Viste.Remove(Aperta);
                        Aperta.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                Guida(Aperta);
                            }
                            catch (Exception Eccezione)
                            {
                                Errore = Errore ?? Eccezione;
                                Aperta.Close();
                            }
                        }));
                    }
                }
            };
            Timer.Start();
            try
            {
                Azione();
            }
            finally
            {
                Timer.Stop();
                Timer.Dispose();
            }
            if (Scaduto)
            {
                throw new TimeoutException("Dialogo non chiuso; messaggi: " + string.Join(" | ", Messaggi));
            }
            if (Errore != null)
            {
                throw new Exception("Guida: " + Errore.Message, Errore);
            }
        }

        // Answers a file dialog (Mono shows it as a modal form) with the given file, as if typed and confirmed.
        public static void Scegli_File(Form Dialogo, string Percorso)
        {
            object Proprietario = Dialogo.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dialogo);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Proprietario)).Text = Percorso;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Proprietario, new object[] { null, EventArgs.Empty });
        }

        // Answers a colour dialog (Mono shows it as a modal form) with the given colour.
        public static void Scegli_Colore(Form Dialogo, System.Drawing.Color Colore)
        {
            ((ColorDialog)Dialogo.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dialogo)).Color = Colore;
            Dialogo.DialogResult = DialogResult.OK;
        }

        public static T Controllo<T>(Form Finestra, string Nome) where T : Control
        {
            return (T)Finestra.Controls.Find(Nome, true).First();
        }

        // Calls a handler of the form (private, as the designer wires it) the way its control's event would.
        public static void Evento(object Oggetto, string Gestore, object Mittente = null)
        {
            MethodInfo Metodo = Oggetto.GetType().GetMethod(Gestore, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            Metodo.Invoke(Oggetto, new object[] { Mittente, EventArgs.Empty });
        }

        // Puts back a file of the install folder (or removes it) when the test ends.
        public static IDisposable Conserva(string Nome)
        {
            string Percorso = Path.Combine(Install, Nome);
            byte[] Contenuto = File.Exists(Percorso) ? File.ReadAllBytes(Percorso) : null;
            return new Ripristino(() =>
            {
                if (Contenuto == null) File.Delete(Percorso); else File.WriteAllBytes(Percorso, Contenuto);
            });
        }

        private sealed class Ripristino : IDisposable
        {
            private readonly Action Azione;
            public Ripristino(Action Azione) { this.Azione = Azione; }
            public void Dispose() { Azione(); }
        }
    }
}
