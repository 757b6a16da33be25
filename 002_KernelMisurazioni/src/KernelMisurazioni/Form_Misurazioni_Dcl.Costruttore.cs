/*
 * Builds the measurement form for one kind of call and adds two helpers that read element
 * materials from the Revit model. The constructor stores the call kind, entity index, id, family
 * text and category in form fields. It fills the sign, multi-row and unit lists from global
 * tables, sets up the formula grid, then fills the entity-type combo according to the kind.
 * LeggiVerinceSuIstanza lists an element's own and painted materials in a context menu, using a
 * space-separated id string to skip repeats. LeggiMaterialeIsolato checks a cleaned formula name
 * against the materials of the current Revit selection.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace KernelMisurazioni
{
    public partial class Form_Misurazioni_Dcl : Form
    {
        public class Rec_Var_Griglia
        {
            public bool FlCarGriglia;
        }

        private Rec_Var_Griglia RVar = new Rec_Var_Griglia();
        private string Url_Dei = "";
        /// <summary>
        /// Starts at -1, which is below any valid row index.
        /// </summary>
        private int GridFormule_Riga_Ultima_Selezione = -1;

        /// <summary>
        /// Tipo: 'A' archive, 'E' instance, 'F' family, 'M' material. Id_Entita is the element
        /// (or material) id, Descrizione the family text, Categoria the entity type.
        /// </summary>
        public Form_Misurazioni_Dcl(char Tipo_Misurazione, int Idx_Tipo, string Id_Entita, string Descrizione, bool Flag_Chiamata, string Categoria)
        {
            InitializeComponent();

            rrd = new KernelDichiarazioni.RRD();
            // EnableEdit gets the kind as an argument because the Tipo field is only assigned
            // below.
            EnableEdit(false, Tipo_Misurazione);

            Tipo = Tipo_Misurazione;
            IDX_TipoEnt = Idx_Tipo;
            IdEnt = Id_Entita;
            NomeFam = Descrizione;
            TipoEnt = Categoria;

            lblSpecificaEntita.Text = Descrizione;
            // For 'E' and 'M' the hidden label shows the id, so id "12345" gives " ID: 12345".
            // Other kinds repeat the description.
            if (Tipo == 'E' || Tipo == 'M')
            {
                lblSpecificaEntita_Nascosta.Text = " ID: " + Id_Entita;
            }
            else
            {
                lblSpecificaEntita_Nascosta.Text = Descrizione;
            }

            CmbSegno.Items.Add(Kernel_Lingua.cl.Str(1759));
            CmbSegno.Items.Add(Kernel_Lingua.cl.Str(1760));
            CmbSegno.SelectedIndex = 0;
            CmbMultirigo.Items.Add(Kernel_Lingua.cl.Str(1761));
            CmbMultirigo.Items.Add(Kernel_Lingua.cl.Str(1762));
            CmbMultirigo.SelectedIndex = 1;

            // The tables are walked from 1 to MaxEP inclusive, so slot 0 is never read. Only rows
            // with IdEP > 0 and a non-blank unit are used. The unit is trimmed before the
            // duplicate check, so "m2 " and "m2" give one entry.
            for (long d = 1; d <= Dichiarazioni_Globali.MaxEP; d++)
            {
                string UnMis = Dichiarazioni_Globali.TblEP[d].UnMisura;
                if (Dichiarazioni_Globali.TblEP[d].IdEP > 0 && UnMis != null && UnMis.Trim() != "" && !TxUnMis.Items.Contains(UnMis.Trim()))
                {
                    TxUnMis.Items.Add(UnMis.Trim());
                }
            }

            InitGridFormule();

            // Each branch adds at least one item, so SelectedIndex 0 always has an item to select.
            // 'A' adds a fixed first entry, then each distinct trimmed TipoEntita of rows with
            // IdFrm > 0.
            if (Tipo == 'A')
            {
                CmbTipoEntita.Items.Add(Kernel_Lingua.cl.Str(1779));
                for (long d = 1; d <= Dichiarazioni_Globali.MaxFrm; d++)
                {
                    string Tipo_Entita = Dichiarazioni_Globali.TblFrm[d].TipoEntita;
                    if (Dichiarazioni_Globali.TblFrm[d].IdFrm > 0 && Tipo_Entita != null && Tipo_Entita.Trim() != "" && !CmbTipoEntita.Items.Contains(Tipo_Entita.Trim()))
                    {
                        CmbTipoEntita.Items.Add(Tipo_Entita.Trim());
                    }
                }
            }
            else if (Tipo == 'M')
            {
                CmbTipoEntita.Items.Add("Materiale");
            }
            else
            {
                CmbTipoEntita.Items.Add(Categoria);
            }
            CmbTipoEntita.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds to the menu the materials of El (own and painted) that are not among the ids
        /// already listed, with their area and volume; returns true when any was added.
        /// </summary>
        private bool LeggiVerinceSuIstanza(Autodesk.Revit.DB.Element El, string Material_Id_old, ContextMenuStrip MenuVarStrip, string Appo, string TipoEnt, bool TipoSel)
        {
            // Trovato is also what adds the "-" separator, and only in listing mode, before the
            // first new material.
            bool Trovato = false;
            int Num = 0;

            // false comes before true, so own materials are numbered before painted ones.
            foreach (bool Verniciato in new bool[] { false, true })
            {
                foreach (Autodesk.Revit.DB.ElementId Id_Mat in El.GetMaterialIds(Verniciato))
                {
                    string Material_Id = Id_Mat.ToString();
                    // Padding both strings with spaces matches whole ids only. With old "12 345",
                    // id "45" is not found, because " 12 345 " does not contain " 45 ". Appending
                    // to the parameter changes only this local copy, not the caller's string.
                    if ((" " + Material_Id_old + " ").Contains(" " + Material_Id + " "))
                    {
                        continue;
                    }
                    Material_Id_old = Material_Id_old + " " + Material_Id;

                    string Nome = El.Document.GetElement(Id_Mat).Name;
                    if (TipoSel)
                    {
                        MenuVarStrip.Items.Add(Nome);
                    }
                    else
                    {
                        // Revit reports feet, so squaring and cubing 0.3048 give square and cubic
                        // metres. For example, 10 sq ft becomes about 0.929 m².
                        double MtArea = El.GetMaterialArea(Id_Mat, Verniciato) * 0.3048 * 0.3048;
                        // Volume is asked for without the painted flag, unlike area.
                        double MtVol = El.GetMaterialVolume(Id_Mat) * 0.3048 * 0.3048 * 0.3048;
                        if (!Trovato)
                        {
                            MenuVarStrip.Items.Add("-");
                        }
                        Num++;
                        // Each entry reads "n - Name - TipoEnt+Appo - (Id: x - Area: a - Vol: v)".
                        // Area and volume are passed through Tronca with NDecExp.
                        MenuVarStrip.Items.Add(Num.ToString() + " - " + Nome.Trim() + " - " + TipoEnt.Trim() + Appo + " - (Id: " + Material_Id + " - Area: " + Dichiarazioni_Globali.Tronca(MtArea, Dichiarazioni_Globali.NDecExp).ToString() + " - Vol: " + Dichiarazioni_Globali.Tronca(MtVol, Dichiarazioni_Globali.NDecExp).ToString() + ")");
                    }
                    Trovato = true;
                }
            }
            return Trovato;
        }

        /// <summary>
        /// True when the material of a layer formula name (id or name after the
        /// Confronto_Ep_Strati prefix) is a material of a selected element.
        /// </summary>
        private bool LeggiMaterialeIsolato(string NomeFormula)
        {
            // An empty cleaned name means there is nothing to match, so the selection is not read.
            string Materiale = Dichiarazioni_Globali.Pulisci_Formula(NomeFormula);
            if (Materiale == "")
            {
                return false;
            }

            // Returns on the first match found in any selected element. Ids that no longer resolve
            // to an element are skipped.
            foreach (Autodesk.Revit.DB.ElementId Id_Sel in RRD.Revit.UIDoc.Selection.GetElementIds())
            {
                Autodesk.Revit.DB.Element El = RRD.Revit.Doc.GetElement(Id_Sel);
                if (El == null)
                {
                    continue;
                }
                foreach (bool Verniciato in new bool[] { false, true })
                {
                    foreach (Autodesk.Revit.DB.ElementId Id_Mat in El.GetMaterialIds(Verniciato))
                    {
                        // Matches either the exact id text or the exact material name.
                        if (Id_Mat.ToString() == Materiale || RRD.Revit.Doc.GetElement(Id_Mat).Name == Materiale)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
