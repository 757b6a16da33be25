/*
 * Validates a measurement formula being edited in a Revit form and previews its results. It runs
 * the four measure-field checks on the first selected element and reads the compute value left in
 * the shared Dichiarazioni_Globali state. From that value it shows a quantity, unit price and
 * total, or launches a full export preview into a temporary Office file. The global flags
 * Anteprima, TestMisurazione and Qucik_Computo are set around these calls and reset afterwards, so
 * other code can tell a simulation from a real compute. It also keeps the formula grid's sort and
 * selection across reloads, toggles an enlarged header layout, warns about parameters resolved
 * more than once, and receives tariffs that are dropped in or passed through the clipboard or a
 * link box.
 */
using Autodesk.Revit.DB;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace KernelMisurazioni
{
	public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
	{
		/// <summary>
		/// The check runs only for Tipo 'F' or 'E' with an open UI document and at least one fully
		/// displayed grid row; otherwise it returns true without checking. It returns false if a
		/// field check fails, or if the compute value is still zero and the user declines or is in
		/// user-test mode.
		/// </summary>
		private bool TestSingolaMisurazione()
		{
			if ((Tipo == 'F' || Tipo == 'E') && KernelDichiarazioni.RRD.Revit.UIDoc != null)
			{
				if (GridFormule.DisplayedRowCount(includePartialRow: false) > 0)
				{
					// Starting at zero means a zero after the loop shows that no field check
					// produced a value. An empty selection skips the loop and leads straight to
					// the zero-value warning.
					KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo = 0.0;
					// The quick-compute flag is saved here and put back after the loop, also when
					// an early return leaves the loop.
					bool qucik_Computo = KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo;
					KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo = true;
					// These flags are cleared to false in the finally block rather than restored,
					// so callers must not depend on their earlier values.
					KernelDichiarazioni.Dichiarazioni_Globali.Anteprima = true;
					KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione = true;
					KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = TxNomeFrm.Text.Trim();
					try
					{
					foreach (ElementId elementId in KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds())
					{
						KernelDichiarazioni.RRD.Simulazione_Elemento = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(elementId);
						// The value is reset per element, but the break below means only the first
						// element of the selection is ever simulated.
						KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo = 0.0;
						if (!VerificaCampo(TxParUg))
						{
							return false;
						}
						if (!VerificaCampo(TxLunghezza))
						{
							return false;
						}
						if (!VerificaCampo(TxLarghezza))
						{
							return false;
						}
						if (!VerificaCampo(TxHPeso))
						{
							return false;
						}
						// The loop stops after the first element whose four fields all pass.
						break;
					}
					}
					finally
					{
					KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
					KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo = qucik_Computo;
					KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione = false;
					KernelDichiarazioni.Dichiarazioni_Globali.Anteprima = false;
					}
					// The zero test runs after the finally block, so the global flags are already
					// reset while the message boxes are shown.
					if (KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo == 0.0)
					{
						// Gestione_Anteprima sets TestMisurazioneUtente; in that mode a zero
						// result is a plain error and returns false. Otherwise the user may keep
						// the formula, with No as the default button.
						if (!KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazioneUtente)
						{
							if (MessageBox.Show(this, "Attenzione!\n\nLa simulazione del computo parziale dell'entità in configurazione non ha restituito alcun valore!\n\nE' probabile che la configurazione attuale di questa formula non sia stata completata, contenga una sintassi non corretta o che faccia riferimento a parametri Revit senza alcun valore, se ne consiglia la revisione.\n\nDesiderate proseguire ugualmente? (Si consiglia di rispondere 'No')", Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
							{
								return false;
							}
							// Choosing Yes falls through to return true, so the formula is
							// accepted despite the zero result.
							MessageBox.Show(this, "Avendo scelto di proseguire comunque archiviando questa configurazione diventa consigliabile eseguire eventualmente una ‘Anteprima’ del computo delle entità attualmente selezionate!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show(this, "Attenzione!\n\nLa simulazione del computo parziale dell'entità in configurazione non ha restituito alcun valore!\n\nE' probabile che la configurazione attuale di questa formula non sia stata completata, contenga una sintassi non corretta o che faccia riferimento a parametri Revit senza alcun valore, se ne consiglia la revisione!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
					}
				}
			}
			return true;
		}

		private void GridFormule_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// When the label reads Str(2088), a click runs the single-formula preview. Otherwise it
		/// exports the selected entities into a preview Office file. A right click first turns
		/// quick-compute off, and it is not turned back on here. A left click while quick-compute
		/// is already off only adds an information message before the export.
		/// </summary>
		private void LblAnteprima_MouseDown(object sender, MouseEventArgs e)
		{
			if (LblAnteprima.Text != Kernel_Lingua.cl.Str(2088))
			{
				if (e.Button == MouseButtons.Left && !KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo)
				{
					MessageBox.Show(Kernel_Lingua.cl.Str(4830), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				if (e.Button == MouseButtons.Right)
				{
					KernelDichiarazioni.Dichiarazioni_Globali.Qucik_Computo = false;
				}
			}
			if (LblAnteprima.Text == Kernel_Lingua.cl.Str(2088))
			{
				Gestione_Anteprima();
				return;
			}
			// The export needs at least one fully visible formula row.
			if (GridFormule.DisplayedRowCount(includePartialRow: false) == 0)
			{
				MessageBox.Show(this, Kernel_Lingua.cl.Str(5050), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione = false;
			string ultimoComputoGenerato = KernelDichiarazioni.Dichiarazioni_Globali.UltimoComputoGenerato;
			// The preview path is the program folder plus a localized name, and the extension is
			// appended later. For example, folder "D\" and name "N" become "d\n.xlsx" once the
			// path is lowercased for the registry.
			string fileAnteprima = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + Kernel_Lingua.cl.Str(1982);
			KernelDichiarazioni.Dichiarazioni_Globali.EstensioneFileDiComputoOffice = "";
			string estensioneProgetto = "";
			// The extension is cleared and then set, so it always ends up as ".Xlsx" here.
			// estensioneProgetto stays empty, so the project path is just FilePath plus FileName.
			KernelDichiarazioni.Dichiarazioni_Globali.EstensioneFileDiComputoOffice = ".Xlsx";
			try
			{
				// Any failure while writing the project path to the registry is swallowed, and the
				// export still runs.
				string percorsoProgetto = KernelDichiarazioni.RRD.Revit.FilePath + KernelDichiarazioni.RRD.Revit.FileName + estensioneProgetto;
				KernelDichiarazioni.Dichiarazioni_Globali.RkParametri.SetValue("Ultimo progetto computato", percorsoProgetto.Trim());
				KernelDichiarazioni.Dichiarazioni_Globali.RkParametri.SetValue("Ultimo file DCF generato", percorsoProgetto.Trim());
			}
			catch
			{
			}
			TopMost = false;
			fileAnteprima += KernelDichiarazioni.Dichiarazioni_Globali.EstensioneFileDiComputoOffice;
			// The user's last Office output path is saved, replaced by the preview path for the
			// export, and written back afterwards, so the preview does not become the recorded
			// last output. The value read here overwrites the local taken from
			// UltimoComputoGenerato at the start, so that global ends up holding the registry
			// value.
			ultimoComputoGenerato = KernelDichiarazioni.Dichiarazioni_Globali.RkParametri.GetValue("Ultimo file Office generato", "").ToString().Trim();
			KernelDichiarazioni.Dichiarazioni_Globali.RkParametri.SetValue("Ultimo file Office generato", fileAnteprima.ToLower());
			// Anteprima is true only for the duration of the export call.
			KernelDichiarazioni.Dichiarazioni_Globali.Anteprima = true;
			KernelMain.Form_Main.BIM_Esporta_Misurazioni();
			KernelDichiarazioni.Dichiarazioni_Globali.Anteprima = false;
			KernelDichiarazioni.Dichiarazioni_Globali.RkParametri.SetValue("Ultimo file Office generato", ultimoComputoGenerato);
			KernelDichiarazioni.Dichiarazioni_Globali.UltimoComputoGenerato = ultimoComputoGenerato;
		}

		/// <summary>
		/// Only acts in the label's Str(2088) mode. It runs the formula check in user-test mode,
		/// ignores its bool result, and relies on the global compute value instead. Nothing is
		/// shown unless that value is greater than zero, which also rules out NaN.
		/// </summary>
		private void Gestione_Anteprima()
		{
			if (!(LblAnteprima.Text == Kernel_Lingua.cl.Str(2088)))
			{
				return;
			}
			KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazioneUtente = true;
			TestSingolaMisurazione();
			KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazioneUtente = false;
			KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
			if (!(KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo > 0.0))
			{
				return;
			}
			double quantita = KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo;
			double prezzoUnitario;
			// The price is parsed with the current culture; text that fails to parse leaves the
			// price at 0, so the total is 0. Example: a quantity of 12.5 and a price of 8 give a
			// total of 100, and each figure is passed through Tronca with NDecExp decimals before
			// display.
			double.TryParse(TxPrezzo.Text, out prezzoUnitario);
			double importoComplessivo = quantita * prezzoUnitario;
			string testoQuantita = KernelDichiarazioni.Dichiarazioni_Globali.Tronca(quantita, KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString();
			string testoPrezzoUnitario = KernelDichiarazioni.Dichiarazioni_Globali.Tronca(prezzoUnitario, KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString();
			string testoImportoComplessivo = KernelDichiarazioni.Dichiarazioni_Globali.Tronca(importoComplessivo, KernelDichiarazioni.Dichiarazioni_Globali.NDecExp).ToString();
			// With more than one element selected, the message names the Id of the first selected
			// element, which is the one TestSingolaMisurazione simulated. It falls back to the
			// generic note if no Id text is obtained.
			if (KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().Count > 1)
			{
				string idElemento = "";
				foreach (ElementId elementId in KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds())
				{
					idElemento = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(elementId).Id.ToString();
					break;
				}
				if (!(idElemento != ""))
				{
					MessageBox.Show(this, "La verifica dei criteri attualmente configurati restituisce i seguenti valori indicativi:\n\n · Quantità elaborata:\t" + testoQuantita + "\n · Importo unitario:\t" + testoPrezzoUnitario + " €uro\n · Importo complessivo:\t" + testoImportoComplessivo + " €uro\n\nConfigurazione convalidata!\n\nNota:\n\nQuesti valori sono riferiti ESCLUSIVAMENTE all'entità attualmente selezionata e in editazione!", "Anteprima e verifica indicativa dei criteri configurati.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(this, "La verifica dei criteri attualmente configurati restituisce i seguenti valori indicativi:\n\n · Quantità elaborata:\t" + testoQuantita + "\n · Importo unitario:\t" + testoPrezzoUnitario + " €uro\n · Importo complessivo:\t" + testoImportoComplessivo + " €uro\n\nConfigurazione convalidata!\n\nNota:\n\nQuesti valori sono riferiti ESCLUSIVAMENTE all'entità nella selezione attiva avente Id univoco: " + idElemento + "!", "Anteprima e verifica indicativa dei criteri configurati.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, "La verifica dei criteri attualmente configurati restituisce i seguenti valori indicativi:\n\n · Quantità elaborata:\t" + testoQuantita + "\n · Importo unitario:\t" + testoPrezzoUnitario + " €uro\n · Importo complessivo:\t" + testoImportoComplessivo + " €uro\n\nConfigurazione convalidata!\n\nNota:\n\nQuesti valori sono riferiti ESCLUSIVAMENTE all'entità attualmente selezionata e in editazione!", "Anteprima e verifica indicativa dei criteri configurati.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// A click on this field, and on the other measure and description fields, resets the menu
		/// state to "Standard" with an empty header; the WBS and header fields only set the type.
		/// </summary>
		private void TxParUg_Click(object sender, EventArgs e)
		{
			Intestazione_Menu = "";
			TipoMenu = "Standard";
		}

		private void TxLunghezza_Click(object sender, EventArgs e)
		{
			Intestazione_Menu = "";
			TipoMenu = "Standard";
		}

		private void TxDescrizione_Click(object sender, EventArgs e)
		{
			Intestazione_Menu = "";
			TipoMenu = "Standard";
		}

		private void TxLarghezza_Click(object sender, EventArgs e)
		{
			Intestazione_Menu = "";
			TipoMenu = "Standard";
		}

		private void TxHPeso_Click(object sender, EventArgs e)
		{
			Intestazione_Menu = "";
			TipoMenu = "Standard";
		}

		private void txWBS_Click(object sender, EventArgs e)
		{
			TipoMenu = "Standard";
		}

		/// <summary>
		/// The button text tracks the state: "I" means normal and "R" means enlarged. Enlarging
		/// hides the four measure fields with their labels and grows the header box. The height is
		/// scaled by 7.2 and truncated, so toggling does not always return exactly: 20 becomes 144
		/// and then 20, but 21 becomes 151 and then 20.
		/// </summary>
		private void BtnIngrandisciIntestazione_Click(object sender, EventArgs e)
		{
			if (BtnIngrandisciIntestazione.Text == "I")
			{
				BtnIngrandisci.Visible = false;
				BtnIngrandisciIntestazione.Text = "R";
				TxParUg.Visible = false;
				lblParUg.Visible = false;
				Lbl_Param_TxParUg.Visible = false;
				TxLunghezza.Visible = false;
				lblLunghezza.Visible = false;
				Lbl_Param_TxLunghezza.Visible = false;
				TxLarghezza.Visible = false;
				lblLarghezza.Visible = false;
				Lbl_Param_TxLarghezza.Visible = false;
				TxHPeso.Visible = false;
				lblHPeso.Visible = false;
				Lbl_Param_TxHPeso.Visible = false;
				TxIntestazione.Height = (int)(TxIntestazione.Height * 7.2);
				TxIntestazione.Width += (int)(Lbl_Param_TxIntestazione.Width * 1.2);
			}
			else
			{
				BtnIngrandisci.Visible = true;
				BtnIngrandisciIntestazione.Text = "I";
				TxIntestazione.Height = (int)(TxIntestazione.Height / 7.2);
				TxParUg.Visible = true;
				lblParUg.Visible = true;
				Lbl_Param_TxParUg.Visible = true;
				TxLunghezza.Visible = true;
				lblLunghezza.Visible = true;
				Lbl_Param_TxLunghezza.Visible = true;
				TxLarghezza.Visible = true;
				lblLarghezza.Visible = true;
				Lbl_Param_TxLarghezza.Visible = true;
				TxHPeso.Visible = true;
				lblHPeso.Visible = true;
				Lbl_Param_TxHPeso.Visible = true;
				TxIntestazione.Width -= (int)(Lbl_Param_TxIntestazione.Width * 1.2);
			}
		}

		private void Lbl_Param_TxIntestazione_Click(object sender, EventArgs e)
		{
			// The "T" filter is in force only while Seleziona_Parametro runs, and it is cleared
			// right after.
			KernelDichiarazioni.Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "T";
			Seleziona_Parametro(TxIntestazione);
			KernelDichiarazioni.Dichiarazioni_Globali.Tipo_Parametro_Revit_Visualizzabile = "";
		}

		private void ChkDetrazione_Strato_Click(object sender, EventArgs e)
		{
			Verifica_Detrazione_Strato(true);
		}

		/// <summary>
		/// Records the current row index and the sorted column and order so that
		/// Leggi_Criterio_Ordinamento can reapply them after the grid is refilled. Exceptions are
		/// ignored.
		/// </summary>
		private void Archivio_Criterio_Ordinamento()
		{
			try
			{
				if (GridFormule.CurrentRow != null)
				{
					GridFormule_Riga_Ultima_Selezione = GridFormule.CurrentRow.Index;
				}
				if (GridFormule.SortedColumn != null)
				{
					GridFormule_Colonna_Ordinata = GridFormule.SortedColumn;
					GridFormule_Criterio_Ordinamento = GridFormule.SortOrder;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The sort is reapplied before the row is reselected, so the stored index refers to a
		/// position in the re-sorted grid, not to a particular formula. Nothing is sorted when the
		/// stored order is None. An out-of-range index throws after ClearSelection, and the
		/// exception is swallowed.
		/// </summary>
		private void Leggi_Criterio_Ordinamento()
		{
			try
			{
				if (GridFormule_Colonna_Ordinata != null)
				{
					if (GridFormule_Criterio_Ordinamento == SortOrder.Ascending)
					{
						GridFormule.Sort(GridFormule.Columns[GridFormule_Colonna_Ordinata.Index], ListSortDirection.Ascending);
					}
					else if (GridFormule_Criterio_Ordinamento == SortOrder.Descending)
					{
						GridFormule.Sort(GridFormule.Columns[GridFormule_Colonna_Ordinata.Index], ListSortDirection.Descending);
					}
				}
				if (GridFormule_Riga_Ultima_Selezione > -1)
				{
					GridFormule.ClearSelection();
					GridFormule.Rows[GridFormule_Riga_Ultima_Selezione].Selected = true;
					GridFormule.FirstDisplayedScrollingRowIndex = GridFormule_Riga_Ultima_Selezione;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Scans the text for every "$$p$name$$" reference and reads each name from the first
		/// selected element. It returns true, after a warning, at the first name whose result is
		/// not "1", which the message treats as a count of matches. It returns false when all names
		/// give "1", when there is no selection or reference, or when any exception occurs.
		/// Example: "$$p$Area$$ * 2" yields the name "Area" with " * 2" left over, and the scan
		/// ends because no further "$$p$" is found.
		/// </summary>
		private bool Verifica_Parametro_Doppio(string parametroDaVerificare, string TipoCampo)
		{
			try
			{
				parametroDaVerificare = parametroDaVerificare.Trim();
				int inizioRiferimento = parametroDaVerificare.IndexOf("$$p$");
				Element element = null;
				foreach (ElementId elementId in KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds())
				{
					element = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(elementId);
					while (inizioRiferimento > -1)
					{
						// Each pass drops at least the four marker characters, so the scan always
						// ends.
						parametroDaVerificare = parametroDaVerificare.Substring(inizioRiferimento + 4).Trim();
						if (parametroDaVerificare != "")
						{
							int fineNome = parametroDaVerificare.IndexOf("$$");
							if (fineNome > -1)
							{
								string nomeParametro = parametroDaVerificare.Substring(0, fineNome);
								string occorrenze = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + nomeParametro + "$$", element, false, true);
								if (occorrenze != "1")
								{
									MessageBox.Show(this, "Attenzione!\n\nIl campo '" + TipoCampo + "' contiene " + occorrenze + " riferimenti al parametro '" + nomeParametro + "' esso è stato associato e rilevato " + occorrenze + " volte! (Istanza e Tipo)\n\nQuesta misurazione, trattandosi di una condizione ambigua richiede una attenta verifica dei valori computati!\n\nVogliate verificare e se possibile correggere la duplice presenza, essa potrebbe creare computazioni riferite a valori scorretti diversi da quello desiderato.\n\nSi consiglia la selezione di un parametro 'Univoco' e presente solo come parametro di 'Istanza' o di 'Tipo'\n\nQuesta misurazione sarà comunque archiviata e questa entità sarà computabile.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
									return true;
								}
								parametroDaVerificare = parametroDaVerificare.Substring(fineNome + 2).Trim();
							}
						}
						inizioRiferimento = parametroDaVerificare.IndexOf("$$p$");
					}
					break;
				}
			}
			catch
			{
			}
			return false;
		}

		private void TxIntestazione_Click(object sender, EventArgs e)
		{
			TipoMenu = "Standard";
		}

		private void GridFormule_DragDrop(object sender, DragEventArgs e)
		{
			// The key state and event args are kept in fields for use by later tariff handling.
			// The dropped text goes in with an empty source tag.
			Val_ea_Grid = Convert.ToInt32(e.KeyState);
			ea_Grid = e;
			if (e.Data.GetData(DataFormats.Text).ToString() != "")
			{
				GestioneTariffaTrascinata("", e.Data.GetData(DataFormats.Text).ToString());
			}
		}

		/// <summary>
		/// Replaces the timer with a new, stopped 10 ms timer wired to this same handler. It then
		/// polls the registry value "Esito" with no pause until it reads "1", and resets it to "0"
		/// for the next round. The tariff text is then taken from the clipboard, the clipboard is
		/// cleared, and the text is passed on with a fixed source tag.
		/// </summary>
		private void TimerEventDragDrop(object myObject, EventArgs myEventArgs)
		{
			Tm.Stop();
			Tm.Enabled = false;
			Tm.Dispose();
			Tm = null;
			Tm = new Timer();
			Tm.Enabled = true;
			Tm.Interval = 10;
			Tm.Tick += TimerEventDragDrop;
			Tm.Stop();
			int cicliAttesa = 0;
			while (KernelDichiarazioni.Ard.Rk.GetValue("Esito", "0").ToString() != "1")
			{
				cicliAttesa++;
			}
			KernelDichiarazioni.Ard.Rk.SetValue("Esito", "0");
			string testoAppunti = Clipboard.GetText();
			Clipboard.Clear();
			GestioneTariffaTrascinata("PriMus", testoAppunti);
		}

		private void TxtLink_TextChanged(object sender, EventArgs e)
		{
			// Incoming links are refused while a measurement is being edited, and the link text is
			// left in the box.
			if (TxTariffa.Enabled)
			{
				MessageBox.Show(this, "Non è possibile intercettare la tariffa selezionata in ElvoLor (on Line) durante l'editazione di una misurazione!\n\nSalvare o chiudere l'editazione corrente e ripetere l'operazione.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			string testoLink = TxtLink.Text;
			// Clearing the box raises this handler again with empty text, which fails the length
			// test and does nothing.
			TxtLink.Text = "";
			// The first 10 characters must match the marker, ignoring case. Substring(11) also
			// skips one separator character: "$DEI_PLUS$|AB.01" gives "AB.01".
			if (testoLink != "" && testoLink.Length > 10 && testoLink.Substring(0, 10).ToUpper() == "$DEI_PLUS$")
			{
				testoLink = testoLink.Substring(11).Trim();
				if (testoLink != "")
				{
					GestioneTariffaTrascinata("Dei", testoLink);
				}
			}
		}
	}
}
