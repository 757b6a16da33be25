/*
 * A parameter picker dialog: three grids on the Tabulazioni tabs (instance, type, material) each
 * show a name in column 0 and a value in column 1, and the user's choice is written into the
 * static fields Dichiarazioni_Globali.ParametroSelezionato and ValoreParametroSelezionato. The
 * constructor sets every caption from Kernel_Lingua.cl.Str and, when Tariffa is true, reveals and
 * labels the five criteria groups (Tab_Gruppi_Criteri, Tab_1 to Tab_5). Clicks and double-clicks
 * on the grids go through Convalida, which reads the current row of the grid on the selected tab.
 * With the criteria groups visible, the bare name is stored and Aggiorna_Dialogo runs; otherwise
 * the name gets a "p$" prefix and a double-click closes the form with OK. Evidenzia_Parametro
 * selects a given name across the three grids, retrying once after clearing ChkParametriVuoti.
 */
using System;
using System.Windows.Forms;
using Kernel;
using KernelDichiarazioni;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Windows;
using Visibility = System.Windows.Visibility;
using Convert = System.Convert;

namespace Kernel
{
    public partial class Form_Parametri : System.Windows.Forms.Form
    {
        public KernelDichiarazioni.RRD rrd = new KernelDichiarazioni.RRD();
        /// <summary>
        /// Only IFC, MagiCAD, Istanza and Tipo are kept in fields; Tariffa is used only inside this
        /// constructor, and its effect survives only as the visibility of Tab_Gruppi_Criteri, which
        /// later handlers test as the mode flag.
        /// </summary>
        public Form_Parametri(Boolean Tariffa, Boolean IFC, Boolean MagiCAD, Boolean Istanza, Boolean Tipo)
        {
            // Must run before any control is touched, because every control used below is created
            // by the designer code it calls.
            InitializeComponent();
            Param_IFC = IFC;
            Param_MagiCAD = MagiCAD;
            Param_Istanza = Istanza;
            Param_Tipo = Tipo;
            this.Text = Kernel_Lingua.cl.Str(2400);
            TabIstanza.Text = Kernel_Lingua.cl.Str(2415);
            TabTipo.Text = Kernel_Lingua.cl.Str(2416);
            Parametro.HeaderText = Kernel_Lingua.cl.Str(2417);
            dataGridViewTextBoxColumn1.HeaderText = Kernel_Lingua.cl.Str(2417);
            Valore.HeaderText = Kernel_Lingua.cl.Str(2418);
            dataGridViewTextBoxColumn2.HeaderText = Kernel_Lingua.cl.Str(2418);
            ChkParametriVuoti.Text = Kernel_Lingua.cl.Str(2421);
            // The counter label starts at zero between two localized strings, for example "<2422>
            // 0 <2423>".
            LblTrovati.Text = Kernel_Lingua.cl.Str(2422) + " 0 " + Kernel_Lingua.cl.Str(2423);
            toolTip1.SetToolTip(ListaParametri_Tipo,Kernel_Lingua.cl.Str(2425));
            toolTip1.SetToolTip(ListaParametri_Istanza, Kernel_Lingua.cl.Str(2425));
            Parametro.ToolTipText = Kernel_Lingua.cl.Str(2425);
            dataGridViewTextBoxColumn1.ToolTipText = Kernel_Lingua.cl.Str(2425);
            dataGridViewTextBoxColumn2.ToolTipText = Kernel_Lingua.cl.Str(2425);
            toolTip1.SetToolTip(BtnEsci, Kernel_Lingua.cl.Str(2426));
            BtnEsci.Text = Kernel_Lingua.cl.Str(2424);
            
            // Tariffa mode shows the criteria groups and enlarges the form, and the else branch
            // shrinks the tabs instead, so the two modes never share a layout.
            if (Tariffa == true)
            {
                Lbl_Info_Criteri.Visible = true;
                // The height grows by 30 percent to make room for the criteria groups; for example
                // 400 becomes 520, and Convert.ToInt32 rounds halves to the even integer, so 591.5
                // becomes 592.
                Tab_Gruppi_Criteri.Visible = true; Tabulazioni.SelectedIndex = 0; this.Height = Convert.ToInt32(this.Height * 1.3);
                Tab_Gruppi_Criteri.TabPages[0].Text = Kernel_Lingua.cl.Str(2432);
                Tab_Gruppi_Criteri.TabPages[1].Text = Kernel_Lingua.cl.Str(2433);
                Tab_Gruppi_Criteri.TabPages[2].Text = Kernel_Lingua.cl.Str(2434);
                Tab_Gruppi_Criteri.TabPages[3].Text = Kernel_Lingua.cl.Str(2435);
                Tab_Gruppi_Criteri.TabPages[4].Text = Kernel_Lingua.cl.Str(2436);
                // The loop maps k = 1..5 onto Tab_1..Tab_5 so the six page captions are set once
                // per group; each of these tab controls must have at least six pages, or
                // TabPages[5] throws.
                TabControl t11 = Tab_1;
                for (int k = 1; k < 6; k++)
                {
                    if (k == 1) { t11 = Tab_1; }
                    else if (k == 2) { t11 = Tab_2; } else if (k == 3) { t11 = Tab_3; } else if (k == 4) { t11 = Tab_4; } else { t11 = Tab_5; }
                    t11.TabPages[0].Text = Kernel_Lingua.cl.Str(2437);
                    t11.TabPages[1].Text = Kernel_Lingua.cl.Str(2438);
                    t11.TabPages[2].Text = Kernel_Lingua.cl.Str(2439);
                    t11.TabPages[3].Text = Kernel_Lingua.cl.Str(2440);
                    t11.TabPages[4].Text = Kernel_Lingua.cl.Str(2441);
                    t11.TabPages[5].Text = Kernel_Lingua.cl.Str(2442);
                }
                // Every caption from here on is set five times, once for each numbered criteria
                // group, so a new group needs a new line for each caption.
                ChkCriterioMinMax_1.Text = Kernel_Lingua.cl.Str(2443);
                ChkCriterioMinMax_2.Text = Kernel_Lingua.cl.Str(2443); ChkCriterioMinMax_3.Text = Kernel_Lingua.cl.Str(2443); ChkCriterioMinMax_4.Text = Kernel_Lingua.cl.Str(2443); ChkCriterioMinMax_5.Text = Kernel_Lingua.cl.Str(2443);
                Lbl_Range_1.Text = Kernel_Lingua.cl.Str(2445);
                Lbl_Range_2.Text = Kernel_Lingua.cl.Str(2445); Lbl_Range_3.Text = Kernel_Lingua.cl.Str(2445); Lbl_Range_4.Text = Kernel_Lingua.cl.Str(2445); Lbl_Range_5.Text = Kernel_Lingua.cl.Str(2445);
                Lbl_Range_Min_1.Text = Kernel_Lingua.cl.Str(2446);
                Lbl_Range_Min_2.Text = Kernel_Lingua.cl.Str(2446); Lbl_Range_Min_3.Text = Kernel_Lingua.cl.Str(2446); Lbl_Range_Min_4.Text = Kernel_Lingua.cl.Str(2446); Lbl_Range_Min_5.Text = Kernel_Lingua.cl.Str(2446);
                Lbl_Range_Max_1.Text = Kernel_Lingua.cl.Str(2447);
                Lbl_Range_Max_2.Text = Kernel_Lingua.cl.Str(2447); Lbl_Range_Max_3.Text = Kernel_Lingua.cl.Str(2447); Lbl_Range_Max_4.Text = Kernel_Lingua.cl.Str(2447); Lbl_Range_Max_5.Text = Kernel_Lingua.cl.Str(2447);
                ChkCriterioAlfaNumerico_1.Text = Kernel_Lingua.cl.Str(2448);
                ChkCriterioAlfaNumerico_2.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioAlfaNumerico_3.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioAlfaNumerico_4.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioAlfaNumerico_5.Text = Kernel_Lingua.cl.Str(2448);
                Lbl_Parametro_Alfanumerico_1.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Parametro_Alfanumerico_2.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Alfanumerico_3.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Alfanumerico_4.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Alfanumerico_5.Text = Kernel_Lingua.cl.Str(2449);
                Rb_Nome_Parametro_Alfanumerico_Uguale_1.Text = Kernel_Lingua.cl.Str(2450);
                Rb_Nome_Parametro_Alfanumerico_Uguale_2.Text = Kernel_Lingua.cl.Str(2450); Rb_Nome_Parametro_Alfanumerico_Uguale_3.Text = Kernel_Lingua.cl.Str(2450); Rb_Nome_Parametro_Alfanumerico_Uguale_4.Text = Kernel_Lingua.cl.Str(2450); Rb_Nome_Parametro_Alfanumerico_Uguale_5.Text = Kernel_Lingua.cl.Str(2450);
                Rb_Nome_Parametro_Alfanumerico_Diverso_1.Text = Kernel_Lingua.cl.Str(2451);
                Rb_Nome_Parametro_Alfanumerico_Diverso_2.Text = Kernel_Lingua.cl.Str(2451); Rb_Nome_Parametro_Alfanumerico_Diverso_3.Text = Kernel_Lingua.cl.Str(2451); Rb_Nome_Parametro_Alfanumerico_Diverso_4.Text = Kernel_Lingua.cl.Str(2451); Rb_Nome_Parametro_Alfanumerico_Diverso_5.Text = Kernel_Lingua.cl.Str(2451);
                // The Minore, Maggiore, Contiene and Non_Contiene pages reuse string 2448 for
                // their check box and 2449 for their parameter label, as the AlfaNumerico page
                // does; only the apply-value labels (2452 to 2455) differ between pages.
                ChkCriterioMinore_1.Text = Kernel_Lingua.cl.Str(2448);
                ChkCriterioMinore_2.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioMinore_3.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioMinore_4.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioMinore_5.Text = Kernel_Lingua.cl.Str(2448);
                Lbl_Parametro_Minore_1.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Parametro_Minore_2.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Minore_3.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Minore_4.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Minore_5.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Applica_Valore_Minimo_1.Text = Kernel_Lingua.cl.Str(2452);
                Lbl_Applica_Valore_Minimo_2.Text = Kernel_Lingua.cl.Str(2452); Lbl_Applica_Valore_Minimo_3.Text = Kernel_Lingua.cl.Str(2452); Lbl_Applica_Valore_Minimo_4.Text = Kernel_Lingua.cl.Str(2452); Lbl_Applica_Valore_Minimo_5.Text = Kernel_Lingua.cl.Str(2452);
                ChkCriterioMaggiore_1.Text = Kernel_Lingua.cl.Str(2448);
                ChkCriterioMaggiore_2.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioMaggiore_3.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioMaggiore_4.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioMaggiore_5.Text = Kernel_Lingua.cl.Str(2448);
                Lbl_Parametro_Maggiore_1.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Parametro_Maggiore_2.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Maggiore_3.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Maggiore_4.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Maggiore_5.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Applica_Valore_Maggiore_1.Text = Kernel_Lingua.cl.Str(2453);
                Lbl_Applica_Valore_Maggiore_2.Text = Kernel_Lingua.cl.Str(2453); Lbl_Applica_Valore_Maggiore_3.Text = Kernel_Lingua.cl.Str(2453); Lbl_Applica_Valore_Maggiore_4.Text = Kernel_Lingua.cl.Str(2453); Lbl_Applica_Valore_Maggiore_5.Text = Kernel_Lingua.cl.Str(2453);
                ChkCriterioContiene_1.Text = Kernel_Lingua.cl.Str(2448);
                ChkCriterioContiene_2.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioContiene_3.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioContiene_4.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioContiene_5.Text = Kernel_Lingua.cl.Str(2448);
                Lbl_Parametro_Contiene_1.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Parametro_Contiene_2.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Contiene_3.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Contiene_4.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Contiene_5.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Applica_Valore_Contiene_1.Text = Kernel_Lingua.cl.Str(2454);
                Lbl_Applica_Valore_Contiene_2.Text = Kernel_Lingua.cl.Str(2454); Lbl_Applica_Valore_Contiene_3.Text = Kernel_Lingua.cl.Str(2454); Lbl_Applica_Valore_Contiene_4.Text = Kernel_Lingua.cl.Str(2454); Lbl_Applica_Valore_Contiene_5.Text = Kernel_Lingua.cl.Str(2454);
                ChkCriterioNon_Contiene_1.Text = Kernel_Lingua.cl.Str(2448);
                ChkCriterioNon_Contiene_2.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioNon_Contiene_3.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioNon_Contiene_4.Text = Kernel_Lingua.cl.Str(2448); ChkCriterioNon_Contiene_5.Text = Kernel_Lingua.cl.Str(2448);
                Lbl_Parametro_Non_Contiene_1.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Parametro_Non_Contiene_2.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Non_Contiene_3.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Non_Contiene_4.Text = Kernel_Lingua.cl.Str(2449); Lbl_Parametro_Non_Contiene_5.Text = Kernel_Lingua.cl.Str(2449);
                Lbl_Applica_Valore_Non_Contiene_1.Text = Kernel_Lingua.cl.Str(2455);
                Lbl_Applica_Valore_Non_Contiene_2.Text = Kernel_Lingua.cl.Str(2455); Lbl_Applica_Valore_Non_Contiene_3.Text = Kernel_Lingua.cl.Str(2455); Lbl_Applica_Valore_Non_Contiene_4.Text = Kernel_Lingua.cl.Str(2455); Lbl_Applica_Valore_Non_Contiene_5.Text = Kernel_Lingua.cl.Str(2455);                
            }
            else
            {                              
                // The tabs are shortened to end one check box height above ChkParametriVuoti; for
                // example, tabs at Y = 10 and a check box at Y = 400 with height 17 give a height
                // of 373, so the tabs end at 383, leaving a 17-pixel gap.
                this.Tabulazioni.Height = ChkParametriVuoti.Location.Y-(Tabulazioni.Location.Y+ChkParametriVuoti.Height);
            }
        }

        /// <summary>
        /// Splits each of the three grids evenly between its two columns; integer division drops
        /// the odd pixel, so a width of 301 gives two columns of 150.
        /// </summary>
        private void RRParametri_Resize(object sender, EventArgs e)
        {
            ListaParametri_Istanza.Columns[0].Width = ListaParametri_Istanza.Width/2;
            ListaParametri_Istanza.Columns[1].Width = ListaParametri_Istanza.Width/2;
            ListaParametri_Tipo.Columns[0].Width = ListaParametri_Tipo.Width/2;
            ListaParametri_Tipo.Columns[1].Width = ListaParametri_Tipo.Width/2;
            ListaParametri_Mat.Columns[0].Width = ListaParametri_Mat.Width / 2;
            ListaParametri_Mat.Columns[1].Width = ListaParametri_Mat.Width / 2;
        }

        /// <summary>
        /// Runs PopolaGriglia on every toggle, including when Evidenzia_Parametro clears the box
        /// from code.
        /// </summary>
        private void ChkParametriVuoti_CheckedChanged(object sender, EventArgs e)
        {   
            PopolaGriglia();
        }

        /// <summary>
        /// The handler reads neither argument, so nulls are enough; column widths are recomputed
        /// for the grid that has just become visible.
        /// </summary>
        private void Tabulazioni_SelectedIndexChanged(object sender, EventArgs e)
        {
            RRParametri_Resize(null, null);
        }

        /// <summary>
        /// Only outside Tariffa mode does a double-click confirm and close; with the criteria
        /// groups visible it does nothing, and the row choice is handled by the click handler.
        /// </summary>
        private void ListaParametri_Istanza_DoubleClick(object sender, EventArgs e)
        {
            if (Tab_Gruppi_Criteri.Visible == false)
            {
                // BtnOk is enabled before validation and stays enabled even if Convalida fails.
                BtnOk.Enabled = true;
                if (Convalida() == true)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }                
            }
        }

        /// <summary>
        /// Same rule as the instance grid: a double-click confirms and closes only when the
        /// criteria groups are hidden and Convalida succeeds.
        /// </summary>
        private void ListaParametri_Tipo_DoubleClick(object sender, EventArgs e)
        {
            if (Tab_Gruppi_Criteri.Visible == false)
            {
                BtnOk.Enabled = true;
                if (Convalida() == true)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }            
        }

        /// <summary>
        /// A single click stores the current row through Convalida; its result is ignored here, and
        /// any failure is already reported by Convalida's message boxes.
        /// </summary>
        private void ListaParametri_Tipo_Click(object sender, EventArgs e)
        {
            BtnOk.Enabled = true;
            Convalida();
        }

        private void ListaParametri_Istanza_Click(object sender, EventArgs e)
        {
            BtnOk.Enabled = true;
            Convalida();
        }

        /// <summary>
        /// Looks for a row whose first cell, trimmed, equals Param in the instance, type and
        /// material grids, in that order, then selects it and scrolls it to the top. Param itself
        /// is not trimmed, so " Area" never matches. It makes at most two passes and returns true
        /// on the first match.
        /// </summary>
        private Boolean Evidenzia_Parametro(String Param)
        {
            // Counts completed passes: 0 during the first pass, 1 during the retry.
            int w = 0;
            while (true)
            {
                try
                {
                    // Switching the tab before scanning fires Tabulazioni_SelectedIndexChanged,
                    // which resizes the columns, and it leaves the tab holding the match selected
                    // when the method returns.
                    this.Tabulazioni.SelectedIndex = 0;
                    for (int i = 0; i < ListaParametri_Istanza.Rows.Count; i++)
                    {
                        // A row whose first cell has a null Value throws here; the empty catch
                        // then abandons the rest of this grid and the search moves on to the next
                        // one.
                        if (ListaParametri_Istanza.Rows[i].Cells[0].Value.ToString().Trim() == Param) { ListaParametri_Istanza.Rows[i].Selected = true; ListaParametri_Istanza.FirstDisplayedScrollingRowIndex = i; return true; }
                    }
                }
                catch { }
                // Searched second, so a name found in the instance grid is never looked for among
                // the type parameters.
                try
                {
                    this.Tabulazioni.SelectedIndex = 1;
                    for (int i = 0; i < ListaParametri_Tipo.Rows.Count; i++)
                    {
                        if (ListaParametri_Tipo.Rows[i].Cells[0].Value.ToString().Trim() == Param) { ListaParametri_Tipo.Rows[i].Selected = true; ListaParametri_Tipo.FirstDisplayedScrollingRowIndex = i; return true; }
                    }
                }
                catch{ }
                // The material grid is searched last and is reached only when neither of the first
                // two grids matched.
                try
                {
                    Tabulazioni.SelectedIndex = 2;
                    for (int i = 0; i < ListaParametri_Mat.Rows.Count; i++)
                    {
                        if (ListaParametri_Mat.Rows[i].Cells[0].Value.ToString().Trim() == Param) { ListaParametri_Mat.Rows[i].Selected = true; ListaParametri_Mat.FirstDisplayedScrollingRowIndex = i; return true; }
                    }
                }
                catch { }
                // The second pass ends the loop whether or not it found anything, so the loop can
                // never spin more than twice.
                if (w != 0)
                {
                    break;
                }
                Tabulazioni.SelectedIndex = 0;
                // Clearing ChkParametriVuoti fires PopolaGriglia only if the box was checked; if
                // it was already clear, the retry scans the same rows again.
                w++; ChkParametriVuoti.Checked = false;
            }
            // On failure the material tab (index 2) stays selected, because the last pass switched
            // to it.
            return false;
        }

        /// <summary>
        /// Stores the current row of the grid on the selected tab into the two shared globals and
        /// returns true; on any exception it shows message 2406, and whenever it fails it also
        /// shows 2407.
        /// </summary>
        private Boolean Convalida()
        {
            Boolean Conv = false;
            // Clearing both globals first means a caller never sees the previous selection after a
            // failed call.
            Dichiarazioni_Globali.ValoreParametroSelezionato = ""; Dichiarazioni_Globali.ParametroSelezionato = "";
            try
            {
                // Tariffa mode: the stored name carries no "p$" prefix, and Aggiorna_Dialogo is
                // called afterwards.
                if (Tab_Gruppi_Criteri.Visible == true)
                {
                    String NomeParametro = "";
                    // Tab index 0 reads the instance grid, 1 the type grid, and any other index
                    // the material grid; the same mapping is repeated for the value below.
                    if (Tabulazioni.SelectedIndex == 0)
                    {
                        // Selecting cell 0 of the current row moves the grid's highlight to the
                        // name cell; if the grid has no current row, CurrentRow is null and the
                        // catch handles it.
                        this.ListaParametri_Istanza.CurrentRow.Cells[0].Selected = true;
                        NomeParametro = ListaParametri_Istanza.CurrentRow.Cells[0].Value.ToString();
                    }

                    else if (Tabulazioni.SelectedIndex == 1)
                    {
                        this.ListaParametri_Tipo.CurrentRow.Cells[0].Selected = true;
                        NomeParametro = ListaParametri_Tipo.CurrentRow.Cells[0].Value.ToString();
                    }
                    else
                    {
                        ListaParametri_Mat.CurrentRow.Cells[0].Selected = true;
                        NomeParametro = ListaParametri_Mat.CurrentRow.Cells[0].Value.ToString();
                    }
                        
                    // The name is stored before the value is read, so the name is set even when
                    // reading the value then throws.
                    Dichiarazioni_Globali.ParametroSelezionato = NomeParametro;
                    if (Tabulazioni.SelectedIndex == 0)
                    {
                        Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Istanza.CurrentRow.Cells[1].Value.ToString();
                    }
                    else if (Tabulazioni.SelectedIndex == 1)
                    {
                        Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Tipo.CurrentRow.Cells[1].Value.ToString();
                    }
                    else
                    {
                        Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Mat.CurrentRow.Cells[1].Value.ToString(); ;
                    }
                    // Runs only in Tariffa mode, after both globals hold the new selection.
                    Aggiorna_Dialogo();
                    Conv = true;
                }
                else
                {
                    // Normal mode: every stored name is prefixed with "p$"; for example, row
                    // "Area" / "12" gives ParametroSelezionato "p$Area" and
                    // ValoreParametroSelezionato "12".
                    String NomeParametro = "";
                    if (Tabulazioni.SelectedIndex == 0)
                    {
                        // On the first tab, a global value of "T" makes the row come from the type
                        // grid, not the instance grid that is on screen.
                        if (Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile == "T") //Parametro di tipo
                        {
                            NomeParametro = ListaParametri_Tipo.CurrentRow.Cells[0].Value.ToString();
                            NomeParametro = "p$"+NomeParametro;
                            Dichiarazioni_Globali.ParametroSelezionato = NomeParametro;
                            Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Tipo.CurrentRow.Cells[1].Value.ToString();
                        }
                        else //Parametro di istanza
                        {
                            NomeParametro = ListaParametri_Istanza.CurrentRow.Cells[0].Value.ToString();
                            NomeParametro = "p$" + NomeParametro;
                            Dichiarazioni_Globali.ParametroSelezionato =NomeParametro;
                            Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Istanza.CurrentRow.Cells[1].Value.ToString();
                        }
                    }
                    else if (Tabulazioni.SelectedIndex == 1){
                        // The type tab always reads the type grid, whatever the value of
                        // Tipo_Parametro_Revit_Visualizzabile.
                        NomeParametro = ListaParametri_Tipo.CurrentRow.Cells[0].Value.ToString();
                        NomeParametro = "p$" + NomeParametro;
                        Dichiarazioni_Globali.ParametroSelezionato = NomeParametro;
                        Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Tipo.CurrentRow.Cells[1].Value.ToString();
                    }
                    else
                    {
                        // Any tab index other than 0 or 1 falls through to the material grid.
                        NomeParametro = ListaParametri_Mat.CurrentRow.Cells[0].Value.ToString();
                        NomeParametro = "p$" + NomeParametro;
                        Dichiarazioni_Globali.ParametroSelezionato = NomeParametro;
                        Dichiarazioni_Globali.ValoreParametroSelezionato = ListaParametri_Mat.CurrentRow.Cells[1].Value.ToString();
                    }
                    Conv = true;
                }
            }
            catch 
            {
                // Reached when, for example, the grid on the selected tab is empty (CurrentRow is
                // null) or a cell value is null; Conv is still false afterwards, so message 2407
                // follows this one.
                System.Windows.Forms.MessageBox.Show(this,Kernel_Lingua.cl.Str(2406), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);                
            }
            // Shown whenever validation did not complete, so a thrown exception produces two
            // message boxes in a row.
            if (Conv == false)
            {
                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(2407), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);                
            }
            // The double-click handlers close the form only when this is true; the click handlers
            // discard it.
            return Conv;
        }
    }
}
