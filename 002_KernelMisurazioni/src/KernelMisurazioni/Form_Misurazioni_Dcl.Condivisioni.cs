using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace KernelMisurazioni
{
	public partial class Form_Misurazioni_Dcl : Form
	{
		public void GestioneTariffaTrascinata(string Sorgente, string StrXml)
		{
			if (StrXml.Trim() == "")
			{
				return;
			}
			if (Tipo == 'A')
			{
				MessageBox.Show(this, Kernel_Lingua.cl.Str(1773), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// AggiornaVoceEsistente is global state. "Nuova" inserts a new row, "Singola" updates
			// the selected formula and "Cancel" aborts. It is set back to "Nuova" at the end so
			// the next drop starts fresh.
			KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
			string tariffa_Trascinata = TxNomeFrm.Text;
			// Blocks a drop while the formula name starts with Confronto_Ep_Strati
			// (case-insensitive). The name must be strictly longer than that prefix to match.
			if (tariffa_Trascinata != "" && TxTariffa.Enabled && tariffa_Trascinata.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && tariffa_Trascinata.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
			{
				MessageBox.Show(this, Kernel_Lingua.cl.Str(1813), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Resetting Val_ea_Grid means the update-or-new prompt appears at most once per drop.
			if (Val_ea_Grid > 0)
			{
				Val_ea_Grid = 0;
				if (TxTariffa.Text.Trim() != "")
				{
					rrd.SetXY("XMis", base.Left);
					rrd.SetXY("YMis", base.Top);
					Form Finestra = new Kernel.Form_Drag_Drop();
					// Relies on the dialog's second control being the one that displays this
					// summary text.
					Finestra.Controls[1].Text = TxTariffa.Text.Trim() + " - " + TxDescSintetica.Text.Trim() + " - " + TxUnMis.Text.Trim() + " - " + TxPrezzo.Text.Trim();
					DialogResult Risposta = Finestra.ShowDialog();
					if (Risposta == DialogResult.Cancel)
					{
						KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Cancel";
					}
					if (DialogResult.No == Risposta)
					{
						KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
					}
					if (DialogResult.Yes == Risposta || Risposta == DialogResult.OK)
					{
						int RigaSelezionata = -1;
						if (GridFormule.RowCount > 0)
						{
							try
							{
								RigaSelezionata = GridFormule.SelectedCells[IDX_COL_TARIFFA].RowIndex;
							}
							catch {}
						}
						if (RigaSelezionata > -1)
						{
							long IdFormula = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, RigaSelezionata].Value);
							if (IdFormula > 0L)
							{
								IdFormula = rrd.TrovaITblFrm(IdFormula);
								if (IdFormula > 0L)
								{
									if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFormula].NomeFrm))
									{
										MessageBox.Show(this, Kernel_Lingua.cl.Str(5026), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
									}
									else
									{
										KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Singola";
									}
								}
							}
						}
					}
				}
			}
			if (KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente == "Cancel")
			{
				return;
			}
			if (Sorgente == "" || Sorgente == "Dei")
			{
				try
				{
					// Only text whose Tariffa lookup yields "0" is parsed as tab-separated fields;
					// any other input goes to CaricaEpDrop as it is.
					if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Tariffa", StrXml) == "0")
					{
						if (Sorgente != "Dei")
						{
							ea_Grid.Effect = DragDropEffects.Copy;
						}
						Clipboard.Clear();
						string NuovoXml = "";
						string CodiceTariffa = "";
						string DesRidotta = "";
						string CampoUnMisura = "";
						string QuartoCampo = "";
						string UnMisura = "";
						string Prezzo = "";
						string Separatore = "\t";
						// Text without a tab makes Substring throw; the outer catch then shows
						// message 2042 and returns.
						CodiceTariffa = StrXml.Substring(0, StrXml.IndexOf(Separatore)).Trim();
						if (CodiceTariffa.Trim() == "")
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(1586), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							Regex regex = new Regex(Separatore);
							int NumeroTabulazioni = 0;
							foreach (Match Corrispondenza in regex.Matches(StrXml))
							{
								NumeroTabulazioni++;
							}
							// More than 6 tabs only shows a warning, and parsing continues.
							if (NumeroTabulazioni > 6)
							{
								MessageBox.Show(this, Kernel_Lingua.cl.Str(2054), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							Kernel_CRB.Listino_CRB = false;
							try
							{
								string NumeroCRB = "";
								string TipoCRB = "";
								// With exactly 6 tabs, a positive number in the first field and H
								// or T in the second, the code gets a prefix such as "[12_H]
								// A.01". A non-numeric first field is swallowed by the empty
								// catch.
								if (NumeroTabulazioni == 6)
								{
									NumeroCRB = StrXml.Substring(0, StrXml.IndexOf(Separatore)).Trim();
									TipoCRB = StrXml.Substring(StrXml.IndexOf(Separatore) + 1).Trim();
									TipoCRB = TipoCRB.Substring(0, TipoCRB.IndexOf(Separatore)).Trim();
									if (NumeroCRB != "" && Convert.ToInt32(NumeroCRB) > 0 && (TipoCRB.ToUpper() == "H" || TipoCRB.ToUpper() == "T"))
									{
										Kernel_CRB.Listino_CRB = true;
										StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
										StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
										CodiceTariffa = StrXml.Substring(0, StrXml.IndexOf(Separatore)).Trim();
										CodiceTariffa = string.Concat(new string[]
										{
											"[",
											NumeroCRB,
											"_",
											TipoCRB,
											"] ",
											CodiceTariffa
										});
									}
								}
							}
							catch {}
							Kernel_CRB.Listino_CRB = false;
							if (Kernel_CRB.Listino_CRB)
							{
								StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
								DesRidotta = StrXml.Substring(0, StrXml.IndexOf(Separatore));
								try
								{
									if (DesRidotta != "" && DesRidotta.Substring(0, 1) == "\"")
									{
										DesRidotta = DesRidotta.Substring(1);
										if (DesRidotta.Substring(DesRidotta.Length - 1, 1) == "\"")
										{
											DesRidotta = DesRidotta.Substring(0, DesRidotta.Length - 1);
										}
									}
								}
								catch {}
								StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
								CampoUnMisura = StrXml.Substring(0, StrXml.IndexOf(Separatore));
								try
								{
									if (CampoUnMisura != "" && CampoUnMisura.Substring(0, 1) == "\"")
									{
										CampoUnMisura = CampoUnMisura.Substring(1);
										if (CampoUnMisura.Substring(CampoUnMisura.Length - 1, 1) == "\"")
										{
											CampoUnMisura = CampoUnMisura.Substring(0, CampoUnMisura.Length - 1);
										}
									}
								}
								catch {}
							}
							else
							{
								if (Sorgente == "Dei")
								{
									// Dei text is rewritten to carry the same marker that the
									// price step below looks for.
									StrXml = StrXml.Replace("€", "â‚¬ ");
								}
								if (NumeroTabulazioni > 5 && !StrXml.Contains("â‚¬ "))
								{
									MessageBox.Show(this, Kernel_Lingua.cl.Str(2054), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}
								StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
								DesRidotta = StrXml.Substring(0, StrXml.IndexOf(Separatore));
								try
								{
									// Removes one leading quote and, if present, one trailing
									// quote: "\"Muro\"" becomes Muro. A lone quote makes the
									// second Substring throw, and the catch leaves the field
									// empty.
									if (DesRidotta != "" && DesRidotta.Substring(0, 1) == "\"")
									{
										DesRidotta = DesRidotta.Substring(1);
										if (DesRidotta.Substring(DesRidotta.Length - 1, 1) == "\"")
										{
											DesRidotta = DesRidotta.Substring(0, DesRidotta.Length - 1);
										}
									}
								}
								catch {}
								StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
								CampoUnMisura = StrXml.Substring(0, StrXml.IndexOf(Separatore));
								try
								{
									if (CampoUnMisura != "" && CampoUnMisura.Substring(0, 1) == "\"")
									{
										CampoUnMisura = CampoUnMisura.Substring(1);
										if (CampoUnMisura.Substring(CampoUnMisura.Length - 1, 1) == "\"")
										{
											CampoUnMisura = CampoUnMisura.Substring(0, CampoUnMisura.Length - 1);
										}
									}
								}
								catch {}
								StrXml = StrXml.Substring(StrXml.IndexOf(Separatore) + 1);
								QuartoCampo = StrXml.Substring(0, StrXml.IndexOf(Separatore));
								try
								{
									if (QuartoCampo != "" && QuartoCampo.Substring(0, 1) == "\"")
									{
										QuartoCampo = QuartoCampo.Substring(1);
										if (QuartoCampo.Substring(QuartoCampo.Length - 1, 1) == "\"")
										{
											QuartoCampo = QuartoCampo.Substring(0, QuartoCampo.Length - 1);
										}
									}
								}
								catch {}
							}
							// The price is cut at the next tab, and an empty price becomes "0". A
							// dot becomes a comma, so "12.50" is stored as "12,50".
							if (StrXml.Contains("â‚¬ "))
							{
								UnMisura = CampoUnMisura;
								Prezzo = StrXml.Replace("â‚¬ ", "").Trim();
								if (Prezzo.Contains(Separatore))
								{
									Prezzo = Prezzo.Substring(0, Prezzo.IndexOf(Separatore));
								}
								if (Prezzo == "")
								{
									Prezzo = "0";
								}
								Prezzo = Prezzo.Replace(".", ",");
								NuovoXml = "<SourceNome>ElvoLor</SourceNome>";
								NuovoXml = NuovoXml + "<Tariffa>" + CodiceTariffa + "</Tariffa>";
								NuovoXml = NuovoXml + "<DesRidotta>" + DesRidotta + "</DesRidotta>";
								NuovoXml += "<DesEstesa></DesEstesa>";
								NuovoXml += "<DesBreve></DesBreve>";
								NuovoXml = NuovoXml + "<UnMisura>" + UnMisura + "</UnMisura>";
								NuovoXml = NuovoXml + "<Prezzo1>" + Prezzo + "</Prezzo1>";
								NuovoXml += "</PweDocumento>";
								Sorgente = "ElvoLor";
							}
							// Without the marker, NuovoXml is still empty, so the dragged text is
							// replaced by an empty string.
							StrXml = NuovoXml;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, Kernel_Lingua.cl.Str(2042) + ex.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// An empty Sorgente here means the text was not converted. The raw drag data is
				// used only if it contains "Computi in Cloud"; otherwise the drop is aborted.
				if (Sorgente == "")
				{
					try
					{
						string TestoTrascinato = ea_Grid.Data.GetData(DataFormats.Text).ToString().Trim();
						if (TestoTrascinato.IndexOf("Computi in Cloud") <= -1)
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(2042) + "Record empty", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						StrXml = TestoTrascinato;
						Sorgente = "CIC";
					}
					catch (Exception ex2)
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2042) + ex2.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
			}
			if (GridFormule.Enabled)
			{
				long IdEP = KernelDichiarazioni.Dichiarazioni_Globali.CaricaEpDrop(StrXml, this, "");
				TxNomeFrm.Tag = 0;
				TxTariffa.Tag = 0;
				// -1 from CaricaEpDrop skips both the update and the insert.
				if (IdEP != -1L)
				{
					// Any value other than "Nuova" updates the selected formula's IdEP and
					// Commento in place instead of adding a row.
					if (KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente != "Nuova")
					{
						// The sort criterion is saved before the grid reload and restored after
						// it, so the user's ordering survives the refresh.
						Archivio_Criterio_Ordinamento();
						int RigaSelezionata = 0;
						try
						{
							RigaSelezionata = GridFormule.SelectedCells[1].RowIndex;
						}
						catch
						{
							KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
						}
						// The catch above leaves the row at 0, and row 0 is rejected in the same
						// way as no selection.
						if (RigaSelezionata < 1)
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(1782), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
							return;
						}
						// Rows of height 0 count as hidden and cannot be updated.
						if (GridFormule.Rows[RigaSelezionata].Height == 0)
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(1789), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
							return;
						}
						long IdFormula = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, RigaSelezionata].Value);
						if (IdFormula > 0L)
						{
							IdFormula = rrd.TrovaITblFrm(IdFormula);
							if (IdFormula > 0L)
							{
								KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFormula].IdEP = IdEP;
								KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFormula].Commento = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Articolo", StrXml);
								KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("H");
							}
						}
						CaricaGrigliaFormule();
						Leggi_Criterio_Ordinamento();
						TxtLink.Text = "";
						KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
						return;
					}
					EnableEdit(true, Tipo);
					TipoMenu = "Standard";
					AggiungiRigoMisurazioni(IdEP);
					// The entity-type names are matched in several languages. "Wände" is compared
					// without ToUpper because upper-casing would give "WÄNDE". The layer-deduction
					// box is checked and enabled only for wall types.
					if (CmbTipoEntita.Text.Trim().ToUpper() == "MURI" || CmbTipoEntita.Text.Trim().ToUpper() == "MUROS" || CmbTipoEntita.Text.Trim().ToUpper() == "WALLS" || CmbTipoEntita.Text.Trim() == "Wände" || CmbTipoEntita.Text.Trim().ToUpper() == "MURS")
					{
						ChkDetrazione_Strato.Checked = true;
						ChkDetrazione_Strato.Enabled = true;
					}
					else
					{
						ChkDetrazione_Strato.Enabled = false;
						ChkDetrazione_Strato.Checked = false;
					}
				}
			}
			if (KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente == "Nuova")
			{
				TxNomeFrm.Text = "";
				TxNoteFrm.Text = "";
				TxDescrizione.Text = "";
				TxIntestazione.Text = "";
				TxParUg.Text = "";
				TxLunghezza.Text = "";
				TxCondizioni.Text = "";
				TxLarghezza.Text = "";
				TxHPeso.Text = "";
				if (CmbTipoEntita.Text.Trim().ToUpper() == "MURI" || CmbTipoEntita.Text.Trim().ToUpper() == "MUROS" || CmbTipoEntita.Text.Trim().ToUpper() == "WALLS" || CmbTipoEntita.Text.Trim() == "Wände" || CmbTipoEntita.Text.Trim().ToUpper() == "MURS")
				{
					ChkDetrazione_Strato.Checked = true;
					ChkDetrazione_Strato.Enabled = true;
				}
				else
				{
					ChkDetrazione_Strato.Checked = false;
					ChkDetrazione_Strato.Enabled = false;
				}
				EventoCambioDescrizione();
			}
			TxNomeFrm.Focus();
			KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
		}

		/// <summary>
		/// Returns true only for Duplica when the dialog was not cancelled, or when the Yes-path
		/// associations succeeded.
		/// </summary>
		private bool Gestione_Condivisioni_e_Duplicazioni_Misurazioni(char Tipo, long IdFrm, string Azione, string Tariffa, string IdFrmOrig)
		{
			// An entity type matching string 1779 is refused with the same message as Tipo 'A'.
			if (CmbTipoEntita.Text.Trim().ToLower() == Kernel_Lingua.cl.Str(1779).ToLower())
			{
				MessageBox.Show(this, Kernel_Lingua.cl.Str(1773), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (Tipo == 'A')
			{
				MessageBox.Show(this, Kernel_Lingua.cl.Str(1773), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			// Cleared before the dialog so that a list left over from an earlier call is not
			// processed again.
			KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise = "";
			string nomeFam = "";
			if (Tipo == 'F')
			{
				nomeFam = NomeFam;
			}
			else
			{
				nomeFam = IdEnt;
			}
			int RigaSelezionata = 0;
			for (int i = 0; i < GridFormule.Rows.Count; i++)
			{
				if (GridFormule[1, i].Selected && GridFormule[1, i].Visible)
				{
					RigaSelezionata = i;
					// Setting i past Count ends the loop at the first selected, visible row.
					i = GridFormule.Rows.Count + 1;
				}
			}
			// A selection on row 0 is treated the same as no selection, and the tariff and formula
			// name are blanked.
			if (RigaSelezionata == 0)
			{
				Tariffa = "";
				TxNomeFrm.Text = "";
			}
			DialogResult Risposta = new Kernel.Form_Condividi_Misurazioni(KernelDichiarazioni.RRD_Revit.Traduci(CmbTipoEntita.Text.Trim(), true), Tipo, IdFrm, Tariffa, TxNomeFrm.Text, Azione, CmbTipoEntita.Text, nomeFam, IdFrmOrig).ShowDialog();
			if (Risposta == DialogResult.Cancel)
			{
				return false;
			}
			// Duplica ends here; the caller does the work when true is returned.
			if (Azione == "Duplica")
			{
				return true;
			}
			if (Risposta == DialogResult.Yes)
			{
				if (Tipo.ToString() == "F")
				{
					if (!rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Trim(), IdFrm, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2016) + Kernel_Lingua.cl.Str(1002) + Kernel_Lingua.cl.Str(2017), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("I");
					MessageBox.Show(this, Kernel_Lingua.cl.Str(2076), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				if (Tipo.ToString() == "E")
				{
					// When no single entity is shown, the first id from the multiple-instance list
					// is used and written back in the " ID: " form that Substring(4) expects.
					if (lblSpecificaEntita_Nascosta.Text.Trim() == "" && KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length != 0)
					{
						IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple[0];
						lblSpecificaEntita_Nascosta.Text = " ID: " + IdEnt;
					}
					// Substring(4) drops the 4-character " ID:" prefix, so " ID: 57" becomes "57"
					// after Trim.
					if (!rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Substring(4).Trim(), IdFrm, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2016) + Kernel_Lingua.cl.Str(1002) + Kernel_Lingua.cl.Str(2018), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("L");
					MessageBox.Show(this, Kernel_Lingua.cl.Str(2077), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return true;
			}
			if (Risposta != DialogResult.OK)
			{
				return false;
			}
			if (KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise != "")
			{
				string Voce = "";
				string Elenco = KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise;
				// For Condividi, the whole list is checked for "(Global)" formulas before anything
				// is associated, so a rejected list leaves no partial associations.
				if (Azione == "Condividi")
				{
					// Only entries terminated by "|" are read; text after the last "|" is ignored,
					// so "12|Muro (IdFr: 42)|" gives the ids 12 and 42.
					while (Elenco.Contains("|"))
					{
						Voce = Elenco.Substring(0, Elenco.IndexOf("|")).Trim();
						int IdFormula = 0;
						if (Voce.Contains(" (IdFr:"))
						{
							// Skips the 7-character " (IdFr:" marker plus one more character, so
							// "Muro (IdFr: 42)" yields "42)" and then "42" once the parenthesis is
							// removed.
							Voce = Voce.Substring(Voce.IndexOf(" (IdFr:") + 8);
							Voce = Voce.Replace(")", "").Trim();
							Voce = Voce.Replace("|", "").Trim();
							IdFormula = Convert.ToInt32(Voce);
						}
						else
						{
							IdFormula = Convert.ToInt32(Voce);
						}
						Elenco = Elenco.Substring(Elenco.IndexOf("|") + 1);
						long IndiceTabella = rrd.TrovaITblFrm(IdFormula);
						string NomeFormula = (IndiceTabella > 0L) ? KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IndiceTabella].NomeFrm : "";
						if (NomeFormula != "" && NomeFormula.Contains("(Global)"))
						{
							MessageBox.Show(this, "Non è possibile condividere misurazioni assegnate a 'Materiali globali' tali misurazioni potranno essere esclusivamente 'Duplicate'", Kernel_Lingua.cl.Str(101), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
					}
				}
				// A failed association does not stop the loop: every entry is attempted, and the
				// database is written only if all of them succeeded.
				bool AssociazioneRiuscita = true;
				Elenco = KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise;
				while (Elenco.Contains("|"))
				{
					Voce = Elenco.Substring(0, Elenco.IndexOf("|")).Trim();
					int IdFormula = 0;
					if (Voce.Contains(" (IdFr:"))
					{
						Voce = Voce.Substring(Voce.IndexOf(" (IdFr:") + 8);
						Voce = Voce.Replace(")", "").Trim();
						Voce = Voce.Replace("|", "").Trim();
						IdFormula = Convert.ToInt32(Voce);
					}
					else
					{
						IdFormula = Convert.ToInt32(Voce);
					}
					Elenco = Elenco.Substring(Elenco.IndexOf("|") + 1);
					if (Tipo.ToString() == "F" && !rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Trim(), IdFormula, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))
					{
						AssociazioneRiuscita = false;
					}
					if (Tipo.ToString() == "E" && !rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Substring(4).Trim(), IdFormula, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))
					{
						AssociazioneRiuscita = false;
					}
				}
				if (!AssociazioneRiuscita)
				{
					if (Tipo.ToString() == "F")
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2016) + Kernel_Lingua.cl.Str(1002) + Kernel_Lingua.cl.Str(2017), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					if (Tipo.ToString() == "E")
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2016) + Kernel_Lingua.cl.Str(1002) + Kernel_Lingua.cl.Str(2018), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					KernelDichiarazioni.Dichiarazioni_Globali.ScriviDatabase("M");
					CaricaGrigliaFormule();
					GestisciTesto();
					TgBtnFiltro.Checked = true;
					FiltraGriglia();
					if (Tipo.ToString() == "F")
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2074), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					if (Tipo.ToString() == "E")
					{
						MessageBox.Show(this, Kernel_Lingua.cl.Str(2075), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			// After an OK answer the method always returns false, even when the associations
			// succeeded.
			return false;
		}

		private void Aggiorna_Tool_Tip()
		{
			try
			{
				string TestoMep = "";
				if (Elenco_Misure_Mep_Selezionate != "")
				{
					int NumeroSeparatori = 0;
					for (int i = 0; i < Elenco_Misure_Mep_Selezionate.Length; i++)
					{
						if (Elenco_Misure_Mep_Selezionate.Substring(i, 1) == "|")
						{
							NumeroSeparatori++;
						}
					}
					if (NumeroSeparatori > 0)
					{
						// 50 ms before the tooltip shows and 50 s before it hides, so long lists
						// stay readable.
						this.toolTip1.InitialDelay = 50;
						this.toolTip1.AutoPopDelay = 50000;
						TestoMep = Elenco_Misure_Mep_Selezionate.Replace("$$I_MEP$", "");
						TestoMep = TestoMep.Replace("$$F_MEP$", "");
						TestoMep = TestoMep.Trim();
						// Drops the leading character, which the separator count assumes is a "|".
						// Each remaining "|" becomes " mm" plus a newline.
						TestoMep = TestoMep.Substring(1);
						TestoMep = TestoMep.Replace("|", " mm" + Environment.NewLine);
						this.toolTip1.SetToolTip(this.Lbl_MEP, TestoMep);
						// The label shows one fewer than the separator count, so "|100|200|" has 3
						// separators and shows "MEP (2)".
						this.Lbl_MEP.Text = "MEP (" + (NumeroSeparatori - 1).ToString() + ")";
					}
					else
					{
						this.Lbl_MEP.Text = "MEP";
						this.toolTip1.SetToolTip(this.Lbl_MEP, Kernel_Lingua.cl.Str(1768));
					}
				}
				else
				{
					this.Lbl_MEP.Text = "MEP";
					this.toolTip1.SetToolTip(this.Lbl_MEP, Kernel_Lingua.cl.Str(1768));
				}
				if (this.TxCondizioni.Text.Trim() != "")
				{
					try
					{
						string TestoCondizioni = this.TxCondizioni.Text.Trim();
						if (TestoCondizioni.Length > 0)
						{
							string TestoToolTip = this.Scomponi_Tool_Tip(TestoCondizioni);
							this.toolTip1.InitialDelay = 50;
							this.toolTip1.AutoPopDelay = 50000;
							this.toolTip1.SetToolTip(this.Lbl_Param_TxTariffa, TestoToolTip);
						}
						else
						{
							this.toolTip1.SetToolTip(this.Lbl_Param_TxTariffa, Kernel_Lingua.cl.Str(1769) + Kernel_Lingua.cl.Str(1154) + Kernel_Lingua.cl.Str(1770));
						}
						// Returns early so the default tariff tooltip below does not overwrite the
						// one just set.
						return;
					}
					catch
					{
						this.toolTip1.SetToolTip(this.Lbl_Param_TxTariffa, Kernel_Lingua.cl.Str(1769) + Kernel_Lingua.cl.Str(1154) + Kernel_Lingua.cl.Str(1770));
						return;
					}
				}
				this.toolTip1.SetToolTip(this.Lbl_Param_TxTariffa, Kernel_Lingua.cl.Str(1769) + Kernel_Lingua.cl.Str(1154) + Kernel_Lingua.cl.Str(1770));
			}
			catch (Exception ex)
			{
				// Any error text replaces the user's clipboard contents.
				Clipboard.Clear();
				Clipboard.SetText("Err. 2 " + ex.Message.ToString());
			}
		}
	}
}
