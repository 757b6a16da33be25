/*
 * Holds the add-in's shared state and helpers, built around the static tables and settings of
 * Dichiarazioni_Globali. AggiornaContesto runs first on each command: it builds the host context
 * object that RRD.Revit and Form_Main.Revit share, fixes the program folder and loads the
 * preferences, and SetPathFileName later acts on that same context. Short keys map onto global
 * preference and window-position fields, which SalvaPreferenze writes to ElvoLor.ini in the
 * program folder. The lookup and store methods scan TblEP, TblFrm and TblCmpt from row 1 up to
 * their Max counters, and the store methods grow those counters. Integra_Wbs and
 * VerificaPresenzaFileCat keep the category file in step with the rules' phases, while the timer
 * and window calls work alongside the external estimating program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.VisualBasic;
using KernelMain;

namespace KernelDichiarazioni
{
    /// <summary>
    /// Shared services of the add-in: the host context, the program folder, the preferences and
    /// the lookups over the measurement tables of Dichiarazioni_Globali.
    /// </summary>
    public class RRD
    {
        /// <summary>
        /// Starts as an empty context, so the static is never null; each successful
        /// AggiornaContesto replaces it with a filled one, and SetPathFileName and
        /// LeggiDatabase_Revit read paths from whatever it holds at that moment.
        /// </summary>
        public static Rvt Revit = new Rvt();
        /// <summary>
        /// Set on every AggiornaContesto call, even one that then returns false, so it can hold
        /// command data with no open document.
        /// </summary>
        public static ExternalCommandData IstanzaRevit;
        /// <summary>
        /// LeggiParametri sets this to the first selected element and leaves the earlier value in
        /// place when nothing is selected.
        /// </summary>
        public static Element Istanza;
        public static Element Simulazione_Elemento;
        public static ParameterSet parametri;
        public static ContextualHelp Url_Help_On_Line;

        /// <summary>
        /// Result of TrovaFrmId kept on this instance, unlike TrovEP, which lives in
        /// Dichiarazioni_Globali; each RRD object sees only its own last lookup.
        /// </summary>
        public RecFormula TrovFrm;
        /// <summary>
        /// Count of the TblPiani rows used through this instance; CaricaPiano appends at this
        /// index, so rows 0..NPiani-1 are filled, although the table itself is reached through the
        /// class and shared.
        /// </summary>
        public int NPiani = 0;
        public Color COL_BIANCO = Color.White;
        public Color COL_NERO = Color.Black;

        /// <summary>
        /// Sw_Computo_Chiudi calls this to move and size the host window; the handle is passed as
        /// an int.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowPos(int hwnd, int hWndInsertAfter, int X, int Y, int Cx, int Cy, int wFlags);

        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Takes the host objects of the running command; false when no project is open.
        /// </summary>
        public bool AggiornaContesto(ExternalCommandData revit, Form_Main FMain, bool Messaggio)
        {
            // Stored before the null checks, so even a failed call replaces the command data of
            // the previous one.
            IstanzaRevit = revit;
            // Any missing link among the command data, the active UI document and its document
            // ends here with false: RRD.Revit keeps the previous context and the preferences are
            // not reloaded.
            if (revit == null || revit.Application.ActiveUIDocument == null || revit.Application.ActiveUIDocument.Document == null)
            {
                return false;
            }
            // A new context is filled in full before it is published, so readers of RRD.Revit
            // never see a half-set object from this call.
            Rvt Contesto = new Rvt();
            Contesto.App = revit.Application.Application;
            Contesto.UIDoc = revit.Application.ActiveUIDocument;
            Contesto.Doc = Contesto.UIDoc.Document;
            Contesto.VerRevit = Contesto.App.VersionNumber;
            Contesto.AppPath = SetPrgPath();
            // Both statics receive the same object, so changes made later through either one are
            // seen through the other.
            Revit = Contesto;
            Form_Main.Revit = Contesto;
            // Runs after Doc is set on the context, and on the same object that RRD.Revit and
            // Form_Main.Revit now hold.
            Contesto.ReadPathFileName();
            Dichiarazioni_Globali.Prg_Path = SetPrgPath();
            // Preferences load last, once the program folder is known; Messaggio is passed through
            // unchanged.
            Dichiarazioni_Globali.CaricaPreferenze(Messaggio);
            return true;
        }

        /// <summary>
        /// Works on whatever RRD.Revit holds, so before a successful AggiornaContesto it acts on
        /// the initial empty context.
        /// </summary>
        public void SetPathFileName(string Chiamante)
        {
            Revit.ReadPathFileName();
        }

        /// <summary>
        /// The install folder: the folder of this assembly, ending with a separator.
        /// </summary>
        public static string SetPrgPath()
        {
            // Assembly.Location gives the full path of the loaded assembly file, and
            // GetDirectoryName drops the file name and normally the trailing separator. The
            // separator is added back so callers can append a file name directly, as
            // SalvaPreferenze does with ElvoLor.ini.
            string Percorso = Path.GetDirectoryName(typeof(RRD).Assembly.Location);
            if (!Percorso.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                Percorso = Percorso + Path.DirectorySeparatorChar;
            }
            // Every call also refreshes the global Prg_Path, so calling this only for its return
            // value still changes shared state.
            Dichiarazioni_Globali.Prg_Path = Percorso;
            return Percorso;
        }

        /// <summary>
        /// The keys match the tag names SalvaPreferenze writes for the same flags and are case
        /// sensitive; an unknown key gives false, so GetPref("ss") returns false whatever
        /// SeparaSchermo holds.
        /// </summary>
        public static bool GetPref(string Chiave)
        {
            switch (Chiave)
            {
                case "SS": return Dichiarazioni_Globali.SeparaSchermo;
                case "MR": return Dichiarazioni_Globali.MassimizzaRevit;
                case "AL": return Dichiarazioni_Globali.ApreListino;
                case "SSE": return Dichiarazioni_Globali.SeparaSchermo_Excel;
                case "MRE": return Dichiarazioni_Globali.MassimizzaRevit_Excel;
                case "ALE": return Dichiarazioni_Globali.ApreListino_Excel;
                case "SSW": return Dichiarazioni_Globali.SeparaSchermo_Word;
                case "MRW": return Dichiarazioni_Globali.MassimizzaRevit_Word;
                case "ALW": return Dichiarazioni_Globali.ApreListino_Word;
                case "ER": return Dichiarazioni_Globali.ElencaRiepilogo;
                case "SC": return Dichiarazioni_Globali.SceltaComputo;
                case "IP": return Dichiarazioni_Globali.IconizzaPriMus;
            }
            return false;
        }

        /// <summary>
        /// Uses the same keys as GetPref; an unknown key changes nothing and raises no error.
        /// Changes stay in memory until SalvaPreferenze writes them.
        /// </summary>
        public void SetPref(string Chiave, bool Valore)
        {
            switch (Chiave)
            {
                case "SS": Dichiarazioni_Globali.SeparaSchermo = Valore; break;
                case "MR": Dichiarazioni_Globali.MassimizzaRevit = Valore; break;
                case "AL": Dichiarazioni_Globali.ApreListino = Valore; break;
                case "SSE": Dichiarazioni_Globali.SeparaSchermo_Excel = Valore; break;
                case "MRE": Dichiarazioni_Globali.MassimizzaRevit_Excel = Valore; break;
                case "ALE": Dichiarazioni_Globali.ApreListino_Excel = Valore; break;
                case "SSW": Dichiarazioni_Globali.SeparaSchermo_Word = Valore; break;
                case "MRW": Dichiarazioni_Globali.MassimizzaRevit_Word = Valore; break;
                case "ALW": Dichiarazioni_Globali.ApreListino_Word = Valore; break;
                case "ER": Dichiarazioni_Globali.ElencaRiepilogo = Valore; break;
                case "SC": Dichiarazioni_Globali.SceltaComputo = Valore; break;
                case "IP": Dichiarazioni_Globali.IconizzaPriMus = Valore; break;
            }
        }

        /// <summary>
        /// An unknown key returns 0, which looks the same as a stored 0. The keys here are mixed
        /// case ("XMain"), while the ini tags are upper case ("XMAIN").
        /// </summary>
        public int GetXY(string Chiave)
        {
            switch (Chiave)
            {
                case "XMain": return Dichiarazioni_Globali.XMain;
                case "YMain": return Dichiarazioni_Globali.YMain;
                case "XMis": return Dichiarazioni_Globali.XMis;
                case "YMis": return Dichiarazioni_Globali.YMis;
                case "XPref": return Dichiarazioni_Globali.XPref;
                case "YPref": return Dichiarazioni_Globali.YPref;
                case "XSel": return Dichiarazioni_Globali.XSel;
                case "YSel": return Dichiarazioni_Globali.YSel;
                case "XEsp": return Dichiarazioni_Globali.XEsp;
                case "YEsp": return Dichiarazioni_Globali.YEsp;
            }
            return 0;
        }

        /// <summary>
        /// Counterpart of GetXY with the same keys; unknown keys are ignored.
        /// </summary>
        public void SetXY(string Chiave, int Valore)
        {
            switch (Chiave)
            {
                case "XMain": Dichiarazioni_Globali.XMain = Valore; break;
                case "YMain": Dichiarazioni_Globali.YMain = Valore; break;
                case "XMis": Dichiarazioni_Globali.XMis = Valore; break;
                case "YMis": Dichiarazioni_Globali.YMis = Valore; break;
                case "XPref": Dichiarazioni_Globali.XPref = Valore; break;
                case "YPref": Dichiarazioni_Globali.YPref = Valore; break;
                case "XSel": Dichiarazioni_Globali.XSel = Valore; break;
                case "YSel": Dichiarazioni_Globali.YSel = Valore; break;
                case "XEsp": Dichiarazioni_Globali.XEsp = Valore; break;
                case "YEsp": Dichiarazioni_Globali.YEsp = Valore; break;
            }
        }

        /// <summary>
        /// Writes ElvoLor.ini line by line in the order Dichiarazioni_Globali.CaricaPreferenze
        /// reads it.
        /// </summary>
        public static void SalvaPreferenze()
        {
            // File.CreateText creates the file or overwrites all of it, so every value must be
            // written on each save.
            StreamWriter Scrivi = File.CreateText(SetPrgPath() + "ElvoLor.ini");
            Scrivi.WriteLine("<RRPreferenze>");
            // A bool concatenated into a string comes out as "True" or "False", so this line holds
            // words while the later flags are written as "1" or "0". For example, SeparaSchermo
            // set to true gives <SS>True</SS>.
            Scrivi.WriteLine("<SS>" + Dichiarazioni_Globali.SeparaSchermo + "</SS><MR>" + Dichiarazioni_Globali.MassimizzaRevit + "</MR><AL>" + Dichiarazioni_Globali.ApreListino + "</AL>"
                + "<SSE>" + Dichiarazioni_Globali.SeparaSchermo_Excel + "</SSE><MRE>" + Dichiarazioni_Globali.MassimizzaRevit_Excel + "</MRE><ALE>" + Dichiarazioni_Globali.ApreListino_Excel + "</ALE>"
                + "<SSW>" + Dichiarazioni_Globali.SeparaSchermo_Word + "</SSW><MRW>" + Dichiarazioni_Globali.MassimizzaRevit_Word + "</MRW><ALW>" + Dichiarazioni_Globali.ApreListino_Word + "</ALW>"
                + "<ER>" + Dichiarazioni_Globali.ElencaRiepilogo + "</ER><SC>" + Dichiarazioni_Globali.SceltaComputo + "</SC><IP>" + Dichiarazioni_Globali.IconizzaPriMus + "</IP>");
            // All ten window coordinates go on one line, each in its own upper-case tag; the tag
            // order differs from the GetXY key order.
            Scrivi.WriteLine("<XMAIN>" + Dichiarazioni_Globali.XMain + "</XMAIN><YMAIN>" + Dichiarazioni_Globali.YMain + "</YMAIN><XMIS>" + Dichiarazioni_Globali.XMis + "</XMIS><YMIS>" + Dichiarazioni_Globali.YMis + "</YMIS>"
                + "<XESP>" + Dichiarazioni_Globali.XEsp + "</XESP><YESP>" + Dichiarazioni_Globali.YEsp + "</YESP><XPREF>" + Dichiarazioni_Globali.XPref + "</XPREF><YPREF>" + Dichiarazioni_Globali.YPref + "</YPREF>"
                + "<XSEL>" + Dichiarazioni_Globali.XSel + "</XSEL><YSEL>" + Dichiarazioni_Globali.YSel + "</YSEL>");
            Scrivi.WriteLine("<LISPREF>" + Dichiarazioni_Globali.FileListino + "</LISPREF>");
            Scrivi.WriteLine("<LISEXCEL>" + Dichiarazioni_Globali.FileListino_Excel + "</LISEXCEL>");
            Scrivi.WriteLine("<LISWORD>" + Dichiarazioni_Globali.FileListino_Word + "</LISWORD>");
            Scrivi.WriteLine("<NDECEXP>" + Dichiarazioni_Globali.NDecExp + "</NDECEXP>");
            Scrivi.WriteLine("<ORDINAMENTO>" + Dichiarazioni_Globali.OrdinamentoGriglia + "</ORDINAMENTO>");
            Scrivi.WriteLine("<OPENLISTPREVIEW>" + (Dichiarazioni_Globali.Apri_Listino_Nelle_Anteprime ? "1" : "0") + "</OPENLISTPREVIEW>");
            Scrivi.WriteLine("<OPENLISTCMPT>" + (Dichiarazioni_Globali.Apri_Listino_Nei_Computi ? "1" : "0") + "</OPENLISTCMPT>");
            Scrivi.WriteLine("<CARICAETICHETTETIPI>" + (Dichiarazioni_Globali.CaricaEtichetteTipi ? "1" : "0") + "</CARICAETICHETTETIPI>");
            Scrivi.WriteLine("<CARICAETICHETTEMATERIALI>" + (Dichiarazioni_Globali.CaricaEtichetteMateriali ? "1" : "0") + "</CARICAETICHETTEMATERIALI>");
            Scrivi.WriteLine("<PrezzoDragDrop>" + Dichiarazioni_Globali.Prezzo_DD + "</PrezzoDragDrop>");
            Scrivi.WriteLine("<PrezzoCME>" + Dichiarazioni_Globali.Prezzo_CME + "</PrezzoCME>");
            // The deduction settings form one nested element: the check boxes as 1 or 0 and the
            // minimum values as their text.
            Scrivi.WriteLine("<Detrazioni><Finestre>" + (Dichiarazioni_Globali.ChkDetrazioniFinestre ? "1" : "0") + "</Finestre><FinMinimo>" + Dichiarazioni_Globali.TxtDetrazioniFinestre + "</FinMinimo>"
                + "<Murature>" + (Dichiarazioni_Globali.ChkDetrazioniMurature ? "1" : "0") + "</Murature><MurMinimo>" + Dichiarazioni_Globali.TxtDetrazioniMurature + "</MurMinimo></Detrazioni>");
            Scrivi.WriteLine("<Backup><Attiva_Backup>" + (Dichiarazioni_Globali.Backup_rrf_Salva ? "1" : "0") + "</Attiva_Backup><Avviso_Backup>" + (Dichiarazioni_Globali.Backup_rrf_Avviso ? "1" : "0") + "</Avviso_Backup>"
                + "<Qta_Salvataggi>" + Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi + "</Qta_Salvataggi><Qta_Backup>" + Dichiarazioni_Globali.Backup_rrf_Qta_Backup + "</Qta_Backup></Backup>");
            Scrivi.WriteLine("<Valuta>" + Dichiarazioni_Globali.Valuta + "</Valuta>");
            Scrivi.WriteLine("<App_On_Top>" + (Dichiarazioni_Globali.App_On_Top ? "1" : "0") + "</App_On_Top>");
            Scrivi.WriteLine("</RRPreferenze>");
            // The colour components follow the preferences block, outside <RRPreferenze>, with
            // each channel on its own line.
            Scrivi.WriteLine("<Colori_interfaccia>");
            Scrivi.WriteLine("<Colore_Misurazioni_R>" + BIM.IO_BIM.Colore_Misurazioni_R + "</Colore_Misurazioni_R>");
            Scrivi.WriteLine("<Colore_Misurazioni_G>" + BIM.IO_BIM.Colore_Misurazioni_G + "</Colore_Misurazioni_G>");
            Scrivi.WriteLine("<Colore_Misurazioni_B>" + BIM.IO_BIM.Colore_Misurazioni_B + "</Colore_Misurazioni_B>");
            Scrivi.WriteLine("<Colore_WBS_R>" + BIM.IO_BIM.Colore_WBS_R + "</Colore_WBS_R>");
            Scrivi.WriteLine("<Colore_WBS_G>" + BIM.IO_BIM.Colore_WBS_G + "</Colore_WBS_G>");
            Scrivi.WriteLine("<Colore_WBS_B>" + BIM.IO_BIM.Colore_WBS_B + "</Colore_WBS_B>");
            Scrivi.WriteLine("<Colore_Stratificazioni_R>" + BIM.IO_BIM.Colore_Stratificazioni_R + "</Colore_Stratificazioni_R>");
            Scrivi.WriteLine("<Colore_Stratificazioni_G>" + BIM.IO_BIM.Colore_Stratificazioni_G + "</Colore_Stratificazioni_G>");
            Scrivi.WriteLine("<Colore_Stratificazioni_B>" + BIM.IO_BIM.Colore_Stratificazioni_B + "</Colore_Stratificazioni_B>");
            Scrivi.WriteLine("<Colore_Detrazioni_R>" + BIM.IO_BIM.Colore_Detrazioni_R + "</Colore_Detrazioni_R>");
            Scrivi.WriteLine("<Colore_Detrazioni_G>" + BIM.IO_BIM.Colore_Detrazioni_G + "</Colore_Detrazioni_G>");
            Scrivi.WriteLine("<Colore_Detrazioni_B>" + BIM.IO_BIM.Colore_Detrazioni_B + "</Colore_Detrazioni_B>");
            Scrivi.WriteLine("<Colore_MEP_R>" + BIM.IO_BIM.Colore_MEP_R + "</Colore_MEP_R>");
            Scrivi.WriteLine("<Colore_MEP_G>" + BIM.IO_BIM.Colore_MEP_G + "</Colore_MEP_G>");
            Scrivi.WriteLine("<Colore_MEP_B>" + BIM.IO_BIM.Colore_MEP_B + "</Colore_MEP_B>");
            Scrivi.WriteLine("</Colori_interfaccia>");
            // Closing flushes the buffered text; until then the file may be empty or incomplete on
            // disk.
            Scrivi.Close();
        }

        /// <summary>
        /// Only the three exact type names are recognised; any other Tipo leaves all three paths
        /// unchanged.
        /// </summary>
        public static void SetFileListino(string Percorso, string Tipo)
        {
            if (Tipo == "PriMus") Dichiarazioni_Globali.FileListino = Percorso;
            if (Tipo == "Excel") Dichiarazioni_Globali.FileListino_Excel = Percorso;
            if (Tipo == "Word") Dichiarazioni_Globali.FileListino_Word = Percorso;
        }

        public static string GetFileComputo()
        {
            return Dichiarazioni_Globali.FileComputo;
        }

        public static void SetFileComputo(string Percorso)
        {
            Dichiarazioni_Globali.FileComputo = Percorso;
        }

        public static string GetFileProgetto()
        {
            return Dichiarazioni_Globali.FileProgetto;
        }

        /// <summary>
        /// Creates the category file with its three empty sections when it is missing.
        /// </summary>
        public static void VerificaPresenzaFileCat(string NomeFile)
        {
            // An existing file is left exactly as it is, even if it lacks some sections;
            // Integra_Wbs then skips the missing ones.
            if (File.Exists(NomeFile))
            {
                return;
            }
            // As Form_Elenco_Wbs's reset writes it: each level holds the placeholder entry ID 1.
            System.Collections.Generic.List<string> Righe = new System.Collections.Generic.List<string>();
            // Writes three sections of eight lines each, 24 lines in all, in the order
            // SuperCategorie, Categorie, SubCategorie. The Str(1155) text used here is the name
            // Integra_Wbs refuses to add.
            foreach (string Livello in new string[] { "SuperCategorie", "Categorie", "SubCategorie" })
            {
                Righe.AddRange(new string[] { "<PweDG" + Livello + ">", "\t<DG" + Livello + "Item ID=\"1\">", "\t\t<DesSintetica>" + Kernel_Lingua.cl.Str(1155) + "</DesSintetica>", "\t\t<DesEstesa>" + Kernel_Lingua.cl.Str(1155) + "</DesEstesa>", "\t\t<DataInit/><Durata/><CodFase/><Percentuale/>", "\t\t<Codice>ZalviRa RP - 1</Codice>", "\t</DG" + Livello + "Item>", "</PweDG" + Livello + ">" });
            }
            File.WriteAllLines(NomeFile, Righe);
        }

        /// <summary>
        /// Waits the given seconds while the interface keeps working.
        /// </summary>
        public static void Pausa(double Secondi)
        {
            // Busy wait that pumps the message queue every 10 ms, so windows repaint and other
            // handlers, timer ticks included, run during the pause; a value of 0 or less returns
            // at once without pumping.
            Stopwatch Tempo = Stopwatch.StartNew();
            while (Tempo.Elapsed.TotalSeconds < Secondi)
            {
                // DoEvents can re-enter this add-in's own handlers, so callers must tolerate them
                // running in the middle of the pause.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static void SetRisVideo()
        {
            // Only the primary screen is measured; Sw_Computo_Chiudi sizes the host window from
            // these values as they stood at the last call here.
            Dichiarazioni_Globali.VideoL = Screen.PrimaryScreen.Bounds.Width;
            Dichiarazioni_Globali.VideoH = Screen.PrimaryScreen.Bounds.Height;
        }

        /// <summary>
        /// Closes the estimating program opened by Dichiarazioni_Globali.Sw_Computo_Apri and gives
        /// the screen back to the host window.
        /// </summary>
        public static void Sw_Computo_Chiudi(int Hwnd_BIM)
        {
            // The timer stops first, so it raises no ticks while the program's windows are being
            // closed.
            BIM.IO_BIM.MyNewTimer.Stop();
            // Every running process with the chosen name is asked to close. CloseMainWindow only
            // sends a close request and does not wait, so a process may still be running when this
            // returns.
            foreach (Process Processo in Process.GetProcessesByName(Dichiarazioni_Globali.TipoPrimus ? "PriMus-DCF" : "PriMus"))
            {
                Processo.CloseMainWindow();
            }
            // Clearing FPriM also ends the drag polling started by Avvia_Gestione_PriMus_DDFMis,
            // because its next tick sees the flag and stops its timer.
            Dichiarazioni_Globali.FPriM = false;
            Dichiarazioni_Globali.HPrimRev = 0L;
            // -1 stands for no host window handle; with a handle, the window is placed at 0,0 with
            // the primary screen size stored by SetRisVideo.
            if (Dichiarazioni_Globali.MassimizzaRevit && Hwnd_BIM != -1)
            {
                SetWindowPos(Hwnd_BIM, 0, 0, 0, Dichiarazioni_Globali.VideoL, Dichiarazioni_Globali.VideoH, 20);
            }
        }

        /// <summary>
        /// Only one polling timer exists at a time; each new call disposes the previous one.
        /// </summary>
        private static Timer Attesa_Trascinamento;

        /// <summary>
        /// Lets the measurement dialog take items dragged from the estimating program: while the
        /// dialog is open and the program linked, the program's "Esito" = "1" (it has put the
        /// item on the clipboard) starts the dialog's drop timer, which reads it.
        /// </summary>
        public void Avvia_Gestione_PriMus_DDFMis(Form Dialogo)
        {
            // Reset first, so a "1" left over from an earlier drag does not start the drop timer
            // on the first tick.
            Ard.Rk.SetValue("Esito", "0");
            if (Attesa_Trascinamento != null)
            {
                Attesa_Trascinamento.Dispose();
            }
            Timer Attesa = new Timer();
            Attesa_Trascinamento = Attesa;
            // Polls twice a second.
            Attesa.Interval = 500;
            // The handler captures Dialogo and Attesa, so each timer stops itself once its own
            // dialog is gone or FPriM is cleared, for example by Sw_Computo_Chiudi.
            Attesa.Tick += (Mittente, Argomenti) =>
            {
                if (Dialogo.IsDisposed || !Dichiarazioni_Globali.FPriM)
                {
                    Attesa.Stop();
                    return;
                }
                // Esito is not reset here, so for as long as it reads "1" each tick calls Start on
                // the dialog's timer again.
                if (Ard.Rk.GetValue("Esito", "0").ToString() == "1")
                {
                    KernelMisurazioni.Form_Misurazioni_Dcl.Tm.Start();
                }
            };
            // Stopping on FormClosed covers a close between two ticks; the IsDisposed check in the
            // tick covers the remaining cases.
            Dialogo.FormClosed += (Mittente, Argomenti) => Attesa.Stop();
            Attesa.Start();
        }

        /// <summary>
        /// Adds to the category file the super categories, categories and sub categories the
        /// rules use (TblFrm.Fase "C|D$super$category$sub$WBS") that it doesn't list yet, as items
        /// in the layout Form_Elenco_Wbs writes, numbered after the section's last ID.
        /// </summary>
        public void Integra_Wbs(string FileCat)
        {
            // Creates the three sections first when the file is missing, so the searches below
            // find them.
            VerificaPresenzaFileCat(FileCat);
            System.Collections.Generic.List<string> Righe = new System.Collections.Generic.List<string>(File.ReadAllLines(FileCat));
            string[] Voci = { "SuperCategorie", "Categorie", "SubCategorie" };
            // Compared at the end, so the file is written only when something was inserted.
            int Righe_Iniziali = Righe.Count;
            // Rules are visited in row order 1..MaxFrm, so new items are numbered in that order.
            for (long i = 1L; i <= Dichiarazioni_Globali.MaxFrm; i++)
            {
                // Appending four separators guarantees that indexes 1 to 3 exist. For example,
                // "C$Strutture$Muri" gives super category Strutture, category Muri and an empty
                // sub category, which is skipped; a null Fase gives only empty names.
                string[] Fase = ((Dichiarazioni_Globali.TblFrm[i].Fase ?? "") + "$$$$").Split('$');
                for (int n = 0; n < 3; n++)
                {
                    string Nome = Fase[n + 1].Trim();
                    // The section bounds are searched again for each name, because an insertion in
                    // an earlier pass moves every later line.
                    int Inizio = Righe.FindIndex(Riga => Riga.Trim() == "<PweDG" + Voci[n] + ">");
                    int Fine = Righe.FindIndex(Riga => Riga.Trim() == "</PweDG" + Voci[n] + ">");
                    // Skips rows with IdFrm 0 or less, empty names, the placeholder name in any
                    // letter case, and sections that are missing or have the closing tag before
                    // the opening one.
                    if (Dichiarazioni_Globali.TblFrm[i].IdFrm <= 0L || Nome == "" || Nome.ToUpper() == Kernel_Lingua.cl.Str(1155).ToUpper() || Inizio < 0 || Fine < Inizio)
                    {
                        continue;
                    }
                    // Starts at 1, the placeholder's ID, so the first item added to a section
                    // holding only the placeholder gets 2.
                    int Ultimo_Id = 1;
                    bool Presente = false;
                    for (int r = Inizio; r < Fine; r++)
                    {
                        // Names compare without case on the whole trimmed DesSintetica line, so
                        // "muri" counts as present when "Muri" is listed. Items added earlier in
                        // this same call are found too.
                        Presente = Presente || Righe[r].Trim().ToLower() == ("<DesSintetica>" + Nome + "</DesSintetica>").ToLower();
                        int Id;
                        // Only lines carrying an item ID are parsed, taking the text between the
                        // first pair of quotes (3 from <DGCategorieItem ID="3">); the highest
                        // value found is kept.
                        if (Righe[r].Contains("Item ID=\"") && int.TryParse(Righe[r].Split('"')[1], out Id))
                        {
                            Ultimo_Id = Math.Max(Ultimo_Id, Id);
                        }
                    }
                    if (Presente)
                    {
                        continue;
                    }
                    // The new ID follows the highest ID, not the count: with IDs 1, 2 and 5 the
                    // new item gets 6.
                    string Id_Nuovo = (Ultimo_Id + 1).ToString();
                    // Inserted just before the closing tag, so the item ends its section and later
                    // searches in this call see it.
                    Righe.InsertRange(Fine, new[] { "\t<DG" + Voci[n] + "Item ID=\"" + Id_Nuovo + "\">", "\t\t<DesSintetica>" + Nome + "</DesSintetica>", "\t\t<DesEstesa>" + Nome + "</DesEstesa>", "\t\t<DataInit/><Durata/><CodFase/><Percentuale/>", "\t\t<Codice>ZalviRa RP - " + Id_Nuovo + "</Codice>", "\t</DG" + Voci[n] + "Item>" });
                }
            }
            if (Righe.Count != Righe_Iniziali)
            {
                File.WriteAllLines(FileCat, Righe);
            }
        }

        public bool IsNumeric(string Valore)
        {
            // Follows the Visual Basic rule, which accepts more than plain digits, such as
            // exponent notation, and follows the current culture's separators.
            return Information.IsNumeric(Valore);
        }

        /// <summary>
        /// Escapes the characters XML reserves, for text written into the XPWE/XML export.
        /// </summary>
        public string SostituisciAMP(string Testo)
        {
            // The ampersand is replaced first; done later, it would turn each &lt; just produced
            // into &amp;lt;. For example, a<b & "c" becomes a&lt;b &amp; &quot;c&quot;.
            return Testo.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        public string VbLeft(string Testo, int Lunghezza)
        {
            // Strings.Left returns the whole text when Lunghezza exceeds its length, so
            // VbLeft("Muro", 10) gives "Muro".
            return Strings.Left(Testo, Lunghezza);
        }

        public string VbRight(string Testo, int Lunghezza)
        {
            // Counts from the right end with the same limit: VbRight("Muro", 2) gives "ro".
            return Strings.Right(Testo, Lunghezza);
        }

        /// <summary>
        /// 1-based position of the last occurrence, 0 when absent.
        /// </summary>
        public int VbInStrRev(string Testo, string Cercato)
        {
            // For example, VbInStrRev("a.b.c", ".") gives 4.
            return Strings.InStrRev(Testo, Cercato);
        }

        /// <summary>
        /// Row of TblEP holding the item IdEP, -1 when absent.
        /// </summary>
        public long TrovaITblEP(long IdEP)
        {
            // Scans rows 1..MaxEP in order and returns the first match; row 0 is never read.
            for (long i = 1L; i <= Dichiarazioni_Globali.MaxEP; i++)
            {
                if (Dichiarazioni_Globali.TblEP[i].IdEP == IdEP)
                {
                    return i;
                }
            }
            return -1L;
        }

        /// <summary>
        /// Row of TblFrm holding the rule IdFrm, -1 when absent.
        /// </summary>
        public long TrovaITblFrm(long IdFrm)
        {
            for (long i = 1L; i <= Dichiarazioni_Globali.MaxFrm; i++)
            {
                // An id of 0 or less never matches, so cleared rows with IdFrm 0 are never
                // returned.
                if (IdFrm > 0 && Dichiarazioni_Globali.TblFrm[i].IdFrm == IdFrm)
                {
                    return i;
                }
            }
            return -1L;
        }

        /// <summary>
        /// Copies the item IdEP into TrovEP and returns its id, -1 when absent (TrovEP unchanged).
        /// </summary>
        public long TrovaEPId(long IdEP)
        {
            long i = TrovaITblEP(IdEP);
            // The i < 1 test catches the -1 of a missing item. IdEP 0 or less is refused even when
            // a row holds it, as rows cleared by LeggiDatabase_Revit do.
            if (i < 1L || IdEP <= 0L)
            {
                return -1L;
            }
            Dichiarazioni_Globali.TrovEP = Dichiarazioni_Globali.TblEP[i];
            // Returns the id itself, equal to IdEP, whereas TrovaFrmId returns the row.
            return Dichiarazioni_Globali.TblEP[i].IdEP;
        }

        /// <summary>
        /// Copies the rule IdFrm into TrovFrm and returns its row, -1 when absent (TrovFrm
        /// unchanged).
        /// </summary>
        public long TrovaFrmId(long IdFrm)
        {
            long i = TrovaITblFrm(IdFrm);
            if (i < 1L || IdFrm <= 0L)
            {
                return -1L;
            }
            // Stored on this instance only; other RRD objects keep their own TrovFrm.
            TrovFrm = Dichiarazioni_Globali.TblFrm[i];
            return i;
        }

        /// <summary>
        /// Row of TblFrm of the rule named NomeFrm (trimmed, case ignored), -1 when absent.
        /// </summary>
        public long TrovaFrmNome(string NomeFrm)
        {
            for (long i = 1L; i <= Dichiarazioni_Globali.MaxFrm; i++)
            {
                // Skips rows with IdFrm 0 or less or a null name; NomeFrm itself must not be null.
                // For example, " Muro " matches a stored "muro".
                if (Dichiarazioni_Globali.TblFrm[i].IdFrm > 0L && Dichiarazioni_Globali.TblFrm[i].NomeFrm != null && Dichiarazioni_Globali.TblFrm[i].NomeFrm.Trim().ToLower() == NomeFrm.Trim().ToLower())
                {
                    return i;
                }
            }
            return -1L;
        }

        /// <summary>
        /// Row of TblCmpt linking the element id or family name IdEnt to the rule IdFrm, -1 when
        /// absent.
        /// </summary>
        public long TrovaAssociazione(string IdEnt, long IdFrm)
        {
            for (long i = 1L; i <= Dichiarazioni_Globali.MaxCmpt; i++)
            {
                // IdEnt is compared after trimming but with case, so " 123 " matches a stored
                // "123"; the first matching row is returned.
                if (Dichiarazioni_Globali.TblCmpt[i].IdFrm == IdFrm && Dichiarazioni_Globali.TblCmpt[i].IdEnt != null && Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == IdEnt.Trim())
                {
                    return i;
                }
            }
            return -1L;
        }

        /// <summary>
        /// Stores a rule: a new one when IdFrm is -1, else over the rule IdFrm. Returns its id, -1
        /// when it is not stored.
        /// </summary>
        public long CaricaFormula(long IdFrm, long IdEP, string NomeFrm, string Commento, string Descrizione, string PartiUguali, string Lunghezza, string Condizioni, string Larghezza, string HPeso, bool FlagNeg, bool Multiriga, string TipoEntita, string Fase, string Intestazione, bool Detrazione_Strato)
        {
            long i;
            // -1 asks for a new rule; any other id must already exist, otherwise nothing is
            // written.
            if (IdFrm == -1L)
            {
                // Row 0 is never used, so the table holds Length - 1 rules: with Length 1001,
                // MaxFrm 1000 means full.
                if (Dichiarazioni_Globali.MaxFrm >= Dichiarazioni_Globali.TblFrm.Length - 1)
                {
                    return -1L;
                }
                Dichiarazioni_Globali.MaxFrm = Dichiarazioni_Globali.MaxFrm + 1L;
                i = Dichiarazioni_Globali.MaxFrm;
                // A new rule's id is its row number, so the 8th row gets IdFrm 8.
                IdFrm = i;
            }
            else
            {
                i = TrovaITblFrm(IdFrm);
                if (i < 1L)
                {
                    return -1L;
                }
            }
            // Every field is overwritten, so an update must pass all values, not only the changed
            // ones.
            Dichiarazioni_Globali.TblFrm[i].IdFrm = IdFrm;
            Dichiarazioni_Globali.TblFrm[i].IdEP = IdEP;
            Dichiarazioni_Globali.TblFrm[i].NomeFrm = NomeFrm;
            Dichiarazioni_Globali.TblFrm[i].Commento = Commento;
            Dichiarazioni_Globali.TblFrm[i].Descrizione = Descrizione;
            Dichiarazioni_Globali.TblFrm[i].PartiUguali = PartiUguali;
            Dichiarazioni_Globali.TblFrm[i].Lunghezza = Lunghezza;
            Dichiarazioni_Globali.TblFrm[i].Condizioni = Condizioni;
            Dichiarazioni_Globali.TblFrm[i].Larghezza = Larghezza;
            Dichiarazioni_Globali.TblFrm[i].HPeso = HPeso;
            Dichiarazioni_Globali.TblFrm[i].FlagNeg = FlagNeg;
            Dichiarazioni_Globali.TblFrm[i].Multiriga = Multiriga;
            Dichiarazioni_Globali.TblFrm[i].TipoEntita = TipoEntita;
            Dichiarazioni_Globali.TblFrm[i].Fase = Fase;
            Dichiarazioni_Globali.TblFrm[i].Intestazione = Intestazione;
            Dichiarazioni_Globali.TblFrm[i].Detrazione_Strato = Detrazione_Strato;
            return IdFrm;
        }

        /// <summary>
        /// Links the element or family IdEnt to the rule IdFrm unless already linked; an instance
        /// link ("E") with an empty IdEnt links every id of Elenco_Id_Istanze_Multiple. False when
        /// the table is full.
        /// </summary>
        public bool AssociaEntFrm(string Tipo, string IdEnt, long IdFrm, string TipoEnt, int NumProgMis)
        {
            // By default only IdEnt itself is linked. An instance link with an empty IdEnt uses
            // the whole multiple list when that list has entries; with an empty list, the empty id
            // is linked as given.
            string[] Elenco = new string[] { IdEnt };
            if (Tipo == "E" && IdEnt.Trim() == "" && Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length > 0)
            {
                Elenco = Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple;
            }
            foreach (string Id in Elenco)
            {
                // Pairs that are already linked are skipped, so repeated calls add no duplicates.
                if (TrovaAssociazione(Id, IdFrm) != -1L)
                {
                    continue;
                }
                // Stops at the first id that finds the table full, but links added earlier in this
                // loop stay, so false can mean partly linked.
                if (Dichiarazioni_Globali.MaxCmpt >= Dichiarazioni_Globali.TblCmpt.Length - 1)
                {
                    return false;
                }
                Dichiarazioni_Globali.MaxCmpt = Dichiarazioni_Globali.MaxCmpt + 1L;
                Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt].IdFrm = IdFrm;
                // Stored trimmed, to match the trimmed comparison in TrovaAssociazione.
                Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt].IdEnt = Id.Trim();
                Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt].TipoEnt = TipoEnt;
                // Every id of a multiple list gets the same TipoEnt and NumProgMis.
                Dichiarazioni_Globali.TblCmpt[Dichiarazioni_Globali.MaxCmpt].NumProgMis = NumProgMis;
            }
            return true;
        }

        /// <summary>
        /// Adds a floor name to TblPiani (rows 0..NPiani-1) when it is not there yet.
        /// </summary>
        public void CaricaPiano(string NomePiano)
        {
            // Compares exactly, with case, over the rows filled through this instance.
            for (int i = 0; i < NPiani; i++)
            {
                if (Dichiarazioni_Globali.TblPiani[i].NomePiano == NomePiano)
                {
                    return;
                }
            }
            // Writes at index NPiani and then counts the row; this table starts at 0, unlike
            // TblEP, TblFrm and TblCmpt.
            Dichiarazioni_Globali.TblPiani[NPiani].NomePiano = NomePiano;
            NPiani = NPiani + 1;
        }
    }
}
