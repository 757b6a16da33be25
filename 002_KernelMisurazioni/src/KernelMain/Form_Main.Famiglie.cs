/*
 * Turns a user's pick in an AutoCAD or Revit drawing into what the measurement dialogs should work
 * on, and adds start-up, licence and closing hooks for the main form. On the AutoCAD side, it
 * checks that the project and bill files are set and reloads preferences. It then prompts for one
 * entity, maps its DXF name to a handled type index, and builds a label from the layer and,
 * optionally, the block name before opening the measurement dialog. On the Revit side, it lists a
 * family instance's nested types, or a duct's or pipe's insulations and linings, in one shared
 * selection grid. The chosen row is mapped back to an ElementId, or to null on cancel. Group and
 * multistory-stair helpers flatten those containers into plain element lists, and most steps read
 * or write static flags in Dichiarazioni_Globali.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KernelDichiarazioni;
using Kernel_Lingua;
using License_Manager;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Exceptions;
using Form = System.Windows.Forms.Form;
using Application = System.Windows.Forms.Application;
using Group = Autodesk.Revit.DB.Group;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;


namespace KernelMain
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// Every exit of this method returns false, so callers get no success signal from it. The
        /// selection loop sets Loop_Misurazioni to true at the start of each pass, so it runs again
        /// only if other code resets that flag to false while the dialog is open.
        /// </summary>
        public static bool Func_Misurazioni_Per_Famiglia()
        {

            // verifica preventiva
            if (RRD.GetFileProgetto().Length < 1)
            {
                // Both the project file and the bill file must have non-empty names; if either is
                // missing, the method shows an error and stops before anything is selected.
                MessageBox.Show(cl.Str(178), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (RRD.GetFileComputo().Length < 1)
            {
                MessageBox.Show(cl.Str(179), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Path and preferences are rebuilt on every call, before the selection, so the
            // block-naming criterion read below reflects the current settings.
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();   // ricostruisce e corregge il percorso del programma
            Dichiarazioni_Globali.CaricaPreferenze(true);      // carica le preferenze dell'utente


            //Selezione per Item
            string HandleSel = "";
            // -1 is the unset sentinel; CalcIdxTipo results below 1 are treated below as types
            // that are not handled.
            int Idx_Tipo_Sel = -1;
            string Dxftype = "";

            string LayerSel = "";
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // SingleOnly together with SinglePickInSpace makes the prompt end after one pick, and
            // the message is preceded by two blank lines.
            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.SingleOnly = true;
            pso.SinglePickInSpace = true;
            pso.MessageForAdding = System.Environment.NewLine + System.Environment.NewLine + cl.Str(208) + " ";

            Dichiarazioni_Globali.Loop_Misurazioni = false;
            while (Dichiarazioni_Globali.Loop_Misurazioni == false)
            {
                Dichiarazioni_Globali.Loop_Misurazioni = true;
                // The selection result is stored in a static member of RRD_Civil, so it outlives
                // this call and is replaced on every pass.
                RRD_Civil.Selection = null; ;
                RRD_Civil.Selection = ed.GetSelection(pso);

                if (RRD_Civil.Selection.Status == PromptStatus.OK)
                {
                    // The database is loaded lazily, only while FCarDb is false; a failed load or
                    // the incompatibility flag aborts the whole command.
                    if (Dichiarazioni_Globali.FCarDb == false)   // se il database non viene caricato da evento click ... ma solo al primo avvio dell'interfaccia
                    {
                        if (RRD_Civil.LeggiDatabase_Civil() == false) return false;
                        if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile) return false;
                    }

                    // Even with a single-pick prompt, the count is checked: more than one entity
                    // reports the actual count, and zero reports the generic error.
                    int Qt = RRD_Civil.Selection.Value.Count;
                    if (Qt > 1)
                    {
                        MessageBox.Show(cl.Str(180) + System.Environment.NewLine + System.Environment.NewLine + cl.Str(181) + " " + Qt.ToString() + "!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (Qt < 1)
                    {
                        MessageBox.Show(cl.Str(180), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    ObjectId[] Ids = RRD_Civil.Selection.Value.GetObjectIds();
                    if (Ids.Length != 1)
                    {
                        MessageBox.Show(cl.Str(180), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The DXF class name is trimmed and upper-cased so CalcIdxTipo and the
                    // comparisons below see one spelling, e.g. "INSERT" for a block reference.
                    Dxftype = Ids[0].ObjectClass.DxfName.Trim().ToUpper();
                    Idx_Tipo_Sel = Dichiarazioni_Globali.CalcIdxTipo(Dxftype);      // Famiglia (se gestita)

                    // A type index below 1 means the entity type is not handled; the message
                    // includes the DXF name, and nothing is opened.
                    if (Idx_Tipo_Sel < 1)
                    {
                        MessageBox.Show(cl.Str(182) + Dxftype + cl.Str(183), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // Objects are opened for read only and the transaction is never committed; the
                    // using block just ends and disposes it.
                    Transaction tr = doc.TransactionManager.StartTransaction();
                    Database db = doc.Database;
                    using (tr)
                    {
                        LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead, false);

                        Entity dboj = tr.GetObject(Ids[0], OpenMode.ForRead) as Entity;
                        // The handle string identifies the picked entity to the measurement
                        // dialog.
                        HandleSel = dboj.Handle.ToString();
                        // Civil TIN volume surfaces are recognised by their full runtime type name
                        // and get a fixed DXF key and a recomputed index. The earlier "below 1"
                        // check has already passed using the original DXF name.
                        if (dboj.GetType().ToString() == "Autodesk.Civil.DatabaseServices.TinVolumeSurface")
                        {
                            Dxftype = "AECC_TIN_VOLUME_SURFACE";
                            Idx_Tipo_Sel = Dichiarazioni_Globali.CalcIdxTipo(Dxftype);      // Famiglia (se gestita)
                        }

                        // By default the label uses the entity's layer; for block references,
                        // Criteri_Blocchi values 2 to 4 change it.
                        LayerSel = dboj.Layer;
                        if (Dxftype.ToUpper() == "INSERT")
                        {   //blocco
                            // Criterion 2 uses only the block name, 3 appends it to the layer and
                            // 4 prefixes it. For example, layer "MURI" and block "PORTA" give
                            // "PORTA", "MURI PORTA" or "PORTA MURI"; value 1 keeps the layer
                            // alone.
                            if (Dichiarazioni_Globali.Criteri_Blocchi > 1)
                            {
                                string NBck = "";
                                try
                                {
                                    NBck = ((BlockReference)dboj).Name.Trim();
                                }
                                catch
                                {
                                    // If the cast to BlockReference fails, the criterion is forced
                                    // to 1 in the shared settings, which also affects later calls.
                                    // NBck stays empty, so the label keeps the plain layer.
                                    Dichiarazioni_Globali.Criteri_Blocchi = 1;
                                }

                                if (Dichiarazioni_Globali.Criteri_Blocchi == 2 && NBck != "")
                                {
                                    LayerSel = NBck;
                                }
                                if (Dichiarazioni_Globali.Criteri_Blocchi == 3 && NBck != "")
                                {
                                    LayerSel = LayerSel + " " + NBck;
                                }
                                if (Dichiarazioni_Globali.Criteri_Blocchi == 4 && NBck != "")
                                {
                                    LayerSel = NBck + " " + LayerSel;
                                }
                            }
                        }
                    }
                    // The dialog gets mode 'F', the type index, the handle, a caption of the form
                    // "category:label" built with CalcCat, and the category again as the last
                    // argument.
                    Form MCompR = new KernelMisurazioni.Form_Misurazioni_Dcl('F', Idx_Tipo_Sel, HandleSel, CalcCat(Dxftype) + ":" + LayerSel, false, CalcCat(Dxftype));

                    // The dialog is built before the unit-conformity test; if that test returns
                    // true, the method exits without showing it.
                    if (New_Test_Conformità_Unita()) return (false);

                    MCompR.ShowDialog();
                    // Units are restored only after the modal dialog has closed.
                    Ripristino_Unita();
                }
                else
                {
                    // Any non-OK prompt result, such as Escape, leaves the flag true, so the loop
                    // ends.
                    Dichiarazioni_Globali.Loop_Misurazioni = true;
                }
            }
            return (false);
        }

        /// <summary>
        /// Prepares the shared state, loads the Revit database if needed, and opens or closes the
        /// bill output window identified by Hwnd_BIM.
        /// </summary>
        public static void Func_Avvia_Chiudi_Output(int Hwnd_BIM, string Prodotto)
        {
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();   // ricostruisce e corregge il percorso del programma
            Dichiarazioni_Globali.CaricaPreferenze(true);      // carica le preferenze dell'utente

            // The static RRD.Revit reference must be bound to this form's Revit context before the
            // file-name check below reads it.
            RRD.Revit = Revit;
            rrd.SetPathFileName("H");

            //   Verifica se il file è da salvare
            if (RRD.Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto)
            {
                MessageBox.Show(cl.Str(1710) + AvvisoMdi, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            RRD_Revit.SelezioneAttiva = null;
            // The database is loaded only while FCarDb is false, using mode "I"; a failed load or
            // the incompatibility flag ends the method silently.
            if (Dichiarazioni_Globali.FCarDb == false)   // se il database non viene caricato da evento click ... ma solo al primo avvio dell'interfaccia
            {
                if (RRD_Revit.LeggiDatabase_Revit("I") == false) return;
                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile) return;
            }

            if (Dichiarazioni_Globali.FPriM == false)   // se non viene chiuso con ESC (il Prg_Path viene cambiato qui)
            {
                try
                {
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Office " + cl.Str(209) + " (Err. n° 02)" + System.Environment.NewLine + System.Environment.NewLine + cl.Str(210) + System.Environment.NewLine + System.Environment.NewLine + ex.Message.ToString(),
                                    cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Dichiarazioni_Globali.FPriM = false;          // apre solo la finestra misuraziioni
                }
            }
            else
            {
                // When FPriM is true, the host window handle is passed on so the bill output is
                // opened or closed against that window.
                RRD.Sw_Computo_Chiudi(Hwnd_BIM);      // apre o chiude l'output contabilità
            }

        }
        public static void CaricaModulo64Bit()
        {
            if ("ElvoLor".Contains("ZalviRa"))
            {
                if (System.IO.File.Exists(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic) == false)
                {
                    // controllo file ask (per utente senza licenza)
                    if (GestioneFileLicWin() == false)
                    {
                        Application.Exit();
                        return;
                    }
                }
            }

            // DialogoVisibile is set before the licence check starts, so the wait loop below
            // blocks until other code clears it. The previous error text is reset so only this
            // check's result is recorded.
            Form_Licenze.ftp.DialogoVisibile = true;
            Dichiarazioni_Globali.ErroreCon = "";
            Form_Licenze.ftp.StatoLicenza(true);
            // DoEvents keeps processing window messages while waiting, so the licence dialog and
            // the download stay responsive on the UI thread.
            Application.DoEvents();
            while (Form_Licenze.ftp.DialogoVisibile) { Application.DoEvents(); }; // aspetta il download 
        }
        /// <summary>
        /// Runs on form close: it notifies the licence component, logs out of the credential
        /// service if the original user and password are both non-empty, and then runs the update
        /// routine.
        /// </summary>
        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form_Licenze.ftp.Evento_Chiusura();

            if (Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori != "" && Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori != "")
            {
                // The licence state is set to "Dei_OK" before the logout call. The debug switch
                // only adds a message box; it does not change the flow.
                KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza = "Dei_OK";
                if (Gestione_Attivazione_DEI.GestioneElvoLor.DeiDebug) MessageBox.Show("Uscita Revit 1", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Gestione_Attivazione_DEI.GestioneElvoLor.Verifica_Credenziali_Dei(null,
                    Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori,
                    Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori, "logout");
            }

            // The update step runs on every close, whether or not a logout happened.
            Kernel.ZalviRa_Update.Update();
        }

        /// <summary>
        /// Lets the user choose between a family instance and the family types nested in it. It
        /// returns the chosen ElementId, the element's own id when there is nothing to choose or an
        /// error occurs, and null when the dialog is cancelled.
        /// </summary>
        public static ElementId Selezione_Famiglie_Nidificate(Element Elemento, string Modalità)
        {
            FamilyInstance FI = null;
            ParameterSet Params;
            ParameterSetIterator Iterator;
            Parameter FmFoundParameter;

            string NomeParam = "";
            string Valore = "";
            string TipoC = "";
            // Modalità is compared case-insensitively: "i" labels the first row as an instance,
            // and any other value labels it as a family.
            if (Modalità.ToLower() == "i")
            {
                TipoC = "Istanza";
            }
            else
            {
                TipoC = "Famiglia";
            }

            Autodesk.Revit.DB.Document doc = Elemento.Document;
            // The full runtime type name is compared as a string, so only objects whose class is
            // exactly FamilyInstance are examined; every other element returns its own id.
            if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.FamilyInstance")
            {
                try
                {
                    FI = (FamilyInstance)Elemento;
                    // Only a top-level instance (one with no SuperComponent) that has
                    // sub-components opens the dialog; nested or simple instances return their own
                    // id.
                    if (FI.SuperComponent == null)
                    {
                        ICollection<ElementId> depsIds = FI.GetSubComponentIds();
                        if (depsIds.Count > 0)
                        {
                            Kernel.Form_Selezione_Famiglie_Nidificate Nidificate = new Kernel.Form_Selezione_Famiglie_Nidificate();
                            int Riga = 0;
                            Nidificate.Lista_Elementi.Rows.Clear();

                            // Row 0 always describes the picked element itself, with its id
                            // followed by "(Istanza)" or "(Famiglia)" in the fourth column.
                            Nidificate.Lista_Elementi.Rows.Add(Elemento.Category.Name, FI.Name, FI.Symbol.Name, Elemento.Id.ToString() + " (" + TipoC + ")");
                            Riga++;

                            string Id_famtypi_controllati = "";

                            // Each nested FamilyInstance is scanned parameter by parameter;
                            // non-instance sub-components are skipped.
                            foreach (ElementId depsId in depsIds)
                            {
                                Element Elem = (Element)doc.GetElement(depsId);
                                if (Elem is FamilyInstance)
                                {
                                    Params = Elem.Parameters;
                                    if (Params.IsEmpty != true)
                                    {
                                        Iterator = Params.ForwardIterator();

                                        string C = "";
                                        string F = "";
                                        string T = "";
                                        string I = "";
                                        while (Iterator.MoveNext() == true)
                                        {
                                            FmFoundParameter = (Autodesk.Revit.DB.Parameter)Iterator.Current;

                                            if (FmFoundParameter.HasValue == true)
                                            {
                                                NomeParam = FmFoundParameter.Definition.Name;
                                                Valore = FmFoundParameter.AsValueString();
                                                if (Valore != null)
                                                {
                                                    Valore = Valore.Trim();

                                                    // English and Italian parameter names are both
                                                    // recognised, case-insensitively, so category,
                                                    // family, type and type id are filled whichever of
                                                    // the two languages reports them.
                                                    if (NomeParam.ToLower() == "category") { C = Valore; }
                                                    if (NomeParam.ToLower() == "family") { F = Valore; }
                                                    if (NomeParam.ToLower() == "type") { T = Valore; }
                                                    if (NomeParam.ToLower() == "type id") { I = Valore; }

                                                    if (NomeParam.ToLower() == "categoria") { C = Valore; }
                                                    if (NomeParam.ToLower() == "famiglia") { F = Valore; }
                                                    if (NomeParam.ToLower() == "tipo") { T = Valore; }
                                                    if (NomeParam.ToLower() == "id tipo") { I = Valore; }

                                                    // A row is added as soon as all four values are
                                                    // known, and only once per type id. After types 345
                                                    // and 678, the guard string is "345|678|", so more
                                                    // instances of type 345 add no row.
                                                    if (C != "" && F != "" && T != "" && I != "" && Id_famtypi_controllati.IndexOf(I) == -1)
                                                    {
                                                        Nidificate.Lista_Elementi.Rows.Add(C, F, T, I + " (Famiglia)");
                                                        Riga++;
                                                        Id_famtypi_controllati += I + "|";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            string Id_Istanze_Nidificate = "";
                            // The fourth column of the selected row is read whole, e.g. "678
                            // (Famiglia)", and the sub-components are searched again for a type id
                            // contained in that text.
                            if (Nidificate.ShowDialog() == DialogResult.OK)
                            {
                                int Riga_Sel = Nidificate.Lista_Elementi.CurrentRow.Index;
                                Id_Istanze_Nidificate = Nidificate.Lista_Elementi[3, Riga_Sel].Value.ToString();

                                foreach (ElementId depsId in depsIds)
                                {
                                    Element Elem = (Element)doc.GetElement(depsId);
                                    if (Elem is FamilyInstance)
                                    {
                                        Params = Elem.Parameters;
                                        if (Params.IsEmpty != true)
                                        {
                                            Iterator = Params.ForwardIterator();
                                            string T = "";
                                            while (Iterator.MoveNext() == true)
                                            {
                                                FmFoundParameter = (Autodesk.Revit.DB.Parameter)Iterator.Current;

                                                if (FmFoundParameter.HasValue == true)
                                                {
                                                    NomeParam = FmFoundParameter.Definition.Name;
                                                    if (NomeParam.ToLower() == "id tipo" || NomeParam.ToLower() == "type id")
                                                    {
                                                        Valore = FmFoundParameter.AsValueString();
                                                        if (Valore != null)
                                                        {
                                                            T = Valore.Trim();
                                                            if (Id_Istanze_Nidificate.IndexOf(T) > -1)
                                                            {
                                                                // The first sub-component whose type id is found in
                                                                // the selected text is returned, so the result is an
                                                                // instance id, not a type id.
                                                                return depsId;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Falls back to the picked element when no sub-component matches,
                                // for example when row 0 was selected.
                                return Elemento.Id;
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return Elemento.Id;
                        }
                    }
                    else
                    {
                        return Elemento.Id;
                    }
                }
                catch (System.Exception ex)
                {
                    // Any error during the listing or the lookup is reported and the picked
                    // element is used, so the caller still gets a usable id.
                    MessageBox.Show(cl.Str(4838) + "\n\n" + ex.Message.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return Elemento.Id;
                }
            }
            else
            {
                return Elemento.Id;
            }
        }
        /// <summary>
        /// Lets the user choose between a duct or pipe and its insulations or linings, using the
        /// same selection grid. It returns the chosen id, the element's own id when nothing extra
        /// is listed or an error occurs, and null on cancel or when nothing matches.
        /// </summary>
        public static ElementId Selezione_Isolamenti_E_Rivestimenti(Element Elemento, string Modalità)
        {
            Autodesk.Revit.DB.Document doc = Elemento.Document;

            string TipoC = "";
            if (Modalità.ToLower() == "i")
            {
                TipoC = "Istanza";
            }
            else
            {
                TipoC = "Famiglia";
            }

            Element Isolamento = null;
            DuctInsulation DucSof = null;
            DuctLining DucIntl = null;
            PipeInsulation TubSof = null;


            string NomeCate = "";
            string NomeElem = "";
            Kernel.Form_Selezione_Famiglie_Nidificate Nidificate = new Kernel.Form_Selezione_Famiglie_Nidificate();
            int Riga = 0;
            Nidificate.Lista_Elementi.Rows.Clear();

            // The third column of row 0 shows an Italian label for the four supported classes,
            // matched by full type name; otherwise the short runtime class name is used.
            NomeElem = Elemento.GetType().Name;
            if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.Duct") NomeElem = "Condotto";
            if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.FlexDuct") NomeElem = "Condotto flessibile";
            if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.Pipe") NomeElem = "Tubazione";
            if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.FlexPipe") NomeElem = "Tubazione flessibile";
            Nidificate.Lista_Elementi.Rows.Add(Elemento.Category.Name, Elemento.Name, NomeElem, Elemento.Id.ToString() + " (" + TipoC + ")");
            Riga++;

            string Id_rivestimenti_controllati = "";
            // Insulations and linings are collected only for ducts, flexible ducts, pipes and
            // flexible pipes; for other elements Riga stays 1 and the element's own id is
            // returned.
            if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.Duct" ||
                Elemento.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.FlexDuct" ||
                Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.Pipe" ||
                Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.FlexPipe")
            {
                try
                {
                    // Insulation ids are read from the active document held by Form_Main.Revit.
                    // Pipes cast each one to PipeInsulation and ducts to DuctInsulation, and a
                    // failed cast leaves null, which skips that item.
                    foreach (ElementId id in InsulationLiningBase.GetInsulationIds(Revit.UIDoc.Document, Elemento.Id))
                    {
                        Isolamento = Revit.UIDoc.Document.GetElement(id);
                        if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.Pipe" ||
                            Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.FlexPipe")
                        {
                            TubSof = Isolamento as PipeInsulation;
                        }
                        else
                        {
                            DucSof = Isolamento as DuctInsulation;
                        }
                        
                        if (DucSof != null || TubSof != null)
                        {
                            try
                            {
                                NomeCate = Isolamento.Category.Name;
                                if (NomeCate == "Pipe Insulations") NomeCate = "Isolamenti tubazioni";
                                if (NomeCate == "Pipe Linings") NomeCate = "Rivestimenti tubazioni";
                                if (NomeCate == "Aislamientos de conducto") NomeCate = "Isolamenti condotti";
                                if (NomeCate == "Aislamientos interiores de conducto") NomeCate = "Rivestimenti condotti";
                                if (NomeCate == "Aislamientos de tubería") NomeCate = "Isolamenti tubazioni";

                                if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.Pipe" ||
                                    Elemento.GetType().ToString() == "Autodesk.Revit.DB.Plumbing.FlexPipe")
                                {
                                    // Rows are deduplicated by insulation id, using a
                                    // "|"-separated guard string, in the same way as for nested
                                    // families.
                                    if (Id_rivestimenti_controllati.IndexOf(TubSof.Id.ToString()) == -1)
                                    {
                                        Nidificate.Lista_Elementi.Rows.Add(Isolamento.Category.Name, TubSof.Name, "Isolamento", TubSof.Id.ToString() + " (" + TipoC + ")");
                                        Riga++;
                                        Id_rivestimenti_controllati += TubSof.Id.ToString() + "|";
                                    }
                                }
                                else
                                {
                                    if (Id_rivestimenti_controllati.IndexOf(DucSof.Id.ToString()) == -1)
                                    {
                                        Nidificate.Lista_Elementi.Rows.Add(Isolamento.Category.Name, DucSof.Name, "Isolamento", DucSof.Id.ToString() + " (" + TipoC + ")");
                                        Riga++;
                                        Id_rivestimenti_controllati += DucSof.Id.ToString() + "|";
                                    }
                                }
                            }
                            catch { }
                        }
                    }

                    // Linings are listed only for ducts, and their rows always carry the
                    // "(Famiglia)" suffix whatever Modalità is.
                    if (Elemento.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.Duct" ||
                        Elemento.GetType().ToString() == "Autodesk.Revit.DB.Mechanical.FlexDuct")
                    {
                        foreach (ElementId id in InsulationLiningBase.GetLiningIds(Revit.UIDoc.Document, Elemento.Id))
                        {
                            Isolamento = Revit.UIDoc.Document.GetElement(id);
                            DucIntl = Isolamento as DuctLining;
                            if (DucIntl != null)
                            {
                                {
                                    NomeCate = Isolamento.Category.Name;
                                    if (NomeCate == "Duct Insulations") NomeCate = "Isolamenti condotti";
                                    if (NomeCate == "Duct Linings") NomeCate = "Rivestimenti condotti";
                                    if (NomeCate == "Aislamientos de conducto") NomeCate = "Isolamenti condotti";
                                    if (NomeCate == "Aislamientos interiores de conducto") NomeCate = "Rivestimenti condotti";
                                    if (NomeCate == "Aislamientos de tubería") NomeCate = "Isolamenti tubazioni";

                                    if (Id_rivestimenti_controllati.IndexOf(DucIntl.Id.ToString()) == -1)
                                    {
                                        Nidificate.Lista_Elementi.Rows.Add(Isolamento.Category.Name, DucIntl.Name, "Rivestimento", DucIntl.Id.ToString() + " (Famiglia)");
                                        Riga++;
                                        Id_rivestimenti_controllati += DucIntl.Id.ToString() + "|";
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure while enumerating insulations or linings is reported, and the
                    // element itself is returned without showing the dialog.
                    MessageBox.Show(cl.Str(4839) + "\n\n" + ex.Message.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return Elemento.Id; ;
                }
            }


            // More than one row means at least one insulation or lining was listed, so the user is
            // asked to choose.
            if (Riga > 1)
            {
                string Id_elemento = "";
                if (Nidificate.ShowDialog() == DialogResult.OK)
                {
                    int Riga_Sel = Nidificate.Lista_Elementi.CurrentRow.Index;
                    Id_elemento = Nidificate.Lista_Elementi[3, Riga_Sel].Value.ToString();
                    // The suffix is cut at the first "(" and both sides are trimmed. For example,
                    // "5123 (Istanza)" becomes "5123 " and then "5123".
                    Id_elemento = Id_elemento.Substring(0, Id_elemento.IndexOf("("));

                    // The chosen id is compared with the values the insulation and lining
                    // variables hold after the loops, and then with the element itself; if none of
                    // them matches, null is returned.
                    if (DucSof != null && ((Element)DucSof).Id.ToString().Trim() == Id_elemento.Trim())
                    {
                        return (((Element)DucSof).Id);
                    }
                    if (TubSof != null && ((Element)TubSof).Id.ToString().Trim() == Id_elemento.Trim())
                    {
                        return (((Element)TubSof).Id);
                    }
                    if (DucIntl != null && ((Element)DucIntl).Id.ToString().Trim() == Id_elemento.Trim())
                    {
                        return (((Element)DucIntl).Id);
                    }

                    if (Elemento != null && Elemento.Id.ToString().Trim() == Id_elemento.Trim())
                    {
                        return (Elemento.Id);
                    }
                }
                return null;
            }
            else
            {
                return Elemento.Id;
            }
        }

        /// <summary>
        /// Flattens a group depth-first into r, replacing each nested group with its members. The
        /// groups themselves are never added, and the same list is passed down and returned.
        /// </summary>
        public static List<Element> GetMembersRecursive(Autodesk.Revit.DB.Document d, Group g, List<Element> r = null)
        {
            if (r == null)
            {
                r = new List<Element>();
            }

            foreach (Element e in g.GetMemberIds().Select(d.GetElement).ToList())
            {
                // Only elements whose runtime type is exactly Group are descended into; every
                // other member is appended in GetMemberIds order.
                if (e.GetType() == typeof(Group))
                {
                    Form_Main.GetMembersRecursive(d, e as Group, r);
                }
                else
                {
                    r.Add(e);
                }
            }
            return r;
        }

        /// <summary>
        /// Appends to smp, for each level the multistory stair connects, the stair on that level
        /// followed by that stair's railings. A fresh list is created only when none is passed in.
        /// </summary>
        public static List<Element> GetMembersRecursiveStair(Autodesk.Revit.DB.Document d, MultistoryStairs ScalaMultiPiano, List<Element> smp = null)
        {
            if (smp == null)
            {
                smp = new List<Element>();
            }

            ISet<ElementId> connectedLevels = ScalaMultiPiano.GetAllConnectedLevels();
            Stairs StairOnConnectedLevel = null;
            Element nowEl = null;
            foreach (ElementId elev in connectedLevels)
            {
                StairOnConnectedLevel = null;
                // GetStairsOnLevel may give null for a connected level; such levels add nothing.
                StairOnConnectedLevel = ScalaMultiPiano.GetStairsOnLevel(elev);

                if (StairOnConnectedLevel != null)
                {
                    smp.Add(StairOnConnectedLevel);
                    // ringhiere su scala specifica appartenente a MultistoryStair, restituisce elementi ringhiera
                    try
                    {
                        // Railing elements are looked up in the active document held by
                        // Form_Main.Revit, not in d.
                        foreach (ElementId r in StairOnConnectedLevel.GetAssociatedRailings())
                        {
                            nowEl = null;
                            nowEl = Form_Main.Revit.UIDoc.Document.GetElement(r);
                            // An element is kept only when its runtime class short name equals one
                            // of the listed strings; for example, a Revit Railing object passes on
                            // its "Railing" name.
                            if (nowEl.GetType().Name == "Ringhiera") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Railing") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Escaleras") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Treppen") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Garde-corps") { smp.Add(nowEl); }
                        }

                    }
                    catch { }
                }
            }
            return smp;
        }

        /// <summary>
        /// Does the same as GetMembersRecursiveStair, but always starts from a new list, so each
        /// call returns only this stair's stairs and railings.
        /// </summary>
        public static List<Element> GetMembers_Smp(Autodesk.Revit.DB.Document d, MultistoryStairs ScalaMultiPiano)
        {
            List<Element> smp = new List<Element>();
            ISet<ElementId> connectedLevels = ScalaMultiPiano.GetAllConnectedLevels();
            Stairs StairOnConnectedLevel = null;
            Element nowEl = null;
            foreach (ElementId elev in connectedLevels)
            {
                StairOnConnectedLevel = null;
                StairOnConnectedLevel = ScalaMultiPiano.GetStairsOnLevel(elev);

                if (StairOnConnectedLevel != null)
                {
                    // The stair is added before its railings, so the list alternates: one stair,
                    // then that stair's railings, level by level.
                    smp.Add(StairOnConnectedLevel);
                    // ringhiere su scala specifica appartenente a MultistoryStair, restituisce elementi ringhiera
                    try
                    {
                        foreach (ElementId r in StairOnConnectedLevel.GetAssociatedRailings())
                        {
                            nowEl = null;
                            nowEl = Form_Main.Revit.UIDoc.Document.GetElement(r);
                            // The same short-name filter as in GetMembersRecursiveStair decides
                            // which associated elements are kept.
                            if (nowEl.GetType().Name == "Ringhiera") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Railing") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Escaleras") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Treppen") { smp.Add(nowEl); }
                            if (nowEl.GetType().Name == "Garde-corps") { smp.Add(nowEl); }
                        }

                    }
                    catch { }
                }
            }
            return smp;
        }
    }
}
