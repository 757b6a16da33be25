/*
 * Revit commands on the main form let the user pick a material or a model element and open the
 * measurement dialog for it, plus small commands that open the archive and start external
 * programs. The shared state lives in the static Dichiarazioni_Globali fields and in
 * KernelDichiarazioni.RRD / RRD_Revit, which each command fills before it calls helpers that read
 * them. The two measurement commands reset the program path and preferences, reject the empty
 * project, and wrap each dialog pass in a Revit Transaction. The Loop_Misurazioni flag controls
 * whether a pass repeats. A false return means the command was abandoned before or instead of a
 * normal finish.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

using Kernel_Lingua;
using KernelDichiarazioni;
using KernelMisurazioni;
using Kernel;

namespace KernelMain
{
	public partial class Form_Main : System.Windows.Forms.Form
	{
		//=====================================================================================================
		public static bool BIM_Misurazione_Per_Materiali(ExternalCommandData revit)
		{
			// The language tables are loaded on first use, when no language code is set yet, so
			// that every cl.Str lookup below finds its text.
			if (Dichiarazioni_Globali.Codice_Lingua == "") {
				cl.Assegnazione_Matrici_Lingue();
			}

			Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
			Dichiarazioni_Globali.CaricaPreferenze(true);

			string Str_Per = "";
			// Both RRD slots are filled before SetPathFileName and the file-name check, which read
			// them. "B" marks this as the material command; the instance command passes "C".
			KernelDichiarazioni.RRD.Revit = Revit;
			KernelDichiarazioni.RRD.IstanzaRevit = revit;
			rrd.SetPathFileName("B");

			// Measuring is refused when the open file is the empty-project placeholder. The method
			// then returns before any transaction is started.
			if (KernelDichiarazioni.RRD.Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto) {
				MessageBox.Show(cl.Str(1710) + AvvisoMdi, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// Setting an empty id list clears the user's current Revit selection, so that the
			// SelezioneAttiva snapshot taken inside the loop starts empty.
			ICollection<ElementId> ElemIds = new List<ElementId>();
			Revit.UIDoc.Selection.SetElementIds(ElemIds);

			FilteredElementCollector materials = new FilteredElementCollector(Revit.Doc);
			materials.OfClass(typeof(Material));

			Form_Selezione_Materiali Form_SM = new Form_Selezione_Materiali();
			Form_SM.Lista_Elementi.Rows.Clear();
			string Categoria = "";
			bool Flg = false;

			Form_SM.Lista_Elementi.DefaultCellStyle.BackColor = Dichiarazioni_Globali.AssegnaColore(null, "Stratificazioni");

			// The material grid is filled with category, name and id in columns 0, 1 and 2, which
			// the OK branch reads back by column. The filters compare upper-cased text, so a
			// material named "Default Wall", or one whose category contains "Unassigned", is left
			// out.
			foreach (Material m in materials) {
				Categoria = m.MaterialCategory.Trim();
				string Nome_Elemento_Origine = m.Name.Trim();
				Flg = true;
				if (Nome_Elemento_Origine.ToUpper().Contains("DEFAULT")) { Flg = false; }
				if (Nome_Elemento_Origine.ToUpper().Contains("FASE-")) { Flg = false; }
				if (Categoria.ToUpper().Contains("SISTEMA")) { Flg = false; }
				if (Categoria.ToUpper().Contains("SYSTEM")) { Flg = false; }
				if (Categoria.ToUpper().Contains("NON ASSEGNATO")) { Flg = false; }
				if (Categoria.ToUpper().Contains("UNASSIGNED")) { Flg = false; }
				if (Flg == true) {
					Form_SM.Lista_Elementi.Rows.Add(new object[] { Categoria, m.Name, m.Id.ToString() });
				}
			}			

			// The flag is set to true at the start of a pass, so the loop runs once unless
			// something during the dialog sets it back to false. This method never sets it to
			// false itself.
			while (Dichiarazioni_Globali.Loop_Misurazioni == false) {
				Dichiarazioni_Globali.Loop_Misurazioni = true;

				// A new transaction is opened for each pass, and every exit from the pass commits
				// and disposes it.
				Transaction trans_BIM_Misurazione_Per_Materiali = new Transaction(revit.Application.ActiveUIDocument.Document);
				trans_BIM_Misurazione_Per_Materiali.Start("Trans_BIM_Misurazione_Per_Materiali");

				KernelDichiarazioni.RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();
				Str_Per = "Materiali";
				if (Form_SM.ShowDialog() == DialogResult.OK) {
					// The chosen row comes from the shared Riga_Ultimo_Materiale_Selezionato index
					// rather than from the grid's own selection. The last type and name are stored
					// globally for later use.
					Dichiarazioni_Globali.Ultimo_Materiale_Tipo_Selezionato = Form_SM.Lista_Elementi[0, Dichiarazioni_Globali.Riga_Ultimo_Materiale_Selezionato].Value.ToString();
					Dichiarazioni_Globali.Ultimo_Materiale_Nome_Selezionato = Form_SM.Lista_Elementi[1, Dichiarazioni_Globali.Riga_Ultimo_Materiale_Selezionato].Value.ToString();
					string Ultimo_Materiale_Id_Selezionato = Form_SM.Lista_Elementi[2, Dichiarazioni_Globali.Riga_Ultimo_Materiale_Selezionato].Value.ToString();
					// Mode 'M' opens the dialog for a material. The label joins category and name,
					// for example "Metal: Steel", and the material id is passed twice.
					System.Windows.Forms.Form Frm_Misurazioni = new Form_Misurazioni_Dcl('M', Dichiarazioni_Globali.CalcIdxTipo(Str_Per), Ultimo_Materiale_Id_Selezionato, Dichiarazioni_Globali.Ultimo_Materiale_Tipo_Selezionato + ": " + Dichiarazioni_Globali.Ultimo_Materiale_Nome_Selezionato, true, Ultimo_Materiale_Id_Selezionato);
					// When the unit-conformity test returns true, the transaction is committed and
					// the command ends before the dialog is shown. Ripristino_Unita is not called
					// on that path.
					if (New_Test_Conformità_Unita() == true) {
						trans_BIM_Misurazione_Per_Materiali.Commit();
						trans_BIM_Misurazione_Per_Materiali.Dispose();
						return false;
					}
					Frm_Misurazioni.ShowDialog();
				} else {
					// Cancelling the selection dialog leaves the flag true, so the loop ends after
					// this pass.
					Dichiarazioni_Globali.Loop_Misurazioni = true;
				}

				// Ripristino_Revit
				Ripristino_Unita();
				// Units are restored before the commit, so the restore is part of this pass's
				// transaction.
				trans_BIM_Misurazione_Per_Materiali.Commit();
				trans_BIM_Misurazione_Per_Materiali.Dispose();
			}
			return true;
		}

		//=====================================================================================================
		public static void BIM_Archivio_Misurazioni()
		{
			// The language tables are loaded first so that the archive routine can use localized
			// strings.
			if (Dichiarazioni_Globali.Codice_Lingua == "") {
				cl.Assegnazione_Matrici_Lingue();
			}
			Func_Archivio_Misurazioni();
		}

		//=====================================================================================================
		public static bool BIM_Misurazione_Per_Istanza(ExternalCommandData revit)
		{
			// Same lazy language load as in the material command.
			if (Dichiarazioni_Globali.Codice_Lingua == "") {
				cl.Assegnazione_Matrici_Lingue();
			}

			// The list of ids for multiple instances is emptied on every run. The multi-selection
			// step below refills it with only the elements that are not yet configured.
			Array.Resize(ref Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple, 0);

			Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
			Dichiarazioni_Globali.CaricaPreferenze(true);

			string Str_Per = "";
			string Tipo_Componente = "";
			string Materiale_Componente = "";
			string Identificativo_Oggetto_BIM = "";
			Element misuredElement = null;
			KernelDichiarazioni.RRD.Revit = Revit;
			rrd.SetPathFileName("C");

			if (KernelDichiarazioni.RRD.Revit.FileName == Dichiarazioni_Globali.Progetto_Vuoto) {
				MessageBox.Show(cl.Str(1710) + AvvisoMdi, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// With nothing selected, the user is asked to pick one element. Cancelling the pick
			// throws, and the empty catch swallows it, so the selection stays empty and the check
			// inside the loop reports it.
			if (Revit.UIDoc.Selection.GetElementIds().Count == 0) {
				try {
					Element misuredElement_2 = Revit.Doc.GetElement(Revit.UIDoc.Selection.PickObject(ObjectType.Element, "Selezionare l'elemento da configurare per 'Istanza' in ElvoLor"));
					if (misuredElement_2 != null) {
						ICollection<ElementId> ElemIds = new List<ElementId>();
						ElemIds.Add(misuredElement_2.Id);
						Revit.UIDoc.Selection.SetElementIds(ElemIds);
					}
				} catch { }
			}

			// The loop runs again only when the measurement dialog sets Loop_Misurazioni back to
			// false. In that case the end of the pass asks for another element.
			while (Dichiarazioni_Globali.Loop_Misurazioni == false) {

				Dichiarazioni_Globali.Loop_Misurazioni = true;


				if (Revit.UIDoc.Selection.GetElementIds().Count == 0) {
					MessageBox.Show(cl.Str(1712) + AvvisoMdi, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				bool Flg_Blocco = false;
				bool Flg_Ok_Parti = false;
				// A multi-selection must be uniform. The first loop records only the first
				// element's type name, category and family, then stops. The second loop blocks on
				// any difference from that element. Because a Part as first element also sets
				// Flg_Blocco, Parts can only be measured one at a time.
				if (Revit.UIDoc.Selection.GetElementIds().Count > 1) {
					// Verifiche su unicità di elementi selezionati

					string Resp_Tipo_Elemento = "";
					string Cat = "";
					string Cat_2 = "";

					misuredElement = null;
					foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
						misuredElement = Revit.UIDoc.Document.GetElement(elementId);
						Resp_Tipo_Elemento = misuredElement.GetType().ToString();
						Cat = KernelDichiarazioni.RRD_Revit.CalcCat(misuredElement);
						// Materiale_Componente is still empty here, so the family is resolved with
						// an empty category for every element in both loops.
						Cat_2 = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(Materiale_Componente, misuredElement);

						if (Resp_Tipo_Elemento == "Autodesk.Revit.DB.Part") {
							Flg_Ok_Parti = true;
						}
						break;
					}

					misuredElement = null;
					foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
						misuredElement = Revit.UIDoc.Document.GetElement(elementId);
						if (Resp_Tipo_Elemento != misuredElement.GetType().ToString()) { Flg_Blocco = true; }
						if (Cat != KernelDichiarazioni.RRD_Revit.CalcCat(misuredElement)) { Flg_Blocco = true; }
						if (Cat_2 != KernelDichiarazioni.RRD_Revit.TrovaFamiglia(Materiale_Componente, misuredElement)) { Flg_Blocco = true; }
						if (Resp_Tipo_Elemento == "Autodesk.Revit.DB.Part") {
							Flg_Blocco = true;
							Flg_Ok_Parti = true;
						}
						if (Flg_Blocco == true) { break; }
					}
					if (Flg_Blocco == true) {
						MessageBox.Show(cl.Str(1711) + AvvisoMdi, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}
				}

				bool M_Multi = false;
				string Replay = "";
				string Famiglia_Componente = "";

				if (Revit.UIDoc.Selection.GetElementIds().Count > 1) {

					//--------------------------------------------------------------------------------------------------------------------
					if (Flg_Blocco == false && Flg_Ok_Parti == false) {
						ICollection<ElementId> ElemIds = new List<ElementId>();
						string Var;
						// Each selected id is looked up in TblCmpt entries 1 to MaxCmpt. A match
						// is added to Replay, and the scan stops by pushing idx_cmpt past the
						// bound. A table read that throws counts as no match. Example: for ids
						// 101, 102 and 103 with 102 already in the table, Replay becomes "102",
						// and both the selection and Elenco_Id_Istanze_Multiple become 101 and
						// 103.
						foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
							misuredElement = Revit.UIDoc.Document.GetElement(elementId);
							try {
								Materiale_Componente = KernelDichiarazioni.RRD_Revit.CalcCat(misuredElement);
							} catch {
								Materiale_Componente = "";
							}
							Famiglia_Componente = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(Materiale_Componente, misuredElement);
							bool Trovato = false;
							// The scan starts at index 1 and includes MaxCmpt, so slot 0 of
							// TblCmpt is never checked.
							for (long idx_cmpt = 1; idx_cmpt < Dichiarazioni_Globali.MaxCmpt + 1; idx_cmpt++) {
								Var = "";
								try {
									if (Dichiarazioni_Globali.TblCmpt[idx_cmpt].IdEnt != null) {
										Var = Dichiarazioni_Globali.TblCmpt[idx_cmpt].IdEnt.Trim();
									}
								} catch { }
								if (Var != "") {
									if (Var == elementId.IntegerValue.ToString().Trim()) {
										if (Replay != "") {
											Replay = Replay + " - " + Var;
										} else {
											Replay = Var;
										}
										Trovato = true;
										idx_cmpt = Dichiarazioni_Globali.MaxCmpt + 1;
									}
								}
							}

							if (Trovato == false) {
								Array.Resize(ref Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple, Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length + 1);
								Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple[Dichiarazioni_Globali.Elenco_Id_Istanze_Multiple.Length - 1] = elementId.IntegerValue.ToString();
								ElemIds.Add(elementId);
							}
						}

						// The Revit selection is replaced by the ids not yet found in the table.
						// Later steps and the count shown to the user work only on these.
						Revit.UIDoc.Selection.SetElementIds(ElemIds);
					}

					//--------------------------------------------------------------------------------------------------------------------
					if (Replay != "") {
						if (Revit.UIDoc.Selection.GetElementIds().Count == 0) {
							MessageBox.Show(cl.Str(4840), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return false;
						}
						if (Revit.UIDoc.Selection.GetElementIds().Count == 1) {
							MessageBox.Show(cl.Str(4841) + "\n\n\t\"" + Materiale_Componente + " - " + Famiglia_Componente + "\"" + "\n\n" + cl.Str(4842) + " " + Replay + "\n\n" + cl.Str(4843), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
						} else {
							MessageBox.Show(cl.Str(4841) + "\n\n\t\"" + Materiale_Componente + " - " + Famiglia_Componente + "\"" + "\n\n" + cl.Str(4842) + " " + Replay + "\n\n" + cl.Str(4844) + " " + Revit.UIDoc.Selection.GetElementIds().Count.ToString() + " " + cl.Str(4845) + " \"" + Materiale_Componente + " - " + Famiglia_Componente + "\" " + cl.Str(4846), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}

					// M_Multi is set only when more than one unconfigured element is left. It
					// later changes the label passed to the dialog into a count.
					if (Revit.UIDoc.Selection.GetElementIds().Count > 1) {
						M_Multi = true;
					}

				}

				if (Revit.UIDoc.Selection.GetElementIds().Count < 1) {
					return false;
				}

				//-----------------------------------------------------------------------------
				// Filtra Eventuali Famiglie Nidificate
				ElementId element_Id = null;
				misuredElement = null;
				// The foreach leaves misuredElement on the last selected element, and the
				// nested-family check works on that element alone.
				foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
					misuredElement = Revit.UIDoc.Document.GetElement(elementId);
				}
				element_Id = Selezione_Famiglie_Nidificate(misuredElement, "I");
				// A different id means a nested family was found. That family is selected and
				// handed to the family command with the loop flag reset, and this command returns
				// false. A null id aborts the command.
				if (element_Id != null && element_Id != misuredElement.Id) {
					MessageBox.Show(cl.Str(4832), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
					ICollection<ElementId> ElemIds = new List<ElementId>();
					ElemIds.Add(element_Id);
					Revit.UIDoc.Selection.SetElementIds(ElemIds);
					Dichiarazioni_Globali.Loop_Misurazioni = false;
					BIM_Misurazione_Per_Famiglie(revit);
					return false;
				}
				if (element_Id == null) { return false; }
				if (element_Id != misuredElement.Id) {
					ICollection<ElementId> ElemIds = new List<ElementId>();
					ElemIds.Add(element_Id);
					Revit.UIDoc.Selection.SetElementIds(ElemIds);
				}

				//-----------------------------------------------------------------------------
				// Filtra Eventuali Isolamenti/Rivestimenti Nidificati
				element_Id = null;
				misuredElement = null;
				foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
					misuredElement = Revit.UIDoc.Document.GetElement(elementId);
				}
				// The insulation and lining check follows the same pattern. A null result aborts;
				// a different id replaces the selection with the id it returns.
				element_Id = Selezione_Isolamenti_E_Rivestimenti(misuredElement, "I");
				if (element_Id == null) { return false; }
				if (element_Id != misuredElement.Id) {
					ICollection<ElementId> ElemIds = new List<ElementId>();
					ElemIds.Add(element_Id);
					Revit.UIDoc.Selection.SetElementIds(ElemIds);
				}

				//-----------------------------------------------------------------------------
				// Filtra Eventuali Acollegamenti In Altri File Rivit
				Tipo_Componente = "";

				misuredElement = null;
				// Tipo_Componente ends up holding the type of the last element whose read did not
				// throw. Cameras are rejected by their category name in several languages. An
				// element without a category throws, and the empty catch skips it.
				foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
					try {
						misuredElement = Revit.UIDoc.Document.GetElement(elementId);
						Tipo_Componente = misuredElement.GetType().ToString();
						if (misuredElement.Category.Name == "Kameras"
							|| misuredElement.Category.Name == "Caméras"
							|| misuredElement.Category.Name == "Cameras"
							|| misuredElement.Category.Name == "Cineprese"
							|| misuredElement.Category.Name == "Cámaras") {
							MessageBox.Show(cl.Str(4831), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return false;
						}

					} catch { }
				}

				// A linked-file instance cannot be measured directly, so an error box with contact
				// details is shown. The command returns before any transaction is opened.
				if (Tipo_Componente == "Autodesk.Revit.DB.RevitLinkInstance") {
					MessageBox.Show("E' stato selezionato un collegamento (Link) a un file Revit Esterno (Revit o IFC)!" +

									"\n\nPer poter gestire file collegati si consiglia di 'Associarli' al progetto corrente senza rimuoverne il collegamento." +

									"\n\nSarà creato un 'Gruppo' e le singole entità presenti in esso saranno selezionabili e configurabili in ElvoLor 'Ciclando' con il tasto 'Tab' (Tabulazione)" +

									"\n\nOperando in questo modo sarà semplice riattivare il collegamento al file Revit originale.\n\nTutti gli elementi inclusi nel file Revit collegato saranno così riconosciuti e computati." +

									"\n\nPer maggiori informazioni sulla computazione dei file Revit collegati vogliate gentilmente contattare ElvoLor" +
									"\n\n" +
									BIM.IO_BIM.Rif_Tel + " " + BIM.IO_BIM.Indirizzo_E_Mail + "\n\n" +
									BIM.IO_BIM.SitoInternet, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// From here on, every return first commits and disposes this transaction.
				Transaction cl_trans_BIM_Misurazione_Per_Istanza = new Transaction(revit.Application.ActiveUIDocument.Document);
				cl_trans_BIM_Misurazione_Per_Istanza.Start("BIM_Misurazione_Per_Istanza");

				// VerificaParametriGlobali runs only for element types outside this list. Walls
				// are checked only when their type kind is not stacked; besides the enum name, the
				// Italian and French labels are compared too. Wall sweeps named "scanalature" or
				// "profils en creux" end the command, and other wall sweeps skip the check.
				if (Tipo_Componente != "Autodesk.Revit.DB.Steel.SteelProxyElement"
					&& Tipo_Componente != "Autodesk.Revit.DB.IndependentTag"
					&& Tipo_Componente != "Autodesk.Revit.DB.Element"
					&& Tipo_Componente != "Autodesk.Revit.DB.ModelLine"
					&& Tipo_Componente != "Autodesk.Revit.DB.ModelArc"
					&& Tipo_Componente != "Autodesk.Revit.DB.ModelEllipse"
					&& Tipo_Componente != "Autodesk.Revit.DB.ModelNurbSpline"
					&& Tipo_Componente != "Autodesk.Revit.DB.DetailLine"
					&& Tipo_Componente != "Autodesk.Revit.DB.DetailArc"
					&& Tipo_Componente != "Autodesk.Revit.DB.DetailEllipse"
					&& Tipo_Componente != "Autodesk.Revit.DB.DetailNurbSpline"
					&& Tipo_Componente != "Autodesk.Revit.DB.Opening"
					&& Tipo_Componente != "Autodesk.Revit.DB.RevitLinkInstance"
					&& Tipo_Componente != "Autodesk.Revit.DB.Electrical.ElectricalSystem"
					&& Tipo_Componente != "Autodesk.Revit.DB.Architecture.MultistoryStairs"
					&& Tipo_Componente != "Autodesk.Revit.DB.Group"
					&& Tipo_Componente != "Autodesk.Revit.DB.FaceSplitter") {
					if (Tipo_Componente != "Autodesk.Revit.DB.Wall") {
						if (Tipo_Componente != "Autodesk.Revit.DB.WallSweep") {
							if (VerificaParametriGlobali(revit) == false) {
								cl_trans_BIM_Misurazione_Per_Istanza.Commit();
								cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
								return false;
							}
						} else {
							if (((WallSweep)misuredElement).Name.ToLower() == "scanalature" || ((WallSweep)misuredElement).Name.ToLower() == "profils en creux") {
								cl_trans_BIM_Misurazione_Per_Istanza.Commit();
								cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
								return false;
							}
						}
					} else {
						Identificativo_Oggetto_BIM = ((Wall)misuredElement).WallType.Kind.ToString();
						if (Identificativo_Oggetto_BIM != "Stacked" && Identificativo_Oggetto_BIM != "Muro sovrapposto" && Identificativo_Oggetto_BIM != "Murs empilés") {
							if (VerificaParametriGlobali(revit) == false) {
								cl_trans_BIM_Misurazione_Per_Istanza.Commit();
								cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
								return false;
							}
						}
					}
				}

				// The active-selection snapshot is taken after the filters above, so it holds the
				// final set of elements to measure.
				KernelDichiarazioni.RRD_Revit.SelezioneAttiva = null;
				KernelDichiarazioni.RRD_Revit.SelezioneAttiva = Revit.UIDoc.Selection.GetElementIds();

				//*********************************************************************************************************
				if (Dichiarazioni_Globali.FCarDb == false) {
					if (KernelDichiarazioni.RRD_Revit.LeggiDatabase_Revit("B") == false) {
						cl_trans_BIM_Misurazione_Per_Istanza.Commit();
						cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
						return false;
					} else {
						if (Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile) {
							cl_trans_BIM_Misurazione_Per_Istanza.Commit();
							cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
							return false;
						}
					}
				}

				//-----------------------------------------------------------------------------
				Str_Per = "";
				// This loop derives the category (Materiale_Componente) and label
				// (Identificativo_Oggetto_BIM) sent to the dialog. Groups, wall sweeps and Parts
				// stop at the first element that resolves without error and fall back to fixed
				// names when an error occurs. Openings and other types keep looping, so the last
				// selected element sets the values.
				foreach (ElementId elementId in Revit.UIDoc.Selection.GetElementIds()) {
					misuredElement = Revit.UIDoc.Document.GetElement(elementId);
					Str_Per = misuredElement.Id.ToString();
					Tipo_Componente = misuredElement.GetType().ToString();

					if (Tipo_Componente == "Autodesk.Revit.DB.Group") {
						// Gruppo
						try {
							Materiale_Componente = ((Group)misuredElement).Category.Name.ToString();
							Identificativo_Oggetto_BIM = ((Group)misuredElement).Name;
							// ElencoGruppiConAvviso is a pipe-delimited list of group names, so
							// the information box is shown once per group name. After "G1" has
							// been shown, the list contains "|G1|".
							if (Dichiarazioni_Globali.ElencoGruppiConAvviso.Contains("|" + Identificativo_Oggetto_BIM + "|") == false) {
								MessageBox.Show("E' stato selezionato un 'Gruppo' avente il nome di:\n\n" + Identificativo_Oggetto_BIM + "\n\nEsso sarà gestito per 'Istanza'" +
												"\n\nSi ricorda che alla necessità le singole entità presenti in esso saranno selezionabili e configurabili in ElvoLor 'Ciclando' con il tasto 'Tab' (Tabulazione)", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
								Dichiarazioni_Globali.ElencoGruppiConAvviso = Dichiarazioni_Globali.ElencoGruppiConAvviso + "|" + Identificativo_Oggetto_BIM + "|";
							}
							break;
						} catch {
							Identificativo_Oggetto_BIM = "Gruppo";
							Materiale_Componente = "Gruppo";
							continue;
						}
					}

					if (Tipo_Componente == "Autodesk.Revit.DB.Opening") {
						// Apertura
						Identificativo_Oggetto_BIM = misuredElement.Category.Name.ToString();
						Materiale_Componente = "Aperture";
					} else if (Tipo_Componente == "Autodesk.Revit.DB.WallSweep") {
						// WallSweep (Scanalature e Profili)
						try {
							try {
								Materiale_Componente = KernelDichiarazioni.RRD_Revit.CalcCat(misuredElement);
							} catch {
								Materiale_Componente = "";
							}
							Identificativo_Oggetto_BIM = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(Materiale_Componente, misuredElement);
							if (Identificativo_Oggetto_BIM == "") {
								Identificativo_Oggetto_BIM = ((WallSweep)misuredElement).Category.Name.ToString();
							}
							if (Materiale_Componente == "") {
								Materiale_Componente = ((WallSweep)misuredElement).Name;
							}
							break;
						} catch {
							Identificativo_Oggetto_BIM = "Estrusioni muro";
							Materiale_Componente = "Estrusioni muro";
							continue;
						}
					} else if (Tipo_Componente == "Autodesk.Revit.DB.Part") {
						// Parte
						try {
							try {
								Materiale_Componente = KernelDichiarazioni.RRD_Revit.CalcCat(misuredElement);
							} catch {
								Materiale_Componente = "";
							}
							Identificativo_Oggetto_BIM = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(Materiale_Componente, misuredElement);
							if (Materiale_Componente == "") {
								Materiale_Componente = ((Part)misuredElement).Category.Name.ToString();
							}
							if (Identificativo_Oggetto_BIM == "") {
								Identificativo_Oggetto_BIM = ((Part)misuredElement).Name;
							}
							break;
						} catch {
							Identificativo_Oggetto_BIM = "Stratigrafia";
							Materiale_Componente = "Stratigrafia";
							continue;
						}
					} else {
						//-------------------------------------------------------------------------------------------
						try {
							Materiale_Componente = KernelDichiarazioni.RRD_Revit.CalcCat(misuredElement);
						} catch {
							Materiale_Componente = "";
						}
						
						KernelDichiarazioni.RRD.Revit = Revit;
						Identificativo_Oggetto_BIM = KernelDichiarazioni.RRD_Revit.TrovaFamiglia(Materiale_Componente, misuredElement);
					}
				}

				// A label equal to localized string 546 followed by a colon is rejected with an
				// error, and the command ends.
				if (Identificativo_Oggetto_BIM.Trim().ToLower() == cl.Str(546).Trim().ToLower() + ":") {
					MessageBox.Show(cl.Str(1716), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
					cl_trans_BIM_Misurazione_Per_Istanza.Commit();
					cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
					return false;
				}

				// Model-group category names in English, Spanish, German and French are mapped to
				// the Italian name, so the type index does not depend on Revit's interface
				// language. An empty label takes the category.
				if (Tipo_Componente == "Autodesk.Revit.DB.Group") {
					//----------------------------------------------------------------------------------------------------------------------
					// Azzeramento nomenclatura Gruppi
					if (Materiale_Componente == "Model Groups") { Materiale_Componente = "Gruppi di modello"; }
					if (Materiale_Componente == "Grupos de modelo") { Materiale_Componente = "Gruppi di modello"; }
					if (Materiale_Componente == "Modellgruppen") { Materiale_Componente = "Gruppi di modello"; }
					if (Materiale_Componente == "Groupes de modèles") { Materiale_Componente = "Gruppi di modello"; }
					if (Materiale_Componente != "" && Identificativo_Oggetto_BIM == "") {
						Identificativo_Oggetto_BIM = Materiale_Componente;
					}
				}

				// For openings, the same model-group names are mapped to "Aperture", and an empty
				// label is filled from the category.
				if (Tipo_Componente == "Autodesk.Revit.DB.Opening") {
					//----------------------------------------------------------------------------------------------------------------------
					// Azzeramento nomemclatura Aperture
					if (Materiale_Componente == "Model Groups") { Materiale_Componente = "Aperture"; }
					if (Materiale_Componente == "Grupos de modelo") { Materiale_Componente = "Aperture"; }
					if (Materiale_Componente == "Modellgruppen") { Materiale_Componente = "Aperture"; }
					if (Materiale_Componente == "Groupes de modèles") { Materiale_Componente = "Aperture"; }
					if (Materiale_Componente != "" && Identificativo_Oggetto_BIM == "") {
						Identificativo_Oggetto_BIM = Materiale_Componente;
					}
				}

				// For several elements, the id text is replaced by a count phrase. With 3 elements
				// it becomes Str(5077) + " 3 " + Str(5078).
				if (M_Multi == true) {
					Str_Per = cl.Str(5077) + " " + Revit.UIDoc.Selection.GetElementIds().Count.ToString() + " " + cl.Str(5078);
				}

				// Mode 'E' opens the dialog for an element. The type index comes from the derived
				// category, and the category is also passed as the last argument.
				System.Windows.Forms.Form Frm_Misurazioni_2 = new Form_Misurazioni_Dcl('E', Dichiarazioni_Globali.CalcIdxTipo(Materiale_Componente), Str_Per, Identificativo_Oggetto_BIM, false, Materiale_Componente);
				if (New_Test_Conformità_Unita() == true) {
					cl_trans_BIM_Misurazione_Per_Istanza.Commit();
					cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
					return false;
				}
				Frm_Misurazioni_2.ShowDialog();

				// Ripristino_Revit
				Ripristino_Unita();
				cl_trans_BIM_Misurazione_Per_Istanza.Commit();
				cl_trans_BIM_Misurazione_Per_Istanza.Dispose();
				// When the dialog asks for another round, the selection is set to a list that
				// holds only InvalidElementId, and a new pick follows. A cancelled pick leaves the
				// selection empty, so the next pass shows message 1712 and returns false.
				if (Dichiarazioni_Globali.Loop_Misurazioni == false) {
					ElementId elementId_Deselezionato = ElementId.InvalidElementId;
					List<ElementId> Sel = new List<ElementId>();
					Sel.Add(elementId_Deselezionato);
					Revit.UIDoc.Selection.SetElementIds(Sel);
					try {
						Element misuredElement_3 = Revit.Doc.GetElement(Revit.UIDoc.Selection.PickObject(ObjectType.Element, "Selezionare un ulteriore elemento da configurare per 'Istanza' in ElvoLor"));
						if (misuredElement_3 != null) {
							ICollection<ElementId> ElemIds = new List<ElementId>();
							ElemIds.Add(misuredElement_3.Id);
							Revit.UIDoc.Selection.SetElementIds(ElemIds);
						}
					} catch { }
				}
			}

			// Finishing with both fields holding the group fallback "Gruppo" returns false even
			// after a full pass.
			if (Identificativo_Oggetto_BIM == "Gruppo" & Materiale_Componente == "Gruppo") {
				return false;
			}
			return true;
		}

		//=====================================================================================================
		public static void BIM_Avvia_Chiudi_Output(int Hwnd_BIM)
		{
			// The language tables are loaded, then the output routine is called with a fixed
			// target name.
			if (Dichiarazioni_Globali.Codice_Lingua == "") {
				cl.Assegnazione_Matrici_Lingue();
			}
			Func_Avvia_Chiudi_Output(Hwnd_BIM, "PriMus");
		}

		//=====================================================================================================
		public static void BIM_Avvia_Excel(int Hwnd_BIM)
		{
			// Avvia_Office gets a fixed process name and display name. Unlike the other commands,
			// this one does not load the language tables first.
			Avvia_Office(Hwnd_BIM, "Excel", "Microsoft Excel");
		}

		//=====================================================================================================
		public static void BIM_Avvia_Word(int Hwnd_BIM)
		{
			// Same as the spreadsheet command, with the word-processor names.
			Avvia_Office(Hwnd_BIM, "WinWord", "Microsoft Word");
		}
	}
}
