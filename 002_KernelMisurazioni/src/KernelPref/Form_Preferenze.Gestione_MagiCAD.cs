/*
 * Keeps the MagiCAD section of the preferences form consistent with its master checkbox,
 * Chk_MagiCAD. When that box is ticked and Flag_Caricamento_Dialogo is set, the current Revit
 * selection is checked first: it must hold exactly one element, and that element should have a
 * parameter whose name starts with "MC ". Failing checks untick the box and stop, and a missing
 * "MC " parameter only prompts for confirmation. The per-group checkboxes are then enabled from
 * the master box, and each group's label, button, parameter label and value label from that
 * group's own checkbox. Dispose releases the form's component container.
 */
using Autodesk.Revit.UI;
using System;
using System.Windows.Forms;
using KernelDichiarazioni;

// Kernel_Lingua

namespace KernelPref {
	public partial class Form_Preferenze : Form {

		/// <summary>
		/// Unticking Chk_MagiCAD in any of the failure branches is followed by an immediate return,
		/// so the enable/disable code further down does not run in that call and the controls keep
		/// their previous state.
		/// </summary>
		private void Gestione_MagiCAD() {


			// Validation runs only when both conditions hold, so unticking the box, or any call
			// while Flag_Caricamento_Dialogo is false, goes straight to the enable/disable logic
			// without touching the Revit selection.
			if (Flag_Caricamento_Dialogo && Chk_MagiCAD.Checked) {
				bool Trovato = false;
				// An empty selection cannot be inspected, so the box is reverted rather than left
				// ticked with nothing to read parameters from.
				if (RRD.Revit.UIDoc.Selection.GetElementIds().Count == 0) {
					_ = MessageBox.Show(
								  this,
								  "Attenzione!\n" +
								  "\n" +
								  "E' richiesta la selezione di una famiglia o entità MEP (Istanza di Revit) 'MagiCAD'\n" +
								  "\n" +
								  "Non è possibile configurare i parametri 'MagiCAD' in questo istante!",
								  Kernel_Lingua.cl.Str(100),
								  MessageBoxButtons.OK,
								  MessageBoxIcon.Asterisk
								  );
					Chk_MagiCAD.Checked = false;
					return;
				}
				// The message embeds the actual count, e.g. three selected elements give "sono
				// selezionate 3 entità MEP".
				if (RRD.Revit.UIDoc.Selection.GetElementIds().Count > 1) {
					_ = MessageBox.Show(
								  this,
								  "Attenzione!\n" +
								  "\n" +
								  "In questo istante sono selezionate " + RRD.Revit.UIDoc.Selection.GetElementIds().Count.ToString() + " entità MEP 'MagiCAD'.\n" +
								  "\n" +
								  "E' richiesta la selezione di una sola famiglia o entità MEP (Istanza di Revit) 'MagiCAD'\n" +
								  "\n" +
								  "Non è possibile configurare i parametri 'MagiCAD' in questo istante!",
								  Kernel_Lingua.cl.Str(100),
								  MessageBoxButtons.OK,
								  MessageBoxIcon.Asterisk
								  );
					Chk_MagiCAD.Checked = false;
					return;
				}
				// Because of the unconditional break at the end of the body, only the first
				// selected element is inspected; the count checks above ensure it is the only one.
				foreach (Autodesk.Revit.DB.ElementId ID_Elemento in RRD.Revit.UIDoc.Selection.GetElementIds()) {
					Autodesk.Revit.DB.ParameterSet PS = RRD.Revit.UIDoc.Document.GetElement(ID_Elemento).Parameters;
					// An element with no parameters leaves Trovato false, which leads to the
					// confirmation prompt below rather than a hard failure.
					if (PS.IsEmpty)
						break;
					Autodesk.Revit.DB.ParameterSetIterator PSI = PS.ForwardIterator();
					while (PSI.MoveNext()) {
						string Nome_Parametro = ((Autodesk.Revit.DB.Parameter)PSI.Current).Definition.Name;
						// The prefix test is case-insensitive and needs at least one character
						// after it: "MC Size" (length 7) and "mc flow" both match, while "MC" or
						// exactly "MC " fail the length test and "MCX" fails the prefix.
						if (Nome_Parametro != "" && Nome_Parametro.Length > 3 && Nome_Parametro.Substring(0, 3).ToUpper() == "MC ") {
							// One matching parameter is enough; the inner break stops scanning the
							// rest of the set.
							Trovato = true;
							break;
						}
					}
					break;
				}
				// No "MC " parameter is not fatal: the user may confirm with Yes and continue,
				// while No, the default button, unticks the box and returns.
				if (!Trovato)
					if (MessageBox.Show(
								  this,
								  "Attenzione!\n" +
								  "\n" +
								  "L'entità attualmente selezionata apparentemente non sembra essere una famiglia o entità MEP MagiCAD valida!\n" +
								  "\n" +
								  "Confermate la scelta di voler proseguire e configurare comunque i parametri 'MagiCAD' anche in assenza di una selezione valida su una famiglia o oggetto MEP 'MagiCAD'?",
								  Kernel_Lingua.cl.Str(101),
								  MessageBoxButtons.YesNo,
								  MessageBoxIcon.Question,
								  MessageBoxDefaultButton.Button2
								  ) == DialogResult.No) {
						Chk_MagiCAD.Checked = false;
						return;
					}
			}


			// Gestione locale (interna alla scheda): gestione dei 'CheckBox' per abilitare i gruppi specifici di parametri...
			Chk_MagiCAD_Tariffa_i.Enabled = Chk_MagiCAD.Checked;
			// These twelve group checkboxes follow the master box, but their Checked values are
			// never changed here, so each group's choice survives the master box being switched
			// off and on again.
			Chk_MagiCAD_Desc_Breve_i.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Desc_Estesa_i.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Desc_Sintetica_i.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Un_Mis_i.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Importo_i.Enabled = Chk_MagiCAD.Checked;

			// The _t groups repeat the same six groups as the _i set and are handled identically.
			Chk_MagiCAD_Tariffa_t.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Desc_Breve_t.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Desc_Estesa_t.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Desc_Sintetica_t.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Un_Mis_t.Enabled = Chk_MagiCAD.Checked;
			Chk_MagiCAD_Importo_t.Enabled = Chk_MagiCAD.Checked;

			// Gestione locale (interna alla scheda): gestione tasti di assegnazione... gestione etichette...
			if (Chk_MagiCAD.Checked) {
				// With the master box on, each group's four dependent controls follow that group's
				// own checkbox, e.g. if Chk_MagiCAD_Tariffa_i is unticked, its label, button,
				// parameter label and value label are disabled while the checkbox itself stays
				// enabled.
				Lbl_MagiCAD_Tariffa_i.Enabled = Chk_MagiCAD_Tariffa_i.Checked;
				Btn_MagiCAD_Tariffa_i.Enabled = Chk_MagiCAD_Tariffa_i.Checked;
				Lbl_MagiCAD_Tariffa_Parametro_i.Enabled = Chk_MagiCAD_Tariffa_i.Checked;
				Lbl_MagiCAD_Tariffa_Valore_i.Enabled = Chk_MagiCAD_Tariffa_i.Checked;

				Lbl_MagiCAD_Desc_Breve_i.Enabled = Chk_MagiCAD_Desc_Breve_i.Checked;
				Btn_MagiCAD_Desc_Breve_i.Enabled = Chk_MagiCAD_Desc_Breve_i.Checked;
				Lbl_MagiCAD_Desc_Breve_Parametro_i.Enabled = Chk_MagiCAD_Desc_Breve_i.Checked;
				Lbl_MagiCAD_Desc_Breve_Valore_i.Enabled = Chk_MagiCAD_Desc_Breve_i.Checked;

				Lbl_MagiCAD_Desc_Estesa_i.Enabled = Chk_MagiCAD_Desc_Estesa_i.Checked;
				Btn_MagiCAD_Desc_Estesa_i.Enabled = Chk_MagiCAD_Desc_Estesa_i.Checked;
				Lbl_MagiCAD_Desc_Estesa_Parametro_i.Enabled = Chk_MagiCAD_Desc_Estesa_i.Checked;
				Lbl_MagiCAD_Desc_Estesa_Valore_i.Enabled = Chk_MagiCAD_Desc_Estesa_i.Checked;

				Lbl_MagiCAD_Desc_Sintetica_i.Enabled = Chk_MagiCAD_Desc_Sintetica_i.Checked;
				Btn_MagiCAD_Desc_Sintetica_i.Enabled = Chk_MagiCAD_Desc_Sintetica_i.Checked;
				Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Enabled = Chk_MagiCAD_Desc_Sintetica_i.Checked;
				Lbl_MagiCAD_Desc_Sintetica_Valore_i.Enabled = Chk_MagiCAD_Desc_Sintetica_i.Checked;

				Lbl_MagiCAD_Un_Mis_i.Enabled = Chk_MagiCAD_Un_Mis_i.Checked;
				Btn_MagiCAD_Un_Mis_i.Enabled = Chk_MagiCAD_Un_Mis_i.Checked;
				Lbl_MagiCAD_Un_Mis_Parametro_i.Enabled = Chk_MagiCAD_Un_Mis_i.Checked;
				Lbl_MagiCAD_Un_Mis_Valore_i.Enabled = Chk_MagiCAD_Un_Mis_i.Checked;

				Lbl_MagiCAD_Importo_i.Enabled = Chk_MagiCAD_Importo_i.Checked;
				Btn_MagiCAD_Importo_i.Enabled = Chk_MagiCAD_Importo_i.Checked;
				Lbl_MagiCAD_Importo_Parametro_i.Enabled = Chk_MagiCAD_Importo_i.Checked;
				Lbl_MagiCAD_Importo_Valore_i.Enabled = Chk_MagiCAD_Importo_i.Checked;

				// Same per-group rule for the _t set, keyed on each _t checkbox.
				Lbl_MagiCAD_Tariffa_t.Enabled = Chk_MagiCAD_Tariffa_t.Checked;
				Btn_MagiCAD_Tariffa_t.Enabled = Chk_MagiCAD_Tariffa_t.Checked;
				Lbl_MagiCAD_Tariffa_Parametro_t.Enabled = Chk_MagiCAD_Tariffa_t.Checked;
				Lbl_MagiCAD_Tariffa_Valore_t.Enabled = Chk_MagiCAD_Tariffa_t.Checked;

				Lbl_MagiCAD_Desc_Breve_t.Enabled = Chk_MagiCAD_Desc_Breve_t.Checked;
				Btn_MagiCAD_Desc_Breve_t.Enabled = Chk_MagiCAD_Desc_Breve_t.Checked;
				Lbl_MagiCAD_Desc_Breve_Parametro_t.Enabled = Chk_MagiCAD_Desc_Breve_t.Checked;
				Lbl_MagiCAD_Desc_Breve_Valore_t.Enabled = Chk_MagiCAD_Desc_Breve_t.Checked;

				Lbl_MagiCAD_Desc_Estesa_t.Enabled = Chk_MagiCAD_Desc_Estesa_t.Checked;
				Btn_MagiCAD_Desc_Estesa_t.Enabled = Chk_MagiCAD_Desc_Estesa_t.Checked;
				Lbl_MagiCAD_Desc_Estesa_Parametro_t.Enabled = Chk_MagiCAD_Desc_Estesa_t.Checked;
				Lbl_MagiCAD_Desc_Estesa_Valore_t.Enabled = Chk_MagiCAD_Desc_Estesa_t.Checked;

				Lbl_MagiCAD_Desc_Sintetica_t.Enabled = Chk_MagiCAD_Desc_Sintetica_t.Checked;
				Btn_MagiCAD_Desc_Sintetica_t.Enabled = Chk_MagiCAD_Desc_Sintetica_t.Checked;
				Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Enabled = Chk_MagiCAD_Desc_Sintetica_t.Checked;
				Lbl_MagiCAD_Desc_Sintetica_Valore_t.Enabled = Chk_MagiCAD_Desc_Sintetica_t.Checked;

				Lbl_MagiCAD_Un_Mis_t.Enabled = Chk_MagiCAD_Un_Mis_t.Checked;
				Btn_MagiCAD_Un_Mis_t.Enabled = Chk_MagiCAD_Un_Mis_t.Checked;
				Lbl_MagiCAD_Un_Mis_Parametro_t.Enabled = Chk_MagiCAD_Un_Mis_t.Checked;
				Lbl_MagiCAD_Un_Mis_Valore_t.Enabled = Chk_MagiCAD_Un_Mis_t.Checked;

				Lbl_MagiCAD_Importo_t.Enabled = Chk_MagiCAD_Importo_t.Checked;
				Btn_MagiCAD_Importo_t.Enabled = Chk_MagiCAD_Importo_t.Checked;
				Lbl_MagiCAD_Importo_Parametro_t.Enabled = Chk_MagiCAD_Importo_t.Checked;
				Lbl_MagiCAD_Importo_Valore_t.Enabled = Chk_MagiCAD_Importo_t.Checked;

			} else {
				// With the master box off, all 48 dependent controls (twelve groups of four) are
				// disabled regardless of the group checkboxes, whose ticks are left as they are
				// for when the master box is ticked again.
				Lbl_MagiCAD_Tariffa_i.Enabled = false;
				Btn_MagiCAD_Tariffa_i.Enabled = false;
				Lbl_MagiCAD_Tariffa_Parametro_i.Enabled = false;
				Lbl_MagiCAD_Tariffa_Valore_i.Enabled = false;

				Lbl_MagiCAD_Desc_Breve_i.Enabled = false;
				Btn_MagiCAD_Desc_Breve_i.Enabled = false;
				Lbl_MagiCAD_Desc_Breve_Parametro_i.Enabled = false;
				Lbl_MagiCAD_Desc_Breve_Valore_i.Enabled = false;

				Lbl_MagiCAD_Desc_Estesa_i.Enabled = false;
				Btn_MagiCAD_Desc_Estesa_i.Enabled = false;
				Lbl_MagiCAD_Desc_Estesa_Parametro_i.Enabled = false;
				Lbl_MagiCAD_Desc_Estesa_Valore_i.Enabled = false;

				Lbl_MagiCAD_Desc_Sintetica_i.Enabled = false;
				Btn_MagiCAD_Desc_Sintetica_i.Enabled = false;
				Lbl_MagiCAD_Desc_Sintetica_Parametro_i.Enabled = false;
				Lbl_MagiCAD_Desc_Sintetica_Valore_i.Enabled = false;

				Lbl_MagiCAD_Un_Mis_i.Enabled = false;
				Btn_MagiCAD_Un_Mis_i.Enabled = false;
				Lbl_MagiCAD_Un_Mis_Parametro_i.Enabled = false;
				Lbl_MagiCAD_Un_Mis_Valore_i.Enabled = false;

				Lbl_MagiCAD_Importo_i.Enabled = false;
				Btn_MagiCAD_Importo_i.Enabled = false;
				Lbl_MagiCAD_Importo_Parametro_i.Enabled = false;
				Lbl_MagiCAD_Importo_Valore_i.Enabled = false;

				// The _t controls are disabled in the same way.
				Lbl_MagiCAD_Tariffa_t.Enabled = false;
				Btn_MagiCAD_Tariffa_t.Enabled = false;
				Lbl_MagiCAD_Tariffa_Parametro_t.Enabled = false;
				Lbl_MagiCAD_Tariffa_Valore_t.Enabled = false;

				Lbl_MagiCAD_Desc_Breve_t.Enabled = false;
				Btn_MagiCAD_Desc_Breve_t.Enabled = false;
				Lbl_MagiCAD_Desc_Breve_Parametro_t.Enabled = false;
				Lbl_MagiCAD_Desc_Breve_Valore_t.Enabled = false;

				Lbl_MagiCAD_Desc_Estesa_t.Enabled = false;
				Btn_MagiCAD_Desc_Estesa_t.Enabled = false;
				Lbl_MagiCAD_Desc_Estesa_Parametro_t.Enabled = false;
				Lbl_MagiCAD_Desc_Estesa_Valore_t.Enabled = false;

				Lbl_MagiCAD_Desc_Sintetica_t.Enabled = false;
				Btn_MagiCAD_Desc_Sintetica_t.Enabled = false;
				Lbl_MagiCAD_Desc_Sintetica_Parametro_t.Enabled = false;
				Lbl_MagiCAD_Desc_Sintetica_Valore_t.Enabled = false;

				Lbl_MagiCAD_Un_Mis_t.Enabled = false;
				Btn_MagiCAD_Un_Mis_t.Enabled = false;
				Lbl_MagiCAD_Un_Mis_Parametro_t.Enabled = false;
				Lbl_MagiCAD_Un_Mis_Valore_t.Enabled = false;

				Lbl_MagiCAD_Importo_t.Enabled = false;
				Btn_MagiCAD_Importo_t.Enabled = false;
				Lbl_MagiCAD_Importo_Parametro_t.Enabled = false;
				Lbl_MagiCAD_Importo_Valore_t.Enabled = false;
			}
		}



		#region Pulitura della finestra di dialogo
		/// <summary>
		/// The component container is released only when disposing is true, meaning an explicit
		/// Dispose call rather than finalization, and base.Dispose always runs afterwards so the
		/// form's own resources are released too.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

	}
}
