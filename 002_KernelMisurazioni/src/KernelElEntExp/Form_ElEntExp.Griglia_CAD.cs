/*
 * Fills shared static state from Revit and from an AutoCAD or Civil 3D selection, and loads the
 * computation grid from that state. AggiornaAnagraficaDaProgettoRevit copies seven
 * project-information texts into global fields. LeggiParametriWBS joins parameter values into a
 * dotted code and also records each result in a global list. Accoda_Elemento_MEP_Orfano appends to
 * five parallel arrays. CaricaGridElencoCAD empties those arrays, checks the licence and walks the
 * selected entities; for each table row that matches an entity it calls CaricaVariabiliComputoCAD,
 * which resets the shared Fo and BIM.AutoCAD fields and fills them for that entity type, and then
 * adds the grid row.
 */
using System;
using System.Windows.Forms;

using Newtonsoft.Json;

using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        #region Estrazione dati con nomi da voce Computo

        // Variabili disponibili per l'esportazione o calcolo di quantità






        #endregion Estrazione dati con nomi da voce Computo

        #region Elements/Variables
        #endregion Elements/Variables

        #region Wrappers


        #endregion Wrappers

        #region Variabili di stato

        //      Sequenza convalida grid elenco
        //      SEQUENZA MOUSE ENTER -> CELLBEGINEDIT -> TEXTBOX KEY (Archivia) -> MOUSE ENTER -> CELLENDEDIT -> CELLEND EDIT DATA(Annullato)

        static public long Old_IdFrm;  // Riferimento per Id Forma scelta Elenco Grid
        /// <summary>
        /// These three fields and Old_IdFrm above are all set to -1 at the start of
        /// CaricaGridElencoCAD, so a new load begins with no previous grid or plan selection
        /// remembered.
        /// </summary>
        static public long Old_IdEP;  // Riferimento per Id Entita Selezionata su piano
        static public long Old_Iep;  // Riferimento per Indice Ordine Visualizzazione Entita Selezionata su piano
        static public long Old_Ifrm;  // Riferimento per Indice Ordine Visualizzazione Forma scelta Elenco Grid

        /// <summary>
        /// Display settings shared across the class; CaricaVariabiliComputoCAD resets all seven to
        /// their default texts before each entity is read.
        /// </summary>
        static public string Acad_Colore;
        static public string Acad_Layer;
        static public string Acad_Tipo_Linea;
        static public string Acad_Scala_Tipo_Linea;
        static public string Acad_Larghezza_Linea;
        static public string Acad_Collegamento;
        static public string Acad_Trasparenza;        
                        
        /// <summary>
        /// Cleared to false at the start of each grid load; nothing in these methods sets it to
        /// true.
        /// </summary>
        static public bool FunzioneInterrotta;        

        /// <summary>
        /// Five parallel arrays that describe one orphan element per index; they grow together in
        /// Accoda_Elemento_MEP_Orfano and must stay the same length.
        /// </summary>
        static public bool[] Elenco_Orfani_Ev;
        static public string[] Elenco_Orfani_Tipo_Elemento;
        static public string[] Elenco_Orfani_Famiglia;
        static public string[] Elenco_Orfani_Categoria;
        static public string[] Elenco_Orfani_ID;
        /// <summary>
        /// Number of entries in the orphan arrays, and also the next free index in them.
        /// </summary>
        static public int Indice_Elenco_Orfani;

        /// <summary>
        /// Emptied together with its counter at each grid load; these methods add nothing to it.
        /// </summary>
        static public string[] Elenco_Elementi_Convalidati;
        static public int Indice_Elementi_Convalidati;

        #endregion Variabili di stato

        /// <summary>
        /// Blanks all seven fields first, so a field whose parameter is missing from the project
        /// ends up empty instead of keeping the value from an earlier project.
        /// </summary>
        public static void AggiornaAnagraficaDaProgettoRevit()
        {
            Autodesk.Revit.DB.ProjectInfo PjInfo = KernelDichiarazioni.RRD.Revit.UIDoc.Document.ProjectInformation;

            KernelDichiarazioni.Dichiarazioni_Globali.Committente = "";
            KernelDichiarazioni.Dichiarazioni_Globali.Operatore = "";
            KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera = "";
            KernelDichiarazioni.Dichiarazioni_Globali.Impresa = "";
            KernelDichiarazioni.Dichiarazioni_Globali.Provincia = "";
            KernelDichiarazioni.Dichiarazioni_Globali.Comune = "";
            KernelDichiarazioni.Dichiarazioni_Globali.Oggetto = "";

            // Each parameter name is tested against the current-language text and then against the
            // Italian, English and Spanish texts, so a project made in any of those languages is
            // matched. If two parameters map to the same field, the one met later in the loop
            // wins.
            foreach (Autodesk.Revit.DB.Parameter rPar in PjInfo.Parameters)
            {
                // AsString returns null for a parameter that is not stored as text, and calling
                // ToString on that null throws. The empty catch then skips the remaining checks
                // for that parameter only, and the field keeps the value it already had.
                try
                {
                    // The name is upper-cased before the test, and the comparison is exact, so a
                    // match happens only when the language table entry is upper case as well.
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(460))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(461))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Operatore = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(462))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Committente = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(463))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Impresa = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(464))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Provincia = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(465))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Comune = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Str(466))
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Oggetto = rPar.AsString().ToString().Trim();
                    }

                    // stringhe indipendenti dalla lingua
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[460])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[461])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Operatore = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[462])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Committente = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[463])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Impresa = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[464])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Provincia = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[465])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Comune = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Italiane[466])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Oggetto = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[460])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[461])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Operatore = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[462])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Committente = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[463])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Impresa = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[464])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Provincia = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[465])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Comune = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Inglesi[466])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Oggetto = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[460])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[461])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Operatore = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[462])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Committente = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[463])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Impresa = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[464])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Provincia = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[465])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Comune = rPar.AsString().ToString().Trim();
                    }
                    if (rPar.Definition.Name.ToString().ToUpper() == Kernel_Lingua.cl.Stringhe_Spagnole[466])
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.Oggetto = rPar.AsString().ToString().Trim();
                    }
                }
                catch { }

                // Runs once per parameter, inside the loop. It removes every "$s$" token from all
                // seven fields, so none of the final values contains one. The fields start as
                // empty strings rather than null, which keeps Replace from failing.
                KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera = KernelDichiarazioni.Dichiarazioni_Globali.ParteOpera.Replace("$s$", "");
                KernelDichiarazioni.Dichiarazioni_Globali.Operatore = KernelDichiarazioni.Dichiarazioni_Globali.Operatore.Replace("$s$", "");
                KernelDichiarazioni.Dichiarazioni_Globali.Committente = KernelDichiarazioni.Dichiarazioni_Globali.Committente.Replace("$s$", "");
                KernelDichiarazioni.Dichiarazioni_Globali.Impresa = KernelDichiarazioni.Dichiarazioni_Globali.Impresa.Replace("$s$", "");
                KernelDichiarazioni.Dichiarazioni_Globali.Provincia = KernelDichiarazioni.Dichiarazioni_Globali.Provincia.Replace("$s$", "");
                KernelDichiarazioni.Dichiarazioni_Globali.Comune = KernelDichiarazioni.Dichiarazioni_Globali.Comune.Replace("$s$", "");
                KernelDichiarazioni.Dichiarazioni_Globali.Oggetto = KernelDichiarazioni.Dichiarazioni_Globali.Oggetto.Replace("$s$", "");
            }
        }

        /// <summary>
        /// Splits Parametro into segments and reads each one through LeggiValoreParametro, then
        /// joins the values with dots. Example: "$$p$A$$ $$t$B$$" yields the segments "$$p$A$$" and
        /// "$$t$B$$"; if they read as "X" and "Y", rs becomes ".X.Y" and "X.Y" is returned. An
        /// empty or blank Parametro returns "" and records nothing.
        /// </summary>
        public static string LeggiParametriWBS(Autodesk.Revit.DB.Element Elem, string Parametro)
        {
            string rs = "";
            
            string Frm = "";
            string Val = "";
            string Sval = "";            
            // Holds the joined text with its leading dot still attached; this is the form stored
            // in the global WBS list.
            string DatiUsati = "";

            if (Parametro != "")
            {
                string ptmp = Parametro.Trim();

                // Step past the separator start. Because Frm keeps the first two characters of the
                // separator, what remains begins with " $$p$" or " $$t$", and the Trim leaves the
                // next segment starting with its own marker.
                int div = 2;

                while (ptmp != "")
                {
                    if (ptmp.IndexOf("$$ $$p$") > -1 || ptmp.IndexOf("$$ $$t$") > -1)
                    {
                        int ip = ptmp.IndexOf("$$ $$p$");
                        int it = ptmp.IndexOf("$$ $$t$");
                        // Picks whichever of the two separators comes first. For example, with ip
                        // = 9 and it = 4 the split is at 4; when one index is -1 the other one is
                        // used.
                        int sep = (ip > -1 && (it < 0 || ip < it)) ? ip : it;
                        // The segment ends two characters into the separator, so it closes with
                        // "$$". In the example, the split at 5 gives "$$p$A$$".
                        Frm = ptmp.Substring(0, sep + 2);

                        Val = LeggiValoreParametro(Frm, Elem, true, false);

                        // An empty value still adds a dot, so a missing middle value gives ".X..Z"
                        // here and "X..Z" after the leading dot is removed.
                        rs = rs + "." + Val;

                        DatiUsati = rs;

                        ptmp = ptmp.Substring(sep + div).Trim();
                    }
                    else
                    {
                        Frm = ptmp;

                        Val = LeggiValoreParametro(Frm, Elem, true, false);

                        rs = rs + "." + Val;

                        DatiUsati = rs;

                        // A segment with no separator after it is the last one; clearing ptmp ends
                        // the loop.
                        ptmp = "";
                    }
                }
            }

            rs = rs.Trim();

            if (DatiUsati != "")
            {
                // Grows the global list by one for each call that produced any segment, keeping
                // Indice_Elenco_Wbs_Da_Revit equal to its length.
                Array.Resize(ref KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Wbs_Da_Revit, KernelDichiarazioni.Dichiarazioni_Globali.Indice_Elenco_Wbs_Da_Revit + 1);

                KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Wbs_Da_Revit[KernelDichiarazioni.Dichiarazioni_Globali.Indice_Elenco_Wbs_Da_Revit] = DatiUsati;
                KernelDichiarazioni.Dichiarazioni_Globali.Indice_Elenco_Wbs_Da_Revit = KernelDichiarazioni.Dichiarazioni_Globali.Indice_Elenco_Wbs_Da_Revit + 1;
            }

            // Only the first leading dot is removed; dots between values, including empty ones,
            // stay.
            if (rs.Length > 0) if (rs.Substring(0, 1) == ".") rs = rs.Substring(1).Trim();

            return rs;
        }


        /// <summary>
        /// Appends one orphan entry only when the element exists and both family and category are
        /// non-empty; otherwise the call has no effect. The new entry starts with its flag set to
        /// false, and the element id is stored as text.
        /// </summary>
        public void Accoda_Elemento_MEP_Orfano(string TipoEnt, Autodesk.Revit.DB.Element el, string Categoria, string Famiglia)
        {
            if (el != null && Famiglia != "" && Categoria != "")
            {
                // All five arrays are resized to the same new length before any slot is written,
                // so the shared index is valid in each of them.
                Array.Resize(ref Elenco_Orfani_Ev, Indice_Elenco_Orfani + 1);
                Array.Resize(ref Elenco_Orfani_Tipo_Elemento, Indice_Elenco_Orfani + 1);
                Array.Resize(ref Elenco_Orfani_Famiglia, Indice_Elenco_Orfani + 1);
                Array.Resize(ref Elenco_Orfani_Categoria, Indice_Elenco_Orfani + 1);
                Array.Resize(ref Elenco_Orfani_ID, Indice_Elenco_Orfani + 1);

                Elenco_Orfani_Ev[Indice_Elenco_Orfani] = false;
                Elenco_Orfani_Tipo_Elemento[Indice_Elenco_Orfani] = TipoEnt;
                Elenco_Orfani_Famiglia[Indice_Elenco_Orfani] = Famiglia;
                Elenco_Orfani_Categoria[Indice_Elenco_Orfani] = Categoria;
                Elenco_Orfani_ID[Indice_Elenco_Orfani] = el.Id.ToString();

                Indice_Elenco_Orfani++;
            }
        }

        #region Procedure CAD

        // Procedure su griglia elenco
        public void CaricaGridElencoCAD(System.Windows.Forms.Form Frm_Status_Bar)
        {
            string TipoEnt, StrIdf, IdEnt;
            long i;

            long QtaEntitàLicenzaTrial = 0;
            bool PrimaVolta = false;
            
            // Preferences are reloaded before each grid load, so values such as Criteri_Blocchi
            // and MaxCmpt reflect the current settings.
            KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(false);
            
            Old_IdFrm = -1;
            Old_IdEP = -1;
            Old_Iep = -1;
            Old_Ifrm = -1;

            // Empties the orphan and validated lists and resets their counters, so each grid load
            // starts with no entries left over from the previous one.
            Elenco_Orfani_Ev = new bool[0]; Elenco_Orfani_Tipo_Elemento = Elenco_Orfani_Famiglia = Elenco_Orfani_Categoria = Elenco_Orfani_ID = Elenco_Elementi_Convalidati = new string[0];
            Array.Clear(Elenco_Orfani_Ev, 0, 0);
            Array.Clear(Elenco_Orfani_Tipo_Elemento, 0, 0);
            Array.Clear(Elenco_Orfani_Famiglia, 0, 0);
            Array.Clear(Elenco_Orfani_Categoria, 0, 0);
            Array.Clear(Elenco_Orfani_ID, 0, 0);
            Indice_Elenco_Orfani = 0;

            Array.Clear(Elenco_Elementi_Convalidati, 0, 0);
            Indice_Elementi_Convalidati = 0;

            // Each list then gets its own empty array, and both counters are set back to 0 to
            // match.
            Elenco_Orfani_Ev = new bool[0];
            Elenco_Orfani_Tipo_Elemento = new string [0];
            Elenco_Orfani_Famiglia = new string[0];
            Elenco_Orfani_Categoria = new string[0];
            Elenco_Orfani_ID = new string[0];
            Indice_Elenco_Orfani = 0;

            Elenco_Elementi_Convalidati = new string[0];
            Indice_Elementi_Convalidati = 0;                      

            FunzioneInterrotta = false;
                        
            // When the licence check fails the method returns here, after the lists are emptied
            // but before any entity is read, so the grid gets no rows.
            if (!License_Manager.Form_Licenze.VerificaLicenza(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path))
            {
                return;
            }

            // A positive value limits how many grid rows can be loaded; 0 means rows are added
            // with no count check.
            QtaEntitàLicenzaTrial = License_Manager.Form_Licenze.QtaEntitàGestibili;

            if (QtaEntitàLicenzaTrial > 0 & License_Manager.Form_Licenze.TipoUtilizzo == "Trial")
            {
                // PrimaVolta is a local that is always false at this point, so the trial notice
                // appears on every load under a trial licence with a positive limit.
                if (PrimaVolta == false)
                {
                    string WMsg = Kernel_Lingua.cl.Str(450) + QtaEntitàLicenzaTrial.ToString() + Kernel_Lingua.cl.Str(451);
                    System.Windows.Forms.MessageBox.Show(this, WMsg, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }            

            int QtaSelezInCorso = KernelDichiarazioni.RRD_Civil.Selection.Value.Count;      // Per sicurezza uso una variabile così non modifico la quantità total durante il loop
            // The ids are taken once and indexed by Ciclo, so the loop visits the same entities
            // whose count was read just above.
            Autodesk.AutoCAD.DatabaseServices.ObjectId[] objectIds = KernelDichiarazioni.RRD_Civil.Selection.Value.GetObjectIds();

            for (int Ciclo = 0; Ciclo < QtaSelezInCorso; Ciclo++)
            {
                IdEnt = "";
                StrIdf = "";

                Autodesk.AutoCAD.ApplicationServices.Document WDoc1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

                // The DXF class name is upper-cased, which matches the upper-case case labels in
                // CaricaVariabiliComputoCAD and the type keys used to build grid rows.
                TipoEnt = objectIds[Ciclo].ObjectClass.DxfName.Trim().ToUpper();

                // Only entity types with a positive index from CalcIdxTipo are processed; any
                // other selected object is skipped without opening it.
                if (KernelDichiarazioni.Dichiarazioni_Globali.CalcIdxTipo(TipoEnt) > 0)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = WDoc1.TransactionManager.StartTransaction())
                    {
                        tr.GetObject(WDoc1.Database.LayerTableId, OpenMode.ForRead);
                        // The entity is opened for read inside a transaction that is disposed
                        // without Commit. The transaction is aborted on dispose, so no change made
                        // through it is kept.
                        Autodesk.AutoCAD.DatabaseServices.Entity ent = tr.GetObject(objectIds[Ciclo], OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

                        if (ent.GetType().ToString() == "Autodesk.Civil.DatabaseServices.TinVolumeSurface")
                        {                   
                            // ATTENZIONE: fix temporaneo in attesa di soluzione migliore con il supporto di Autocad
                            // A causa di un BUG per le superfici di tipo TinVolumeSuface non riusciamo a leggere le proprie properties chiave (Es. Name)
                            TipoEnt = "AECC_TIN_VOLUME_SURFACE";
                            // From here on, the replaced type name is used for the row matching,
                            // the grid keys and the switch in CaricaVariabiliComputoCAD.
                            KernelDichiarazioni.Dichiarazioni_Globali.CalcIdxTipo(TipoEnt);
                        }

                        // The entity handle is the key for per-entity table rows; the layer name
                        // is the default key for grouped rows and may be changed below for block
                        // references.
                        IdEnt = ent.Handle.ToString();
                        StrIdf = ent.Layer;

                        string StrTipoBlocco = ent is Autodesk.AutoCAD.DatabaseServices.BlockReference ? "BLOCCO" : "";
                        
                        // Block naming rules apply only to block references and only when
                        // Criteri_Blocchi is above 1. Example with layer "MURI" and block "PORTA":
                        // rule 2 gives "PORTA", rule 3 gives "MURI PORTA", rule 4 gives "PORTA
                        // MURI". Any other value, or an empty block name, keeps "MURI".
                        if (StrTipoBlocco.ToUpper() == "BLOCCO" && KernelDichiarazioni.Dichiarazioni_Globali.Criteri_Blocchi > 1)
                        {
                            string StrNomeBlocco = "";

                            try
                            { 
                            StrNomeBlocco = ((Autodesk.AutoCAD.DatabaseServices.BlockReference)ent).Name.Trim();

                            if (KernelDichiarazioni.Dichiarazioni_Globali.Criteri_Blocchi == 2 && StrNomeBlocco != "")
                            {
                                StrIdf = StrNomeBlocco;
                            }
                            else if (KernelDichiarazioni.Dichiarazioni_Globali.Criteri_Blocchi == 3 && StrNomeBlocco != "")
                            {
                                StrIdf = StrIdf + " " + StrNomeBlocco;
                            }
                            else if (KernelDichiarazioni.Dichiarazioni_Globali.Criteri_Blocchi == 4 && StrNomeBlocco != "")
                            {
                                StrIdf = StrNomeBlocco + " " + StrIdf;
                            }
                            
                            }
                            catch
                            {
                                // If reading the block name throws, the identifier stays the layer
                                // name, and the global rule is set to 1. Later block references in
                                // this load and in later loads then use the layer name, until the
                                // preferences are loaded again.
                                KernelDichiarazioni.Dichiarazioni_Globali.Criteri_Blocchi = 1;
                            }
                        }

                        // TblCmpt is read from index 1 to MaxCmpt inclusive, so index 0 is never
                        // used.
                        for (i = 1; i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt; i++)
                        {
                            string WStr;
                            
                            // A missing row or a null IdEnt throws and is treated as an empty key,
                            // so that row is skipped.
                            try
                            {
                                WStr = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                            }
                            catch
                            {
                                WStr = "";
                            }
                            
                            if (WStr.Trim() != "")
                            {
                                // A table row applies to this entity when its key is either the
                                // entity handle (per-entity row) or the category text from
                                // CalcCat, a colon and the identifier built above (grouped row).
                                // An entity can match several rows, and each match loads variables
                                // and adds its own grid row.
                                if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == IdEnt.Trim() || KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == KernelMain.Form_Main.CalcCat(TipoEnt) + ":" + StrIdf.Trim())
                                {
                                    string WTipoRigo = "";

                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == IdEnt.Trim())
                                    {
                                        WTipoRigo = "E";
                                    }

                                    // This test runs after the handle test, so if both ever held,
                                    // the row type would end up as "F".
                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == KernelMain.Form_Main.CalcCat(TipoEnt) + ":" + StrIdf.Trim())
                                    { 
                                        WTipoRigo = "F";
                                    }

                                    // The Fo and BIM.AutoCAD fields are reset and refilled here
                                    // for this row's form, just before the matching grid row is
                                    // added below.
                                    CaricaVariabiliComputoCAD(IdEnt, StrIdf, TipoEnt, KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm, ent, WTipoRigo);
                                }

                                // Under a row limit, rows are added only while the grid has fewer
                                // rows than the limit. With a limit of 50, a 51st row is not
                                // added, although variables are still loaded for the matching
                                // rows.
                                if (QtaEntitàLicenzaTrial > 0)
                                {
                                    if (GridElenco.Rows.Count < QtaEntitàLicenzaTrial)
                                    {
                                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == IdEnt.Trim())
                                        {
                                            CaricaRigoGridCAD("E", IdEnt.Trim(), IdEnt.Trim() + "=" + KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm.ToString().Trim(), TipoEnt, i, ent);
                                        }

                                         if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == KernelMain.Form_Main.CalcCat(TipoEnt) + ":" + StrIdf.Trim())
                                        {
                                            // Keys for a grouped row. Example with type "LINE",
                                            // handle "1F4", layer "MURI" and form id 7:
                                            // "S:LINE=1F4" and "S:MURI=1F4=7"; a per-entity row
                                            // for the same entity gets "1F4" and "1F4=7".
                                            CaricaRigoGridCAD("F", "S:" + TipoEnt.Trim() + "=" + IdEnt.Trim(), "S:" + StrIdf.Trim() + "=" + IdEnt.Trim() + "=" + KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm.ToString().Trim(), TipoEnt, i, ent);
                                        }
                                    }
                                }
                                else
                                {                                   
                                    // With no row limit, every matching table row adds a grid row,
                                    // using the same keys as in the limited branch.
                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == IdEnt.Trim())
                                    {
                                        CaricaRigoGridCAD("E", IdEnt.Trim(), IdEnt.Trim() + "=" + KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm.ToString().Trim(), TipoEnt, i, ent);
                                    }
                                    
                                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim() == KernelMain.Form_Main.CalcCat(TipoEnt) + ":" + StrIdf.Trim())
                                    {
                                        CaricaRigoGridCAD("F", "S:" + TipoEnt.Trim() + "=" + IdEnt.Trim(), "S:" + StrIdf.Trim() + "=" + IdEnt.Trim() + "=" + KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm.ToString().Trim(), TipoEnt, i, ent);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Leggo le variabili dalla memoria di Revit
        public void CaricaVariabiliComputoCAD(string IdEnt, string Famiglia, string Categoria, long IdFrm, Autodesk.AutoCAD.DatabaseServices.Entity Elem, string TipoRigo)
        {
            // Every shared result field is reset before any handler runs, so a value that the
            // handler for this type does not set reads as 0 or empty rather than the previous
            // entity's value.
            FoIdEn = "";
            FoNTip = "";
            FoNmMs = "";
            FoNtMs = "";
            FoLung = 0;
            FoLarg = 0;
            FoAlte = 0;
            FoSpes = 0;
            FoArea = 0;
            FoArFo = "";
            FoArEr = "";
            FoPeri = 0;
            FoPeFo = "";
            FoVolu = 0;
            FoSLuE = 0;
            FoSLaE = 0;
            FoSSpE = 0;
            FoSLuI = 0;
            FoSLaI = 0;
            FoSSpI = 0;
            FoIdMu = "";
            FoSpMu = 0;
            FoRagg = 0;
            FoDiam = 0;
            FoAlDa = 0;
            FoNoVa = "";
            FoNSMu = "";
            FoNoSt = "";
            FoMat = "";
            // Cleared here and checked after the switch; a non-zero value at that point produces
            // the warning.
            ErrNuCarVar = 0;

            // Reset Dimensione
            // Usato per gestire anche il caso bug Autodesk di dimensioni nulle per Ellisse e Spline

            BIM.AutoCAD.FoLung3D = 0;

            // Inizializzazioni
            BIM.AutoCAD.NomeRete = "";
            // Civil 3D results live in static fields of BIM.AutoCAD, and these are reset as well,
            // so a plain CAD entity never carries over surface, pipe or volume values from an
            // earlier Civil 3D object.
            BIM.AutoCAD.Descrizione = "";
            BIM.AutoCAD.Dimensione = 0;
            BIM.AutoCAD.Nome = "";
            BIM.AutoCAD.DiaInt = 0;
            BIM.AutoCAD.DiaEst = 0;
            BIM.AutoCAD.NomeStile = "";
            BIM.AutoCAD.Ricoprimento_Finale = 0;
            BIM.AutoCAD.Ricoprimento_Iniziale = 0;
            BIM.AutoCAD.Altezza_da_bordo_a_fondo = 0;
            BIM.AutoCAD.Diametro_condotta_interna_o_Larghezza = 0;
            BIM.AutoCAD.Altezza_condotta_interna = 0;
            BIM.AutoCAD.Triangoli = 0;
            BIM.AutoCAD.Vertici = 0;
            BIM.AutoCAD.Area_Superficie_2D = 0;
            BIM.AutoCAD.Area_Superficie_3D = 0;
            BIM.AutoCAD.Fattore_Di_Riporto = 0;
            BIM.AutoCAD.Fattore_Di_Sterro = 0;
            BIM.AutoCAD.Volume_Di_Sterro_Regolata = 0;
            BIM.AutoCAD.Volume_Di_Sterro_Non_Regolata = 0;
            BIM.AutoCAD.Volume_Di_Riempimento_Regolata = 0;
            BIM.AutoCAD.Volume_Di_Riempimento_Non_Regolata = 0;
            BIM.AutoCAD.Volume_Netto_Regolata = 0;
            BIM.AutoCAD.Volume_Netto_Non_Regolata = 0;
            // Fine - Inizializzazioni

            FoIdEn = IdEnt.ToString();
            // Categoria holds the upper-case DXF type name and Famiglia holds the layer- or
            // block-based identifier passed in by CaricaGridElencoCAD.
            FoNTip = Categoria;
            FoNoSt = Famiglia;
            FoMat = "";

            // IdFrm is used directly as the index into TblFrm, so it must be a valid index in that
            // table.
            FoNmMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm;
            FoNtMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Commento;

            // Variabili relative alla visualizzazione autocad
            Acad_Colore = "DaLayer";
            // The defaults are set before the switch, so any handler that sets its own values does
            // so after them; nothing else in this method changes them.
            Acad_Layer = "0";
            Acad_Tipo_Linea = "DaLayer";
            Acad_Scala_Tipo_Linea = "Dalayer";
            Acad_Larghezza_Linea = "DaLayer";
            Acad_Collegamento = "";
            Acad_Trasparenza = "DaLayer";
            // Fine - Variabili relative alla visualizzazione autocad

            NomeFase = Kernel_Lingua.cl.STR_NO_FASE;
            // Phase and floor get the localised "no phase" and "no floor" texts; nothing in this
            // method changes them afterwards.
            NomePianoCorrente = Kernel_Lingua.cl.STR_NO_PIANO + " - " + Kernel_Lingua.cl.STR_NO_FASE;

            // Categoria è un riferimento per sapere che codice usare per estrarre le info.

            switch (Categoria)
            {
                // The match is exact and case-sensitive. A type name with no case here leaves only
                // the reset defaults and the name and form fields set above.
                case "LINE":
                    {                        
                        CarVarCAD_LINE(Elem);
                        break;
                    }

                case "LWPOLYLINE":
                    {                        
                        CarVarCAD_LWPOLYLINE(Elem);
                        break;
                    }

                case "POLYLINE":
                    {
                        CarVarCAD_POLYLINE(Elem);
                        break;
                    }

                case "SPLINE":
                    {
                        CarVarCAD_SPLINE(Elem);
                        break;
                    }

                case "CIRCLE":
                    {
                        CarVarCAD_CIRCLE(Elem);
                        break;
                    }

                case "ARC":
                    {
                        CarVarCAD_ARC(Elem);
                        break;
                    }

                case "REGION":
                    {
                        CarVarCAD_REGION(Elem);
                        break;
                    }

                case "INSERT":
                    {
                        CarVarCAD_INSERT(Elem);
                        break;
                    }

                case "3DSOLID":
                    {
                        CarVarCAD_3DSOLID(Elem);
                        break;
                    }

                case "ELLIPSE":
                    {
                        CarVarCAD_ELLIPSE(Elem);
                        break;
                    }

                case "HATCH":
                    {
                        CarVarCAD_HATCH(Elem);
                        break;
                    }

                // Elementi Civil 3D

                case "AECC_CORRIDOR":
                    {
                        // Civil 3D types are handled by BIM.AutoCAD, which receives the same
                        // entity that was opened in the caller's read transaction.
                        BIM.AutoCAD.CarVar_AECC_CORRIDOR(Elem);
                        break;
                    }
                case "AECC_PRESSUREPIPE":
                    {
                        BIM.AutoCAD.CarVar_AECC_PRESSUREPIPE(Elem);
                        break;
                    }
                case "AECC_TIN_SURFACE":
                    {
                        BIM.AutoCAD.CarVar_AECC_TIN_SURFACE(Elem);
                        break;
                    }
                // This case is reached for volume surfaces because the caller swaps in this name
                // before calling.
                case "AECC_TIN_VOLUME_SURFACE":
                    {
                        BIM.AutoCAD.CarVar_AECC_TIN_VOLUME_SURFACE(Elem);
                        break;
                    }
                case "AECC_PIPE":
                    {
                        BIM.AutoCAD.CarVar_AECC_PIPE(Elem);
                        break;
                    }
                case "AECC_FITTING":
                    {
                        BIM.AutoCAD.CarVar_AECC_FITTING(Elem);
                        break;
                    }
                case "AECC_APPURTENANCE":
                    {
                        BIM.AutoCAD.CarVar_AECC_APPURTENANCE(Elem);
                        break;
                    }
                case "AECC_STRUCTURE":
                    {
                        BIM.AutoCAD.CarVar_AECC_STRUCTURE(Elem);
                        break;
                    }
                // Fine Elementi Civil 3D
            }

            // The warning runs after the handler finishes, so the fields it filled are left in
            // place even when errors were counted.
            if (ErrNuCarVar > 0)
            {
                // Shown once per call, so loading several matching rows for one entity can show
                // the same warning more than once.
                MessageBox.Show(this, Kernel_Lingua.cl.Str(432) + " " + ErrNuCarVar.ToString() + " " + Kernel_Lingua.cl.Str(433), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion Procedure CAD
    }
}
