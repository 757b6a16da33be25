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
			KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
			string tariffa_Trascinata = TxNomeFrm.Text;
			if (tariffa_Trascinata != "" && TxTariffa.Enabled && tariffa_Trascinata.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && tariffa_Trascinata.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
			{
				MessageBox.Show(this, Kernel_Lingua.cl.Str(1813), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (Val_ea_Grid > 0)
			{
				Val_ea_Grid = 0;
				if (TxTariffa.Text.Trim() != "")
				{
					rrd.SetXY("XMis", base.Left);
					rrd.SetXY("YMis", base.Top);
					Form form = new Kernel.Form_Drag_Drop();
					form.Controls[1].Text = TxTariffa.Text.Trim() + " - " + TxDescSintetica.Text.Trim() + " - " + TxUnMis.Text.Trim() + " - " + TxPrezzo.Text.Trim();
					DialogResult dialogResult = form.ShowDialog();
					if (dialogResult == DialogResult.Cancel)
					{
						KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Cancel";
					}
					if (DialogResult.No == dialogResult)
					{
						KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
					}
					if (DialogResult.Yes == dialogResult || dialogResult == DialogResult.OK)
					{
						int num = -1;
						if (GridFormule.RowCount > 0)
						{
							try
							{
								num = GridFormule.SelectedCells[IDX_COL_TARIFFA].RowIndex;
							}
							catch {}
						}
						if (num > -1)
						{
							long num2 = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, num].Value);
							if (num2 > 0L)
							{
								num2 = rrd.TrovaITblFrm(num2);
								if (num2 > 0L)
								{
									if (KernelDichiarazioni.Dichiarazioni_Globali.VerificaDetrazione(KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[num2].NomeFrm))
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
					if (KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Tariffa", StrXml) == "0")
					{
						if (Sorgente != "Dei")
						{
							ea_Grid.Effect = DragDropEffects.Copy;
						}
						Clipboard.Clear();
						string text = "";
						string text2 = "";
						string text3 = "";
						string text4 = "";
						string text5 = "";
						string text6 = "";
						string text7 = "";
						string text8 = "\t";
						text2 = StrXml.Substring(0, StrXml.IndexOf(text8)).Trim();
						if (text2.Trim() == "")
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(1586), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							Regex regex = new Regex(text8);
							int num3 = 0;
							foreach (object obj in regex.Matches(StrXml))
							{
								Match match = (Match)obj;
								num3++;
							}
							if (num3 > 6)
							{
								MessageBox.Show(this, Kernel_Lingua.cl.Str(2054), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							Kernel_CRB.Listino_CRB = false;
							try
							{
								string text9 = "";
								string text10 = "";
								if (num3 == 6)
								{
									text9 = StrXml.Substring(0, StrXml.IndexOf(text8)).Trim();
									text10 = StrXml.Substring(StrXml.IndexOf(text8) + 1).Trim();
									text10 = text10.Substring(0, text10.IndexOf(text8)).Trim();
									if (text9 != "" && Convert.ToInt32(text9) > 0 && (text10.ToUpper() == "H" || text10.ToUpper() == "T"))
									{
										Kernel_CRB.Listino_CRB = true;
										StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
										StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
										text2 = StrXml.Substring(0, StrXml.IndexOf(text8)).Trim();
										text2 = string.Concat(new string[]
										{
											"[",
											text9,
											"_",
											text10,
											"] ",
											text2
										});
									}
								}
							}
							catch {}
							Kernel_CRB.Listino_CRB = false;
							if (Kernel_CRB.Listino_CRB)
							{
								StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
								text3 = StrXml.Substring(0, StrXml.IndexOf(text8));
								try
								{
									if (text3 != "" && text3.Substring(0, 1) == "\"")
									{
										text3 = text3.Substring(1);
										if (text3.Substring(text3.Length - 1, 1) == "\"")
										{
											text3 = text3.Substring(0, text3.Length - 1);
										}
									}
								}
								catch {}
								StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
								text4 = StrXml.Substring(0, StrXml.IndexOf(text8));
								try
								{
									if (text4 != "" && text4.Substring(0, 1) == "\"")
									{
										text4 = text4.Substring(1);
										if (text4.Substring(text4.Length - 1, 1) == "\"")
										{
											text4 = text4.Substring(0, text4.Length - 1);
										}
									}
								}
								catch {}
							}
							else
							{
								if (Sorgente == "Dei")
								{
									StrXml = StrXml.Replace("€", "â‚¬ ");
								}
								if (num3 > 5 && !StrXml.Contains("â‚¬ "))
								{
									MessageBox.Show(this, Kernel_Lingua.cl.Str(2054), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}
								StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
								text3 = StrXml.Substring(0, StrXml.IndexOf(text8));
								try
								{
									if (text3 != "" && text3.Substring(0, 1) == "\"")
									{
										text3 = text3.Substring(1);
										if (text3.Substring(text3.Length - 1, 1) == "\"")
										{
											text3 = text3.Substring(0, text3.Length - 1);
										}
									}
								}
								catch {}
								StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
								text4 = StrXml.Substring(0, StrXml.IndexOf(text8));
								try
								{
									if (text4 != "" && text4.Substring(0, 1) == "\"")
									{
										text4 = text4.Substring(1);
										if (text4.Substring(text4.Length - 1, 1) == "\"")
										{
											text4 = text4.Substring(0, text4.Length - 1);
										}
									}
								}
								catch {}
								StrXml = StrXml.Substring(StrXml.IndexOf(text8) + 1);
								text5 = StrXml.Substring(0, StrXml.IndexOf(text8));
								try
								{
									if (text5 != "" && text5.Substring(0, 1) == "\"")
									{
										text5 = text5.Substring(1);
										if (text5.Substring(text5.Length - 1, 1) == "\"")
										{
											text5 = text5.Substring(0, text5.Length - 1);
										}
									}
								}
								catch {}
							}
							if (StrXml.Contains("â‚¬ "))
							{
								text6 = text4;
								text7 = StrXml.Replace("â‚¬ ", "").Trim();
								if (text7.Contains(text8))
								{
									text7 = text7.Substring(0, text7.IndexOf(text8));
								}
								if (text7 == "")
								{
									text7 = "0";
								}
								text7 = text7.Replace(".", ",");
								text = "<SourceNome>ElvoLor</SourceNome>";
								text = text + "<Tariffa>" + text2 + "</Tariffa>";
								text = text + "<DesRidotta>" + text3 + "</DesRidotta>";
								text += "<DesEstesa></DesEstesa>";
								text += "<DesBreve></DesBreve>";
								text = text + "<UnMisura>" + text6 + "</UnMisura>";
								text = text + "<Prezzo1>" + text7 + "</Prezzo1>";
								text += "</PweDocumento>";
								Sorgente = "ElvoLor";
							}
							StrXml = text;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, Kernel_Lingua.cl.Str(2042) + ex.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (Sorgente == "")
				{
					try
					{
						string text11 = ea_Grid.Data.GetData(DataFormats.Text).ToString().Trim();
						if (text11.IndexOf("Computi in Cloud") <= -1)
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(2042) + "Record empty", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						StrXml = text11;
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
				long num4 = KernelDichiarazioni.Dichiarazioni_Globali.CaricaEpDrop(StrXml, this, "");
				TxNomeFrm.Tag = 0;
				TxTariffa.Tag = 0;
				if (num4 != -1L)
				{
					if (KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente != "Nuova")
					{
						Archivio_Criterio_Ordinamento();
						int num5 = 0;
						try
						{
							num5 = GridFormule.SelectedCells[1].RowIndex;
						}
						catch
						{
							KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
						}
						if (num5 < 1)
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(1782), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
							return;
						}
						if (GridFormule.Rows[num5].Height == 0)
						{
							MessageBox.Show(this, Kernel_Lingua.cl.Str(1789), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							KernelDichiarazioni.Dichiarazioni_Globali.AggiornaVoceEsistente = "Nuova";
							return;
						}
						long num6 = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, num5].Value);
						if (num6 > 0L)
						{
							num6 = rrd.TrovaITblFrm(num6);
							if (num6 > 0L)
							{
								KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[num6].IdEP = num4;
								KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[num6].Commento = KernelDichiarazioni.Dichiarazioni_Globali.TrovaInXml("Articolo", StrXml);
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
					AggiungiRigoMisurazioni(num4);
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

		private bool Gestione_Condivisioni_e_Duplicazioni_Misurazioni(char Tipo, long IdFrm, string Azione, string Tariffa, string IdFrmOrig)
		{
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
			int num = 0;
			for (int i = 0; i < GridFormule.Rows.Count; i++)
			{
				if (GridFormule[1, i].Selected && GridFormule[1, i].Visible)
				{
					num = i;
					i = GridFormule.Rows.Count + 1;
				}
			}
			if (num == 0)
			{
				Tariffa = "";
				TxNomeFrm.Text = "";
			}
			DialogResult dialogResult = new Kernel.Form_Condividi_Misurazioni(KernelDichiarazioni.RRD_Revit.Traduci(CmbTipoEntita.Text.Trim(), true), Tipo, IdFrm, Tariffa, TxNomeFrm.Text, Azione, CmbTipoEntita.Text, nomeFam, IdFrmOrig).ShowDialog();
			if (dialogResult == DialogResult.Cancel)
			{
				return false;
			}
			if (Azione == "Duplica")
			{
				return true;
			}
			if (dialogResult == DialogResult.Yes)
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
					if (lblSpecificaEntita_Nascosta.Text.Trim() == "" && KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length != 0)
					{
						IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple[0];
						lblSpecificaEntita_Nascosta.Text = " ID: " + IdEnt;
					}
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
			if (dialogResult != DialogResult.OK)
			{
				return false;
			}
			if (KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise != "")
			{
				string text2 = "";
				string text = KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise;
				if (Azione == "Condividi")
				{
					while (text.Contains("|"))
					{
						text2 = text.Substring(0, text.IndexOf("|")).Trim();
						int num2 = 0;
						if (text2.Contains(" (IdFr:"))
						{
							text2 = text2.Substring(text2.IndexOf(" (IdFr:") + 8);
							text2 = text2.Replace(")", "").Trim();
							text2 = text2.Replace("|", "").Trim();
							num2 = Convert.ToInt32(text2);
						}
						else
						{
							num2 = Convert.ToInt32(text2);
						}
						text = text.Substring(text.IndexOf("|") + 1);
						long num7 = rrd.TrovaITblFrm(num2);
						string nomeFrm = (num7 > 0L) ? KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[num7].NomeFrm : "";
						if (nomeFrm != "" && nomeFrm.Contains("(Global)"))
						{
							MessageBox.Show(this, "Non è possibile condividere misurazioni assegnate a 'Materiali globali' tali misurazioni potranno essere esclusivamente 'Duplicate'", Kernel_Lingua.cl.Str(101), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
					}
				}
				bool flag = true;
				text = KernelDichiarazioni.Dichiarazioni_Globali.ElencoFormuleCondivise;
				while (text.Contains("|"))
				{
					text2 = text.Substring(0, text.IndexOf("|")).Trim();
					int idFrm2 = 0;
					if (text2.Contains(" (IdFr:"))
					{
						text2 = text2.Substring(text2.IndexOf(" (IdFr:") + 8);
						text2 = text2.Replace(")", "").Trim();
						text2 = text2.Replace("|", "").Trim();
						idFrm2 = Convert.ToInt32(text2);
					}
					else
					{
						idFrm2 = Convert.ToInt32(text2);
					}
					text = text.Substring(text.IndexOf("|") + 1);
					if (Tipo.ToString() == "F" && !rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Trim(), idFrm2, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))
					{
						flag = false;
					}
					if (Tipo.ToString() == "E" && !rrd.AssociaEntFrm(Tipo.ToString(), lblSpecificaEntita_Nascosta.Text.Substring(4).Trim(), idFrm2, ComboTipoEntita_Tradotta(), Numero_Progressivo_Configurato))
					{
						flag = false;
					}
				}
				if (!flag)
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
			return false;
		}

		private void Aggiorna_Tool_Tip()
		{
			try
			{
				string text = "";
				if (Elenco_Misure_Mep_Selezionate != "")
				{
					int num = 0;
					for (int i = 0; i < Elenco_Misure_Mep_Selezionate.Length; i++)
					{
						if (Elenco_Misure_Mep_Selezionate.Substring(i, 1) == "|")
						{
							num++;
						}
					}
					if (num > 0)
					{
						this.toolTip1.InitialDelay = 50;
						this.toolTip1.AutoPopDelay = 50000;
						text = Elenco_Misure_Mep_Selezionate.Replace("$$I_MEP$", "");
						text = text.Replace("$$F_MEP$", "");
						text = text.Trim();
						text = text.Substring(1);
						text = text.Replace("|", " mm" + Environment.NewLine);
						this.toolTip1.SetToolTip(this.Lbl_MEP, text);
						this.Lbl_MEP.Text = "MEP (" + (num - 1).ToString() + ")";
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
						string text2 = this.TxCondizioni.Text.Trim();
						if (text2.Length > 0)
						{
							string text3 = this.Scomponi_Tool_Tip(text2);
							this.toolTip1.InitialDelay = 50;
							this.toolTip1.AutoPopDelay = 50000;
							this.toolTip1.SetToolTip(this.Lbl_Param_TxTariffa, text3);
						}
						else
						{
							this.toolTip1.SetToolTip(this.Lbl_Param_TxTariffa, Kernel_Lingua.cl.Str(1769) + Kernel_Lingua.cl.Str(1154) + Kernel_Lingua.cl.Str(1770));
						}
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
				Clipboard.Clear();
				Clipboard.SetText("Err. 2 " + ex.Message.ToString());
			}
		}
	}
}
