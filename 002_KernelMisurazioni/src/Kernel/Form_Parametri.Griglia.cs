/*
 * Fills three grids with an element's parameters: one for the instance, one for its type and one
 * for its materials, each row holding a trimmed parameter name and its value text. On load the
 * grids are filled and then the resize layout is applied. In criteria mode the stored criteria are
 * then read, and the parameter name returned is highlighted. Aggiorna_Dialogo works on the
 * criteria tabs, using the shared Dichiarazioni_Globali.ParametroSelezionato.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using KernelDichiarazioni;

namespace Kernel
{
    public partial class Form_Parametri : System.Windows.Forms.Form
    {
        private void Form_Parametri_Load(object sender, EventArgs e)
        {
            PopolaGriglia();
            // The resize handler is called directly, with null sender and arguments, to apply the
            // layout once at load.
            RRParametri_Resize(null, null);
            if (Tab_Gruppi_Criteri.Visible == true)
            {
                string Primo = Leggi_Criteri(Dichiarazioni_Globali.XmlIC);
                // An empty result means there is no parameter to highlight.
                if (Primo != "") Evidenzia_Parametro(Primo);
            }
        }

        /// <summary>
        /// Fills the instance, type and material grids with the parameters of RRD.Istanza, of its
        /// type and of its materials; with ChkParametriVuoti checked, parameters with no value
        /// are left out.
        /// </summary>
        public void PopolaGriglia()
        {
            // Clearing first makes each call a full rebuild instead of adding rows after the old
            // ones.
            ListaParametri_Istanza.Rows.Clear();
            ListaParametri_Tipo.Rows.Clear();
            ListaParametri_Mat.Rows.Clear();

            Element Elem = RRD.Istanza;
            if (Elem != null)
            {
                Aggiungi_Parametri(ListaParametri_Istanza, Elem);
                // Type and materials are looked up through the element's document, so with no
                // document only the instance grid is filled.
                if (Elem.Document != null)
                {
                    // If the element has no type, GetElement returns null and Aggiungi_Parametri
                    // returns without adding rows.
                    Aggiungi_Parametri(ListaParametri_Tipo, Elem.Document.GetElement(Elem.GetTypeId()));
                    // false leaves paint materials out; the parameters of all materials go into
                    // one grid, so names can repeat.
                    foreach (ElementId Id_Mat in Elem.GetMaterialIds(false))
                        Aggiungi_Parametri(ListaParametri_Mat, Elem.Document.GetElement(Id_Mat));
                }
            }

            // For example, 12 instance rows, 5 type rows and 3 material rows give 20, shown
            // between two text strings.
            int Trovati = ListaParametri_Istanza.Rows.Count + ListaParametri_Tipo.Rows.Count + ListaParametri_Mat.Rows.Count;
            LblTrovati.Text = Kernel_Lingua.cl.Str(2422) + " " + Trovati.ToString() + " " + Kernel_Lingua.cl.Str(2423);
        }

        private void Aggiungi_Parametri(DataGridView Griglia, Element Elem)
        {
            if (Elem == null) return;
            foreach (Parameter Par in Elem.Parameters)
            {
                string Valore = "";
                // AsValueString gives the formatted value and can be empty for text parameters, so
                // AsString is the fallback; any exception becomes an empty value.
                try { Valore = Par.AsValueString(); } catch { Valore = ""; }
                if (string.IsNullOrEmpty(Valore))
                {
                    try { Valore = Par.AsString(); } catch { Valore = ""; }
                }
                // A null from either call becomes "" before trimming, so whitespace-only values
                // also count as empty for the filter below.
                Valore = (Valore ?? "").Trim();
                if (ChkParametriVuoti.Checked && Valore == "") continue;
                Griglia.Rows.Add(Par.Definition.Name.Trim(), Valore);
            }
        }

        /// <summary>
        /// Criteria mode: the chosen parameter goes into the name box of the criterion page shown
        /// in the current group, and that criterion is switched on.
        /// </summary>
        private void Aggiorna_Dialogo()
        {
            TabControl[] Gruppi = { Tab_1, Tab_2, Tab_3, Tab_4, Tab_5 };
            // The selected group index picks one of the five nested tab controls, so it must be
            // between 0 and 4.
            TabPage Pagina = Gruppi[Tab_Gruppi_Criteri.SelectedIndex].SelectedTab;
            // Controls are visited in collection order: check boxes before the first text box are
            // checked, and the loop stops at that text box.
            foreach (System.Windows.Forms.Control Ctl in Pagina.Controls)
            {
                if (Ctl is System.Windows.Forms.CheckBox) ((System.Windows.Forms.CheckBox)Ctl).Checked = true;
                if (Ctl is System.Windows.Forms.TextBox)
                {
                    Ctl.Text = Dichiarazioni_Globali.ParametroSelezionato;
                    break;
                }
            }
        }
    }
}
