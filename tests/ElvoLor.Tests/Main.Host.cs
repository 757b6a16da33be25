using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using KernelDichiarazioni;

namespace ElvoLor.Tests
{
    // The example's model for the Form_Main tests, as in a new session, with the elements they act on found by
    // class and name: the ground-floor outer wall hosting the door, the inner wall, the door, the active plan.
    internal static class Main_Host
    {
        public static string Cartella;
        public static UIApplication App;
        public static Wall Muro, Muro_2;
        public static FamilyInstance Porta;
        public static View Pianta;

        public static UIApplication Nuovo_Modello()
        {
            Dichiarazioni_Globali.FCarDb = false;
            Dichiarazioni_Globali.Nascondi_Entita_Non_Associate = Dichiarazioni_Globali.Visualizza_Entita_Associate = Dichiarazioni_Globali.Visualizza_Entita_Non_Associate = false;
            Dichiarazioni_Globali.FiltraPerTariffa = false;
            Dichiarazioni_Globali.FiltroTariffeDaVisualizzare = "";
            Dichiarazioni_Globali.Codice_Lingua = "";
            Cartella = Path.Combine(Path.GetTempPath(), "elvolor-main-" + Guid.NewGuid().ToString("N"));
            App = RevitHost.Modello.Crea(Cartella);
            Document Doc = App.ActiveUIDocument.Document;
            Porta = new FilteredElementCollector(Doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Single(f => f.Category.Name == "Porte");
            Muro = (Wall)Porta.Host;
            Muro_2 = new FilteredElementCollector(Doc).OfClass(typeof(Wall)).Cast<Wall>().Single(w => w.Name == "Muro interno 12");
            Pianta = Doc.ActiveView;
            return App;
        }

        public static Result Esegui(string Comando, params Element[] Selezione)
        {
            string Messaggio = "";
            return RevitHost.Comandi.Esegui(Comando, App, Selezione.Select(e => e.Id).ToList(), ref Messaggio);
        }

        public static List<ElementId> Visibili()
        {
            return new FilteredElementCollector(App.ActiveUIDocument.Document, Pianta.Id).ToElementIds().ToList();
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
            File.WriteAllLines(Path.Combine(Cartella, "progetto.dei"), Righe);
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
    }
}
