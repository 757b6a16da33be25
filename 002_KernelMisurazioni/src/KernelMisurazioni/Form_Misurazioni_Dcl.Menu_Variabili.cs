/*
 * Builds a context menu listing the materials of the first element in the current Revit selection,
 * with quantities converted from feet to metric units. The category name in TipoEnt, accepted in
 * several languages, decides which element class is read. Walls, floors, structural foundations,
 * ceilings and roofs are read from the layers of their type's compound structure, and face walls
 * from their own material list. A first pass adds entries with thickness, area and volume between
 * opening and closing labels, and a second pass lists the same materials again with the id only.
 * The same element is then handed to LeggiVerinceSuIstanza, stairs split into runs, landings and
 * supports, and if nothing was found the menu is reduced to a single message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl: Form
    {

        /// <summary>
        /// Clears and refills the MenuVarStrip passed in, and returns that same instance. Tipo
        /// picks the quoted suffix added to entries, Intestazione_Menu and Tipo_Variabile form the
        /// header, and TipoEnt names the element category. TipoSel switches between detailed
        /// entries and bare material names. The content depends on the live selection in
        /// KernelDichiarazioni.RRD.Revit.UIDoc, not on any argument.
        /// </summary>
        private ContextMenuStrip Frm_Mis_MenuVarStrip_Popup(ContextMenuStrip MenuVarStrip, string TipoMenu, char Tipo, string Intestazione_Menu, string Tipo_Variabile, string TipoEnt, bool TipoSel)
        {

            // COSTRUISCE LE VARIABILI DETTAGLIATE PER LE MISURAZIONI

            MenuVarStrip.Items.Clear();
            string Appo = "";
            // Appo is a suffix made of a leading space and a quoted Str text, added to detailed
            // entries and, through VarApp, to section labels. Any Tipo other than 'F', 'E' or 'M'
            // leaves it empty until the second pass resets it.
            if (Tipo == 'F')
            {
                Appo = " '" + Kernel_Lingua.cl.Str(5018) + "'";
            }
            else if (Tipo == 'E')
            {
                Appo = " '" + Kernel_Lingua.cl.Str(5019) + "'";
            }
            else if (Tipo == 'M')
            {
                Appo = " '" + Kernel_Lingua.cl.Str(5020) + "'";
            }

            // Becomes true on any name match for a face-wall material, whatever its quantities.
            // For layered elements it becomes true only when a layer's material has area or volume
            // above zero. If it stays false, the menu is cut back to the header after the loop.
            bool Var_Trovato = false;
            // Accumulates the ids already listed, each preceded by a space, so a material used by
            // several layers appears once per pass. It is cleared before the second pass, and its
            // final value is passed to LeggiVerinceSuIstanza.
            string Material_Id_old = "";
            string MatBase = "";
            string Material_Id = "";

            // Zero-based layer index; entries show it plus one, so the first layer is numbered 1.
            int Appo_Num = 0;
            int ConMat = 0;
            // VarApp ends the section labels of the first pass; the second pass rebuilds it with "
            // (Id)" in place of Str(5021).
            string VarApp = Appo + Kernel_Lingua.cl.Str(5021);
            string Appo_Prog = "";
            // s holds the compound structure of the selected element's type. It stays null for
            // face walls, for elements of an unexpected class and for categories not handled here,
            // which skips both layer loops.
            Autodesk.Revit.DB.CompoundStructure s = null;
            Autodesk.Revit.DB.Element Vnel1 = null;

            // Intestazione
            if (!TipoSel)
            {
                // The header is shown only in detailed mode, with Tipo_Variabile in brackets when
                // it is not empty.
                if (Tipo_Variabile != "")
                {
                    MenuVarStrip.Items.Add(Intestazione_Menu + " - (" + Tipo_Variabile + ")");
                }
                else
                {
                    MenuVarStrip.Items.Add(Intestazione_Menu);
                }
            }
            // TipoEnt is compared with the category name in Italian, English, Spanish, German and
            // French. The same lists recur several times in this method and must be changed
            // together when a name is added. A value outside these groups adds no labels at all.
            if ((TipoEnt == "Muri") || (TipoEnt == "Walls") || (TipoEnt == "Muros") || (TipoEnt == "Wände") || (TipoEnt == "Murs"))
            {
                if (!TipoSel)
                {
                    MenuVarStrip.Items.Add("-");
                    // Opening label of the detailed section, separated from the header by a line.
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2043) + VarApp);
                }
            }
            else if ((TipoEnt == "Pavimenti") || (TipoEnt == "Solette") || (TipoEnt == "Floors") || (TipoEnt == "Suelos") || (TipoEnt == "Geschossdecken") || (TipoEnt == "Sols"))
            {
                if (!TipoSel)
                {
                    MenuVarStrip.Items.Add("-");
                    // Floors and structural foundations share text 2045 for their labels.
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2045) + VarApp);
                }
            }
            else if ((TipoEnt == "Fondazioni strutturali") || (TipoEnt == "Fondations") || (TipoEnt == "Fundamente") || (TipoEnt == "Structural Foundations") || (TipoEnt == "Cimentación estructural"))
            {
                if (!TipoSel)
                {
                    MenuVarStrip.Items.Add("-");
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2045) + VarApp);
                }
            }
            else if ((TipoEnt == "Controsoffitti") || (TipoEnt == "Ceilings") || (TipoEnt == "Techos") || (TipoEnt == "Decken") || (TipoEnt == "Plafonds"))
            {
                if (!TipoSel)
                {
                    MenuVarStrip.Items.Add("-");
                    // Ceilings use 2047 to open and 2048 to close; roofs use 2049 and 2050.
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2047) + VarApp);
                }
            }
            else if ((TipoEnt == "Tetti") || (TipoEnt == "Roofs") || (TipoEnt == "Cubiertas") || (TipoEnt == "Dächer") || (TipoEnt == "Toit"))
            {
                if (!TipoSel)
                {
                    MenuVarStrip.Items.Add("-");
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2049) + VarApp);
                }
            }

            // Only ids are fetched here; each element is resolved in the loop below.
            ICollection<Autodesk.Revit.DB.ElementId> selectedIds = KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds();

            // Every branch at the end of this body breaks, so only the first selected element is
            // ever read. With an empty selection the body never runs, Vnel1 stays null and the
            // menu ends with the Str(251) message in detailed mode.
            foreach (Autodesk.Revit.DB.ElementId NewId in selectedIds)
            {
                // Vnel1 is declared outside the loop because the instance-level loop further down
                // reuses the element left here.
                Vnel1 = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(NewId);
                s = null;
                Material_Id_old = "";
                // muri
                Autodesk.Revit.DB.RoofBase Co1 = null;
                // Only the variable matching the element's class gets a value. The quantity code
                // below picks its branch by testing which one is non-null.
                Autodesk.Revit.DB.CeilingType Co5 = null;
                Autodesk.Revit.DB.Floor Co8 = null;
                Autodesk.Revit.DB.Wall Co = null;
                Autodesk.Revit.DB.FaceWall Mu4 = null;
                if ((TipoEnt == "Muri") || (TipoEnt == "Walls") || (TipoEnt == "Muros") || (TipoEnt == "Wände") || (TipoEnt == "Murs"))
                {
                    // A standard wall is read through its WallType's layers in the shared layer
                    // loop below.
                    if (Vnel1 is Autodesk.Revit.DB.Wall)
                    {
                        Co = Vnel1 as Autodesk.Revit.DB.Wall;
                        s = Co.WallType.GetCompoundStructure();
                    }
                    else if(Vnel1 is Autodesk.Revit.DB.FaceWall)
                    {
                        // A face wall has no compound structure, so its non-paint materials
                        // (GetMaterialIds with false) are listed directly.
                        Mu4 = Vnel1 as Autodesk.Revit.DB.FaceWall;

                        // Every Material element of the document; the collection is scanned again
                        // for each material id of the face wall.
                        Autodesk.Revit.DB.FilteredElementCollector Col2 = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc);
                        Col2.OfClass(typeof(Autodesk.Revit.DB.Material));
                        string Ris = Kernel_Lingua.cl.Str(244);
                        MatBase = "";
                        double MtArea = 0;
                        double MtVol = 0;
                        Appo_Num = 0;

                        
                        // For each id the material's name is fetched, and the document materials
                        // are matched by that name rather than by id. Material_Id comes from the
                        // matching material.
                        foreach (Autodesk.Revit.DB.ElementId Id_2 in Mu4.GetMaterialIds(false))
                        {   
                            Ris = KernelDichiarazioni.RRD.Revit.Doc.GetElement(Id_2).Name;

                            foreach (Autodesk.Revit.DB.Element Mat_Mu in Col2)
                            {
                                if (Mat_Mu.Name == Ris)
                                {
                                    Material_Id = Mat_Mu.Id.ToString();
                                    // Painted area is asked first (true). If it is zero, the
                                    // unpainted area is used instead. The two factors turn square
                                    // feet into square metres: 10 ft² × 0.3048 × 0.3048 = 0.929
                                    // m².
                                    MtArea = Mu4.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Mu4.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }                                    
                                    // Cubic feet times 0.3048³ give cubic metres: 10 ft³ ≈ 0.283
                                    // m³.
                                    MtVol = Mu4.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc

                                    if (!TipoSel)
                                    {
                                        // Only a material with positive area or volume gets a
                                        // detailed entry. Its thickness is volume over area, e.g.
                                        // 0.6 m³ / 3 m² = 0.2. The break ends the scan of Col2
                                        // after that entry.
                                        if (MtArea > 0 || MtVol > 0)
                                        {
                                            // MatBase is empty for face walls, so the part of the
                                            // text after the material name is blank.
                                            MenuVarStrip.Items.Add((Appo_Num + 1).ToString() + " - " + Ris.Trim() + " - " + MatBase.Trim() + Appo + " - (Id: " + Material_Id.ToString() + " - Sp: " + Dichiarazioni_Globali.Tronca((MtVol / MtArea), Dichiarazioni_Globali.NDecExp).ToString() + " - Area: " + Dichiarazioni_Globali.Tronca(MtArea, Dichiarazioni_Globali.NDecExp).ToString() + " - Vol: " + Dichiarazioni_Globali.Tronca(MtVol, Dichiarazioni_Globali.NDecExp).ToString() + ")");
                                            Var_Trovato = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // With TipoSel each name match is added as a bare name,
                                        // whatever its quantities.
                                        MenuVarStrip.Items.Add(Ris);  
                                    }

                                    // Reached for every match not left by the break above, so a
                                    // face-wall material counts as found even with zero area and
                                    // volume.
                                    Var_Trovato = true;
                                }
                              }
                        }
                    }
                }
                // pavimenti
                else if ((TipoEnt == "Pavimenti") || (TipoEnt == "Solette") || (TipoEnt == "Floors") || (TipoEnt == "Suelos") || (TipoEnt == "Geschossdecken") || (TipoEnt == "Sols"))
                {
                    // Floors and structural foundations are both read as Floor elements through
                    // FloorType; an element of another class leaves s null.
                    if (Vnel1 is Autodesk.Revit.DB.Floor)
                    {
                        Co8 = Vnel1 as Autodesk.Revit.DB.Floor;
                        s = Co8.FloorType.GetCompoundStructure();
                    }
                }
                // fondazioni strutturali 
                else if ((TipoEnt == "Fondazioni strutturali") || (TipoEnt == "Fondations") || (TipoEnt == "Fundamente") || (TipoEnt == "Structural Foundations") || (TipoEnt == "Cimentación estructural"))
                {
                    if (Vnel1 is Autodesk.Revit.DB.Floor)
                    {
                        Co8 = Vnel1 as Autodesk.Revit.DB.Floor;
                        s = Co8.FloorType.GetCompoundStructure();
                    }
                }
                // controsoffitti
                else if ((TipoEnt == "Controsoffitti") || (TipoEnt == "Ceilings") || (TipoEnt == "Techos") || (TipoEnt == "Decken") || (TipoEnt == "Plafonds"))
                {
                    if (Vnel1 is Autodesk.Revit.DB.Ceiling)
                    {
                        // A ceiling's layers come from its CeilingType, fetched by type id,
                        // because the ceiling instance is read through its type here.
                        Autodesk.Revit.DB.ElementId Tyid12 = (Vnel1 as Autodesk.Revit.DB.Ceiling).GetTypeId();
                        Co5 = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(Tyid12) as Autodesk.Revit.DB.CeilingType;
                        s = Co5.GetCompoundStructure();
                    }
                }
                else if ((TipoEnt == "Tetti") || (TipoEnt == "Roofs") || (TipoEnt == "Cubiertas") || (TipoEnt == "Dächer") || (TipoEnt == "Toit"))
                {
                    if (Vnel1 is Autodesk.Revit.DB.RoofBase)
                    {
                        // Any RoofBase subclass qualifies, and its layers come from RoofType.
                        Co1 = Vnel1 as Autodesk.Revit.DB.RoofBase;
                        s = Co1.RoofType.GetCompoundStructure();
                    }
                }

                // finestra/i di dettaglio degli strati di stratifica depositati nel MMD
                if (s != null)   // vuol dire ho selezionato i gusci, simile ai layering di autocad architecture
                {
                    // One entry per layer, in the order the structure reports them.
                    ConMat = s.LayerCount;
                    Appo_Num = 0;

                    Autodesk.Revit.DB.FilteredElementCollector Col2 = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc);
                    Col2.OfClass(typeof(Autodesk.Revit.DB.Material));

                    // The loop starts from the Appo_Num set to zero just above.
                    for (; Appo_Num < ConMat; Appo_Num++)
                    {
                        // Fallback texts used when no document material has the layer's material
                        // id: Str(244) as name and Str(245) as function. Such a layer is still
                        // listed with zero area and volume, and with the Material_Id left from an
                        // earlier match.
                        Appo_Prog = Kernel_Lingua.cl.Str(244);
                        MatBase = Kernel_Lingua.cl.Str(245);
                        double MtArea = 0;
                        double MtVol = 0;

                        foreach (Autodesk.Revit.DB.Element Mat_Mu in Col2)
                        {
                            // Linear search of all document materials for the material of this
                            // layer.
                            if (Mat_Mu.Id == s.GetMaterialId(Appo_Num))
                            {
                                Appo_Prog = Mat_Mu.Name;
                                // The layer function enum value is shown by its ToString name.
                                MatBase = s.GetLayerFunction(Appo_Num).ToString();
                                Material_Id = Mat_Mu.Id.ToString();
                                // Duplicates are found by a text search in Material_Id_old. For
                                // layers using materials 101, 205 and 101 it grows to " 101", then
                                // " 101 205", and the third layer finds "101" and gets an empty
                                // name, which skips its entry.
                                if (Material_Id_old.Length > 0)
                                {
                                    if (Material_Id_old.LastIndexOf(Material_Id.ToString()) > -1)
                                    {
                                        Appo_Prog = "";
                                    }
                                }
                                // The id is appended even when the layer was suppressed.
                                Material_Id_old = Material_Id_old + " " + Material_Id.ToString();

                                // se muro
                                if (Co != null)
                                {
                                    // Quantities come from the element instance, not the type,
                                    // with painted area first and unpainted as fallback. They are
                                    // converted from feet as above.
                                    MtArea = Co.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    MtVol = Co.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc
                                }
                                // se tetto
                                else if (Co1 != null)
                                {
                                    MtArea = Co1.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co1.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    MtVol = Co1.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc
                                }
                                // se soletta
                                else if (Co8 != null)
                                {
                                    MtArea = Co8.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co8.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    MtVol = Co8.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc
                                }
                                // se CONTROSOFFITTI
                                else if (Co5 != null)
                                {
                                    // For ceilings the type is asked first.
                                    MtArea = Co5.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co5.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    MtVol = Co5.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc
                                    // If the ceiling type reports no area, the Ceiling instance
                                    // itself is asked for area and volume.
                                    if (MtArea == 0)
                                    {
                                        if(Vnel1 is Autodesk.Revit.DB.Ceiling)
                                        {
                                            Autodesk.Revit.DB.Ceiling Ce2 = Vnel1 as Autodesk.Revit.DB.Ceiling;
                                            MtArea = Ce2.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                            if (MtArea == 0)
                                            {
                                                MtArea = Ce2.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                            }
                                            MtVol = Ce2.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc
                                        }
                                    }
                                }

                                // Either way the search stops at the first material with this id.
                                // Only a positive area or volume sets Var_Trovato, so layers that
                                // are listed but measure nothing do not count as found.
                                if (MtArea > 0 || MtVol > 0)
                                {
                                    Var_Trovato = true;
                                    break;
                                }                              
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // An empty Appo_Prog means the material was already listed in this pass,
                        // so the layer is skipped.
                        if (Appo_Prog != "")
                        {
                            if (!TipoSel)
                            {
                                // Sp is the layer width converted from feet to metres, e.g. 0.5 ft
                                // → 0.1524 m. Sp, area and volume pass through
                                // Dichiarazioni_Globali.Tronca with NDecExp before being shown.
                                MenuVarStrip.Items.Add((Appo_Num + 1).ToString() + " - " + Appo_Prog.Trim() + " - " + MatBase.Trim() + Appo + " - (Id: " + Material_Id.ToString() + " - Sp: " + Dichiarazioni_Globali.Tronca(s.GetLayerWidth(Appo_Num) * 0.3048, Dichiarazioni_Globali.NDecExp).ToString() + " - Area: " + Dichiarazioni_Globali.Tronca(MtArea, Dichiarazioni_Globali.NDecExp).ToString() + " - Vol: " + Dichiarazioni_Globali.Tronca(MtVol, Dichiarazioni_Globali.NDecExp).ToString() + ")");
                            }
                            else
                            {
                                // With TipoSel the menu becomes a plain list of material names.
                                MenuVarStrip.Items.Add(Appo_Prog);
                            }
                        }
                    }
                }

                
                // inizio MURI SENZA STRA
                if (!TipoSel)
                {
                    // The closing label and separator of the first pass appear only in detailed
                    // mode.
                    if ((TipoEnt == "Muri") || (TipoEnt == "Walls") || (TipoEnt == "Muros") || (TipoEnt == "Wände") || (TipoEnt == "Murs"))
                    {
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2044) + VarApp);
                        MenuVarStrip.Items.Add("-");
                    }
                    else if ((TipoEnt == "Pavimenti") || (TipoEnt == "Solette") || (TipoEnt == "Floors") || (TipoEnt == "Suelos") || (TipoEnt == "Geschossdecken") || (TipoEnt == "Sols"))
                    {
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2046) + VarApp);
                        MenuVarStrip.Items.Add("-");
                    }
                    else if ((TipoEnt == "Fondazioni strutturali") || (TipoEnt == "Fondations") || (TipoEnt == "Fundamente") || (TipoEnt == "Structural Foundations") || (TipoEnt == "Cimentación estructural"))
                    {
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2046) + VarApp);
                        MenuVarStrip.Items.Add("-");
                    }
                    else if ((TipoEnt == "Controsoffitti") || (TipoEnt == "Ceilings") || (TipoEnt == "Techos") || (TipoEnt == "Decken") || (TipoEnt == "Plafonds"))
                    {
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2048) + VarApp);
                        MenuVarStrip.Items.Add("-");
                    }
                    else if ((TipoEnt == "Tetti") || (TipoEnt == "Roofs") || (TipoEnt == "Cubiertas") || (TipoEnt == "Dächer") || (TipoEnt == "Toit"))
                    {
                        MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2050) + VarApp);
                        MenuVarStrip.Items.Add("-");
                    }
                }
                // Second pass over the same element. The id record is cleared so every material
                // can appear again.
                Material_Id_old = "";
                // The suffix is forced to the Str(5020) form whatever Tipo was, and it stays so
                // for the instance-level listing when Tipo is not 'F' or 'E'.
                Appo = " '" + Kernel_Lingua.cl.Str(5020) + "'";
                VarApp = Appo + " (Id)";
                // Unlike the first pass, these opening labels are added even when TipoSel is true.
                if ((TipoEnt == "Muri") || (TipoEnt == "Walls") || (TipoEnt == "Muros") || (TipoEnt == "Wände") || (TipoEnt == "Murs"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2043) + VarApp);
                    // The face-wall listing is repeated with the same detailed text as the first
                    // pass, quantities included, and it sets Var_Trovato the same way.
                    if(Vnel1 is Autodesk.Revit.DB.FaceWall)
                    {                        
                        Mu4 = Vnel1 as Autodesk.Revit.DB.FaceWall;

                        Autodesk.Revit.DB.FilteredElementCollector Col2 = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc);
                        Col2.OfClass(typeof(Autodesk.Revit.DB.Material));
                        string Ris = Kernel_Lingua.cl.Str(244);
                        MatBase = "";
                        double MtArea = 0;
                        double MtVol = 0;
                        Appo_Num = 0;

                        foreach (Autodesk.Revit.DB.ElementId Id_2 in Mu4.GetMaterialIds(false))
                        {
                            Ris = KernelDichiarazioni.RRD.Revit.Doc.GetElement(Id_2).Name;
                            foreach (Autodesk.Revit.DB.Element Mat_Mu in Col2)
                            {
                                if (Mat_Mu.Name == Ris)
                                {
                                    Material_Id = Mat_Mu.Id.ToString();
                                    MtArea = Mu4.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Mu4.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    MtVol = Mu4.GetMaterialVolume(Mat_Mu.Id) * 0.3048 * 0.3048 * 0.3048; // trasformo in mc
                                    
                                    if (!TipoSel)
                                    {
                                        if (MtArea > 0 || MtVol > 0)
                                        {
                                            MenuVarStrip.Items.Add((Appo_Num + 1).ToString() + " - " + Ris.Trim() + " - " + MatBase.Trim() + Appo + " - (Id: " + Material_Id + " - Sp: " + Dichiarazioni_Globali.Tronca((MtVol/ MtArea), Dichiarazioni_Globali.NDecExp).ToString() + " - Area: " + Dichiarazioni_Globali.Tronca(MtArea, Dichiarazioni_Globali.NDecExp).ToString() + " - Vol: " + Dichiarazioni_Globali.Tronca(MtVol, Dichiarazioni_Globali.NDecExp).ToString() + ")");
                                            Var_Trovato = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        MenuVarStrip.Items.Add(Ris);
                                    }
                                    Var_Trovato = true;
                                }
                            }
                        }
                    }
                }
                else if ((TipoEnt == "Pavimenti") || (TipoEnt == "Solette") || (TipoEnt == "Floors") || (TipoEnt == "Suelos") || (TipoEnt == "Geschossdecken") || (TipoEnt == "Sols"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2045) + VarApp);
                }
                else if ((TipoEnt == "Fondazioni strutturali") || (TipoEnt == "Fondations") || (TipoEnt == "Fundamente") || (TipoEnt == "Structural Foundations") || (TipoEnt == "Cimentación estructural"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2045) + VarApp);
                }
                else if ((TipoEnt == "Controsoffitti") || (TipoEnt == "Ceilings") || (TipoEnt == "Techos") || (TipoEnt == "Decken") || (TipoEnt == "Plafonds"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2047) + VarApp);
                }
                else if ((TipoEnt == "Tetti") || (TipoEnt == "Roofs") || (TipoEnt == "Cubiertas") || (TipoEnt == "Dächer") || (TipoEnt == "Toit"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2049) + VarApp);
                }
                // The layers are listed again, but detailed entries carry only number, name,
                // function, suffix and id. Var_Trovato is not touched in this loop.
                if (s != null)   // vuol dire ho selezionato i gusci, simile ai layering di autocad architecture
                {
                    ConMat = s.LayerCount;
                    Appo_Num = 0;

                    Autodesk.Revit.DB.FilteredElementCollector Col2 = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc);
                    Col2.OfClass(typeof(Autodesk.Revit.DB.Material));

                    for (; Appo_Num < ConMat; Appo_Num++)
                    {
                        // Same fallback texts as the first pass for a layer whose material is not
                        // found.
                        Appo_Prog = Kernel_Lingua.cl.Str(244);
                        MatBase = Kernel_Lingua.cl.Str(245);
                        double MtArea = 0;

                        foreach (Autodesk.Revit.DB.Element Mat_Mu in Col2)
                        {
                            if (Mat_Mu.Id == s.GetMaterialId(Appo_Num))
                            {
                                Appo_Prog = Mat_Mu.Name;
                                MatBase = s.GetLayerFunction(Appo_Num).ToString();
                                Material_Id = Mat_Mu.Id.ToString();
                                // Same text-based duplicate suppression as the first pass, against
                                // the record rebuilt from empty.
                                if (Material_Id_old.Length > 0)
                                {
                                    if (Material_Id_old.LastIndexOf(Material_Id.ToString()) > -1)
                                    {
                                        Appo_Prog = "";
                                    }
                                }
                                Material_Id_old = Material_Id_old + " " + Material_Id.ToString();
                                // se muro
                                if (Co != null)
                                {
                                    MtArea = Co.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    Co.GetMaterialVolume(Mat_Mu.Id);
                                    // The search ends at the first material matching this layer's
                                    // id.
                                    break;
                                }
                                // se tetto
                                else if (Co1 != null)
                                {
                                    MtArea = Co1.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co1.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    Co1.GetMaterialVolume(Mat_Mu.Id);
                                    break;
                                }
                                // se soletta
                                else if (Co8 != null)
                                {
                                    MtArea = Co8.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co8.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    Co8.GetMaterialVolume(Mat_Mu.Id);
                                    break;
                                }
                                // se CONTROSOFFITTI
                                else if (Co5 != null)
                                {
                                    MtArea = Co5.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                    if (MtArea == 0)
                                    {
                                        MtArea = Co5.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                    }
                                    Co5.GetMaterialVolume(Mat_Mu.Id);
                                    // As in the first pass, a ceiling type with no area falls back
                                    // to the Ceiling instance. Co5 is set only when Vnel1 is a
                                    // Ceiling, so the cast here matches.
                                    if (MtArea == 0)
                                    {
                                        Autodesk.Revit.DB.Ceiling Ce2 = Vnel1 as Autodesk.Revit.DB.Ceiling;
                                        MtArea = Ce2.GetMaterialArea(Mat_Mu.Id, true) * 0.3048 * 0.3048;  // trasformo in mq
                                        if (MtArea == 0)
                                        {
                                            MtArea = Ce2.GetMaterialArea(Mat_Mu.Id, false) * 0.3048 * 0.3048;  // trasformo in mq
                                        }
                                        Ce2.GetMaterialVolume(Mat_Mu.Id);
                                    }
                                    break;
                                }
                            }
                        }
                        if (Appo_Prog != "")
                        {
                            if (!TipoSel)
                            {
                                // Detailed entry without quantities.
                                MenuVarStrip.Items.Add((Appo_Num + 1).ToString() + " - " + Appo_Prog.Trim() + " - " + MatBase.Trim() + Appo + " - (Id: " + Material_Id.ToString() + ")");
                            }
                            else
                            {
                                // With TipoSel only the bare name, as in the first pass.
                                MenuVarStrip.Items.Add(Appo_Prog);
                            }
                        }
                    }
                }
                // Closing label of the second pass, also added when TipoSel is true. Every branch,
                // including the last else, leaves the loop.
                if ((TipoEnt == "Muri") || (TipoEnt == "Walls") || (TipoEnt == "Muros") || (TipoEnt == "Wände") || (TipoEnt == "Murs"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2044) + VarApp);
                    break;
                }
                else if ((TipoEnt == "Pavimenti") || (TipoEnt == "Solette") || (TipoEnt == "Floors") || (TipoEnt == "Suelos") || (TipoEnt == "Geschossdecken") || (TipoEnt == "Sols"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2046) + VarApp);
                    break;
                }
                else if ((TipoEnt == "Fondazioni strutturali") || (TipoEnt == "Fondations") || (TipoEnt == "Fundamente") || (TipoEnt == "Structural Foundations") || (TipoEnt == "Cimentación estructural"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2046) + VarApp);
                    break;
                }
                else if ((TipoEnt == "Controsoffitti") || (TipoEnt == "Ceilings") || (TipoEnt == "Techos") || (TipoEnt == "Decken") || (TipoEnt == "Plafonds"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2048) + VarApp);
                    break;
                }
                else if ((TipoEnt == "Tetti") || (TipoEnt == "Roofs") || (TipoEnt == "Cubiertas") || (TipoEnt == "Dächer") || (TipoEnt == "Toit"))
                {
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(2050) + VarApp);
                    break;
                }
                else
                {
                    break;
                }
            }



            // se nessun materiale trovato, lascia solo l'intestazione
            if (!Var_Trovato)
            {
                MenuVarStrip.Items.Clear();
                // Intestazione custom di Familyi
                if (!TipoSel)
                {
                    if (Tipo_Variabile != "")
                    {
                        MenuVarStrip.Items.Add(Intestazione_Menu + " - (" + Tipo_Variabile + ")");
                    }
                    else
                    {
                        MenuVarStrip.Items.Add(Intestazione_Menu);
                    }
                }
            }
            // VARIABILI Familyi
            if (Tipo == 'F')
            {
                // Suffix for the instance-level listing: 'F' and 'E' get their own text. Other
                // values keep whatever Appo holds after the first loop.
                Appo = " '" + Kernel_Lingua.cl.Str(5018) + "'";
            }
            // VARIABILI Facenti parte dell'Percorso caricato nel progetto REVIT
            if (Tipo == 'E')
            {
                Appo = " '" + Kernel_Lingua.cl.Str(5019) + "'";
            }
           
            // Holds the result of the last LeggiVerinceSuIstanza call only.
            bool Det_Trovato = false;
            // inizio VARIABILI Familyi e Facenti parte dell'Percorso caricato nel progetto REVIT
            // controlla se c'è del materiale solo analisi di istanza per altro non ficcati
            foreach (Autodesk.Revit.DB.ElementId NewId in selectedIds)
            {
                // The loop variable is not read. Each branch tests Vnel1, the element left by the
                // first loop, and then breaks, so at most one element is examined. A family
                // instance is handed over whatever TipoEnt says.
                if (Vnel1 is Autodesk.Revit.DB.FamilyInstance)
                {
                    // Material_Id_old carries the ids recorded in the second pass, and TipoSel is
                    // passed through unchanged.
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Muri") || (TipoEnt == "Walls") || (TipoEnt == "Muros") || (TipoEnt == "Wände") || (TipoEnt == "Murs"))
                {
                    // For the layered categories the element is handed over only if it has the
                    // expected class. Otherwise the loop ends and Det_Trovato stays false.
                    if (!(Vnel1 is Autodesk.Revit.DB.Wall))
                    {
                        break;
                    }
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Pavimenti") || (TipoEnt == "Solette") || (TipoEnt == "Floors") || (TipoEnt == "Suelos") || (TipoEnt == "Geschossdecken") || (TipoEnt == "Sols"))
                {
                    if (!(Vnel1 is Autodesk.Revit.DB.Floor))
                    {
                        break;
                    }
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Fondazioni strutturali") || (TipoEnt == "Fondations") || (TipoEnt == "Fundamente") || (TipoEnt == "Structural Foundations") || (TipoEnt == "Cimentación estructural"))
                {
                    // Structural foundations are accepted here only as Floor elements, as in the
                    // first loop.
                    if (!(Vnel1 is Autodesk.Revit.DB.Floor))
                    {
                        break;
                    }
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Controsoffitti") || (TipoEnt == "Ceilings") || (TipoEnt == "Techos") || (TipoEnt == "Decken") || (TipoEnt == "Plafonds"))
                {
                    if (!(Vnel1 is Autodesk.Revit.DB.Ceiling))
                    {
                        break;
                    }
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Tetti") || (TipoEnt == "Roofs") || (TipoEnt == "Cubiertas") || (TipoEnt == "Dächer") || (TipoEnt == "Toit"))
                {
                    if (!(Vnel1 is Autodesk.Revit.DB.RoofBase))
                    {
                        break;
                    }
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Dividi superficie") || (TipoEnt == "Dividir cara") || (TipoEnt == "Split Face") || (TipoEnt == "Face splitter") || (TipoEnt == "Fläche trennen") || (TipoEnt == "Scinder la face"))
                {
                    // Face splitters are handled only at instance level; the first loop adds
                    // nothing for this category.
                    if (!(Vnel1 is Autodesk.Revit.DB.FaceSplitter))
                    {
                        break;
                    }
                    Det_Trovato = LeggiVerinceSuIstanza(Vnel1, Material_Id_old, MenuVarStrip, Appo, TipoEnt, TipoSel);
                    break;
                }
                else if ((TipoEnt == "Scale") || (TipoEnt == "Stair") || (TipoEnt == "Escaleras") || (TipoEnt == "Treppen") || (TipoEnt == "Escalier"))
                {
                    // A staircase is split into its runs, landings and supports, each passed on
                    // with a fixed label in place of TipoEnt.
                    if (!(Vnel1 is Autodesk.Revit.DB.Architecture.Stairs))
                    {
                        break;
                    }
                    Autodesk.Revit.DB.Architecture.Stairs Sc = Vnel1 as Autodesk.Revit.DB.Architecture.Stairs;
                    foreach (Autodesk.Revit.DB.ElementId App_Id in Sc.GetStairsRuns())
                    {
                        Autodesk.Revit.DB.Architecture.StairsRun SAp = (Vnel1.Document.GetElement(App_Id) as Autodesk.Revit.DB.Architecture.StairsRun);
                        // Ids that do not resolve to the expected component type are skipped.
                        if (SAp != null)
                        {
                            // Each call overwrites Det_Trovato, so after the three loops it
                            // reflects only the last component handled.
                            Det_Trovato = LeggiVerinceSuIstanza(SAp, Material_Id_old, MenuVarStrip, Appo, "Rampa", TipoSel);
                        }
                    }
                    foreach (Autodesk.Revit.DB.ElementId App_Id in Sc.GetStairsLandings())
                    {
                        Autodesk.Revit.DB.Architecture.StairsLanding SAp = (Vnel1.Document.GetElement(App_Id) as Autodesk.Revit.DB.Architecture.StairsLanding);
                        if (SAp != null)
                        {
                            Det_Trovato = LeggiVerinceSuIstanza(SAp, Material_Id_old, MenuVarStrip, Appo, "Pianerottolo", TipoSel);
                        }
                    }
                    foreach (Autodesk.Revit.DB.ElementId App_Id in Sc.GetStairsSupports())
                    {
                        Autodesk.Revit.DB.Element App6 = Vnel1.Document.GetElement(App_Id);
                        if (App6 != null)
                        {
                            // Supports are taken as plain elements, with no type check beyond
                            // null.
                            Det_Trovato = LeggiVerinceSuIstanza(App6, Material_Id_old, MenuVarStrip, Appo, "Supporto", TipoSel);
                        }
                    }
                    break;
                }
                else
                {
                    // Any other category is not read at instance level.
                    break;
                }
            }
            // fine VARIABILI Familyi e Facenti parte dell'Percorso caricato nel progetto REVIT

            if (!TipoSel)
            {
                // segna che non ha trovato i materiali
                if ((!Var_Trovato) && (!Det_Trovato))
                {
                    // In detailed mode, when neither pass nor the instance listing found anything,
                    // the whole menu is replaced by the single message Str(251).
                    MenuVarStrip.Items.Clear();
                    MenuVarStrip.Items.Add(Kernel_Lingua.cl.Str(251));
                }
            }
            // The same ContextMenuStrip instance passed in is returned, now filled.
            return MenuVarStrip;
        }
    }
}
