using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;

namespace ElvoLor.Tests
{
    // The host's part for the Form_Main tests, after examples/RevitHost's contract (Modello.Crea, Comandi.Esegui):
    // a small model in a document beside which the .dei sits (the add-in's shared parameters present as data on
    // the types and elements), a command run through Execute, and the dialogs that open closed by a timer.
    internal static class Main_Host
    {
        public static Wall Muro, Muro_2;
        public static FamilyInstance Porta;
        public static View Pianta;
        public static string Cartella;
        public static readonly string[] Parametri_Tipo = { Kernel_Lingua.cl.Par_Tipo_A, Kernel_Lingua.cl.Par_Tipo_B, Kernel_Lingua.cl.Par_Tipo_C, Kernel_Lingua.cl.Par_Tipo_D, Kernel_Lingua.cl.Par_Tipo_E };

        public static UIApplication Crea(string Cartella_Modello)
        {
            Cartella = Cartella_Modello;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            Directory.CreateDirectory(Cartella);
            Autodesk.Revit.ApplicationServices.Application App = new Autodesk.Revit.ApplicationServices.Application();
            Document Doc = new Document(Cartella + "\\Progetto.rvt");
            App.Documents.Add(Doc);
            Doc.Aggiungi(new ProjectInfo { Name = "Informazioni progetto" });
            Level Piano = Doc.Aggiungi(new Level { Name = "Piano terra" });
            WallType Muro_30 = Doc.Aggiungi(new WallType { Name = "Muro 30", Kind = Tipo_Muro.Basic });
            WallType Muro_20 = Doc.Aggiungi(new WallType { Name = "Muro 20", Kind = Tipo_Muro.Basic });
            Family Famiglia_Porta = Doc.Aggiungi(new Family { Name = "Porta" });
            FamilySymbol Porta_80 = Doc.Aggiungi(new FamilySymbol { Name = "Porta 80x210", Family = Famiglia_Porta });
            foreach (ElementType Tipo in new ElementType[] { Muro_30, Muro_20, Porta_80 })
            {
                foreach (string Nome in Parametri_Tipo)
                {
                    Tipo.Parameters.Insert(new Parameter(Nome, StorageType.String, ""));
                }
            }
            Muro = Elemento(Doc, new Wall { Name = "Muro 30", TypeId = Muro_30.Id, LevelId = Piano.Id, Category = new Category(BuiltInCategory.INVALID, "Muri"),
                Location = new LocationCurve { Curve = new Curve(new XYZ(0, 0, 0), new XYZ(10, 0, 0)) } });
            Muro_2 = Elemento(Doc, new Wall { Name = "Muro 20", TypeId = Muro_20.Id, LevelId = Piano.Id, Category = new Category(BuiltInCategory.INVALID, "Muri"),
                Location = new LocationCurve { Curve = new Curve(new XYZ(0, 5, 0), new XYZ(10, 5, 0)) } });
            Porta = Elemento(Doc, new FamilyInstance { Name = "Porta 80x210", TypeId = Porta_80.Id, LevelId = Piano.Id, Host = Muro, Category = new Category(BuiltInCategory.INVALID, "Porte"),
                Location = new LocationPoint { Point = new XYZ(3, 0, 0) } });
            Pianta = Doc.Aggiungi(new View { Name = "Pianta piano terra", ViewType = ViewType.FloorPlan });
            Doc.ActiveView = Pianta;
            UIApplication UIApp = new UIApplication(App);
            UIApp.ActiveUIDocument = new UIDocument(Doc);
            return UIApp;
        }

        private static T Elemento<T>(Document Doc, T El) where T : Element
        {
            El.Parameters.Insert(new Parameter("Contrassegno", StorageType.String, "", BuiltInParameter.ALL_MODEL_MARK));
            El.Parameters.Insert(new Parameter("Id univoco", StorageType.String, ""));
            return Doc.Aggiungi(El);
        }

        // A fresh model in a new folder, as in a new session: the .dei read again, the language table and the show/hide choices reset.
        public static UIApplication Nuovo_Modello()
        {
            Dichiarazioni_Globali.FCarDb = false;
            Dichiarazioni_Globali.Nascondi_Entita_Non_Associate = Dichiarazioni_Globali.Visualizza_Entita_Associate = Dichiarazioni_Globali.Visualizza_Entita_Non_Associate = false;
            Dichiarazioni_Globali.FiltraPerTariffa = false;
            Dichiarazioni_Globali.FiltroTariffeDaVisualizzare = "";
            Dichiarazioni_Globali.Codice_Lingua = "";
            return Crea(Path.Combine(Path.GetTempPath(), "elvolor-main-" + Guid.NewGuid().ToString("N")));
        }

        // The .dei beside the model with one measurement rule (price item Tariffa) associated to each given element id
        // or type name, as Dichiarazioni_Globali.ScriviDatabase writes it; the job reads it.
        public static void Associa(string Tariffa, params string[] Id_Entita)
        {
            List<string> Righe = new List<string> { "<TblEP>",
                "<i>1</i><IdEP>1</IdEP><Tariffa>" + Tariffa + "</Tariffa><DesRidotta>Voce</DesRidotta><DesBreve>Voce</DesBreve><DesEstesa>Voce</DesEstesa><UnMisura>m²</UnMisura><Prezzo1>10,00</Prezzo1>"
                + "<TipoFormato></TipoFormato><Versione></Versione><FileNameDocumento></FileNameDocumento>", "</TblEP>", "<TblFrm>",
                "<i>1</i><IdFrm>1</IdFrm><IdEP>1</IdEP><NomeFrm>Misura</NomeFrm><Commento></Commento><Descrizione>Misura</Descrizione><PartiUguali></PartiUguali><Lunghezza></Lunghezza>"
                + "<Larghezza></Larghezza><HPeso></HPeso><FlagNeg>False</FlagNeg><Multiriga>False</Multiriga><TipoEntita>Muri</TipoEntita><Fase></Fase><Intestazione></Intestazione>"
                + "<Detrazione_Strato>False</Detrazione_Strato><Condizioni></Condizioni>", "</TblFrm>", "<TblCmpt>" };
            for (int i = 0; i < Id_Entita.Length; i++)
            {
                Righe.Add("<i>" + (i + 1) + "</i><IdFrm>1</IdFrm><IdEnt>" + Id_Entita[i] + "</IdEnt><TipoEnt>E</TipoEnt><NumProgMis>" + (i + 1) + "</NumProgMis>");
            }
            Righe.Add("</TblCmpt>");
            File.WriteAllLines(Path.Combine(Cartella, "Progetto.dei"), Righe);
        }

        // A recording xdg-open first in PATH, so that a shell start opens nothing; returns the file it writes to.
        public static string Shell_Registrata()
        {
            string Cartella_Shell = Path.Combine(Cartella, "shell");
            Directory.CreateDirectory(Cartella_Shell);
            string Registro = Path.Combine(Cartella_Shell, "aperte.txt");
            File.WriteAllText(Path.Combine(Cartella_Shell, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + Registro + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(Cartella_Shell, "xdg-open") + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", Cartella_Shell + ":" + Environment.GetEnvironmentVariable("PATH"));
            return Registro;
        }

        public static Result Esegui(string Nome_Comando, UIApplication App, ICollection<ElementId> Selezione, ref string Messaggio)
        {
            App.ActiveUIDocument.Selection.SetElementIds(Selezione ?? new List<ElementId>());
            Type Tipo = typeof(Kernel.Command).Assembly.GetType(Nome_Comando, true);
            IExternalCommand Comando = (IExternalCommand)Activator.CreateInstance(Tipo);
            return Comando.Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
        }

        // Runs Azione while a timer hands every dialog that opens to Risposta, which closes it; a message box
        // Risposta leaves is closed (answered Cancel/No). Returns the text of each dialog shown
        // (a message box's message, another form's title). Past Secondi every open dialog is closed and the test fails.
        public static List<string> Con_Dialoghi(Action Azione, Func<Form, bool> Risposta = null, int Secondi = 20)
        {
            List<string> Visti = new List<string>();
            HashSet<Form> Gestiti = new HashSet<Form>();
            DateTime Limite = DateTime.Now.AddSeconds(Secondi);
            bool Scaduto = false;
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 150 };
            Timer.Tick += (s, e) =>
            {
                foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (DateTime.Now > Limite) { Scaduto = true; F.Close(); continue; }
                    if (!F.Visible || Gestiti.Contains(F)) { continue; }
                    Gestiti.Add(F);
                    string Testo = Testo_Messaggio(F);
                    Visti.Add(Testo ?? F.Text);
                    if (Risposta != null && Risposta(F)) { continue; }
                    if (Testo != null) { F.Close(); }
                }
                if (DateTime.Now > Limite) { Scaduto = true; }
            };
            Timer.Start();
            try { Azione(); }
            finally { Timer.Stop(); Timer.Dispose(); }
            if (Scaduto) { throw new TimeoutException("Dialoghi rimasti aperti: " + string.Join(" | ", Visti)); }
            return Visti;
        }

        // Mono's message box is a form holding its text in a field; other forms give null.
        public static string Testo_Messaggio(Form F)
        {
            System.Reflection.FieldInfo Campo = F.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return Campo == null ? null : (string)Campo.GetValue(F);
        }

        // Answers a message box with the given result; false for any other form.
        public static bool Rispondi(Form F, DialogResult Scelta)
        {
            if (Testo_Messaggio(F) == null) { return false; }
            F.DialogResult = Scelta;
            F.Close();
            return true;
        }

        public static T Controllo<T>(Form F, string Nome) where T : Control
        {
            return (T)F.Controls.Find(Nome, true).First();
        }
    }
}
