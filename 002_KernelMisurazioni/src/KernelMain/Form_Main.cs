/*
 * Checks the thread's number format, forces it when needed, and runs per-family measurement on the
 * current Revit selection. New_Test_Conformità_Unita saves the thread cultures and, unless
 * grouping is '.' and decimals ',', switches to an adjusted it-IT culture; Ripristino_Unita
 * restores them, so the two calls must bracket the work that needs that format.
 * BIM_Misurazione_Per_Famiglie validates the selection, opens a transaction, runs checks and the
 * database load, and shows the measurement dialog between those two calls. It can repeat for
 * further picked elements, and hands some element types to BIM_Misurazione_Per_Istanza.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using KernelDichiarazioni;
using System.Collections.Generic;
using Autodesk.Revit.DB.Architecture;

namespace KernelMain
{
    public partial class Form_Main : System.Windows.Forms.Form
    {
        public int x;
        public int y; 

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox Novità;
        private System.Windows.Forms.PictureBox Licenza;
        private System.Windows.Forms.PictureBox Aggiornamenti;
        private System.Windows.Forms.PictureBox Video_Manuale;
        private System.Windows.Forms.PictureBox Preferenze_Opzioni;
        private System.Windows.Forms.PictureBox Acquista;
        private System.Windows.Forms.PictureBox Visualizza_Etichette;
        private System.Windows.Forms.PictureBox Visualizza_Nasconde;
        private System.Windows.Forms.PictureBox Avvia_Chiudi_Output;
        private System.Windows.Forms.PictureBox Esporta_Computo;
        private System.Windows.Forms.PictureBox Associa_Istanza;
        private System.Windows.Forms.PictureBox Archivio_Misure;
        private System.Windows.Forms.PictureBox Dati_Di_Progetto;
        private System.Windows.Forms.PictureBox Associa_Famiglia;
        private System.Windows.Forms.PictureBox Supporto;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.TextBox TxtLink;
        private System.Windows.Forms.PictureBox Quick_Computo;
        private System.Windows.Forms.PictureBox Btn_Chiudi;
        private System.Windows.Forms.PictureBox Avvia_Excel;
        private System.Windows.Forms.PictureBox Avvia_Word;
        private System.Windows.Forms.PictureBox Login_TS;
        private System.Windows.Forms.PictureBox Project_Explorer;

        [DllImport("user32.dll")]public static extern int SetWindowPos(int hwnd, int hWndInsertAfter, int  X, int Y, int Cx, int Cy, int wFlags);
        [DllImport("user32.Dll", EntryPoint = "SetFocus", SetLastError = true)] private static extern nint SetFocus(IntPtr hWnd);
        [DllImport("user32.dll")] public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
        [DllImport("user32.Dll")] [return: MarshalAs(UnmanagedType.Bool)] private static extern bool SetForegroundWindow(IntPtr hWnd);


        public bool VisMainModale = true;

        /// <summary>
        /// Holds the thread's formatting culture saved by New_Test_Conformità_Unita, next to the UI
        /// culture kept in Dichiarazioni_Globali.Current_ci, so that Ripristino_Unita can restore
        /// both.
        /// </summary>
        private static System.Globalization.CultureInfo Current_Format_ci;

        public Form_Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Undoes New_Test_Conformità_Unita. A null Current_ci means nothing was saved, or the
        /// format already matched, so the thread is left alone. The formatting culture falls back
        /// to the saved UI culture when no separate one was stored. Failures while setting cultures
        /// are ignored, and Current_ci is cleared afterwards, so a second call does nothing.
        /// </summary>
        public static void Ripristino_Unita()
        {
            if ((Dichiarazioni_Globali.Current_ci == null))
                return;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = Dichiarazioni_Globali.Current_ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture = Dichiarazioni_Globali.Current_ci;
                System.Threading.Thread.CurrentThread.CurrentCulture = Current_Format_ci ?? Dichiarazioni_Globali.Current_ci;
            }
            catch
            {
            }

            Dichiarazioni_Globali.Current_ci = null;
        }
        /// <summary>
        /// Returns true when the format still does not match after correction and the user chose
        /// not to go on, which tells the caller to abort; false means work can continue. Example:
        /// with group ',' and decimal '.', the thread is switched to it-IT with '.' grouping and
        /// ',' decimals. The recheck then passes, false is returned, and the original culture stays
        /// saved in Current_ci for Ripristino_Unita.
        /// </summary>
        public static bool New_Test_Conformità_Unita()
        {
            Dichiarazioni_Globali.Current_ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            Current_Format_ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Decimali receives the group separator and Separatore the decimal separator. A group
            // separator made only of whitespace trims to an empty string and so counts as a
            // mismatch below.
            Dichiarazioni_Globali.Decimali = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator.ToString().Trim();
            Dichiarazioni_Globali.Separatore = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString().Trim();

            bool wind = false;

            if (Dichiarazioni_Globali.Decimali != ".")
                wind = true;
            if (Dichiarazioni_Globali.Separatore != ",")
                wind = true;

            // The format already matches, so Current_ci is cleared and a later Ripristino_Unita
            // leaves the thread unchanged.
            if (!wind)
            {
                Dichiarazioni_Globali.Current_ci = null;
                return false;
            }

            // A culture created by name is writable, so its separators can be set explicitly below
            // instead of relying on the it-IT defaults.
            var new_ci = new System.Globalization.CultureInfo("it-IT");

            System.Threading.Thread.CurrentThread.CurrentUICulture = new_ci;
            System.Threading.Thread.CurrentThread.CurrentCulture = new_ci;

            try
            {
                new_ci.NumberFormat.NumberGroupSeparator = ".";
                new_ci.NumberFormat.NumberDecimalSeparator = ",";
            }
            catch
            {

            }

            // Assigned again after the separator change so the thread holds the adjusted culture;
            // any failure is ignored and the recheck below decides.
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new_ci;
                System.Threading.Thread.CurrentThread.CurrentCulture = new_ci;
            }
            catch
            {
            }



            // Read back through NumberFormatInfo.CurrentInfo to confirm what the thread now
            // actually formats with.
            var decimali = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator.ToString().Trim();
            var separatore = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString().Trim();

            wind = false;

            if (decimali != ".")
                wind = true;
            if (separatore != ",")
                wind = true;


            if ((wind))
            {
                // Yes clears wind, so the caller goes on with the mismatched format. The default
                // button is No, which keeps wind true and makes the caller abort.
                if (System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(136) + separatore + Kernel_Lingua.cl.Str(137) + decimali + System.Convert.ToChar(39) + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(138), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    wind = false;
                }
                // Offered whatever the first answer was; Yes opens the PDF guide under Prg_Path
                // through the shell's default handler.
                if (System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(5076), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    var fil = Dichiarazioni_Globali.Prg_Path + "Documentazione e informazioni generali in PDF\\Come risolvere il problema della configurazione del formato dei numeri internazionali in Windows.pdf";
                    try
                    {
                        System.Diagnostics.Process r = new System.Diagnostics.Process();
                        r.StartInfo.UseShellExecute = true;
                        r.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        r.StartInfo.FileName = "\"" + fil + "\"";
                        r.Start();
                    }
                    catch
                    {
                        // If the viewer cannot be started, the full path is shown so the user can
                        // open the guide by hand.
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(159) + System.Environment.NewLine + System.Environment.NewLine + fil, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            return wind;
        }

        /// <summary>
        /// Loads the language tables first when Codice_Lingua is still empty, then calls
        /// Func_Dati_Di_Progetto.
        /// </summary>
        public static void BIM_Dati_Generali()
        {
            if (Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }

            Func_Dati_Di_Progetto();
        }

        /// <summary>
        /// Returns false when the flow stops on a check or a refusal, and true when it ends
        /// normally or hands over to per-instance measurement. The while loop runs only if
        /// Loop_Misurazioni is false on entry; otherwise the method returns true without measuring
        /// anything.
        /// </summary>
        public static bool BIM_Misurazione_Per_Famiglie(Autodesk.Revit.UI.ExternalCommandData revit)
        {
            if (Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }

            // The program path is set before preferences are loaded and before
            // New_Test_Conformità_Unita builds the PDF guide path from it.
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            Dichiarazioni_Globali.CaricaPreferenze(true);

            var idea = "";
            var cat = "";
            var VocCls = "";
            var sCategoria = "";
            var idto = "";

            RRD.Revit = Revit;
            RRD.IstanzaRevit = revit;

            rrd.SetPathFileName("A");
            // A document whose file name equals Progetto_Vuoto is refused before any selection
            // work.
            if (RRD.Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto)
            {
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(1710) + AvvisoMdi, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }

            // With nothing selected, the user is asked to pick one element. Cancelling the pick
            // raises an exception that is swallowed, which leaves the selection empty for the
            // loop's first check.
            if (Revit.UIDoc.Selection.GetElementIds().Count == 0)
            {
                try
                {
                    var xxx = Revit.UIDoc.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, "Selezionare l'elemento da configurare per 'Famiglia' in ElvoLor");
                    var eee = (Autodesk.Revit.DB.Element)Revit.Doc.GetElement(xxx);
                    if (((object)eee) != null)
                    {
                        ICollection<ElementId> n = new List<ElementId>();
                        n.Add(eee.Id);
                        Revit.UIDoc.Selection.SetElementIds(n);
                    }
                }
                catch
                {
                }
            }

            // Each pass sets the flag first. In this method it is cleared only on the hand-over
            // paths, which return, so another pass happens only if a call made during the pass
            // clears it.
            while (!Dichiarazioni_Globali.Loop_Misurazioni)
            {
                Dichiarazioni_Globali.Loop_Misurazioni = true;

                if (Revit.UIDoc.Selection.GetElementIds().Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(1712) + AvvisoMdi, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
                // Several elements are accepted only if each shares the first element's runtime
                // class, category and family and none is a Part. uguali is set at the first
                // difference, and when set it means refusal.
                if ((Revit.UIDoc.Selection.GetElementIds().Count > 1))
                {
                    var uguali = false;
                    var xcat = "";
                    var xfam = "";
                    var xclas = "";
                    Autodesk.Revit.DB.Element e = null;
                    // The loop stops after the first element whatever its class, so xclas, xcat
                    // and xfam describe the first selected element only.
                    foreach (var id in Revit.UIDoc.Selection.GetElementIds())
                    {
                        e = Revit.UIDoc.Document.GetElement(id);
                        xclas = ((object)e).GetType().ToString();
                        xcat = RRD_Revit.CalcCat(e);
                        xfam = RRD_Revit.TrovaFamiglia(xcat, e);
                        if (xclas == "Autodesk.Revit.DB.Group")
                            break;
                        if (xclas == "Autodesk.Revit.DB.Part")
                            break;
                        break;
                    }

                    e = null;
                    // A family equal to the localized text Str(546) is refused outright, without
                    // comparing the other elements.
                    if (xfam.Trim().ToLower() == Kernel_Lingua.cl.Str(546).Trim().ToLower())
                    {
                        uguali = true;
                    }
                    else
                    {
                        foreach (var id in Revit.UIDoc.Selection.GetElementIds())
                        {
                            e = Revit.UIDoc.Document.GetElement(id);
                            if ((xclas != ((object)e).GetType().ToString()))
                                uguali = true;
                            if ((xcat != RRD_Revit.CalcCat(e)))
                                uguali = true;
                            // TrovaFamiglia is called with the first element's category, not each
                            // element's own.
                            if ((xfam != RRD_Revit.TrovaFamiglia(xcat, e)))
                                uguali = true;
                            if (xclas == "Autodesk.Revit.DB.Part")
                                uguali = true;
                            if ((uguali))
                                break;
                        }
                    }

                    if ((uguali))
                    {
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(1711) + AvvisoMdi, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return false;
                    }
                }

                ElementId id11;
                id11 = (ElementId)null;
                Autodesk.Revit.DB.Element xe = null;
                // The loop leaves xe on the last selected element, which is the one passed to the
                // nested-family step.
                foreach (var id in Revit.UIDoc.Selection.GetElementIds())
                {
                    xe = Revit.UIDoc.Document.GetElement(id);
                }
                // A null id aborts the flow. A different id replaces the whole selection with that
                // single element, so later steps see only that element.
                id11 = Selezione_Famiglie_Nidificate(xe, "F");
                if (id11 == null)
                {
                    return false;
                }
                else
                {
                    if (id11 != xe.Id)
                    {
                        ICollection<ElementId> n = new List<ElementId>();
                        n.Add(id11);
                        Revit.UIDoc.Selection.SetElementIds(n);
                    }
                }

                id11 = (ElementId)null;
                xe = null;

                foreach (var id in Revit.UIDoc.Selection.GetElementIds())
                {
                    xe = Revit.UIDoc.Document.GetElement(id);
                }
                // Same contract as the nested-family step, applied to the selection as it stands
                // after that step.
                id11 = Selezione_Isolamenti_E_Rivestimenti(xe, "F");
                if (id11 == null)
                {
                    return false;
                }
                else
                {
                    if (id11 != xe.Id)
                    {
                        ICollection<ElementId> n = new List<ElementId>();
                        n.Add(id11);
                        Revit.UIDoc.Selection.SetElementIds(n);
                    }
                }

                idto = "";
                xe = null;
                // idto ends as the runtime class of the last selected element. It is set before
                // the category lookup, so an element whose Category access throws still sets idto
                // while the exception is swallowed. Cameras are recognised by the category's
                // localized names.
                foreach (var id in Revit.UIDoc.Selection.GetElementIds())
                {
                    try
                    {
                        xe = Revit.UIDoc.Document.GetElement(id);
                        idto = ((object)xe).GetType().ToString();
                        if (xe.Category.Name == "Kameras" || xe.Category.Name == "Caméras" || xe.Category.Name == "Cameras" || xe.Category.Name == "Cineprese" || xe.Category.Name == "Cámaras")
                        {
                            System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(4831), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            return false;
                        }
                    }
                    catch { }
                }
                // A linked model is refused with a guidance message, before any transaction is
                // opened.
                if (idto == "Autodesk.Revit.DB.RevitLinkInstance")
                {
                    System.Windows.Forms.MessageBox.Show("E' stato selezionato un collegamento (Link) a un file Revit Esterno (Revit o IFC)!" + "\n\n" + "Per poter gestire file collegati si consiglia di 'Associarli' al progetto corrente senza rimuoverne il collegamento." + "\n\n" + "Sarà creato un 'Gruppo' e le singole entità presenti in esso saranno selezionabili e configurabili in ElvoLor 'Ciclando' con il tasto 'Tab' (Tabulazione)" + "\n\n" + "Operando in questo modo sarà semplice riattivare il collegamento al file Revit originale." + "\n\n" + "Tutti gli elementi inclusi nel file Revit collegato saranno così riconosciuti e computati." + "\n\n" + "Per maggiori informazioni sulla computazione dei file Revit collegati vogliate gentilmente contattare ElvoLor" + "\n\n" + BIM.IO_BIM.Rif_Tel + " " + BIM.IO_BIM.Indirizzo_E_Mail + "\n\n" + BIM.IO_BIM.SitoInternet, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return false;
                }

                // Most exits from here commit the transaction rather than roll it back, so
                // whatever was changed inside it up to that point is kept.
                var tr = new Transaction(revit.Application.ActiveUIDocument.Document);
                tr.Start("BIM_Misurazione_Per_Famiglie");

                // Parameter verification applies only to types outside this list. Walls are
                // verified only when not stacked. Wall sweeps skip verification, but are refused
                // when their lowercased name is 'scanalature' or 'profils en creux'.
                if (idto != "Autodesk.Revit.DB.Steel.SteelProxyElement" & idto != "Autodesk.Revit.DB.IndependentTag" & idto != "Autodesk.Revit.DB.Element" & idto != "Autodesk.Revit.DB.ModelLine" & idto != "Autodesk.Revit.DB.ModelArc" & idto != "Autodesk.Revit.DB.ModelEllipse" & idto != "Autodesk.Revit.DB.ModelNurbSpline" & idto != "Autodesk.Revit.DB.DetailLine" & idto != "Autodesk.Revit.DB.DetailArc" & idto != "Autodesk.Revit.DB.DetailEllipse" & idto != "Autodesk.Revit.DB.DetailNurbSpline" & idto != "Autodesk.Revit.DB.Opening" & idto != "Autodesk.Revit.DB.RevitLinkInstance" & idto != "Autodesk.Revit.DB.Electrical.ElectricalSystem" & idto != "Autodesk.Revit.DB.Architecture.MultistoryStairs" & idto != "Autodesk.Revit.DB.FaceSplitter" && idto != "Autodesk.Revit.DB.Group")
                {
                    if (idto != "Autodesk.Revit.DB.Wall")
                    {
                        if (idto != "Autodesk.Revit.DB.WallSweep")
                        {
                            if (!VerificaParametriGlobali(revit))
                            {
                                tr.Commit();
                                tr.Dispose();
                                return false;
                            }
                        }
                        else if (((WallSweep)xe).Name.ToLower() == "scanalature" || ((WallSweep)xe).Name.ToLower() == "profils en creux")
                        {
                            tr.Commit();
                            tr.Dispose();
                            return false;
                        }
                    }
                    else
                    {
                        var Wall = (Wall)((object)xe);
                        // The wall kind is compared as its ToString text against the stacked-wall
                        // labels, and a non-stacked wall must pass VerificaParametriGlobali.
                        sCategoria = Wall.WallType.Kind.ToString();
                        if (sCategoria != "Stacked" && sCategoria != "Muro sovrapposto" && sCategoria != "Murs empilés")
                        {
                            if (!VerificaParametriGlobali(revit))
                            {
                                tr.Commit();
                                tr.Dispose();
                                return false;
                            }
                        }
                    }
                }

                // The current selection is stored on RRD_Revit before the database load.
                RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();

                // The database is read only when FCarDb is false. A failed read or a set
                // incompatibility flag stops the flow.
                if ((!Dichiarazioni_Globali.FCarDb))
                {
                    if (!RRD_Revit.LeggiDatabase_Revit("A"))
                    {
                        tr.Commit();
                        tr.Dispose();
                        return false;
                    }
                    if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile)
                    {
                        tr.Commit();
                        tr.Dispose();
                        return false;
                    }
                }


                idea = "";
                xe = null;
                // Only the first selected element is examined, because every branch either returns
                // or breaks. idea receives that element's id as text and is later passed to the
                // dialog.
                foreach (var id in Revit.UIDoc.Selection.GetElementIds())
                {
                    xe = Revit.UIDoc.Document.GetElement(id);
                    idea = ((object)xe.Id).ToString();
                    idto = ((object)xe).GetType().ToString();
                    // Groups, openings, parts and face splitters go to per-instance measurement.
                    // After a notice, the transaction is committed and Loop_Misurazioni is
                    // cleared, so the flag is false when BIM_Misurazione_Per_Istanza starts; true
                    // is then returned.
                    if ((idto == "Autodesk.Revit.DB.Group"))
                    {
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(1713), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        tr.Commit();
                        tr.Dispose();
                        Dichiarazioni_Globali.Loop_Misurazioni = false;
                        BIM_Misurazione_Per_Istanza(revit);
                        return true;
                    }
                    else if ((idto == "Autodesk.Revit.DB.Opening"))
                    {
                        System.Windows.Forms.MessageBox.Show("Sono state selezionate uno o più 'Aperture'" + System.Environment.NewLine + System.Environment.NewLine + "Per le aperture (univoche) le " + Kernel_Lingua.cl.Str(1001) + " sono disponibili esclusivamente 'Per istanza'" + System.Environment.NewLine + System.Environment.NewLine + "Sarà automaticamente attivata ed adottata la funzione 'Associa per istanza'", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        tr.Commit();
                        tr.Dispose();
                        Dichiarazioni_Globali.Loop_Misurazioni = false;
                        BIM_Misurazione_Per_Istanza(revit);
                        return true;
                    }
                    else if ((idto == "Autodesk.Revit.DB.Part"))
                    {
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(1714), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        tr.Commit();
                        tr.Dispose();
                        Dichiarazioni_Globali.Loop_Misurazioni = false;
                        BIM_Misurazione_Per_Istanza(revit);
                        return true;
                    }
                    else if ((idto == "Autodesk.Revit.DB.FaceSplitter"))
                    {
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(2061), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        tr.Commit();
                        tr.Dispose();
                        Dichiarazioni_Globali.Loop_Misurazioni = false;
                        BIM_Misurazione_Per_Istanza(revit);
                        return true;
                    }
                    else
                    {
                        // For a wall sweep, an empty family falls back to the sweep's category
                        // name, and an empty category falls back to the sweep's own name.
                        if ((idto == "Autodesk.Revit.DB.WallSweep"))
                        {
                            try
                            {
                                cat = RRD_Revit.CalcCat(xe);
                            }
                            catch
                            {
                                cat = "";
                            }
                            VocCls = RRD_Revit.TrovaFamiglia(cat, xe);

                            if (VocCls == "")
                                VocCls = ((WallSweep)xe).Category.Name.ToString();
                            if (cat != "")
                                break;
                            else
                            {
                                cat = ((WallSweep)xe).Name;
                                break;
                            }
                        }
                        else
                        {
                            try
                            {
                                cat = RRD_Revit.CalcCat(xe);
                            }
                            catch
                            {
                                cat = "";
                            }
                            VocCls = RRD_Revit.TrovaFamiglia(cat, xe);

                            break;
                        }
                    }
                }

                // A family text equal to Str(546) followed by a colon is reported as an error and
                // stops the flow.
                if (VocCls.Trim().ToLower() == Kernel_Lingua.cl.Str(546).Trim().ToLower() + ":")
                {
                    System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(1715), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    tr.Commit();
                    tr.Dispose();
                    return false;
                }

                // The dialog is constructed before the number-format check, so a refusal there
                // returns without the dialog ever being shown.
                int IdxCategoria = Dichiarazioni_Globali.CalcIdxTipo(cat);
                var uozix = new KernelMisurazioni.Form_Misurazioni_Dcl('F', IdxCategoria, idea, VocCls, true, cat);

                // True means the format is still wrong and the user declined to continue.
                if ((New_Test_Conformità_Unita()))
                {
                    return false;
                }

                // The dialog runs modally under the forced culture. Ripristino_Unita restores the
                // saved cultures right after it closes, before the transaction is committed.
                uozix.ShowDialog();
                Ripristino_Unita();

                tr.Commit();
                tr.Dispose();

                // When the flag was cleared during this pass, the selection is reset to a list
                // holding only InvalidElementId and the user picks the next element. A cancelled
                // pick is swallowed, and the next pass starts with whatever selection is then
                // current.
                if (!Dichiarazioni_Globali.Loop_Misurazioni)
                {
                    var n = ElementId.InvalidElementId;
                    List<ElementId> lo = new List<ElementId>();
                    lo.Add(n);
                    Revit.UIDoc.Selection.SetElementIds(lo);
                    try
                    {
                        var xxx = Revit.UIDoc.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, "Selezionare un ulteriore elemento da configurare per 'Famiglia' in ElvoLor");
                        var eee = (Autodesk.Revit.DB.Element)Revit.Doc.GetElement(xxx);
                        if (((object)eee) != null)
                        {
                            ICollection<ElementId> n1 = new List<ElementId>();
                            n1.Add(eee.Id);
                            Revit.UIDoc.Selection.SetElementIds(n1);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Reached when a pass ends with Loop_Misurazioni still true, or at once when the flag
            // was already true on entry.
            return true;
        }
    }
}
