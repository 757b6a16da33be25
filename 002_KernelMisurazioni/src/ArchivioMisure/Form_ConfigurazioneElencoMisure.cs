/*
 * Lets the user pick, for fifteen measurement fields, which are shown and which are copied, and
 * keeps those choices in the file at Form_ArchivioMisure.FileXmlConfigurazioni. On Load the
 * captions are filled from Kernel_Lingua, then the file is read to set the thirty checkboxes.
 * Applica writes all thirty flags back. The reader and the writer must agree on one layout: a root
 * element, then a Campi_Visualizzati block, then a Campi_Copiati block, with each field on its own
 * line as a quoted True or False. Any exception while reading or writing is caught and shown in an
 * error message box instead of being passed on.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ArchivioMisure {
	public partial class Form_ConfigurazioneElencoMisure : Form {
		public Form_ConfigurazioneElencoMisure() {
			InitializeComponent();
		}

		/// <summary>
		/// The designer sets this button's DialogResult to OK, so when the form is shown modally it
		/// closes after this handler returns, whether or not the write succeeded.
		/// </summary>
		private void Btn_Applica_Click( object sender, EventArgs e ) {
			Scrivi_Configurazione_Criteri_Misurazione();
		}

		/// <summary>
		/// Writes the configuration by building the text line by line with string concatenation,
		/// not with an XML library. Each flag comes from Boolean.ToString, so a line looks like
		/// &lt;Segno&gt;"True"&lt;/Segno&gt; or &lt;Segno&gt;"False"&lt;/Segno&gt;. The reader
		/// lowercases the text and searches for "true", so the quotes and the capital letter make
		/// no difference when the file is read back.
		/// </summary>
		private void Scrivi_Configurazione_Criteri_Misurazione() {
			try {
				// StreamWriter with only a path creates the file or truncates it, so the whole
				// previous configuration is replaced rather than merged.
				StreamWriter Sw = new StreamWriter( Form_ArchivioMisure.FileXmlConfigurazioni );

				// The reader never checks this root tag; it only needs the two section closing
				// markers. Replace turns any spaces into underscores so the name can serve as a
				// tag.
				Sw.WriteLine( "<" + "ElvoLor".Replace( " ", "_" ) + ">" );
				// The Campi_Visualizzati block must come before Campi_Copiati, because the reader
				// fills the V boxes in its first loop and the C boxes in its second. The order of
				// fields inside a block is free, since each line is matched by its tag.
				Sw.WriteLine( "\t<Campi_Visualizzati>" );
				Sw.WriteLine( "\t\t<Descrizione>\"" + Chk_V_Descrizione.Checked.ToString() + "\"</Descrizione>" );
				Sw.WriteLine( "\t\t<Parti_Uguali>\"" + Chk_V_Parti_Uguali.Checked.ToString() + "\"</Parti_Uguali>" );
				Sw.WriteLine( "\t\t<Lunghezza>\"" + Chk_V_Lunghezza.Checked.ToString() + "\"</Lunghezza>" );
				Sw.WriteLine( "\t\t<Larghezza>\"" + Chk_V_Larghezza.Checked.ToString() + "\"</Larghezza>" );
				Sw.WriteLine( "\t\t<HPeso>\"" + Chk_V_HPeso.Checked.ToString() + "\"</HPeso>" );
				Sw.WriteLine( "\t\t<Segno>\"" + Chk_V_Segno.Checked.ToString() + "\"</Segno>" );
				Sw.WriteLine( "\t\t<TipoRigo>\"" + Chk_V_Tipo_Rigo.Checked.ToString() + "\"</TipoRigo>" );
				Sw.WriteLine( "\t\t<Super_Categorie>\"" + Chk_V_Super_Categorie.Checked.ToString() + "\"</Super_Categorie>" );
				Sw.WriteLine( "\t\t<Categorie>\"" + Chk_V_Categorie.Checked.ToString() + "\"</Categorie>" );
				Sw.WriteLine( "\t\t<Sub_Categorie>\"" + Chk_V_Sub_Categorie.Checked.ToString() + "\"</Sub_Categorie>" );
				Sw.WriteLine( "\t\t<WBS>\"" + Chk_V_WBS.Checked.ToString() + "\"</WBS>" );
				Sw.WriteLine( "\t\t<Fase>\"" + Chk_V_Fase.Checked.ToString() + "\"</Fase>" );
				Sw.WriteLine( "\t\t<Note>\"" + Chk_V_Note.Checked.ToString() + "\"</Note>" );
				Sw.WriteLine( "\t\t<Vincoli>\"" + Chk_V_Vincoli.Checked.ToString() + "\"</Vincoli>" );
				Sw.WriteLine( "\t\t<MEP>\"" + Chk_V_MEP.Checked.ToString() + "\"</MEP>" );
				Sw.WriteLine( "\t</Campi_Visualizzati>" );

				// This block uses the same tag names as the one above. The reader tells them apart
				// only by which of its two loops is running when it meets them.
				Sw.WriteLine( "\t<Campi_Copiati>" );
				Sw.WriteLine( "\t\t<Descrizione>\"" + Chk_C_Descrizione.Checked.ToString() + "\"</Descrizione>" );
				Sw.WriteLine( "\t\t<Parti_Uguali>\"" + Chk_C_Parti_Uguali.Checked.ToString() + "\"</Parti_Uguali>" );
				Sw.WriteLine( "\t\t<Lunghezza>\"" + Chk_C_Lunghezza.Checked.ToString() + "\"</Lunghezza>" );
				Sw.WriteLine( "\t\t<Larghezza>\"" + Chk_C_Larghezza.Checked.ToString() + "\"</Larghezza>" );
				Sw.WriteLine( "\t\t<HPeso>\"" + Chk_C_HPeso.Checked.ToString() + "\"</HPeso>" );
				Sw.WriteLine( "\t\t<Segno>\"" + Chk_C_Segno.Checked.ToString() + "\"</Segno>" );
				Sw.WriteLine( "\t\t<TipoRigo>\"" + Chk_C_Tipo_Rigo.Checked.ToString() + "\"</TipoRigo>" );
				Sw.WriteLine( "\t\t<Super_Categorie>\"" + Chk_C_Super_Categorie.Checked.ToString() + "\"</Super_Categorie>" );
				Sw.WriteLine( "\t\t<Categorie>\"" + Chk_C_Categorie.Checked.ToString() + "\"</Categorie>" );
				Sw.WriteLine( "\t\t<Sub_Categorie>\"" + Chk_C_Sub_Categorie.Checked.ToString() + "\"</Sub_Categorie>" );
				Sw.WriteLine( "\t\t<WBS>\"" + Chk_C_WBS.Checked.ToString() + "\"</WBS>" );
				Sw.WriteLine( "\t\t<Fase>\"" + Chk_C_Fase.Checked.ToString() + "\"</Fase>" );
				Sw.WriteLine( "\t\t<Note>\"" + Chk_C_Note.Checked.ToString() + "\"</Note>" );
				Sw.WriteLine( "\t\t<Vincoli>\"" + Chk_C_Vincoli.Checked.ToString() + "\"</Vincoli>" );
				Sw.WriteLine( "\t\t<MEP>\"" + Chk_C_MEP.Checked.ToString() + "\"</MEP>" );
				Sw.WriteLine( "\t</Campi_Copiati>" );

				// Nothing after the Campi_Copiati closing line is read back, so this line only
				// matters to other readers of the file.
				Sw.WriteLine( "</" + "ElvoLor".Replace( " ", "_" ) + ">" );

				Sw.Close();
				Sw.Dispose();
			} catch ( Exception Ecc ) {
				// Shows the localized message, the file path and the exception text. The catch
				// covers any failure, for example a missing directory or a denied write.
				MessageBox.Show( this, Kernel_Lingua.cl.Str( 824 ) + Form_ArchivioMisure.FileXmlConfigurazioni + "\n\n" + Kernel_Lingua.cl.Str( 817 ) + "\n\n" + Ecc.Message.ToString(), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Parses the file line by line with plain string searches; it does not use an XML parser.
		/// Each line is trimmed and padded with twelve spaces. A line that has a known opening tag
		/// is cut at its closing tag and lowercased, and the box is checked only if "true" appears
		/// in what remains. Example: &lt;HPeso&gt;"False"&lt;/HPeso&gt; becomes
		/// &lt;hpeso&gt;"false", which has no "true", so Chk_V_HPeso is cleared. A field missing
		/// from the file leaves its box at the designer default, which is unchecked.
		/// </summary>
		private void Leggi_Configurazione_Criteri_Misurazione() {
			try {
				StreamReader Sr = new StreamReader( Form_ArchivioMisure.FileXmlConfigurazioni );
				String strAppo = "";

				// strAppo starts empty, so the loop runs at least once. It stops after handling
				// the line that holds </Campi_Visualizzati>. Lines with no known tag, such as the
				// root or a section opening, fall through every branch. If the file ends first,
				// ReadLine returns null, Trim throws, and the catch below reports the error.
				while ( strAppo.IndexOf( "</Campi_Visualizzati>" ) == -1 ) {
					strAppo = Sr.ReadLine().Trim() + "            ";

					if ( strAppo.IndexOf( "<Descrizione>" ) > -1 ) {
						// Substring needs the closing tag on the same line. If it is missing,
						// IndexOf returns -1, Substring throws, and the boxes not yet read keep
						// their current state.
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Descrizione>" ) ).ToLower();

						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Descrizione.Checked = true;
						} else {
							Chk_V_Descrizione.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Parti_Uguali>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Parti_Uguali>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Parti_Uguali.Checked = true;
						} else {
							Chk_V_Parti_Uguali.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Lunghezza>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Lunghezza>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Lunghezza.Checked = true;
						} else {
							Chk_V_Lunghezza.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Larghezza>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Larghezza>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Larghezza.Checked = true;
						} else {
							Chk_V_Larghezza.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<HPeso>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</HPeso>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_HPeso.Checked = true;
						} else {
							Chk_V_HPeso.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Segno>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Segno>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Segno.Checked = true;
						} else {
							Chk_V_Segno.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<TipoRigo>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</TipoRigo>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Tipo_Rigo.Checked = true;
						} else {
							Chk_V_Tipo_Rigo.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Super_Categorie>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Super_Categorie>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Super_Categorie.Checked = true;
						} else {
							Chk_V_Super_Categorie.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Categorie>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Categorie>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Categorie.Checked = true;
						} else {
							Chk_V_Categorie.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Sub_Categorie>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Sub_Categorie>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Sub_Categorie.Checked = true;
						} else {
							Chk_V_Sub_Categorie.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<WBS>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</WBS>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_WBS.Checked = true;
						} else {
							Chk_V_WBS.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Fase>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Fase>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Fase.Checked = true;
						} else {
							Chk_V_Fase.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Note>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Note>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Note.Checked = true;
						} else {
							Chk_V_Note.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Vincoli>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Vincoli>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_Vincoli.Checked = true;
						} else {
							Chk_V_Vincoli.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<MEP>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</MEP>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_V_MEP.Checked = true;
						} else {
							Chk_V_MEP.Checked = false;
						}
					}
				}

				// Carries on from the line where the first loop stopped. That line holds
				// </Campi_Visualizzati> and not </Campi_Copiati>, so this loop always starts. The
				// same tags now set the Chk_C boxes.
				while ( strAppo.IndexOf( "</Campi_Copiati>" ) == -1 ) {
					// Reads past the end of the file in the same way as the first loop if
					// </Campi_Copiati> never appears, and that error lands in the same catch.
					strAppo = Sr.ReadLine().Trim() + "            ";

					if ( strAppo.IndexOf( "<Descrizione>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Descrizione>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Descrizione.Checked = true;
						} else {
							Chk_C_Descrizione.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Parti_Uguali>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Parti_Uguali>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Parti_Uguali.Checked = true;
						} else {
							Chk_C_Parti_Uguali.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Lunghezza>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Lunghezza>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Lunghezza.Checked = true;
						} else {
							Chk_C_Lunghezza.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Larghezza>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Larghezza>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Larghezza.Checked = true;
						} else {
							Chk_C_Larghezza.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<HPeso>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</HPeso>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_HPeso.Checked = true;
						} else {
							Chk_C_HPeso.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Segno>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Segno>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Segno.Checked = true;
						} else {
							Chk_C_Segno.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<TipoRigo>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</TipoRigo>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Tipo_Rigo.Checked = true;
						} else {
							Chk_C_Tipo_Rigo.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Super_Categorie>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Super_Categorie>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Super_Categorie.Checked = true;
						} else {
							Chk_C_Super_Categorie.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Categorie>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Categorie>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Categorie.Checked = true;
						} else {
							Chk_C_Categorie.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Sub_Categorie>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Sub_Categorie>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Sub_Categorie.Checked = true;
						} else {
							Chk_C_Sub_Categorie.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<WBS>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</WBS>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_WBS.Checked = true;
						} else {
							Chk_C_WBS.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Fase>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Fase>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Fase.Checked = true;
						} else {
							Chk_C_Fase.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Note>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Note>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Note.Checked = true;
						} else {
							Chk_C_Note.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<Vincoli>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</Vincoli>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_Vincoli.Checked = true;
						} else {
							Chk_C_Vincoli.Checked = false;
						}
					} else if ( strAppo.IndexOf( "<MEP>" ) > -1 ) {
						strAppo = strAppo.Substring( 0, strAppo.IndexOf( "</MEP>" ) ).ToLower();
						if ( strAppo.IndexOf( "true" ) > -1 ) {
							Chk_C_MEP.Checked = true;
						} else {
							Chk_C_MEP.Checked = false;
						}
					}
				}

				// Stops reading at the end of the Campi_Copiati block, so the root closing line
				// and anything after it are never read.
				Sr.Close();
				Sr.Dispose();
			} catch ( Exception Ecc ) {
				// Uses the same message layout as the write error but a different lead string.
				// This includes the case where the file does not exist yet; any boxes set before
				// the failure keep their new values.
				MessageBox.Show( this, Kernel_Lingua.cl.Str( 825 ) + Form_ArchivioMisure.FileXmlConfigurazioni + "\n\n" + Kernel_Lingua.cl.Str( 817 ) + "\n\n" + Ecc.Message.ToString(), Kernel_Lingua.cl.Str( 100 ), MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Sets every caption first, then loads the saved flags, then calls GestisciIcona, in that
		/// order. The Vincoli and MEP boxes share string 829, and MEP adds a " MEP" suffix. The
		/// equal-parts, height and three category captions come from named Kernel_Lingua properties
		/// rather than numbered strings.
		/// </summary>
		private void Form_ConfigurazioneElencoMisure_Load( object sender, EventArgs e ) {
			this.Text = Kernel_Lingua.cl.Str( 826 );

			Btn_Esci.Text = Kernel_Lingua.cl.Str( 808 );
			Btn_Applica.Text = Kernel_Lingua.cl.Str( 810 );

			Gruppo_Visibilità.Text = Kernel_Lingua.cl.Str( 827 );
			Gruppo_Copia.Text = Kernel_Lingua.cl.Str( 828 );

			Chk_V_Descrizione.Text = Kernel_Lingua.cl.Str( 1967 );
			Chk_V_Parti_Uguali.Text = Kernel_Lingua.cl.Testo_Parti_Uguali;
			Chk_V_Lunghezza.Text = Kernel_Lingua.cl.Str( 1969 );
			Chk_V_Larghezza.Text = Kernel_Lingua.cl.Str( 1970 );
			Chk_V_HPeso.Text = Kernel_Lingua.cl.Testo_Altezza;
			Chk_V_Segno.Text = Kernel_Lingua.cl.Str( 3717 );
			Chk_V_Tipo_Rigo.Text = Kernel_Lingua.cl.Str( 3608 );
			Chk_V_Super_Categorie.Text = Kernel_Lingua.cl.TestoSuper_Categorie;
			Chk_V_Categorie.Text = Kernel_Lingua.cl.TestoCategorie;
			Chk_V_Sub_Categorie.Text = Kernel_Lingua.cl.TestoSub_Categorie;
			Chk_V_WBS.Text = Kernel_Lingua.cl.Str( 1972 );
			Chk_V_Fase.Text = Kernel_Lingua.cl.Str( 3130 );
			Chk_V_Note.Text = Kernel_Lingua.cl.Str( 1965 );
			Chk_V_Vincoli.Text = Kernel_Lingua.cl.Str( 829 );
			Chk_V_MEP.Text = Kernel_Lingua.cl.Str( 829 ) + " MEP";

			Chk_C_Descrizione.Text = Kernel_Lingua.cl.Str( 1967 );
			Chk_C_Parti_Uguali.Text = Kernel_Lingua.cl.Testo_Parti_Uguali;
			Chk_C_Lunghezza.Text = Kernel_Lingua.cl.Str( 1969 );
			Chk_C_Larghezza.Text = Kernel_Lingua.cl.Str( 1970 );
			Chk_C_HPeso.Text = Kernel_Lingua.cl.Testo_Altezza;
			Chk_C_Segno.Text = Kernel_Lingua.cl.Str( 3717 );
			Chk_C_Tipo_Rigo.Text = Kernel_Lingua.cl.Str( 3608 );
			Chk_C_Super_Categorie.Text = Kernel_Lingua.cl.TestoSuper_Categorie;
			Chk_C_Categorie.Text = Kernel_Lingua.cl.TestoCategorie;
			Chk_C_Sub_Categorie.Text = Kernel_Lingua.cl.TestoSub_Categorie;
			Chk_C_WBS.Text = Kernel_Lingua.cl.Str( 1972 );
			Chk_C_Fase.Text = Kernel_Lingua.cl.Str( 3130 );
			Chk_C_Note.Text = Kernel_Lingua.cl.Str( 1965 );
			Chk_C_Vincoli.Text = Kernel_Lingua.cl.Str( 829 );
			Chk_C_MEP.Text = Kernel_Lingua.cl.Str( 829 ) + " MEP";

			// Runs during Load, so the boxes show what is in the file each time the form loads. A
			// read error appears as a message box before the form is shown.
			Leggi_Configurazione_Criteri_Misurazione();

			// If GestisciIcona returns false, the form is closed straight away, even though the
			// configuration has already been read into the boxes.
			if ( ! KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona( this, true ) ) {
				this.Close();
			}
		}
	}
}
