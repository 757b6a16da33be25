/*
 * Revit external commands, one per ribbon button, each of which runs a kernel routine inside a
 * manual transaction on the active document and reports success. Kernel state is read and written
 * through static fields of KernelDichiarazioni.Dichiarazioni_Globali. The close command first asks
 * for confirmation. It then takes the ElvoLor tab off the ribbon, logs out of the DEI credentials,
 * adds a fresh panel whose button reopens the plug-in, and signals closing to the licence manager
 * and the message channel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using License_Manager;

namespace Kernel
{
    /// <summary>
    /// Manual mode means Revit opens no transaction itself, so each Execute below starts, commits
    /// and disposes its own around the routine it calls.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BIM_Informazioni : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Transaction transaction = new Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start( nameof(BIM_Informazioni)); KernelDichiarazioni.Ard.Info(); transaction.Commit(); transaction.Dispose();
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Supporto : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // An empty language code triggers loading of the language tables before the support
            // routine runs.
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "") { Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();}
            
            Transaction transaction = new Transaction(revit.Application.ActiveUIDocument.Document);
            // Receives the program folder and the TeamViewer executable name defined in
            // BIM.IO_BIM.
            transaction.Start(nameof(BIM_Supporto)); KernelMain.Form_Main.Func_Supporto(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path, BIM.IO_BIM.TeamViewer_Exe); transaction.Commit(); transaction.Dispose();
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Novita : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Transaction transaction = new Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start(nameof(BIM_Novita)); KernelMain.Form_Main.Func_Novita(); transaction.Commit(); transaction.Dispose();
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Buy : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Transaction transaction = new Transaction(revit.Application.ActiveUIDocument.Document);
            transaction.Start( nameof(BIM_Buy)); KernelMain.Form_Main.Func_Buy(); transaction.Commit(); transaction.Dispose();
            return Result.Succeeded;
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class BIM_Chiudi_Plug_In : IExternalCommand
    {
        
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // Starts true and is cleared by any of the checks below. It only chooses which
            // confirmation text is shown: when true, the message gains the extra Str(4872)
            // paragraph.
            bool vero = true;

            if (KernelDichiarazioni.Dichiarazioni_Globali.ErroreCon         != "") { vero = false;}   //  C'è un problema di connessione a Internet
            if (KernelDichiarazioni.Dichiarazioni_Globali.LicenzaOffLine          ) { vero = false;}   //  Licenza OFF_LINE
            if (KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza != "") { vero = false;}   //  Licenza non valida

            if (KernelDichiarazioni.Dichiarazioni_Globali.ErroreCon              != "") { vero = false;}   //  C'è un problema di connessione a Internet   
            // The path is built by plain concatenation, so Prg_Path must already end with a
            // directory separator.
            if (!File.Exists(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic)       ) { vero = false;}   //  File di licenza non presente
            // A product code of exactly 15 characters also clears the flag.
            if (KernelDichiarazioni.Dichiarazioni_Globali.CodiceProdotto.Length == 15                   ) { vero = false;}   //  Licenza DEMO Permanente
                                                                                                        
            
            if (vero) 
            { 
                // The default button is No, and answering No returns Succeeded with the ribbon
                // left untouched.
                if (MessageBox.Show(Kernel_Lingua.cl.Str(4870) + " ElvoLor?\n"     + "\n" + Kernel_Lingua.cl.Str(4871) + "ElvoLor'" + "\n\n" + Kernel_Lingua.cl.Str(4872),
                Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                { return Result.Succeeded; }
            }
            else 
            {
                if (MessageBox.Show(Kernel_Lingua.cl.Str(4870) + " ElvoLor?\n"     + "\n" + Kernel_Lingua.cl.Str(4871) + "ElvoLor'" ,
                Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                { return Result.Succeeded; }
            }

            RibbonControl ribbon = ComponentManager.Ribbon;

            // Both ids are lowercased, so the match ignores case. The break right after Remove
            // stops the enumeration of the collection just changed.
            foreach (RibbonTab Tab in ribbon.Tabs)
            {
                if (Tab.Id.ToLower() == "ElvoLor 25.0".ToLower()) { ribbon.Tabs.Remove(Tab); break; }
            }

            // When the debug flag is set, a notice is shown before logout.
            if (Gestione_Attivazione_DEI.GestioneElvoLor.DeiDebug){
                MessageBox.Show("Uscita Revit 3", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The logout request is sent with the stored original user and password and a null
            // first argument.
            Gestione_Attivazione_DEI.GestioneElvoLor.Verifica_Credenziali_Dei(null, Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori, Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori, "logout");

            // The counter in the panel name is incremented afterwards, so a counter of 0 gives
            // "ElvoLor (0)" and the next close gives "ElvoLor (1)", keeping panel names distinct
            // within the session.
            Autodesk.Revit.UI.RibbonPanel sRibbonPanel = revit.Application.CreateRibbonPanel("ElvoLor (" +  KernelDichiarazioni.Dichiarazioni_Globali.ProgressiovoCaricamenti.ToString() + ")");
                          KernelDichiarazioni.Dichiarazioni_Globali.ProgressiovoCaricamenti++;

            string thisAssemblyPath = Assembly.GetExecutingAssembly().Location;

            // Cuts the DLL file name off the assembly location and appends Png\, e.g. a location
            // ending in the DLL name becomes its folder plus Png\. This relies on the location
            // ending with NomeDllprodotto.
            string NomeDirPng = thisAssemblyPath.Substring(0, thisAssemblyPath.Length - BIM.IO_BIM.NomeDllprodotto.Length)+ "Png\\";
            string estensioneIMg = ".Png";

            // The button runs Kernel.MainMenu from this same assembly, which is the command that
            // reopens the plug-in.
            PushButtonData ZalviRam = new PushButtonData("cmdZalviRa", "Apri ElvoLor\nRelease 25.0", thisAssemblyPath, "Kernel.MainMenu");
            PushButton pushButtonZalviRam = sRibbonPanel.AddItem(ZalviRam) as PushButton; pushButtonZalviRam.SetContextualHelp(KernelDichiarazioni.RRD.Url_Help_On_Line); pushButtonZalviRam.ToolTip = Kernel_Lingua.cl.Str(134);
            // The large icon is Start.Png from the folder computed above.
            Uri uriImageSource = null; uriImageSource = new Uri(NomeDirPng + "Start" + estensioneIMg); BitmapImage largeimageZalviRam = new BitmapImage(uriImageSource);
            pushButtonZalviRam.LargeImage = largeimageZalviRam;

            License_Manager.Form_Licenze.ftp.Evento_Chiusura();

            // Clears the global flag that marks the plug-in ribbon as loaded.
            KernelDichiarazioni.Dichiarazioni_Globali.RibbonBar = false;

            // Any exception from sending "end" is swallowed, so closing still reaches the final
            // steps.
            try{KernelDichiarazioni.Ard.InviaMessaggio("end");} catch { }

            ZalviRa_Update.Update();

            return Result.Succeeded;
        }
    }


    public class ZalviRa_Update
    {
        

        /// <summary>
        /// The body is empty, so the call at the end of closing has no effect.
        /// </summary>
        public static void Update()
        {
            
        }
    }



}
