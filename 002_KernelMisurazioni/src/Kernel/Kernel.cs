/*
 * Hooks the add-in into Revit: Command is the application entry point. At startup it adds a ribbon
 * panel whose one button runs MainMenu, records the host UI language in global flags, and
 * subscribes a failure handler that forces a commit when a shared-parameter name conflict is
 * reported. At shutdown it fires a closing event and, when stored credentials exist, runs a
 * logout. Each other class is an external command following one pattern: set some global flags,
 * perhaps open a transaction on the active document, call AggiornaContesto, and only when it
 * returns true call a static Form_Main routine, then commit. Each command builds its own RRD and
 * Form_Main, so state that outlives one command lives in static globals such as
 * Dichiarazioni_Globali.
 */
namespace Kernel
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;
    using Autodesk.Revit.UI;
    using BIM;
    using Microsoft.Win32;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Application entry point loaded by Revit; OnStartup and OnShutdown bracket the session, and
    /// the failure handler stays attached in between.
    /// </summary>
    public class Command : IExternalApplication
    {
        public KernelDichiarazioni.Rvt Revit = new KernelDichiarazioni.Rvt();
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();
        public Command()
        {
        }

        [DllImport("user32.dll", EntryPoint = "FindWindowA")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Runs on every failure-processing pass of the session. It lowercases each failure
        /// description and checks it for the two phrases of the shared-parameter name-conflict
        /// message in Italian, English or Spanish. A message counts only when it holds both phrases
        /// of one language, and any counted message makes the whole pass proceed with commit.
        /// </summary>
        private void ControlledApplication_FailuresProcessing(object sender, FailuresProcessingEventArgs e)
        {
            try
            {
                // Loads the language tables on each call so the Str texts used by the dialogs
                // below are ready.
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
                string str = "";
                bool flag2 = false;
                bool forzaCommit = false;
                foreach (FailureMessageAccessor messageAccessor in e.GetFailuresAccessor().GetFailureMessages())
                {
                    str = messageAccessor.GetDescriptionText().ToLower();
                    // Reset for each message, so flag2 reflects only the current message. Any
                    // matching message is kept in forzaCommit, which forces the commit.
                    flag2 = false;
                    // Messages with an empty description are skipped and cannot set forzaCommit.
                    if (str != "")
                    {
                        // The phrases are lowercase because str was lowercased, so the match
                        // ignores case. For example "...the shared parameter Width... because it
                        // conflicts with the existing name..." sets flag2, while a text holding
                        // only "the shared parameter" does not. The single & evaluates both sides
                        // but yields the same result as &&.
                        if (((str.IndexOf("il parametro condiviso") > -1) & (str.IndexOf("perché risulterebbero in conflitto con il nome") > -1)))
                        {
                            flag2 = true;
                        }
                        if (((str.IndexOf("the shared parameter") > -1) & (str.IndexOf("because it conflicts with the existing name") > -1)))
                        {
                            flag2 = true;
                        }
                        if (((str.IndexOf("el parámetro compartido") > -1) & (str.IndexOf("porque entra en conflicto con el nombre") > -1)))
                        {
                            flag2 = true;
                        }
                        // Accumulates across the loop: once any message has matched, later
                        // non-matching messages cannot clear it.
                        forzaCommit |= flag2;
                        // The dialog and clipboard copy happen only while
                        // MessaggioParametriCondivisi is false. Setting it afterwards means later
                        // matches, in this pass or later passes, still force the commit but show
                        // nothing while the flag stays true.
                        if (((flag2) && (KernelDichiarazioni.Dichiarazioni_Globali.MessaggioParametriCondivisi == false)))
                        {
                            // Puts the lowercased message on the clipboard so the user can paste
                            // it. The dialog also shows it, together with the path of a PDF guide
                            // built from Prg_Path.
                            Clipboard.Clear();
                            Clipboard.SetText(str.ToString());
                            MessageBox.Show(Kernel_Lingua.cl.Str(4876) + Kernel_Lingua.cl.Str(4877) + str + Kernel_Lingua.cl.Str(4878) + KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + @"Documentazione e informazioni generali in PDF\Come risolvere il problema di errato aggiornamento dei parametri condivisi.pdf" + Kernel_Lingua.cl.Str(4979), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            KernelDichiarazioni.Dichiarazioni_Globali.MessaggioParametriCondivisi = true;
                        }
                    }
                }
                // The processing result is changed only when at least one message matched;
                // otherwise the handler leaves it as it was.
                if (forzaCommit)
                {
                    FailureProcessingResult continueWithCommit = FailureProcessingResult.ProceedWithCommit;
                    e.SetProcessingResult(continueWithCommit);
                }
            }
            catch (Exception exception)
            {
                // Any exception raised while reading or reporting failures is shown through the
                // same dialog, with the exception text in place of the message. It shares the same
                // one-shot flag, so it is silent once a dialog has been shown. No processing
                // result is set on this path.
                if ((KernelDichiarazioni.Dichiarazioni_Globali.MessaggioParametriCondivisi == false))
                {
                    Clipboard.Clear();
                    Clipboard.SetText(exception.ToString());
                    MessageBox.Show(Kernel_Lingua.cl.Str(4876) + Kernel_Lingua.cl.Str(4877) + exception.ToString()  + Kernel_Lingua.cl.Str(4878) + KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + @"Documentazione e informazioni generali in PDF\Come risolvere il problema di errato aggiornamento dei parametri condivisi.pdf" + Kernel_Lingua.cl.Str(4979), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    KernelDichiarazioni.Dichiarazioni_Globali.MessaggioParametriCondivisi = true;
                }
            }
        }

        /// <summary>
        /// Builds the ribbon before subscribing the failure handler, so if CaricaIconaPrincipale
        /// throws, the handler is never attached.
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            CaricaIconaPrincipale(application);
            // Subscribed on ControlledApplication, so the handler receives failure processing for
            // every document open in the session.
            application.ControlledApplication.FailuresProcessing += new EventHandler<FailuresProcessingEventArgs>(this.ControlledApplication_FailuresProcessing);
            return Result.Succeeded;
        }
        
        public static string Scelta_ID = "";
        public static bool Genera_Direttrice = false;

        /// <summary>
        /// Creates the panel and its launch button, then maps the host UI language to one of five
        /// global flags. It is static so it can run without a Command instance.
        /// </summary>
        public static void CaricaIconaPrincipale(UIControlledApplication application)
        {
            // Loads the language tables only when no language code is set yet, ahead of the Str
            // lookups for the tooltip and the language warning.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }

            RibbonPanel panel = application.CreateRibbonPanel("ElvoLor");
            string executingAssembly = Assembly.GetExecutingAssembly().Location;
            // Cuts the dll's file name off its path to find the install folder of the images.
            string path = executingAssembly.Substring(0, executingAssembly.Length - IO_BIM.NomeDllprodotto.Length) + @"Png\";
            // Worked example: with the dll at C:\Add\K.dll and NomeDllprodotto "K.dll", path is
            // C:\Add\Png\ and the icon below is C:\Add\Png\Start.Png. The cut is by length only,
            // so NomeDllprodotto must have the same length as the dll's file name.
            string str3 = ".Png";

            // Held in a static field of RRD and attached below as the button's contextual (F1)
            // help.
            KernelDichiarazioni.RRD.Url_Help_On_Line = new ContextualHelp(ContextualHelpType.Url, "https://support.example/assistenza/");

            // The last argument is the full class name Revit instantiates when the button is
            // pressed, so it must match MainMenu in this namespace. The assembly path is the one
            // computed above.
            PushButtonData f = new PushButtonData("cmdZalviRa", "Apri ElvoLor\nRelease 25.0", executingAssembly, "Kernel.MainMenu");

            PushButton button = panel.AddItem(f) as PushButton;
            button.SetContextualHelp(KernelDichiarazioni.RRD.Url_Help_On_Line);
            button.ToolTip = Kernel_Lingua.cl.Str(134);
            // The large button image is read from Start.Png in the Png folder through an absolute
            // file URI.
            Uri uriImage = new Uri(path + "Start" + str3);

            button.LargeImage = new System.Windows.Media.Imaging.BitmapImage(uriImage);

            string s;
            // The LanguageType value as text, such as English_GB, which the chain below compares
            // in upper case.
            s = application.ControlledApplication.Language.ToString();
            
            bool find = false;
            // All five flags are cleared first, so at most one is true after the chain. The three
            // English variants all map to Revit_In_Inglese.
            KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Italiano = false;
            KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Inglese = false;
            KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Spagnolo = false;
            KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Tedesco = false;
            KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Francese = false;
            if (s.ToUpper() == "ITALIAN")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Italiano = true;
                find = true;
                // Every matched branch sets the same Progetto_Vuoto value; when no branch matches,
                // it keeps what it held before.
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            else if (s.ToUpper() == "ENGLISH_USA")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Inglese = true;
                find = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            else if (s.ToUpper() == "ENGLISH_GB")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Inglese = true;
                find = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            else if (s.ToUpper() == "USA")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Inglese = true;
                find = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            else if (s.ToUpper() == "SPANISH")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Spagnolo = true;
                find = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            else if (s.ToUpper() == "GERMAN")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Tedesco = true;
                find = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            else if (s.ToUpper() == "FRENCH")
            {
                KernelDichiarazioni.Dichiarazioni_Globali.Revit_In_Francese = true;
                find = true;
                KernelDichiarazioni.Dichiarazioni_Globali.Progetto_Vuoto = "SenzaNome";
            }
            // An unlisted language, for example Japanese giving "JAPANESE", leaves every language
            // flag false and shows a warning naming that string. Startup still returns Succeeded.
            if (find == false)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(132) + " " + s + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(133), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Runs when Revit closes. The closing event and the logout are independent, and the result
        /// is Succeeded whatever they do.
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            // The closing event runs only when the RibbonBar flag was set to true during the
            // session.
            if (KernelDichiarazioni.Dichiarazioni_Globali.RibbonBar == true)
            {
                License_Manager.Form_Licenze.ftp.Evento_Chiusura();
            }

            // Poweroff licenza
            if ((Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori != "") && (Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori != ""))
            {
                // Reached only when both the stored user and password are non-empty. The status is
                // set to Dei_Ok before the logout call.
                KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza = "Dei_Ok";

                // Debug dialogs appear only when DeiDebug is true; the password is printed as a
                // fixed mask, never as its value.
                if (Gestione_Attivazione_DEI.GestioneElvoLor.DeiDebug) MessageBox.Show("A" + "\n\n" + Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori + "\n\n" + "********" + "\n\n" + KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza);
                // The "logout" mode string selects the operation on the same routine that checks
                // credentials. The first argument is passed as null.
                Gestione_Attivazione_DEI.GestioneElvoLor.Verifica_Credenziali_Dei(null, Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori, Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori, "logout");
                if (Gestione_Attivazione_DEI.GestioneElvoLor.DeiDebug) MessageBox.Show("Uscita Revit 2", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


            return Result.Succeeded;
        }

        


    }
    
    /// <summary>
    /// Command behind the ribbon button. Under manual transaction mode Revit opens no transaction,
    /// and this command opens none itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class MainMenu : IExternalCommand
    {
        /// <summary>
        /// Each command instance builds its own RRD and Form_Main when Revit constructs it, so no
        /// instance state carries over between runs.
        /// </summary>
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public MainMenu()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // Same lazy language load as CaricaIconaPrincipale, for the case where the command
            // runs before the tables are loaded.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }

            // Hands this instance's RRD and Form_Main to Carica_Menu, which builds and runs the
            // menu from there.
            Kernel.Gestisci_Menu.Carica_Menu(revit, rrd, FMain);

            return Result.Succeeded;
        }


    }

    /// <summary>
    /// Runs the login unconditionally, without the AggiornaContesto check the other document
    /// commands use.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BIM_Login : IExternalCommand
    {
        public BIM_Login()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // Requires an open document, since the transaction is built on the active UI
            // document's Document.
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Login");

            KernelMain.Form_Main.Func_Login();

            transaction.Commit();
            transaction.Dispose();
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Dati_Generali : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Dati_Generali()
        {
        }

        /// <summary>
        /// The transaction is started before AggiornaContesto. When AggiornaContesto returns false,
        /// the transaction is still committed with no work done and the command reports success.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Dati_Generali");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Dati_Generali();
            }


            transaction.Commit();
            transaction.Dispose();
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Misurazione_Per_Istanza : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();
        
        public BIM_Misurazione_Per_Istanza()
        {
        }

        /// <summary>
        /// Opens no transaction itself; under manual mode any model change must happen in
        /// transactions started by the called routine. The active view is captured first so it can
        /// be restored afterwards.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.View acView = null;
            // If reading ActiveView throws, acView stays null and the restore step below is
            // skipped.
            try
            {
                acView = revit.Application.ActiveUIDocument.ActiveView;
            }
            catch 
            {            
            }


            // Clears Loop_Misurazioni before every run, so each launch starts with the flag false.
            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Misurazione_Per_Istanza(revit);
            }

           

            // Switches back to the view that was active at launch, in case the called routine left
            // another view active. A failure to switch back is ignored.
            if (acView != null)
            {
                try
                {
                    revit.Application.ActiveUIDocument.ActiveView = acView;
                }
                catch { }
            }


            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Misurazione_Per_Famiglie : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Misurazione_Per_Famiglie()
        {
        }

        /// <summary>
        /// Same flow as the per-instance command: capture the view, clear Loop_Misurazioni, gate on
        /// AggiornaContesto, call the family routine, restore the view.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.View acView = null;
            try
            {
                acView = revit.Application.ActiveUIDocument.ActiveView;
            }
            catch
            {
            }

            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Misurazione_Per_Famiglie(revit);
            }


            if (acView != null)
            {
                try
                {
                    revit.Application.ActiveUIDocument.ActiveView = acView;
                }
                catch { }
            }

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Misurazione_Per_Materiali : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Misurazione_Per_Materiali()
        {
        }

        /// <summary>
        /// Same flow as the per-instance command, calling the materials routine instead.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.View acView = null;
            try
            {
                acView = revit.Application.ActiveUIDocument.ActiveView;
            }
            catch
            {
            }

            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Misurazione_Per_Materiali(revit);
            }

            if (acView != null)
            {
                try
                {
                    revit.Application.ActiveUIDocument.ActiveView = acView;
                }
                catch { }
            }

            return Result.Succeeded;
        }
    }



    [Transaction(TransactionMode.Manual)]
    public class BIM_Archivio_Misure : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Archivio_Misure()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // The flag is cleared before the transaction is opened, so it is false even if opening
            // the transaction fails.
            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Archivio_Misure");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Archivio_Misurazioni();
            }


            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Esporta_Misurazioni : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Esporta_Misurazioni()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // Clears Qucik_Computo before calling the export routine that the Quick command also
            // calls. The Quick command reads this flag but does not set it.
            KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo = false;
            Autodesk.Revit.DB.View acView = null;
            try
            {
                acView = revit.Application.ActiveUIDocument.ActiveView;
            }
            catch
            {
            }

            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Esporta_Misurazioni");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Esporta_Misurazioni();
            }


            transaction.Commit();
            transaction.Dispose();

            if (acView != null)
            {
                try
                {
                    revit.Application.ActiveUIDocument.ActiveView = acView;
                }
                catch { }
            }

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Esporta_Misurazioni_Quick : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Esporta_Misurazioni_Quick()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {

            // The message is only informational: when Qucik_Computo is false it is shown, and
            // execution still continues to the same export.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo == false)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(4830), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            Autodesk.Revit.DB.View acView = null;
            try
            {
                acView = revit.Application.ActiveUIDocument.ActiveView;
            }
            catch
            {
            }

            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            // Uses the same transaction name as the full export, so both appear alike in the undo
            // history.
            transaction.Start("BIM_Esporta_Misurazioni");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Esporta_Misurazioni();
            }


            transaction.Commit();
            transaction.Dispose();

            if (acView != null)
            {
                try
                {
                    revit.Application.ActiveUIDocument.ActiveView = acView;
                }
                catch { }
            }

            return Result.Succeeded;
        }
    }





    [Transaction(TransactionMode.Manual)]
    public class BIM_Avvia_Dei : IExternalCommand
    {
        public BIM_Avvia_Dei()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            
            // Opens a web page through ApriSitoWebGenerale with a null first argument. No
            // transaction is opened and no document is read here.
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://prezzari.example/prezzari.php", false);
            
            return Result.Succeeded;
        }
       
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Avvia_BeC : IExternalCommand
    {
        public BIM_Avvia_BeC()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            
            // Same as the previous command with a different page. The command returns Succeeded
            // whatever the page opener does.
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://www.bimandco.com/it/fabbricanti/1157-garnotia/cataloghi", false);
            
            return Result.Succeeded;
        }
       
    }



    [Transaction(TransactionMode.Manual)]
    public class BIM_Avvia_Chiudi_Output : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Avvia_Chiudi_Output()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Avvia_Chiudi_Output");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                // The value of the active window from Form_Main.Revit is converted to a 32-bit
                // integer and passed to the routine.
                Int32 n_window = Convert.ToInt32(KernelMain.Form_Main.Revit.GetActiveWindow());
                KernelMain.Form_Main.BIM_Avvia_Chiudi_Output(n_window);
            }


            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Avvia_Excel : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Avvia_Excel()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Avvia_Excel");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                // Same window-value conversion as the output command, passed to the Excel routine.
                Int32 n_window = Convert.ToInt32(KernelMain.Form_Main.Revit.GetActiveWindow());
                KernelMain.Form_Main.BIM_Avvia_Excel(n_window);
            }

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Avvia_Word : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Avvia_Word()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Avvia_Word");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                // Same window-value conversion, passed to the Word routine.
                Int32 n_window = Convert.ToInt32(KernelMain.Form_Main.Revit.GetActiveWindow());
                KernelMain.Form_Main.BIM_Avvia_Word(n_window);
            }

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Show_Elementi : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Show_Elementi()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Show_Elementi");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                KernelMain.Form_Main.BIM_Show_Elementi();
            }

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Etichette : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();

        public BIM_Etichette()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Etichette");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                // Passes this command's own Form_Main instance along with the command data.
                KernelMain.Form_Main.BIM_Etichette(revit, FMain);
            }

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Preferenze : IExternalCommand
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();
        
        public BIM_Preferenze()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Preferenze");

            if ((rrd.AggiornaContesto(revit, FMain, true)))
            {
                // The second argument is passed as null.
                KernelMain.Form_Main.BIM_Preferenze(revit, null);
            }

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Guida : IExternalCommand
    {
        public BIM_Guida()
        {
        }

        /// <summary>
        /// Opens the manual from the install folder without the AggiornaContesto check, inside a
        /// transaction on the active document.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Guida");


            string executingAssembly = Assembly.GetExecutingAssembly().Location;
            // Cuts the dll's file name off its path to find the install folder for the manual.
            KernelMain.Form_Main.Func_Guida(executingAssembly.Substring(0, executingAssembly.Length - IO_BIM.NomeDllprodotto.Length), IO_BIM.Manuale);

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Upg_Internet : IExternalCommand
    {
        public BIM_Upg_Internet()
        {
        }

        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start("BIM_Upg_Internet");

            // Runs without the AggiornaContesto check, so it does not depend on the context that
            // AggiornaContesto refreshes.
            KernelMain.Form_Main.BIM_Upg_Internet();

            transaction.Commit();
            transaction.Dispose();

            return Result.Succeeded;
        }
    }
}
