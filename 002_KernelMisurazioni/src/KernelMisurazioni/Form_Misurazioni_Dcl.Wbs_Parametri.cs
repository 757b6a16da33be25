/*
 * Event handlers for a Revit measurement-formula form. They fill blank WBS and category fields
 * with localized "unassigned" labels, open the WBS and category lists, toggle an enlarged
 * description layout, and pick parameters for text fields. They also open the
 * conditional-instructions console for the first selected Revit element, preloading material layer
 * values when the formula name refers to layers, and build deduction rows for window and door
 * entity types. Data moves to and from the other dialogs through static fields on
 * Dichiarazioni_Globali: a field is written before ShowDialog and read back only after
 * DialogResult.OK.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;
using System;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.Revit.ApplicationServices.Application;
using KernelDichiarazioni;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Control = System.Windows.Forms.Control;
using KernelMisurazioni;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Kernel;
using Autodesk.Revit.Creation;
using System.CodeDom;

namespace KernelMisurazioni
{
	public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form
	{
		#region LOGICA RESIZE
		private void GridFormule_SizeChanged(
			object sender,
			EventArgs e)
		{
		}
		#endregion

		#region GESTIONE WBS E CATEGORIE

		/// <summary>
		/// Fills any blank category combo with the "Non assegnato" label and a blank WBS box with
		/// the "Non assegnata" label. Non-blank values are left as they are. The WBS test compares
		/// with "" untrimmed, so a whitespace-only WBS is kept.
		/// </summary>
		private void ChkWbs_CheckedChanged(object sender, EventArgs e)
		{
			// MODIFICA DEL 16/07/2015: POPOLAMENTO AUTOMATICO WBS E CATEGORIE
			if (
				CmbSuperCategorie.Text.Trim() == ""
				)
			{
				CmbSuperCategorie.Text = Kernel_Lingua.cl.Str(1155); //"Non assegnato"
			}

			if (CmbCategorie.Text.Trim() == "")
			{
				CmbCategorie.Text = Kernel_Lingua.cl.Str(1155); //"Non assegnato";
			}

			if (CmbSubCategorie.Text.Trim() == "")
			{
				CmbSubCategorie.Text = Kernel_Lingua.cl.Str(1155); //"Non assegnato";
			}

			if (txWBS.Text == "")
			{
				txWBS.Text = Kernel_Lingua.cl.Str(1156); //"Non assegnata";
			}
		}

		/// <summary>
		/// The three combo texts are captured before the list dialog opens, because PopolaCombo
		/// refills the items and the current selections may not survive. Afterwards each saved text
		/// is assigned back.
		/// </summary>
		private void BtnGestioneWBS_Click(object sender, EventArgs e)
		{
			#region FASE 1: INIZIALIZZAZIONE VARIABILI LOCALI
			string staSuperCategoria = CmbSuperCategorie.Text;
			string staCategoria = CmbCategorie.Text;
			string staSubCategoria = CmbSubCategorie.Text;

			// The shared change flags are cleared before the dialog and again after PopolaCombo,
			// so the restores below run with all three flags false.
			Dichiarazioni_Globali.CambioSuperCategoria = false;
			Dichiarazioni_Globali.CambioCategoria = false;
			Dichiarazioni_Globali.CambioSubCategoria = false;

			// The list form receives the button colour through shared state rather than as a
			// constructor argument.
			Dichiarazioni_Globali.ColoreDiFondo = BtnGestioneWBS.BackColor;
			#endregion

			#region FASE 2: APERTURA COMBO BOX
			Form_Elenco_Wbs frm = new Form_Elenco_Wbs("Categorie");

			frm.ShowDialog();
			#endregion

			#region FASE 3: POPOLAMENTO NUOVA COMBO BOX
			PopolaCombo();
			#endregion

			#region FASE 4: SCRITTURA RISULTATO SU COMBO BOX
			Dichiarazioni_Globali.CambioSuperCategoria = false;
			Dichiarazioni_Globali.CambioCategoria = false;
			Dichiarazioni_Globali.CambioSubCategoria = false;

			CmbSuperCategorie.Text = staSuperCategoria;

			// If assigning the saved text did not make it the combo's text, the value is not among
			// the reloaded items. It is added as an item and assigned again, so the user's
			// previous choice is kept.
			if (CmbSuperCategorie.Text != staSuperCategoria)
			{
				CmbSuperCategorie.Items.Add(staSuperCategoria);
				CmbSuperCategorie.Text = staSuperCategoria;
			}

			CmbCategorie.Text = staCategoria;

			if (CmbCategorie.Text != staCategoria)
			{
				CmbCategorie.Items.Add(staCategoria);
				CmbCategorie.Text = staCategoria;
			}

			CmbSubCategorie.Text = staSubCategoria;

			if (CmbSubCategorie.Text != staSubCategoria)
			{
				CmbSubCategorie.Items.Add(staSubCategoria);
				CmbSubCategorie.Text = staSubCategoria;
			}
			#endregion
		}
		#endregion

		#region RIDIMENSIONAMENTO PANNELLO
		/// <summary>
		/// Toggles between the normal and enlarged layouts, choosing the mode by comparing the
		/// button caption with the localized "Ridimensiona" text. The caption is then switched to
		/// the other text, so the next click takes the other branch.
		/// </summary>
		private void BtnRidimensiona_Click(object sender, EventArgs e)
		{
			#region RIDIMENSIONAMENTO A TUTTO SCHERMO
			if (BtnRidimensiona.Text == Kernel_Lingua.cl.Str(1902))  //"Ridimensiona (avanzata compositore)")
			{
				this.TxIntestazione.Visible = false;
				this.TxUnMis.Visible = false;


				// The normal height must be stored before the tab is resized, because the restore
				// branch reads AltezzaControllo to shrink it back.
				AltezzaControllo = TabDescrizioni.Height;

				// The tab widens by the stratification label's width plus 35 pixels. Its height is
				// stretched so its bottom lines up with the bottom of the save button. Example:
				// tab at Y=100, BtnSalva at Y=500 with height 30 gives 400 + 30 = 430.
				this.TabDescrizioni.Width = this.TabDescrizioni.Width +
					this.LblStratificazione.Width + 35;
				int altezza2 = this.BtnSalva.Location.Y - this.TabDescrizioni.Location.Y;

				this.TabDescrizioni.Height = altezza2 + this.BtnSalva.Height;
				this.BtnRidimensiona.Text = Kernel_Lingua.cl.Str(1903);  //"Ribalta visualizzazione");
			}
			#endregion

			#region BARRA INIZIALE
			else
			{
				this.TxIntestazione.Visible = true;
				this.TxUnMis.Visible = true;
				// The restore uses the notes box width, not a saved width, so the tab always
				// returns to match TxNoteFrm.
				this.TabDescrizioni.Width = this.TxNoteFrm.Width;
				this.TabDescrizioni.Height = AltezzaControllo;

				this.BtnRidimensiona.Text = Kernel_Lingua.cl.Str(1902);  //"Ridimensiona (avanzata compositore)");
			}
			#endregion
		}
		#endregion

		#region TEST VARI
		private void TxDescrizione_DoubleClick(object sender, EventArgs e)
		{
			// Appends the " - $IdEn$" token when IndexOf returns -1 or 0, meaning the token is
			// missing or sits at the very start of the trimmed text. Otherwise the description is
			// left alone.
			if (TxDescrizione.Text.Trim().IndexOf("$IdEn$") <= 0)
			{
				TxDescrizione.Text = TxDescrizione.Text.Trim() + " - $IdEn$";

				try
				{
					// Moves the caret to the end of the new text. Any exception from the selection
					// is ignored.
					TxDescrizione.SelectionStart = TxDescrizione.Text.Length;
				}
				catch { }
			}
		}

		#endregion

		#region GESTIONE WBS $$P$
		/// <summary>
		/// Opens the WBS list. A value starting with "$$p$" or "$$t$" is first offered for
		/// replacement, with No as the default button. Answering No leaves the box untouched and
		/// skips the list. Answering Yes resets the box to the unassigned label.
		/// </summary>
		private void btnWBS_Click(object sender, EventArgs e)
		{
			if (txWBS.Text.Trim() != "")
			{
				if (txWBS.Text.StartsWith("$$p$"))
				{
					DialogResult risposta = MessageBox.Show(
						this, Kernel_Lingua.cl.Str(1904) + " " +
						txWBS.Text + Environment.NewLine + Environment.NewLine +
						Kernel_Lingua.cl.Str(1905),
						Kernel_Lingua.cl.Str(101),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);

					if (risposta == DialogResult.No)
						return;

					txWBS.Text = Kernel_Lingua.cl.Str(1156);
				}
				else if (txWBS.Text.StartsWith("$$t$"))
				{
					DialogResult risposta = MessageBox.Show(
						this, Kernel_Lingua.cl.Str(1904) + " " +
						txWBS.Text + Environment.NewLine + Environment.NewLine +
						Kernel_Lingua.cl.Str(1905),
						Kernel_Lingua.cl.Str(101),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);

					if (risposta == DialogResult.No)
						return;

					txWBS.Text = Kernel_Lingua.cl.Str(1156);
				}
			}

			// The current trimmed WBS and the box colour go to the list form through shared
			// fields. The box is updated from Wbs_Selezionata only when the dialog returns OK.
			Dichiarazioni_Globali.Wbs_Selezionata = txWBS.Text.Trim();
			Dichiarazioni_Globali.ColoreDiFondo = txWBS.BackColor;

			Form_Elenco_Wbs frm = new Form_Elenco_Wbs("WBS");

			if (frm.ShowDialog() == DialogResult.OK)
				txWBS.Text = Dichiarazioni_Globali.Wbs_Selezionata.Trim();
		}

		/// <summary>
		/// Keeps the WBS box from ever staying empty. Assigning the label here raises TextChanged
		/// once more, and that second call finds non-empty text and stops. Any code that sets
		/// txWBS.Text to "" therefore ends with the unassigned label.
		/// </summary>
		private void txWBS_TextChanged(object sender, EventArgs e)
		{
			if (txWBS.Text == "")
			{
				txWBS.Text = Kernel_Lingua.cl.Str(1156);
			}
		}
		#endregion

		#region PARAMETRI DI ISTANZA DA FINESTRA CRB
		/// <summary>
		/// Each parameter label passes its own text box to Seleziona_Parametro, which fills that
		/// box with the chosen parameter.
		/// </summary>
		private void Lbl_Param_TxDescrizione_Click(object sender, EventArgs e)
		{
			Seleziona_Parametro(TxDescrizione);
		}

		private void Lbl_Param_TxNote_Click(object sender, EventArgs e)
		{
			Seleziona_Parametro(TxNoteFrm);
		}

		private void Lbl_Param_TxParUg_Click(object sender, EventArgs e)
		{
			Seleziona_Parametro(TxParUg);
		}

		private void Lbl_Param_TxLunghezza_Click(object sender, EventArgs e)
		{
			Seleziona_Parametro(TxLunghezza);
		}

		private void Lbl_Param_TxLarghezza_Click(object sender, EventArgs e)
		{
			Seleziona_Parametro(TxLarghezza);
		}

		private void Lbl_Param_TxHPeso_Click(object sender, EventArgs e)
		{
			Seleziona_Parametro(TxHPeso);
		}
		#endregion

		#region BTN WBS PARAMETRO
		/// <summary>
		/// Switches the WBS to a parameter-bound value. A real WBS code (not blank, not the
		/// current-language unassigned label, not already a "$$p$" reference) is cleared first,
		/// after a confirmation.
		/// </summary>
		private void Lbl_Param_WBS_Click(object sender, EventArgs e)
		{
			Dichiarazioni_Globali.ColoreDiFondo = Lbl_Param_WBS.BackColor;

			if (txWBS.Text.Trim() != "")
			{
				if (txWBS.Text.ToUpper().Trim() != Kernel_Lingua.cl.Str(
					1156).ToUpper())  //"Non assegnata".ToUpper())
				{
					if (!txWBS.Text.StartsWith("$$p$"))
					{
						bool flIsWbs = false;

						// These hardcoded texts catch unassigned labels from other languages. They
						// are cleared without asking, because they hold no real WBS. The
						// comparison lowercases the text but does not trim it.
						if (txWBS.Text.ToLower() == "non assegnata") { flIsWbs = true; };
						if (txWBS.Text.ToLower() == "not assigned") { flIsWbs = true; };
						if (txWBS.Text.ToLower() == "no asignado") { flIsWbs = true; };
						if (txWBS.Text.ToLower() == "non attribué") { flIsWbs = true; };
						if (txWBS.Text.ToLower() == "nicht zugewiesen") { flIsWbs = true; };

						if (flIsWbs == false)
						{
							DialogResult risposta = MessageBox.Show(
									this, Kernel_Lingua.cl.Str(1942) + " " +
									txWBS.Text + Environment.NewLine + Environment.NewLine +
									Kernel_Lingua.cl.Str(1943),
									Kernel_Lingua.cl.Str(101),
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button2);

							if (risposta == DialogResult.No)
								return;

							// Setting "" runs txWBS_TextChanged, which puts the unassigned label
							// back in the box. After this block the box holds either that label or
							// a "$$p$" reference.
							txWBS.Text = "";
						}
						else
						{
							txWBS.Text = "";
						}
					}
				}
			}

			// Both shared fields are cleared so the parameter picker starts empty.
			// ParametroSelezionato is seeded only when a real value survived the clearing above,
			// so an existing parameter reference is preselected.
			Dichiarazioni_Globali.ValoreParametroSelezionato = "";
			Dichiarazioni_Globali.ParametroSelezionato = "";

			if (txWBS.Text.Trim() != "")
			{
				if (txWBS.Text.ToUpper().Trim() != Kernel_Lingua.cl.Str(
					1156).ToUpper()) //"Non assegnata".ToUpper())
				{
					Dichiarazioni_Globali.ParametroSelezionato = txWBS.Text.Trim();
				}
			}

			// The box is overwritten only when the picker returns a non-empty string. It then
			// takes ParametroSelezionato, which the picker is expected to have set.
			if (Dichiarazioni_Globali.Seleziona_Parametri_WBS() != "")
				txWBS.Text = Dichiarazioni_Globali.ParametroSelezionato;
		}
		#endregion

		#region BTN CONDIZIONI PARAMETRO
		private void Lbl_Param_TxTariffa_Click(object sender, EventArgs e)
		{
			Istruzioni_Condizionali();
		}
		#endregion

		#region FUNZIONE ISTRUZIONI CONDIZIONALI
		/// <summary>
		/// Opens the conditional-instructions console for the first selected element that has
		/// parameters. If no selected element has parameters, nothing opens. The IC_ material
		/// fields are cleared on entry and again after the console closes, so layer data from one
		/// run never reaches another caller.
		/// </summary>
		private void Istruzioni_Condizionali()
		{
			#region FASE 1: INIZIALIZZAZIONE VARIABILI LOCALI
			string sta_parametro = "";
			Dichiarazioni_Globali.ParametroSelezionato = "";
			Dichiarazioni_Globali.ValoreParametroSelezionato = "";

			// 28/04/2019
			Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
			Dichiarazioni_Globali.IC_Vol_Mat = 0;
			Dichiarazioni_Globali.IC_Area_Mat = 0;
			Dichiarazioni_Globali.IC_Spe_Mat = 0;
			Dichiarazioni_Globali.IC_Flag_Mat = false;
			Dichiarazioni_Globali.IC_Nome_Mat = "";
			Dichiarazioni_Globali.IC_Id_Mat = "";

			#endregion

			#region FASE 2: ASSEGNAZIONE PARAMETRI AL 1° ELEMENTO SELEZIONATO IN REVIT
			// The loop returns after handling the first element with a non-empty parameter set.
			// Elements with no parameters are skipped, and RRD.parametri is left pointing at the
			// last element examined.
			RRD.parametri = null;
			Element temp_el = null;

			foreach (ElementId idcat in RRD.Revit.UIDoc.Selection.GetElementIds())
			{
				temp_el = RRD.Revit.UIDoc.Document.GetElement(idcat);
				RRD.parametri = temp_el.Parameters;

				if (RRD.parametri.IsEmpty == false)
				{
					#region FASE 3: VERIFICA PRESENZA OPZIONE EP & STRATI ALL'INTERNO DELLA FORMULA

					// 27/04/2019
					Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = TxNomeFrm.Text.Trim();

					// Layer data is loaded only when the formula name is longer than the
					// Confronto_Ep_Strati marker and contains it. Pulisci_Formula then extracts
					// the id compared below.
					if (Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula != ""
						&& Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula.Length >
						Kernel_Lingua.cl.Confronto_Ep_Strati.Length
						&& Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula.Contains(
							Kernel_Lingua.cl.Confronto_Ep_Strati)
						)
					{
						string sta_id_formula = Dichiarazioni_Globali.Pulisci_Formula(
							Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula);

						if (sta_id_formula != "")
						{
							// The id is compared as a number, so negative ids skip layer loading.
							// Only ids of zero or more continue.
							if (Convert.ToInt32(sta_id_formula) > -1)
							{
								string sta_task = Kernel_Lingua.cl.Str(1775); //"strati";
								string sta_riferimento = "$Area$";
								string sta_tipoent = Kernel_Lingua.cl.Str(1892);
								//"MURI";

								// Force this
								bool flUtilizzaMassa = false;

								// Builds the layer popup for walls around the "$Area$" reference,
								// with mass use forced off. Its item texts are then read as data
								// rather than shown to the user.
								ContextMenuStrip men = Frm_Mis_MenuVarStrip_Popup(
									MenuVarStrip, sta_task,
									Tipo, sta_tipoent, sta_riferimento, TipoEnt, flUtilizzaMassa);

								int num_elementi = men.Items.Count;

								try
								{
									if (num_elementi > 0)
									{
										string sta_xActivity = "";
										int cont_men = 0;
										string sta_testo_ori = Dichiarazioni_Globali.Pulisci_Formula(
											Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula.Trim());

										// Looks for the Material whose ElementId string equals the
										// extracted id. The first match with a non-empty name sets
										// the IC_ name, flag and id fields, and the loop stops
										// there.
										FilteredElementCollector fc =
											new FilteredElementCollector(RRD.Revit.Doc).OfClass(
												typeof(Material));

										int value_count = fc.GetElementCount();
										string sta_valore_mat = "";

										foreach (Material emat in fc)
										{
											if (emat.Id.ToString() == sta_id_formula)
											{
												sta_valore_mat = emat.Name;

												if (sta_valore_mat != "")
												{
													Dichiarazioni_Globali.IC_Nome_Mat = sta_valore_mat;
													Dichiarazioni_Globali.IC_Flag_Mat = true;
													Dichiarazioni_Globali.IC_Id_Mat = sta_id_formula;

													break;
												}
											}
										}

										for (cont_men = 0; cont_men < num_elementi; cont_men++)
										{
											sta_xActivity = men.Items[cont_men].Text.Trim();

											// The length check guarantees Substring(0, 3) has
											// three characters to read. Items starting with "---"
											// are skipped, and only items containing the cleaned
											// formula text are parsed.
											if (sta_xActivity.Length > 2)
											{
												#region FASE 4: RICERCA VALORI ASSOCIATI ALL'Ep PER IL RITORNO ALLA CONSOLE EP
												if (sta_xActivity.Substring(0, 3) != "---" &&
													sta_xActivity.Contains(sta_testo_ori))
												{
													string sta_valore_interno = sta_xActivity;

													// Area
													if (sta_xActivity.Contains(" - Area: "))
													{
														sta_xActivity =
															sta_xActivity.Substring(
																	sta_xActivity.IndexOf(" - Area: ") + 9);
														sta_xActivity =
															sta_xActivity.Replace(")", "").Trim();

														if (sta_xActivity.IndexOf(" - ") > 0)
															sta_xActivity =
																sta_xActivity.Substring(
																	0, sta_xActivity.IndexOf(" - "));

														if (sta_xActivity != "")
														{
															sta_xActivity =
																sta_xActivity.Replace(".", ",");
															Dichiarazioni_Globali.IC_Area_Mat =
																Convert.ToDouble(sta_xActivity);
														}
													}

													// Volume
													sta_xActivity = sta_valore_interno;

													if (sta_xActivity.Contains(" - Vol: "))
													{
														sta_xActivity =
															sta_xActivity.Substring(
																sta_xActivity.IndexOf(" - Vol: ") + 8);
														sta_xActivity =
															sta_xActivity.Replace(")", "").Trim();

														if (sta_xActivity.IndexOf(" - ") > 0)
															sta_xActivity =
																sta_xActivity.Substring(
																	0, sta_xActivity.IndexOf(" - "));

														if (sta_xActivity != "")
														{
															sta_xActivity =
																sta_xActivity.Replace(".", ",");
															Dichiarazioni_Globali.IC_Vol_Mat =
																Convert.ToDouble(sta_xActivity);
														}
													}

													// Spessore
													sta_xActivity = sta_valore_interno;

													if (sta_xActivity.Contains(" - Sp: "))
													{
														sta_xActivity =
															sta_xActivity.Substring(
																sta_xActivity.IndexOf(" - Sp: ") + 7);
														sta_xActivity =
															sta_xActivity.Replace(")", "").Trim();

														if (sta_xActivity.IndexOf(" - ") > 0)
															sta_xActivity =
																sta_xActivity.Substring(
																	0, sta_xActivity.IndexOf(" - "));

														if (sta_xActivity != "")
														{
															sta_xActivity =
																sta_xActivity.Replace(".", ",");
															Dichiarazioni_Globali.IC_Spe_Mat =
																Convert.ToDouble(sta_xActivity);
														}
													}
												}
												#endregion
											}
										}
									}
								}
								catch { }
							}
						}
					}

					#endregion

					#region FASE 5: APERTURA CONSOLE EP E STATO VARIABILI LOCALE
					Kernel.Form_Parametri frm = new Kernel.Form_Parametri(
						true, false, false, false, false);

					// The chosen element becomes the shared instance the console reads. The
					// current conditions XML is handed over through XmlIC and copied back only on
					// OK.
					RRD.Istanza = temp_el;

					frm.Text = Kernel_Lingua.cl.Str(2428); //'Istruzioni condizionali

					Dichiarazioni_Globali.ColoreDiFondo = Lbl_Param_TxTariffa.BackColor;
					Dichiarazioni_Globali.XmlIC = TxCondizioni.Text.Trim();

					if (frm.ShowDialog() == DialogResult.OK)
						TxCondizioni.Text = Dichiarazioni_Globali.XmlIC.Trim();
					#endregion

					#region 28/04/2019
					Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula = "";
					Dichiarazioni_Globali.IC_Vol_Mat = 0;
					Dichiarazioni_Globali.IC_Area_Mat = 0;
					Dichiarazioni_Globali.IC_Spe_Mat = 0;
					Dichiarazioni_Globali.IC_Flag_Mat = false;
					Dichiarazioni_Globali.IC_Nome_Mat = "";
					Dichiarazioni_Globali.IC_Id_Mat = "";
					#endregion

					#region FASE 6: AGGIORNAMENTO TOOLTIPS
					// Tooltips are refreshed because TxCondizioni may have changed.
					Aggiorna_Tool_Tip();
					#endregion

					return;
				}
			}
			#endregion
		}
		#endregion

		#region GESTIONE BOTTONI DETRAZIONE
		/// <summary>
		/// Adds or removes a deduction row. If the current tariff is already a deduction, it
		/// confirms and removes the measurement, then switches the button caption to D+. Otherwise
		/// it searches the formula grid for an existing deduction formula, confirms, fills the form
		/// with that formula or with a default template, and saves through BtnSalva_Click.
		/// </summary>
		private void BtnDetrazione_Click(object sender, EventArgs e)
		{
			#region FASE 1: INIZIALIZZAZIONE VARIABILI LOCALI
			string sta_descrizione = "";
			string sta_tariffa = Kernel_Lingua.cl.Str(1778); //"predefinito";
			#endregion

			#region FASE 2: GESTIONE VISUALI DETRAZIONI
			if (Dichiarazioni_Globali.VerificaDetrazione(TxTariffa.Text) == true)
			{
				DialogResult risposta = MessageBox.Show(
					this, Kernel_Lingua.cl.Str(1947),
					Kernel_Lingua.cl.Str(101),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);

				if (risposta == DialogResult.No)
					return;

				mnAssegnaRimuoveMisurazione(false, "R");

				BtnDetrazione.Text = Kernel_Lingua.cl.Str(1825);  //"D+";

				toolTip1.SetToolTip(BtnDetrazione,
					Dichiarazioni_Globali.Visualizza_ToolTips_Lt(Kernel_Lingua.cl.Str(1948)));
			}
			else
			{
				bool flTrovato = false;
				int x = 0;
				long lg = 0;

				// The scan starts at row 1, so row 0 is never checked. A row counts only when its
				// table index is positive and both the formula name and the entity type are
				// non-blank and pass VerificaDetrazione. Setting x past the row count ends the
				// loop like a break.
				for (x = 1; x < GridFormule.Rows.Count; x++)
				{
					// TxNomeFrm.Tag briefly holds the grid's formula id for each scanned row. The
					// second scan below overwrites it with the table index of the match.
					lg = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, x].Value);
					TxNomeFrm.Tag = lg;

					lg = rrd.TrovaITblFrm(lg);

					if (lg > 0)
					{
						if (Dichiarazioni_Globali.TblFrm[lg].NomeFrm != null)
						{
							if (Dichiarazioni_Globali.TblFrm[lg].NomeFrm.Trim() != "")
							{
								if (Dichiarazioni_Globali.TblFrm[lg].TipoEntita != null)
								{
									if (Dichiarazioni_Globali.TblFrm[lg].TipoEntita.Trim() != "")
									{
										if (Dichiarazioni_Globali.VerificaDetrazione(
											Dichiarazioni_Globali.TblFrm[lg].NomeFrm) == true)
										{
											if (Dichiarazioni_Globali.VerificaDetrazione(
												Dichiarazioni_Globali.TblFrm[lg].TipoEntita) == true)
											{
												x = GridFormule.Rows.Count + 1;
												flTrovato = true;
											}
										}
									}
								}
							}
						}
					}
				}

				// The two prompts differ only in their opening string, which reflects whether a
				// deduction formula was found. Answering No on either one leaves the form
				// untouched.
				if (flTrovato == true)
				{
					DialogResult risposta = MessageBox.Show(
						this, Kernel_Lingua.cl.Str(1949) + " " +
						CmbTipoEntita.Text.Trim() + " " + Kernel_Lingua.cl.Str(1950).ToUpper() +
						Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(1951) +
						" " + CmbTipoEntita.Text.Trim() + " " +
						Kernel_Lingua.cl.Str(1952) +
						Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(1953) +
						Environment.NewLine + Environment.NewLine +
						"\t" + Kernel_Lingua.cl.Str(1866) + Environment.NewLine +
						"\tX " + Kernel_Lingua.cl.Str(1867) + Environment.NewLine +
						"\tX " + Kernel_Lingua.cl.Str(1954) + " (*)" + Environment.NewLine +
						Environment.NewLine + "(*) " + Kernel_Lingua.cl.Str(1955) +
						Environment.NewLine + Environment.NewLine +
						Kernel_Lingua.cl.Str(1956),
						Kernel_Lingua.cl.Str(101),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);

					if (risposta == DialogResult.No)
						return;
				}
				else
				{
					DialogResult risposta = MessageBox.Show(
						this, Kernel_Lingua.cl.Str(1957) + " " +
						CmbTipoEntita.Text.Trim() + " " + Kernel_Lingua.cl.Str(1950).ToUpper() +
						Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(1951) +
						" " + CmbTipoEntita.Text.Trim() + " " +
						Kernel_Lingua.cl.Str(1952) +
						Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(1953) +
						Environment.NewLine + Environment.NewLine +
						"\t" + Kernel_Lingua.cl.Str(1866) + Environment.NewLine +
						"\tX " + Kernel_Lingua.cl.Str(1867) + Environment.NewLine +
						"\tX " + Kernel_Lingua.cl.Str(1954) + " (*)" + Environment.NewLine +
						Environment.NewLine + "(*) " + Kernel_Lingua.cl.Str(1955) +
						Environment.NewLine + Environment.NewLine +
						Kernel_Lingua.cl.Str(1956),
						Kernel_Lingua.cl.Str(101),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);

					if (risposta == DialogResult.No)
						return;
				}

				toolTip1.SetToolTip(BtnDetrazione,
					Dichiarazioni_Globali.Visualizza_ToolTips_Lt(Kernel_Lingua.cl.Str(1959)));

				// Assegno Detrazione Riferimento/Finestra
				TxTariffa.Text = sta_tariffa;
				sta_descrizione = Kernel_Lingua.cl.Str(1958) +
					" $NomeFam$ - Id:$IdEn$";

				// Default deduction template: the dimension boxes get placeholder tokens, with
				// "$Sp$" for width, "$Larg$" for length and "$H$" for height. Parts are set to
				// "1.0".
				TxLarghezza.Text = "$Sp$";
				TxLunghezza.Text = "$Larg$";
				TxHPeso.Text = "$H$";

				TxParUg.Text = "1.0";

				// Nuova modifica: 26/01/2017 - Correzione Detrazioni su finestre
				// (errore: inserisce detrazione nel livello selezionato)
				TxTariffa.Enabled = false;
				TxPrezzo.Enabled = false;
				TxUnMis.Enabled = false;
				TxNomeFrm.Enabled = false;
				TxNoteFrm.Enabled = false;
				Lbl_MEP.Enabled = false;
				Lbl_Param_TxTariffa.Enabled = false;
				TxIntestazione.Enabled = false;

				CmbSegno.Text = Kernel_Lingua.cl.Str(1760);
				CmbSegno.Enabled = false;
				CmbMultirigo.Enabled = false;

				TxDescSintetica.Enabled = false;
				TxDescBreve.Enabled = false;
				TxDescEstesa.Enabled = false;

				BtnDetrazione.Text = Kernel_Lingua.cl.Str(1824);//"D-";

				// Completo un loop di analisi per verificare l'eventuale presenza di detrazioni in altri Ep
				// Se ci sono, assegnamo quelle. Altrimenti assegnamo il vecchio sistema

				// Modificato il 26/11/2018
				flTrovato = false;
				x = 0;
				lg = 0;

				for (x = 1; x < GridFormule.Rows.Count; x++)
				{
					lg = Convert.ToInt32(GridFormule[IDX_COL_IDFRM, x].Value);
					TxNomeFrm.Tag = lg;

					lg = rrd.TrovaITblFrm(lg);

					if (lg > 0)
					{
						if (Dichiarazioni_Globali.TblFrm[lg].NomeFrm != null)
						{
							if (Dichiarazioni_Globali.TblFrm[lg].NomeFrm.Trim() != "")
							{
								if (Dichiarazioni_Globali.TblFrm[lg].TipoEntita != null)
								{
									if (Dichiarazioni_Globali.TblFrm[lg].TipoEntita.Trim() != "")
									{
										if (Dichiarazioni_Globali.VerificaDetrazione(
											Dichiarazioni_Globali.TblFrm[lg].NomeFrm) == true)
										{
											if (Dichiarazioni_Globali.VerificaDetrazione(
												Dichiarazioni_Globali.TblFrm[lg].TipoEntita) == true)
											{
												// A matching deduction formula supplies the new row.
												// The row is added with that grid row's EP id, and
												// its description, parts, dimensions and conditions
												// replace the template. FlModifica marks the form as
												// editing, and TxNomeFrm.Tag keeps the table index
												// of the formula.
												flTrovato = true;
												TipoMenu = "Standard";
												AggiungiRigoMisurazioni(
													Convert.ToInt32(GridFormule[IDX_COL_IDEP, Convert.ToInt32(x)].Value));

												sta_descrizione =
													Dichiarazioni_Globali.TblFrm[lg].Descrizione;

												RecFormula tbl = Dichiarazioni_Globali.TblFrm[lg];

												TxParUg.Text =
													Dichiarazioni_Globali.TblFrm[lg].PartiUguali;
												TxLunghezza.Text = Dichiarazioni_Globali.TblFrm[lg].Lunghezza;
												TxCondizioni.Text =
													Dichiarazioni_Globali.TblFrm[lg].Condizioni;
												TxLarghezza.Text = Dichiarazioni_Globali.TblFrm[lg].Larghezza;
												TxHPeso.Text = Dichiarazioni_Globali.TblFrm[lg].HPeso;
												CmbSegno.Text = Kernel_Lingua.cl.Str(1760);

												BtnDetrazione.Text = Kernel_Lingua.cl.Str(1824);//"D-";

												long idxEp =
													rrd.TrovaITblEP(Dichiarazioni_Globali.TblFrm[lg].IdEP);

												idxEp = Dichiarazioni_Globali.TblEP[idxEp].IdEP;

												FlModifica = true;

												TxNomeFrm.Tag = lg;

												x = GridFormule.Rows.Count + 1;
											}
										}
									}
								}
							}
						}
					}
				}

				// With no existing deduction formula, a row is added with id -1, TxTariffa.Tag is
				// set to -1, and the template values are applied again.
				if (flTrovato == false)
				{
					TxTariffa.Tag = -1;

					TipoMenu = "Standard";
					AggiungiRigoMisurazioni(-1);
					sta_descrizione = Kernel_Lingua.cl.Str(1958) + " $NomeFam$ - Id:$IdEn$";
					TxLarghezza.Text = "$Sp$";
					TxLunghezza.Text = "$Larg$";
					TxHPeso.Text = "$H$";

					TxParUg.Text = "1.0";

					CmbSegno.Text = Kernel_Lingua.cl.Str(1760);//"+";

					BtnDetrazione.Text = Kernel_Lingua.cl.Str(1824);//"D-";
				}

				// The localized default text fills the tariff, unit, header, description variants,
				// formula name and notes. The price becomes "0", and categories and WBS go back to
				// the unassigned labels. TxDescrizione instead takes the description chosen above.
				TxTariffa.Text = sta_tariffa;

				// 10/10/2018 - Ripristino multilingua
				TxUnMis.Text = sta_tariffa;
				TxDescrizione.Text = sta_descrizione;
				TxIntestazione.Text = sta_tariffa;
				TxDescSintetica.Text = sta_tariffa;
				TxDescBreve.Text = sta_tariffa;
				TxDescEstesa.Text = sta_tariffa;

				TxPrezzo.Text = "0";

				TxNomeFrm.Text = sta_tariffa;
				TxNoteFrm.Text = sta_tariffa;

				CmbCategorie.Text = Kernel_Lingua.cl.Str(1155);//"Non assegnato";
				CmbSubCategorie.Text = Kernel_Lingua.cl.Str(1155);//"Non assegnato";
				CmbSuperCategorie.Text = Kernel_Lingua.cl.Str(1155);//"Non assegnato";

				txWBS.Text = Kernel_Lingua.cl.Str(1156);//"Non assegnata";
				CmbMultirigo.Text = Kernel_Lingua.cl.Str(1761);
				ChkDetrazione_Strato.Checked = false;

				// Calling the save handler directly stores the deduction without the user pressing
				// Save.
				BtnSalva_Click(sender, e);

				// Fine Nuova modifica: 26/01/2017 - Correzione Detrazioni su finestre
				// (errore: inserisce detrazione nel livello selezionato)
			}
			#endregion
		}
		#endregion

		#region DISABILITAZIONE GESTIONE FINESTRE
		/// <summary>
		/// Sets deduction controls from the entity type. Window, door and opening types in several
		/// languages, plus any type containing "apertura", show the deduction button and hide the
		/// layer checkbox. All other types hide and disable the button and show the checkbox.
		/// </summary>
		private void TxTariffa_TextChanged(object sender, EventArgs e)
		{
			#region CONTROLLI SU FINESTRE E PORTE
			if (
				CmbTipoEntita.Text.Trim().ToLower() == "finestre"
				|| CmbTipoEntita.Text.Trim().ToLower() == "windows"
				|| CmbTipoEntita.Text.Trim().ToLower() == "ventanas"
				|| CmbTipoEntita.Text.Trim().ToLower() == "fenster"
				|| CmbTipoEntita.Text.Trim().ToLower() == "porte"
				|| CmbTipoEntita.Text.Trim().ToLower() == "doors"
				|| CmbTipoEntita.Text.Trim().ToLower() == "puertas"
				|| CmbTipoEntita.Text.Trim().ToLower() == "türen"
				|| CmbTipoEntita.Text.Trim().ToLower() == "portes"
				|| CmbTipoEntita.Text.Trim().ToLower() == "fenêtres"
				|| CmbTipoEntita.Text.Trim().ToLower() == "aperture"
				|| CmbTipoEntita.Text.Trim().ToLower().Contains("apertura")
				)
			{
				BtnDetrazione.Visible = true;
				ChkDetrazione_Strato.Visible = false;

				// An existing deduction tariff gets the D- caption, and the button is enabled here
				// only when Tipo is "F". Otherwise the caption is D+ and the button's Enabled
				// state is left as it is.
				if (Dichiarazioni_Globali.VerificaDetrazione(
					TxTariffa.Text) == true)
				{
					BtnDetrazione.Text = Kernel_Lingua.cl.Str(1824);//"D-";

					if (Tipo.ToString() == "F")
					{
						BtnDetrazione.Visible = true;
						BtnDetrazione.Enabled = true;
					}
				}
				else
				{
					BtnDetrazione.Text = Kernel_Lingua.cl.Str(1825);//"D+";
					BtnDetrazione.Visible = true;
				}
			}
			else
			{
				BtnDetrazione.Text = Kernel_Lingua.cl.Str(1825);  //"D+";
				BtnDetrazione.Enabled = false;
				BtnDetrazione.Visible = false;
				ChkDetrazione_Strato.Visible = true;
			}
			#endregion

			#region CONTROLLO SU MURI E STRATI
			// "Wände" is compared without ToUpper, since uppercasing it would give "WÄNDE". For
			// wall types the checkbox's Enabled state is left unchanged. Any other type disables
			// it.
			if (CmbTipoEntita.Text.Trim().ToUpper() == "MURI"
				|| CmbTipoEntita.Text.Trim().ToUpper() == "MUROS"
				|| CmbTipoEntita.Text.Trim().ToUpper() == "WALLS"
				|| CmbTipoEntita.Text.Trim() == "Wände"
				|| CmbTipoEntita.Text.Trim().ToUpper() == "MURS"
				)
			{
				// Strati Muri
			}
			else
			{
				ChkDetrazione_Strato.Enabled = false;
			}
			#endregion

			#region GESTIONE COLORI CASSELLI ED'ORIGINE
			if (TxTariffa.Text != "")
			{
				// A tariff containing " | ", or a "[" together with "] ", disables the price list.
				// The CRB price-list flag also disables it, even if the tariff text has neither
				// pattern.
				if (TxTariffa.Text.IndexOf(" | ") > -1)
				{
					DisabilitaListino();
				}

				if ((TxTariffa.Text.IndexOf("[") > -1 && TxTariffa.Text.IndexOf("] ") > -1)
					|| Kernel_CRB.Listino_CRB == true)
				{
					DisabilitaListino();
				}
			}
			#endregion
		}
		#endregion

		#region FUNZIONE PER POTER ABILITARE IL PARAMETRO DI TEST SPATIAL ELEMENT
		/// <summary>
		/// Reports whether the first selected element is a duct, flex duct, pipe, flex pipe, cable
		/// tray or conduit. As a side effect it overwrites RRD.Istanza with that element, or with
		/// null when nothing is selected, so callers reading RRD.Istanza afterwards see this
		/// selection.
		/// </summary>
		private bool Verifica_Test_Mep()
		{
			#region FASE 1 - INIZIALIZZAZIONE VARIABILI ENGINE
			RRD.Istanza = null;
			Autodesk.Revit.DB.Element e1;

			foreach (ElementId idcat in RRD.Revit.UIDoc.Selection.GetElementIds())
			{
				RRD.Istanza = RRD.Revit.UIDoc.Document.GetElement(idcat);
				break;
			}

			e1 = RRD.Istanza;
			#endregion

			#region FASE 2 - CONDIZIONI PER POTER ATTIVARE IL BOTTONE MEP
			if (e1 != null)
			{
				if (e1 is Autodesk.Revit.DB.Mechanical.FlexDuct)
					return true;
				if (e1 is Autodesk.Revit.DB.Plumbing.Pipe)
					return true;
				if (e1 is Autodesk.Revit.DB.Plumbing.FlexPipe)
					return true;
				if (e1 is Autodesk.Revit.DB.Mechanical.Duct)
					return true;
				if (e1 is Autodesk.Revit.DB.Electrical.CableTray)
					return true;
				if (e1 is Autodesk.Revit.DB.Electrical.Conduit)
					return true;
			}
			#endregion

			return false;
		}
		#endregion

		#region OPZIONI REFRESH DESCRIZIONI
		/// <summary>
		/// Every description radio button runs the same refresh. Switching buttons raises
		/// CheckedChanged on both the unchecked and the checked button, so one switch can run the
		/// refresh twice.
		/// </summary>
		private void RbSintetica_CheckedChanged_1(object sender, EventArgs e)
		{
			EventoCambioDescrizione();
		}

		private void RbBreve_CheckedChanged_1(object sender, EventArgs e)
		{
			EventoCambioDescrizione();
		}

		private void RbEstesa_CheckedChanged(object sender, EventArgs e)
		{
			EventoCambioDescrizione();
		}
		#endregion
	}
}
