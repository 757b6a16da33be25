/*
 * Prepares the measurement-formula form when it loads and reads extra element parameters for it.
 * Form_Misurazioni_Load first claims a lock file for the current project, and runs in read-only
 * mode when the lock belongs to another machine or user. It then fills the three category combos
 * through PopolaCombo, selects a grid row, and sets captions, tooltips and control states from
 * Tipo and the global settings. Leggi_Parametri_Magicad runs separately: it shows BtnMagiCAD,
 * which Load hides, only when a selected element has one of the configured parameters filled.
 */
using KernelDichiarazioni;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace KernelMisurazioni
{
	public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs once on form load; the order matters. The lock check sets UsoEsclusivo and may hide
		/// the save controls. PopolaCombo must fill the combos before SelezRiga and the empty-grid
		/// reset write into them. Checks that can disable BtnSalva run before and after the block
		/// that enables it for types 'F' and 'E'.
		/// </summary>
		private void Form_Misurazioni_Load(object sender, System.EventArgs e)
		{
			// Both buttons start hidden; nothing in this method shows them again.
			btnWBS.Visible = false;
			BtnComputiInCloud.Visible = false;
			
			Sintetica.Text = Kernel_Lingua.cl.Str(2013);
			Breve.Text = Kernel_Lingua.cl.Str(2014);
			Estesa.Text = Kernel_Lingua.cl.Str(2015);
			// Removes index 2 before index 1, because removing index 1 first would shift the third
			// page down to index 1. Only the first description tab is left.
			TabDescrizioni.TabPages.RemoveAt(2);
			TabDescrizioni.TabPages.RemoveAt(1);
			// Replaces the localized caption set just above with a fixed text.
			Sintetica.Text = "Descrizione";
			BtnSalva.Visible = true;
			TgBtnGriglia.Visible = true;

			// These selection lists start empty each time the form loads.
			ElencoMaterialiAssociati = "";
			Elenco_Misure_Mep_Selezionate = "";
			Range_Valori_Selezionati = "";



			string wFileName = "";
			// Stays false unless this method writes the lock file with this machine and user on
			// its second line.
			UsoEsclusivo = false;
			// When the workset values load, the lock path comes from the workset file name. It is
			// lowercased, and ".dei" is swapped for the lock extension, so "C:\P\Job.DEI" becomes
			// "c:\p\job" plus that extension.
			if (Dichiarazioni_Globali.Workset_LeggiValori("I"))
			{
				wFileName = Dichiarazioni_Globali.Workset_NomeFileRrf.ToLower().Replace(".dei", Dichiarazioni_Globali.WorkSet_EstensioneFileLock);
			}
			else
			{
				// Otherwise the lock sits next to the open project: its folder plus its name plus
				// the lock extension.
				wFileName = RRD.Revit.FilePath + RRD.Revit.FileName + Dichiarazioni_Globali.WorkSet_EstensioneFileLock;
			}
			// 23 is the normal height; the read-only branches below raise it to 60.
			this.BtnAnnulla.Height = 23;
			if (File.Exists(wFileName))
			{
				try
				{
					StreamReader wSR = File.OpenText(wFileName);
					// The lock file has two lines: the project path (.Rvt) and "MACHINE (user)" of
					// its holder. The second line is compared case- and space-insensitively with
					// the current identity.
					string wstr1a = wSR.ReadLine();
					string wstr2a = wSR.ReadLine();
					string wstr2 = System.Environment.MachineName + " (" + System.Environment.UserName + ")";
					wSR.Close();
					// If the lock file has fewer than two lines, wstr2a is null and this throws.
					// The outer empty catch then leaves UsoEsclusivo false and the save controls
					// visible.
					if ((wstr2a.ToLower().Trim() == wstr2.ToLower().Trim()))
					{
						try
						{
							// Same holder: the lock is rewritten with the current project path and
							// identity, and the form works in exclusive mode.
							File.Delete(wFileName);
							StreamWriter wfs = File.CreateText(wFileName);
							wfs.WriteLine(RRD.Revit.FilePath + RRD.Revit.FileName + ".Rvt");
							wfs.WriteLine(wstr2);
							wfs.Close();
							UsoEsclusivo = true;
						}
						catch
						{
							// The rewrite failed: the user sees the lock path and its contents and
							// is asked whether to delete it. The default button is No.
							if (System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(1720) + System.Environment.NewLine + System.Environment.NewLine + wFileName + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1721) + System.Environment.NewLine + System.Environment.NewLine + wstr1a + System.Environment.NewLine + System.Environment.NewLine + wstr2a + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1722) + System.Environment.NewLine + System.Environment.NewLine + wFileName + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1723) + Dichiarazioni_Globali.WorkSet_EstensioneFileLock + Kernel_Lingua.cl.Str(1724), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
							{
								try
								{
									File.Delete(wFileName);
									MessageBox.Show(this, Kernel_Lingua.cl.Str(1725), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
								catch
								{
									MessageBox.Show(this, Kernel_Lingua.cl.Str(1726) + System.Environment.NewLine + System.Environment.NewLine + wFileName + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1727), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}


								// Closes the form only after the Yes answer, whether or not the
								// delete worked.
								this.Close();
							}
							// Reached on No, and after Close on Yes. Save and the grid toggle are
							// hidden, and the enlarged Cancel button is left as the main action.
							BtnSalva.Visible = false;
							TgBtnGriglia.Visible = false;
							this.BtnAnnulla.Height = 60;
						}
					}
					else
					{
						// The lock belongs to another machine or user. The same prompt and
						// read-only fallback apply as when the rewrite fails.
						if (System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(1720) + System.Environment.NewLine + System.Environment.NewLine + wFileName + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1721) + System.Environment.NewLine + System.Environment.NewLine + wstr1a + System.Environment.NewLine + System.Environment.NewLine + wstr2a + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1722) + System.Environment.NewLine + System.Environment.NewLine + wFileName + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1723) + Dichiarazioni_Globali.WorkSet_EstensioneFileLock + Kernel_Lingua.cl.Str(1724), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
						{
							try
							{
								File.Delete(wFileName);
								MessageBox.Show(this, Kernel_Lingua.cl.Str(1725), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							catch
							{
								MessageBox.Show(this, Kernel_Lingua.cl.Str(1726) + System.Environment.NewLine + System.Environment.NewLine + wFileName + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1727), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							this.Close();
						}
						BtnSalva.Visible = false;
						TgBtnGriglia.Visible = false;
						this.BtnAnnulla.Height = 60;
					}
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					// No lock exists: this creates one in the same two-line format and takes
					// exclusive use. If the write fails, the error is swallowed and UsoEsclusivo
					// stays false.
					StreamWriter wfs = File.CreateText(wFileName);
					wfs.WriteLine(RRD.Revit.FilePath + RRD.Revit.FileName + ".Rvt");
					string wstr2 = System.Environment.MachineName + " (" + System.Environment.UserName + ")";
					wfs.WriteLine(wstr2);
					wfs.Close();
					UsoEsclusivo = true;
				}
				catch
				{
				}
			}
			// SPOSTO LA FINESTRA IN BASE ALLA MEMORIA STORICA
			this.Left = rrd.GetXY("XMis");
			this.Top = rrd.GetXY("YMis");
			

			// Fills the super, normal and sub category combos before any row is selected.
			PopolaCombo();


			try
			{
				if (GridFormule.RowCount > 0)
				{
					int rResult = 0;
					// Uses the row of the second selected cell. With fewer than two selected
					// cells, the exception is swallowed and row 0 is selected.
					try { rResult = GridFormule.SelectedCells[1].RowIndex; }
					catch { }
					
					SelezRiga(rResult);
				}
			}
			catch
			{ }

			// Starts disabled; the empty-grid reset below keeps it that way.
			this.ChkDetrazione_Strato.Enabled = false;


			// When the entity label matches localized text 1728-group key 546, shows Err. n° 311
			// with the path of the parameter template to use, then disables saving.
			if (this.lblSpecificaEntita.Text.Trim().ToLower() == Kernel_Lingua.cl.Str(546).Trim().ToLower())
			{
				string vVers = "";
				// Each check overwrites the one before, so the last true comparison wins. For
				// version 2021, the checks from "< 2026" down to "< 2022" hold, giving " - Ver
				// 2021". Versions 2018–2025 map to their own year, earlier ones to 2018, and 2026
				// or later to no suffix.
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2026) { vVers = " - Ver 2025"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2025) { vVers = " - Ver 2024"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2024) { vVers = " - Ver 2023"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2023) { vVers = " - Ver 2022"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2022) { vVers = " - Ver 2021"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2021) { vVers = " - Ver 2020"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2020) { vVers = " - Ver 2019"; }
				if (Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) < 2019) { vVers = " - Ver 2018"; }

				string Path = Dichiarazioni_Globali.Prg_Path + "Parametri condivisi\\" + "ElvoLor - Modello parametri" + vVers + ".rte";
				MessageBox.Show(this, "Err. n° 311" + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1728) + Kernel_Lingua.cl.Str(1729) + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1730) + System.Environment.NewLine + System.Environment.NewLine + Path + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1731) + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1732) + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(1733), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.BtnSalva.Enabled = false;
			}



			// When no grid row is displayed, every editor is cleared to its empty state. Tags of
			// -1 mark no formula and no tariff, and the price is set to "0,00" with a comma
			// decimal.
			if (GridFormule.DisplayedRowCount(false) == 0)
			{
				TxNomeFrm.Text = "";
				TxNomeFrm.Tag = -1;
				TxNoteFrm.Text = "";
				TxTariffa.Text = "";
				TxTariffa.Tag = -1;
				TxDescSintetica.Text = "";
				TxDescBreve.Text = "";
				TxDescEstesa.Text = "";
				TxUnMis.Text = "";
				TxPrezzo.Text = "0,00";
				TxDescrizione.Text = "";
				TxIntestazione.Text = "";
				TxParUg.Text = "";
				TxLunghezza.Text = "";
				TxCondizioni.Text = "";
				TxLarghezza.Text = "";
				TxHPeso.Text = "";
				rbCostruzioni.Checked = true;
				rbDemolizioni.Checked = false;
				txWBS.Text = Kernel_Lingua.cl.Str(1156);
				CmbCategorie.Text = Kernel_Lingua.cl.Str(1155);
				CmbSuperCategorie.Text = Kernel_Lingua.cl.Str(1155);
				CmbSubCategorie.Text = Kernel_Lingua.cl.Str(1155);
				ChkDetrazione_Strato.Checked = false;
				ChkDetrazione_Strato.Enabled = false;

			}


			// Runs the external data reading for this form only when the FPriM flag is set.
			if (Dichiarazioni_Globali.FPriM)
			{
                // Leggo da FPri
                rrd.Avvia_Gestione_PriMus_DDFMis(this);
			}


			toolTip1.SetToolTip(lblSpecificaEntita, lblSpecificaEntita.Text);
			// The nine parameter labels share the same composed tooltip.
			toolTip1.SetToolTip(Lbl_Param_TxTariffa, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_WBS, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxHPeso, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxLarghezza, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxLunghezza, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxParUg, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxDescrizione, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxIntestazione, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));
			toolTip1.SetToolTip(Lbl_Param_TxNote, Kernel_Lingua.cl.Str(1734) + " '" + Kernel_Lingua.cl.Str(1154) + "' " + Kernel_Lingua.cl.Str(1735));



			toolTip1.SetToolTip(BtnDetrazione, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(Kernel_Lingua.cl.Str(1948)));


			LblIntestazione.Text = Kernel_Lingua.cl.Str(2072);
			this.toolTip1.SetToolTip(TxIntestazione, Kernel_Lingua.cl.Str(2073));
			

			// Tipo picks the caption: 'F', 'E' and 'M' each have their own. Any other value uses
			// the 'M' caption and also changes the layout.
			if (Tipo == 'F')
			{
				Label2.Text = Kernel_Lingua.cl.Str(1717);
			}
			else if (Tipo == 'E')
			{
				Label2.Text = Kernel_Lingua.cl.Str(1718);
			}
			else if (Tipo == 'M')
			{
				Label2.Text = Kernel_Lingua.cl.Str(1719);
			}
			else
			{
				Label2.Text = Kernel_Lingua.cl.Str(1719);
				this.lblSpecificaEntita.Visible = false;
				// The entity label is hidden and the combo row is widened into its space. With
				// LblContenitoreCombo 200 px and Lbl_Evidenzia 50 px, the container becomes
				// 200*2-50 = 350 px.
				int wWW = Lbl_Evidenzia.Width;
				LblContenitoreCombo.Width = (LblContenitoreCombo.Width * 2) - wWW;
				CmbTipoEntita.Width = (CmbTipoEntita.Width * 2) + lblTipoEntita.Width - wWW;
				Lbl_Evidenzia.Visible = true;
			}

			ChkDetrazione_Strato.Text = Kernel_Lingua.cl.Str(1704);
			toolTip1.SetToolTip(ChkDetrazione_Strato, Kernel_Lingua.cl.Str(1705));
			toolTip1.SetToolTip(this.txWBS, Kernel_Lingua.cl.Str(1738));
			toolTip1.SetToolTip(this.CmbSuperCategorie, Kernel_Lingua.cl.Str(1739));
			toolTip1.SetToolTip(this.BtnAnnulla, Kernel_Lingua.cl.Str(1740));
			toolTip1.SetToolTip(this.CmbSubCategorie, Kernel_Lingua.cl.Str(1741));
			toolTip1.SetToolTip(this.TgBtnFiltro, Kernel_Lingua.cl.Str(1743));
			toolTip1.SetToolTip(this.CmbCategorie, Kernel_Lingua.cl.Str(1744));
			toolTip1.SetToolTip(this.rbDemolizioni, Kernel_Lingua.cl.Str(1745));
			toolTip1.SetToolTip(this.rbCostruzioni, Kernel_Lingua.cl.Str(1746));
			toolTip1.SetToolTip(this.GridFormule, Kernel_Lingua.cl.Str(1748));
			toolTip1.SetToolTip(this.TxHPeso, Kernel_Lingua.cl.Str(1749));
			toolTip1.SetToolTip(this.TxLarghezza, Kernel_Lingua.cl.Str(1750));
			toolTip1.SetToolTip(this.TxLunghezza, Kernel_Lingua.cl.Str(1751));
			toolTip1.SetToolTip(this.TxParUg, Kernel_Lingua.cl.Str(1752));
			toolTip1.SetToolTip(this.TxNomeFrm, Kernel_Lingua.cl.Str(1753));
			toolTip1.SetToolTip(this.TxDescrizione, Kernel_Lingua.cl.Str(1754));
			toolTip1.SetToolTip(this.BtnGestioneWBS, Kernel_Lingua.cl.Str(1757));
			toolTip1.SetToolTip(this.TgBtnGriglia, Kernel_Lingua.cl.Str(1990));
			toolTip1.SetToolTip(this.CmbMultirigo, Kernel_Lingua.cl.Str(1991));
			toolTip1.SetToolTip(this.CmbSegno, Kernel_Lingua.cl.Str(1992));
			toolTip1.SetToolTip(TxTariffa, Kernel_Lingua.cl.Str(1993));
			toolTip1.SetToolTip(TabDescrizioni, Kernel_Lingua.cl.Str(1994));
			toolTip1.SetToolTip(TxDescSintetica, Kernel_Lingua.cl.Str(1995));
			toolTip1.SetToolTip(TxDescBreve, Kernel_Lingua.cl.Str(1996));
			toolTip1.SetToolTip(TxDescEstesa, Kernel_Lingua.cl.Str(1997));
			toolTip1.SetToolTip(BtnRidimensiona, Kernel_Lingua.cl.Str(1998));
			toolTip1.SetToolTip(TxUnMis, Kernel_Lingua.cl.Str(1999));
			toolTip1.SetToolTip(TxPrezzo, Kernel_Lingua.cl.Str(2000));
			toolTip1.SetToolTip(lblVariabili, Kernel_Lingua.cl.Str(2051));
			toolTip1.SetToolTip(lblParQuarde, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2002));
			toolTip1.SetToolTip(lblParTonde, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2003));
			toolTip1.SetToolTip(lblPotenza, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2004));
			toolTip1.SetToolTip(lblDiviso, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2005));
			toolTip1.SetToolTip(lblPer, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2006));
			toolTip1.SetToolTip(lblMeno, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2007));
			toolTip1.SetToolTip(lblPiu, Kernel_Lingua.cl.Str(2001) + Kernel_Lingua.cl.Str(2008));
			toolTip1.SetToolTip(TgBtnGriglia, Kernel_Lingua.cl.Str(2009));
			toolTip1.SetToolTip(LblStratificazione, Kernel_Lingua.cl.Str(2010));
			toolTip1.SetToolTip(LblAnteprima, Kernel_Lingua.cl.Str(2011));
			toolTip1.SetToolTip(btnWBS, Kernel_Lingua.cl.Str(2012));
			toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(1747));
			// For 'F' and 'E', this turns Save on even if the template check above turned it off.
			// The license check below runs later and can still disable it.
			if (Tipo == 'F' || Tipo == 'E')
			{
				BtnSalva.Enabled = true;
				if (Tipo == 'F')
				{
					toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(2071) + " '" + Kernel_Lingua.cl.Str(3606) + "'");
				}
				else
				{
					toolTip1.SetToolTip(BtnSalva, Kernel_Lingua.cl.Str(2071) + " '" + Kernel_Lingua.cl.Str(3614) + "'");
				}
			}

			// License check: on failure, the form is made visible and repainted before the
			// message, and saving is disabled.
			if (BIM.IO_BIM.Prodotto_Da_Autorizzare)
			{
				if (BIM.IO_BIM.Prodotto_Da_Autorizzare && !License_Manager.Form_Licenze.VerificaLicenza(KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path))
				{
					Visible = true;
					Refresh();
					MessageBox.Show(this, Kernel_Lingua.cl.Str(1758), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.BtnSalva.Enabled = false;
				}
			}

			GruppoPrincipale.Text = Kernel_Lingua.cl.Str(1002).ToUpper();
			LblRigoMis.Text = Kernel_Lingua.cl.Str(1736) + " " + Kernel_Lingua.cl.Str(1002).ToUpper();
			LblSuperCategorie.Text = Kernel_Lingua.cl.TestoSuper_Categorie;
			LblCategorie.Text = Kernel_Lingua.cl.TestoCategorie;
			LblSubCategorie.Text = Kernel_Lingua.cl.TestoSub_Categorie;
			LblApplicaAFase.Text = Kernel_Lingua.cl.Str(1737) + " (" + Kernel_Lingua.cl.TestoSuper_Categorie + "):";

			// Called after the captions are set.
			DisabilitaListino();
			// Parenting the label to the grid lets it overlay the grid. It stays visible only
			// while the grid has no visible rows.
			LblInfoGriglia.Parent = this.GridFormule;
			if (Tipo == 'F')
			{
				LblInfoGriglia.Text = Kernel_Lingua.cl.Str(1717);
			}
			else if (Tipo == 'E')
			{
				LblInfoGriglia.Text = Kernel_Lingua.cl.Str(1718);
			}
			else
			{
				LblInfoGriglia.Text = Kernel_Lingua.cl.Str(1719);
			}

			if (Tipo == 'M')
			{
				// For 'M', the formula name cannot be edited.
				TxNomeFrm.Enabled = false;
			}
			LblInfoGriglia.Visible = true;
			if (GridFormule.Rows.GetRowCount(DataGridViewElementStates.Visible) > 0)
			{
				LblInfoGriglia.Visible = false;
			}
			else
			{
				LblInfoGriglia.Visible = true;
			}

			
			



			try
			{
				// OrdinamentoGriglia is a 1-based column number, and 0 means no sort. A value of 3
				// sorts column index 2 ascending. An out-of-range value throws, and the exception
				// is swallowed.
				if (Dichiarazioni_Globali.OrdinamentoGriglia > 0)
				{
					GridFormule.Sort(GridFormule.Columns[Dichiarazioni_Globali.OrdinamentoGriglia - 1], ListSortDirection.Ascending);
				}
			}
			catch
			{ }

			

			// The same configured colour is used for the check box text and the Detrazione button
			// background.
			ChkDetrazione_Strato.ForeColor = Dichiarazioni_Globali.AssegnaColore(BtnDetrazione, "Detrazioni");
			this.BtnDetrazione.BackColor = Dichiarazioni_Globali.AssegnaColore(BtnDetrazione, "Detrazioni");
			this.BtnDetrazione.ForeColor = System.Drawing.Color.White;

			// When GestisciIcona returns false, the form is closed.
			if (! Dichiarazioni_Globali.GestisciIcona(this, true))
			{
				Close();
			}

			// An empty entity type is reported as Err. 312 unless Tipo is 'A'.
			if (CmbTipoEntita.Text.Trim() == "" )
			{
				if (Tipo != 'A')
				{
					MessageBox.Show(this, "Err. 312 - " + Kernel_Lingua.cl.Str(1912), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Disposes the old timer and creates a new 10 ms timer wired to TimerEventDragDrop.
			// Stop() leaves it disabled, so Tick fires only after other code starts it.
			Tm.Stop();
			Tm.Enabled = false;
			Tm.Dispose();
			Tm = null;
			Tm = new System.Windows.Forms.Timer();
			Tm.Enabled = true;
			Tm.Interval = 10;
			Tm.Tick += new System.EventHandler(TimerEventDragDrop);
			Tm.Stop();

            // IFC elements hide the detraction and MEP controls.
            if (Dichiarazioni_Globali.Elemento_IFC)
            {
                BtnDetrazione.Visible = false;
                Lbl_MEP.Visible = false;
                ChkDetrazione_Strato.Visible = false;
                Lbl_MEP.Visible = false;
            }

            // Link Web nella descrizione
            this.TxtLink.Text = "";
            // Registers the handle of the cleared link text box under the key "Txt".
            Ard.RkVer.SetValue("Txt", TxtLink.Handle);

            // Salvataggio di MagiCAD 
            BtnMagiCAD.Visible = false;
            // BtnMagiCAD stays hidden and disabled until Leggi_Parametri_Magicad finds a filled
            // parameter.
            BtnMagiCAD.Enabled = false;
		}

        /// <summary>
        /// Scans the current selection for the first element where any enabled parameter among the
        /// twelve configured ones (six "_i", then six "_t") has a value. That element shows and
        /// enables BtnMagiCAD.
        /// </summary>
        private void Leggi_Parametri_Magicad()
        {
            // Leggo i parametri MagiCAD degli elementi selezionati

            string vMagiCAD_Intervento = "";
            // Reset for each selected id, so an id that resolves to no element is skipped.
            Autodesk.Revit.DB.Element eleItem = null;

            try
            {
                foreach (Autodesk.Revit.DB.ElementId winElementId in RRD.Revit.UIDoc.Selection.GetElementIds())
                {
                    eleItem = null;
                    eleItem = RRD.Revit.UIDoc.Document.GetElement(winElementId);

                    if (eleItem != null)
                    {
                        // Each read happens only while nothing has been found and its flag is on.
                        // On one element, the first non-empty value in this fixed order stops the
                        // remaining reads. Names are wrapped as "$$p$" + name + "$$" for
                        // LeggiValoreParametro.
                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Tariffa_i)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_i + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_i)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_i + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_i)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_i + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_i)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_i + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Unita_Misura_i)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_i + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Importo_i)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_i + "$$", eleItem, false, false); }




                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Tariffa_t)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Tariffa_Nome_Parametro_t + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_t)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Sintetica_Nome_Parametro_t + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_t)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Breve_Nome_Parametro_t + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_t)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Descrizione_Estesa_Nome_Parametro_t + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Unita_Misura_t)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Unita_Misura_Nome_Parametro_t + "$$", eleItem, false, false); }

                        if (vMagiCAD_Intervento.Trim() == "" && Dichiarazioni_Globali.MagiCAD_Importo_t)
                        { vMagiCAD_Intervento = KernelElEntExp.Form_ElEntExp.LeggiValoreParametro("$$p$" + Dichiarazioni_Globali.MagiCAD_Importo_Nome_Parametro_t + "$$", eleItem, false, false); }


                        // One hit is enough: the button is shown and the loop ends. An empty
                        // selection, no hit, or any exception leaves the button as Load set it.
                        if (vMagiCAD_Intervento.Trim() != "")
                        {
                            this.BtnMagiCAD.Visible = true;
                            this.BtnMagiCAD.Enabled = true;
                            break;
                        }
                    }
                }
            }
            catch
            { }
        }







		/// <summary>
		/// Fills the three category combos from one category file, in the order super, normal, sub.
		/// </summary>
		private void PopolaCombo()
		{
			string wTipo = "";

			// When the workset values load, the workset's category file is used; otherwise the
			// .cat file in Prg_Path.
			if (Dichiarazioni_Globali.Workset_LeggiValori("L"))
			{
				wTipo = Dichiarazioni_Globali.Workset_NomeFileCat;
			}
			else
			{
				wTipo = Dichiarazioni_Globali.Prg_Path + "ElvoLor.cat";
			}

			// Called before any combo reads the file.
			RRD.VerificaPresenzaFileCat(wTipo);

			// Each combo reads its own section of the same file, named by the third argument.
			PopolaComboSingola(CmbSuperCategorie, wTipo, "PweDGSuperCategorie");
			PopolaComboSingola(CmbCategorie, wTipo, "PweDGCategorie");
			PopolaComboSingola(CmbSubCategorie, wTipo, "PweDGSubCategorie");

		}



	}
}
