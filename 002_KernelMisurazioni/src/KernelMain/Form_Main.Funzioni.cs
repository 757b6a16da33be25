/*
 * Static entry points that open the measurement, project-data and export dialogs, either for a
 * Revit model or for objects picked in the AutoCAD editor. The four dialog-opening methods first
 * reload the program path and preferences. They reject an empty Revit project or, for drawings,
 * missing project and computo paths. They read the database only while
 * Dichiarazioni_Globali.FCarDb is false, and stop if that read fails or Avviso_RRF_Non_Compatibile
 * is set. Drawing picks are kept in RRD_Civil.Selection, which Func_Esporta_Misurazioni reuses
 * when Anteprima is set. Every path that gets past New_Test_Conformità_Unita later calls
 * Ripristino_Unita, and export choices travel between dialogs through the mode letter set by
 * SetModEsp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using KernelDichiarazioni;
using KernelMisurazioni;
using KernelSelezione;
using KernelElEntExp;
using KernelDG;

namespace KernelMain
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// Opens the measurement form for the active Revit model in mode 'A', with type index 0,
        /// handle "0" and empty type and category. It returns without a dialog when the model is
        /// the empty project, when the database read fails, when Avviso_RRF_Non_Compatibile is set,
        /// or when New_Test_Conformità_Unita returns true.
        /// </summary>
        public static void Func_Archivio_Misurazioni()
        {
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            Dichiarazioni_Globali.CaricaPreferenze(true);
            // RRD.Revit has to be assigned before SvuotaSelezione runs, because that method
            // reaches the selection through RRD.Revit rather than through the Revit field.
            RRD.Revit = Revit;
            // Resetting SelezioneAttiva to null means nothing stored there by an earlier call
            // carries into this one.
            RRD_Revit.SelezioneAttiva = null;
            rrd.SetPathFileName("G");

            SvuotaSelezione();

            // The empty-project comparison comes after the selection has been cleared, so even a
            // rejected call leaves the Revit selection replaced.
            if (RRD.Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1710) + AvvisoMdi, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The database is read only while FCarDb is false; while it is true, neither check
            // below runs and the data already loaded is used as it is.
            if (Dichiarazioni_Globali.FCarDb == false)
            {
                if (RRD_Revit.LeggiDatabase_Revit("E") == false)
                {
                    return;
                }

                // A successful read can still end the command when Avviso_RRF_Non_Compatibile is
                // true, and no message is shown here for that case.
                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile == true)
                {
                    return;
                }
            }

            // The form is built before the unit check, so it exists even when that check ends the
            // call and the form is never shown.
            var FCU = new Form_Misurazioni_Dcl('A', 0, "0", "", false, "");

            // A true result returns before the dialog and without calling Ripristino_Unita.
            if (New_Test_Conformità_Unita())
            {
                return;
            }

            FCU.ShowDialog();

            Ripristino_Unita();
        }

        /// <summary>
        /// Replaces the current Revit selection with a one-item list holding
        /// ElementId.InvalidElementId, so none of the elements picked before stays selected.
        /// </summary>
        public static void SvuotaSelezione()
        {
            var id = Autodesk.Revit.DB.ElementId.InvalidElementId;
            var lista = new List<Autodesk.Revit.DB.ElementId>();
            lista.Add(id);

            RRD.Revit.UIDoc.Selection.SetElementIds(lista);
        }

        /// <summary>
        /// Shows the project data form FDG for the active Revit model and writes the database with
        /// "U" once it closes, whatever was done in it. Unlike the archive command, it sets no path
        /// letter, leaves the Revit selection alone and runs no unit check.
        /// </summary>
        public static void Func_Dati_Di_Progetto()
        {
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            Dichiarazioni_Globali.CaricaPreferenze(true);
            RRD.Revit = Revit;

            // This reads Revit.FileName directly; RRD.Revit was set to the same reference just
            // above.
            if (Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1710) + AvvisoMdi, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            RRD_Revit.SelezioneAttiva = null;

            if (Dichiarazioni_Globali.FCarDb == false)
            {
                if (RRD_Revit.LeggiDatabase_Revit("F") == false)
                {
                    return;
                }

                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile == true)
                {
                    return;
                }
            }

            // FDG is not created here, so the current rrd is handed to it before every showing.
            FDG.rrd = rrd;
            FDG.ShowDialog();

            // Reached only after ShowDialog returns and only if none of the early exits above
            // fired.
            Dichiarazioni_Globali.ScriviDatabase("U");
        }

        /// <summary>
        /// Lets the user pick one drawing object and opens the measurement form in mode 'E' for it,
        /// keyed by type index, handle and DXF type. Every exit returns false, so the result cannot
        /// tell a completed measurement from a cancelled one.
        /// </summary>
        public static bool Func_Misurazioni_Per_Istanza()
        {
            // Both paths must be non-empty before anything else runs: an empty project path is
            // reported with message 178 and an empty computo path with 179.
            if (RRD.GetFileProgetto().Length < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(178), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (RRD.GetFileComputo().Length < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(179), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            Dichiarazioni_Globali.CaricaPreferenze(true);

            string Handle = "";
            int QxTipo = -1;
            string Tipo = "";
            string Categoria = "";

            //AppSvil_Uid__________________________________________
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            // SingleOnly makes the prompt end after a single selection action.
            var prso = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions()
            {
                SingleOnly = true,
                SinglePickInSpace = true,
                MessageForAdding = System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(205) + " "
            };

            // Starting with false makes the loop run its first pass.
            Dichiarazioni_Globali.Loop_Misurazioni = false;

            //AppSvil_Uid__________________________________________
            while (Dichiarazioni_Globali.Loop_Misurazioni == false)
            {
                // The flag is set at the top of each pass, and this method only ever sets it to
                // true, so another pass starts only if code run during the pass resets it to
                // false.
                Dichiarazioni_Globali.Loop_Misurazioni = true;

                RRD_Civil.Selection = null;
                // Nulling first means that if GetSelection throws, RRD_Civil.Selection no longer
                // holds the previous result.
                RRD_Civil.Selection = ed.GetSelection(prso);

                // Any status other than OK, such as a cancelled prompt, goes straight to the else
                // branch and the loop ends without a message.
                if (RRD_Civil.Selection.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {
                    // The database is loaded only after a successful pick, so cancelling the
                    // prompt never triggers a read.
                    if (Dichiarazioni_Globali.FCarDb == false)
                    {
                        if (RRD_Civil.LeggiDatabase_Civil() == false)
                        {
                            return false;
                        }

                        if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile == true)
                        {
                            return false;
                        }
                    }

                    //AppSvil_Uid__________________________________________
                    int Num = RRD_Civil.Selection.Value.Count;
                    // The selection must hold exactly one object; with three picked, the message
                    // ends with the count, as in "3!".
                    if (Num > 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(180) + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(181) + Num.ToString() + "!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    if (Num < 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(180), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    var SelOids = RRD_Civil.Selection.Value.GetObjectIds();
                    // The id array is checked as well as Count, and only the id at index 0 is used
                    // below.
                    if (SelOids.Length != 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(180), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // The trimmed, uppercased DXF class name is the type key for both CalcIdxTipo
                    // and CalcCat; for example " lwpolyline" would become "LWPOLYLINE".
                    Tipo = SelOids[0].ObjectClass.DxfName.Trim().ToUpper();

                    QxTipo = Dichiarazioni_Globali.CalcIdxTipo(Tipo);
                    // A type for which CalcIdxTipo returns 0 or less ends the command with a
                    // message that names the type between texts 182 and 183.
                    if (QxTipo < 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(182) + Tipo + Kernel_Lingua.cl.Str(183), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    using (var trans = doc.TransactionManager.StartTransaction())
                    {
                        var lt = trans.GetObject(doc.Database.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;

                        var ent = trans.GetObject(SelOids[0], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

                        // A match on the full runtime type name re-keys the object as
                        // AECC_TIN_VOLUME_SURFACE and recomputes its index. This runs after the
                        // check above, so that check was made with the DXF name.
                        if (ent.GetType().ToString() == "Autodesk.Civil.DatabaseServices.TinVolumeSurface")
                        {
                            Tipo = "AECC_TIN_VOLUME_SURFACE";
                            QxTipo = Dichiarazioni_Globali.CalcIdxTipo(Tipo);
                        }

                        // The handle string is what the form receives to identify the picked
                        // object.
                        Handle = ent.Handle.ToString();
                        Categoria = ent.Layer;

                        if (Tipo.ToUpper() == "INSERT")
                        {
                            if (Dichiarazioni_Globali.Criteri_Blocchi > 1)
                            {
                                string BlockName = "";

                                try
                                {
                                    BlockName = ((Autodesk.AutoCAD.DatabaseServices.BlockReference)ent).Name.Trim();
                                }
                                catch
                                {
                                    // A failed cast writes 1 into the global Criteri_Blocchi, so
                                    // none of the branches below runs on this call.
                                    Dichiarazioni_Globali.Criteri_Blocchi = 1;
                                }

                                if (Dichiarazioni_Globali.Criteri_Blocchi == 2)
                                {
                                    if (BlockName != "")
                                    {
                                        Categoria = BlockName;
                                    }
                                }
                                else if (Dichiarazioni_Globali.Criteri_Blocchi == 3)
                                {
                                    if (BlockName != "")
                                    {
                                        Categoria = Categoria + " " + BlockName;
                                    }
                                }
                                else if (Dichiarazioni_Globali.Criteri_Blocchi == 4)
                                {
                                    if (BlockName != "")
                                    {
                                        Categoria = BlockName + " " + Categoria ;
                                    }
                                }
                            }
                        }
                    }

                    // The form gets mode 'E', the type index, the handle, the DXF type and the
                    // text CalcCat returns for that type.
                    var FCU = new Form_Misurazioni_Dcl('E', QxTipo, Handle, Tipo, false, CalcCat(Tipo));

                    // As in the archive command, a true result stops before the dialog and skips
                    // Ripristino_Unita.
                    if (New_Test_Conformità_Unita())
                    {
                        return false;
                    }

                    FCU.ShowDialog();

                    Ripristino_Unita();
                }
                else
                {
                    Dichiarazioni_Globali.Loop_Misurazioni = true;
                }

                //AppSvil_Uid__________________________________________
            }

            // Reached after the loop ends, and false is returned here as on every earlier exit.
            return false;
        }

        /// <summary>
        /// Maps an uppercase DXF or Civil type name to its matching Kernel_Lingua.cl st-field by
        /// exact, case-sensitive comparison. Any name not listed, including lowercase "line" or an
        /// empty string, returns "". Func_Misurazioni_Per_Istanza passes the trimmed, uppercased
        /// DXF name, so the case matches there.
        /// </summary>
        public static string CalcCat(string Categoria)
        {
            string Tipo = "";

            if (Categoria == "LINE")
            {
                Tipo = Kernel_Lingua.cl.st200;
            }
            else if (Categoria == "LWPOLYLINE")
            {
                Tipo = Kernel_Lingua.cl.st201;
            }
            else if (Categoria == "POLYLINE")
            {
                Tipo = Kernel_Lingua.cl.st202;
            }
            else if (Categoria == "SPLINE")
            {
                Tipo = Kernel_Lingua.cl.st203;
            }
            else if (Categoria == "CIRCLE")
            {
                Tipo = Kernel_Lingua.cl.st204;
            }
            else if (Categoria == "ARC")
            {
                Tipo = Kernel_Lingua.cl.st205;
            }
            else if (Categoria == "REGION")
            {
                Tipo = Kernel_Lingua.cl.st206;
            }
            else if (Categoria == "INSERT")
            {
                Tipo = Kernel_Lingua.cl.st207;
            }
            else if (Categoria == "3DSOLID")
            {
                Tipo = Kernel_Lingua.cl.st208;
            }
            else if (Categoria == "ELLIPSE")
            {
                Tipo = Kernel_Lingua.cl.st209;
            }
            else if (Categoria == "HATCH")
            {
                Tipo = Kernel_Lingua.cl.st210;
            }
            else if (Categoria == "POINT")
            {
                Tipo = Kernel_Lingua.cl.st211;
            }
            else if (Categoria == "3DFACE")
            {
                Tipo = Kernel_Lingua.cl.st212;
            }
            else if (Categoria == "AECC_PRESSUREPIPE")
            {
                Tipo = Kernel_Lingua.cl.st300;
            }
            else if (Categoria == "AECC_CORRIDOR")
            {
                Tipo = Kernel_Lingua.cl.st301;
            }
            else if (Categoria == "AECC_TIN_SURFACE")
            {
                Tipo = Kernel_Lingua.cl.st302;
            }
            else if (Categoria == "AECC_PIPE")
            {
                Tipo = Kernel_Lingua.cl.st303;
            }
            else if (Categoria == "AECC_FITTING")
            {
                Tipo = Kernel_Lingua.cl.st304;
            }
            else if (Categoria == "AECC_APPURTENANCE")
            {
                Tipo = Kernel_Lingua.cl.st305;
            }
            else if (Categoria == "AECC_STRUCTURE")
            {
                Tipo = Kernel_Lingua.cl.st306;
            }
            else if (Categoria == "AECC_TIN_VOLUME_SURFACE")
            {
                // This key is the one Func_Misurazioni_Per_Istanza assigns after a
                // TinVolumeSurface type match.
                Tipo = Kernel_Lingua.cl.st308;
            }

            return Tipo;
        }

        /// <summary>
        /// Gathers drawing objects and lets the user pick export options in Form_Sel_Cmpt. It then
        /// builds the computo through Form_ElEntExp, either after showing its element list or
        /// directly with the form hidden, depending on preference "ER". Hwnd_BIM is stored as
        /// HAutoCAD.
        /// </summary>
        public static void Func_Esporta_Misurazioni(int Hwnd_BIM, string Modalità)
        {
            // Only the exact string "Interfaccia" turns quick computo off; any other value, null
            // included, turns it on.
            if (Modalità == "Interfaccia")
            {
                Dichiarazioni_Globali.Qucik_Computo = false;
            }
            else
            {
                Dichiarazioni_Globali.Qucik_Computo = true;
            }

            Dichiarazioni_Globali.HAutoCAD = Hwnd_BIM;

            // The same path checks as in the single-object command run here, before preferences
            // are reloaded.
            if (RRD.GetFileProgetto().Length < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(178), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (RRD.GetFileComputo().Length < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(179), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            Dichiarazioni_Globali.CaricaPreferenze(true);

            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;

            // When Anteprima is true, no prompt is shown and the selection already held in
            // RRD_Civil.Selection is reused, such as the one Selez_AutoCAD stores; it must have
            // been set before this call.
            if (Dichiarazioni_Globali.Anteprima == false)
            {
                var prso = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions()
                {
                    SingleOnly = false,
                    SinglePickInSpace = false,
                    MessageForAdding = System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(185)
                };

                RRD_Civil.Selection = ed.GetSelection(prso);
                // Any status other than OK, including a cancel, ends the call with message 186.
                if (RRD_Civil.Selection.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {
                    MessageBox.Show(Kernel_Lingua.cl.Str(186), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            //AppSvil_Uid__________________________________________
            if (RRD_Civil.Selection.Value.Count < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(186), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The database is read after the selection, so a cancelled or empty selection never
            // triggers a read.
            if (Dichiarazioni_Globali.FCarDb == false)
            {
                if (RRD_Civil.LeggiDatabase_Civil() == false)
                {
                    return;
                }

                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile == true)
                {
                    return;
                }
            }

            if (RRD_Civil.Selection.Value.GetObjectIds().Length < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(186), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            //AppSvil_Uid__________________________________________

            var FCMP = new Form_Sel_Cmpt();
            var FPrg = new Kernel.Form_Progress_Bar();
            // PrB is null if the first control of the progress form is not a ProgressBar; the pair
            // goes to CaricaForm, and FPrg alone goes to GeneraFileDiComputo.
            var PrB = FPrg.Controls[0] as ProgressBar;

            //AppSvil_Uid__________________________________________
            string Filtro_Fase = "";
            int idx = 0;

            // The WBS option starts disabled and unticked, and only the scan below can enable it;
            // the MEP filter starts unticked.
            FCMP.Chk_WBS.Enabled = false;
            FCMP.Chk_WBS.Checked = false;

            FCMP.Chk_Filtro_MEP.Checked = false;

            string NomeFamiglia = "";

            // The scan covers TblFrm indices 0 through MaxFrm inclusive, MaxFrm + 1 entries, and
            // skips entries with a null NomeFrm. An exception on one entry, such as a null Fase,
            // shows error 713 and the loop goes on with the next index.
            for (Int64 i = 0; i <= Dichiarazioni_Globali.MaxFrm; i++)
            {
                try
                {
                    if (Dichiarazioni_Globali.TblFrm[i].NomeFrm != null)
                    {
                        NomeFamiglia = Dichiarazioni_Globali.TblFrm[i].NomeFrm;

                        if (NomeFamiglia != "")
                        {
                            NomeFamiglia.IndexOf("$$I_MEP$");
                        }

                        Filtro_Fase = Dichiarazioni_Globali.TblFrm[i].Fase.Trim();

                        if (Filtro_Fase != "")
                        {
                            // Only phases that start with "C" or "D" followed by "$" are parsed,
                            // and the text after the fourth "$" is kept. For "C$a$b$c$WBS",
                            // dropping "C" and the leading "$" gives "a$b$c$WBS", then "b$c$WBS",
                            // "c$WBS" and finally "WBS". For "C$a$b$c$d$e" the result is "d$e".
                            // With fewer "$", the checkbox is left as it is.
                            if (Filtro_Fase.Substring(0, 1) == "C" || Filtro_Fase.Substring(0, 1) == "D")
                            {
                                Filtro_Fase = Filtro_Fase.Trim().Substring(1);

                                if (Filtro_Fase != "" && Filtro_Fase.Substring(0, 1) == "$")
                                {
                                    Filtro_Fase = Filtro_Fase.Substring(1);
                                    idx = Filtro_Fase.IndexOf("$");

                                    if (idx > -1)
                                    {
                                        Filtro_Fase = Filtro_Fase.Substring(idx + 1);
                                        idx = Filtro_Fase.IndexOf("$");

                                        if (idx > -1)
                                        {
                                            Filtro_Fase.Substring(0, idx);
                                            Filtro_Fase = Filtro_Fase.Substring(idx + 1);
                                            idx = Filtro_Fase.IndexOf("$");

                                            if (idx > -1)
                                            {
                                                Filtro_Fase = Filtro_Fase.Substring(idx + 1);

                                                // A non-empty last field enables the WBS checkbox
                                                // unless it matches the localized string 1156,
                                                // compared without regard to case. The box is
                                                // pre-ticked only when ZalviRa_RP_Pro is set.
                                                if (Filtro_Fase != "" && Filtro_Fase.ToUpper() != Kernel_Lingua.cl.Str(1156).ToUpper())
                                                {
                                                    FCMP.Chk_WBS.Enabled = true;

                                                    if (Dichiarazioni_Globali.ZalviRa_RP_Pro == true)
                                                    {
                                                        FCMP.Chk_WBS.Checked = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Err. n° 713 " + Kernel_Lingua.cl.Str(187) + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(206) + " " + Dichiarazioni_Globali.TblFrm[i].NomeFrm + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(157) + System.Environment.NewLine + System.Environment.NewLine + ex.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            //AppSvil_Uid__________________________________________

            Form_ElEntExp.FunzioneInterrotta = false;

            var ABILITAZIONI = false;

            // With TipoPrimus true, both mode buttons are disabled, Sostituisci is ticked and the
            // mode is set to "C". Otherwise both are enabled, and the button matching the stored
            // mode is ticked: "A" for Aggiorna or "C" for Sostituisci. Any other stored mode
            // leaves neither ticked by this code.
            if (Dichiarazioni_Globali.TipoPrimus == false)
            {
                ABILITAZIONI = true;
                FCMP.rB_Aggiorna.Enabled = true;
                FCMP.rB_Sostituisci.Enabled = true;
            }
            else
            {
                FCMP.rB_Aggiorna.Enabled = false;
                FCMP.rB_Sostituisci.Enabled = false;
                FCMP.rB_Sostituisci.Checked = true;
                Dichiarazioni_Globali.SetModEsp("C");
            }

            // ABILITAZIONI is true exactly when TipoPrimus is false, so the else branch runs only
            // in the TipoPrimus case and sets "C" a second time before reading the mode back.
            if (ABILITAZIONI != false)
            {
                if (Dichiarazioni_Globali.GetModEsp() == "A")
                {
                    FCMP.rB_Aggiorna.Checked = true;
                }

                if (Dichiarazioni_Globali.GetModEsp() == "C")
                {
                    FCMP.rB_Sostituisci.Checked = true;
                }
            }
            else
            {
                Dichiarazioni_Globali.SetModEsp("C");

                if (Dichiarazioni_Globali.GetModEsp() == "A")
                {
                    FCMP.rB_Aggiorna.Checked = true;
                }

                if (Dichiarazioni_Globali.GetModEsp() == "C")
                {
                    FCMP.rB_Sostituisci.Checked = true;
                }
            }

            //AppSvil_Uid__________________________________________
            var ArFileCmpt = false;

            // With TipoPrimus false, the mode is forced to "C" unless one of three sibling files
            // exists. The path is lowercased and each "dwg" is replaced, so "C:\Jobs\Site.DWG" is
            // tested as "c:\jobs\site.Dcf", "c:\jobs\site.Xpwe" and "c:\jobs\site.Xml". This runs
            // after the buttons were ticked, so it changes the stored mode, not which button
            // shows.
            if (Dichiarazioni_Globali.TipoPrimus == false)
            {
                if (File.Exists(RRD.GetFileProgetto().ToLower().Replace("dwg", "Dcf")) == true)
                {
                    ArFileCmpt = true;
                }

                if (File.Exists(RRD.GetFileProgetto().ToLower().Replace("dwg", "Xpwe")) == true)
                {
                    ArFileCmpt = true;
                }

                if (File.Exists(RRD.GetFileProgetto().ToLower().Replace("dwg", "Xml")) == true)
                {
                    ArFileCmpt = true;
                }

                if (ArFileCmpt == false)
                {
                    Dichiarazioni_Globali.SetModEsp("C");
                }
            }
            //AppSvil_Uid__________________________________________

            FCMP.TopMost = true;
            FCMP.ShowDialog();

            // FunzioneInterrotta was reset to false before the dialog, so true here means it was
            // set while the dialog was open, and that turns the mode into "U".
            if (Form_ElEntExp.FunzioneInterrotta == true)
            {
                Dichiarazioni_Globali.SetModEsp("U");
            }

            // Mode "U" ends the export: the flag is cleared and the mode is left at "A" for the
            // next call. Ripristino_Unita is not called because the unit check has not run yet.
            if (Dichiarazioni_Globali.GetModEsp() == "U")
            {
                Form_ElEntExp.FunzioneInterrotta = false;
                Dichiarazioni_Globali.SetModEsp("A");
                return;
            }

            var FEE = new Form_ElEntExp();
            FEE.Revit = Revit;

            if (New_Test_Conformità_Unita())
            {
                return;
            }

            // With preference "ER" set, the element list is shown modally; otherwise the form is
            // shown hidden and GeneraFileDiComputo runs at once. In both paths an empty grid calls
            // Ripristino_Unita and stops with message 188, tagged " 188)" or " 189)" by path. A
            // false CaricaForm falls through to the final Ripristino_Unita.
            if (RRD.GetPref("ER"))
            {
                if (FEE.CaricaForm("Civil 3D", FPrg, PrB) == true)
                {
                    if (FEE.GridElenco.Rows.Count < 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(188) + " 188)", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ripristino_Unita();
                        return;
                    }

                    FEE.TopMost = true;
                    FEE.ShowDialog();

                    // Any exception while clearing and disposing the FElEnt grid is ignored, so
                    // this cleanup cannot keep the final Ripristino_Unita from running.
                    try
                    {
                        FElEnt.GridElenco.DataSource = null;
                        FElEnt.GridElenco.Rows.Clear();
                        FElEnt.GridElenco.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                if (FEE.CaricaForm("Civil 3D", FPrg, PrB) == true)
                {
                    if (FEE.GridElenco.Rows.Count < 1)
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(188) + " 189)", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ripristino_Unita();
                        return;
                    }

                    // Show sets Visible to true, so Visible is set to false again after it to keep
                    // the form hidden while GeneraFileDiComputo runs.
                    FEE.Visible = false;
                    FEE.Show();
                    FEE.Visible = false;
                    FEE.GeneraFileDiComputo(FPrg);

                    // As in the other branch, cleanup failures are swallowed so that
                    // Ripristino_Unita still runs.
                    try
                    {
                        FElEnt.GridElenco.DataSource = null;
                        FElEnt.GridElenco.Rows.Clear();
                        FElEnt.GridElenco.Dispose();
                    }
                    catch
                    {
                    }
                }
            }

            Ripristino_Unita();
        }

        /// <summary>
        /// Prompts for any number of drawing objects and, on success, leaves them in
        /// RRD_Civil.Selection for a later export. It returns false with message 186 on a cancelled
        /// or empty selection, and false without a message when the database read fails or
        /// Avviso_RRF_Non_Compatibile is set. Project and computo paths are not checked here.
        /// </summary>
        public static bool Selez_AutoCAD()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;

            var prso = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions()
            {
                SingleOnly = false,
                SinglePickInSpace = false,
                MessageForAdding = System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(207)
            };

            RRD_Civil.Selection = ed.GetSelection(prso);

            if (RRD_Civil.Selection.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(186), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            int qta = RRD_Civil.Selection.Value.Count;
            if (qta < 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(186), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (Dichiarazioni_Globali.FCarDb == false)
            {
                if (RRD_Civil.LeggiDatabase_Civil() == false)
                {
                    return false;
                }

                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile == true)
                {
                    return false;
                }
            }

            // Qta_Show and Scelta_Show are written only on the success path, so a failed call
            // leaves their earlier values in place.
            Dichiarazioni_Globali.Qta_Show = qta;
            Dichiarazioni_Globali.Scelta_Show = "";

            return true;
        }

        /// <summary>
        /// Counts the current Revit selection into Qta_Show after making sure the model is not the
        /// empty project, and reads the database if needed. Scelta_Show is left untouched, and an
        /// empty selection still returns true.
        /// </summary>
        public static bool Selez_Revit()
        {
            RRD.Revit = Revit;
            // The "F" letter is set before the empty-project check, so it stays set even when the
            // call returns false.
            rrd.SetPathFileName("F");

            if (Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1710) + AvvisoMdi, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            RRD_Revit.SelezioneAttiva = null;

            // The live UIDoc selection is counted before the database read, so Qta_Show is updated
            // even when the read fails and false is returned.
            Dichiarazioni_Globali.Qta_Show = Revit.UIDoc.Selection.GetElementIds().Count;

            if (Dichiarazioni_Globali.FCarDb == false)
            {
                if (RRD_Revit.LeggiDatabase_Revit("G") == false)
                {
                    return false;
                }

                if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile == true)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
