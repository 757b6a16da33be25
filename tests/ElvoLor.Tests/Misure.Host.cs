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

namespace ElvoLor.Tests
{
    // The measurement jobs as a user runs them: a small model with its file in a temp folder, a command run through
    // Execute, and the dialogs it shows driven from a timer (message boxes answered and their texts kept).
    internal static class Misure_Host
    {
        public static string Cartella;
        public static UIApplication App;
        public static Wall Muro;
        public static FamilyInstance Porta;
        public static Material Laterizio;
        public static readonly List<string> Messaggi = new List<string>();

        // Two levels, a wall of a basic type (two layers) with a door, a floor; the project file Progetto.rvt.
        public static UIApplication Crea_Modello()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            Cartella = Path.Combine(Path.GetTempPath(), "ElvoLor_Misure_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Cartella);
            Document Doc = new Document(Cartella.Replace('/', '\\') + "\\Progetto.rvt");
            Doc.ActiveView = Doc.Aggiungi(new Autodesk.Revit.DB.View { Name = "Piano terra", ViewType = ViewType.FloorPlan });
            Doc.Aggiungi(new ProjectInfo { Name = "Informazioni progetto" });
            Level Terra = Doc.Aggiungi(new Level { Name = "Piano terra" });
            Doc.Aggiungi(new Level { Name = "Piano primo" });
            Laterizio = Doc.Aggiungi(new Material { Name = "Laterizio", MaterialCategory = "Muratura" });
            Material Intonaco = Doc.Aggiungi(new Material { Name = "Intonaco", MaterialCategory = "Finitura" });
            Category Muri = new Category(BuiltInCategory.INVALID, "Muri");

            CompoundStructure Strati = new CompoundStructure();
            Strati.Aggiungi_Strato(Intonaco.Id, 0.05, Funzione_Strato.Finitura_1);
            Strati.Aggiungi_Strato(Laterizio.Id, 0.9, Funzione_Strato.Struttura);
            WallType Tipo_Muri = Doc.Aggiungi(new WallType { Name = "Muro base 30", Kind = Autodesk.Revit.DB.Tipo_Muro.Basic, Category = Muri, Struttura = Strati });
            Muro = Doc.Aggiungi(new Wall { Name = "Muro base 30", Category = Muri, TypeId = Tipo_Muri.Id, LevelId = Terra.Id, Width = 0.98 });
            Muro.Parameters.Insert(new Parameter("Lunghezza", StorageType.Double, 16.4042) { Testo_Valore = "5,00" });
            Muro.Parameters.Insert(new Parameter("Altezza non collegata", StorageType.Double, 9.8425) { Testo_Valore = "3,00" });
            Muro.Imposta_Materiale(Laterizio.Id, 161.46, 145.3);
            Muro.Imposta_Materiale(Intonaco.Id, 161.46, 8.07);

            Family Porte = Doc.Aggiungi(new Family { Name = "Porta singola", Category = new Category(BuiltInCategory.INVALID, "Porte") });
            FamilySymbol Tipo_Porta = Doc.Aggiungi(new FamilySymbol { Name = "90 x 210", Family = Porte, Category = Porte.Category });
            Porta = Doc.Aggiungi(new FamilyInstance { Name = "90 x 210", Category = Porte.Category, TypeId = Tipo_Porta.Id, Host = Muro, LevelId = Terra.Id });

            Category Pavimenti = new Category(BuiltInCategory.INVALID, "Pavimenti");
            FloorType Tipo_Pavimento = Doc.Aggiungi(new FloorType { Name = "Solaio 25", Category = Pavimenti });
            Doc.Aggiungi(new Floor { Name = "Solaio 25", Category = Pavimenti, TypeId = Tipo_Pavimento.Id, LevelId = Terra.Id });

            Autodesk.Revit.ApplicationServices.Application Applicazione = new Autodesk.Revit.ApplicationServices.Application();
            Applicazione.Documents.Add(Doc);
            App = new UIApplication(Applicazione) { ActiveUIDocument = new UIDocument(Doc) };
            KernelDichiarazioni.Dichiarazioni_Globali.FCarDb = false;
            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            return App;
        }

        public static string File_Dei => Path.Combine(Cartella, "Progetto.dei");

        // Runs the command on the selection; each form it opens (not a message box) goes once to Guida, which drives it
        // as a user would and closes it. Message boxes get Risposta's answer (OK/Yes by default) and their text is kept.
        // Anything still open after Secondi is closed, and the test fails.
        public static Result Esegui(IExternalCommand Comando, IEnumerable<ElementId> Selezione, Action<Form> Guida, Func<string, DialogResult> Risposta = null, int Secondi = 60)
        {
            Messaggi.Clear();
            App.ActiveUIDocument.Selection.SetElementIds(Selezione.ToList());
            HashSet<Form> Viste = new HashSet<Form>();
            Stopwatch Tempo = Stopwatch.StartNew();
            bool Scaduto = false;
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 100 };
            Timer.Tick += (s, e) =>
            {
                foreach (Form Aperta in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!Aperta.Visible || Viste.Contains(Aperta))
                    {
                        continue;
                    }
                    if (Tempo.Elapsed.TotalSeconds > Secondi)
                    {
                        Scaduto = true;
                        Aperta.Close();
                        continue;
                    }
                    FieldInfo Testo = Aperta.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (Testo != null)
                    {
                        Viste.Add(Aperta);
                        string Messaggio = (string)Testo.GetValue(Aperta);
                        Messaggi.Add(Messaggio);
                        Aperta.DialogResult = Risposta == null ? Risposta_Predefinita(Aperta) : Risposta(Messaggio);
                        Aperta.Close();
                    }
                    else if (Aperta.Modal)
                    {
                        Viste.Add(Aperta);
                        Guida(Aperta);
                    }
                }
            };
            Timer.Start();
            try
            {
                string Messaggio = "";
                return Comando.Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
            }
            finally
            {
                Timer.Stop();
                Timer.Dispose();
                if (Scaduto)
                {
                    throw new TimeoutException("Dialogo non chiuso; messaggi: " + string.Join(" | ", Messaggi));
                }
            }
        }

        private static DialogResult Risposta_Predefinita(Form Messaggio)
        {
            FieldInfo Pulsanti = Messaggio.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
            MessageBoxButtons Tipo = (MessageBoxButtons)Pulsanti.GetValue(Messaggio);
            return Tipo == MessageBoxButtons.YesNo || Tipo == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
        }

        // A control of the form by name, wherever it sits.
        public static T Controllo<T>(Form Finestra, string Nome) where T : Control
        {
            return (T)Finestra.Controls.Find(Nome, true).First();
        }

        // Calls a handler of the form (private, as the designer wires it) the way its control's event would.
        public static void Evento(object Oggetto, string Gestore, object Mittente = null)
        {
            MethodInfo Metodo = Oggetto.GetType().GetMethod(Gestore, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            Metodo.Invoke(Oggetto, Metodo.GetParameters().Length == 0 ? null : new object[] { Mittente, EventArgs.Empty });
        }
    }
}
