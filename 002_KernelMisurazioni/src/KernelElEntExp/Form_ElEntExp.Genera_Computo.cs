/*
 * Builds the export of quantities from the grid and handles the form's buttons.
 * GeneraFileDiComputo hides the form and picks an .Xlsx or .Docx extension. It derives the .xpwe,
 * temporary and Office file paths and shifts numbered backups of the last Office file. It then
 * deletes old .xpwe files, retrying until that works, and calls GeneraXPWE for export modes "A"
 * and "C". The other handlers start that generation and save the window position on closing. They
 * also copy the grid to the clipboard and sort it, either on its first column or through a saved
 * custom order.
 */
using System;
using System.Windows.Forms;
using Kernel_Lingua;
using KernelDichiarazioni;
using System.IO;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : Form
    {
        #region Inizio gestione funzionalità grid_elenco
        #region Generazione computo
        
        /// <summary>
        /// Frm_Status_Bar may be null, in which case no progress bar is closed.
        /// </summary>
        public void GeneraFileDiComputo(System.Windows.Forms.Form Frm_Status_Bar)
        {
            // Hiding the form and pumping messages lets the hide take effect before the long file
            // work blocks the UI thread.
            Visible = false;
            Application.DoEvents();
            

            // Clears the clipboard and shared global state left over from any earlier run.
            Clipboard.Clear();
            Dichiarazioni_Globali.SequenzeId = "";
            ElencoCategorieIncompatibili = "";
            bool File_cancellato = false;
            string NOME_FILE_XPWE;
            string NOME_FILE_DOCX;
            string NOME_FILE_DOCX_BAK;
            string TEMPORANEO1;
            int Bakup = 1;

            string Formato = "";
            if (Dichiarazioni_Globali.Computo_File_Xlsx == true)
            {
                Formato = ".Xlsx";
            }
            else
            {
                Formato = ".Docx";
            }


            // Paths are plain concatenations, so Revit.FilePath must already end with a separator;
            // the temporary file sits in the same folder.
            NOME_FILE_XPWE = Revit.FilePath + Revit.FileName + ".xpwe";
            NOME_FILE_DOCX = Revit.FilePath + Revit.FileName + Formato;
            TEMPORANEO1 = Revit.FilePath + "RrTemp.xpwe";

            if (Dichiarazioni_Globali.Workset_LeggiValori("GG") == true)
            {
                // The whole path is lowercased before the extension swap, so "D:\Lavori\A.DCF"
                // becomes "d:\lavori\a.xpwe" and the temporary file "d:\lavori\RrTemp.xpwe".
                NOME_FILE_XPWE = Dichiarazioni_Globali.Workset_NomeComputoDcf;
                NOME_FILE_XPWE = NOME_FILE_XPWE.ToLower().Replace(".dcf", ".xpwe");
                NOME_FILE_XPWE = NOME_FILE_XPWE.ToLower().Replace(".xml", ".xpwe");

                NOME_FILE_DOCX = Dichiarazioni_Globali.Workset_NomeComputoDcf;
                
                TEMPORANEO1 = NOME_FILE_XPWE;
                TEMPORANEO1 = TEMPORANEO1.Substring(0, TEMPORANEO1.LastIndexOf('\\'));
                TEMPORANEO1 += "\\RrTemp.xpwe";
            }

            #region Inserimento del nome del docx

            try
            {
                // The stored last Office file name overrides both earlier choices; an exception or
                // an empty value falls back to the project path plus Formato.
                NOME_FILE_DOCX = Dichiarazioni_Globali.RkParametri.GetValue("Ultimo file Office generato", "").ToString().Trim();
            }
            catch
            {
                NOME_FILE_DOCX = Revit.FilePath + Revit.FileName + Formato;
            }
            if (NOME_FILE_DOCX == "") NOME_FILE_DOCX = Revit.FilePath + Revit.FileName + Formato;
            #endregion

            // Strips the extension length from the end and adds "_bak_", so "C:\P\Model.Docx"
            // gives the prefix "C:\P\Model_bak_".
            NOME_FILE_DOCX_BAK = NOME_FILE_DOCX.Substring(0, NOME_FILE_DOCX.Length - Formato.Length);
            NOME_FILE_DOCX_BAK += "_bak_";

            try
            {
                // The backup count defaults to 1, and an unreadable value also gives 1, which
                // skips rotation and keeps only the _bak_1 copy.
                Bakup = Convert.ToInt32(Dichiarazioni_Globali.RkParametri.GetValue("Numero di backup", "1"));
            }
            catch
            {
                Bakup = 1;
            }

            #region Scorrimento backup
            // Rotates from the highest slot down so nothing is overwritten before it is copied:
            // with 3, _bak_2 goes to _bak_3, then _bak_1 to _bak_2. Copy errors are ignored.
            while (Bakup > 1)
            {
                if (System.IO.File.Exists(NOME_FILE_DOCX_BAK + (Bakup - 1).ToString() + Formato))
                {
                    try
                    {
                        System.IO.File.Copy(NOME_FILE_DOCX_BAK + (Bakup - 1).ToString() + Formato, NOME_FILE_DOCX_BAK + Bakup.ToString() + Formato, true);
                    }
                    catch
                    {
                    }
                }
                Bakup--;
            }

            #endregion

            #region Creazione Backup iniziale
            // After rotation the current Office file becomes _bak_1, overwriting the copy that was
            // just moved up.
            if (System.IO.File.Exists(NOME_FILE_DOCX))
            {
                try
                {
                    System.IO.File.Copy(NOME_FILE_DOCX, NOME_FILE_DOCX_BAK + "1" + Formato, true);
                }
                catch 
                {
                }
            }
            #endregion


            // Repeats until both deletions succeed. If a file cannot be deleted, a warning with
            // the .xpwe path is shown and the attempt restarts after OK.
            while (File_cancellato == false)
            {
                #region Cancellazione dei file xpwe
                try
                {
                    if (System.IO.File.Exists(TEMPORANEO1))
                    {
                        System.IO.File.Delete(TEMPORANEO1);
                    }
                    // The .xpwe file itself is removed only when Computo_File_DCF is set; the
                    // temporary file is always cleared.
                    if (Dichiarazioni_Globali.Computo_File_DCF == true)
                    {
                        if (System.IO.File.Exists(NOME_FILE_XPWE))
                        {
                            System.IO.File.Delete(NOME_FILE_XPWE);
                        }
                    }
                    File_cancellato = true;

                }
                catch
                {
                    MessageBox.Show(this, cl.Str(448) + Environment.NewLine +
                                          Environment.NewLine +
                                          NOME_FILE_XPWE + Environment.NewLine +
                                          Environment.NewLine +
                                          cl.Str(449), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    File_cancellato = false;
                }
                #endregion
            }

            #region Chiusura statusbar
            // The progress bar is closed before generation, so it does not stay open during the
            // warnings or the export.
            if (Frm_Status_Bar != null) KernelMain.Form_Main.Chiudi_Progress_Bar(Frm_Status_Bar);
            #endregion


            #region Controllo Formato e tipo di computo
            Dichiarazioni_Globali.Qucik_Computo = true;

            // Only modes "A" and "C" generate output, both into the temporary file; any other mode
            // returns without writing anything.
            switch (Dichiarazioni_Globali.GetModEsp())
            {
                case "A":
                    #region Generazione XPWE
                    GeneraXPWE(TEMPORANEO1, false, "");
                    #endregion Generazione XPWE
                    break;
                case "C":
                    #region Generazione XPWE
                    GeneraXPWE(TEMPORANEO1, false, "");
                    #endregion Generazione XPWE
                    break;
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// Clears TopMost before generating. It then sets DialogResult to Cancel, which closes the
        /// form when it is shown modally.
        /// </summary>
        private void BtnGeneraComputo_Click(object sender, EventArgs e)
        {
            TopMost = false;
            GeneraFileDiComputo(null);
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void Form_ElEntExp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Left and Top are stored before SalvaPreferenze so the saved preferences include this
            // closing position.
            rrd.SetXY("XEsp", Left);
            rrd.SetXY("YEsp", Top);
            RRD.SalvaPreferenze();
        }

        #region Inizio Pulsanti per ordinamento e copia contenuto nella clipboard
         private void Btn_CopiaNegliAppunti_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            try
            {
                // GetClipboardContent copies only selected cells, so everything is selected first.
                GridElenco.SelectAll();
                Clipboard.SetDataObject(GridElenco.GetClipboardContent());
                MessageBox.Show(cl.Str(4209), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                // Any failure shows the exception text after the localized message instead of
                // propagating.
                MessageBox.Show(cl.Str(4210) + exc.Message.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Ordinamento_Automaico
        /// <summary>
        /// Sorts on the first column, ascending for "A" and descending for any other value; an
        /// empty grid is left untouched.
        /// </summary>
        private void OrdinaGridElenco_IdOrd(string Ordine, string Chiamante)
        {

                #region Prusso A
                if (Ordine == "A")
                {
                    if (GridElenco.RowCount > 0)
                        GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                }
                else
                {
                    if (GridElenco.RowCount > 0)
                        GridElenco.Sort(GridElenco.Columns[0], System.ComponentModel.ListSortDirection.Descending);
                }
                #endregion

        }
        /// <summary>
        /// Each comparison is case-insensitive and runs in turn, so a later match overwrites an
        /// earlier one. An unmatched value returns an empty string.
        /// </summary>
        public string Converti_Ordinamento(string Valore_Xml_Letto, bool Test_Tariffa)
        {
            string Ordinamento = "";
            // The else binds to the inner if, so Test_Tariffa matters only when the value matches
            // string 1211.
            if (Valore_Xml_Letto.ToLower() == cl.Str(1211).ToLower()) if (Test_Tariffa == true) Ordinamento = cl.Str(3710); else Ordinamento = cl.Str(3715) + " Tar";

            if (Valore_Xml_Letto.ToLower() == cl.TestoSuper_Categoria.ToLower()) Ordinamento = cl.Str(3720);
            if (Valore_Xml_Letto.ToLower() == cl.TestoCategoria.ToLower()) Ordinamento = cl.Str(3721);
            if (Valore_Xml_Letto.ToLower() == cl.TestoSub_Categoria.ToLower()) Ordinamento = cl.Str(3722);

            if (Valore_Xml_Letto.ToLower() == cl.Str(1215).ToLower()) Ordinamento = cl.Str(3724);
            if (Valore_Xml_Letto.ToLower() == cl.Str(1216).ToLower()) Ordinamento = "Des " + cl.Str(3715);
            if (Valore_Xml_Letto.ToLower() == cl.Str(1217).ToLower()) Ordinamento = cl.Str(3715) + " PU";
            if (Valore_Xml_Letto.ToLower() == cl.Str(1218).ToLower()) Ordinamento = cl.Str(3715) + " Lung";
            if (Valore_Xml_Letto.ToLower() == cl.Str(1219).ToLower()) Ordinamento = cl.Str(3715) + " Larg";

            if (Valore_Xml_Letto.ToLower() == cl.Str(1220).ToLower()) Ordinamento = cl.Str(3715) + " Alt";
            // Strings 1223 and 1226 both map to the same " Art" key.
            if (Valore_Xml_Letto.ToLower() == cl.Str(1223).ToLower()) Ordinamento = cl.Str(3715) + " Art";
            if (Valore_Xml_Letto.ToLower() == cl.Str(1224).ToLower()) Ordinamento = cl.Str(3715) + " Prog";
            if (Valore_Xml_Letto.ToLower() == cl.Str(1225).ToLower()) Ordinamento = cl.Str(3715) + " Rigo";
            if (Valore_Xml_Letto.ToLower() == cl.Str(1226).ToLower()) Ordinamento = cl.Str(3715) + " Art";
            return Ordinamento;
        }


        private void Btn_Ordinamento_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the check below runs only after it closes.
            Ordinamento.Form_Ordinamento OF = new Ordinamento.Form_Ordinamento();
            OF.ShowDialog();
            // A saved Ordinamento.xml in the program folder selects the custom order; otherwise
            // the grid falls back to ascending on the first column.
            if (System.IO.File.Exists( Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml") == true)
            {
                OrdinamentoPersonalizzato("B");
            }
            else
            {
                OrdinaGridElenco_IdOrd("A", "B");
            }
        }
        #endregion
        #endregion
    }

}
