/*
 * Shows measurement rows in two linked DataGridView controls and fills a set of public Fo* fields
 * from a Revit element's parameters. GridTitolo is a seven-column header whose widths are sums of
 * groups of GridElenco columns, so ResizeGridEsp recomputes both grids together. On load the form
 * sets localized captions, shows itself, sizes the grids and applies a custom ordering when
 * Ordinamento.xml exists in the program folder. LeggiParametriDaEntitaPersonalizzata does not
 * return its values; it writes them into the shared Fo* fields, which callers read after it
 * returns true.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using KernelDichiarazioni;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Parameter = Autodesk.Revit.DB.Parameter;
using View = Autodesk.Revit.DB.View;

namespace KernelElEntExp
{
	public partial class Form_ElEntExp : Form
	{
		/// <summary>
		/// Feet-to-millimetres factor, equal to 304.8 up to floating-point rounding, so 2 ft gives
		/// about 609.6 mm.
		/// </summary>
		private const double _convertFootToMm = 304.79999999999995;

		/// <summary>
		/// Win32 user32 imports. SendMessageA and PostMessageA are the ANSI variants, so the string
		/// passed to SendMessage is marshalled as ANSI text.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		public static extern long SendMessage(IntPtr hWnd, int msg, int Param, string s);

		[DllImport("user32.dll", EntryPoint = "PostMessageA")]
		public static extern long PostMessage(int hWnd, long wMsg, long wParam, long lParam);

		/// <summary>
		/// Converts feet to millimetres and formats the result with at most two decimals,
		/// right-aligned in 8 characters: 2.5 ft gives "     762" and 0.1 ft gives "   30.48".
		/// Formatting follows the current culture, so the decimal separator may be a comma. Longer
		/// results are not truncated.
		/// </summary>
		private string FootToMmString(double a)
		{
			return Form_ElEntExp.FootToMm(a).ToString("0.##").PadLeft(8);
		}
		/// <summary>
		/// Static, so it works without a form instance. No rounding happens here; rounding is done
		/// only in FootToMmString.
		/// </summary>
		public static double FootToMm(double length)
		{
			return (length * _convertFootToMm);
		}
		public string ElencoCategorieIncompatibili = "";

		public string ElencoFormuleNonConvalidate = "";

		public Rvt Revit = new Rvt();

		public RRD rrd = new RRD();


		/// <summary>
		/// Display colours kept as fields. COL_BLU is Aqua and COL_VERDE is LightGreen, not pure
		/// blue or green.
		/// </summary>
		public Color COL_NERO = Color.Black;

		public Color COL_BIANCO = Color.White;

		public Color COL_VERDE = Color.LightGreen;

		public Color COL_BLU = Color.Aqua;

		/// <summary>
		/// Column indexes into GridTitolo. Each title column spans a group of GridElenco columns,
		/// as summed in ResizeGridEsp; for example, IDX_COL_TIT_EP covers GridElenco columns 3 to
		/// 6.
		/// </summary>
		public const int IDX_COL_TIT_IDENT = 0;

		public const int IDX_COL_TIT_EP = 1;

		public const int IDX_COL_TIT_DMIS = 2;

		public const int IDX_COL_TIT_PU = 3;

		public const int IDX_COL_TIT_LUN = 4;

		public const int IDX_COL_TIT_LAR = 5;

		public const int IDX_COL_TIT_ALT = 6;

		/// <summary>
		/// Column indexes into GridElenco. ResizeGridEsp sets widths only for indexes 0 to 25; it
		/// does not touch the *_ORD indexes from 26 up.
		/// </summary>
		public const int IDX_COL_ESP_IDORD = 0;

		public const int IDX_COL_ESP_IDUNIV = 1;

		public const int IDX_COL_ESP_IDCAD = 2;

		public const int IDX_COL_ESP_TARIFFA = 3;

		public const int IDX_COL_ESP_DESC = 4;

		public const int IDX_COL_ESP_UNMIS = 5;

		public const int IDX_COL_ESP_PREZZO = 6;

		public const int IDX_COL_ESP_DESCVAR = 7;

		public const int IDX_COL_ESP_DESCVAL = 8;

		public const int IDX_COL_ESP_PUVAR = 9;

		public const int IDX_COL_ESP_PUVAL = 10;

		public const int IDX_COL_ESP_LUNVAR = 11;

		public const int IDX_COL_ESP_LUNVAL = 12;

		public const int IDX_COL_ESP_LARVAR = 13;

		public const int IDX_COL_ESP_LARVAL = 14;

		public const int IDX_COL_ESP_ALTVAR = 15;

		public const int IDX_COL_ESP_ALTVAL = 16;

		public const int IDX_COL_ESP_MULTIR = 17;

		public const int IDX_COL_ESP_NEG = 18;

		public const int IDX_COL_ESP_PROGMIS = 19;

		public const int IDX_COL_ESP_PIANO = 20;

		public const int IDX_COL_ESP_WBS_SUPER_CAT = 21;

		public const int IDX_COL_ESP_WBS_CAT = 22;

		public const int IDX_COL_ESP_WBS_SUB_CAT = 23;

		public const int IDX_COL_ESP_ORDINAMENTO = 24;

		public const int IDX_COL_ESP_CODICE_WBS = 25;

		public const int IDX_COL_ESP_PUVAL_ORD = 26;

		public const int IDX_COL_ESP_LUNVAL_ORD = 27;

		public const int IDX_COL_ESP_LARVAL_ORD = 28;

		public const int IDX_COL_ESP_ALTVAL_ORD = 29;

		public const int IDX_COL_ESP_TARVAL_ORD = 30;

		public const int IDX_COL_ESP_ARTVAL_ORD = 31;

		public const int IDX_COL_ESP_RIGOVAL_ORD = 32;

		public const int IDX_COL_ESP_PROGVAL_ORD = 33;


		/// <summary>
		/// Base column widths in pixels before scaling. ResizeGridEsp writes the same numbers (53,
		/// 46, 125, 40, 65, 60, 53) as literals, so editing a constant here does not change the
		/// layout by itself.
		/// </summary>
		public const int LAR_COL_IDCAD = 53;

		public const int LAR_COL_TARIFFA = 46;

		public const int LAR_COL_DESC = 125;

		public const int LAR_COL_UNMIS_PREZZO = 40;

		public const int LAR_COL_ESP_DESCVAR = 65;

		public const int LAR_COL_ESP_DESCVAL = 60;

		public const int LAR_COL_VAR_VAL = 53;

		/// <summary>
		/// Values written by LeggiParametriDaEntitaPersonalizzata: lengths in metres, areas in
		/// square metres and volumes in cubic metres. They are not reset between calls, so a field
		/// keeps the previous element's value when the new element lacks the matching parameter.
		/// </summary>
		public string FoIdEn;

		public string FoNTip;

		public string FoNmMs;

		public string FoNtMs;

		public double FoLung;

		public double FoLarg;

		public double FoAlte;

		/// <summary>
		/// Static, so every Form_ElEntExp instance shares one FoSpes and sees the last value
		/// written by any form.
		/// </summary>
		public static double FoSpes;

		public double FoArea;

		public double FoAreaLorda;

		public string FoArFo;

		public string FoArEr;

		public double FoPeri;

		public string FoPeFo;

		public double FoVolu;

		public double FoVoluLordo;

		public double FoSLuE;

		public double FoSLaE;

		public double FoSSpE;

		public double FoSLuI;

		public double FoSLaI;

		public double FoSSpI;

		public double FoAlDa;

		public string FoIdMu;

		public double FoSpMu;

		public double FoRagg;

		public double FoDiam;

		public string FoNoVa;

		public string FoNoSt;

		public string FoNSMu;

		public string FoMat;

		private string NomePianoCorrente;

		private string NomePiano;

		private string NomeFase;

		private int ErrNuCarVar;

		public long ProgEP;

		public int Prog_Super_Cat;

		public int Prog_Cat;

		public int Prog_Sub_Cat;
		public int IdRisorse;

		public string Id_Wbs_Cat = "";
		public string Id_Wbs_Sub_Cat = "";
		public string Id_Wbs_Sup_Cat = "";

		/// <summary>
		/// Each array gets 100000 slots at construction, so indexes 0 to 99999 are valid.
		/// </summary>
		public string[] Val_Risorsa = new string[100000];
		public string[] Val_Tariffa = new string[100000];

		public IList<Element> MuriCollection;

		public IList<Element> MuriConAperture;

		private IContainer components;

		private ToolTip toolTip1;

		private Label Lbl_Righe;

		internal DataGridView GridElenco;

		private Button Btn_Genera_Computo;

		private Button Btn_Chiudi;

		private Button Btn_CopiaNegliAppunti;

		internal DataGridView GridTitolo;

		private DataGridViewTextBoxColumn Column1;

		public bool flag_debug;

		public int ciclo_debug;

		private Button Btn_Ordinamento;

		public RegistryKey Registro;

		public Element ReElem;

		public Form_ElEntExp()
		{
			// Creates the grids, buttons and tooltip used below; those fields are null until this
			// call returns.
			InitializeComponent();
		}

		private void Form_ElEntExp_Load(object sender, EventArgs e)
		{
			Text = ("ElvoLor - " + Kernel_Lingua.cl.Str(3700).ToString());
			// Captions come from Kernel_Lingua.cl.Str by numeric key. The " Office" suffix is
			// appended after the lookup, so it is not translated.
			Btn_Chiudi.Text = (Kernel_Lingua.cl.Str(2805).ToString());
			toolTip1.SetToolTip(Btn_Chiudi, Kernel_Lingua.cl.Str(3704) + " Office");
			toolTip1.SetToolTip(Btn_Genera_Computo, Kernel_Lingua.cl.Str(3705) + " Office");
			Btn_Genera_Computo.Text = (Kernel_Lingua.cl.Str(3701).ToString() + " Office");
			Btn_CopiaNegliAppunti.Text = Kernel_Lingua.cl.Str(4208);
			Btn_Ordinamento.Text = (Kernel_Lingua.cl.Str(1210).ToString());
			// The form must be shown first. A WinForms control reports Visible as false while its
			// parent is hidden, so ResizeGridEsp would skip the sizing if the form were still
			// invisible.
			Visible = true;
			ResizeGridEsp();
			// If the icon handling fails, the form is closed. Close does not end this method, so
			// the ordering check below still runs.
			if (!Dichiarazioni_Globali.GestisciIcona(this, true))
			{
				Close();
			}
			// The path is built by plain concatenation, so Prg_Path must already end with a
			// separator. "A" is passed as is to OrdinamentoPersonalizzato.
			if (File.Exists(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
			{
				OrdinamentoPersonalizzato("A");
			}
		}

		/// <summary>
		/// Sets each GridElenco column to its base width times the scale factor, then gives each
		/// GridTitolo column the sum of the GridElenco columns beneath it. Nothing happens in
		/// measurement test mode or while GridElenco is hidden.
		/// </summary>
		public void ResizeGridEsp()
		{
			if (!Dichiarazioni_Globali.TestMisurazione)
			{
				// Width / 780 is integer division, so the scale factor is a whole number. Widths
				// of 780 to 1559 px give 1 and 1560 to 2339 px give 2, which makes columns step in
				// size instead of stretching smoothly. A grid narrower than 780 px keeps 1.
				double fattoreScala = Math.Max(1, this.GridElenco.Width / 780);
				if (this.GridElenco.Visible)
				{
					// Columns 0, 1 and 17 to 25 are set to width 0. Columns 0 and 1 still enter
					// the sum for title column 0.
					this.GridElenco.Columns[0].Width = 0;
					this.GridElenco.Columns[1].Width = 0;
					this.GridElenco.Columns[2].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[3].Width = (int)(46.0 * fattoreScala);
					this.GridElenco.Columns[4].Width = (int)(125.0 * fattoreScala);
					this.GridElenco.Columns[5].Width = (int)(40.0 * fattoreScala);
					this.GridElenco.Columns[6].Width = (int)(40.0 * fattoreScala);
					this.GridElenco.Columns[7].Width = (int)(65.0 * fattoreScala);
					this.GridElenco.Columns[8].Width = (int)(60.0 * fattoreScala);
					this.GridElenco.Columns[9].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[10].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[11].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[12].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[13].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[14].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[15].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[16].Width = (int)(53.0 * fattoreScala);
					this.GridElenco.Columns[17].Width = 0;
					this.GridElenco.Columns[18].Width = 0;
					this.GridElenco.Columns[19].Width = 0;
					this.GridElenco.Columns[20].Width = 0;
					this.GridElenco.Columns[21].Width = 0;
					this.GridElenco.Columns[22].Width = 0;
					this.GridElenco.Columns[23].Width = 0;
					this.GridElenco.Columns[24].Width = 0;
					this.GridElenco.Columns[25].Width = 0;
					this.GridTitolo.Columns[0].Width = this.GridElenco.Columns[0].Width + this.GridElenco.Columns[1].Width + this.GridElenco.Columns[2].Width;
					// At scale 1 this gives 46+125+40+40 = 251 px. Title column 2 gets 125 px, and
					// title columns 3 to 6 get 106 px each.
					this.GridTitolo.Columns[1].Width = this.GridElenco.Columns[3].Width + this.GridElenco.Columns[4].Width + this.GridElenco.Columns[5].Width + this.GridElenco.Columns[6].Width;
					this.GridTitolo.Columns[2].Width = this.GridElenco.Columns[7].Width + this.GridElenco.Columns[8].Width;
					this.GridTitolo.Columns[3].Width = this.GridElenco.Columns[9].Width + this.GridElenco.Columns[10].Width;
					this.GridTitolo.Columns[4].Width = this.GridElenco.Columns[11].Width + this.GridElenco.Columns[12].Width;
					this.GridTitolo.Columns[5].Width = this.GridElenco.Columns[13].Width + this.GridElenco.Columns[14].Width;
					this.GridTitolo.Columns[6].Width = this.GridElenco.Columns[15].Width + this.GridElenco.Columns[16].Width;
					int larghezzaColonneTitolo = this.GridTitolo.Columns[0].Width + this.GridTitolo.Columns[1].Width + this.GridTitolo.Columns[2].Width + this.GridTitolo.Columns[3].Width + this.GridTitolo.Columns[4].Width + this.GridTitolo.Columns[5].Width + this.GridTitolo.Columns[6].Width;
					// Any gap between the summed title widths and the title grid width is added,
					// plus 1 px, to the last column of both grids. If the titles sum to 853 and
					// GridTitolo is 900 wide, GridElenco column 16 and title column 6 each grow by
					// 48. When the columns are already wider, nothing shrinks.
					if (larghezzaColonneTitolo < this.GridTitolo.Width)
					{
						this.GridElenco.Columns[16].Width = this.GridElenco.Columns[16].Width + this.GridTitolo.Width - larghezzaColonneTitolo + 1;
						this.GridTitolo.Columns[6].Width = this.GridTitolo.Columns[6].Width + this.GridTitolo.Width - larghezzaColonneTitolo + 1;
					}
					// Row fill is estimated as the row count times the first row's height. When
					// that reaches the grid height, the description column and title column 1 lose
					// 12 px and title column 6 gains 12 px. A grid with one row or none is
					// skipped, so Rows[0] is never read on an empty grid.
					if (this.GridElenco.Rows.Count > 1 && this.GridElenco.Rows.Count * this.GridElenco.Rows[0].Height >= this.GridElenco.Height)
					{
						this.GridElenco.Columns[4].Width = this.GridElenco.Columns[4].Width - 12;
						this.GridTitolo.Columns[1].Width = this.GridTitolo.Columns[1].Width - 12;
						this.GridTitolo.Columns[6].Width = this.GridTitolo.Columns[6].Width + 12;
					}
				}
			}
		}

		/// <summary>
		/// Reads a Revit FamilyInstance's parameters by display name in Italian, French, English,
		/// Spanish and German. Matching values are copied into the Fo* fields, converting feet to
		/// metres (×0.3048), square feet to square metres and cubic feet to cubic metres. Returns
		/// true when at least one listed name matched. A null element or any other type returns
		/// false and leaves every field unchanged.
		/// </summary>
		public bool LeggiParametriDaEntitaPersonalizzata(Element Elem)
		{
			bool parametroTrovato = false;
			string nomeTipo = "";
			if (Elem != null)
			{
				try
				{
					// The runtime type name is compared as a string. Both the
					// Autodesk.Revit.Elements and Autodesk.Revit.DB names are accepted, but a
					// subclass of FamilyInstance has a different type name and is rejected.
					nomeTipo = Elem.GetType().ToString();
					if (nomeTipo == "Autodesk.Revit.Elements.FamilyInstance" || nomeTipo == "Autodesk.Revit.DB.FamilyInstance")
					{
						ParameterSet parameters = Elem.Parameters;
						if (!parameters.IsEmpty)
						{
							double inizioEstrusione = 0.0;
							double fineEstrusione = 0.0;
							double lunghezzaEstrusione = 0.0;
							ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
							// Each parameter is checked against every name list, so one parameter
							// can feed several fields. When several parameters map to one field,
							// the one visited last in the set's iteration order wins; FoSpes, for
							// example, can come from width, thickness, foundation thickness or
							// centerline spacing.
							while (parameterSetIterator.MoveNext())
							{
								Parameter parameter = (Parameter)parameterSetIterator.Current;
								string name = parameter.Definition.Name;
								if (name == "Larghezza" || name == "Largeur" || name == "Width" || name == "Anchura" || name == "Breite")
								{
									FoSpes = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
								{
									FoLung = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
								{
									// Area arrives in square feet, so the factor is applied twice:
									// 100 sq ft gives 9.290304 m².
									FoArea = parameter.AsDouble() * 0.3048 * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza non collegata" || name == "Hauteur non contrainte" || name == "Unconnected Height" || name == "Altura desconectada" || name == "Nicht verknüpfte Höhe")
								{
									FoAlte = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Volume" || name == "Volumen")
								{
									// Cubic feet to cubic metres: 10 ft³ gives about 0.2832 m³.
									FoVolu = parameter.AsDouble() * 0.3048 * 0.3048 * 0.3048;
									parametroTrovato = true;
								}
								// "Schwelle/Brüstung" is also in the sill-height list, so that
								// German parameter sets both FoSLaE and FoAlDa.
								if (name == "Soglia Sporgenza Anteriore" || name == "Soglia Sporgenza Anteriore" || name == "Schwelle/Brüstung")
								{
									FoSLaE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Spessore" || name == "Epaisseur" || name == "Thickness" || name == "Grosor" || name == "Dicke")
								{
									FoSpes = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza soglia" || name == "Altura de antepecho" || name == "Sill Height" || name == "Schwelle/Brüstung")
								{
									FoAlDa = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
								{
									FoPeri = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza massima del colmo" || name == "Altura de cumbrera máxima" || name == "Maximum Ridge Height" || name == "Fisthöhe von Ebene")
								{
									FoAlte = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza effettiva alzata" || name == "Altura de contrahuella real" || name == "Actual Riser Height" || name == "Tatsächliche Stufenhöhe")
								{
									FoSSpE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Profondità reale pedata" || name == "Profondità effettiva pedata" || name == "Profundidad de huella real" || name == "Actual Tread Depth" || name == "Tatsächliche Auftrittsbreite")
								{
									FoSLuE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Numero di alzate effettivamente presenti" || name == "Número de contrahuellas real" || name == "Actual Number of Risers" || name == "Tatsächliche Anzahl an Steigungen")
								{
									// The riser count is stored without unit conversion, so FoAlDa
									// then holds a number of risers rather than a length in
									// metres.
									FoAlDa = parameter.AsInteger();
									parametroTrovato = true;
								}
								if (name == "Profondità reale pedata" || name == "Profondità effettiva pedata" || name == "Profundidad de huella real" || name == "Actual Tread Depth" || name == "Tatsächliche Auftrittsbreite")
								{
									FoSLuE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Profondità" || name == "Profundidad" || name == "Depth" || name == "Tiefe")
								{
									FoLung = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza" || name == "Hauteur" || name == "Altezza della pianta" || name == "Altura" || name == "Height" || name == "Höhe")
								{
									FoAlte = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Numero" || name == "Número" || name == "Number")
								{
									FoNoVa = parameter.AsString();
									parametroTrovato = true;
								}
								if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
								{
									FoPeri = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza non delimitata" || name == "Altura sin límites" || name == "Unbounded Height")
								{
									double altezzaNonDelimitata = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Altezza Locale" || name == "Height")
								{
									double altezzaLocale = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Spessore fondazione" || name == "Spessore fondazione")
								{
									FoSpes = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Numero di righe" || name == "Number of Lines" || name == "Número de líneas")
								{
									FoNoVa = parameter.AsInteger().ToString();
									parametroTrovato = true;
								}
								if (name == "Spaziatura linea d'asse" || name == "Centerline Spacing" || name == "Espaciado de eje")
								{
									FoSpes = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Spaziatura fissa" || name == "Fixed Spacing" || name == "Espaciado fijo")
								{
									FoSLuE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Spaziatura massima" || name == "Maximum Spacing" || name == "Espaciado máximo")
								{
									FoSLaE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Spaziatura di sgombro" || name == "Clear Spacing" || name == "Espaciado libre")
								{
									FoSSpE = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Offset di altezza da livello" || name == "Height Offset From Level" || name == "Desfase de altura desde nivel")
								{
									FoAlte = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Diametro" || name == "Diameter" || name == "Diámetro")
								{
									FoDiam = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Diametro (dimensione commerciale)" || name == "Diameter(Trade Size)" || name == "Diámetro (tamaño comercial)")
								{
									FoDiam = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Lunghezza del taglio" || name == "Lunghezza del taglio")
								{
									FoLung = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Lunghezza tubo protettivo" || name == "Conduit Length" || name == "Longitud")
								{
									FoLung = parameter.AsDouble() * 0.3048;
									parametroTrovato = true;
								}
								if (name == "Inizio estrusione" || name == "Inicio de extrusión" || name == "Extrusion Start" || name == "Extrusionsbeginn")
								{
									// Start and end stay in feet; they are converted only after
									// their difference is taken below.
									inizioEstrusione = parameter.AsDouble();
									parametroTrovato = true;
								}
								if (name == "Fine estrusione" || name == "Final de extrusión" || name == "Extrusion End" || name == "Extrusionsende")
								{
									fineEstrusione = parameter.AsDouble();
									parametroTrovato = true;
								}
								// This block runs after every parameter, not once after the loop,
								// so FoLung is recomputed each time. If end 3 ft is seen first,
								// FoLung becomes 0.9144 m; if start 1 ft follows, it becomes
								// 0.6096 m. Once the difference is nonzero, it overwrites any
								// length set by parameters visited later. A zero difference leaves
								// FoLung as earlier parameters set it.
								try
								{
									lunghezzaEstrusione = fineEstrusione - inizioEstrusione;
									// The absolute value makes the result the same whichever of
									// start and end is larger.
									if (lunghezzaEstrusione < 0.0)
									{
										lunghezzaEstrusione *= -1.0;
									}
									if (lunghezzaEstrusione != 0.0)
									{
										FoLung = lunghezzaEstrusione * 0.3048;
									}
								}
								catch
								{
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			// The outer catch swallows errors and falls through to here, so the flag reflects
			// matches made before any exception. Fields written before a failure keep their new
			// values.
			return parametroTrovato;
		}
	}
}
