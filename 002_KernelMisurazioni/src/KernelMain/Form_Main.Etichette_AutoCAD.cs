/*
 * Hides, shows and labels drawing entities in the active AutoCAD document by matching each entity
 * against the shared component table in Dichiarazioni_Globali, and erases, finds and zooms to
 * those labels. For each entity the code builds three keys: its handle, a category plus layer (or
 * block name), and a category plus family. An entity is linked when any table row's IdEnt equals
 * one of these keys, optionally narrowed to rows whose price item code appears in a filter string.
 * Func_Id_Ent is the dispatcher: it shows a dialog, reads the choice the dialog leaves in
 * Scelta_Show, and calls CercaEtichetta, CancellaEtichette, or the label-generation sequence
 * CreaLayer, CreaStileTesto, CancellaEtichette and then CreaEtichetta for each match.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using Autodesk.AutoCAD.Colors;

using Kernel;
using KernelDichiarazioni;
using BIM;
namespace KernelMain
{
    public partial class Form_Main : Form
    {

        /// <summary>
        /// Changes the Visible flag of entities in the stored selection and returns true when at
        /// least one entity changed; returns false when the selection is empty or nothing changed.
        /// When Nascondi_Entita_Associate is set, only entities linked to the component table are
        /// affected. Otherwise only entities that are not linked are affected, including those of
        /// unknown type. Azione is the value written to Visible, so the same routine serves both
        /// hiding and showing. An empty Messaggio1 or Messaggio2 suppresses the matching message
        /// box.
        /// </summary>
        public static bool Gestione_Selezione_AutoCAD(bool Azione, string Messaggio1, string Messaggio2)
        {
            //
            Autodesk.AutoCAD.ApplicationServices.Document ACAD_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        
            long s = 0;
            long i = 0;
            // The loops below run Qta_Show times and use it directly as an index into the
            // selection array, so Qta_Show must not exceed the number of selected ids.
            long j = Dichiarazioni_Globali.Qta_Show;
            string LinkedEntity = "";
            string LinkedEntityLayer = "";
            string Family = "";
            string EntityClass = "";
            int IdxT = 0;
            int nS = 0;

            Entity ACAD_Entity = null;

            Autodesk.AutoCAD.DatabaseServices.Transaction ACAD_Transaction = null;

            Autodesk.AutoCAD.DatabaseServices.Database ACAD_db = ACAD_Document.Database;

            // The ids come from a selection result kept in RRD_Civil.Selection, not from a new
            // prompt, so whatever was last stored there is what gets processed.
            Autodesk.AutoCAD.DatabaseServices.ObjectId[] idarrayBungeStr = RRD_Civil.Selection.Value.GetObjectIds();

            //
            if (idarrayBungeStr.Length==0)
            {
                // An empty selection is reported and ends the call before any transaction is
                // opened.
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(186), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            //
            string E_Tar_s = Dichiarazioni_Globali.FiltroTariffeDaVisualizzare.Trim().ToUpper();


            // This flag selects which set of entities gets Visible = Azione. True means the
            // entities linked to a component row; false means every entity that matches no row.
            if (Dichiarazioni_Globali.Nascondi_Entita_Associate)
            {
                // Each entity gets its own transaction, opened only when its type is known.
                // Changes already committed for earlier entities stay even if a later entity
                // throws.
                for (i = 0; i < j; i++)
                {
                    LinkedEntity = "";
                    LinkedEntityLayer = "";
                    Family = "";
                    //
                    EntityClass = idarrayBungeStr[i].ObjectClass.DxfName.Trim().ToUpper();

                    //
                    IdxT = Dichiarazioni_Globali.CalcIdxTipo(EntityClass);

                    // CalcIdxTipo returns a positive index only for handled DXF classes. Other
                    // entities are skipped entirely in this branch and never have their visibility
                    // touched.
                    if (IdxT > 0)
                    {
                        //
                        using (ACAD_Transaction = ACAD_Document.TransactionManager.StartTransaction())
                        {
                            ACAD_Transaction.GetObject(ACAD_db.LayerTableId, OpenMode.ForRead);
                            // The entity is opened for write because its Visible property is
                            // changed further down in the same transaction.
                            ACAD_Entity = ACAD_Transaction.GetObject(idarrayBungeStr[i], OpenMode.ForWrite) as Entity;
                            //
                            LinkedEntity = ACAD_Entity.Handle.ToString();
                            //
                            if (ACAD_Entity.GetType().ToString() == "Autodesk.Civil.DatabaseServices.TinVolumeSurface")
                            {
                                // Civil volume surfaces are re-labelled by their runtime type
                                // name, so they are matched under their own category rather than
                                // the generic DXF class name.
                                EntityClass = "AECC_TIN_VOLUME_SURFACE";
                                IdxT = Dichiarazioni_Globali.CalcIdxTipo(EntityClass);
                            }

                            //

                            LinkedEntityLayer = ACAD_Entity.Layer;
                            // For block references, Criteri_Blocchi decides how the block name
                            // feeds the layer key. 1 leaves the layer unchanged; 2 replaces it
                            // with the block name; 3 gives layer + space + name; 4 gives name +
                            // space + layer. For example, layer "L1" and block "B" give "L1 B"
                            // under mode 3.
                            if (EntityClass.ToUpper() == "INSERT")
                            {
                                if (Dichiarazioni_Globali.Criteri_Blocchi > 1)
                                {
                                    string tmpNome = "";
                                    try
                                    {
                                        tmpNome = ((BlockReference)ACAD_Entity).Name.Trim();
                                    }
                                    catch
                                    {
                                        // A failed cast resets the shared Criteri_Blocchi to 1.
                                        // From then on, every later entity, and every later call,
                                        // uses the plain layer for blocks.
                                        Dichiarazioni_Globali.Criteri_Blocchi = 1;
                                    }

                                    // An empty block name leaves the plain layer as the key
                                    // whatever the mode is.
                                    if (Dichiarazioni_Globali.Criteri_Blocchi == 2 && tmpNome != "")
                                    {
                                        LinkedEntityLayer = tmpNome;
                                    }
                                    else if (Dichiarazioni_Globali.Criteri_Blocchi == 3 && tmpNome != "")
                                    {
                                        LinkedEntityLayer = LinkedEntityLayer + " " + tmpNome;
                                    }
                                    else if (Dichiarazioni_Globali.Criteri_Blocchi == 4 && tmpNome != "")
                                    {
                                        LinkedEntityLayer = tmpNome + " " + LinkedEntityLayer;
                                    }
                                }
                            }
                            //
                            Family = AutoCAD.LeggiFamiglia(ACAD_Entity);
                            // The component table is indexed from 1 to MaxCmpt inclusive; slot 0
                            // is never read.
                            for (s = 1; s <= Dichiarazioni_Globali.MaxCmpt; s++)
                            {
                                string EntityTmp = "";
                                try
                                {
                                    // Rows with a null IdEnt, or rows whose access throws, count
                                    // as empty and are skipped by the check that follows.
                                    if (Dichiarazioni_Globali.TblCmpt[s].IdEnt != null)
                                    {
                                        EntityTmp = Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim();
                                    }
                                }
                                catch
                                {
                                    EntityTmp = "";
                                }

                                if (EntityTmp.Trim() != "")
                                {

                                    if (!Dichiarazioni_Globali.FiltraPerTariffa)
                                    {
                                        // A row matches on any one of three keys: the entity
                                        // handle, CalcCat(class) + ":" + layer key, or
                                        // CalcCat(class) + ":" + family. For example, if CalcCat
                                        // gives "X" and the layer is "WALLS", an IdEnt of
                                        // "X:WALLS" matches every entity of that category on that
                                        // layer.
                                        if (Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == LinkedEntity.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + LinkedEntityLayer.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + Family.Trim())
                                        {
                                            // The count of changed entities goes up once per
                                            // entity, not once per matching row, because the loop
                                            // is stopped right after.
                                            ACAD_Entity.Visible = Azione;
                                            nS++;

                                            // Setting the loop variable past MaxCmpt works as a
                                            // break, so the first matching row decides and later
                                            // rows are not checked.
                                            s = Dichiarazioni_Globali.MaxCmpt + 1;
                                        }

                                    }
                                    else
                                    {
                                        if (Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == LinkedEntity.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + LinkedEntityLayer.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + Family.Trim())
                                        {
                                            // With the tariff filter on, a key match alone is not
                                            // enough. The row is followed through TblCmpt.IdFrm
                                            // into TblFrm and then TblFrm.IdEP into TblEP, and an
                                            // index of 0 or less at either step rejects the row.
                                            long IdFrm = Dichiarazioni_Globali.TblCmpt[s].IdFrm;
                                            if (IdFrm > 0)
                                            {
                                                long IdEp = Dichiarazioni_Globali.TblFrm[IdFrm].IdEP;
                                                if (IdEp > 0)
                                                {
                                                    string Tariffa = Dichiarazioni_Globali.TblEP[IdEp].Tariffa.Trim().ToUpper();
                                                    // E_Tar_s is the trimmed, upper-cased filter string,
                                                    // and IndexOf makes this a substring test. A tariff
                                                    // "A1" passes for a filter "A1;B2", and so does any
                                                    // tariff that appears inside a longer code in the
                                                    // filter.
                                                    if (Tariffa != "" && E_Tar_s.IndexOf(Tariffa) > -1)
                                                    {
                                                        ACAD_Entity.Visible = Azione;
                                                        nS++;

                                                        s = Dichiarazioni_Globali.MaxCmpt + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            // Committing is what keeps the Visible change; disposing an
                            // uncommitted AutoCAD transaction rolls it back.
                            ACAD_Transaction.Commit();
                        }
                    }
                }

                // When nothing changed, the call returns false without regenerating the drawing.
                if (nS == 0)
                {
                    if (Messaggio1 != "")
                    {
                        System.Windows.Forms.MessageBox.Show(Messaggio1, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }

                // A regen is needed for visibility changes to appear on screen.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();

                //
                if (Messaggio2 != "")
                {
                    System.Windows.Forms.MessageBox.Show(Messaggio2, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {  // SHOW

                // The show branch inverts the selection logic. showEnt starts true and is cleared
                // when the entity matches a row, so only unmatched entities receive Visible =
                // Azione.
                Boolean showEnt = true;
                nS = 0;
                for (i = 0; i < j; i++)
                {
                    LinkedEntity = "";
                    LinkedEntityLayer = "";
                    Family = "";
                    EntityClass = idarrayBungeStr[i].ObjectClass.DxfName.Trim().ToUpper();
                    //
                    showEnt = true;

                    // Unlike the hide branch, a transaction is opened and the entity is opened for
                    // write before the type is checked, so every selected entity is visited.
                    using (ACAD_Transaction = ACAD_Document.TransactionManager.StartTransaction())
                    {
                        IdxT = Dichiarazioni_Globali.CalcIdxTipo(EntityClass);
                        ACAD_Transaction.GetObject(ACAD_db.LayerTableId, OpenMode.ForRead);
                        ACAD_Entity = ACAD_Transaction.GetObject(idarrayBungeStr[i], OpenMode.ForWrite) as Entity;

                        //
                        if (ACAD_Entity.GetType().ToString() == "Autodesk.Civil.DatabaseServices.TinVolumeSurface")
                        {
                            EntityClass = "AECC_TIN_VOLUME_SURFACE";
                            IdxT = Dichiarazioni_Globali.CalcIdxTipo(EntityClass);
                        }
                        // Entities of unknown type skip matching, so showEnt stays true and they
                        // are still changed below.
                        if (IdxT > 0)
                        {
                            //
                            LinkedEntity = ACAD_Entity.Handle.ToString();
                            LinkedEntityLayer = ACAD_Entity.Layer;
                            if (EntityClass.ToUpper() == "INSERT")
                            {
                                if (Dichiarazioni_Globali.Criteri_Blocchi > 1)
                                {
                                    string tmpNome = "";
                                    try
                                    {
                                        tmpNome = ((BlockReference)ACAD_Entity).Name.Trim();
                                    }
                                    catch
                                    {
                                        Dichiarazioni_Globali.Criteri_Blocchi = 1;
                                    }

                                    if (Dichiarazioni_Globali.Criteri_Blocchi == 2 && tmpNome != "")
                                    {
                                        LinkedEntityLayer = tmpNome;
                                    }
                                    else if (Dichiarazioni_Globali.Criteri_Blocchi == 3 && tmpNome != "")
                                    {
                                        LinkedEntityLayer = LinkedEntityLayer + " " + tmpNome;
                                    }
                                    else if (Dichiarazioni_Globali.Criteri_Blocchi == 4 && tmpNome != "")
                                    {
                                        LinkedEntityLayer = tmpNome + " " + LinkedEntityLayer;
                                    }
                                }
                            }
                            Family = AutoCAD.LeggiFamiglia(ACAD_Entity);
                            for (s = 1; s <= Dichiarazioni_Globali.MaxCmpt; s++)
                            {
                                string EntityTmp = "";
                                try
                                {
                                    if (Dichiarazioni_Globali.TblCmpt[s].IdEnt != null)
                                    {
                                        EntityTmp = Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim();
                                    }
                                }
                                catch
                                {
                                    EntityTmp = "";
                                }

                                if (EntityTmp.Trim() != "")
                                {
                                    if (!Dichiarazioni_Globali.FiltraPerTariffa)
                                    {
                                        if (Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == LinkedEntity.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + LinkedEntityLayer.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + Family.Trim())
                                        {

                                            // A linked entity is excluded from the change, and the
                                            // row loop stops at the first match.
                                            showEnt = false;
                                            s = Dichiarazioni_Globali.MaxCmpt + 1;
                                        }
                                    }
                                    else
                                    {
                                        if (Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == LinkedEntity.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + LinkedEntityLayer.Trim() ||
                                            Dichiarazioni_Globali.TblCmpt[s].IdEnt.Trim() == CalcCat(EntityClass) + ":" + Family.Trim())
                                        {
                                            long IdFrm = Dichiarazioni_Globali.TblCmpt[s].IdFrm;
                                            if (IdFrm > 0)
                                            {
                                                long IdEp = Dichiarazioni_Globali.TblFrm[IdFrm].IdEP;
                                                if (IdEp > 0)
                                                {
                                                    string Tariffa = Dichiarazioni_Globali.TblEP[IdEp].Tariffa.Trim().ToUpper();
                                                    if (Tariffa != "" && E_Tar_s.IndexOf(Tariffa) > -1)
                                                    {
                                                        // With the tariff filter on, only entities whose
                                                        // linked tariff passes the filter are excluded. An
                                                        // entity linked through a row without a valid
                                                        // formula or price item, or with a tariff outside
                                                        // the filter, is still changed.
                                                        showEnt = false;
                                                        s = Dichiarazioni_Globali.MaxCmpt + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // The counter includes unknown-type entities, so in this branch nS is zero
                        // only when every selected entity was excluded.
                        if (showEnt)
                        {
                            ACAD_Entity.Visible = Azione;
                            nS++;
                        }
                        ACAD_Transaction.Commit();
                    }
                }

                if (nS == 0)
                {
                    if (Messaggio1 != "")
                    {
                        System.Windows.Forms.MessageBox.Show(Messaggio1, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }

                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();

                if (Messaggio2 != "")
                {
                    System.Windows.Forms.MessageBox.Show(Messaggio2, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return true;
        }


        /// <summary>
        /// Entry point for the label tools. It shows Form_IdEnt_Acad and then acts on the string
        /// the dialog leaves in Scelta_Show: empty cancels, a "CercaID:" prefix searches for one
        /// handle, "Cancella" erases all labels, and a "Genera:" prefix rebuilds the labels for
        /// every linked entity.
        /// </summary>
        public static void Func_Id_Ent()
        {

            // The program path and preferences are loaded before the dialog opens, so the dialog
            // reads current settings.
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

            Dichiarazioni_Globali.CaricaPreferenze(true);

            Kernel.Form_IdEnt_Acad frmAlgo1 = new Kernel.Form_IdEnt_Acad();

            frmAlgo1.ShowDialog();

            // Each Substring test below assumes the choice string is at least as long as the
            // prefix being compared.
            if (Dichiarazioni_Globali.Scelta_Show == "")
            {
                return;
            }
            else if (Dichiarazioni_Globali.Scelta_Show.Substring(0, 8) == "CercaID:")
            {
                // The handle to search for is taken from the choice string starting at index 9.
                CercaEtichetta(Dichiarazioni_Globali.Scelta_Show.Substring(9));
                return;
            }
            else if (Dichiarazioni_Globali.Scelta_Show == "Cancella")
            {
                // true asks CancellaEtichette to report its outcome, including when no label
                // exists.
                CancellaEtichette(true);
                return;
            }

            // Any other choice that does not begin with "Genera:" ends the command here.
            if (Dichiarazioni_Globali.Scelta_Show.Substring(0, 7) != "Genera:")
            {
                return;
            }
            // Layer and text style are created first, and old labels are erased silently, so
            // repeated generation does not stack duplicate labels.
            CreaLayer();
            CreaStileTesto();
            CancellaEtichette(false);


            Autodesk.AutoCAD.ApplicationServices.Document ACAD_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            long i = 0;
            long s = 0;
            long j = 0;
            long BungeStrPlus = 0;
            string LinkedEntity = "";
            string LinkedEntityLayer = "";
            string Family = "";
            string EntityClass = "";

            Entity ACAD_Entity = null;

            Autodesk.AutoCAD.DatabaseServices.Transaction ACAD_Transaction = null;



            Autodesk.AutoCAD.DatabaseServices.Database ACAD_db = ACAD_Document.Database;
            double mX = 0D;
            double mY = 0D;



            // Labels are generated for the whole drawing, not for a user selection.
            PromptSelectionResult nSel = ACAD_Document.Editor.SelectAll();
            if (nSel.Status != PromptStatus.OK)
            {
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(189), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Autodesk.AutoCAD.DatabaseServices.ObjectId[] idarrayBungeStr = nSel.Value.GetObjectIds();


            if (idarrayBungeStr.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(189), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            //
            BungeStrPlus = nSel.Value.Count;
            //
            if (BungeStrPlus < 1)
            {
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(189), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The component table is read from the database only when FCarDb says it is not loaded
            // yet. A failed read, or the incompatibility warning flag, stops generation before any
            // label is placed.
            if (!Dichiarazioni_Globali.FCarDb)
            {
                if (!RRD_Civil.LeggiDatabase_Civil())
                {
                    return;
                }
                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile)
                {
                    return;
                }
            }

            //
            CreaLayer();

            // The loop bound is the selection set's Count, which indexes the same id array taken
            // from it.
            for (i = 0; i < BungeStrPlus; i++)
            {
                LinkedEntity = "";
                LinkedEntityLayer = "";
                Family = "";
                EntityClass = idarrayBungeStr[i].ObjectClass.DxfName.Trim().ToUpper();
                if (Dichiarazioni_Globali.CalcIdxTipo(EntityClass) > 0)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction Tr = ACAD_Document.TransactionManager.StartTransaction())
                    {
                        Tr.GetObject(ACAD_db.LayerTableId, OpenMode.ForRead);
                        // The entity is opened only for reading; this pass only reads keys and
                        // bounds, and label creation is handed to CreaEtichetta.
                        ACAD_Entity = Tr.GetObject(idarrayBungeStr[i], OpenMode.ForRead) as Entity;
                        //
                        LinkedEntity = ACAD_Entity.Handle.ToString();
                        //


                        if (ACAD_Entity.GetType().ToString() == "Autodesk.Civil.DatabaseServices.TinVolumeSurface")
                        {
                            // Only EntityClass is changed for volume surfaces here; the recomputed
                            // index is stored in a local that nothing reads.
                            EntityClass = "AECC_TIN_VOLUME_SURFACE";
                            int IdxT = Dichiarazioni_Globali.CalcIdxTipo(EntityClass);
                        }


                        LinkedEntityLayer = ACAD_Entity.Layer;
                        if (EntityClass.ToUpper() == "INSERT")
                        {
                            if (Dichiarazioni_Globali.Criteri_Blocchi > 1)
                            {
                                string tmpNome = "";
                                try
                                {
                                    tmpNome = ((BlockReference)ACAD_Entity).Name.Trim();
                                }
                                catch
                                {
                                    Dichiarazioni_Globali.Criteri_Blocchi = 1;
                                }

                                if (Dichiarazioni_Globali.Criteri_Blocchi == 2 && tmpNome != "")
                                {
                                    LinkedEntityLayer = tmpNome;
                                }
                                else if (Dichiarazioni_Globali.Criteri_Blocchi == 3 && tmpNome != "")
                                {
                                    LinkedEntityLayer = LinkedEntityLayer + " " + tmpNome;
                                }
                                else if (Dichiarazioni_Globali.Criteri_Blocchi == 4 && tmpNome != "")
                                {
                                    LinkedEntityLayer = tmpNome + " " + LinkedEntityLayer;
                                }
                            }
                        }
                        //
                        Family = AutoCAD.LeggiFamiglia(ACAD_Entity);

                        //
                        mX = 0.5D * (ACAD_Entity.Bounds.Value.MinPoint.X + ACAD_Entity.Bounds.Value.MaxPoint.X);
                        // The label anchor is the centre of the entity's bounding box in X and Y.
                        // For example, bounds from (0,0) to (10,4) give (5,2).
                        mY = 0.5D * (ACAD_Entity.Bounds.Value.MinPoint.Y + ACAD_Entity.Bounds.Value.MaxPoint.Y);

                        //

                        for (j = 1; j <= Dichiarazioni_Globali.MaxCmpt; j++)
                        {
                            string EntityTmp = "";
                            try
                            {
                                if (Dichiarazioni_Globali.TblCmpt[j].IdEnt != null)
                                {
                                    EntityTmp = Dichiarazioni_Globali.TblCmpt[j].IdEnt.Trim();
                                }
                            }
                            catch
                            {
                                EntityTmp = "";
                            }

                            if (EntityTmp.Trim() != "")
                            {
                                // The same three-key match as in Gestione_Selezione_AutoCAD is
                                // used, but without the tariff filter.
                                if (Dichiarazioni_Globali.TblCmpt[j].IdEnt.Trim() == LinkedEntity.Trim() ||
                                   Dichiarazioni_Globali.TblCmpt[j].IdEnt.Trim() == CalcCat(EntityClass) + ":" + LinkedEntityLayer.Trim() ||
                                   Dichiarazioni_Globali.TblCmpt[j].IdEnt.Trim() == CalcCat(EntityClass) + ":" + Family.Trim())
                                {
                                    // s counts labels placed and is shown in the final message.
                                    s++;

                                    // The label is tied to the entity by its handle, which is the
                                    // same text that CercaEtichetta later compares.
                                    CreaEtichetta(LinkedEntity.Trim(), mX, mY);

                                    // The first matching row stops the search, so an entity gets
                                    // at most one label even if several rows match it.
                                    j = Dichiarazioni_Globali.MaxCmpt + 1;

                                }

                            }
                        }
                        // Each entity's transaction is committed separately, inside the loop.
                        Tr.Commit();
                    }

                }
            }

            // The final message reports the label count, together with part of the dialog's choice
            // string taken from index 8.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            //


            System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(190) + " " + s + " " + Kernel_Lingua.cl.Str(191) + Environment.NewLine + Environment.NewLine +
                                                 Kernel_Lingua.cl.Str(192) + Dichiarazioni_Globali.Scelta_Show.Substring(8) + Kernel_Lingua.cl.Str(193) + Environment.NewLine +
                                                 Kernel_Lingua.cl.Str(194) + "'" + Environment.NewLine +
                                                 Kernel_Lingua.cl.Str(195) + "'", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            return;

        }


        /// <summary>
        /// Erases every MTEXT entity on the label layer and regenerates the drawing. Messaggio
        /// controls whether the outcome is reported; generation passes false so it can clear old
        /// labels without a prompt.
        /// </summary>
        public static void CancellaEtichette(bool Messaggio)
        {
            Autodesk.AutoCAD.ApplicationServices.Document ACAD_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = ACAD_Document.Editor;
            // DXF group code 0 filters on the entity type and code 8 filters on the layer name, so
            // SelectAll returns only label texts.
            var filter = new SelectionFilter(new[] { new TypedValue(0, "MTEXT"), new TypedValue(8, "") });
            PromptSelectionResult psr = ed.SelectAll(filter);


            // A non-OK status, including when no entity matches the filter, means there is nothing
            // to erase.
            if (psr.Status != PromptStatus.OK)
            {
                if (Messaggio)
                {
                    System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(196), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                return;
            }
            //
            Autodesk.AutoCAD.DatabaseServices.ObjectId[] idarrayBungeStr = psr.Value.GetObjectIds();
            Autodesk.AutoCAD.DatabaseServices.Transaction Tr = null;

            int i = 0;
            //
            int SelCount = psr.Value.Count;
            //
            for (i = 0; i < SelCount; i++)
            {
                // Each text is erased in its own transaction and committed right away.
                using (Tr = ACAD_Document.TransactionManager.StartTransaction())
                {
                    Entity ACAD_Entity = Tr.GetObject(idarrayBungeStr[i], OpenMode.ForWrite) as Entity;
                    // Erase(true) marks the object as erased in the database rather than removing
                    // it at once.
                    ACAD_Entity.Erase(true);

                    Tr.Commit();
                }

            }


            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            //
            if (Messaggio)
            {
                // SelCount is the number of entities selected by the filter, which is also the
                // number erased.
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(197) + " " + SelCount + " " + Kernel_Lingua.cl.Str(198), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Makes sure the text style used for labels exists, adding it to the text style table when
        /// it is missing. An existing style is left as it is.
        /// </summary>
        public static void CreaStileTesto()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.BlockTable acBlkTbl;
                // The model space record is opened for write but is not used by the steps that
                // follow.
                acBlkTbl = acTrans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;

                Autodesk.AutoCAD.DatabaseServices.BlockTableRecord acBlkTblRec;
                acBlkTblRec = acTrans.GetObject(acBlkTbl[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace],
                                            OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                Autodesk.AutoCAD.DatabaseServices.TextStyleTable acTextStyleTbl;
                acTextStyleTbl = acTrans.GetObject(doc.Database.TextStyleTableId,Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.TextStyleTable;

                // The table is first opened for read and upgraded only when a record must be
                // added.
                if (!acTextStyleTbl.Has(""))
                {
                    acTextStyleTbl.UpgradeOpen();
                    Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord NewTS = new Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord();
                    // The new style's font file and name are taken from the literals below.
                    NewTS.FileName = "\"\"";
                    NewTS.Name = "";
                    acTextStyleTbl.Add(NewTS);
                    // The new record must be registered with the transaction, or it is not tracked
                    // and committed with the table change.
                    acTrans.AddNewlyCreatedDBObject(NewTS, true);
                }
                acTrans.Commit();
            }


        }
        /// <summary>
        /// Makes sure the label layer exists, creating it with ACI colour 2 (yellow in the standard
        /// AutoCAD palette) when it is missing. An existing layer's colour is not changed.
        /// </summary>
        public static void CreaLayer()
        {
            Autodesk.AutoCAD.ApplicationServices.Document ACAD_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = ACAD_Document.Database;
            Editor edit = ACAD_Document.Editor;


            // The transaction is disposed by the using block even when an exception is thrown.
            // Without Commit, the new layer would be discarded.
            Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
            using (acTrans)
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable acLyrTbl;

                acLyrTbl = (Autodesk.AutoCAD.DatabaseServices.LayerTable)acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead);


                // The record is built before the existence check. When the layer already exists it
                // is never added to the table.
                Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();

                if (!acLyrTbl.Has(""))
                {
                    acLyrTblRec.Name = "";
                    //
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 2);
                    //
                    acLyrTbl.UpgradeOpen();
                    // The table was opened for read and is upgraded to write just before Add, so
                    // the layer table is opened for write only when a layer is actually created.
                    acLyrTbl.Add(acLyrTblRec);
                    //
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }

                acTrans.Commit();
            }
        }

        /// <summary>
        /// Finds the entity whose handle equals Id, ignoring case, zooms the view to it and
        /// highlights it. A message reports whether it was found.
        /// </summary>
        public static void CercaEtichetta(string Id)
        {
            Autodesk.AutoCAD.ApplicationServices.Document ACAD_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            //


            bool EntFound = false;

            long s = 0;
            long i = 0;

            Entity ACAD_Entity = null;

            Autodesk.AutoCAD.DatabaseServices.Transaction ACAD_Transaction = null;

            Autodesk.AutoCAD.DatabaseServices.Database ACAD_db = ACAD_Document.Database;

            // Every entity in the drawing is scanned, so the search cost grows with the size of
            // the drawing.
            PromptSelectionResult nSel = ACAD_Document.Editor.SelectAll();
            if (nSel.Status != PromptStatus.OK)
            {
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(189), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Autodesk.AutoCAD.DatabaseServices.ObjectId[] idarrayBungeStr = nSel.Value.GetObjectIds();

            // The extents stay at their default value unless a matching entity is found.
            Autodesk.AutoCAD.DatabaseServices.Extents3d ExIntero = new Autodesk.AutoCAD.DatabaseServices.Extents3d();

            if (idarrayBungeStr.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(189), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            //
            i = nSel.Value.Count;

            if (!(i >= 1)) { System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(189), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand); }
            //

            //
            while(s < i)
            {
                // One read-only transaction is opened per scanned entity, until a match is found.
                using (ACAD_Transaction = ACAD_Document.TransactionManager.StartTransaction())
                {
                    ACAD_Entity = ACAD_Transaction.GetObject(idarrayBungeStr[s], OpenMode.ForRead) as Entity;

                    // Comparing both sides upper-cased lets "2a3f" match the handle "2A3F".
                    if (ACAD_Entity.Handle.ToString().ToUpper() == Id.ToUpper())
                    {
                        // GeometricExtents is read here, while the transaction is still open,
                        // because it is needed for the zoom command.
                        ExIntero = ACAD_Entity.GeometricExtents;
                        EntFound = true;
                        // Setting s past the count ends the while loop once the s++ below runs.
                        s = i + 1;
                        //
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_Zoom _w " + Convert.ToInt32(ExIntero.MinPoint.X).ToString() +
                                                                    "," + Convert.ToInt32(ExIntero.MinPoint.Y).ToString() + " " + Convert.ToInt32(ExIntero.MaxPoint.X).ToString() + "," + Convert.ToInt32(ExIntero.MaxPoint.Y).ToString() + " ", true, false, true);
                        //
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_Zoom 0.5xp ", true, false, true);


                        // Highlight only changes how the entity is drawn on screen and does not
                        // modify the database.
                        ACAD_Entity.Highlight();

                    }
                    //

                    ACAD_Transaction.Commit();

                    // The found message appears inside the loop, right after the matching entity's
                    // transaction commits.
                    if (EntFound)
                    {
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(199) + " " + Id + " " + Kernel_Lingua.cl.Str(200), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                // s advances by one per scanned entity; after a match it also moves past the
                // count.
                s++;
            }
            //
            if (!EntFound)
            {
                // The not-found message appears only after every entity has been scanned without a
                // match.
                System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(199) + " " + Id + " " + Kernel_Lingua.cl.Str(201), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }


    }


}
