/*
 * Lists the measurement rules of a take-off file in a grid and returns one of them as a tagged
 * copy string. Load puts the settings file in the program folder and writes a default one if it is
 * missing. Carica_Griglia then reads which fields to show and which to copy, and fills one row per
 * rule from the <TblFrm> block of FileRRFCorrente. Each row's Tag holds that rule's copy string,
 * and Seleziona moves it into RigoSelezionato.
 */
using System;
using System.IO;
using System.Windows.Forms;
using KernelDichiarazioni;

namespace ArchivioMisure {
	public partial class Form_ArchivioMisure : Form {
		/// <summary>
		/// Only Btn_Seleziona_Click writes this in this form, so after Esci it keeps its earlier
		/// value.
		/// </summary>
		public static string RigoSelezionato = "";
		/// <summary>
		/// Only read here, to filter rows and to pick the file to scan, so both must be set before
		/// the form loads.
		/// </summary>
		public static string CategoriaCorrente = "";
		public static string FileRRFCorrente = "";
		public static string FileXmlConfigurazioni = "";

		// Same tags, same order as Form_ConfigurazioneElencoMisure writes them.
		private static readonly string[] Campi = { "Descrizione", "Parti_Uguali", "Lunghezza", "Larghezza", "HPeso", "Segno", "TipoRigo", "Super_Categorie", "Categorie", "Sub_Categorie", "WBS", "Fase", "Note", "Vincoli", "MEP" };

		public Form_ArchivioMisure() {
			InitializeComponent();
		}

		private void Form_ArchivioMisure_Load( object sender, EventArgs e ) {
			this.Text = Kernel_Lingua.cl.Str( 1159 );
			Btn_Seleziona.Text = Kernel_Lingua.cl.Str( 2697 );
			Btn_Esci.Text = Kernel_Lingua.cl.Str( 808 );
			Btn_Configura.Text = Kernel_Lingua.cl.Str( 826 );

			FileXmlConfigurazioni = Dichiarazioni_Globali.Prg_Path + "ElvoLor_Archivio_Misure.xml";
			if ( ! File.Exists( FileXmlConfigurazioni ) ) {
				Scrivi_Configurazione_Iniziale();
			}
			Carica_Griglia();
		}

		/// <summary>
		/// Every field starts as True in both sections, so a new settings file shows and copies all
		/// fields. A failed write only shows a message.
		/// </summary>
		private void Scrivi_Configurazione_Iniziale() {
			try {
				using ( StreamWriter Sw = new StreamWriter( FileXmlConfigurazioni ) ) {
					Sw.WriteLine( "<ElvoLor>" );
					foreach ( string Sezione in new string[] { "Campi_Visualizzati", "Campi_Copiati" } ) {
						Sw.WriteLine( "\t<" + Sezione + ">" );
						foreach ( string Campo in Campi ) {
							Sw.WriteLine( "\t\t<" + Campo + ">\"True\"</" + Campo + ">" );
						}
						Sw.WriteLine( "\t</" + Sezione + ">" );
					}
					Sw.WriteLine( "</ElvoLor>" );
				}
			} catch ( Exception Ecc ) {
				MessageBox.Show( this, Kernel_Lingua.cl.Str( 824 ) + FileXmlConfigurazioni + "\n\n" + Kernel_Lingua.cl.Str( 817 ) + "\n\n" + Ecc.Message, Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Any other name, MEP among them, takes the default header.
		/// </summary>
		private string Intestazione_Campo( string Campo ) {
			switch ( Campo ) {
				case "Descrizione": return Kernel_Lingua.cl.Str( 1967 );
				case "Parti_Uguali": return Kernel_Lingua.cl.Testo_Parti_Uguali;
				case "Lunghezza": return Kernel_Lingua.cl.Str( 1969 );
				case "Larghezza": return Kernel_Lingua.cl.Str( 1970 );
				case "HPeso": return Kernel_Lingua.cl.Testo_Altezza;
				case "Segno": return Kernel_Lingua.cl.Str( 3717 );
				case "TipoRigo": return Kernel_Lingua.cl.Str( 3608 );
				case "Super_Categorie": return Kernel_Lingua.cl.TestoSuper_Categorie;
				case "Categorie": return Kernel_Lingua.cl.TestoCategorie;
				case "Sub_Categorie": return Kernel_Lingua.cl.TestoSub_Categorie;
				case "WBS": return Kernel_Lingua.cl.Str( 1972 );
				case "Fase": return Kernel_Lingua.cl.Str( 3130 );
				case "Note": return Kernel_Lingua.cl.Str( 1965 );
				case "Vincoli": return Kernel_Lingua.cl.Str( 829 );
				default: return Kernel_Lingua.cl.Str( 829 ) + " MEP";
			}
		}

		/// <summary>
		/// Value of one archive field from a &lt;TblFrm&gt; line of the .dei file. Fase holds
		/// "C|D$super$category$sub$WBS"; the MEP sizes sit in the name between $$I_MEP$| and |$$F_MEP$.
		/// </summary>
		private static string Valore_Campo( string Riga, string Campo ) {
			// The four appended $ guarantee at least five parts, so Fase[1]..Fase[4] stay in
			// range: "C|D$A$B" gives C|D, A, B, "", "", "".
			string[] Fase = ( Dichiarazioni_Globali.TrovaInXml( "Fase", Riga ) + "$$$$" ).Split( '$' );
			switch ( Campo ) {
				case "Descrizione": return Dichiarazioni_Globali.TrovaInXml( "Descrizione", Riga ).Replace( Dichiarazioni_Globali.CarattereACapo, Environment.NewLine );
				case "Parti_Uguali": return Dichiarazioni_Globali.TrovaInXml( "PartiUguali", Riga );
				case "Lunghezza": return Dichiarazioni_Globali.TrovaInXml( "Lunghezza", Riga );
				case "Larghezza": return Dichiarazioni_Globali.TrovaInXml( "Larghezza", Riga );
				case "HPeso": return Dichiarazioni_Globali.TrovaInXml( "HPeso", Riga );
				case "Segno": return Dichiarazioni_Globali.TrovaInXml( "FlagNeg", Riga ).ToLower() == "true" ? "-" : "+";
				case "TipoRigo": return Dichiarazioni_Globali.TrovaInXml( "Multiriga", Riga ).ToLower() == "true" ? "M" : "S";
				case "Super_Categorie": return Fase[1];
				case "Categorie": return Fase[2];
				case "Sub_Categorie": return Fase[3];
				case "WBS": return Fase[4];
				case "Fase": return Fase[0];
				case "Note": return Dichiarazioni_Globali.TrovaInXml( "Commento", Riga );
				case "Vincoli": return Dichiarazioni_Globali.TrovaInXml( "Condizioni", Riga );
				default:
					string Nome = Dichiarazioni_Globali.TrovaInXml( "NomeFrm", Riga );
					// 9 is the length of the opening marker: in "X$$I_MEP$|100x50|$$F_MEP$",
					// Inizio is 1 and Fine is 16, which gives "100x50". If either marker is
					// missing, the result is "".
					int Inizio = Nome.IndexOf( "$$I_MEP$|" );
					int Fine = Nome.IndexOf( "|$$F_MEP$" );
					return ( Inizio > -1 && Fine > Inizio ) ? Nome.Substring( Inizio + 9, Fine - Inizio - 9 ) : "";
			}
		}

		private void Carica_Griglia() {
			string Configurazione = "";
			try {
				// Lower-cased so that the tag and "true" checks match any case. A failed read
				// leaves "", which adds no optional column and copies nothing.
				Configurazione = File.ReadAllText( FileXmlConfigurazioni ).ToLower();
			} catch {
			}
			// Text before </campi_visualizzati> is the shown section and the rest is the copied
			// one. If that tag is missing, -1 is clamped to 0: nothing is shown and the whole file
			// counts as copied.
			int Fine_Visualizzati = Math.Max( Configurazione.IndexOf( "</campi_visualizzati>" ), 0 );
			string Visualizzati = Configurazione.Substring( 0, Fine_Visualizzati );
			string Copiati = Configurazione.Substring( Fine_Visualizzati );

			// Columns are rebuilt on every call, with Nome first and then the shown fields in
			// Campi order.
			Griglia_Misure.Rows.Clear();
			Griglia_Misure.Columns.Clear();
			Griglia_Misure.Columns.Add( "Nome", Kernel_Lingua.cl.Str( 1007 ) );
			foreach ( string Campo in Campi ) {
				// The leading < keeps <categorie> from matching inside <super_categorie> or
				// <sub_categorie>.
				if ( Visualizzati.Contains( "<" + Campo.ToLower() + ">\"true\"" ) ) {
					Griglia_Misure.Columns.Add( Campo, Intestazione_Campo( Campo ) );
				}
			}

			if ( ! File.Exists( FileRRFCorrente ) ) {
				return;
			}

			string Categoria_Tradotta = KernelDichiarazioni.RRD_Revit.Traduci( CategoriaCorrente, true );
			bool Tabella_Formule = false;
			// Only trimmed, non-blank lines between <TblFrm> and the first </TblFrm> are rule
			// records.
			foreach ( string Linea in File.ReadAllLines( FileRRFCorrente ) ) {
				string Riga = Linea.Trim();
				if ( Riga == "<TblFrm>" ) {
					Tabella_Formule = true;
					continue;
				}
				if ( Riga == "</TblFrm>" ) {
					break;
				}
				if ( ! Tabella_Formule || Riga == "" ) {
					continue;
				}

				string Tipo_Entita = Dichiarazioni_Globali.TrovaInXml( "TipoEntita", Riga );
				// A rule passes if its entity type equals the category either as given or as
				// translated by Traduci.
				if ( Chk_Solo_Categoria.Checked && Tipo_Entita != CategoriaCorrente && Tipo_Entita != Categoria_Tradotta ) {
					continue;
				}

				int Indice = Griglia_Misure.Rows.Add();
				DataGridViewRow Rigo = Griglia_Misure.Rows[Indice];
				Rigo.Cells["Nome"].Value = Dichiarazioni_Globali.TrovaInXml( "NomeFrm", Riga );

				// The copy string always starts with Intestazione and then adds the copied fields
				// in Campi order, using their original-case tags.
				string Rigo_Copiato = "<Intestazione>" + Dichiarazioni_Globali.TrovaInXml( "Intestazione", Riga ).Replace( Dichiarazioni_Globali.CarattereACapo, Environment.NewLine ) + "</Intestazione>";
				foreach ( string Campo in Campi ) {
					string Valore = Valore_Campo( Riga, Campo );
					if ( Griglia_Misure.Columns.Contains( Campo ) ) {
						Rigo.Cells[Campo].Value = Valore;
					}
					if ( Copiati.Contains( "<" + Campo.ToLower() + ">\"true\"" ) ) {
						Rigo_Copiato += "<" + Campo + ">" + Valore + "</" + Campo + ">";
					}
				}
				Rigo.Tag = Rigo_Copiato;
			}
		}

		private void Chk_Solo_Categoria_CheckedChanged( object sender, EventArgs e ) {
			Carica_Griglia();
		}

		private void Btn_Configura_Click( object sender, EventArgs e ) {
			new Form_ConfigurazioneElencoMisure().ShowDialog( this );
			// Reloads so that saved settings apply at once.
			Carica_Griglia();
		}

		private void Btn_Seleziona_Click( object sender, EventArgs e ) {
			// With no current row, the form stays open.
			if ( Griglia_Misure.CurrentRow == null ) {
				return;
			}
			RigoSelezionato = ( string ) Griglia_Misure.CurrentRow.Tag;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Griglia_Misure_DoubleClick( object sender, EventArgs e ) {
			Btn_Seleziona_Click( sender, e );
		}
	}
}
