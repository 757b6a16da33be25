/*
 * Prepares the export variables of one Revit element and measures material layers for layer
 * formulas. CaricaVariabiliComputo clears the form's shared Fo* fields. It then resolves the
 * measurement formula name and comment, builds the level and phase label passed to
 * rrd.CaricaPiano, and copies two configured parameter values into Form_Main. Finally it
 * dispatches on the category name to a CarVar* loader that fills the fields. RilevaMateriale and
 * CarVarMateriali serve formulas that start with the Confronto_Ep_Strati prefix and carry a
 * material ElementId as text: the first sums area or volume over Parts with that material, and the
 * second reads thickness, area and volume of the matching compound-structure layer. Revit values
 * in feet are converted to metres with 0.3048.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.ExtensibleStorage;
using Microsoft.VisualBasic;


namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {

        /* La classe Form_ElEntExp implementa l'acquisizione dei dati e delle variabili per l'esportazione */


        //Carica le variabili di esportazione in funzione della categoria

        public bool CaricaVariabiliComputo (long IdEnt, string Famiglia, string Categoria, long IdFrm, Element Elem)
        {

            // Returns false only when CarVarAperture, CarVarVani, CarVarLocali or CarVarMuro
            // return false, or when the category is unknown; every other path returns true,
            // including the early return for electrical systems and wires. IdFrm indexes TblFrm,
            // and Famiglia is kept in FoNoSt and used to search for a replacement formula.
            string TipoOggetto = "";
            bool vrt = true;

            // Every output field is cleared first, so categories that load nothing, and the early
            // electrical return, report zeros and empty strings rather than the previous element's
            // values.
            FoIdEn = ""; FoNTip = "";
            FoNmMs = ""; FoNtMs = "";
            FoLung = 0; FoLarg = 0; FoAlte = 0; FoSpes = 0;
            FoArea = 0; FoArFo = ""; FoArEr = "";
            FoPeri = 0; FoPeFo = ""; FoVolu = 0;
            FoSLuE = 0; FoSLaE = 0; FoSSpE = 0;
            FoSLuI = 0; FoSLaI = 0; FoSSpI = 0;
            FoIdMu = ""; FoSpMu = 0; FoRagg = 0;
            FoDiam = 0; FoAlDa = 0; FoNoVa = "";
            FoNSMu = ""; FoNoSt = "";
            ErrNuCarVar = 0;
            FoVoluLordo=0; FoAreaLorda=0;

            // The identity values come straight from the arguments: element id as text, category
            // name and family name.
            FoIdEn = IdEnt.ToString();
            FoNTip = Categoria;
            FoNoSt = Famiglia;
            FoMat = "";

            // In test measurement mode no formula is looked up and name and comment stay empty;
            // otherwise both come from the TblFrm entry of IdFrm.
            if (KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione)
            {
                FoNmMs = "";
                FoNtMs = "";
            }
            else
            {
                FoNmMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm;
                FoNtMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Commento;
            }

            // A null name can only come from the TblFrm entry, because test mode sets it to empty;
            // the code then searches TblFrm for a formula that rrd.TrovaAssociazione links to the
            // family name.
            if (FoNmMs == null)
            {

                bool specialrestorefound = false;


                // Entries run from 1 to MaxFrm inclusive, and entries with IdFrm zero or less are
                // skipped.
                for (long Ctrmisurazioni = 1; Ctrmisurazioni <= KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm; Ctrmisurazioni++)
                {
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[Ctrmisurazioni].IdFrm > 0)
                    {
                        // A result of -1 means the family has no association with this formula.
                        long vraprel = rrd.TrovaAssociazione(FoNoSt, KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[Ctrmisurazioni].IdFrm);
                        if (vraprel != -1)
                        {
                            specialrestorefound = true; // abbiamo trovato la formula mancante (popola)
                            FoNmMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[Ctrmisurazioni].NomeFrm;
                            FoNtMs = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[Ctrmisurazioni].Commento;
                            // Pushing the counter past MaxFrm ends the loop at the first
                            // association found, so a later matching formula never overrides it.
                            Ctrmisurazioni = KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm + 1;
                        }
                    }
                }

                // When no association exists the user is warned for this element and the name
                // becomes empty, so the suffix checks below run on an empty string instead of
                // null.
                if (!specialrestorefound)
                {
                    // The id shown is the IdFrm that was asked for, since the search found none.
                    MessageBox.Show("ATTENZIONE!!" + "\n" + "\n" + "Si è verificata una anomalia nella lettura del file dei!" + "\n" + "\n" + "L'elemento così configurato ..." + "\n" + "\n" + " · Categoria: " + Categoria + "\n" + " · Famiglia: " + Famiglia + "\n" + " · Id Entità Revit: " + FoIdEn.ToString() + "\n" + "\n" + "Fa riferimento a una formula di misurazione che non è stata trovata!" + "\n" + "\n" + " · Id Formula: " + IdFrm.ToString() + "\n" + "\n" + "La computazione proseguirà ma questa entità potrebbe contenere valori non congrui, non affidabili o vuoti!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    FoNmMs = "";
                }
            }

            // Everything from a $$I_MEP$, $$p$ or $$t$ marker onward is cut off. $$I_MEP$ takes
            // precedence; otherwise $$p$ and then $$t$ are cut in turn, so 'Name$$t$a$$p$b'
            // becomes 'Name$$t$a' and then 'Name'.
            if (FoNmMs.IndexOf("$$I_MEP$") > -1)
            {
                FoNmMs = FoNmMs.Substring(0, FoNmMs.IndexOf("$$I_MEP$"));
            }
            else
            {
                if (FoNmMs.IndexOf("$$p$") > -1)
                {
                    FoNmMs = FoNmMs.Substring(0, FoNmMs.IndexOf("$$p$"));
                }
                if (FoNmMs.IndexOf("$$t$") > -1)
                {
                    FoNmMs = FoNmMs.Substring(0, FoNmMs.IndexOf("$$t$"));
                }
            }

            // A null comment becomes empty, so later string use never meets null.
            if (FoNtMs == null) FoNtMs = "";
            // The element's level label is used below both inside the composed label and on its
            // own.
            NomePiano = Leggi_Livello("Livello: ", Elem);

			// The phase is picked by the first letter of the formula's Fase text: C uses the phase
			// the element was created in, D the phase it was demolished in, and any other letter
			// gives the no-phase text.
			NomeFase = "";
			
			try {                
              String QuaOPC = "";
                
              try {
                    // A null or empty Fase, or an IdFrm with no readable entry, makes this line
                    // throw, which is treated as no phase.
                    QuaOPC = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].Fase.Substring(0, 1).ToUpper();
              }
              catch {                    
                    QuaOPC = "";
                    NomeFase = Kernel_Lingua.cl.STR_NO_FASE;
              }

              if (QuaOPC == "C") {
                  //FASE CREATO
                  foreach (Phase Fase in KernelDichiarazioni.RRD.Revit.Doc.Phases) {
                        try {
                            // Phases are matched by ElementId; an exception on one phase is
                            // ignored and the scan goes on to the next.
                            if (Fase.Id == Elem.CreatedPhaseId) {
                                // When PrefissoFasi is false the phase name is wrapped in the
                                // 'Fase: Costruito (...)' wording; when true only the bare name is
                                // used.
                                if (!(KernelDichiarazioni.Dichiarazioni_Globali.PrefissoFasi)) NomeFase = "Fase: Costruito (" + Fase.Name.ToString() + ")";
								else NomeFase = Fase.Name.ToString();
                            }
                        }
						catch {
                        }
                  }
              }
              else if (QuaOPC == "D") {
                  //FASE DEMOLITO
                  foreach (Phase Fase in KernelDichiarazioni.RRD.Revit.Doc.Phases) {
                        try {
                            if (Fase.Id == Elem.DemolishedPhaseId) {
                                // Same wording rule as the created phase, with the demolished
                                // wording.
                                if (!(KernelDichiarazioni.Dichiarazioni_Globali.PrefissoFasi)) NomeFase = "Fase: Demolito (" + Fase.Name.ToString() + ")";
							    else NomeFase = Fase.Name.ToString();
                            }
                        }
                        catch {
                        }
                  }
              }
              else {
                  //FASE DI DEFAULT
                  NomeFase = Kernel_Lingua.cl.STR_NO_FASE;
              }
				}
			catch {
				// Any other failure while reading phases also ends with the no-phase text.
				NomeFase = Kernel_Lingua.cl.STR_NO_FASE;
			}
			
			// If no phase matched the element's phase id, the label falls back to the no-phase
			// text, so NomeFase is never empty after this line.
			if (NomeFase == "") NomeFase=Kernel_Lingua.cl.STR_NO_FASE;
			// This default of no-level plus no-phase is kept for any export type other than A, B,
			// P, F or N.
			NomePianoCorrente = Kernel_Lingua.cl.STR_NO_PIANO + " - " + Kernel_Lingua.cl.STR_NO_FASE;
		
			// The export type sets the order of level and phase. With level 'L1' and phase
			// 'Nuova', A gives 'L1 - Nuova', B gives 'Nuova - L1', P gives 'L1', F gives 'Nuova',
			// and N gives an empty label.
			switch (KernelDichiarazioni.Dichiarazioni_Globali.GetTipoEsp()){
				case "A":
					NomePianoCorrente = NomePiano.Trim() + " - " + NomeFase.Trim();
				break;
				case "B":
					NomePianoCorrente = NomeFase.Trim() + " - " + NomePiano.Trim();
				break;
				case "P":
					NomePianoCorrente = NomePiano.Trim();
				break;
				case "F":
					NomePianoCorrente = NomeFase.Trim();
				break;
				case "N":
					NomePianoCorrente = "";
				break;
			}

			// An empty label, as from export type N, is not loaded.
			if (NomePianoCorrente != "") rrd.CaricaPiano(NomePianoCorrente.Trim());
			
			
			// With either parameter flag on, this branch runs and the Gestione_Wbs_Multilivello
			// branch below does not. Only Sub_Categorie_Da_Parametro_Piano acts here: it loads the
			// bare level name as well.
			if (KernelDichiarazioni.Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio || KernelDichiarazioni.Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano)
			{
                //Scansiona i Parametri dell'Entità solo se richiesto dalla configurazione
                if (KernelDichiarazioni.Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano)
				{
                    if (NomePiano.Trim() != "")
                    {						
						// With export type N the label is empty at this point, so the level name
						// becomes the label.
						if (NomePianoCorrente.Trim() == "") NomePianoCorrente = NomePiano.Trim();
						rrd.CaricaPiano(NomePiano.Trim());
                    }
				}
			}
			else
			{
				// Without either parameter flag, the bare level is loaded only under
				// Gestione_Wbs_Multilivello. It is never loaded for export type N or for an
				// element without a level name.
				if (KernelDichiarazioni.Dichiarazioni_Globali.Gestione_Wbs_Multilivello && KernelDichiarazioni.Dichiarazioni_Globali.GetTipoEsp() != "N" && NomePiano.Trim() != "")
				{
				    if (NomePianoCorrente.Trim() == "") NomePianoCorrente = NomePiano.Trim();					
					rrd.CaricaPiano(NomePiano.Trim());		
				}
			}

			
            // Both Form_Main values are cleared first, so an element without the configured
            // parameters leaves them empty; any exception from the whole scan is swallowed.
            try
            {
                KernelMain.Form_Main.Parametro_Edificio = "";
                KernelMain.Form_Main.Parametro_Piano = "";
                // The element's parameter set is stored on RRD.parametri even when it is empty.
                KernelDichiarazioni.RRD.parametri = Elem.Parameters;
                if (!Elem.Parameters.IsEmpty)
                {
                    ParameterSetIterator prsiter = Elem.Parameters.ForwardIterator();
                    Parameter pr = null;
                    string strings = "";
                    string sval= "";

                    // Each parameter with a value is read as its display string. If that is empty
                    // or throws, the raw string is used instead. A failure on one parameter skips
                    // only that parameter.
                    while (prsiter.MoveNext())
                    {
                        try
                        {
                            pr = (Parameter)prsiter.Current; //parametro
                            if (pr.HasValue)
                            {
                                // Names are trimmed and lower-cased so the comparison with Cat and
                                // SbCat ignores case.
                                strings = pr.Definition.Name.Trim().ToLower();
                                try {
                                    sval = pr.AsValueString().Trim();
                                }
                                catch {
                                    sval = "";
                                }
                                if (sval == "")
                                {
                                    try {
                                        sval = pr.AsString().Trim();
                                    }
                                    catch {
                                        sval = "";
                                    }
                                }

                                //Categorie da parametro edificio
                                if (KernelDichiarazioni.Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio && strings == (Kernel_Lingua.cl.Cat.ToLower() ?? ""))
                                {
                                    // A parameter named like Cat sets Parametro_Edificio, and an
                                    // empty value is stored as text 1155 rather than left blank.
                                    // If several parameters match, the last one scanned wins.
                                    if (sval != "")
                                    {
                                        KernelMain.Form_Main.Parametro_Edificio = sval;
                                    }
                                    else
                                    {
                                        KernelMain.Form_Main.Parametro_Edificio = Kernel_Lingua.cl.Str(1155);
                                    }
                                }

                                //sottocategorie da parametro piano
                                if (KernelDichiarazioni.Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano && strings == (Kernel_Lingua.cl.SbCat.ToLower() ?? ""))
                                {
                                    // Same rule for the SbCat parameter and Parametro_Piano, under
                                    // Sub_Categorie_Da_Parametro_Piano.
                                    if (sval != "")
                                    {
                                        KernelMain.Form_Main.Parametro_Piano = sval;
                                    }
                                    else {
                                        KernelMain.Form_Main.Parametro_Piano = Kernel_Lingua.cl.Str(1155);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }


            }
            catch {                
            }            

            TipoOggetto = "";

            try
            {
				//METTIAMO TRY PERCHè LE ROUTINE TRASCE SU ENTITA' DEI LINK SONO INPUTTATE ALLO STESSO STREAM 
                //E QUESTE ROUTINE SI APPLICANO SOLO ALLE ENTITà DEL MODELLO CHE HANNO UN LORO SPAZIO DI DOCUMENTO
                TipoOggetto = Elem.GetType().ToString();
            }
            catch
            {
            }

            // Electrical systems and wires return true before any category loader runs, so only
            // identity, formula, level, phase and parameter values are set for them.
            if (TipoOggetto == "Autodesk.Revit.DB.Electrical.ElectricalSystem") return true;
            if (TipoOggetto == "Autodesk.Revit.DB.Electrical.Wire") return true;


				// Categoria must be the exact Italian category text, compared case-sensitively.
				// Only Aperture, Vani, Locali and Muri feed their loader's result into the return
				// value.
				switch (Categoria)
				{
					case "Aperture":
					    vrt = CarVarAperture(Elem, 0, true);
					    break;
					case "Tetti":
                        try
                        {
                            // ExtrusionRoof elements use the extruded-roof loader, and any other
                            // roof type uses CarVarTetto. An exception inside this block leads to
                            // one more call to CarVarTetto.
                            if (TipoOggetto == "Autodesk.Revit.DB.ExtrusionRoof")
                            {
                                CarVarTettoEstruso(Elem);
                            }
                            else if (TipoOggetto == "Autodesk.Revit.DB.RoofBase")
                            {
                                CarVarTetto(Elem);
                            }
                            else
                            {
                                CarVarTetto(Elem);
                            }
                        }
                        catch
                        {
                            CarVarTetto(Elem);
						}
						break;
					case "Vani":
					    vrt = CarVarVani(Elem);
						break;
					case "Locali":
					    vrt = CarVarLocali(Elem);
						break;
					case "Materiali":
					    // IdFrm is passed on because CarVarMateriali reads the layer formula from
					    // TblFrm itself.
					    CarVarMateriali(Elem, IdFrm);
					    break;
					case "Muri":
					    vrt = CarVarMuro(Elem);
					    break;
					case "Porte":
						CarVarPorta(Elem);
						break;
					case "Finestre":
						CarVarFinestra(Elem);
						break;
					case "Solette":
                        // Only Floor instances go to CarVarSoletta; other elements in this
                        // category are read through LeggiParametriDaEntitaPersonalizzata.
                        if (Elem is Floor)
                        {
                            CarVarSoletta((Floor)Elem);                            
                        }
                        else
                        {
                            LeggiParametriDaEntitaPersonalizzata(Elem);
                        }
						break;
					case "Pavimenti":
                        if (Elem is Floor)
                        {
                            CarVarSoletta((Floor)Elem);
                        }
                        else
                        {
                            LeggiParametriDaEntitaPersonalizzata(Elem);
                        }
						break;
					case "Scale":
						CarVarScala(Elem);
						break;
					case "Ringhiere":
						CarVarRinghiera(Elem);
						break;
					case "Rampe inclinate":
						CarVarRampaInclinata(Elem);
						break;
					case "Pilastri":
						CarVarPilastro(Elem);
						break;
					case "Arredi":
						CarVarArredo(Elem);
						break;
					case "Verde":
						CarVarVerde(Elem);
						break;
					case "Pilastri strutturali":
						CarVarPilastroStrutturale(Elem);
						break;
					case "Collegamenti strutturali":
						CarVarCollegamentoStrutturale(Elem);
						break;
					case "Bordi solaio":
						CarVarBordoSoletta(Elem);
						break;
					case "Fondazioni strutturali":
                        // Wall foundations and floor-based foundations get typed loaders, and
                        // everything else gets the generic overload.
                        if (Elem is WallFoundation)
                        {
                            CarVarFondazioni((WallFoundation)Elem);
                        }
						else if(Elem is Floor)
						{							
							 CarVarSoletta((Floor)Elem);							
						}
                        else
                        {
                            CarVarFondazioni(Elem);
                        }

                        // If the loader leaves either volume or area at zero, the custom-parameter
                        // reader also runs on the element.
                        if (FoVolu == 0 || FoArea ==0) {							
						    LeggiParametriDaEntitaPersonalizzata(Elem);
					    }
						break;
					case "Telaio strutturale":
						CarVarTelaio(Elem);
						break;
					case "Sistemi di travi strutturali":
						CarVarSisTravi(Elem);
						break;
					case "Controsoffitti":
                        CarVarControsoffitti(Elem);
						break;
					case "Passerelle":
                        CarVarPasserelle(Elem);
						break;
					case "Condotto":
                        CarVarCondotto(Elem);
						break;
					case "Tubazione":
                        CarVarTubazione(Elem);
						break;
					case "Tubazioni":
                        CarVarTubazione(Elem);
						break;
					case "Tubi protettivi":
                        CarVarTubi_Protettivi(Elem);
						break;
					case "Pannelli di facciata continua":
						CarVarPannelli(Elem);
						break;
					case "Montanti della facciata continua":
						CarVarMontanti(Elem);
						break;
					case "Fasce":
						CarVarFascia(Elem);
						break;
					case "Grondaie":
						CarVarGrondaia(Elem);
						break;
					case "Intradossi tetto":
                        // Only Ceiling instances go to CarVarIntradosso; anything else is read as
                        // a custom entity.
                        if (Elem is Ceiling)
                        {
                            CarVarIntradosso((Ceiling)Elem);
                        }
                        else
                        {
                            LeggiParametriDaEntitaPersonalizzata(Elem);
                        }
						break;
					// Flexible ducts and flexible pipes both reuse the duct loader.
					case "Condotto flessibile":
						CarVarCondotto(Elem);
						break;
					case "Tubazioni flessibili":
						CarVarCondotto(Elem);
						break;
					case "Linee":
						CarVarLinee(Elem);
						break;
					case "Dividi superficie":
                        CarVarSuperfici(Elem);
						break;
					case "Estrusioni muro":
						CarVarEstrusioniMuro(Elem);
						break;
					// Scanalature share the wall-extrusion loader.
					case "Scanalature":
						CarVarEstrusioniMuro(Elem);
						break;
					case "Raccordi tubo protettivo":
                        CarVarTubiProtettivi(Elem);
						break;
					case "Stratigrafia":
						CarVarStratigrafia(Elem);
						break;
					case "Piattaforme":
						CarVarPiattaforme(Elem);
						break;
					case "Aree":
						CarVarAree(Elem);
						break;
					case "Piastre":
						CarVarPiastre(Elem);
						break;
					// Stacked walls use CarVarMuro, but unlike Muri its result does not reach the
					// return value.
					case "Muri sovrapposti":
						CarVarMuro(Elem);
						break;
					// The duct insulation, duct lining and pipe insulation categories share
					// CarVarIsolamenti.
					case "Isolamenti condotti":
						CarVarIsolamenti(Elem);
						break;
					case "Rivestimenti condotti":
						CarVarIsolamenti(Elem);
						break;
					case "Isolamenti tubazioni":
						CarVarIsolamenti(Elem);
						break;
					case "Solido topografico":
						CarVarSolidiTopografici(Elem);
						break;
						
					
				    // Known categories with nothing to load keep the cleared fields and return
				    // true. Listing them keeps them out of the unknown-category warning below.
				    case"Massa":break;
				    case"Estintori":break;
				    case"Ancoraggi":break;
				    case"Assiemi":break;
				    case"Armatura strutturale":break;
				    case"Apparecchi idraulici":break;
				    case"Apparecchi elettrici":break;
				    case"Attezzatura speciale":break;
				    case"Dispositivi di sicurezza":break;
				    case"Arredi fissi":break;
				    case"Attrezzatura meccanica":break;
				    case"Attrezzatura elettrica":break;
				    case"Dispositivi telefonici":break;
				    case"Accessori per condotti":break;
				    case"Protezione antincendio":break;
				    case"Raccordi tubazione":break;
				    case"Armatura su area strutturale":break;
				    case"Sistemi di facciata continua":break;
				    case"Dispositivi di comunicazione":break;
				    case"Apparecchi per illuminazione":break;
				    case"Dispositivi di illuminazione":break;
				    case"Dispositivi allarme incendio":break;
				    case"Topografia":break;
				    case"Posti auto":break;
				    case"Modelli generici":break;
				    case"Dispositivi dati":break;
				    case"Scala multipiano":break;
				    case"Raccordi passerella":break;
				    case"Raccordi condotto":break;
				    case"Sistemi di arredo":break;
				    case"Gruppi di modello":break;
				    case"Bocchettoni":break;
				    case"Planimetria":break;
				    case"Segnaletica":break;
				    case"Attrezzature speciali":break;
				    case"Zone riscaldamento, ventilazione e aria condizionata":break;
				    case "Accessori per tubazioni": break;
				    case "Connessioni strutturali": break;
				    case "Dispositivi chiamata infermiera": break;
				    case "Irrigidimenti strutturali": break;

					// An unknown category returns false, and its name replaces whatever was on the
					// clipboard, even when no warning follows.
					default:
                        vrt = false;
                        Clipboard.Clear();
                        Clipboard.SetText(Categoria);

                        //'Rilevazione errore
                        if ((Categoria.ToLower() != "<disegno>") && (Categoria.ToLower() != "<sketch>") && (Categoria.ToLower() != "<boceto>") && (Categoria.ToLower() != "<esquisse>") && (Categoria.ToLower() != "<skizze>") && (Categoria.ToLower() != "divisioni") && !(ElencoCategorieIncompatibili.Contains("|" + Categoria + "|")))
							{							
							    // The warning is skipped for sketch categories in the listed
							    // languages, for divisioni, and for categories already in
							    // ElencoCategorieIncompatibili.
							    MessageBox.Show(this, Kernel_Lingua.cl.Str(5002) + "\n" + "\n" + Categoria, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							    // Appending '|Categoria|' means each category is warned about at
							    // most once while that list is kept.
							    ElencoCategorieIncompatibili = ElencoCategorieIncompatibili + "|" + Categoria + "|";
							}
						break;
				}

            return vrt;
        }


        // ****************************************************************
        // ** Ricerca Strato in Categoria, i Materiali sono attribuiti   **
        // ** per strati secondo il tipo di elemento di appartenenza     **
        // ** ottenederlo è possibile facendo una comparazione parziale  **
        // ** tra il Tipo di elemento (famiglia) e gli Elementi Tipo     **
        // ** Revit.                                                     **
        // ****************************************************************

        public string RilevaMateriale (long IdFrm, string Variabile) {

            // Returns the total, as text, of the area or volume of the non-excluded Parts that
            // carry the material whose ElementId text is in the formula name. 'Volume' sums cubic
            // metres, and 'Surface' or 'Area' sums square metres. Any other Variabile, or a
            // formula without the prefix, returns '0'.
            double Calcolo = 0;
            FilteredElementCollector Col = new FilteredElementCollector(Revit.Doc);
            Col.OfClass(typeof(Part));

            FilteredElementCollector ColMat = new FilteredElementCollector(Revit.Doc);
            ColMat.OfClass(typeof(Material));

            Part Strato = null;

            string FormulaOriginale = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm.Trim();
            // The formula must begin with Confronto_Ep_Strati, compared ignoring case, and be
            // longer than it. The prefix is removed and the last two characters are dropped,
            // leaving the material id text compared below.
            if (FormulaOriginale != "" && FormulaOriginale.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && FormulaOriginale.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
            {
                FormulaOriginale = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm.Substring(Kernel_Lingua.cl.Confronto_Ep_Strati.Length);
                FormulaOriginale = FormulaOriginale.Substring(0, FormulaOriginale.Length - 2);

                int c = Col.Count();
                // Parts are visited by index, and each is disposed after use whether or not it
                // matched.
                for (int i = 0; i < c; i++)
                {
                    Strato = Col.ElementAt(i) as Part;
                    // Excluded parts add nothing to the total.
                    if (Strato.Excluded == false) {

                        foreach (ElementId Id in Strato.GetMaterialIds(false))
                        {
                            // Material ids are compared as text with the id taken from the
                            // formula.
                            if (Id.ToString() == FormulaOriginale)
                            {
                                foreach (Parameter Par in Strato.Parameters)
                                {
                                    // A parameter that cannot be read as a double is skipped
                                    // without stopping the sum.
                                    try
                                    {
                                        string staTter = Par.Definition.Name.ToLower();
                                        // Parameter names must be exactly 'volume' or 'area' in
                                        // lower case. AsDouble gives feet, so volume is scaled by
                                        // 0.3048 cubed and area by 0.3048 squared; for example
                                        // 10.7639 ft² gives about 1 m².
                                        if (staTter == "volume" && Variabile == "Volume")
                                        {
                                            Calcolo = Calcolo + (Par.AsDouble() * 0.3048 * 0.3048 * 0.3048);
                                        }
                                        if (staTter == "area" && (Variabile == "Surface" || Variabile == "Area"))
                                        {
                                            Calcolo = Calcolo + (Par.AsDouble() * 0.3048 * 0.3048);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }


                    }
                    Strato.Dispose();
                }
            }
            Col.Dispose();
            ColMat.Dispose();
            // The sum is formatted with the current culture's number format.
            return Calcolo.ToString();
        }

        /// <summary>
        /// Fills FoMat, FoSpes, FoArea and FoVolu for the compound-structure layer whose material
        /// id matches the layer formula of IdFrm. The element is read according to its category
        /// name, accepted in Italian, English, Spanish, German or French. Only walls, floors,
        /// structural foundations, ceilings and roofs are handled; for anything else, or a formula
        /// without the layer prefix, the four fields stay zero or empty.
        /// </summary>
        public void CarVarMateriali (Element Elem, long IdFrm)
        {
            FoVolu = 0; FoArea = 0; FoSpes = 0; FoMat = "";
            // AreaMis collects every area read, and replaces FoArea at the end.
            double AreaMis = 0;

            // CalcCat gives the category name compared against the localized names below.
            string NmCATA = KernelDichiarazioni.RRD_Revit.CalcCat(Elem);
            int Q = 0;
            string TabMat = "";
            bool bsvf = false;
            Autodesk.Revit.DB.FilteredElementCollector fec = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc);
            fec.OfClass(typeof(Autodesk.Revit.DB.Material));
            CompoundStructure strucure = null;

            // In test measurement mode with IdFrm -1, the simulated formula text is used;
            // otherwise, or when that text is empty, the formula comes from TblFrm[IdFrm].
            if (KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione && IdFrm == -1 && KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula != "")
            {
                TabMat = KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula;
            }

            if (TabMat == "")
            {
                TabMat = KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[IdFrm].NomeFrm.Trim();
            }

            // Only formulas starting with the Confronto_Ep_Strati prefix are layer formulas.
            // Pulisci_Formula reduces them to the text compared with material ids, and any $$p$ or
            // $$t$ suffix is then cut off.
            if (TabMat != "" && TabMat.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length && TabMat.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
            {
                TabMat = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(TabMat);
                if (TabMat.Contains("$$p$"))
                {
                    TabMat = TabMat.Substring(0, TabMat.IndexOf("$$p$"));
                }
                if (TabMat.Contains("$$t$"))
                {
                    TabMat = TabMat.Substring(0, TabMat.IndexOf("$$t$"));
                }
                // Every project material is tried in turn until one produces a match.
                foreach (Material mt in fec)
                {
                    if (NmCATA == "Muri" || NmCATA == "Walls" || NmCATA == "Muros" || NmCATA == "Wände" || NmCATA == "Murs")
                    {
                        // Face-based walls are read without a compound structure: material ids
                        // come from the wall itself, and thickness is derived as volume over area.
                        if(Elem is FaceWall) {

                            FaceWall Fw = Elem as FaceWall;
                            string N = Kernel_Lingua.cl.Str(244);
                            // These fields are cleared for every material tried, but AreaMis is
                            // not.
                            FoMat = "";
                            FoArea = 0;
                            FoVolu = 0;
                            FoSpes = 0;

                            foreach (Autodesk.Revit.DB.ElementId Id in Fw.GetMaterialIds(false))
                            {
                                // A material matches only if its name equals the wall material's
                                // name and its id text equals the formula.
                                N = KernelDichiarazioni.RRD.Revit.Doc.GetElement(Id).Name;
                                if (mt.Name == N && mt.Id.ToString() == TabMat.Trim())
                                {
                                    FoMat = mt.Name;
                                    // Area is read first with the paint-material flag set and, if
                                    // that gives zero, again without it; the result is converted
                                    // from square feet to square metres.
                                    FoArea = Fw.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                    if (FoArea == 0)
                                    {
                                        FoArea = Fw.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                    }
                                    AreaMis = AreaMis + FoArea;
                                    FoVolu = FoVolu + (Fw.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);
                                    // For example, 2 m³ over 10 m² gives 0.2 m. With zero area the
                                    // double division gives infinity or NaN rather than throwing.
                                    FoSpes = FoVolu / FoArea;
                                    bsvf = true;
                                }
                            }
                        }
                        else {

                            Wall Wll = Elem as Wall;
                            Wall WallSt = Wll;
                            // Standard walls take their layers from the wall type. The first layer
                            // whose material matches sets the thickness from its width, so 0.5 ft
                            // becomes 0.1524 m.
                            strucure = WallSt.WallType.GetCompoundStructure();                                                        
                            if ((strucure != null)) {
                                Q = strucure.LayerCount;
                                if (Q > 0) {
                                    for(int R = 0; R< Q; R++) {
                                        if (mt.Id == strucure.GetMaterialId(R) && mt.Id.ToString() == TabMat.Trim())
                                        {
                                            FoMat = mt.Name;
                                            FoSpes = strucure.GetLayerWidth(R) * 0.3048;
                                            FoArea = WallSt.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                            if (FoArea == 0) {
                                                FoArea = WallSt.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                            }
                                            AreaMis = AreaMis + FoArea;
                                            FoVolu = FoVolu + (WallSt.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);
                                            bsvf = true;
                                            // Setting R past Q ends the layer scan at the first
                                            // matching layer, so a material used in two layers
                                            // reports the width of the first only.
                                            R = Q + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (NmCATA == "Pavimenti" || NmCATA == "Solette" || NmCATA == "Floors" || NmCATA == "Suelos" || NmCATA == "Geschossdecken" || NmCATA == "Sols")
                    {
                        //Floors
                        Floor fll = Elem as Floor;
                        Floor FloorSt = fll;
                        // Floors take their layers from the floor type and their area and volume
                        // from the floor itself, with the same paint-flag fallback.
                        strucure = FloorSt.FloorType.GetCompoundStructure();
                        if ((strucure != null))
                        {
                            Q = strucure.LayerCount;
                            if (Q > 0)
                            {
                                for (int R = 0; R < Q; R++)
                                {
                                    if (mt.Id == strucure.GetMaterialId(R) && mt.Id.ToString() == TabMat.Trim())
                                    {
                                        FoMat = mt.Name;
                                        FoSpes = strucure.GetLayerWidth(R) * 0.3048;
                                        
                                        FoArea = FloorSt.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                        if (FoArea == 0)
                                        {
                                            FoArea = FloorSt.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                        }
                                            AreaMis = AreaMis + FoArea;
                                            FoVolu = FoVolu + (FloorSt.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);
                                            bsvf = true;
                                            R = Q + 1;
                                    }
                                }
                            }
                        }
                    }
                    else if (NmCATA == "Fondazioni strutturali" || NmCATA == "Fondations" || NmCATA == "Fundamente" || NmCATA == "Structural Foundations" || NmCATA == "Cimentación estructural")
                    {
                        //Fondazioni
                        ElementId idPart = Elem.GetTypeId();
                        // Foundation layers are read from the wall foundation type, while area and
                        // volume are read from the placed element.
                        WallFoundationType EF = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(idPart) as WallFoundationType;
                        // When the type is not a WallFoundationType there is no structure, and the
                        // element yields nothing.
                        strucure = EF != null ? EF.GetCompoundStructure() : null;
                        if ((strucure != null))
                        {
                            Q = strucure.LayerCount;
                            if (Q > 0)
                            {
                                for (int R = 0; R < Q; R++)
                                {
                                    if (mt.Id == strucure.GetMaterialId(R) && mt.Id.ToString() == TabMat.Trim())
                                    {
                                        FoMat = mt.Name;
                                        FoSpes = strucure.GetLayerWidth(R) * 0.3048;
                                        FoArea = Elem.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                        if (FoArea == 0)
                                        {
                                            FoArea = Elem.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                        }
                                            AreaMis = AreaMis + FoArea;
                                            FoVolu = FoVolu + (Elem.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);

                                            bsvf = true;
                                            R = Q + 1;
                                    }
                                }
                            }
                        }
                    }
                    else if (NmCATA == "Controsoffitti" || NmCATA == "Plafonds" || NmCATA == "Ceilings" || NmCATA == "Techos" || NmCATA == "Decken")
                    {
                        //Controsoffitti
                        Ceiling EC = Elem as Ceiling;
                        ElementId idCeiling = EC.GetTypeId();
                        // Ceilings first measure area and volume on the CeilingType.
                        CeilingType EP = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(idCeiling) as CeilingType;
                        strucure = EP.GetCompoundStructure();
                        if ((strucure != null))
                        {
                            Q = strucure.LayerCount;
                            if (Q > 0)
                            {
                                for (int R = 0; R < Q; R++)
                                {
                                    if (mt.Id == strucure.GetMaterialId(R) && mt.Id.ToString() == TabMat.Trim())
                                    {
                                        FoMat = mt.Name;
                                        FoSpes = strucure.GetLayerWidth(R) * 0.3048;
                                        FoArea = EP.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                        if (FoArea == 0)
                                        {
                                            FoArea = EP.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                        }
                                        AreaMis = AreaMis + FoArea;
                                        FoVolu = FoVolu + (EP.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);

                                        // If the type gives zero area, the placed ceiling is
                                        // measured and its area and volume are added. For example,
                                        // type area 0 and ceiling area 12 m² leave AreaMis at 12,
                                        // and FoVolu becomes type volume plus ceiling volume.
                                        if (FoArea == 0)
                                        {
                                            FoArea = EC.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                            if (FoArea == 0)
                                            {
                                                FoArea = EC.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                            }
                                            AreaMis = AreaMis + FoArea;
                                            FoVolu = FoVolu + (EC.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);
                                        }

                                        // Unlike the other branches, a match here ends the layer
                                        // scan only when some area was found; otherwise later
                                        // layers are still tried.
                                        if (FoArea > 0)
                                        {
                                            bsvf = true;
                                            R = Q + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (NmCATA == "Tetti" || NmCATA == "Roofs" || NmCATA == "Cubiertas" || NmCATA == "Dächer" || NmCATA == "Toit")
                    {
                        //Falde/Tetti
                        RoofBase TtB = Elem as RoofBase;
                        // Roofs take their layers from the RoofType of the RoofBase and measure
                        // area and volume on the roof element.
                        strucure = TtB.RoofType.GetCompoundStructure();
                        if ((strucure != null))
                        {
                            Q = strucure.LayerCount;
                            if (Q > 0)
                            {
                                for (int R = 0; R < Q; R++)
                                {
                                    if (mt.Id == strucure.GetMaterialId(R) && mt.Id.ToString() == TabMat.Trim())
                                    {
                                        FoMat = mt.Name;
                                        FoSpes = strucure.GetLayerWidth(R) * 0.3048;

                                        FoArea = TtB.GetMaterialArea(mt.Id, true) * 0.3048 * 0.3048;
                                        if (FoArea == 0)
                                        {
                                            FoArea = TtB.GetMaterialArea(mt.Id, false) * 0.3048 * 0.3048;
                                        }
                                            AreaMis = AreaMis + FoArea;
                                            FoVolu = FoVolu + (TtB.GetMaterialVolume(mt.Id) * 0.3048 * 0.3048 * 0.3048);
                                            bsvf = true;
                                            R = Q + 1;
                                    }
                                }
                            }
                        }
                    }
                    // bsvf stops the material loop after the first material that matched a layer.
                    if (bsvf) break;
                }

            }
            // The accumulated area becomes the result. It is 0 when nothing matched, and for
            // ceilings it can be the sum of the type and instance reads.
            FoArea = AreaMis;
        }
    }
}
