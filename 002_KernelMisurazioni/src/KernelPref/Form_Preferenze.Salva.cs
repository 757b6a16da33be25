/*
 * Validates the preferences dialog, copies its controls into Dichiarazioni_Globali and the rrd
 * preference store, and then calls RRD.SalvaPreferenze. The other handlers enable or disable
 * dependent controls, open file pickers and other dialogs, and ask for confirmation before risky
 * changes. Salva stops at the first invalid input, shows a message and returns false. The
 * shared-paths button calls it before opening its dialog. Form closing separately stores the
 * price-list paths and the window position without calling Salva. Several handlers only prompt or
 * open pickers while Flag_Caricamento_Dialogo is true, and unchecking a feature box resets its
 * text field, which the save checks rely on.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using rrd = KernelDichiarazioni.RRD;
using Kernel;
using KernelMain;
using Kernel_Lingua;
using KernelDichiarazioni;
using MSXML2;

using System.Xml.Serialization;

namespace KernelPref

{
public partial class Form_Preferenze : System.Windows.Forms.Form
	{
	
/// <summary>
/// Returns true only after every check passes and RRD.SalvaPreferenze has been called. Not every
/// write waits for the checks: the list paths and the two deduction texts are stored before later
/// checks, so a false result can leave those globals already changed.
/// </summary>
private bool Salva()
	{
		
// ------------------------------------------------------
// ------------------------------------------------------
// ------------------------------------------------------

if (ChkDetrazioniFinestre.Checked == true)
	{
	// An enabled deduction with an empty or "0" value needs a Yes/No prompt whose default button
	// is No; No cancels the save and Yes continues. Only the exact texts "" and "0" are caught, so
	// "0,0" goes on to the numeric checks.
	if (this.TxtDetrazioniFinestre.Text == "" || this.TxtDetrazioniFinestre.Text == "0")
		{
		if( System.Windows.Forms.MessageBox.Show(this, cl.Str(5053), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			return false;
		}
	}	
if (ChkDetrazioniMurature.Checked == true)
	{
	// Same rule for the wall deduction, with its own message.
	if (this.TxtDetrazioniMurature.Text == "" || this.TxtDetrazioniMurature.Text == "0")
		{
		if( System.Windows.Forms.MessageBox.Show(this, cl.Str(5054), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			return false;
		}
	}	
	
// ------------------------------------------------------
// ------------------------------------------------------
// ------------------------------------------------------

	if (Dichiarazioni_Globali.Workset_LeggiValori("MM") == false)
		{
		// When Workset_LeggiValori("MM") returns false, the DCF list is switched off and its path
		// cleared; unchecking Chk_Listino also runs Chk_Listino_CheckedChanged, which disables its
		// dependent controls.
		Chk_Listino.Checked = false;
		Txt_Listino.Text = "";

		// A checked spreadsheet list with a blank path stops the save before its path is stored.
		// An unchecked one stores its trimmed text, which its CheckedChanged handler has already
		// emptied.
		if (Txt_Listino_Excel.Text.Trim() == "" && Chk_Listino_Excel.Checked == true)
			{
			System.Windows.Forms.MessageBox.Show(this, cl.Str(1587), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
			}
		// Only in this branch does Salva pass the paths to RRD.SetFileListino; otherwise they are
		// stored when the form closes.
		RRD.SetFileListino(Txt_Listino_Excel.Text.Trim(), "Excel");

		// Same check for the document list, with its own message.
		if (Txt_Listino_Word.Text.Trim() == "" && Chk_Listino_Word.Checked == true)
			{
			System.Windows.Forms.MessageBox.Show(this, cl.Str(1588), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
			}
		RRD.SetFileListino(Txt_Listino_Word.Text.Trim(), "Word");
		}

	// Controllo alcune variabili
	if ( rrd.IsNumeric(Txt_Decimali.Text) == false )
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(1551), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
		}

	// IsNumeric has already passed. Text that is not a whole number, and values below 0 or above 10,
	// are rejected here.
	short nDec;
	// Example: "3" parses to 3 and passes; "11" parses but is out of range, so the second message
	// is shown.
	if ( !short.TryParse(Txt_Decimali.Text, out nDec) || nDec < 0 || nDec > 10 )
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(1552), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
		}
	
// ------------------------------------------------------
// ------------------------------------------------------
	
	Dichiarazioni_Globali.TxtDetrazioniFinestre = TxtDetrazioniFinestre.Text.Trim().Replace(".", ",");
	TxtDetrazioniFinestre.Text = Dichiarazioni_Globali.TxtDetrazioniFinestre;

	Dichiarazioni_Globali.TxtDetrazioniMurature = TxtDetrazioniMurature.Text.Trim().Replace(".", ",");
	// Same normalization for the wall deduction.
	TxtDetrazioniMurature.Text = Dichiarazioni_Globali.TxtDetrazioniMurature;

// ------------------------------------------------------
// ------------------------------------------------------
// ------------------------------------------------------
		
	if (rrd.IsNumeric(TxtDetrazioniFinestre.Text) == false)
		{
		// An unchecked deduction holds "0", set by its CheckedChanged handler, so it still passes
		// these numeric checks.
		System.Windows.Forms.MessageBox.Show(this, cl.Str(5055), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
		}

	if (rrd.IsNumeric(TxtDetrazioniMurature.Text) == false)
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(5056), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
		}

	// Negative values are rejected with the same message for both fields. Zero is accepted, having
	// been confirmed or reset earlier.
	if (Convert.ToDouble(TxtDetrazioniFinestre.Text) < 0)
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(5057), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
		}
	
	if (Convert.ToDouble(TxtDetrazioniMurature.Text) < 0)
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(5057), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
		}	
	
// ------------------------------------------------------
// ------------------------------------------------------
		
	rrd.SetPref("SS",Chk_Separa.Checked);
	// Checkbox states go to the preference store in three groups of keys: no suffix for the
	// general options, E for the _Excel controls and W for the _Word controls.
	rrd.SetPref("MR",Chk_Massimizza.Checked);
	rrd.SetPref("AL",Chk_Listino.Checked);

	rrd.SetPref("SSE",Chk_Separa_Excel.Checked);
	rrd.SetPref("MRE",Chk_Massimizza_Excel.Checked);
	rrd.SetPref("ALE",Chk_Listino_Excel.Checked);

	rrd.SetPref("SSW",Chk_Separa_Word.Checked);
	rrd.SetPref("MRW",Chk_Massimizza_Word.Checked);
	rrd.SetPref("ALW",Chk_Listino_Word.Checked);

	rrd.SetPref("ER",Chk_Riepilogo.Checked); // 19.05.28

	// These options are set as fields of Dichiarazioni_Globali before the final
	// RRD.SalvaPreferenze call, so that call sees them.
	Dichiarazioni_Globali.Apri_Listino_Nei_Computi = ChkApriNeiComputi.Checked;
	Dichiarazioni_Globali.Apri_Listino_Nelle_Anteprime = ChkApriNelleAnteprime.Checked;
	
	Dichiarazioni_Globali.CaricaEtichetteTipi = ChkEtichetteTipi.Checked;
	Dichiarazioni_Globali.CaricaEtichetteMateriali = ChkEtichetteMateriali.Checked;
	
	Dichiarazioni_Globali.ChkDetrazioniFinestre = ChkDetrazioniFinestre.Checked;
	Dichiarazioni_Globali.ChkDetrazioniMurature = ChkDetrazioniMurature.Checked;
	

	// Convert.ToInt16 cannot fail here, because short.TryParse already accepted the same text
	// within 0 to 10.
	Dichiarazioni_Globali.NDecExp = Convert.ToInt16(Txt_Decimali.Text);

	// Maps the chosen label to one of the names Prezzo1 to Prezzo5. If the text matches none of
	// the five labels, Prezzo_DD keeps its previous value.
	if (this.CmbPrezzi.Text == cl.Str(621)) Dichiarazioni_Globali.Prezzo_DD = "Prezzo1";
	if (this.CmbPrezzi.Text == cl.Str(622)) Dichiarazioni_Globali.Prezzo_DD = "Prezzo2";
	if (this.CmbPrezzi.Text == cl.Str(623)) Dichiarazioni_Globali.Prezzo_DD = "Prezzo3";
	if (this.CmbPrezzi.Text == cl.Str(624)) Dichiarazioni_Globali.Prezzo_DD = "Prezzo4";
	if (this.CmbPrezzi.Text == cl.Str(625)) Dichiarazioni_Globali.Prezzo_DD = "Prezzo5";
	try {	    
		// SelectedIndex is -1 when nothing is selected and is stored as is; the catch sets 0 only
		// if reading the index throws.
		Dichiarazioni_Globali.OrdinamentoGriglia = CmbOrdinamento.SelectedIndex;
		}
	catch 
		{
		Dichiarazioni_Globali.OrdinamentoGriglia = 0;
		}
	
	Dichiarazioni_Globali.Backup_rrf_Salva = Chk_Salvataggi.Checked;
	Dichiarazioni_Globali.Backup_rrf_Avviso = Chk_AvvisaBackupEseguito.Checked;
	// Backup counts are stored as trimmed combo text with no numeric check.
	Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi = this.Cmb_Qta_Salvataggi.Text.Trim();
	Dichiarazioni_Globali.Backup_rrf_Qta_Backup = this.Cmb_Qta_Backup.Text.Trim();

	if (TxtValuta.Text == "")
		{
		// An empty currency box falls back to the euro sign and the box is updated to show it.
		// Whitespace-only text is not caught here and is saved as empty after Trim.
		TxtValuta.Text = "€";
		}
	Dichiarazioni_Globali.Valuta = TxtValuta.Text.Trim();
	// ZalviRa_Update and Criteri_Blocchi are reset on every save that passes the checks, whatever
	// their earlier values.
	Dichiarazioni_Globali.ZalviRa_Update = false;
	Dichiarazioni_Globali.App_On_Top = ChkPrimoPiano.Checked;

	Dichiarazioni_Globali.Criteri_Blocchi = 0;
	
	// Chiamo la funzione standard di salvataggio con i parametri globali - per tutti gli applicativi MS
	KernelDichiarazioni.RRD.SalvaPreferenze();

	// Reached only after SalvaPreferenze has been called.
	return true;

	}

private void BtnAssociazioniFile_Click(object sender, EventArgs e)
	{

	// A failed check leaves this form open and the shared-paths dialog unopened. After OK, Close
	// also raises Form_Preferenze_FormClosing, which stores the list paths and the position again.
	if (Salva() == false) return;

	Form_Percorsi_File_Condivisi f = new Form_Percorsi_File_Condivisi("Manuale");
	if ( f.ShowDialog() == DialogResult.OK )
		{
		Close();
		this.Dispose();
		}
	}

/// <summary>
/// Runs on every close, including the Close calls in the button handlers. Each list is checked on
/// its own, so both messages can appear. A checked list with a blank path cancels the close; any
/// other path goes to RRD.SetFileListino. Other edits reach the globals only through Salva, and
/// SalvaPreferenze still runs even when e.Cancel was set.
/// </summary>
private void Form_Preferenze_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
	
	if (Txt_Listino_Excel.Text.Trim() == "" && Chk_Listino_Excel.Checked == true)
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(1587), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		e.Cancel = true;
		}
	else
		{
		RRD.SetFileListino(Txt_Listino_Excel.Text.Trim(), "Excel");
		}

	if (Txt_Listino_Word.Text.Trim() == "" && Chk_Listino_Word.Checked == true)
		{
		System.Windows.Forms.MessageBox.Show(this, cl.Str(1588), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		e.Cancel = true;
		}
	else
		{
		RRD.SetFileListino(Txt_Listino_Word.Text.Trim(), "Word");
		}

	// Left and Top are stored under XPref and YPref before the save call so the position is
	// included.
	rrd.SetXY("XPref", this.Left);
	rrd.SetXY("YPref", this.Top);
	 
	RRD.SalvaPreferenze();

	}

private void Btn_CambioLingua_Click(object sender, EventArgs e)
	{

	Form_Scelta_Lingua f = new Form_Scelta_Lingua();
	f.ShowDialog();
	// The language dialog's result is ignored; this form closes only when the Cambio_Lingua global
	// is true after the dialog returns.
	if (KernelDichiarazioni.Dichiarazioni_Globali.Cambio_Lingua == true)
		
		{
		Close();
		Dispose();
		}

	}

private void Btn_Colori_Click(object sender, EventArgs e)
	{

	Form_ConfigColori f = new Form_ConfigColori();
	// Closes only when the colour dialog returns OK. Salva is not called, so unsaved edits here do
	// not reach the globals.
	if ( f.ShowDialog() == DialogResult.OK )
		{

		Close();
		this.Dispose();
		}
	}

/// <summary>
/// ApriFile is one dialog shared by the three list pickers, so each handler resets FileName,
/// InitialDirectory, Filter and Title every time; otherwise the previous picker's settings would
/// carry over. The current path seeds the dialog, and if Path.GetDirectoryName or GetFileName
/// throws, the empty default is kept and the dialog still opens. Cancel leaves the text unchanged.
/// </summary>
private void Btn_Listino_Click(System.Object sender, System.EventArgs e)
	{
	string p = "";
	
	p = Txt_Listino.Text.Trim();

	string Dir_File_Primus = "";
	string File_Primus = "";

	try {Dir_File_Primus=System.IO.Path.GetDirectoryName(p);} catch {}
	try {File_Primus=System.IO.Path.GetFileName(p);} catch {}

	ApriFile.FileName = File_Primus;
	ApriFile.InitialDirectory = Dir_File_Primus;
	ApriFile.Filter="Document Computation Format (*.dcf)|*.dcf|Tutti i file (*.*)|*.*";
	ApriFile.Title = "Selezionare il listino PriMus di ACCA Software (File in formato DCF)";

	if (ApriFile.ShowDialog()==System.Windows.Forms.DialogResult.OK)
		{
		Txt_Listino.Text = ApriFile.FileName;
		}

	}
/// <summary>
/// Same flow for the spreadsheet list, filtered to .xlsx and .xls.
/// </summary>
private void Btn_Listino_Excel_Click(System.Object sender, System.EventArgs e)
	{
	string p = "";
	
	p = Txt_Listino_Excel.Text.Trim();

	string Dir_File_Primus = "";
	string File_Primus = "";

	try {Dir_File_Primus=System.IO.Path.GetDirectoryName(p);} catch {}
	try {File_Primus=System.IO.Path.GetFileName(p);} catch {}

	ApriFile.FileName = File_Primus;
	ApriFile.InitialDirectory = Dir_File_Primus;
	ApriFile.Title = "Selezionare il listino Excel di Microsoft (File in formato Xlsx o Xls)";
	ApriFile.Filter=cl.Str(1561) + " (*.xlsx)|*.xlsx|Excel 2003 - 2007 (*.xls)|*.xls";

	if (ApriFile.ShowDialog()==System.Windows.Forms.DialogResult.OK)
		{
		Txt_Listino_Excel.Text = ApriFile.FileName;
		}

	}

/// <summary>
/// Same flow for the document list, filtered to .docx and .doc.
/// </summary>
private void Btn_Listino_Word_Click(System.Object sender, System.EventArgs e)
	{
	string p = "";
	
	p = Txt_Listino_Word.Text.Trim();

	string Dir_File_Primus = "";
	string File_Primus = "";

	try {Dir_File_Primus=System.IO.Path.GetDirectoryName(p);} catch {}
	try {File_Primus=System.IO.Path.GetFileName(p);} catch {}

	ApriFile.FileName = File_Primus;
	ApriFile.InitialDirectory = Dir_File_Primus;
	ApriFile.Filter=cl.Str(1562) + " (*.docx)|*.docx|Word 2003 - 2007 (*.doc)|*.doc";
	ApriFile.Title = "Selezionare il listino Word di Microsoft (File in formato Docs o Doc)";

	if (ApriFile.ShowDialog()==System.Windows.Forms.DialogResult.OK)
		{
		Txt_Listino_Word.Text = ApriFile.FileName;
		}
	}

	
/// <summary>
/// Unchecking clears the path and disables the path box, the picker button and the two open-list
/// options. Checking enables them. While Flag_Caricamento_Dialogo is true and no path is set, it
/// also opens the picker at once by calling its click handler with null arguments, which that
/// handler never reads. If the picker is cancelled, the box stays checked with an empty path.
/// </summary>
private void Chk_Listino_CheckedChanged(System.Object sender, System.EventArgs e)
	{
	
	if (Chk_Listino.Checked == false)
		{
		Txt_Listino.Text = "";
		Txt_Listino.Enabled = false;
		Btn_Listino.Enabled = false;
		ChkApriNeiComputi.Enabled = false;
		ChkApriNelleAnteprime.Enabled = false;
		}
	else
		{
		Txt_Listino.Enabled = true;
		Btn_Listino.Enabled = true;
		ChkApriNeiComputi.Enabled = true;
		ChkApriNelleAnteprime.Enabled = true;
		if (Flag_Caricamento_Dialogo == true)
			{
			if (Txt_Listino.Text == "")
					{
					this.Btn_Listino_Click(null, null);
					}
			}
		}
		
	}
	
	/// <summary>
	/// Same pattern for the spreadsheet list; a checked box with an empty path is later refused by
	/// Salva and by FormClosing.
	/// </summary>
	private void Chk_Listino_Excel_CheckedChanged(System.Object sender, System.EventArgs e)
	{
	
	if (Chk_Listino_Excel.Checked == false)
		{
		Txt_Listino_Excel.Text = "";
		Txt_Listino_Excel.Enabled = false;
		Btn_Listino_Excel.Enabled = false;
		}
	else
		{
		Txt_Listino_Excel.Enabled = true;
		Btn_Listino_Excel.Enabled = true;
		if (Flag_Caricamento_Dialogo == true)
			{
			if (Txt_Listino_Excel.Text == "")
					{
					this.Btn_Listino_Excel_Click(null, null);
					}
			}
		}
		
	}

	/// <summary>
	/// Same pattern for the document list.
	/// </summary>
	private void Chk_Listino_Word_CheckedChanged(System.Object sender, System.EventArgs e)
	{
	
	if (Chk_Listino_Word.Checked == false)
		{
		Txt_Listino_Word.Text = "";
		Txt_Listino_Word.Enabled = false;
		Btn_Listino_Word.Enabled = false;
		}
	else
		{
		Txt_Listino_Word.Enabled = true;
		Btn_Listino_Word.Enabled = true;
		if (Flag_Caricamento_Dialogo == true)
			{
			if (Txt_Listino_Word.Text == "")
					{
					this.Btn_Listino_Word_Click(null, null);
					}
			}
		}
		
	}
	
// -----------------------------------------------------
// -----------------------------------------------------
// -----------------------------------------------------

private void Btn_Upg_Ep_Click(object sender, EventArgs e)
	{
	// When New_Test_Conformità_Unita returns true, nothing else happens. Otherwise
	// Ripristino_Unita runs after the update dialog whatever its result, and only OK closes this
	// form.
	if (KernelMain.Form_Main.New_Test_Conformità_Unita() == true) return;
	Form_UpdateEp f = new Form_UpdateEp();
	if (f.ShowDialog() == DialogResult.OK)
		{
		KernelMain.Form_Main.Ripristino_Unita();
		Close();
		this.Dispose();
		}
	else
		{
		KernelMain.Form_Main.Ripristino_Unita();
		}
	}
/// <summary>
/// The label and text box follow the check. Checking while Flag_Caricamento_Dialogo is true asks
/// for confirmation with No as the default; the message adds the current wall value with " m2" when
/// that deduction is also on. No unchecks the box, which re-enters this handler through the else
/// branch and sets the text back to "0".
/// </summary>
private void ChkDetrazioniFineste_CheckedChanged(object sender, EventArgs e)
	{
	LblDetrazioniFineste.Enabled = ChkDetrazioniFinestre.Checked;
	TxtDetrazioniFinestre.Enabled = ChkDetrazioniFinestre.Checked;
	
	if (ChkDetrazioniFinestre.Checked == true)
		{
		if (Flag_Caricamento_Dialogo == true)
			{
			string MsgD = cl.Str(5059);
			if (ChkDetrazioniMurature.Checked == true)
				{
				MsgD += cl.Str(5060) + TxtDetrazioniMurature.Text + " m2";
				
				}
			MsgD = MsgD + "\n\n\n" + cl.Str(5061);
			if	(MessageBox.Show(this, MsgD, cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
				ChkDetrazioniFinestre.Checked = false;
				return;
				}
			}
		}
	else
		{
		TxtDetrazioniFinestre.Text = "0";
		}
	}

/// <summary>
/// Mirrors the window handler. The prompt is built from fixed text pieces, with one more piece when
/// window deductions are also on, and No again resets the text to "0" through re-entry.
/// </summary>
private void ChkDetrazioniMurature_CheckedChanged(object sender, EventArgs e)
	{
	LblDetrazioniMurature.Enabled = ChkDetrazioniMurature.Checked;
	TxtDetrazioniMurature.Enabled = ChkDetrazioniMurature.Checked;
	
	if (ChkDetrazioniMurature.Checked == true)
		{
		if (Flag_Caricamento_Dialogo == true)
			{
			string MsgD = cl.Str(5062);
			if (ChkDetrazioniFinestre.Checked == true)
				{
				MsgD += cl.Str(5063);
				}
			MsgD= MsgD + cl.Str(5064) + cl.Str(5065);
			MsgD = MsgD + "\n\n\n" + cl.Str(5066);
			if	(MessageBox.Show(this, MsgD, cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
				ChkDetrazioniMurature.Checked = false;
				return;
				}
			}
		}
	else
		{
		TxtDetrazioniMurature.Text = "0";
		}
	
	}

private void Chk_Salvataggi_CheckedChanged(object sender, EventArgs e)
	{

	// Warns only while Flag_Caricamento_Dialogo is true and the box is being unchecked. No
	// re-checks it, which re-enters this handler without a prompt. Upg_Dialogo runs in both calls,
	// so the backup controls end up matching the final state.
	if (Flag_Caricamento_Dialogo == true)
		if (Chk_Salvataggi.Checked == false)
			{
			string MsgD = "Attenzione!" + "\n\n";
			MsgD += "La disattivazione della copia di backup dei file Dei è una scelta sconsigliata";
			MsgD += " in particolare in presenza di reti e cartelle condivise su server con latenze, connessioni remote instabili o archiviazioni in cloud.";
			MsgD += "\n\n";
			MsgD += "Confermate la scelta di voler disattivare questa opzione?";
			if	(MessageBox.Show(this, MsgD, cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
				Chk_Salvataggi.Checked = true;
				}
			}

	Upg_Dialogo();

	}

private void Upg_Dialogo()
	{
	
	// Ties the backup-notice checkbox and both quantity combos to Chk_Salvataggi; disabled combos
	// keep their text, which Salva still stores.
	Chk_AvvisaBackupEseguito.Enabled = Chk_Salvataggi.Checked;
	Cmb_Qta_Salvataggi.Enabled = Chk_Salvataggi.Checked;
	Cmb_Qta_Backup.Enabled = Chk_Salvataggi.Checked;

	}

private void ChkSoftwareUpdate_CheckedChanged(object sender, EventArgs e)
	{
	
	// Unlike the other prompts, this one does not test Flag_Caricamento_Dialogo, so any uncheck
	// shows it. No re-checks the box, which re-enters with Checked true and shows nothing. Salva
	// does not read this box.
	if (ChkSoftwareUpdate.Checked == false)
		{
		string MsgD = "Attenzione!" + "\n\n";
		MsgD += "La disattivazione degli aggiornamenti automatici è una scelta sconsigliata.";
		MsgD += "\n\n";

		MsgD += "IMPORTANTE!" + " ";
		MsgD += "Disattivando questa opzione nel tempo non si riceveranno più aggiornamenti automatici minori";
		MsgD += " ma anche di release rilasciate da BRANELOR Software.";
		MsgD += "\n\n";
		MsgD += "L'aggiornamento andrà fatto manualmente e la sua disattivazione è sconsigliata.";
		MsgD += "\n\n";

		MsgD += "Confermate la scelta di voler disattivare questa opzione?";
		if	(MessageBox.Show(this, MsgD, cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
			ChkSoftwareUpdate.Checked = true;
			}
		}
	}


private void Btn_Utility_RRF_Click(object sender, EventArgs e)
	{

	// Opens the utility dialog modally and ignores its result; this form stays open.
	Form_Utility_RRF f = new Form_Utility_RRF();
	f.ShowDialog();
	}

private void Btn_IFC_Default_Click(object sender, EventArgs e)
	{
	}
	
/// <summary>
/// Needs at least one element selected in the active Revit UI document; with none selected, it
/// shows a stop message and returns. The long prompt shows the current Txt_Ifc value and defaults
/// to No.
/// </summary>
private void Btn_Rileva_Click(object sender, EventArgs e)
	{

	// Primo controllo: Selezione oggetto in Revit
	if (RRD.Revit.UIDoc.Selection.GetElementIds().Count == 0)
		{
		MessageBox.Show("Per utilizzare questa funzione si rende necessaria la preventiva selezione in Revit di una entità 'IFC' in cui poter selezionare il nome del parametro da utilizzare come 'Categoria' e 'Tipo' di riferimento." + "\n\n" + "Uscire, selezionare una entità IFC e riavviare questa funzione.", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
		return;
		}
	
	
	// Secondo
	
	if	(MessageBox.Show("Attenzione! - Richiesta per l’operatore." + "\n\n" +
						"Sarà richiesto di selezionare con cura il parametro da utilizzare come riferimento futuro" + " " +
						"per indicare all'applicazione quale sarà, per questo specifico progetto, il parametro IFC da interpretare come" + " ‘" + "Categoria e Tipo" + "’ " + "(Famiglia Revit) per poter" + " " +
						"'" + "riconoscere configurare e computare in modo corretto ed univoco" + "'" + " " + "l'entità IFC selezionata." + "\n\n" + "" +

						"Nota!" + "\n\n" +
						
						"La eventuale modifica di questo parametro è RETROATTIVA e quindi se modificato in '" + "Corso d'opera" + "'" + " " +
						"potrebbe" + " " + "AZZERARE" + " " + "e" + " " + "VANIFICARE" + " " + "tutte le eventuali associazioni e configurazioni" + " " +
						"esistenti e fatte in precedenza in questo progetto." + "\n\n" +
						
						"Si consiglia di utilizzare questa configurazione in ciascun progetto IFC gestito configurandolo" + " " + 
						"possibilmente una sola volta e sin dall'inizio." + "\n\n" +
						"Il valore attualmente configurato e: " + Txt_Ifc.Text + "\n\n" +

						"Desiderate proseguire con la configurazione dei questo parametro (Pset) di riferimento per i computi futuri di questo " +
						"progetto in questo istante?"
						, 
						cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
		{

		MessageBox.Show("Accertarsi di selezionare un parametro presente in TUTTE le entità del file IFC che si intendano gestire!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
		// ParametroSelezionato is cleared before LeggiParametri and read back afterwards, so a
		// call that sets nothing leaves x empty and Txt_Ifc unchanged.
		Dichiarazioni_Globali.ParametroSelezionato = "";
		KernelDichiarazioni.RRD_Revit.LeggiParametri(false, "", true, false, false, false);

		string x = Dichiarazioni_Globali.ParametroSelezionato.Trim();
		// Every "p$" is removed and the result trimmed; for example, "p$Name " becomes "Name".
		x = x.Replace("p$", "").Trim();
		if (x != "")
			{
			Txt_Ifc.Text = x;
			}
		}
	}

private void Txt_Ifc_TextChanged(object sender, EventArgs e)
	{
	}
	
private void CmbValuta_SelectedIndexChanged(object sender, EventArgs e)
	{
	// Maps each fixed label to the text saved as Valuta; an unlisted label leaves TxtValuta as it
	// was.
	if (CmbValuta.Text == "€ (Euro)") TxtValuta.Text = "€";
	if (CmbValuta.Text == "$ Inglese (Stati uniti)") TxtValuta.Text = "$";
	if (CmbValuta.Text == "£ Inglese (Regno unito)") TxtValuta.Text = "£";
	if (CmbValuta.Text == "CHF (Franco Svizzero)") TxtValuta.Text = "F";
	if (CmbValuta.Text == "CHF (Italiano Svizzero)") TxtValuta.Text = "I";
	if (CmbValuta.Text == "CHF (Tedesco Svizzero)") TxtValuta.Text = "T";
	if (CmbValuta.Text == "CHF (Svizzero)") TxtValuta.Text = "S";
	}


// ---------
// PRIMUS DCF
// ---------

	private void Chk_PriMus_DCF_CheckedChanged(object sender, EventArgs e)
		{

		}

// ---------
// MAGICAD
// ---------
		
	private void Chk_MagiCAD_CheckedChanged(object sender, System.EventArgs e)
		{
		// All handling of this checkbox is delegated to Gestione_MagiCAD.
		Gestione_MagiCAD();
		}
		
	private void Chk_MagiCAD_Tariffa_i_CheckedChanged(object sender, System.EventArgs e)
		{
		// Each of the four fields has an _i and a _t variant whose last argument is "I" or "T".
		// The checkbox handlers pass false and the button handlers pass true as the fifth
		// argument; the other arguments are identical.
		Selezione_Param_MagiCAD(Chk_MagiCAD_Tariffa_i, "Codice tariffa", Lbl_MagiCAD_Tariffa_Parametro_i, Lbl_MagiCAD_Tariffa_Valore_i, false, "I");
		}
	
	private void Chk_MagiCAD_Tariffa_t_CheckedChanged(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Tariffa_t, "Codice tariffa", Lbl_MagiCAD_Tariffa_Parametro_t, Lbl_MagiCAD_Tariffa_Valore_t, false, "T");
		}	

	private void Btn_MagiCAD_Tariffa_i_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Tariffa_i, "Codice tariffa", Lbl_MagiCAD_Tariffa_Parametro_i, Lbl_MagiCAD_Tariffa_Valore_i, true, "I");
		}
	
	private void Btn_MagiCAD_Tariffa_t_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Tariffa_t, "Codice tariffa", Lbl_MagiCAD_Tariffa_Parametro_t, Lbl_MagiCAD_Tariffa_Valore_t, true, "T");
		}	






	private void Chk_MagiCAD_Desc_Sintetica_i_CheckedChanged(object sender, System.EventArgs e)
		{
		// Same pairing for "Descrizione sintetica".
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Sintetica_i, "Descrizione sintetica", Lbl_MagiCAD_Desc_Sintetica_Parametro_i, Lbl_MagiCAD_Desc_Sintetica_Valore_i, false, "I");
		}
	
	private void Chk_MagiCAD_Desc_Sintetica_t_CheckedChanged(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Sintetica_t, "Descrizione sintetica", Lbl_MagiCAD_Desc_Sintetica_Parametro_t, Lbl_MagiCAD_Desc_Sintetica_Valore_t, false, "T");
		}	

	private void Btn_MagiCAD_Desc_Sintetica_i_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Sintetica_i, "Descrizione sintetica", Lbl_MagiCAD_Desc_Sintetica_Parametro_i, Lbl_MagiCAD_Desc_Sintetica_Valore_i, true, "I");
		}
	
	private void Btn_MagiCAD_Desc_Sintetica_t_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Sintetica_t, "Descrizione sintetica", Lbl_MagiCAD_Desc_Sintetica_Parametro_t, Lbl_MagiCAD_Desc_Sintetica_Valore_t, true, "T");
		}	






	private void Chk_MagiCAD_Desc_Breve_i_CheckedChanged(object sender, System.EventArgs e)
		{
		// Same pairing for "Descrizione breve".
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Breve_i, "Descrizione breve", Lbl_MagiCAD_Desc_Breve_Parametro_i, Lbl_MagiCAD_Desc_Breve_Valore_i, false, "I");
		}
	
	private void Chk_MagiCAD_Desc_Breve_t_CheckedChanged(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Breve_t, "Descrizione breve", Lbl_MagiCAD_Desc_Breve_Parametro_t, Lbl_MagiCAD_Desc_Breve_Valore_t, false, "T");
		}	

	private void Btn_MagiCAD_Desc_Breve_i_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Breve_i, "Descrizione breve", Lbl_MagiCAD_Desc_Breve_Parametro_i, Lbl_MagiCAD_Desc_Breve_Valore_i, true, "I");
		}
	
	private void Btn_MagiCAD_Desc_Breve_t_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Breve_t, "Descrizione breve", Lbl_MagiCAD_Desc_Breve_Parametro_t, Lbl_MagiCAD_Desc_Breve_Valore_t, true, "T");
		}		
		
		
		
		

	private void Chk_MagiCAD_Desc_Estesa_i_CheckedChanged(object sender, System.EventArgs e)
		{
		// Same pairing for "Descrizione estesa".
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Estesa_i, "Descrizione estesa", Lbl_MagiCAD_Desc_Estesa_Parametro_i, Lbl_MagiCAD_Desc_Estesa_Valore_i, false, "I");
		}
	
	private void Chk_MagiCAD_Desc_Estesa_t_CheckedChanged(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Estesa_t, "Descrizione estesa", Lbl_MagiCAD_Desc_Estesa_Parametro_t, Lbl_MagiCAD_Desc_Estesa_Valore_t, false, "T");
		}	

	private void Btn_MagiCAD_Desc_Estesa_i_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Estesa_i, "Descrizione estesa", Lbl_MagiCAD_Desc_Estesa_Parametro_i, Lbl_MagiCAD_Desc_Estesa_Valore_i, true, "I");
		}
	
	private void Btn_MagiCAD_Desc_Estesa_t_Click(object sender, System.EventArgs e)
		{
		Selezione_Param_MagiCAD(Chk_MagiCAD_Desc_Estesa_t, "Descrizione estesa", Lbl_MagiCAD_Desc_Estesa_Parametro_t, Lbl_MagiCAD_Desc_Estesa_Valore_t, true, "T");
		}		


	}
}
