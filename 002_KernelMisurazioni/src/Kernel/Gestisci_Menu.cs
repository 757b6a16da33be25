// Classi richiamate dalla 'Ribbon Bar', pulsante 'ElvoLor'
//
#region Namespace
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

using System.Reflection;

using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.Creation;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;

using Autodesk.Windows;


using KernelDichiarazioni;
using Gestione_Attivazione_DEI;

using Kernel_Lingua;
using KernelMain;
#endregion

namespace Kernel
{
    #region Attributes
    // Builds the plug-in's Revit ribbon and returns the command result. Carica_Menu can first run
    // a licence-file check, then searches the add-ins tab for a panel this code already loaded. If
    // one is found, it asks rrd.AggiornaContesto whether to continue; when allowed it removes that
    // panel and reloads the program, otherwise it returns at once. When the licence state is
    // "Dei_No" it adds a single start button to the Add-ins tab and stops. Otherwise it creates
    // the "ElvoLor 25.0" tab with five panels of buttons, each bound to a command class in this
    // same assembly. It finally switches ribbon tab flags by Revit version and records the outcome
    // in Dichiarazioni_Globali.RibbonBar.
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual), Journaling(JournalingMode.NoCommandData)]
    #endregion
    public class Gestisci_Menu
    {
        
        /// <summary>
        /// Returns Cancelled only when the licence file is refused; every other exit, including the
        /// error branch of the reload, returns Succeeded.
        /// </summary>
        public static Result Carica_Menu(ExternalCommandData revit, RRD rrd, Form_Main FMain)
        {
            // Stored in a static field and attached to every button below with SetContextualHelp;
            // it is set before any early return so the reduced "Dei_No" ribbon gets it too.
            RRD.Url_Help_On_Line = new ContextualHelp(ContextualHelpType.Url, "https://support.example/assistenza/");

            // The licence-file check runs only when the executing assembly name contains
            // "ZalviRa"; a refused licence ends the command with Cancelled before any ribbon
            // work.
            if (Assembly.GetExecutingAssembly().GetName().Name.Contains("ZalviRa"))
                {
                    // Se è la versione di prova si attiva sempre
                    if (Form_Main.GestioneFileLic(revit, FMain) == false)
                    {
                        // Non accett la licenza
                        return Result.Cancelled;
                    }
                }

            #region Pannelli
            // RT.Id is lower-cased before the comparison below, so this constant must stay
            // lower-case or no tab will match.
            string strNomeRibbonTab = "add-ins";

            string strNomeRibbonPanel = "ElvoLor";

            // The panel name also drives the install-path computation further down, where its
            // length is cut from the assembly path.
            strNomeRibbonPanel = "ElvoLor";

                  
            // Serves both as the name of the tab created below and as the target tab of every
            // CreateRibbonPanel call that follows, so renaming it moves all five panels.
            const string Macro_1 = "ElvoLor 25.0";
               

            // Uses the Autodesk.Windows ribbon control rather than the Revit UI API, because the
            // existing panel has to be found by id and removed from its tab.
            Autodesk.Windows.RibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon;
            Autodesk.Windows.RibbonTab MyTab = null;
            Autodesk.Windows.RibbonPanel MyPanel = null;

            // MyTab is assigned for any tab whose id matches, even if none of its panels match;
            // the outer loop stops only once a panel is found.
            foreach (Autodesk.Windows.RibbonTab RT in ribbon.Tabs)
            {
                if (RT.Id.ToLower() == strNomeRibbonTab)
                {
                    MyTab = RT;

                    foreach (Autodesk.Windows.RibbonPanel RP in RT.Panels)
                    {
                        // The panel is matched by substring of its Source.Id, built as
                        // "CustomCtrl_%" + tab + "%" + panel and compared case-insensitively, so
                        // any panel whose id contains "customctrl_%add-ins%elvolor" counts as
                        // already loaded.
                        if (RP.Source.Id.ToLower().IndexOf(("CustomCtrl_%" + strNomeRibbonTab + "%" + strNomeRibbonPanel).ToLower()) > -1)
                        {
                            MyPanel = RP;
                            break;
                        }
                    }
                }

                if (MyPanel != null)
                    break;
            }

            // A reload happens only when both tab and panel were found; if the tab exists without
            // the panel, control falls through to a full build.
            if (MyTab != null && MyPanel != null)
            {
                // When AggiornaContesto returns false the existing panel is left in place and the
                // method ends with Succeeded, so no second set of panels is added.
                if (rrd.AggiornaContesto(revit, FMain, false /* Deve chiedere conferma all'utente */))
                {
                    try
                    {
                        // The old panel is removed before the new ones are built, so after a
                        // successful reload execution continues past this block and rebuilds the
                        // whole ribbon.
                        MyTab.Panels.Remove(MyPanel);

                        // Pumps pending Windows Forms messages so the panel removal is processed
                        // before LoadPrg runs.
                        System.Windows.Forms.Application.DoEvents();

                        Form_Main.LoadPrg(Dichiarazioni_Globali.Prg_Path);
                    }
                    catch (Exception err)
                    {
                        // A failure in removal or reload shows cl.Str(131) with the exception text
                        // and returns Succeeded without rebuilding; the panel may already be gone
                        // at that point.
                        System.Windows.Forms.MessageBox.Show(cl.Str(131) + "\n\nError detail:\n\n" + err.Message.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return Result.Succeeded;
                    }
                }
                else
                    return Result.Succeeded;
            }
            #endregion

            // Percorso di installazione del codice
            string Patch_File = Assembly.GetExecutingAssembly().Location;

            // Percorso di installazione del codice senza il nome del file della libreria
            string Percorso_Di_Installazione = Patch_File.Substring(0, Patch_File.Length - (strNomeRibbonPanel.Length + 4) /* +.dll */ );
            
            // Percorso dove si trovano le immagini delle icone
            string Percorso_Imagini_Icone = Percorso_Di_Installazione + "Png\\";

            // The install folder above is taken by cutting strNomeRibbonPanel.Length + 4
            // characters off the assembly path, which assumes the DLL is named after the panel:
            // "D:\Plugin\ElvoLor.dll" loses 7 + 4 = 11 characters and gives "D:\Plugin\". Icons
            // are then read as that folder plus "Png\" plus a name plus this extension, for
            // example "Png\Start.Png".
            string Estensione_File_Icona = ".Png";

            // Debug switch that shows the current licence state in a message box before any
            // buttons are added.
            if (GestioneElvoLor.DeiDebug)
            {
                System.Windows.Forms.MessageBox.Show("DEI valore licenza " + Dichiarazioni_Globali.Stato_Validità_Licenza);
            }

            // Reused for every button; each button gets a new BitmapImage, with Image and
            // LargeImage sharing the same instance.
            BitmapImage Pulsante_1_Immagine;

            // "Dei_No" produces a reduced ribbon: a single panel with one button that opens the
            // main menu, and nothing further.
            if (Dichiarazioni_Globali.Stato_Validità_Licenza == "Dei_No")
            {
                // The panel title carries a load counter that is incremented after use, so loads
                // in the same session get distinct names: counter 0 gives "ElvoLor (0)", the next
                // load "ElvoLor (1)".
                Autodesk.Revit.UI.RibbonPanel RPanel = revit.Application.CreateRibbonPanel("ElvoLor (" + Dichiarazioni_Globali.ProgressiovoCaricamenti.ToString() + ")");
                Dichiarazioni_Globali.ProgressiovoCaricamenti++;

                // Revit runs the class named by the fourth argument from the assembly at
                // Patch_File, so "Kernel.MainMenu" and every other command class named below must
                // live in this same DLL.
                PushButtonData Pulsante_1 = new PushButtonData("cmdZalviRa", "Apri ElvoLor\nRelease 25.0", Patch_File, "Kernel.MainMenu");
                PushButton MyButton = RPanel.AddItem(Pulsante_1) as PushButton;
                MyButton.SetContextualHelp(RRD.Url_Help_On_Line);
                MyButton.ToolTip = cl.Str(134);
                Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "Start" + Estensione_File_Icona));
                MyButton.LargeImage = Pulsante_1_Immagine;

                License_Manager.Form_Licenze.ftp.Evento_Chiusura();

                // Evita di caricare altri componenti del ribbon
                Dichiarazioni_Globali.RibbonBar = false;
                // Returns before the tab-flag changes and the tab creation below, with RibbonBar
                // left false.
                return Result.Succeeded;
            }
          
            //Verifico la versione di Revit
            if (RRD.Revit.VerRevit == "2019" || RRD.Revit.VerRevit == "2020" || RRD.Revit.VerRevit == "2021" || RRD.Revit.VerRevit == "2022" || RRD.Revit.VerRevit == "2023" || RRD.Revit.VerRevit == "2024" || RRD.Revit.VerRevit == "2025")
            {
                // The tab index is chosen by position: 2021 to 2025 use 5, 2019 and 2020 use 4,
                // and any other version string, 2018 included, uses 3. The ribbon must hold more
                // tabs than the index used, or the indexer throws.
                if (RRD.Revit.VerRevit == "2021" || RRD.Revit.VerRevit == "2022" || RRD.Revit.VerRevit == "2023" || RRD.Revit.VerRevit == "2024" || RRD.Revit.VerRevit == "2025")
                {
                    ribbon.Tabs[5].IsContextualTab = true;
                }
                else
                {
                    ribbon.Tabs[4].IsContextualTab = true;
                }
            }
            else
            {
                ribbon.Tabs[3].IsContextualTab = true;
            }

            #region <Menu rapido per gestire i temi sul ribbon normale>
            try
            {
                // CreateRibbonTab throws if the tab already exists, which is the case on a reload;
                // the empty catch lets the panels below be added to the existing tab.
                revit.Application.CreateRibbonTab(Macro_1);
            }
            catch
            {
            }

            // A fresh GUID as the internal panel name keeps each panel name unique in the tab even
            // when the ribbon is rebuilt repeatedly; the visible name is set separately through
            // Title.
            Guid GUIDRibbon = Guid.NewGuid();
            Autodesk.Revit.UI.RibbonPanel ZalviRa_RibbonPanel = revit.Application.CreateRibbonPanel(Macro_1, GUIDRibbon.ToString());
            // Captions, titles and tooltips come from cl.Str by numeric key; the trailing comments
            // show the intended text.
            ZalviRa_RibbonPanel.Title = cl.Str(1001) /* "Dati Generali"*/;

            // The first button names ("cmdDatiGenerali" and the rest) are internal identifiers and
            // must be unique within their panel; the caption is the second argument.
            PushButtonData btnIdLocale_e = new PushButtonData("cmdDatiGenerali", cl.Str(1010) /* Dati\ngenerali"*/, Patch_File, "Kernel.BIM_Dati_Generali");
            PushButton btnLocale_e = ZalviRa_RibbonPanel.AddItem(btnIdLocale_e) as PushButton;
            btnLocale_e.ToolTip = cl.Str(1011) /* Dati generali di progetto in riferimento ai singoli PALazzi*/;
            btnLocale_e.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnDG" + Estensione_File_Icona));
            btnLocale_e.Image = Pulsante_1_Immagine;
            btnLocale_e.LargeImage = Pulsante_1_Immagine;

            // Separates the general-data button from the three buttons that associate measurements
            // by family, by instance and by material.
            ZalviRa_RibbonPanel.AddSeparator();

            PushButtonData btnIdLocale_c = new PushButtonData("cmdAssociaMisurazioniperFamiglia", cl.Str(1020) /* Associa\nmetrica\ngeometrica\nper\nFamiglia */, Patch_File, "Kernel.BIM_Misurazione_Per_Famiglie");
            PushButton btnLocale_c = ZalviRa_RibbonPanel.AddItem(btnIdLocale_c) as PushButton;
            btnLocale_c.ToolTip = cl.Str(1021);
            btnLocale_c.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnGf" + Estensione_File_Icona));
            btnLocale_c.Image = Pulsante_1_Immagine;
            btnLocale_c.LargeImage = Pulsante_1_Immagine;

            PushButtonData btnIdLocale_d = new PushButtonData("cmdAssociaMisurazioniperEntita", cl.Str(1040) /* Associa\nmetrica\ngeometrica\na\nsingolo\nelemento */, Patch_File, "Kernel.BIM_Misurazione_Per_Istanza");
            PushButton btnLocale_d = ZalviRa_RibbonPanel.AddItem(btnIdLocale_d) as PushButton;
            btnLocale_d.ToolTip = cl.Str(1041);
            btnLocale_d.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnME" + Estensione_File_Icona));
            btnLocale_d.Image = Pulsante_1_Immagine;
            btnLocale_d.LargeImage = Pulsante_1_Immagine;

            PushButtonData btnIdLocale_mat = new PushButtonData("cmdAssociaMisurazioniperMateriale", cl.Str(1025) /* Associa\nmetrica\ngeometrica\ndefinita\nnel\nprimo\nmateriale */, Patch_File, "Kernel.BIM_Misurazione_Per_Materiali");
            PushButton btnLocale_mat = ZalviRa_RibbonPanel.AddItem(btnIdLocale_mat) as PushButton;
            btnLocale_mat.ToolTip = cl.Str(1026);
            btnLocale_mat.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnMT" + Estensione_File_Icona));
            btnLocale_mat.Image = Pulsante_1_Immagine;
            btnLocale_mat.LargeImage = Pulsante_1_Immagine;

            ZalviRa_RibbonPanel.AddSeparator();

            // Last button of the first panel, set apart from the association buttons by the
            // separator added just before it.
            PushButtonData btnIdLocale_f = new PushButtonData("cmdArchivioMisurazioni", cl.Str(1030) /* "Archivio selezioni semantiche" */, Patch_File, "Kernel.BIM_Archivio_Misure");
            PushButton btnLocale_f = ZalviRa_RibbonPanel.AddItem(btnIdLocale_f) as PushButton;
            btnLocale_f.ToolTip = cl.Str(1031);
            btnLocale_f.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnAM" + Estensione_File_Icona));
            btnLocale_f.Image = Pulsante_1_Immagine;
            btnLocale_f.LargeImage = Pulsante_1_Immagine;

            // Second panel, holding the two export commands; each new panel gets its own GUID name
            // in the same tab.
            GUIDRibbon = Guid.NewGuid();
            ZalviRa_RibbonPanel = revit.Application.CreateRibbonPanel(Macro_1, GUIDRibbon.ToString());
            ZalviRa_RibbonPanel.Title = cl.Str(1004) /* "Preventivi di progetto" */;

            PushButtonData btnIdLocale_4 = new PushButtonData("cmdEsportaMisurazioni", cl.Str(1050) /* "Esporta misure associate per Excel" */, Patch_File, "Kernel.BIM_Esporta_Misurazioni");
            PushButton btnLocale_4 = ZalviRa_RibbonPanel.AddItem(btnIdLocale_4) as PushButton;
            btnLocale_4.ToolTip = cl.Str(1051) /* "Esporta misure semantico geometriche visive personalizzate per grafico excel."*/;
            btnLocale_4.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnSC" + Estensione_File_Icona));
            btnLocale_4.Image = Pulsante_1_Immagine;
            btnLocale_4.LargeImage = Pulsante_1_Immagine;

            PushButtonData btnIdLocale_7 = new PushButtonData("cmdEsportaMisurazioni_Quick", cl.Str(1052), Patch_File, "Kernel.BIM_Esporta_Misurazioni_Quick");
            PushButton btnLocale_7 = ZalviRa_RibbonPanel.AddItem(btnIdLocale_7) as PushButton;
            btnLocale_7.ToolTip = cl.Str(1053) /* "Esporta standard 'Quick' analisi a consuntivo."*/;
            btnLocale_7.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnQc" + Estensione_File_Icona));
            btnLocale_7.Image = Pulsante_1_Immagine;
            btnLocale_7.LargeImage = Pulsante_1_Immagine;

            /////////// Sezione DEI

            GUIDRibbon = Guid.NewGuid();
            // Third panel; unlike the others, its title, captions and tooltips are fixed strings
            // rather than cl.Str lookups.
            ZalviRa_RibbonPanel = revit.Application.CreateRibbonPanel(Macro_1, GUIDRibbon.ToString());
            ZalviRa_RibbonPanel.Title = "Listini e librerie on line";

            PushButtonData btnIdLocale_4i = new PushButtonData("cmdAvviaDei", "ElvoLor\nlistini", Patch_File, "Kernel.BIM_Avvia_Dei");
            PushButton btnLocale_4i = ZalviRa_RibbonPanel.AddItem(btnIdLocale_4i) as PushButton;
            btnLocale_4i.ToolTip = "Apre 'ElvoLor' on line";
            btnLocale_4i.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "Dei" + Estensione_File_Icona));
            btnLocale_4i.Image = Pulsante_1_Immagine;
            btnLocale_4i.LargeImage = Pulsante_1_Immagine;

            PushButtonData btnIdLocale_5i = new PushButtonData("cmdAvviaB&C", "DEI BIM\nLIB", Patch_File, "Kernel.BIM_Avvia_BeC");
            PushButton btnLocale_5i = ZalviRa_RibbonPanel.AddItem(btnIdLocale_5i) as PushButton;
            btnLocale_5i.ToolTip = "Apre le librerie 'DEI BIM' on line";
            btnLocale_5i.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "B&C" + Estensione_File_Icona));
            btnLocale_5i.Image = Pulsante_1_Immagine;
            btnLocale_5i.LargeImage = Pulsante_1_Immagine;

            // Fourth panel, holding the display and label commands.
            GUIDRibbon = Guid.NewGuid();
            ZalviRa_RibbonPanel = revit.Application.CreateRibbonPanel(Macro_1, GUIDRibbon.ToString());
            ZalviRa_RibbonPanel.Title = cl.Str(1005);

            PushButtonData btnIdLocale_2 = new PushButtonData("cmdShow", cl.Str(1070) /* Mostra\nelementi\nselezionati */, Patch_File, "Kernel.BIM_Show_Elementi");
            PushButton btnLocale_2 = ZalviRa_RibbonPanel.AddItem(btnIdLocale_2) as PushButton;
            btnLocale_2.ToolTip = cl.Str(1071) /* Visualizza tutti gli archivi di computo per Tipi selezionati e NON aggiornati */;
            btnLocale_2.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnView" + Estensione_File_Icona));
            btnLocale_2.Image = Pulsante_1_Immagine;
            btnLocale_2.LargeImage = Pulsante_1_Immagine;

            PushButtonData btnIdLocale_id = new PushButtonData("cmdId", cl.Str(1080), Patch_File, "Kernel.BIM_Etichette");
            PushButton btnLocale_id = ZalviRa_RibbonPanel.AddItem(btnIdLocale_id) as PushButton;
            btnLocale_id.ToolTip = cl.Str(1081) /* Gestione degli uniqid e di etichette da aggiungere a computo */;
            btnLocale_id.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnId" + Estensione_File_Icona));
            btnLocale_id.Image = Pulsante_1_Immagine;
            btnLocale_id.LargeImage = Pulsante_1_Immagine;

            // Fifth panel, for configuration, information, update and close.
            GUIDRibbon = Guid.NewGuid();
            ZalviRa_RibbonPanel = revit.Application.CreateRibbonPanel(Macro_1, GUIDRibbon.ToString());
            ZalviRa_RibbonPanel.Title = cl.Str(1006) /* "Strumenti di configurazione" */;

            // The three PushButtonData objects are fully configured before they are added, because
            // the stacked buttons are built from this data in one call.
            PushButtonData StackedItemData_1 = new PushButtonData("cmdPref", cl.Str(1090) /* Preferenze */, Patch_File, "Kernel.BIM_Preferenze");
            StackedItemData_1.ToolTip = cl.Str(1091) /* Definizione della codicifica di default */;
            StackedItemData_1.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnPR" + Estensione_File_Icona));
            StackedItemData_1.Image = Pulsante_1_Immagine;
            StackedItemData_1.LargeImage = Pulsante_1_Immagine;


            PushButtonData StackedItemData_info = new PushButtonData("cmdInformazioni", cl.Str(1120) /* Informazioni */, Patch_File, "Kernel.BIM_Informazioni");
            StackedItemData_info.ToolTip = cl.Str(1121) /* Dati sul proprietario dei diritti */;
            StackedItemData_info.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnInfo" + Estensione_File_Icona));
            StackedItemData_info.Image = Pulsante_1_Immagine;
            StackedItemData_info.LargeImage = Pulsante_1_Immagine;

            PushButtonData StackedItemData_3 = new PushButtonData("cmdUpg", cl.Str(1110)/* Aggiorna */, Patch_File, "Kernel.BIM_Upg_Internet");
            StackedItemData_3.ToolTip = cl.Str(1111) /* Aggiorna il software 'ElvoLor' da internet. */;
            StackedItemData_3.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "BtnUpg" + Estensione_File_Icona));
            StackedItemData_3.Image = Pulsante_1_Immagine;
            StackedItemData_3.LargeImage = Pulsante_1_Immagine;

            // Places the three commands stacked in one column instead of as separate large
            // buttons; stacked buttons use the small Image rather than LargeImage.
            ZalviRa_RibbonPanel.AddStackedItems(StackedItemData_1, StackedItemData_info, StackedItemData_3);

            ZalviRa_RibbonPanel.AddSeparator();

            // The close command sits on its own after the separator, closing the last panel.
            PushButtonData btnIdLocale_5 = new PushButtonData("cmdClose", cl.Str(1157), Patch_File, "Kernel.BIM_Chiudi_Plug_In");
            PushButton btnLocale_5 = ZalviRa_RibbonPanel.AddItem(btnIdLocale_5) as PushButton;
            btnLocale_5.ToolTip = cl.Str(1158) /* "Chiude l'interazione di 'ElvoLor' con il programma Revit corrente" */;
            btnLocale_5.SetContextualHelp(RRD.Url_Help_On_Line);
            Pulsante_1_Immagine = new BitmapImage(new Uri(Percorso_Imagini_Icone + "Stop" + Estensione_File_Icona));

            btnLocale_5.Image = Pulsante_1_Immagine;
            btnLocale_5.LargeImage = Pulsante_1_Immagine;

            // Final tab adjustment by version: 2018 clears the flag on tab 4 and activates tab 3,
            // 2021 to 2025 clear tab 6 and activate tab 5, and every other version clears tab 5
            // and activates tab 4.
            if (RRD.Revit.VerRevit == "2018")
            {
                ribbon.Tabs[4].IsContextualTab = false;
                ribbon.Tabs[3].IsActive = true;
            }
            else if (RRD.Revit.VerRevit == "2021" || RRD.Revit.VerRevit == "2022" || RRD.Revit.VerRevit == "2023" || RRD.Revit.VerRevit == "2024" || RRD.Revit.VerRevit == "2025")
            {
                ribbon.Tabs[6].IsContextualTab = false;
                ribbon.Tabs[5].IsActive = true;
            }
            else
            {
                ribbon.Tabs[5].IsContextualTab = false;
                ribbon.Tabs[4].IsActive = true;
            }

            // True only on this path, after the full tab has been built; the "Dei_No" path sets it
            // to false.
            Dichiarazioni_Globali.RibbonBar = true;
            return Result.Succeeded;

            #endregion
        }

    }

    
}
