/*
 * Lets the user pick a .dei file and removes from it the entries that nothing else in the file
 * refers to, after rotating numbered backup copies kept next to it. On load the form proposes a
 * path taken either from the workset settings or from the folder and name of the open Revit
 * document, and the browse button can replace it through an open-file dialog. Prosegui checks the
 * choices, rotates the backups, then runs up to two line-by-line passes. Each pass streams the
 * file into a temporary file under Prg_Path and copies that file back over the original. The
 * formula pass runs first and the tariff pass reads the file it produced.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Kernel
{
    public partial class Form_Utility_RRF : Form
    {
        public Form_Utility_RRF()
        {
            // Builds the controls and wires the Load handler and the Click handlers of Sfoglia and
            // Btn_Prosegui; Btn_Chiudi has no handler and closes through its DialogResult of
            // Cancel.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the placeholder texts set at design time and pre-fills the path box with the
        /// .dei file of the current document, but only when that file exists on disk.
        /// </summary>
        private void Form_Utility_RRF_Load(object sender, EventArgs e)
        {
            // Each caption set here overrides the text the designer gave the same control, so a
            // wording change belongs in this method.
            this.Text = "Selezionare l'ottimizzazione desiderata da applicare al file dei configurato.";
            LblFileRrf.Text = "File dei su cui saranno applicate le ottimizzazioni configurate:";
            Chk_OttimizzaFormule.Text = "Ottimizzazione e rimozione di tutte le '" + Kernel_Lingua.cl.Str(1001) + "' orfane e non più uilizzate in alcuna 'Famiglia', 'Istanza' o 'Materiale'";
            Chk_OttimizzaTariffe.Text = "Ottimizzazione e rimozione di tutte le 'Tariffe' (Voci di EP) orfane e non più utilizzate in alcuna 'Formula'";
            Lbl_Info.Text = "NOTA: All'avvio della procedura sarà eseguita una copia di backup e sicurezza preventiva del file Dei";
            //---------------------------------------------------------------------------------------------------------------------
            string File = "";
            //---------------------------------------------------------------------------------------------------------------------
            // Se la finestra è chiamata da un foglio, alcune parametri non sono significativi e possono dare errori
            if (KernelDichiarazioni.RRD.Revit.FileName.Length < 1)
            {
                // Leaving here also skips the path pre-fill and the GestisciIcona call at the end,
                // so the text box stays empty and the user must browse.
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("R"))
            {
                // When the workset values can be read with the "R" argument, the path configured
                // there wins over the one built from the document.
                File = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileRrf;
            }
            else
            {
                // Built by plain concatenation, so FilePath must already end with a separator; for
                // example a FilePath of "C:\Prj\" and a FileName of "Casa" give "C:\Prj\Casa.dei".
                File = KernelDichiarazioni.RRD.Revit.FilePath + KernelDichiarazioni.RRD.Revit.FileName + ".dei";
            }
            //---------------------------------------------------------------------------------------------------------------------
            if(File != "")
            {
                // A path that does not exist is dropped without a message, leaving the box empty
                // rather than showing a file the user cannot process.
                if (System.IO.File.Exists(File))
                {
                    TxtFileRrf.Text = File;
                }
            }
            //---------------------------------------------------------------------------------------------------------------------
            KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, false);
            //---------------------------------------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Opens the picker with a filter limited to *.dei files and writes the chosen path back
        /// into TxtFileRrf.
        /// </summary>
        private void Sfoglia_Click(object sender, EventArgs e)
        {
            Seleziona_File(TxtFileRrf, "Selezionare il file dei da ottimizzare", "dei", Kernel_Lingua.cl.Str(807) + " | *.dei");
        }

        /// <summary>
        /// Shows ApriFile configured from the arguments and puts the selected path in Txt; Ext
        /// becomes the default extension, and Filtro must use the "label|pattern" form of
        /// OpenFileDialog.Filter.
        /// </summary>
        private void Seleziona_File(TextBox Txt, string Titolo, string Ext, string Filtro)
        {
            // Any exception raised while configuring or showing the dialog is swallowed by the
            // empty catch below, so the text box simply keeps its previous value.
            try
            {
                // The current text seeds the dialog, so it reopens on the file already chosen
                // instead of on a default folder.
                string Posizione = Txt.Text.Trim();
                if(Posizione != "")
                {
                    ApriFile.FileName = Posizione;
                    // The folder is the text before the last backslash, so "C:\Dati\Prog.dei"
                    // opens the dialog in "C:\Dati"; a bare name with no backslash only sets
                    // FileName.
                    if(Posizione.LastIndexOf("\\") > (-1))
                    {
                        Posizione = Posizione.Substring(0, Posizione.LastIndexOf("\\"));
                        ApriFile.InitialDirectory = Posizione;
                    }
                }
                //---------------------------------------------------------------------------------------------------------------------
                ApriFile.AddExtension = false;
                // With CheckFileExists set, the dialog returns OK only for a file that exists,
                // which matches the existence check repeated in Btn_Prosegui_Click.
                ApriFile.CheckFileExists = true;
                ApriFile.CheckPathExists = true;
                ApriFile.DefaultExt = Ext;
                ApriFile.Filter = Filtro;
                ApriFile.Multiselect = false;
                ApriFile.ShowHelp = false;
                ApriFile.SupportMultiDottedExtensions = true;
                ApriFile.Title = Titolo;
                //---------------------------------------------------------------------------------------------------------------------
                if (ApriFile.ShowDialog() == DialogResult.OK)
                {
                    // Only a non-blank result overwrites the box, so an empty selection leaves the
                    // previous path in place.
                    string File = ApriFile.FileName.Trim();
                    if(File != "")
                    {
                        Txt.Text = File.Trim();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Validates the input, takes a backup, then runs the chosen passes in a fixed order:
        /// formulas first, tariffs second. Each pass rewrites the file through rrf.tmp. Every
        /// failure shows a message and returns at once, leaving whatever earlier steps have already
        /// written.
        /// </summary>
        private void Btn_Prosegui_Click(object sender, EventArgs e)
        {
            bool OttimizzaFormule = Chk_OttimizzaFormule.Checked;
            bool OttimizzaTariffe = Chk_OttimizzaTariffe.Checked;
            //---------------------------------------------------------------------------------------------------------------------
            if(OttimizzaFormule == false && OttimizzaTariffe == false)
            {
                // With neither option checked there is nothing to do, so the method stops before
                // the backup counter or any file is touched.
                MessageBox.Show(this, "Attenzione!\n\nNessuna elaborazione tra quelle disponibili è stata attivata!\n\nNon è possibile proseguire in questo istante.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            string File = TxtFileRrf.Text.Trim();
            //---------------------------------------------------------------------------------------------------------------------
            if (File == "")
            {
                MessageBox.Show(this, "Attenzione!\n\nIl nome del file Dei da ottimizzare non è stato configurato.\n\nNon è possibile proseguire in questo istante.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (System.IO.File.Exists(File) == false)
            {
                // The path is checked again here because the text box can be edited freely after
                // loading or browsing.
                MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile rilevare il file da ottimizzare:\n\n" + File + "\n\nNon è possibile proseguire in questo istante.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            KernelDichiarazioni.Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti += 1;
            //---------------------------------------------------------------------------------------------------------------------
            bool Backup_Eseguito = false;
            int I = 0, J = 0;

            try
            {
                // If the configured quantity cannot be converted, the exception reaches the outer
                // catch, which reports it and returns before any backup is made.
                I = Convert.ToInt32(KernelDichiarazioni.Dichiarazioni_Globali.Backup_rrf_Qta_Backup);
                //---------------------------------------------------------------------------------------------------------------------
                string P = File;
                // The base name is lowercased and every ".dei" in it is removed, so
                // "C:\Prj\Casa.DEI" becomes "c:\prj\casa" and the backups are named
                // "c:\prj\casa.dei_N.Bak".
                P = P.ToLower().Replace("." + "dei".ToLower(), "");
                //---------------------------------------------------------------------------------------------------------------------
                string Ext = ".Bak";

                for (J = I; J > 1; J--)
                {
                    if(System.IO.File.Exists(P + ".dei_" + (J - 1).ToString() + Ext))
                    {
                        try
                        {
                            System.IO.File.Copy(P + ".dei_" + (J - 1).ToString() + Ext, P + ".dei_" + J.ToString() + Ext, true);
                            // A successful shift also marks the backup as done, so Backup_Eseguito
                            // only says that at least one copy succeeded, not that the copy of the
                            // current file did.
                            Backup_Eseguito = true;
                        }
                        catch { }
                    }
                }

                if (System.IO.File.Exists(File))
                {
                    try
                    {
                        // Slot 1 always receives the file as it is before this optimisation, and
                        // overwrite is on so the previous slot-1 copy is replaced.
                        System.IO.File.Copy(File, P + ".dei_" + "1" + Ext, true);
                        Backup_Eseguito = true;
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // Reached for errors outside the inner try blocks, such as a bad backup quantity;
                // the file is left untouched.
                MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile eseguire la copia di Backup e di sicurezza del file:\n\n" + File + "\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString() + "\n\nSi consiglia di contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (Backup_Eseguito == false)
            {
                // Stops when not a single copy succeeded, so the passes below never run on a file
                // with no backup at all.
                MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile eseguire la copia di Backup e di sicurezza del file:\n\n" + File + "\n\nSi consiglia di contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            string FileTemp = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "rrf.tmp";
            //---------------------------------------------------------------------------------------------------------------------
            try
            {
                // Clears rrf.tmp from an earlier run so that CreateText starts from an empty file;
                // if it cannot be deleted the method stops before touching the original.
                if (System.IO.File.Exists(FileTemp)) { System.IO.File.Delete(FileTemp); }

            }
            catch
            {
                MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile cancellare e gestire il file temporaneo:\n\n" + FileTemp + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            string F = "";
            // S and T hold lines read during the inner rescans of the formula pass and the tariff
            // pass.
            string S = "";
            string T = "";

            // Voci_F counts the formula configurations left out and Voci_E the tariffs left out;
            // together they decide whether a result is applied and which messages appear.
            int Voci_F = 0;
            int Voci_E = 0;

            // Formula pass. A line holding "</IdFrm><IdEP>" is kept only if some line holding
            // "</IdFrm><IdEnt>" carries the same IdFrm. Every other line is copied through
            // unchanged.
            if (OttimizzaFormule == true)
            {
                //---------------------------------------------------------------------------------------------------------------------
                System.IO.StreamWriter NuovoDeiF = System.IO.File.CreateText(FileTemp);
                // The original is read while the temporary file is written, so the two streams
                // point at different files and the original is not replaced until both are closed.
                System.IO.StreamReader File_F = System.IO.File.OpenText(File);

                while ((F = File_F.ReadLine()) != null)
                {
                    // Prefixing two spaces and then trimming leaves each line stripped of leading
                    // and trailing whitespace, so the rewritten file loses any indentation even on
                    // lines that are kept.
                    F = "  " + F;
                    F = F.Trim();
                    //---------------------------------------------------------------------------------------------------------------------
                    if (F.Contains("</IdFrm><IdEP>") == true)
                    {
                        // A line marked "(Global)" skips the reference search and is always kept.
                        if (F.Contains("(Global)") == false)
                        {
                            // The formula id is what TrovaInXml extracts for the key "i"; the
                            // referencing lines are matched on their "IdFrm" value, and both sides
                            // are trimmed before the comparison.
                            string IdFrm = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("i", F).Trim();
                            //---------------------------------------------------------------------------------------------------------------------
                            if (IdFrm != "")
                            {
                                S = "";

                                bool Trovato_Idfrm = false;

                                // Each candidate line reopens and rescans the whole file from the
                                // top, so the cost grows with the number of candidate lines times
                                // the number of lines in the file.
                                System.IO.StreamReader File_i = System.IO.File.OpenText(File);
                                while ((S = File_i.ReadLine()) != null)
                                {
                                    if (S.Contains("</IdFrm><IdEnt>") == true)
                                    {
                                        string IdFrm_F = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdFrm", S).Trim();
                                        // The first match writes the line and stops the rescan; a
                                        // line with no match is counted and left out of the
                                        // temporary file.
                                        if(IdFrm == IdFrm_F) { NuovoDeiF.WriteLine(F); Trovato_Idfrm = true; break; }
                                    }
                                }
                                // The rescan reader is closed after each candidate so that no
                                // handle is still open when the original is deleted later.
                                File_i.Close(); File_i.Dispose(); File_i = null;

                                if(!Trovato_Idfrm)
                                {
                                    // Configurazione di formula orfana e non più riferita ad alcuna entità, pertanto non viene riportata sul nuovo Dei
                                    Voci_F += 1;
                                }
                            }
                            else
                            {
                                // L'identificativo per qualche problema di Rrf è vuoto
                                NuovoDeiF.WriteLine(F);
                            }
                        }
                        else
                        {
                            // Configurazione Global, deve essere sempre riportata a prescindere dall'uso nel resto del file
                            NuovoDeiF.WriteLine(F);
                        }
                    }
                    else
                    {
                        // Questa riga del file non è una configurazione di EP con Formula e pertanto viene riportata senza modifica
                        NuovoDeiF.WriteLine(F);
                    }
                    //---------------------------------------------------------------------------------------------------------------------
                }
                //---------------------------------------------------------------------------------------------------------------------
                File_F.Close();
                // Both streams are closed before the existence check and the file swap below; the
                // writer must be flushed and released before rrf.tmp is copied.
                File_F.Dispose();
                File_F = null;
                //---------------------------------------------------------------------------------------------------------------------
                NuovoDeiF.Close();
                NuovoDeiF.Dispose();
                NuovoDeiF = null;
                //---------------------------------------------------------------------------------------------------------------------
                System.Windows.Forms.Application.DoEvents();
                //---------------------------------------------------------------------------------------------------------------------
                if (System.IO.File.Exists(FileTemp) == false)
                {
                    // A missing temporary file at this point stops the method with the original
                    // still in place.
                    MessageBox.Show(this, "Attenzione!\n\nIl file temporaneo:\n\n" + FileTemp + "\n\nNon è stato creato!\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //---------------------------------------------------------------------------------------------------------------------
                try
                {
                    // The original is deleted before the copy because File.Copy without the
                    // overwrite flag fails when the target exists; a failure after this point
                    // leaves only rrf.tmp and the slot-1 backup holding the content.
                    System.IO.File.Delete(File);
                }
                catch
                {
                    MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile cancellare il file:\n\n" + File + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //---------------------------------------------------------------------------------------------------------------------
                try
                {
                    // After this copy the file on disk is the pruned version, and the tariff pass
                    // reads that version, so a tariff used only by formula lines removed above
                    // also counts as unused.
                    System.IO.File.Copy(FileTemp, File);
                }
                catch
                {
                    MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile copiare il file temporano da:\n\n" + FileTemp + "\n\na:\n\n" + File + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //---------------------------------------------------------------------------------------------------------------------
                try
                {
                    // rrf.tmp is cleared here so the tariff pass can create it again from empty.
                    System.IO.File.Delete(FileTemp);
                }
                catch
                {
                    MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile cancellare il file temporaneo:\n\n" + FileTemp + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // After this return the formula result is already applied even though the
                    // tariff pass has not run.
                    return;
                }
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (OttimizzaTariffe == true)
            {
                //---------------------------------------------------------------------------------------------------------------------
                System.IO.StreamWriter NuovoDeiT = System.IO.File.CreateText(FileTemp);
                // Tariff pass. A line holding "</IdEP><Tariffa>" is kept only if some line holding
                // "</IdFrm><IdEP>" carries the same IdEP. This pass has no "(Global)" exemption.
                System.IO.StreamReader File_T  = System.IO.File.OpenText(File);

                while ((F = File_T.ReadLine()) != null)
                {
                    // Same trimming as in the formula pass, applied to the file the formula pass
                    // may already have rewritten.
                    F = "  " + F;
                    F = F.Trim();
                    //---------------------------------------------------------------------------------------------------------------------
                    if (F.Contains("</IdEP><Tariffa>") == true)
                    {
                        // The tariff id comes from the "i" key of the tariff line and is compared
                        // with the "IdEP" key of the formula lines, both trimmed.
                        string IdEP = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("i", F).Trim();
                        //---------------------------------------------------------------------------------------------------------------------
                        if (IdEP != "")
                        {
                            T = "";

                            bool Trovato_Idep = false;

                            // As in the formula pass, the whole file is rescanned for each tariff
                            // line.
                            System.IO.StreamReader File_i = System.IO.File.OpenText(File);
                            while ((T = File_i.ReadLine()) != null)
                            {
                                if (T.Contains("</IdFrm><IdEP>") == true)
                                {
                                    string IdEP_SF = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("IdEP", T).Trim();
                                    // A tariff is kept as soon as one formula line names it;
                                    // otherwise it is counted in Voci_E and left out.
                                    if (IdEP == IdEP_SF) { NuovoDeiT.WriteLine(F); Trovato_Idep = true; break; }
                                }
                            }
                            // Closing the rescan reader releases its handle on File before the
                            // swap below.
                            File_i.Close(); File_i.Dispose(); File_i = null;

                            if (!Trovato_Idep)
                            {
                                // Voce di EP orfana e non più riferita ad alcuna formula, pertanto non viene riportata sul nuovo Dei
                                Voci_E += 1;
                            }
                        }
                        else
                        {
                            // L'identificativo per qualche problema di Rrf è vuoto
                            NuovoDeiT.WriteLine(F);
                        }
                    }
                    else
                    {
                        // Questa riga del file non è una configurazione di EP e pertanto viene riportata senza modifica
                        NuovoDeiT.WriteLine(F);
                    }
                    //---------------------------------------------------------------------------------------------------------------------
                }
                //---------------------------------------------------------------------------------------------------------------------
                File_T.Close();
                // Both streams are closed here, but the swap back over the original waits until
                // after the "nothing removed" check.
                File_T.Dispose();
                File_T = null;
                //---------------------------------------------------------------------------------------------------------------------
                NuovoDeiT.Close();
                NuovoDeiT.Dispose();
                NuovoDeiT = null;
                //---------------------------------------------------------------------------------------------------------------------
                System.Windows.Forms.Application.DoEvents();
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (Voci_F == 0 && Voci_E == 0)
            {
                // When neither pass removed anything, the method returns here. A formula pass that
                // ran has already replaced the file with its trimmed copy. The tariff pass output
                // stays in rrf.tmp and is not applied.
                MessageBox.Show(this, "Il file:\n\n" + File + "\n\nNon contiene informazioni ottimizzabili!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (OttimizzaTariffe == true)
            {
                // The tariff swap repeats the formula swap: check that rrf.tmp exists, delete the
                // original, copy rrf.tmp over it, then delete rrf.tmp.
                if (System.IO.File.Exists(FileTemp) == false)
                {
                    MessageBox.Show(this, "Attenzione!\n\nIl file temporaneo:\n\n" + FileTemp + "\n\nNon è stato creato!\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //---------------------------------------------------------------------------------------------------------------------
                try
                {
                    // From here until the copy succeeds, the original path does not exist; the
                    // backup in slot 1 and rrf.tmp are the only copies.
                    System.IO.File.Delete(File);
                }
                catch
                {
                    MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile cancellare il file:\n\n" + File + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //---------------------------------------------------------------------------------------------------------------------
                try
                {
                    // Copy without overwrite, which works because the original was deleted on the
                    // line above.
                    System.IO.File.Copy(FileTemp, File);
                }
                catch
                {
                    MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile copiare il file temporano da:\n\n" + FileTemp + "\n\na:\n\n" + File + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //---------------------------------------------------------------------------------------------------------------------
                try
                {
                    // Removes rrf.tmp so that the next run starts without a leftover temporary
                    // file.
                    System.IO.File.Delete(FileTemp);
                }
                catch
                {
                    MessageBox.Show(this, "Attenzione!\n\nNon è stato possibile cancellare il file temporaneo:\n\n" + FileTemp + "\n\nSi consiglia di riprovare ad avviare questa funzionalità e nel caso in cui il problema persiata contattare l'assistenza ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            //---------------------------------------------------------------------------------------------------------------------
            string Mess = "";
            //---------------------------------------------------------------------------------------------------------------------
            if (Voci_F > 0)
            {
                // The count picks singular or plural wording: Voci_F = 1 gives "1 sola" with text
                // 1002, and Voci_F = 5 gives "Sono state rimosse 5" with text 1001.
                if (Voci_F == 1)
                {
                    Mess = "E' stata rimossa 1 sola " + Kernel_Lingua.cl.Str(1002) + " perchè 'Orfana' e non riferita ad alcuna entità, istanza o materiale.";
                }
                else
                {
                    // Formula and tariff results are reported in separate message boxes, one for
                    // each non-zero count.
                    Mess = "Sono state rimosse " + Voci_F.ToString() + " " + Kernel_Lingua.cl.Str(1001) + " perchè 'Orfane' e non riferite ad alcuna entità, istanza o materiale.";
                }
                //---------------------------------------------------------------------------------------------------------------------
                MessageBox.Show(this, Mess, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //---------------------------------------------------------------------------------------------------------------------
            if (Voci_E > 0)
            {
                // Same singular or plural choice for the removed tariffs, based on Voci_E.
                if (Voci_E == 1)
                {
                    Mess = "E' stata rimossa 1 sola voce di EP (Tariffa) perchè 'Orfana' e non riferita ad alcuna " + Kernel_Lingua.cl.Str(1002);
                }
                else
                {
                    Mess = "Sono state rimosse " + Voci_E.ToString() + " voci di EP (Tariffe) perchè 'Orfane' e non riferite ad alcuna " + Kernel_Lingua.cl.Str(1002);
                }
                //---------------------------------------------------------------------------------------------------------------------
                MessageBox.Show(this, Mess, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //---------------------------------------------------------------------------------------------------------------------
            MessageBox.Show(this, "Ottimizzazione e backup del file:\n\n" + File + "\n\neseguite regolarmente!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            //---------------------------------------------------------------------------------------------------------------------
            this.Close();
            // Close ends the dialog, and Dispose then releases the form and the components it owns
            // through the Dispose override in the designer part.
            this.Dispose();
        }
    }
}
