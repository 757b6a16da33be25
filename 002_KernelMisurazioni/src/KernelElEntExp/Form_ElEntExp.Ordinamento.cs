/*
 * Rebuilds the export grid GridElenco as a DataTable-backed view whose sort comes from up to
 * twelve criteria read from Ordinamento.xml in the program folder. OrdinamentoPersonalizzato
 * copies every cell into a table, storing booleans as bool and columns past the WBS code column as
 * double, and resolves "$$p$...$$" placeholders through RilevaValoreDaRevit against the Revit
 * element whose id sits in the same row. It then joins the criteria into one DataView sort
 * expression via Converti_Ordinamento, rebinds the grid and restores column widths.
 * Gestisci_Id_Virtuali first tags description values with a group index and then hands over to the
 * custom sort. Missing settings and most failures end in an ascending sort on column 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kernel_Lingua;

namespace KernelElEntExp;

public partial class Form_ElEntExp : Form
{
    /// <summary>
    /// Public and static, so it is shared by every instance of the form. During
    /// OrdinamentoPersonalizzato it is set to the index of each row whose IDX_COL_ESP_RIGOVAL_ORD
    /// cell is converted, and after the loop it holds the last such row.
    /// </summary>
    public static int Riga_Esportata;

    /// <summary>
    /// Replaces the grid's own columns with a bound copy of its data, sorted by the saved criteria.
    /// The copy is needed because a DataTable's DefaultView can sort on several columns in one
    /// expression. Both the fixed column indexes and the named IDX_COL_ESP_* indexes used after
    /// binding assume that the table reproduces the grid's column order exactly.
    /// </summary>
    private void OrdinamentoPersonalizzato(string Chiamante)
    {
        // Becomes true as soon as any row has 0 in the IDX_COL_ESP_TARVAL_ORD column, including
        // text that fails to parse and so becomes 0. It is passed to every Converti_Ordinamento
        // call, so the way a sort field is translated can depend on it.
        bool Check_Tariffa = false;

        if (GridElenco.RowCount <= 0) return;

        // Without the settings file the grid keeps its own columns and is sorted ascending on
        // column 0. The error paths below use the same fallback.
        if (!System.IO.File.Exists(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
        {
            GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            return;
        }

        try
        {
            // Its columns are added one per grid column in the same order, named by header text,
            // so cella.ColumnIndex can index the table row directly. Two grids columns with
            // identical header text make Columns.Add throw DuplicateNameException, which the outer
            // catch handles.
            System.Data.DataTable tabella_ordinamento_appo = new System.Data.DataTable();

            foreach (DataGridViewColumn c in GridElenco.Columns)
            {
                tabella_ordinamento_appo.Columns.Add(c.HeaderText);
            }

            // These seven columns are found by header text, built as cl.Str(3715) plus a suffix,
            // and typed as double so the view compares them numerically: 9 sorts before 10,
            // whereas as text "10" would sort before "9". The types must be set while the table is
            // still empty. If a header is not found, the indexer returns null and the assignment
            // throws into the outer catch.
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Pu"].DataType = Type.GetType("System.Double");
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Lung"].DataType = Type.GetType("System.Double");
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Larg"].DataType = Type.GetType("System.Double");
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Alt"].DataType = Type.GetType("System.Double");
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Tar"].DataType = Type.GetType("System.Double");
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Art"].DataType = Type.GetType("System.Double");
            tabella_ordinamento_appo.Columns[cl.Str(3715) + " Prog"].DataType = Type.GetType("System.Double");

            // One table row is appended per grid row before that row's cells are read, so
            // Rows.Count - 1 always addresses the row being filled. Cells whose Value is null are
            // skipped and leave the field as DBNull.
            foreach (DataGridViewRow riga in GridElenco.Rows)
            {
                if (riga == null)
                    continue;
                tabella_ordinamento_appo.Rows.Add();

                foreach (DataGridViewCell cella in riga.Cells)
                {
                    if (cella.Value == null) continue;

                    string Testo = cella.Value.ToString();
                    bool boolean;
                    // Any cell whose text parses as a boolean ("True" or "False",
                    // case-insensitive) is stored as a bool in whatever column it sits. The
                    // continue then skips the placeholder and numeric handling.
                    if (bool.TryParse(Testo, out boolean))
                    {
                        if (boolean)
                            tabella_ordinamento_appo.Rows[tabella_ordinamento_appo.Rows.Count - 1][cella.ColumnIndex] = true;
                        else
                            tabella_ordinamento_appo.Rows[tabella_ordinamento_appo.Rows.Count - 1][cella.ColumnIndex] = false;

                        // In the IDX_COL_ESP_NEG column, a cell painted with the "Detrazioni"
                        // color from AssegnaColore is forced to true even if its text was "False".
                        // This keeps the meaning of the color, because the table carries no
                        // styles.
                        if (cella.Style.ForeColor == KernelDichiarazioni.Dichiarazioni_Globali.AssegnaColore(null, "Detrazioni") && cella.ColumnIndex == IDX_COL_ESP_NEG)
                        {
                            tabella_ordinamento_appo.Rows[tabella_ordinamento_appo.Rows.Count - 1][cella.ColumnIndex] = true;
                        }
                        continue;
                    }
                    else
                    {
                        // This column holds free text that may embed a "$$p$name$$" placeholder.
                        // The text stays a string, and a found placeholder is replaced by a
                        // parameter value read from Revit.
                        if (cella.ColumnIndex == IDX_COL_ESP_RIGOVAL_ORD)
                        {
                            Riga_Esportata = riga.Index;
                            if (Testo != "")
                            {
                                Testo = rrd.SostituisciAMP(KernelDichiarazioni.Dichiarazioni_Globali.TestSTR(Testo));
                                if (Testo.Contains("$$p$"))
                                {
                                    try
                                    {
                                        // Worked example for "A $$p$Width$$ B": Pos is 2, so
                                        // Davanti is "A " and Testo becomes "Width$$ B". Below,
                                        // PosDietro is 5 + 2 = 7, so Dietro is " B" and Testo is
                                        // "Width$$". The closing "$$" therefore stays on the name
                                        // passed to RilevaValoreDaRevit.
                                        int Pos = Testo.IndexOf("$$p$");
                                        string Davanti = Testo.Substring(0, Pos);
                                        Testo = Testo.Substring(Pos + 4);
                                        if (Testo.Contains("$$"))
                                        {
                                            int PosDietro = Testo.IndexOf("$$") + 2;
                                            string Dietro = Testo.Substring(PosDietro);
                                            Testo = Testo.Substring(0, PosDietro);
                                            // The element id is the text after the last "=" in the
                                            // IDCAD cell of the same row, so "Id=12345" gives
                                            // 12345. Without "=", or with an id that is not
                                            // positive, Testo keeps only the extracted name part,
                                            // and Davanti and Dietro are not reattached.
                                            string Id = GridElenco[IDX_COL_ESP_IDCAD, Riga_Esportata].Value.ToString();
                                            if (Id.Contains("="))
                                            {
                                                Id = Id.Substring(Id.LastIndexOf("=") + 1);
                                                // Non-numeric text throws FormatException and values
                                                // outside the int range throw OverflowException; the
                                                // catch below handles both, as well as a null IDCAD
                                                // cell.
                                                int IdInt = System.Convert.ToInt32(Id);
                                                if (IdInt > 0)
                                                {
                                                    Testo = RilevaValoreDaRevit(IdInt, Testo, Davanti, Dietro);
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // Any failure while extracting the placeholder or reading
                                        // from Revit replaces the whole text with cl.Str(5003).
                                        // The row is still kept in the table.
                                        Testo = cl.Str(5003);
                                    }
                                }
                            }
                            tabella_ordinamento_appo.Rows[tabella_ordinamento_appo.Rows.Count - 1][cella.ColumnIndex] = Testo;
                        }
                        else
                        {
                            // Columns after IDX_COL_ESP_CODICE_WBS are treated as numbers. Commas
                            // become dots and parsing uses the invariant culture, so "3,5" and
                            // "3.5" both give 3.5. "1,234.5" becomes "1.234.5", which fails to
                            // parse and is stored as 0, like any other unparsable text. Columns at
                            // or before the WBS index stay as text.
                            if (cella.ColumnIndex > IDX_COL_ESP_CODICE_WBS)
                            {
                                Testo = Testo.Replace(",", ".");
                                double dbl = 0;
                                double.TryParse(Testo, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dbl);
                                tabella_ordinamento_appo.Rows[tabella_ordinamento_appo.Rows.Count - 1][cella.ColumnIndex] = dbl;
                                // A 0 tariff value, whether real or from a failed parse, switches
                                // the sort-field translation into the tariff mode for the whole
                                // sort.
                                if (cella.ColumnIndex == IDX_COL_ESP_TARVAL_ORD && dbl == 0) // mode: TARIFFA
                                    Check_Tariffa = true;
                            }
                            else
                                tabella_ordinamento_appo.Rows[tabella_ordinamento_appo.Rows.Count - 1][cella.ColumnIndex] = Testo;
                        }
                        continue;
                    }
                }
            }

            // The grid's columns are removed so that the bound table supplies them. From here on,
            // the grid's columns come from the table and no longer from the designer.
            GridElenco.Columns.Clear();
            System.Windows.Forms.BindingSource binding = new System.Windows.Forms.BindingSource();
            binding.DataSource = tabella_ordinamento_appo;

            // The settings file is read only if the BindingSource reports that it can sort on
            // several columns. Otherwise the else branch below shows cl.Str(5011) instead.
            if (binding.SupportsAdvancedSorting)
            {
                // The file is read as plain text line by line, not parsed as XML. It is trimmed
                // line by line and matched by exact text and position.
                System.IO.StreamReader reader = new System.IO.StreamReader(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml");
                string riga2;
                string Ascendente;
                string ComboInOrdinamento = "";

                riga2 = "";
                try
                {
                    // The first four lines are ignored. A ReadLine past the end of the file
                    // returns null, so the following Trim throws and a file shorter than this
                    // layout goes to the inner catch.
                    riga2 = reader.ReadLine().Trim();
                    riga2 = reader.ReadLine().Trim();
                    riga2 = reader.ReadLine().Trim();
                    riga2 = reader.ReadLine().Trim();
                    riga2 = reader.ReadLine().Trim();
                    // Each criterion is a block that starts with a Stato line, followed by a
                    // direction line and a Campo line. Two more lines are then skipped before the
                    // next Stato line. Only the exact text "<Stato>True</Stato>" enables a
                    // criterion. The first block that is not enabled stops reading, so later
                    // blocks are ignored even if they are enabled. If the first block is disabled,
                    // ComboInOrdinamento stays "" and the view keeps the grid's original row
                    // order.
                    if (riga2 == "<Stato>True</Stato>")
                    {
                        riga2 = reader.ReadLine().Trim();
                        // The direction is ASC when the line contains the text of cl.Str(1200);
                        // any other text gives DESC.
                        if (riga2.Contains(cl.Str(1200)))
                            Ascendente = " ASC";
                        else
                            Ascendente = " DESC";
                        riga2 = reader.ReadLine().Trim();
                        // Strips the wrapping so that <Campo>"X"</Campo> yields X.
                        // Converti_Ordinamento then maps that label to a sort column, and the
                        // result is joined as "first ASC, second DESC" with one entry per enabled
                        // block.
                        riga2 = riga2.Replace("<Campo>\"", "");
                        riga2 = riga2.Replace("\"</Campo>", "");
                        ComboInOrdinamento = Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                        riga2 = reader.ReadLine().Trim();
                        riga2 = reader.ReadLine().Trim();
                        riga2 = reader.ReadLine().Trim();
                        // This repeats the block pattern above, nesting one level deeper for each
                        // further criterion, for up to twelve in total.
                        if (riga2 == "<Stato>True</Stato>")
                        {
                            riga2 = reader.ReadLine().Trim();
                            if (riga2.Contains(cl.Str(1200)))
                                Ascendente = " ASC";
                            else
                                Ascendente = " DESC";
                            riga2 = reader.ReadLine().Trim();
                            riga2 = riga2.Replace("<Campo>\"", "");
                            riga2 = riga2.Replace("\"</Campo>", "");
                            ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                            riga2 = reader.ReadLine().Trim();
                            riga2 = reader.ReadLine().Trim();
                            riga2 = reader.ReadLine().Trim();
                            if (riga2 == "<Stato>True</Stato>")
                            {
                                riga2 = reader.ReadLine().Trim();
                                if (riga2.Contains(cl.Str(1200)))
                                    Ascendente = " ASC";
                                else
                                    Ascendente = " DESC";
                                riga2 = reader.ReadLine().Trim();
                                riga2 = riga2.Replace("<Campo>\"", "");
                                riga2 = riga2.Replace("\"</Campo>", "");
                                ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                riga2 = reader.ReadLine().Trim();
                                riga2 = reader.ReadLine().Trim();
                                riga2 = reader.ReadLine().Trim();
                                if (riga2 == "<Stato>True</Stato>")
                                {
                                    riga2 = reader.ReadLine().Trim();
                                    if (riga2.Contains(cl.Str(1200)))
                                        Ascendente = " ASC";
                                    else
                                        Ascendente = " DESC";
                                    riga2 = reader.ReadLine().Trim();
                                    riga2 = riga2.Replace("<Campo>\"", "");
                                    riga2 = riga2.Replace("\"</Campo>", "");
                                    ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                    riga2 = reader.ReadLine().Trim();
                                    riga2 = reader.ReadLine().Trim();
                                    riga2 = reader.ReadLine().Trim();
                                    if (riga2 == "<Stato>True</Stato>")
                                    {
                                        riga2 = reader.ReadLine().Trim();
                                        if (riga2.Contains(cl.Str(1200)))
                                            Ascendente = " ASC";
                                        else
                                            Ascendente = " DESC";
                                        riga2 = reader.ReadLine().Trim();
                                        riga2 = riga2.Replace("<Campo>\"", "");
                                        riga2 = riga2.Replace("\"</Campo>", "");
                                        ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                        riga2 = reader.ReadLine().Trim();
                                        riga2 = reader.ReadLine().Trim();
                                        riga2 = reader.ReadLine().Trim();
                                        if (riga2 == "<Stato>True</Stato>")
                                        {
                                            riga2 = reader.ReadLine().Trim();
                                            if (riga2.Contains(cl.Str(1200)))
                                                Ascendente = " ASC";
                                            else
                                                Ascendente = " DESC";
                                            riga2 = reader.ReadLine().Trim();
                                            riga2 = riga2.Replace("<Campo>\"", "");
                                            riga2 = riga2.Replace("\"</Campo>", "");
                                            ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                            riga2 = reader.ReadLine().Trim();
                                            riga2 = reader.ReadLine().Trim();
                                            riga2 = reader.ReadLine().Trim();
                                            if (riga2 == "<Stato>True</Stato>")
                                            {
                                                riga2 = reader.ReadLine().Trim();
                                                if (riga2.Contains(cl.Str(1200)))
                                                    Ascendente = " ASC";
                                                else
                                                    Ascendente = " DESC";
                                                riga2 = reader.ReadLine().Trim();
                                                riga2 = riga2.Replace("<Campo>\"", "");
                                                riga2 = riga2.Replace("\"</Campo>", "");
                                                ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                                riga2 = reader.ReadLine().Trim();
                                                riga2 = reader.ReadLine().Trim();
                                                riga2 = reader.ReadLine().Trim();
                                                if (riga2 == "<Stato>True</Stato>")
                                                {
                                                    riga2 = reader.ReadLine().Trim();
                                                    if (riga2.Contains(cl.Str(1200)))
                                                        Ascendente = " ASC";
                                                    else
                                                        Ascendente = " DESC";
                                                    riga2 = reader.ReadLine().Trim();
                                                    riga2 = riga2.Replace("<Campo>\"", "");
                                                    riga2 = riga2.Replace("\"</Campo>", "");
                                                    ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                                    riga2 = reader.ReadLine().Trim();
                                                    riga2 = reader.ReadLine().Trim();
                                                    riga2 = reader.ReadLine().Trim();
                                                    if (riga2 == "<Stato>True</Stato>")
                                                    {
                                                        riga2 = reader.ReadLine().Trim();
                                                        if (riga2.Contains(cl.Str(1200)))
                                                            Ascendente = " ASC";
                                                        else
                                                            Ascendente = " DESC";
                                                        riga2 = reader.ReadLine().Trim();
                                                        riga2 = riga2.Replace("<Campo>\"", "");
                                                        riga2 = riga2.Replace("\"</Campo>", "");
                                                        ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                                        riga2 = reader.ReadLine().Trim();
                                                        riga2 = reader.ReadLine().Trim();
                                                        riga2 = reader.ReadLine().Trim();
                                                        if (riga2 == "<Stato>True</Stato>")
                                                        {
                                                            riga2 = reader.ReadLine().Trim();
                                                            if (riga2.Contains(cl.Str(1200)))
                                                                Ascendente = " ASC";
                                                            else
                                                                Ascendente = " DESC";
                                                            riga2 = reader.ReadLine().Trim();
                                                            riga2 = riga2.Replace("<Campo>\"", "");
                                                            riga2 = riga2.Replace("\"</Campo>", "");
                                                            ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
                                                            riga2 = reader.ReadLine().Trim();
                                                            riga2 = reader.ReadLine().Trim();
                                                            riga2 = reader.ReadLine().Trim();
                                                            if (riga2 == "<Stato>True</Stato>")
                                                            {
                                                                riga2 = reader.ReadLine().Trim();
                                                                if (riga2.Contains(cl.Str(1200)))
                                                                    Ascendente = " ASC";
                                                                else
                                                                    Ascendente = " DESC";
                                                                riga2 = reader.ReadLine().Trim();
                                                                riga2 = riga2.Replace("<Campo>\"", "");
                                                                riga2 = riga2.Replace("\"</Campo>", "");
                                                                ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;

                                                                riga2 = reader.ReadLine().Trim();
                                                                riga2 = reader.ReadLine().Trim();
                                                                riga2 = reader.ReadLine().Trim();
                                                                // This is the twelfth and last block the reader
                                                                // looks at. Any enabled blocks after it in the file
                                                                // are never read.
                                                                if (riga2 == "<Stato>True</Stato>")
                                                                {
                                                                    riga2 = reader.ReadLine().Trim();
                                                                    if (riga2.Contains(cl.Str(1200)))
                                                                        Ascendente = " ASC";
                                                                    else
                                                                        Ascendente = " DESC";
                                                                    riga2 = reader.ReadLine().Trim();
                                                                    riga2 = riga2.Replace("<Campo>\"", "");
                                                                    riga2 = riga2.Replace("\"</Campo>", "");
                                                                    ComboInOrdinamento = ComboInOrdinamento + ", " + Converti_Ordinamento(riga2.Trim(), Check_Tariffa) + Ascendente;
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
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                }
                catch (Exception ex)
                {
                    // The inner catch does not return. After the message, execution continues
                    // below, and any criteria collected before the failure are still applied as
                    // the sort.
                    if (GridElenco.RowCount > 0)
                        GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                    System.Windows.Forms.MessageBox.Show(cl.Str(5009) + "\n\n" + ex.Message.ToString() + "\n\n" + cl.Str(5010), cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                // The BindingSource exposes this DefaultView as its list, so setting Sort here
                // orders the rows the grid will show. A column name that the table doesn't have
                // makes this throw into the outer catch.
                tabella_ordinamento_appo.DefaultView.Sort = ComboInOrdinamento; // Mono's BindingSource.Sort splits names at spaces ("Valori Lung")
                // Binding creates the grid columns from the table. All the index-based width and
                // type settings that follow depend on this column set.
                GridElenco.DataSource = binding;

                // Columns 0 and 1 and the later helper columns are given width 0, while the
                // visible columns get fixed widths or the LAR_COL_* widths. The mix of literal
                // indexes (0–9 and 16) and named indexes relies on the table having kept the
                // original column order.
                GridElenco.Columns[0].Width = 0;
                GridElenco.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[1].Width = 0;
                GridElenco.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[2].Width = 53;
                GridElenco.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[3].Width = LAR_COL_TARIFFA;
                GridElenco.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[4].Width = LAR_COL_DESC;
                GridElenco.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[5].Width = LAR_COL_UNMIS_PREZZO;
                GridElenco.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[6].Width = LAR_COL_UNMIS_PREZZO;
                GridElenco.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[7].Width = LAR_COL_ESP_DESCVAR;
                GridElenco.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[8].Width = LAR_COL_ESP_DESCVAL;
                GridElenco.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[9].Width = 53;
                GridElenco.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_PUVAL].Width = 53;
                GridElenco.Columns[IDX_COL_ESP_PUVAL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_LUNVAR].Width = 53;
                GridElenco.Columns[IDX_COL_ESP_LUNVAR].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_LUNVAL].Width = 53;
                GridElenco.Columns[IDX_COL_ESP_LUNVAL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_LARVAR].Width = 53;
                GridElenco.Columns[IDX_COL_ESP_LARVAR].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_LARVAL].Width = 53;
                GridElenco.Columns[IDX_COL_ESP_LARVAL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_ALTVAR].Width = 53;
                GridElenco.Columns[IDX_COL_ESP_ALTVAR].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[16].Width = 53;
                GridElenco.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridElenco.Columns[IDX_COL_ESP_MULTIR].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_NEG].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_PROGMIS].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_PIANO].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_WBS_SUPER_CAT].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_WBS_CAT].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_WBS_SUB_CAT].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_ORDINAMENTO].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_CODICE_WBS].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_PROGMIS].Visible = true;
                GridElenco.Columns[IDX_COL_ESP_PUVAL_ORD].Width = 0;
                // Declares the sort-helper columns as double on the grid side as well, alongside
                // the double typing given to table columns before the rows were filled.
                GridElenco.Columns[IDX_COL_ESP_PUVAL_ORD].ValueType = Type.GetType("System.Double");
                GridElenco.Columns[IDX_COL_ESP_LUNVAL_ORD].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_LUNVAL_ORD].ValueType = Type.GetType("System.Double");
                GridElenco.Columns[IDX_COL_ESP_LARVAL_ORD].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_LARVAL_ORD].ValueType = Type.GetType("System.Double");
                GridElenco.Columns[IDX_COL_ESP_ALTVAL_ORD].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_ALTVAL_ORD].ValueType = Type.GetType("System.Double");
                GridElenco.Columns[IDX_COL_ESP_TARVAL_ORD].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_TARVAL_ORD].ValueType = Type.GetType("System.Double");
                GridElenco.Columns[IDX_COL_ESP_PROGVAL_ORD].Width = 0;
                GridElenco.Columns[IDX_COL_ESP_PROGVAL_ORD].ValueType = Type.GetType("System.Double");
                GridElenco.Columns[IDX_COL_ESP_RIGOVAL_ORD].Width = 0;

                // Runs once every column width has been set.
                ResizeGridEsp();
            }
            else
            {
                // Runs when multi-column sorting is not available: it falls back to the column-0
                // sort and shows cl.Str(5011) instead of applying the settings file.
                if (GridElenco.RowCount > 0)
                    GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                System.Windows.Forms.MessageBox.Show(cl.Str(5011), cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        catch (Exception ex)
        {
            // This catch handles failures in building the table, typing its columns, converting
            // cells, setting an invalid sort expression or binding. It uses the same column-0
            // fallback and cl.Str(5009)/cl.Str(5010) message as the inner catch.
            if (GridElenco.RowCount > 0)
                GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            System.Windows.Forms.MessageBox.Show(cl.Str(5009) + "\n\n" + ex.Message.ToString() + "\n\n" + cl.Str(5010), cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
    }


    /// <summary>
    /// Looks up the element with the given id in the document of
    /// KernelDichiarazioni.RRD.Revit.UIDoc. It returns "" when no element has that id. Otherwise it
    /// returns the parameter value wrapped in the surrounding text and trimmed: "A " + "120" + " B"
    /// gives "A 120 B".
    /// </summary>
    private static string RilevaValoreDaRevit(int IdInt, string Parametro, string Davanti, string Dietro)
    {
        string Val_Param = "";

        Autodesk.Revit.DB.ElementId Id_Revit = new Autodesk.Revit.DB.ElementId(IdInt);
        Autodesk.Revit.DB.Element Ele = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(Id_Revit);

        if (Ele != null)
        {

            // Rebuilds the full placeholder from the name part, so "Width$$" becomes "$$p$Width$$"
            // before LeggiValoreParametro reads it.
            Val_Param = LeggiValoreParametro("$$p$" + Parametro.Trim(), Ele, false, false);

            Val_Param = Davanti + Val_Param + Dietro;
            Val_Param = Val_Param.Trim();
        }
        return Val_Param;

    }
    /// <summary>
    /// Needs at least two rows. It sorts by column 0 and appends Prefisso_Revit_Find + "-" + Id +
    /// ")" to each non-empty DESCVAL value that is not already tagged. Id is the index of the first
    /// qualifying row in the current run of equal column-0 values. If rows 0 and 1 share column-0
    /// value "X" and row 2 has "Y", rows 0 and 1 get "-0)" and row 2 gets "-2)".
    /// </summary>
    private void Gestisci_Id_Virtuali()
    {

        if (GridElenco.Rows.Count > 1)
        {
            int j;
            // k is the last row index, so the loop visits every row, including row 0.
            int k = GridElenco.Rows.Count - 1;

            GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);

            int Id = 0;
            int Pos = 0;
            string STR = "";
            string ValPre = "";

            for (j = 0; j <= k; j++)
            {
                // A null DESCVAL value, or a null value in column Pos, throws out of this method,
                // because the method has no catch.
                STR = GridElenco[IDX_COL_ESP_DESCVAL, j].Value.ToString().Trim();
                if (STR != "" && !STR.Contains(KernelDichiarazioni.Dichiarazioni_Globali.Prefisso_Revit_Find))
                {
                    if (j == 0)
                    {
                        // Pos is 0, so groups are formed on column 0, which is the column just
                        // sorted on.
                        ValPre = GridElenco[Pos, j].Value.ToString();
                        Id = j;
                    }
                    else
                    {
                        // Rows that are skipped by the filter never update ValPre. A group
                        // therefore starts at the first qualifying row whose column-0 value
                        // differs from that of the previous qualifying row.
                        if (GridElenco[Pos, j].Value.ToString() != ValPre)
                        {
                            ValPre = GridElenco[Pos, j].Value.ToString();
                            Id = j;
                        }
                    }
                    // The already-tagged check is repeated with the trimmed prefix, so a value
                    // that contains the prefix without its surrounding spaces is not tagged a
                    // second time.
                    if (!STR.Contains(KernelDichiarazioni.Dichiarazioni_Globali.Prefisso_Revit_Find.Trim()))
                        GridElenco[IDX_COL_ESP_DESCVAL, j].Value = STR + KernelDichiarazioni.Dichiarazioni_Globali.Prefisso_Revit_Find + "-" + Id.ToString() + ")";
                }
            }

            // The grid is sorted back to column-0 order after tagging. The custom sort then runs
            // only if the settings file exists, passing "C" as Chiamante.
            GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            if (System.IO.File.Exists(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
                OrdinamentoPersonalizzato("C");

        }
    }
    /// <summary>
    /// Releases the designer's components container only on an explicit dispose, not during
    /// finalization, and then lets the base Form release the window and its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
