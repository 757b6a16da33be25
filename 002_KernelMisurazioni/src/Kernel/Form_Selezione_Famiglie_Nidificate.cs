/*
 * Builds a modal, read-only grid picker with single full-row selection. It has no click handler,
 * so both buttons close it only through their DialogResult values, and nothing is checked before
 * OK.
 */
using System;
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// Chooser for a nested family or an insulation/lining: the caller fills Lista_Elementi
    /// (category, family, type, id) and reads the current row on OK.
    /// </summary>
    public class Form_Selezione_Famiglie_Nidificate : Form
    {
        /// <summary>
        /// Public so the caller can fill the rows before showing the form; the user cannot add or
        /// delete rows.
        /// </summary>
        public System.Windows.Forms.DataGridView Lista_Elementi;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Annulla;

        public Form_Selezione_Famiglie_Nidificate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Lista_Elementi = new System.Windows.Forms.DataGridView();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Annulla = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Lista_Elementi)).BeginInit();
            this.SuspendLayout();
            // 
            // Lista_Elementi
            // 
            this.Lista_Elementi.AllowUserToAddRows = false;
            this.Lista_Elementi.AllowUserToDeleteRows = false;
            this.Lista_Elementi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Lista_Elementi.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Lista_Elementi.Columns.Add("Categoria", "Categoria");
            this.Lista_Elementi.Columns.Add("Famiglia", "Famiglia");
            this.Lista_Elementi.Columns.Add("Tipo", "Tipo");
            this.Lista_Elementi.Columns.Add("Id", "Id");
            this.Lista_Elementi.Location = new System.Drawing.Point(12, 12);
            this.Lista_Elementi.MultiSelect = false;
            this.Lista_Elementi.Name = "Lista_Elementi";
            this.Lista_Elementi.ReadOnly = true;
            this.Lista_Elementi.RowHeadersVisible = false;
            this.Lista_Elementi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Lista_Elementi.Size = new System.Drawing.Size(560, 300);
            // 
            // Btn_OK
            // 
            this.Btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Location = new System.Drawing.Point(396, 322);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(85, 26);
            this.Btn_OK.Text = "OK";
            // 
            // Btn_Annulla
            // 
            this.Btn_Annulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Annulla.Location = new System.Drawing.Point(487, 322);
            this.Btn_Annulla.Name = "Btn_Annulla";
            this.Btn_Annulla.Size = new System.Drawing.Size(85, 26);
            this.Btn_Annulla.Text = "Annulla";
            // 
            // Form_Selezione_Famiglie_Nidificate
            // 
            this.CancelButton = this.Btn_Annulla;
            this.ClientSize = new System.Drawing.Size(584, 360);
            this.Controls.Add(this.Lista_Elementi);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Annulla);
            this.MinimizeBox = false;
            this.Name = "Form_Selezione_Famiglie_Nidificate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvoLor - Selezione dell'elemento da computare";
            ((System.ComponentModel.ISupportInitialize)(this.Lista_Elementi)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
