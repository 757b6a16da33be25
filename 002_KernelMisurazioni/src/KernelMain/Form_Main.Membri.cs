using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using KernelDichiarazioni;
using Kernel_Lingua;
using License_Manager;

namespace KernelMain
{
    public partial class Form_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// These statics are shared by every Form_Main, and rrd and FDG are created once, when the
        /// class is first used.
        /// </summary>
        public static RRD rrd = new RRD();
        public static string AvvisoMdi = "";
        public static KernelElEntExp.Form_ElEntExp FElEnt;
        public static KernelDG.Form_Dati_Generali FDG = new KernelDG.Form_Dati_Generali();
        public static string Parametro_Edificio = "";
        public static string Parametro_Piano = "";

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TxtLink = new System.Windows.Forms.TextBox();
            this.Dati_Di_Progetto = new System.Windows.Forms.PictureBox();
            this.Associa_Famiglia = new System.Windows.Forms.PictureBox();
            this.Associa_Istanza = new System.Windows.Forms.PictureBox();
            this.Archivio_Misure = new System.Windows.Forms.PictureBox();
            this.Esporta_Computo = new System.Windows.Forms.PictureBox();
            this.Quick_Computo = new System.Windows.Forms.PictureBox();
            this.Avvia_Chiudi_Output = new System.Windows.Forms.PictureBox();
            this.Avvia_Excel = new System.Windows.Forms.PictureBox();
            this.Avvia_Word = new System.Windows.Forms.PictureBox();
            this.Visualizza_Nasconde = new System.Windows.Forms.PictureBox();
            this.Visualizza_Etichette = new System.Windows.Forms.PictureBox();
            this.Project_Explorer = new System.Windows.Forms.PictureBox();
            this.Preferenze_Opzioni = new System.Windows.Forms.PictureBox();
            this.Video_Manuale = new System.Windows.Forms.PictureBox();
            this.Aggiornamenti = new System.Windows.Forms.PictureBox();
            this.Licenza = new System.Windows.Forms.PictureBox();
            this.Supporto = new System.Windows.Forms.PictureBox();
            this.Novità = new System.Windows.Forms.PictureBox();
            this.Acquista = new System.Windows.Forms.PictureBox();
            this.Login_TS = new System.Windows.Forms.PictureBox();
            this.Btn_Chiudi = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            PictureBox[] Pulsanti = Pulsanti_Menu();
            for (int i = 0; i < Pulsanti.Length; i++)
            {
                Pulsanti[i].Location = new System.Drawing.Point(8 + (i % 7) * 52, 8 + (i / 7) * 52);
                Pulsanti[i].Size = new System.Drawing.Size(48, 48);
                Pulsanti[i].SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                Pulsanti[i].TabStop = false;
                this.Controls.Add(Pulsanti[i]);
            }
            this.Dati_Di_Progetto.Click += new System.EventHandler(this.Dati_Di_Progetto_Click);
            this.Associa_Famiglia.Click += new System.EventHandler(this.Associa_Famiglia_Click);
            this.Associa_Istanza.Click += new System.EventHandler(this.Associa_Istanza_Click);
            this.Archivio_Misure.Click += new System.EventHandler(this.Archivio_Misure_Click);
            this.Esporta_Computo.Click += new System.EventHandler(this.Esporta_Computo_Click);
            this.Avvia_Chiudi_Output.Click += new System.EventHandler(this.Avvia_PriMus_Click);
            this.Visualizza_Nasconde.Click += new System.EventHandler(this.Visualizza_Nasconde_Click);
            this.Visualizza_Etichette.Click += new System.EventHandler(this.Visualizza_Etichette_Click);
            this.Project_Explorer.Click += new System.EventHandler(this.Project_Explorer_Click);
            this.Preferenze_Opzioni.Click += new System.EventHandler(this.Preferenze_Opzioni_Click);
            this.Video_Manuale.Click += new System.EventHandler(this.Video_Manuale_Click);
            this.Aggiornamenti.Click += new System.EventHandler(this.Aggiornamenti_Click);
            this.Licenza.Click += new System.EventHandler(this.Licenza_Click);
            this.Supporto.Click += new System.EventHandler(this.Supporto_Click);
            this.Novità.Click += new System.EventHandler(this.Novità_Click);
            this.Acquista.Click += new System.EventHandler(this.Acquista_Click);
            // 
            // TxtLink
            // 
            this.TxtLink.Location = new System.Drawing.Point(8, 166);
            this.TxtLink.Name = "TxtLink";
            this.TxtLink.Size = new System.Drawing.Size(360, 20);
            this.TxtLink.Visible = false;
            this.Controls.Add(this.TxtLink);
            // 
            // Form_Main
            // 
            this.ClientSize = new System.Drawing.Size(376, 194);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PictureBox[] Pulsanti_Menu()
        {
            // The order here fixes each button's place and icon. InitializeComponent puts index i
            // at column i % 7 and row i / 7, and Carica_Immagine_Menu pairs it with Icone[i].
            // Index 9 sits at (112, 60), and the 21 buttons fill three rows ending at y 160, just
            // above TxtLink.
            return new PictureBox[] { Dati_Di_Progetto, Associa_Famiglia, Associa_Istanza, Archivio_Misure, Esporta_Computo, Quick_Computo, Avvia_Chiudi_Output,
                                      Avvia_Excel, Avvia_Word, Visualizza_Nasconde, Visualizza_Etichette, Project_Explorer, Preferenze_Opzioni, Video_Manuale,
                                      Aggiornamenti, Licenza, Supporto, Novità, Acquista, Login_TS, Btn_Chiudi };
        }

        /// <summary>
        /// Images come from the install folder's Png\ as for the ribbon; a missing file leaves the button blank.
        /// </summary>
        private void Carica_Immagine_Menu()
        {
            // Must hold one name per button, in the order of Pulsanti_Menu, or a shorter array
            // throws IndexOutOfRangeException.
            string[] Icone = { "BtnDG", "BtnGf", "BtnME", "BtnAM", "BtnSC", "BtnQc", "Avvia_Chiudi_Output",
                               "Avvia_Excel", "Avvia_Word", "BtnView", "BtnId", "Project_Explorer", "BtnPR", "Video_Manuale",
                               "BtnUpg", "BtnInfo", "Supporto", "Novità", "Acquista", "Login_TS", "Stop" };
            PictureBox[] Pulsanti = Pulsanti_Menu();
            for (int i = 0; i < Pulsanti.Length; i++)
            {
                string File_Icona = Dichiarazioni_Globali.Prg_Path + "Png\\" + Icone[i] + ".Png";
                if (File.Exists(File_Icona))
                {
                    // Image.FromFile keeps the file locked for as long as the image lives.
                    Pulsanti[i].Image = Image.FromFile(File_Icona);
                }
            }
        }

        /// <summary>
        /// The add-in's shared parameters (the price-item type parameters and "Id univoco") are
        /// present when the document's elements or types carry each of them, or its shared
        /// parameters name them; otherwise they are copied from the parameters template of the
        /// Revit version, as the measurement form names it.
        /// </summary>
        public static bool VerificaParametriGlobali(Autodesk.Revit.UI.ExternalCommandData revit)
        {
            Autodesk.Revit.DB.Document Doc = revit.Application.ActiveUIDocument.Document;
            string[] Parametri = { cl.Par_Tipo_A, cl.Par_Tipo_B, cl.Par_Tipo_C, cl.Par_Tipo_D, cl.Par_Tipo_E, "Id univoco" };
            if (Parametri_Presenti(Doc, Parametri))
            {
                return true;
            }
            int Versione = Convert.ToInt32(revit.Application.Application.VersionNumber);
            // Before 2026 the template name carries the version, floored at 2018: 2016 and 2018
            // both give " - Ver 2018", and 2024 gives " - Ver 2024". 2026 and later use the file
            // with no suffix.
            string vVers = Versione < 2026 ? " - Ver " + Math.Max(Versione, 2018).ToString() : "";
            string File_Parametri = Dichiarazioni_Globali.Prg_Path + "Parametri condivisi\\" + "ElvoLor - Modello parametri" + vVers + ".rte";
            return Importa_Parametri(revit, File_Parametri, Doc, Versione >= 2023);
        }

        private static bool Parametri_Presenti(Autodesk.Revit.DB.Document Doc, string[] Parametri)
        {
            // The two inverted type filters OR together to every element, so both instances and
            // types are read.
            IList<Autodesk.Revit.DB.Element> Elementi = new Autodesk.Revit.DB.FilteredElementCollector(Doc).WherePasses(new Autodesk.Revit.DB.LogicalOrFilter(new Autodesk.Revit.DB.ElementIsElementTypeFilter(false), new Autodesk.Revit.DB.ElementIsElementTypeFilter(true))).ToElements();
            // Only names are compared, so any parameter with the same name counts as present.
            HashSet<string> Nomi = new HashSet<string>(Elementi.SelectMany(e => e.Parameters).Select(p => p.Definition.Name));
            Nomi.UnionWith(Elementi.OfType<Autodesk.Revit.DB.SharedParameterElement>().Select(e => e.Name));
            // Every name is required, and a single missing one sends the caller to the import.
            return Parametri.All(Nomi.Contains);
        }

        public static void Avvia_Office(int Hwnd_BIM, string Nome_Processo_Office, string Applicazione_Office)
        {
            KernelMisurazioni.Form_Misurazioni_Dcl.mmAvvia_Office(Hwnd_BIM, Nome_Processo_Office, Applicazione_Office);
        }

        /// <summary>
        /// Show/hide: the options dialog chooses which elements of the active view are hidden for
        /// the moment, or which ones alone stay visible; the count of elements handled is reported.
        /// </summary>
        public static void Func_Show_Elementi()
        {
            if (!Selez_Revit())
            {
                return;
            }
            Form_Visualizza_Nascondi Opzioni = new Form_Visualizza_Nascondi();
            if (Opzioni.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The hide methods only add to this counter, so it is cleared here before each run.
            QtaGestiteInVisualizzaNascondi = 0;
            // This is temporary mode with Vista false, so only the active view is scanned. If a
            // Visualizza flag is set, the permanent hides run instead.
            Selezione_Globale(true, false);
            Revit.UIDoc.RefreshActiveView();
            MessageBox.Show(cl.Str(5086) + " " + QtaGestiteInVisualizzaNascondi.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Licence-file check of the trial build: refused, it opens the licence window and checks again.
        /// </summary>
        public static bool GestioneFileLic(Autodesk.Revit.UI.ExternalCommandData revit, Form_Main FMain)
        {
            return GestioneFileLicWin();
        }

        public static bool GestioneFileLicWin()
        {
            if (Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path))
            {
                return true;
            }
            MessageBox.Show(cl.Str(3181), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Form_Licenze frmLicenze = new Form_Licenze(false, "");
            frmLicenze.ShowDialog();
            // The dialog's result is not read; only this second check decides.
            return Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path);
        }
    }

    public class CustomFamilyLoadOption : Autodesk.Revit.DB.IFamilyLoadOptions
    {
        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            // Returning true lets the load go ahead over a family already in the document, with
            // its parameter values overwritten.
            overwriteParameterValues = true;
            return true;
        }

        public bool OnSharedFamilyFound(Autodesk.Revit.DB.Family sharedFamily, bool familyInUse, out Autodesk.Revit.DB.FamilySource source, out bool overwriteParameterValues)
        {
            // For a nested shared family, the version inside the loaded family is used.
            source = Autodesk.Revit.DB.FamilySource.Family;
            overwriteParameterValues = true;
            return true;
        }
    }

    public class CustomCopyHandler : Autodesk.Revit.DB.IDuplicateTypeNamesHandler
    {
        public Autodesk.Revit.DB.DuplicateTypeAction OnDuplicateTypeNamesFound(Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs args)
        {
            // On a type-name clash, the destination's existing types are kept.
            return Autodesk.Revit.DB.DuplicateTypeAction.UseDestinationTypes;
        }
    }
}
