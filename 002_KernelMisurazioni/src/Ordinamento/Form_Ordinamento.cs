/*
 * Edits the sort keys in a grid of Qta_Chiavi rows, with columns ticked, field and direction, and
 * keeps them in the sort file. Load fills the rows from that file by matching each trimmed line's
 * opening tag, without an XML parser. Salva commits the grid edit, orders the rows active first
 * and rewrites the whole file. Predefinito deletes the file. Both buttons then close the dialog
 * with OK, while Annulla closes it with Cancel and leaves the file unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using KernelDichiarazioni;
using Kernel_Lingua;

namespace Ordinamento
{
    /// <summary>
    /// Custom sort keys of the take-off grid, kept in Prg_Path\Ordinamento.xml. Form_ElEntExp
    /// reads that file line by line: four lines, then per key Stato, Verso, Campo and two lines
    /// to the next Stato.
    /// All twelve keys are always written, the active ones first, because the reader stops at the
    /// first key not "True". Deleting the file brings back the default order.
    /// </summary>
    public class Form_Ordinamento : Form
    {
        /// <summary>
        /// This is both the number of grid rows and the number of keys written, and it caps how
        /// many Stato lines Load reads.
        /// </summary>
        private const int Qta_Chiavi = 12;

        private System.Windows.Forms.DataGridView Griglia_Chiavi;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Stato;
        private System.Windows.Forms.DataGridViewComboBoxColumn Col_Campo;
        private System.Windows.Forms.DataGridViewComboBoxColumn Col_Verso;
        private System.Windows.Forms.Button Btn_Salva;
        private System.Windows.Forms.Button Btn_Elimina;
        private System.Windows.Forms.Button Btn_Annulla;

        public Form_Ordinamento()
        {
            InitializeComponent();
            // The leading "" means no field: Salva writes a row without a field as inactive, and
            // Load accepts only names in this list.
            Col_Campo.Items.AddRange(new object[] { "", cl.Str(1211), cl.TestoSuper_Categoria, cl.TestoCategoria, cl.TestoSub_Categoria,
                                                    cl.Str(1215), cl.Str(1216), cl.Str(1217), cl.Str(1218), cl.Str(1219), cl.Str(1220),
                                                    cl.Str(1223), cl.Str(1224), cl.Str(1225), cl.Str(1226) });
            Col_Verso.Items.AddRange(new object[] { cl.Str(1200), cl.Str(1201) });
            for (int i = 0; i < Qta_Chiavi; i++)
            {
                // The cell values follow the column order Stato, Campo, Verso, which is not the
                // file's order of Verso before Campo.
                Griglia_Chiavi.Rows.Add(false, "", cl.Str(1200));
            }
        }

        private string File_Ordinamento()
        {
            return Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml";
        }

        private void Form_Ordinamento_Load(object sender, EventArgs e)
        {
            if (!File.Exists(File_Ordinamento()))
            {
                return;
            }
            // Riga stays -1 until the first Stato line, so any Verso or Campo line before it is
            // skipped.
            int Riga = -1;
            foreach (string Linea in File.ReadAllLines(File_Ordinamento()))
            {
                string L = Linea.Trim();
                // Each Stato line moves to the next row until the last row is reached.
                if (L.StartsWith("<Stato>") && Riga < Qta_Chiavi - 1)
                {
                    Riga++;
                    // Only the exact trimmed text "<Stato>True</Stato>" ticks the row. Any other
                    // value leaves it unticked.
                    Griglia_Chiavi[0, Riga].Value = L == "<Stato>True</Stato>";
                }
                else if (L.StartsWith("<Verso>") && Riga >= 0)
                {
                    // Any Verso line that contains the text of Str(1200) gives that direction.
                    // Every other Verso line gives Str(1201).
                    Griglia_Chiavi[2, Riga].Value = L.Contains(cl.Str(1200)) ? cl.Str(1200) : cl.Str(1201);
                }
                else if (L.StartsWith("<Campo>") && Riga >= 0)
                {
                    // This strips the quotes that Salva writes around the field. For example,
                    // <Campo>"X"</Campo> becomes X.
                    string Campo = L.Replace("<Campo>\"", "").Replace("\"</Campo>", "").Trim();
                    // An unknown field leaves the cell at "", so the next save writes that row as
                    // inactive.
                    if (Col_Campo.Items.Contains(Campo))
                    {
                        Griglia_Chiavi[1, Riga].Value = Campo;
                    }
                }
            }
        }

        private void Btn_Salva_Click(object sender, EventArgs e)
        {
            // This commits the cell being edited, so a box just ticked or a field just chosen is
            // already in Value.
            Griglia_Chiavi.EndEdit();
            List<DataGridViewRow> Attive = new List<DataGridViewRow>();
            List<DataGridViewRow> Inattive = new List<DataGridViewRow>();
            foreach (DataGridViewRow R in Griglia_Chiavi.Rows)
            {
                // Rows keep their grid order within each list. A ticked row without a field goes
                // to Inattive.
                if (Convert.ToBoolean(R.Cells[0].Value) && Convert.ToString(R.Cells[1].Value) != "")
                {
                    Attive.Add(R);
                }
                else
                {
                    Inattive.Add(R);
                }
            }
            using (StreamWriter W = new StreamWriter(File_Ordinamento(), false, System.Text.Encoding.UTF8))
            {
                // These lines and the first Chiave tag are the four lines the reader skips before
                // the first Stato, so they must stay four.
                W.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                W.WriteLine("<Ordinamento>");
                W.WriteLine("  <Chiavi>");
                for (int k = 0; k < Qta_Chiavi; k++)
                {
                    // Attive plus Inattive always hold twelve rows. For example, with 3 active
                    // rows, k 0 to 2 reads Attive and k 3 reads Inattive[0].
                    DataGridViewRow R = k < Attive.Count ? Attive[k] : Inattive[k - Attive.Count];
                    W.WriteLine("    <Chiave_" + (k + 1) + ">");
                    // Stato comes from the row's position in the order, not from its checkbox.
                    W.WriteLine("      <Stato>" + (k < Attive.Count ? "True" : "False") + "</Stato>");
                    W.WriteLine("      <Verso>" + Convert.ToString(R.Cells[2].Value) + "</Verso>");
                    W.WriteLine("      <Campo>\"" + Convert.ToString(R.Cells[1].Value) + "\"</Campo>");
                    W.WriteLine("    </Chiave_" + (k + 1) + ">");
                }
                W.WriteLine("  </Chiavi>");
                W.WriteLine("</Ordinamento>");
            }
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void Btn_Elimina_Click(object sender, EventArgs e)
        {
            if (File.Exists(File_Ordinamento()))
            {
                File.Delete(File_Ordinamento());
            }
            // The caller also gets OK after a delete, as it does after a save.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Annulla is both the CancelButton and a Cancel DialogResult button, so Esc closes without
        /// writing.
        /// </summary>
        private void InitializeComponent()
        {
            this.Griglia_Chiavi = new System.Windows.Forms.DataGridView();
            this.Col_Stato = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_Campo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Col_Verso = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Btn_Salva = new System.Windows.Forms.Button();
            this.Btn_Elimina = new System.Windows.Forms.Button();
            this.Btn_Annulla = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Griglia_Chiavi)).BeginInit();
            this.SuspendLayout();
            // 
            // Griglia_Chiavi
            // 
            this.Griglia_Chiavi.AllowUserToAddRows = false;
            this.Griglia_Chiavi.AllowUserToDeleteRows = false;
            this.Griglia_Chiavi.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Griglia_Chiavi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Col_Stato, this.Col_Campo, this.Col_Verso });
            this.Griglia_Chiavi.Location = new System.Drawing.Point(12, 12);
            this.Griglia_Chiavi.Name = "Griglia_Chiavi";
            this.Griglia_Chiavi.RowHeadersVisible = false;
            this.Griglia_Chiavi.Size = new System.Drawing.Size(460, 300);
            // 
            // Col_Stato
            // 
            this.Col_Stato.FillWeight = 20F;
            this.Col_Stato.HeaderText = "Attiva";
            this.Col_Stato.Name = "Col_Stato";
            // 
            // Col_Campo
            // 
            this.Col_Campo.HeaderText = "Campo";
            this.Col_Campo.Name = "Col_Campo";
            // 
            // Col_Verso
            // 
            this.Col_Verso.FillWeight = 50F;
            this.Col_Verso.HeaderText = "Verso";
            this.Col_Verso.Name = "Col_Verso";
            // 
            // Btn_Salva
            // 
            this.Btn_Salva.Location = new System.Drawing.Point(206, 322);
            this.Btn_Salva.Name = "Btn_Salva";
            this.Btn_Salva.Size = new System.Drawing.Size(85, 26);
            this.Btn_Salva.Text = "Salva";
            this.Btn_Salva.Click += new System.EventHandler(this.Btn_Salva_Click);
            // 
            // Btn_Elimina
            // 
            this.Btn_Elimina.Location = new System.Drawing.Point(297, 322);
            this.Btn_Elimina.Name = "Btn_Elimina";
            this.Btn_Elimina.Size = new System.Drawing.Size(85, 26);
            this.Btn_Elimina.Text = "Predefinito";
            this.Btn_Elimina.Click += new System.EventHandler(this.Btn_Elimina_Click);
            // 
            // Btn_Annulla
            // 
            this.Btn_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Annulla.Location = new System.Drawing.Point(388, 322);
            this.Btn_Annulla.Name = "Btn_Annulla";
            this.Btn_Annulla.Size = new System.Drawing.Size(85, 26);
            this.Btn_Annulla.Text = "Annulla";
            // 
            // Form_Ordinamento
            // 
            this.CancelButton = this.Btn_Annulla;
            this.ClientSize = new System.Drawing.Size(484, 360);
            this.Controls.Add(this.Griglia_Chiavi);
            this.Controls.Add(this.Btn_Salva);
            this.Controls.Add(this.Btn_Elimina);
            this.Controls.Add(this.Btn_Annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Ordinamento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Ordinamento CME";
            this.Load += new System.EventHandler(this.Form_Ordinamento_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Griglia_Chiavi)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
