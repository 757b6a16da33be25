/*
 * Holds the shared state of the measuring add-in as public static fields, plus static helpers that
 * read and write that state. CaricaPreferenze fills the preference fields from the ini file in
 * Prg_Path. Workset_LeggiValori maps the open Revit model to its configured files. CaricaEpDrop
 * and TrovaEPTariffa keep the price-list table TblEP in memory, and ScriviDatabase writes TblEP,
 * TblFrm and TblCmpt to the project data file, which VerificaFileRRF then checks. Sw_Computo_Apri
 * finds the external estimating program through the registry, starts it, waits for its main window
 * and places it beside the host window. Because the state is static, every caller shares it, so
 * Prg_Path must be set before the ini or path-configuration files are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Windows;
using Kernel;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using KernelMain;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using System.Data.SqlClient;

#pragma warning disable
namespace KernelDichiarazioni
{
    /// <summary>
    /// Every member except rrd and FMain is static, so those two are created for each instance
    /// while all other values are shared by the whole process.
    /// </summary>
    public class Dichiarazioni_Globali
    {
        /// <summary>
        /// Per-instance helper object; the static methods in this class call RRD's static members
        /// directly and never go through this field.
        /// </summary>
        public RRD rrd = new RRD();
        /// <summary>
        /// Each instance constructs its own main form object when it is created; nothing in this
        /// class displays it.
        /// </summary>
        public KernelMain.Form_Main FMain = new KernelMain.Form_Main();
        /// <summary>
        /// Built once, during static initialisation, by concatenating Prg_Path into the text; later
        /// changes to Prg_Path do not rebuild it.
        /// </summary>
        public static string ConfiguratoreExeMancante = "ElvoLor necessita di essere autorizzato ma la licenza dell'applicazione oppure il modulo esegubile 'Configuratore.exe' necessario per gestirla è stato probabilmente rimosso da un software antivirus.\n\nVi suggeriamo di voler configurare, nel pannello amministrativo del vostro antivirus, la cartella:\n\n\t" + Prg_Path + "\n\ncome cartella sicura escludendola da future scansioni e di voler reinstallare l'applicazione selezionando ‘Ripara’\n\nQualora il problema dovesse persistere vogliate contattare il supporto BRANELOR Software via e-mail scrivendo a: supporto@software.example oppure telefonando al n° +39 000 00.000.00\n\nSpiacenti ma in questo istante ElvoLor non può proseguire e sarà interrotto!\n\nScusandoci per il disguido vi confermiamo la nostra completa disponibilità nel supportarvi per qualsiasi chiarimento dovesse servirvi, grazie.";
        public static Bitmap memoryimage;
        /// <summary>
        /// Set to true by Sw_Computo_Apri once the external program's process has been found, just
        /// before it polls for the program's window.
        /// </summary>
        public static bool FPriM;
        /// <summary>
        /// Scratch registry handle reused by Sw_Computo_Apri and PriMusTipoVer; after either call
        /// it refers to the last key that was opened.
        /// </summary>
        public static RegistryKey Registro;
        /// <summary>
        /// Shared scratch record. TrovaEPTariffa copies a matching TblEP entry into it, and
        /// CaricaEpDrop fills it from dropped text before storing it in TblEP, so its content is
        /// meaningful only right after one of those calls.
        /// </summary>
        public static RecEP TrovEP;
        public static bool Flag_Apertura_rrf = false;
        public static string File_Rrf_Da_Aprire = "";
        // Zalvira RP //
        public static string XmlIC = "";
        /// <summary>
        /// Applied to every form passed to GestisciIcona; CaricaPreferenze sets it from the
        /// App_On_Top line of the ini file, where only "1" makes it true.
        /// </summary>
        public static bool App_On_Top = false;
        // MagiCAD
        /// <summary>
        /// Attiva o Disattiva gestione MagiCAD
        /// </summary>
        public static bool MisurazioneMagiCAD = false;
        /// <summary>
        /// Gestione MagiCAD
        /// </summary>
        public static bool Gestione_MagiCAD = false;
        /// <summary>
        /// Each item here is a flag followed by a parameter name and a parameter value; the set
        /// ending in _i and the set ending in _t below repeat the same six items: tariff, three
        /// descriptions, unit and amount.
        /// </summary>
        public static bool MagiCAD_Tariffa_i = false;
        public static string MagiCAD_Tariffa_Nome_Parametro_i = "";
        public static string MagiCAD_Tariffa_Valore_Parametro_i = "";
        public static bool MagiCAD_Descrizione_Sintetica_i = false;
        public static string MagiCAD_Descrizione_Sintetica_Nome_Parametro_i = "";
        public static string MagiCAD_Descrizione_Sintetica_Valore_Parametro_i = "";
        public static bool MagiCAD_Descrizione_Breve_i = false;
        public static string MagiCAD_Descrizione_Breve_Nome_Parametro_i = "";
        public static string MagiCAD_Descrizione_Breve_Valore_Parametro_i = "";
        public static bool MagiCAD_Descrizione_Estesa_i = false;
        public static string MagiCAD_Descrizione_Estesa_Nome_Parametro_i = "";
        public static string MagiCAD_Descrizione_Estesa_Valore_Parametro_i = "";
        public static bool MagiCAD_Unita_Misura_i = false;
        public static string MagiCAD_Unita_Misura_Nome_Parametro_i = "";
        public static string MagiCAD_Unita_Misura_Valore_Parametro_i = "";
        public static bool MagiCAD_Importo_i = false;
        public static string MagiCAD_Importo_Nome_Parametro_i = "";
        public static string MagiCAD_Importo_Valore_Parametro_i = "";
        public static bool MagiCAD_Tariffa_t = false;
        public static string MagiCAD_Tariffa_Nome_Parametro_t = "";
        public static string MagiCAD_Tariffa_Valore_Parametro_t = "";
        public static bool MagiCAD_Descrizione_Sintetica_t = false;
        public static string MagiCAD_Descrizione_Sintetica_Nome_Parametro_t = "";
        public static string MagiCAD_Descrizione_Sintetica_Valore_Parametro_t = "";
        public static bool MagiCAD_Descrizione_Breve_t = false;
        public static string MagiCAD_Descrizione_Breve_Nome_Parametro_t = "";
        public static string MagiCAD_Descrizione_Breve_Valore_Parametro_t = "";
        public static bool MagiCAD_Descrizione_Estesa_t = false;
        public static string MagiCAD_Descrizione_Estesa_Nome_Parametro_t = "";
        public static string MagiCAD_Descrizione_Estesa_Valore_Parametro_t = "";
        public static bool MagiCAD_Unita_Misura_t = false;
        public static string MagiCAD_Unita_Misura_Nome_Parametro_t = "";
        public static string MagiCAD_Unita_Misura_Valore_Parametro_t = "";
        public static bool MagiCAD_Importo_t = false;
        public static string MagiCAD_Importo_Nome_Parametro_t = "";
        public static string MagiCAD_Importo_Valore_Parametro_t = "";
        /// <summary>
        /// CaricaPreferenze sets this back to 1 at the end of the preference block, whatever the
        /// file contains.
        /// </summary>
        public static int Criteri_Blocchi = 1;
        public static bool MessaggioEvidenzia = false;
        public static bool MessaggioEvidenziaReport = false;
        public static string Lista_Famiglie_Con_Limite_Parametri_Superato = "";
        public static string SequenzeId = "";
        public static int ProgressiovoCaricamenti = 1;
        /// <summary>
        /// CaricaPreferenze resets this to true every time it reads the preference block.
        /// </summary>
        public static bool ZalviRa_Update = true;
        public static string TipoLicenza = "";
        /// <summary>
        /// Identifica il colore di sfondo di ciasun colore
        /// </summary>
        public static Color ColoreDiFondo = System.Drawing.Color.White;
        public static bool Valorizza = true;
        /// <summary>
        /// Currency symbol; replaced by the trimmed content of the &lt;Valuta&gt; tag when the ini
        /// file has that line, otherwise left as it is.
        /// </summary>
        public static string Valuta = "€";
        /// <summary>
        /// Picks the z-order argument that Sw_Computo_Apri passes to RRD.SetWindowPos for the
        /// program window, -1 when true and -2 when false; CaricaPreferenze resets it to false.
        /// </summary>
        public static bool PriMus_In_Primo_Piano = false;
        public static bool PriMus_DCF = false;
        // Backup file rrf //
        public static bool Backup_rrf_Salva = true;
        public static bool Backup_rrf_Avviso = true;
        /// <summary>
        /// Kept as text, as read from the Qta_Salvataggi tag; CaricaPreferenze restores "050"
        /// before it looks for the Backup line, so a file without that line keeps this default.
        /// </summary>
        public static string Backup_rrf_Qta_Salvataggi = "050";
        public static string Backup_rrf_Qta_Backup = "10";
        /// <summary>
        /// Save counter that ScriviDatabase writes as ProgressivoSalvataggiEseguiti inside the
        /// &lt;Backup&gt; block of the data file.
        /// </summary>
        public static int Backup_rrf_Qta_Salvataggi_Eseguiti = 0;
        public static double FattoreVuoti = 1.035;
        /// <summary>
        /// Set by ScriviDatabase to the path it is about to write, before it knows whether the
        /// write will succeed.
        /// </summary>
        public static string File_RRF_Corrente = "";
        public static bool Avviso_2020 = false;
        public static bool Avviso_2021 = false;
        /// <summary>
        /// Filled from the ini Detrazioni line. When the Finestre or Murature tag reads "0", which
        /// is also what TrovaInXml returns for a missing tag, the check is off and the text is "0";
        /// otherwise the check is on and the text comes from FinMinimo or MurMinimo.
        /// </summary>
        public static bool ChkDetrazioniFinestre = false;
        public static bool ChkDetrazioniMurature = false;
        public static string TxtDetrazioniFinestre = "0";
        public static string TxtDetrazioniMurature = "0";
        public static string ElencoFormuleCondivise = "";
        /// <summary>
        /// CaricaEpDrop uses this as the tag name whose content becomes Prezzo1, so it must name a
        /// tag present in the dropped text; with a missing tag the price becomes "0,00".
        /// </summary>
        public static string Prezzo_DD = "Prezzo1";
        public static string Prezzo_CME = "Prezzo1";
        /// <summary>
        /// ScriviDatabase writes each of these eight flags as 1 or 0 inside the single
        /// &lt;Sincronizzazioni&gt; line of the data file.
        /// </summary>
        public static bool Sincronizza_SuperCapitoli = false;
        public static bool Sincronizza_Capitoli = false;
        public static bool Sincronizza_SubCapitoli = false;
        public static bool Sincronizza_IMDO = false;
        public static bool Sincronizza_IMAT = false;
        public static bool Sincronizza_IATT = false;
        public static bool Sincronizza_ISIC = false;
        public static bool Sincronizza_Analisi = false;
        public static bool MessaggioParametriCondivisi = false;
        public static string AggiornaVoceEsistente = "";
        public static string Tipo_Parametro_Revit_Visualizzabile = "";
        public static int Riga_Ultimo_Materiale_Selezionato = -1;
        public static DataGridViewColumn Colonna_Ordinata = null;
        public static System.Windows.Forms.SortOrder Criterio_Ordinamento = System.Windows.Forms.SortOrder.None;
        public static string Ultimo_Materiale_Nome_Selezionato = "";
        public static string Ultimo_Materiale_Tipo_Selezionato = "";
        public static int LAR_COL_ARTICOLO = 0;
        public static int LAR_COL_TARIFFA = 0;
        public static int LAR_COL_DESC = 0;
        public static int LAR_COL_NOME = 0;
        public static bool Loop_Misurazioni = false;
        public static bool Flag_CaricaEtichette = false;
        public static bool CaricaEtichetteMateriali = true;
        public static bool CaricaEtichetteTipi = true;
        /// <summary>
        /// Each flag becomes true only when its OPENLISTCMPT or OPENLISTPREVIEW tag reads "1".
        /// Sw_Computo_Apri leaves the price list out of the launch when the flag for the current
        /// mode is false.
        /// </summary>
        public static bool Apri_Listino_Nei_Computi = false;
        public static bool Apri_Listino_Nelle_Anteprime = false;
        public static int Interi_Decimali_Articolo = 0;
        public static bool Computa_Articoli = false;
        /// <summary>
        /// When true, Sw_Computo_Apri opens the price list only if Apri_Listino_Nelle_Anteprime is
        /// also set.
        /// </summary>
        public static bool Anteprima = false;
        public static int LARG_FIN_MISURAZIONI = 0;
        public static int ALT_FIN_MISURAZIONI = 0;
        // 888sp //
        public static bool Genera888SP = false;
        public static int NumeroBackupFileDiComputo888SP = 1;
        public static string EstensioneFileDiComputo888SP = ".mxdb";
        public static bool ParamIFC = false;
        public static bool GeneraOffice = false;
        public static int NumeroBackupFileDiComputoOffice = 1;
        public static string Prodotto_Office_Avviato = "";
        public static string EstensioneFileDiComputoOffice = "";
        /// <summary>
        /// Created or opened under the current user's registry hive during static initialisation,
        /// so the key exists no later than the first use of any static member of this class.
        /// </summary>
        public static RegistryKey RkParametri = Registry.CurrentUser.CreateSubKey("Software\\ElvoLor\\ElvoLor");
        public static string Decimali = "";
        public static string Separatore = "";
        // Lingua
        public static System.Globalization.CultureInfo Current_ci = null;
        // Grafici //
        public static bool Formato_Foglio_Orizzontale = true;
        public static bool Formato_Foglio_A4 = true;
        // Qucik Computo //
        public static bool Qucik_Computo = false;
        public static bool Revit_Find = true;
        public static bool Gestione_Selezioni = false;
        public static string Prefisso_Revit_Find = " (IdEnt: ";
        public static string Prefisso_Articolo = " (Art:";
        /// <summary>
        /// When this text is non-empty and the product needs authorisation, GestisciIcona returns
        /// false and may show this text followed by message 1593.
        /// </summary>
        public static string Stato_Validità_Licenza = "";
        public static bool LicenzaOffLine = false;
        public static bool RibbonBar = false;
        /// <summary>
        /// An empty code makes CaricaPreferenze load the language tables before anything else,
        /// since its messages come from Kernel_Lingua.cl.Str.
        /// </summary>
        public static string Codice_Lingua = "";
        public static string Old_Codice_Lingua = "";
        public static bool Cambio_Lingua = false;
        public static bool Revit_In_Italiano = true;
        public static bool Revit_In_Inglese = false;
        public static bool Revit_In_Spagnolo = false;
        public static bool Revit_In_Tedesco = false;
        public static bool Revit_In_Francese = false;
        // Revit //
        public static string ErroreCon = "";
        public static string CodiceProdotto = "";
        public static string Progetto_Vuoto = "SenzaNome";
        /// <summary>
        /// Marker that stands in for line breaks when ScriviDatabase puts multi-line text on one
        /// line. Spaces on either side of it are removed when writing and again in TestSTR, so "a "
        /// + NewLine + " b" is stored as "a" + marker + "b".
        /// </summary>
        public static string CarattereACapo = "$$acapo$$";
        public static string CaratteriParametriCat = "&p&";
        public static bool ElencaValori = false;
        public static bool Gestione_Wbs = true;
        // PriMus //
        public static bool Computo_File_DCF = true;
        public static bool Computo_File_XPWE = false;
        public static bool Computo_File_XML = false;
        public static bool Computo_File_Xlsx = false;
        public static bool Computo_File_Docx = false;
        public static bool Stato_Desc_Breve = false;
        public static bool Stato_Desc_Estesa = false;
        public static bool Stato_Desc_Breve_888SP = false;
        public static bool Stato_Desc_Estesa_888SP = false;
        public static bool Gestione_Filtri_MEP = true;
        public static bool Gestione_Wbs_Multilivello = false;
        public static bool Categorie_Da_Parametro_Edificio = false;
        public static bool Sub_Categorie_Da_Parametro_Piano = false;
        public static bool EscludiNessuna = false;
        public static string Destinazione_Categoria = "Super Categoria";
        public static bool Gestione_Wbs_Da_Parametri = false;
        public static bool PrefissoFasi = false;
        public static bool Aggiornamento_Id_Univoci = false;
        public static string TipoRigoElaborato = "";
        /// <summary>
        /// Highest used index of TblEP, TblCmpt and TblFrm. Slot 0 of each table is never used,
        /// because every loop here runs from 1 up to and including the Max value.
        /// </summary>
        public static long MaxEP = 0L;
        public static long MaxCmpt = 0L;
        public static long MaxFrm = 0L;
        /// <summary>
        /// Price-list entries at indices 1 to MaxEP. CaricaEpDrop sets each new entry's IdEP equal
        /// to its index, which lets the IdEP returned by TrovaEPTariffa serve directly as an index;
        /// it adds entries only while MaxEP is below 9999.
        /// </summary>
        public static RecEP[] TblEP = new RecEP[10000L];
        /// <summary>
        /// Formula rows that ScriviDatabase writes to the &lt;TblFrm&gt; block; rows whose IdFrm is
        /// 0 or less are skipped on write.
        /// </summary>
        public static RecFormula[] TblFrm = new RecFormula[10000L];
        /// <summary>
        /// Measurement rows, each tying an IdFrm to an entity id and type. They are written to the
        /// &lt;TblCmpt&gt; block, which must be the last block of the file for VerificaFileRRF to
        /// accept it.
        /// </summary>
        public static RecCmpt[] TblCmpt = new RecCmpt[100000L];
        public static RecPiano[] TblPiani = new RecPiano[10000];
        public static Matrice_IC[] TblIc = new Matrice_IC[5];
        public static long Selezione_IdEnt = -1L;
        public static int Indice_Elenco_Wbs_Da_Revit = 0;
        /// <summary>
        /// Main-window handle of the external estimating program, found by Sw_Computo_Apri and
        /// returned by it; 0 means the window was not found.
        /// </summary>
        public static long HPrimRev = 0L;
        public static int HAutoCAD = 0;
        /// <summary>
        /// Sets the result of Seleziona_Parametri_WBS after Form_Parametri_Wbs closes with OK.
        /// </summary>
        public static string ParametroSelezionato = "";
        public static string ValoreParametroSelezionato = "";
        public static bool TipoPrimus = false;
        /// <summary>
        /// CaricaPreferenze overwrites these three with true, true and false before it reads the
        /// ini file, so these initial values only last until it first runs.
        /// </summary>
        public static bool SeparaSchermo = true;
        public static bool MassimizzaRevit = true;
        public static bool ApreListino = true;
        // Gestione Excel //
        public static bool SeparaSchermo_Excel = true;
        public static bool MassimizzaRevit_Excel = true;
        public static bool ApreListino_Excel = true;
        // Gestione Word //
        public static bool SeparaSchermo_Word = true;
        public static bool MassimizzaRevit_Word = true;
        public static bool ApreListino_Word = true;
        /// <summary>
        /// Read from the IP, ER and SC tags of the ini SS line; a missing or invalid tag makes the
        /// flag false.
        /// </summary>
        public static bool IconizzaPriMus = false;
        public static bool ElencaRiepilogo = false;
        public static bool SceltaComputo = false;
        public static string UltimoComputoGenerato = "";
        /// <summary>
        /// Starts at 2, but CaricaPreferenze sets 3 before it reads the file. The NDECEXP tag then
        /// overrides it, and a missing tag gives 0 because TrovaInXml returns "0".
        /// </summary>
        public static int NDecExp = 2;
        /// <summary>
        /// Set from the ORDINAMENTO tag; a missing tag gives 0.
        /// </summary>
        public static int OrdinamentoGriglia = 0;
        /// <summary>
        /// Six slots, of which ScriviDatabase writes indices 1 to 5 as Listino_1 to Listino_5.
        /// </summary>
        public static string[] FileRec = new string[6];
        /// <summary>
        /// Saved window positions, one X/Y pair per form. CaricaPreferenze replaces any coordinate
        /// below 10, or beyond the screen size in VideoL/VideoH, with 280 for X or 150 for Y.
        /// </summary>
        public static int XMain = 280;
        public static int YMain = 150;
        public static int XMis = 280;
        public static int YMis = 150;
        public static int XEsp = 280;
        public static int YEsp = 150;
        public static int XPref = 280;
        public static int YPref = 150;
        public static int XSel = 280;
        public static int YSel = 150;
        /// <summary>
        /// Screen height and width, filled by RRD.SetRisVideo. They bound the saved positions and,
        /// in split-screen mode, give each window half of VideoL.
        /// </summary>
        public static int VideoH = 0;
        public static int VideoL = 0;
        /// <summary>
        /// ScriviDatabase clears this once the data file has been closed, and also on its retry
        /// paths.
        /// </summary>
        public static bool FCarDb = false;
        public static bool Flag_Associazione_A_Materiale_Esistente = false;
        public static string FileComputo = "";
        public static string FileProgetto = "";
        /// <summary>
        /// Fallback price-list path that Sw_Computo_Apri uses when Workset_LeggiValori finds no
        /// mapping for the model.
        /// </summary>
        public static string FileListino = "";
        public static string FileListino_Excel = "";
        // FileListino_Word //
        public static string FileListino_Word = "";
        // Riempimento automatico computo metrico //
        public static string NomeComputo = "";
        /// <summary>
        /// ScriviDatabase trims each of these seven fields and writes it on its own tagged line.
        /// The NomeComputo line it writes comes from RRD.GetFileComputo(), not from the field
        /// above.
        /// </summary>
        public static string Operatore = "";
        public static string Comune = "";
        public static string Provincia = "";
        public static string Oggetto = "";
        public static string Committente = "";
        public static string ParteOpera = "";
        public static string Impresa = "";
        public static bool Avviso_RRF_Non_Compatibile = false;
        public static string Famiglia_Originale = "";
        public static string Tipo_Entita_Originale = "";
        public static string[] Elenco_Id_Istanze_Multiple = Array.Empty<string>();
        /// <summary>
        /// Cleared at the start of each Workset_LeggiValori pass and filled from the five lines
        /// that follow a matching model path; all stay empty when no mapping matches.
        /// </summary>
        public static string Workset_NomeListinoDcf = "";
        public static string Workset_NomeComputoDcf = "";
        public static string Workset_NomeFileRrf = "";
        public static string Workset_NomeFileCat = "";
        public static string Workset_NomeFileWbs = "";
        public static string WorkSet_EstensioneFileLock = ".lck";
        /// <summary>
        /// Upper-cased full path of the model last matched by Workset_LeggiValori. A change of
        /// model shows an information message there, with a different text for the very first
        /// match.
        /// </summary>
        public static string WorkSet_OldProgettoAttivo = "";
        public static bool AvvisoUnitaMancanti = true;
        /// <summary>
        /// Must end with a path separator, because file names are appended to it without one; the
        /// default ends with one. Workset_LeggiValori and Sw_Computo_Apri replace it with
        /// RRD.SetPrgPath().
        /// </summary>
        public static string Prg_Path = "C:\\";
        public static bool CambioSuperCategoria = false;
        public static bool CambioCategoria = false;
        public static bool CambioSubCategoria = false;
        public static bool ZalviRa_RP_Pro = false;
        public static bool ZalviRa_RP_MEP = false;
        public static bool Avviso_Modulo_IFC_Non_Disponibile = true;
        public static bool ZalviRa_RP_IFC = true;
        public static bool Avviso_Computo_IFC = true;
        public static bool Messaggio_Modulo_IFC = true;
        public static bool Avviso_Parametro_IFC = false;
        public static string Parametro_IFC_Default = "objecttypeoverride";
        public static string Parametro_IFC_Utente = "";
        public static string Parametro_IFC_RRF = "";
        public static bool Elemento_IFC = false;
        /// <summary>
        /// Filled by CaricaEpDrop from the last dropped entry; DescBreve falls back to
        /// DescSintetica when it is empty or "0".
        /// </summary>
        public static string DescEstesa = "";
        public static string DescBreve = "";
        public static string DescSintetica = "";
        public static string Articolo = "";
        public static string Scelta_Show = "";
        public static int Qta_Show = 0;
        public static bool Nascondi_Entita_Associate = false;
        public static bool Nascondi_Entita_Non_Associate = false;
        public static bool Visualizza_Entita_Associate = false;
        public static bool Visualizza_Entita_Non_Associate = false;
        public static bool Sel_Tutto = false;
        public static bool Sel_Selezione = false;
        public static bool FiltraPerTariffa = false;
        public static string FiltroTariffeDaVisualizzare = "";
        public static bool Flag_Messaggio_Avviso_Materiali_in_Show_Ent = false;
        public static bool Flag_Messaggio_Avviso_Collegamenti_in_Show_Ent = false;
        public static bool TestMisurazioneUtente = false;
        public static bool TestMisurazione = false;
        public static double Valore_Simulazione_Computo = 0d;
        public static double Valore_Simulazione_Campo = 0d;
        public static string Contenuto_Simulazione_Campo = "";
        public static string Contenuto_Simulazione_Nome_Formula = "";
        public static bool IC_Flag_Mat = false;
        public static string IC_Nome_Mat = "";
        public static string IC_Id_Mat = "";
        public static double IC_Vol_Mat = 0d;
        public static double IC_Area_Mat = 0d;
        public static double IC_Spe_Mat = 0d;
        public static string ElencoGruppiConAvviso = "";
        public static string[] Elenco_Wbs_Da_Revit = new string[10000];
        public static string Verifica_Duplicati = "";
        public static ContextMenuStrip MenuVarStrip = null;
        public static string Wbs_Selezionata = "";
        /// <summary>
        /// Only read and written through GetModEsp/SetModEsp and GetTipoEsp/SetTipoEsp; the setters
        /// accept any string.
        /// </summary>
        public static string ModEsp = "C";
        public static string TipoEsp = "N";
        public static Rvt Revit = new Rvt();

        /// <summary>
        /// Accepts a data file only if it exists and its last line, trimmed and lower-cased, is
        /// "&lt;/tblcmpt&gt;", which is the closing tag ScriviDatabase writes last. A file cut off
        /// partway through writing fails this check.
        /// </summary>
        public static bool VerificaFileRRF(string FileRRFdaControllare)
        {
            // Lets pending window messages run before the file is read.
            Application.DoEvents();
            if (File.Exists(FileRRFdaControllare))
            {
                // File.ReadLines streams the file, and Last() reads through to the end to get the
                // final line.
                string s = File.ReadLines(FileRRFdaControllare).Last();
                if (s != "" && s.Trim().ToLower() == "</tblcmpt>")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether an entity type takes part in layer handling by exact, case-sensitive
        /// comparison with a fixed list of category names in several languages, covering walls,
        /// floors, structural foundations, ceilings, roofs, materials and split faces. A name in
        /// different case, such as "walls", or any name not listed returns false.
        /// </summary>
        public static bool VerificaEntitaPerStratificazione(string TipoEnt)
        {
            if (TipoEnt == "Muri" || TipoEnt == "Walls" || TipoEnt == "Muros" || TipoEnt == "Wände" || TipoEnt == "Murs" || TipoEnt == "Pavimenti" || TipoEnt == "Solette" || TipoEnt == "Floors" || TipoEnt == "Geschossdecken" || TipoEnt == "Sols" || TipoEnt == "Fondazioni strutturali" || TipoEnt == "Fondations" || TipoEnt == "Fundamente" || TipoEnt == "Structural Foundations" || TipoEnt == "Cimentación estructural" || TipoEnt == "Controsoffitti" || TipoEnt == "Ceilings" || TipoEnt == "Techos" || TipoEnt == "Decken" || TipoEnt == "Plafonds" || TipoEnt == "Tetti" || TipoEnt == "Roofs" || TipoEnt == "Cubiertas" || TipoEnt == "Dächer" || TipoEnt == "Toit" || TipoEnt == "Materiali" || TipoEnt == "Materials" || TipoEnt == "Materialien" || TipoEnt == "Matèriaux" || TipoEnt == "Dividi superficie" || TipoEnt == "Dividir cara" || TipoEnt == "Face splitter" || TipoEnt == "Split Face" || TipoEnt == "Fläche trennen" || TipoEnt == "Scinder la face")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recognises an automatic-deduction label in any supported language. The text is trimmed
        /// and lower-cased, then compared with the localised Str(1788) and with fixed phrases.
        /// Because the Contains tests cover every equality test, any text that merely includes a
        /// phrase passes; for example "Automatic deduction 2" returns true, and empty text returns
        /// false.
        /// </summary>
        public static bool VerificaDetrazione(string TestoDaConfrontare)
        {
            bool Verifica = false;
            if (TestoDaConfrontare != "")
            {
                // Lower-casing here is why each fixed phrase below is also lower-cased before it
                // is compared.
                TestoDaConfrontare = TestoDaConfrontare.Trim().ToLower();
                if (TestoDaConfrontare == Kernel_Lingua.cl.Str(1788).ToLower())
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare == "Detrazione automatica".ToLower())
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare == "Automatic deduction".ToLower())
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare == "Deducciòn automàtica".ToLower())
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare == "Déduction automatique".ToLower())
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare == "Automatischer Abzug".ToLower())
                {
                    Verifica = true;
                }

                // The substring tests start here and accept the phrase anywhere in the text, at
                // the start, middle or end.
                if (TestoDaConfrontare.Contains(Kernel_Lingua.cl.Str(1788).ToLower()))
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare.Contains("detrazione automatica"))
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare.Contains("automatic deduction"))
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare.Contains("deducciòn automàtica"))
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare.Contains("déduction automatique"))
                {
                    Verifica = true;
                }

                if (TestoDaConfrontare.Contains("automatischer abzug"))
                {
                    Verifica = true;
                }
            }
            return Verifica;
        }

        /// <summary>
        /// Opens a page or file through the shell's default handler. The form's TopMost is cleared
        /// so the opened window can come to the front. With Attesa the call blocks the calling
        /// thread until the started process exits. If the shell start fails, a second launch route
        /// is tried, and the address is shown as a last resort.
        /// </summary>
        public static void ApriSitoWebGenerale(Form Frm, string PaginaDaAprire, bool Attesa)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.UseShellExecute = true;
                // The quotes keep a path or address that contains spaces together as one target.
                process.StartInfo.FileName = "\"" + PaginaDaAprire + "\"";
                process.StartInfo.CreateNoWindow = true;
                if (Frm != null)
                {
                    Frm.TopMost = false;
                }
                process.Start();
                // WaitForExit blocks until the launched process ends, so with Attesa the caller
                // stays busy for that whole time.
                if (Attesa)
                {
                    process.WaitForExit();
                }

                if (Frm != null)
                {
                    // Sets TopMost to true whatever it was before the call.
                    Frm.TopMost = true;
                }
            }
            catch (Exception)
            {
                try
                {
                    // Fallback launch: asks the shell to start the browser app entry, passing the
                    // page as its argument.
                    Process.Start("shell:Appsfolder\\Microsoft.MicrosoftEdge_8wekyb3d8bbwe!MicrosoftEdge", PaginaDaAprire);

                }
                catch
                {
                    // Last resort: shows the address with instructions, so the user can copy it by
                    // hand.
                    MessageBox.Show(Kernel_Lingua.cl.Str(110) + Environment.NewLine + Environment.NewLine + PaginaDaAprire + "\n\nQualora si stia tentando di scaricare un file e il link qui riportato non dovesse funzionare e il download non dovesse avviarsi si consiglia di evidenziare il collegamento, premere 'Ctrl+C' e infine aprire una nuova pagina internet ed incollare il collegamento 'Ctrl+V' nella casella degli indirizzi, premendo \"invio\" il download dovrebbe partire.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// Tronca la parte decimale
        /// </summary>
        /// <param name="Valore"></param>
        /// <returns></returns>
        public static string Stringa_in_StringaIntera(string Valore)
        {
            // Returns the integer part as text. The value is trimmed, cut at the first comma and
            // then at the first period, and passed through Convert.ToInt32 and back: " 007,9 "
            // gives "7" and "1.234,5" gives "1". Empty or blank input returns "". Unparsable or
            // null input shows message 1590 and returns "1".
            try
            {
                Valore = Valore.Trim();
                if (Valore != "")
                {
                    if (Valore.IndexOf(",") > -1)
                    {
                        Valore = Valore.Substring(0, Valore.IndexOf(","));
                    }

                    if (Valore.IndexOf(".") > -1)
                    {
                        Valore = Valore.Substring(0, Valore.IndexOf("."));
                    }

                    Valore = Valore.Trim();
                    // Going through Int32 and back drops leading zeros; text that is not an
                    // integer, or lies outside the Int32 range, falls into the catch.
                    Valore = Convert.ToInt32(Valore).ToString();
                }
            }
            catch
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1590) + " " + Valore + " " + Kernel_Lingua.cl.Str(1592), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Valore = "1";
            }
            return Valore;
        }
        /// <summary>
        /// Tronca la parte decimale
        /// </summary>
        /// <param name="Valore"></param>
        /// <returns></returns>
        public static int Stringa_in_ValoreIntero(string Valore)
        {
            // Uses the same cutting rules as Stringa_in_StringaIntera but returns an int: "12.9"
            // gives 12 and "-3,7" gives -3. Empty or blank input gives 0, and anything unparsable
            // gives 0 after the error message. VoceErrata keeps the original text so the message
            // shows what the caller passed, not the trimmed remainder.
            string VoceErrata = Valore;
            int Valore1 = 0;
            try
            {
                Valore = Valore.Trim();
                if (Valore != "")
                {
                    if (Valore.IndexOf(",") > -1)
                    {
                        Valore = Valore.Substring(0, Valore.IndexOf(","));
                    }

                    if (Valore.IndexOf(".") > -1)
                    {
                        Valore = Valore.Substring(0, Valore.IndexOf("."));
                    }

                    Valore = Valore.Trim();
                    Valore1 = Convert.ToInt32(Valore);
                }
            }
            catch
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(1591) + " " + VoceErrata + " " + Kernel_Lingua.cl.Str(1592), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return Valore1;
        }

        /// <summary>
        /// Builds the colour for one interface context from the R, G and B strings held in
        /// BIM.IO_BIM, paints the control's background with it when a control is given, and returns
        /// it. The context is matched case-insensitively against misurazioni, wbs, stratificazioni,
        /// detrazioni and mep; any other context gives white (255, 255, 255).
        /// </summary>
        public static Color AssegnaColore(Control Controllo, string Contesto)
        {
            int Col1 = 255;
            int Col2 = 255;
            int Col3 = 255;

            if (Contesto.ToLower() == "misurazioni")
            {
                // Each component string must parse as an integer from 0 to 255, the range
                // Color.FromArgb accepts.
                Col1 = Convert.ToInt32(BIM.IO_BIM.Colore_Misurazioni_R);
                Col2 = Convert.ToInt32(BIM.IO_BIM.Colore_Misurazioni_G);
                Col3 = Convert.ToInt32(BIM.IO_BIM.Colore_Misurazioni_B);
            }

            if (Contesto.ToLower() == "wbs")
            {
                Col1 = Convert.ToInt32(BIM.IO_BIM.Colore_WBS_R);
                Col2 = Convert.ToInt32(BIM.IO_BIM.Colore_WBS_G);
                Col3 = Convert.ToInt32(BIM.IO_BIM.Colore_WBS_B);
            }

            if (Contesto.ToLower() == "stratificazioni")
            {
                Col1 = Convert.ToInt32(BIM.IO_BIM.Colore_Stratificazioni_R);
                Col2 = Convert.ToInt32(BIM.IO_BIM.Colore_Stratificazioni_G);
                Col3 = Convert.ToInt32(BIM.IO_BIM.Colore_Stratificazioni_B);
            }

            if (Contesto.ToLower() == "detrazioni")
            {
                Col1 = Convert.ToInt32(BIM.IO_BIM.Colore_Detrazioni_R);
                Col2 = Convert.ToInt32(BIM.IO_BIM.Colore_Detrazioni_G);
                Col3 = Convert.ToInt32(BIM.IO_BIM.Colore_Detrazioni_B);
            }

            if (Contesto.ToLower() == "mep")
            {
                Col1 = Convert.ToInt32(BIM.IO_BIM.Colore_MEP_R);
                Col2 = Convert.ToInt32(BIM.IO_BIM.Colore_MEP_G);
                Col3 = Convert.ToInt32(BIM.IO_BIM.Colore_MEP_B);
            }

            // A null control is allowed, so callers can get the colour without painting anything.
            if (Controllo != null)
            {
                Controllo.BackColor = Color.FromArgb(Col1, Col2, Col3);
            }

            return Color.FromArgb(Col1, Col2, Col3);
        }

        /// <summary>
        /// Prepares a form for display and reports whether the licence allows going on. It applies
        /// App_On_Top and loads the icon file from Prg_Path when it exists. It returns false, with
        /// a message when Avviso is set, if BIM.IO_BIM.Prodotto_Da_Autorizzare is true and
        /// Stato_Validità_Licenza is non-empty; otherwise it returns true.
        /// </summary>
        public static bool GestisciIcona(Form Form_Da_Gestire, bool Avviso)
        {
            Form_Da_Gestire.TopMost = App_On_Top;
            string IcoPath = Prg_Path + "ElvoLor.ico";
            // A missing icon file is not an error; the form keeps its current icon.
            if (File.Exists(IcoPath))
            {
                Form_Da_Gestire.Icon = new Icon(IcoPath);
            }
            if (BIM.IO_BIM.Prodotto_Da_Autorizzare && Stato_Validità_Licenza != "")
            {
                if (Avviso)
                {
                    MessageBox.Show(Stato_Validità_Licenza + Kernel_Lingua.cl.Str(1593), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// MID.  Restituisce una stringa, che contiene il numero specificato di caratteri da
        /// </summary>
        /// <param name="STR1"></param>
        /// <param name="start"></param>
        /// <param name="lungh"></param>
        /// <returns></returns>
        public static string VbMid(string STR1, int start, int lungh)
        {
            // Works like the classic Mid function with a 1-based start: VbMid("abcdef", 2, 3)
            // gives "bcd". A length of -1 returns everything from start on, so VbMid("abcdef", 3,
            // -1) gives "cdef". A start past the end, a range running past the end, any other
            // negative length, a start below 1 (whose Substring throws) or null text all give "".
            try
            {
                if (start > STR1.Length)
                {
                    return "";
                }

                if (start + lungh - 1 > STR1.Length)
                {
                    return "";
                }

                if (lungh == -1)
                {
                    return STR1.Substring(start - 1);
                }

                if (lungh < 0)
                {
                    return "";
                }

                return STR1.Substring(start - 1, lungh);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Turns the form's horizontal DPI into a scale factor: 96 gives 1, 120 gives 1.5 and 144
        /// gives 2. Any other DPI, for example 192, falls back to 1, and if the graphics object
        /// cannot be created the DPI is taken as 96.
        /// </summary>
        public static double RilevaRisoluzione(Form form)
        {
            double RisoluzioneAssegnata = 1d;
            int dpi = 96;
            try
            {
                try
                {
                    using (Graphics g1 = form.CreateGraphics())
                    {
                        dpi = (int)g1.DpiX;
                    }
                }
                catch
                {
                    dpi = 96;
                }
            }
            catch
            {
            }

            if (dpi == 96)
            {
                RisoluzioneAssegnata = 1d;
            }

            if (dpi == 120)
            {
                RisoluzioneAssegnata = 1.5;
            }

            if (dpi == 144)
            {
                RisoluzioneAssegnata = 2d;
            }
            return RisoluzioneAssegnata;
        }

        /// <summary>
        /// Rounds numeric text to Ndec decimals and returns it with exactly Ndec digits after a
        /// comma: "12.3456" with Ndec 2 becomes "12,35", and "7" becomes "7,00". Parsing and
        /// printing use the current culture, so these results hold where the decimal separator is a
        /// comma. With Ndec 0 the result ends in a bare comma, as in "7,". Any failure returns "0".
        /// </summary>
        public static string ArrotondaSTR(string num, int Ndec)
        {
            int Punto = 0;
            int Punto1 = 0;
            int Punto2 = 0;
            try
            {
                Punto = num.IndexOf(",");
                // With no comma present, periods are turned into commas so the text suits a
                // comma-decimal culture; "12.5" becomes "12,5".
                if (Punto < 0 && num.IndexOf(".") >= 0)
                {
                    num = num.Replace(".", ",");
                    Punto = num.IndexOf(",");
                }

                // Anything from a second comma on is dropped, so "3,5,7" becomes "3,5".
                Punto1 = num.IndexOf(",", Punto + 1);
                if (Punto1 > 0)
                {
                    num = num.Substring(0, Punto1);
                }

                // A period after the comma also ends the number, so "3,5.2" becomes "3,5".
                Punto2 = num.IndexOf(".", Punto + 1);
                if (Punto < Punto2 && Punto >= 0)
                {
                    num = num.Substring(0, Punto2);
                }

                // Tronca does the actual rounding; the steps before and after only clean up, pad
                // or cut the printed digits.
                num = Convert.ToString(Tronca(Convert.ToDouble(num), Ndec));
                Punto = num.IndexOf(",");
                if (Punto < 0)
                {
                    num = num + ",";
                }

                // Padding with zeros and then cutting at comma position + Ndec + 1 characters
                // yields a fixed number of decimals, e.g. "12,3" with Ndec 2 becomes "12,30".
                num = num + "0000000000000000000000000000000000000000000";
                Punto = num.IndexOf(",");
                num = num.Substring(0, Punto + Ndec + 1);
                return num;
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Rounds rather than cuts digits. It adds 1E-08 first, which tips exact midpoints upward:
        /// Math.Round defaults to round-half-to-even, so Math.Round(0.125, 2) is 0.12 while
        /// Tronca(0.125, 2) is 0.13. For negative midpoints the nudge moves toward zero, so
        /// Tronca(-0.125, 2) is -0.12.
        /// </summary>
        public static double Tronca(double num, int NDec)
        {
            num = num + 1E-08;
            return Math.Round(num, NDec);
        }

        /// <summary>
        /// Searches TblEP[1..MaxEP] one entry at a time for an entry whose trimmed tariff equals
        /// the trimmed argument. An empty stored tariff never matches, even against an empty
        /// argument. On the first match it copies the entry into TrovEP and returns its IdEP;
        /// otherwise TrovEP is left untouched and -1 is returned.
        /// </summary>
        public static long TrovaEPTariffa(string Tariffa)
        {
            long i;
            long Valore = -1L;
            Tariffa = Tariffa.Trim();
            for (i = 1L; i <= MaxEP; i++)
            {
                // An entry whose fields cannot be read is skipped, and the search goes on.
                try
                {
                    if (TblEP[i].Tariffa.Trim() != "" && TblEP[i].Tariffa.Trim() == Tariffa)
                    {
                        Valore = TblEP[i].IdEP;
                        TrovEP.IdEP = TblEP[i].IdEP;
                        TrovEP.Tariffa = TblEP[i].Tariffa;
                        TrovEP.DesSintetica = TblEP[i].DesSintetica;
                        TrovEP.DesBreve = TblEP[i].DesBreve;
                        TrovEP.DesEstesa = TblEP[i].DesEstesa;
                        TrovEP.UnMisura = TblEP[i].UnMisura;
                        TrovEP.Prezzo1 = TblEP[i].Prezzo1;
                        TrovEP.TipoFormato = TblEP[i].TipoFormato;
                        TrovEP.Versione = TblEP[i].Versione;
                        TrovEP.FileNameDocumento = TblEP[i].FileNameDocumento;
                        // Setting i past MaxEP ends the loop after the first match, so later
                        // duplicates of the same tariff are never seen.
                        i = MaxEP + 1L;
                    }
                }
                catch
                {
                }
            }
            return Valore;
        }

        /// <summary>
        /// Cleans text for storage and display. It unescapes &amp;apos; and &amp;quot;, removes
        /// spaces next to CarattereACapo, then walks the string. Printable ASCII (codes 32 to 126)
        /// is kept, line-break characters become Environment.NewLine, and the two- or
        /// three-character sequences listed below are rejoined into the single characters written
        /// out there. Any other character outside that range that is not on the final allow-list is
        /// dropped.
        /// </summary>
        public static string TestSTR(string stringa)
        {
            string OriginaleStringa = stringa;
            string tmp = "";
            string SS = "";
            string SSNext = "";
            // The entities are unescaped first, so the apostrophe and quote then count as plain
            // ASCII during the scan.
            stringa = stringa.Replace("&apos;", "'");
            stringa = stringa.Replace("&quot;", "\"");

            // Spaces around the line marker are removed the same way ScriviDatabase removes them
            // when writing, so the two forms agree.
            stringa = stringa.Replace(" " + CarattereACapo, CarattereACapo);
            stringa = stringa.Replace(CarattereACapo + " ", CarattereACapo);

            int Lun = stringa.Length;
            try
            {
                for (int i = 0; i < Lun; i++)
                {
                    SS = stringa.Substring(i, 1);
                    // Only characters outside 32 to 126 get the special handling below; plain
                    // ASCII is appended unchanged.
                    if (Strings.Asc(SS) < 32 || Strings.Asc(SS) > 126)
                    {
                        // A carriage return becomes a line break. For CR LF CR the LF is skipped
                        // and the second CR is handled on the next pass. For CR LF followed by
                        // other text, the CR is kept here and later removed by the final filter
                        // while the LF becomes the line break, so "a\r\nb" comes out as "a" +
                        // NewLine + "b".
                        if (Strings.Asc(SS) == 13)
                        {
                            if (i < Lun - 1)
                            {
                                SSNext = stringa.Substring(i + 1, 1);
                                if (Strings.Asc(SSNext) == 10)
                                {
                                    if (i < Lun - 2)
                                    {
                                        if (Strings.Asc(stringa.Substring(i + 2, 1)) == 13)
                                        {
                                            SS = Environment.NewLine;
                                            i++;
                                        }
                                    }
                                    else
                                    {
                                        SS = Environment.NewLine;
                                    }
                                }
                                else
                                {
                                    if (Strings.Asc(SSNext) == 13)
                                    {
                                        SS = Environment.NewLine;
                                    }
                                    else
                                    {
                                        SS = Environment.NewLine;
                                    }
                                }
                            }
                            else
                            {
                                SS = Environment.NewLine;
                            }
                        }
                        else
                        {
                            // A lone line feed also becomes a single line break.
                            if (Strings.Asc(SS) == 10)
                            {
                                SS = Environment.NewLine;
                            }
                            else
                            {
                                // A pair can only start where a next character exists, so a
                                // special character in the last position goes straight to the
                                // final filter.
                                if (i < Lun - 1)
                                {
                                    // Unicode
                                    SSNext = stringa.Substring(i + 1, 1);
                                    // Each branch below checks the following character. On a
                                    // listed match it replaces the pair with one character and
                                    // advances i past the second character. With no match, SS
                                    // keeps the first character and the final filter decides its
                                    // fate.
                                    if (Strings.Asc(SS) == 136)
                                    {
                                        if (Strings.Asc(SSNext) == 133)
                                        {
                                            SS = "∅";
                                            i++;
                                        }
                                    }
                                    else if (Strings.Asc(SS) == 194)
                                    {
                                        // The branches for this first code are independent if
                                        // tests, but each tests a different next code, so at most
                                        // one can fire.
                                        if (Strings.Asc(SSNext) == 162)
                                        {
                                            SS = "¢";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 163)
                                        {
                                            SS = "£";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 167)
                                        {
                                            SS = "§";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 169)
                                        {
                                            SS = "©";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 171)
                                        {
                                            SS = "«";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 176)
                                        {
                                            SS = "°";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 180)
                                        {
                                            SS = "´";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 181)
                                        {
                                            SS = "µ";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 187)
                                        {
                                            SS = "»";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 188)
                                        {
                                            SS = "¼";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 189)
                                        {
                                            SS = "½";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 190)
                                        {
                                            SS = "¾";
                                            i++;
                                        }
                                    }
                                    else if (Strings.Asc(SS) == 195)
                                    {
                                        // The same scheme for the largest group: at most one test
                                        // matches, and the pair collapses to the character written
                                        // in that branch.
                                        if (Strings.Asc(SSNext) == 161)
                                        {
                                            SS = "á";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 169)
                                        {
                                            SS = "é";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 179)
                                        {
                                            SS = "ó";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 170)
                                        {
                                            SS = "ê";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 180)
                                        {
                                            SS = "ô";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 173)
                                        {
                                            SS = "í";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 186)
                                        {
                                            SS = "ú";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 136)
                                        {
                                            SS = "È";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 131)
                                        {
                                            SS = "Ã";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 181)
                                        {
                                            SS = "õ";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 125)
                                        {
                                            SS = "Á";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 135)
                                        {
                                            SS = "Ç";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 151)
                                        {
                                            SS = "×";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 152)
                                        {
                                            SS = "Ø";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 159)
                                        {
                                            SS = "ß";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 160)
                                        {
                                            SS = "à";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 162)
                                        {
                                            SS = "â";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 164)
                                        {
                                            SS = "ä";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 165)
                                        {
                                            SS = "å";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 167)
                                        {
                                            SS = "ç";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 168)
                                        {
                                            SS = "è";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 172)
                                        {
                                            SS = "ì";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 178)
                                        {
                                            SS = "ò";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 183)
                                        {
                                            SS = "÷";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 184)
                                        {
                                            SS = "ø";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 185)
                                        {
                                            SS = "ù";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 188)
                                        {
                                            SS = "ü";
                                            i++;
                                        }

                                        if (Strings.Asc(SSNext) == 190)
                                        {
                                            SS = "þ";
                                            i++;
                                        }
                                    }
                                    else if (Strings.Asc(SS) == 198)
                                    {
                                        if (Strings.Asc(SSNext) == 146)
                                        {
                                            SS = "ƒ";
                                            i++;
                                        }
                                    }
                                    else if (Strings.Asc(SS) == 226)
                                    {
                                        // This sequence spans three characters, so it needs two
                                        // more after i and advances i by 2 on a match.
                                        if (Strings.Asc(SSNext) == 140)
                                        {
                                            if (i < Lun - 2)
                                            {
                                                if (Strings.Asc(stringa.Substring(i + 2, 1)) == 130)
                                                {
                                                    SS = "⌂";
                                                    i += 2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Characters whose Asc code is 178 or 179 are flattened to the plain
                        // digits "2" and "3".
                        if (Strings.Asc(SS) == 178)
                        {
                            SS = "2";
                        }

                        if (Strings.Asc(SS) == 179)
                        {
                            SS = "3";
                        }

                        // Final filter: line breaks and the listed characters survive, and
                        // anything else still outside 32 to 126 is removed. An unmatched first
                        // character of a pair therefore disappears, while its partner is judged on
                        // its own in the next pass.
                        if (SS != Environment.NewLine + Environment.NewLine && SS != Environment.NewLine + Environment.NewLine && SS != Environment.NewLine && SS != "à" && SS != "è" && SS != "ì" && SS != "ò" && SS != "ù" && SS != "£" && SS != "°" && SS != "§" && SS != "⌂" && SS != "Ç" && SS != "ü" && SS != "â" && SS != "'" && SS != "ø" && SS != "ä" && SS != "å" && SS != "ç" && SS != "ø" && SS != "Ø" && SS != "×" && SS != "ƒ" && SS != "½" && SS != "¼" && SS != "©" && SS != "¢" && SS != "¢" && SS != "ß" && SS != "µ" && SS != "þ" && SS != "þ" && SS != "´" && SS != "¾" && SS != "÷" && SS != "°" && SS != "«" && SS != "«" && SS != "á" && SS != "é" && SS != "é" && SS != "ó" && SS != "ê" && SS != "ô" && SS != "í" && SS != "ú" && SS != "È" && SS != "Ã" && SS != "è" && SS != "ã" && SS != "ĉ" && SS != "Ć" && SS != "ċ" && SS != "õ" && SS != "â" && SS != "Á")
                        {
                            if (Strings.Asc(SS) < 32 || Strings.Asc(SS) > 126)
                            {
                                SS = "";
                            }
                        }
                    }
                    // Each pass appends the processed piece, which may be empty, one character or
                    // a line break.
                    tmp = tmp + SS;
                }
                return tmp;
            }
            catch (Exception EE)
            {
                // If the exception message mentions encoding 1252 and the host version number is
                // above 2024, the input is returned unchanged without a message; every other
                // failure shows the partial result together with the error text.
                if (EE.Message.ToString().ToLower().Contains("encoding 1252"))
                {
                    if (Convert.ToInt32(RRD.Revit.VerRevit) > 2024)
                    {
                        return OriginaleStringa;
                    }
                }
                MessageBox.Show(Kernel_Lingua.cl.Str(215) + Environment.NewLine + Environment.NewLine + tmp + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(216) + "\n\nDettaglio dell'errore:\n\n" + EE.Message.ToString() + "\n\nStringa originale non elaborata:\n\n" + OriginaleStringa, Kernel_Lingua.cl.Str(101), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Returns the text built up to the failing character, so callers get a shortened
                // value instead of an exception.
                return tmp;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Messaggio"></param>
        public static void CaricaPreferenze(bool Messaggio)
        {
            // Loads user preferences from the ini file in Prg_Path. The display flags are first
            // reset to fixed defaults, so settings missing from the file do not keep values from
            // an earlier call; language tables are loaded first when no language code is set,
            // because every message comes from Kernel_Lingua.cl.Str.
            if (Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }
            SeparaSchermo = true;
            MassimizzaRevit = true;
            ApreListino = false;
            //
            SeparaSchermo_Excel = false;
            MassimizzaRevit_Excel = false;
            ApreListino_Excel = false;
            //
            SeparaSchermo_Word = false;
            MassimizzaRevit_Word = false;
            ApreListino_Word = false;
            //
            ElencaRiepilogo = false;
            SceltaComputo = false;
            IconizzaPriMus = false;
            NDecExp = 3;
            App_On_Top = false;
            // With no ini file, the defaults just set are saved through RRD.SalvaPreferenze, after
            // an optional message, and nothing is read.
            if (!File.Exists(Prg_Path + "ElvoLor.ini"))
            {
                if (Messaggio)
                {
                    MessageBox.Show(Kernel_Lingua.cl.Str(123), "ElvoLor - " + Kernel_Lingua.cl.Str(124), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                RRD.SalvaPreferenze();
                return;
            }
            else
            {
                try
                {
                    string Riga;
                    // The file is read line by line in a fixed layout. After the <RRPreferenze>
                    // line, each following line is expected in a set order, and some optional
                    // lines are recognised only by the tag they carry.
                    StreamReader TSInput = File.OpenText(Prg_Path + "ElvoLor.ini");
                    while ((Riga = TSInput.ReadLine()) != null)
                    {
                        // Two spaces are put in front of every line so that IndexOf(tag, 0) > 0
                        // also holds when the tag starts the line; without them a tag at column 0
                        // would give 0 and be missed.
                        Riga = "  " + Riga;
                        if (Riga.IndexOf("<RRPreferenze>", 0) > 0)
                        {
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            // The SS line carries many flags, each parsed in its own try. A
                            // missing tag makes TrovaInXml return "0", which Convert.ToBoolean
                            // rejects, so both a missing and an invalid tag leave that one flag
                            // false.
                            if (Riga.IndexOf("<SS>", 0) > 0)
                            {
                                try
                                {
                                    SeparaSchermo = Convert.ToBoolean(TrovaInXml("SS", Riga));
                                }
                                catch
                                {
                                    SeparaSchermo = false;
                                }
                                try
                                {
                                    MassimizzaRevit = Convert.ToBoolean(TrovaInXml("MR", Riga));
                                }
                                catch
                                {
                                    MassimizzaRevit = false;
                                }
                                try
                                {
                                    ApreListino = Convert.ToBoolean(TrovaInXml("AL", Riga));
                                }
                                catch
                                {
                                    ApreListino = false;
                                }
                                try
                                {
                                    SeparaSchermo_Excel = Convert.ToBoolean(TrovaInXml("SSE", Riga));
                                }
                                catch
                                {
                                    SeparaSchermo_Excel = false;
                                }
                                try
                                {
                                    MassimizzaRevit_Excel = Convert.ToBoolean(TrovaInXml("MRE", Riga));
                                }
                                catch
                                {
                                    MassimizzaRevit_Excel = false;
                                }

                                try
                                {
                                    ApreListino_Excel = Convert.ToBoolean(TrovaInXml("ALE", Riga));
                                }
                                catch
                                {
                                    ApreListino_Excel = false;
                                }
                                try
                                {
                                    SeparaSchermo_Word = Convert.ToBoolean(TrovaInXml("SSW", Riga));
                                }
                                catch
                                {
                                    SeparaSchermo_Word = false;
                                }
                                try
                                {
                                    MassimizzaRevit_Word = Convert.ToBoolean(TrovaInXml("MRW", Riga));
                                }
                                catch
                                {
                                    MassimizzaRevit_Word = false;
                                }

                                try
                                {
                                    ApreListino_Word = Convert.ToBoolean(TrovaInXml("ALW", Riga));
                                }
                                catch
                                {
                                    ApreListino_Word = false;
                                }
                                try
                                {
                                    ElencaRiepilogo = Convert.ToBoolean(TrovaInXml("ER", Riga));
                                }
                                catch
                                {
                                    ElencaRiepilogo = false;
                                }

                                try
                                {
                                    SceltaComputo = Convert.ToBoolean(TrovaInXml("SC", Riga));
                                }
                                catch
                                {
                                    SceltaComputo = false;
                                }

                                try
                                {
                                    IconizzaPriMus = Convert.ToBoolean(TrovaInXml("IP", Riga));
                                }
                                catch
                                {
                                    IconizzaPriMus = false;
                                }
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            // The window-position line must come right after the SS line. Its ten
                            // coordinates are read as Int16, so a value outside that range throws
                            // into the outer catch.
                            if (Riga.IndexOf("<XMAIN>", 0) > 0)
                            {
                                // A missing tag gives "0", which converts to 0, and the checks
                                // below then replace it with the default position.
                                XMain = Convert.ToInt16(TrovaInXml("XMAIN", Riga));
                                YMain = Convert.ToInt16(TrovaInXml("YMAIN", Riga));
                                XMis = Convert.ToInt16(TrovaInXml("XMIS", Riga));
                                YMis = Convert.ToInt16(TrovaInXml("YMIS", Riga));
                                XEsp = Convert.ToInt16(TrovaInXml("XESP", Riga));
                                YEsp = Convert.ToInt16(TrovaInXml("YESP", Riga));
                                //
                                XPref = Convert.ToInt16(TrovaInXml("XPREF", Riga));
                                YPref = Convert.ToInt16(TrovaInXml("YPREF", Riga));
                                XSel = Convert.ToInt16(TrovaInXml("XSEL", Riga));
                                YSel = Convert.ToInt16(TrovaInXml("YSEL", Riga));
                                //

                                int Errore = 10;
                                // Coordinates below 10 fall back to 280 for X and 150 for Y.
                                if (XMain < Errore)
                                {
                                    XMain = 280;
                                }

                                if (YMain < Errore)
                                {
                                    YMain = 150;
                                }

                                if (XMis < Errore)
                                {
                                    XMis = 280;
                                }

                                if (YMis < Errore)
                                {
                                    YMis = 150;
                                }

                                if (XEsp < Errore)
                                {
                                    XEsp = 280;
                                }

                                if (YEsp < Errore)
                                {
                                    YEsp = 150;
                                }

                                if (XPref < Errore)
                                {
                                    XPref = 280;
                                }

                                if (YPref < Errore)
                                {
                                    YPref = 150;
                                }

                                if (XSel < Errore)
                                {
                                    XSel = 280;
                                }

                                if (YSel < Errore)
                                {
                                    YSel = 150;
                                }

                                // The screen size is refreshed first, so saved positions are
                                // checked against the current display; with VideoL 1920, an XMain
                                // of 2500 becomes 280.
                                RRD.SetRisVideo();
                                int Valore1 = VideoL;
                                int Valore2 = VideoH;
                                if (XMain > Valore1)
                                {
                                    XMain = 280;
                                }

                                if (YMain > Valore2)
                                {
                                    YMain = 150;
                                }

                                if (XMis > Valore1)
                                {
                                    XMis = 280;
                                }

                                if (YMis > Valore2)
                                {
                                    YMis = 150;
                                }

                                if (XEsp > Valore1)
                                {
                                    XEsp = 280;
                                }

                                if (YEsp > Valore2)
                                {
                                    YEsp = 150;
                                }

                                if (XPref > Valore1)
                                {
                                    XPref = 280;
                                }

                                if (YPref > Valore2)
                                {
                                    YPref = 150;
                                }

                                if (XSel > Valore1)
                                {
                                    XSel = 280;
                                }

                                if (YSel > Valore2)
                                {
                                    YSel = 150;
                                }
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<LISPREF>", 0) > 0)
                            {
                                // The price-list line is always consumed, but RRD.SetFileListino
                                // receives a path only when the LISPREF tag is present.
                                RRD.SetFileListino(TrovaInXml("LISPREF", Riga).Trim(), "PriMus");
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            // The Excel and Word price-list lines are optional. The reader moves
                            // to the next line only when the tag is found, so a missing line
                            // leaves the current line for the next test.
                            if (Riga.IndexOf("<LISEXCEL>", 0) > 0)
                            {
                                RRD.SetFileListino(TrovaInXml("LISEXCEL", Riga).Trim(), "Excel");

                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            if (Riga.IndexOf("<LISWORD>", 0) > 0)
                            {
                                RRD.SetFileListino(TrovaInXml("LISWORD", Riga).Trim(), "Word");

                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            // Both branches consume the NDECEXP line. A missing tag gives "0" and
                            // so NDecExp 0; a non-numeric value throws into the outer catch.
                            if (TrovaInXml("NDECEXP", Riga) != "0")
                            {
                                NDecExp = Convert.ToInt16(TrovaInXml("NDECEXP", Riga));
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            else
                            {
                                if (TrovaInXml("NDECEXP", Riga) == "0")
                                {
                                    NDecExp = 0;
                                    Riga = TSInput.ReadLine();
                                    Riga = "  " + Riga;
                                }
                            }
                            // The ORDINAMENTO line is always consumed; its value must parse as an
                            // integer, and a missing tag gives 0.
                            OrdinamentoGriglia = Convert.ToInt32(TrovaInXml("ORDINAMENTO", Riga));
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            // PriMus
                            Apri_Listino_Nei_Computi = false;
                            // These options are reset here before the optional lines below may
                            // change them; a file without those lines leaves these values.
                            Apri_Listino_Nei_Computi = false;
                            CaricaEtichetteTipi = true;
                            CaricaEtichetteMateriali = true;
                            PriMus_In_Primo_Piano = false;
                            PriMus_DCF = false;
                            //
                            ZalviRa_Update = true;
                            // Each optional tag from here down to PrezzoCME moves the reader on
                            // only when it is present, so these lines may be left out but not
                            // reordered.
                            if (Riga.IndexOf("<OPENLISTPREVIEW>", 0) > 0)
                            {
                                if (TrovaInXml("OPENLISTPREVIEW", Riga) == "1")
                                {
                                    Apri_Listino_Nelle_Anteprime = true;
                                }
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            if (Riga.IndexOf("<OPENLISTCMPT>", 0) > 0)
                            {
                                if (TrovaInXml("OPENLISTCMPT", Riga) == "1")
                                {
                                    Apri_Listino_Nei_Computi = true;
                                }
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            // These two lines can only switch label loading off: the reset above
                            // sets both flags true, and only "0" turns one off.
                            if (Riga.IndexOf("<CARICAETICHETTETIPI>", 0) > 0)
                            {
                                if (TrovaInXml("CARICAETICHETTETIPI", Riga) == "0")
                                {
                                    CaricaEtichetteTipi = false;
                                }
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            if (Riga.IndexOf("<CARICAETICHETTEMATERIALI>", 0) > 0)
                            {
                                if (TrovaInXml("CARICAETICHETTEMATERIALI", Riga) == "0")
                                {
                                    CaricaEtichetteMateriali = false;
                                }
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            // A missing line keeps the previous Prezzo_DD or Prezzo_CME, since
                            // this method never resets them.
                            if (Riga.IndexOf("<PrezzoDragDrop>", 0) > 0)
                            {
                                Prezzo_DD = TrovaInXml("PrezzoDragDrop", Riga);
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }

                            if (Riga.IndexOf("<PrezzoCME>", 0) > 0)
                            {
                                Prezzo_CME = TrovaInXml("PrezzoCME", Riga);
                                Riga = TSInput.ReadLine();
                                Riga = "  " + Riga;
                            }
                            // Unlike the lines before it, the Detrazioni line does not move the
                            // reader on; the read that follows skips this slot whether or not it
                            // carried the tag.
                            if (Riga.IndexOf("<Detrazioni>", 0) > 0)
                            {
                                if (TrovaInXml("Finestre", Riga) == "0")
                                {
                                    ChkDetrazioniFinestre = false;
                                    TxtDetrazioniFinestre = "0";
                                }
                                else
                                {
                                    ChkDetrazioniFinestre = true;
                                    TxtDetrazioniFinestre = TrovaInXml("FinMinimo", Riga);
                                }

                                if (TrovaInXml("Murature", Riga) == "0")
                                {
                                    ChkDetrazioniMurature = false;
                                    TxtDetrazioniMurature = "0";
                                }
                                else
                                {
                                    ChkDetrazioniMurature = true;
                                    TxtDetrazioniMurature = TrovaInXml("MurMinimo", Riga);
                                }
                            }
                            //
                            Backup_rrf_Salva = true;
                            // Backup defaults are restored before the Backup line is checked, so a
                            // file without that line keeps them.
                            Backup_rrf_Avviso = true;
                            Backup_rrf_Qta_Salvataggi = "050";
                            Backup_rrf_Qta_Backup = "10";
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Backup>", 0) > 0)
                            {
                                // Only "1" turns backups, or the backup warning below, on; any
                                // other value or a missing tag turns it off.
                                if (TrovaInXml("Attiva_Backup", Riga) == "1")
                                {
                                    Backup_rrf_Salva = true;
                                }
                                else
                                {
                                    Backup_rrf_Salva = false;
                                }

                                if (TrovaInXml("Avviso_Backup", Riga) == "1")
                                {
                                    Backup_rrf_Avviso = true;
                                }
                                else
                                {
                                    Backup_rrf_Avviso = false;
                                }
                                // Both quantities stay as text; a missing tag stores "0".
                                Backup_rrf_Qta_Salvataggi = TrovaInXml("Qta_Salvataggi", Riga);
                                Backup_rrf_Qta_Backup = TrovaInXml("Qta_Backup", Riga);
                            }

                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Valuta>", 0) > 0)
                            {
                                Valuta = TrovaInXml("Valuta", Riga).Trim();
                            }
                            //
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            // Only "1", after trimming, sets App_On_Top; a line without the tag
                            // keeps the false set at the start of the method.
                            if (Riga.IndexOf("<App_On_Top>", 0) > 0)
                            {
                                if (TrovaInXml("App_On_Top", Riga).Trim() == "1")
                                {
                                    App_On_Top = true;
                                }
                                else
                                {
                                    App_On_Top = false;
                                }
                            }

                            Criteri_Blocchi = 1;
                        }
                        // The interface colour block has fifteen lines in fixed order: R, G and B
                        // for measurements, WBS, layers, deductions and MEP. Each line is read
                        // whether or not it carries its tag, and a missing tag leaves the previous
                        // value.
                        if (Riga.IndexOf("<Colori_interfaccia>", 0) > 0)
                        {
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Misurazioni_R>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Misurazioni_R = TrovaInXml("Colore_Misurazioni_R", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Misurazioni_G>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Misurazioni_G = TrovaInXml("Colore_Misurazioni_G", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Misurazioni_B>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Misurazioni_B = TrovaInXml("Colore_Misurazioni_B", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_WBS_R>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_WBS_R = TrovaInXml("Colore_WBS_R", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_WBS_G>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_WBS_G = TrovaInXml("Colore_WBS_G", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_WBS_B>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_WBS_B = TrovaInXml("Colore_WBS_B", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Stratificazioni_R>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Stratificazioni_R = TrovaInXml("Colore_Stratificazioni_R", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Stratificazioni_G>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Stratificazioni_G = TrovaInXml("Colore_Stratificazioni_G", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Stratificazioni_B>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Stratificazioni_B = TrovaInXml("Colore_Stratificazioni_B", Riga).Trim();
                            }

                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Detrazioni_R>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Detrazioni_R = TrovaInXml("Colore_Detrazioni_R", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Detrazioni_G>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Detrazioni_G = TrovaInXml("Colore_Detrazioni_G", Riga).Trim();
                            }
                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_Detrazioni_B>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_Detrazioni_B = TrovaInXml("Colore_Detrazioni_B", Riga).Trim();
                            }

                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_MEP_R>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_MEP_R = TrovaInXml("Colore_MEP_R", Riga).Trim();
                            }

                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_MEP_G>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_MEP_G = TrovaInXml("Colore_MEP_G", Riga).Trim();
                            }

                            Riga = TSInput.ReadLine();
                            Riga = "  " + Riga;
                            if (Riga.IndexOf("<Colore_MEP_B>", 0) > 0)
                            {
                                BIM.IO_BIM.Colore_MEP_B = TrovaInXml("Colore_MEP_B", Riga).Trim();
                            }
                        }

                        // Verifica colori
                        BIM.IO_BIM.Colore_Misurazioni_R = CercaValoreLibero(BIM.IO_BIM.Colore_Misurazioni_R, BIM.IO_BIM.Colore_WBS_R + "|" + BIM.IO_BIM.Colore_Stratificazioni_R + "|" + BIM.IO_BIM.Colore_Detrazioni_R + "|" + BIM.IO_BIM.Colore_MEP_R);
                        // These calls run after every line read from the file, not only after the
                        // colour block. Each shifts one red component until its text no longer
                        // appears among the other four, so the five red values end up different
                        // from one another.
                        BIM.IO_BIM.Colore_WBS_R = CercaValoreLibero(BIM.IO_BIM.Colore_WBS_R, BIM.IO_BIM.Colore_Misurazioni_R + "|" + BIM.IO_BIM.Colore_Stratificazioni_R + "|" + BIM.IO_BIM.Colore_Detrazioni_R + "|" + BIM.IO_BIM.Colore_MEP_R);
                        BIM.IO_BIM.Colore_Stratificazioni_R = CercaValoreLibero(BIM.IO_BIM.Colore_Stratificazioni_R, BIM.IO_BIM.Colore_WBS_R + "|" + BIM.IO_BIM.Colore_Misurazioni_R + "|" + BIM.IO_BIM.Colore_Detrazioni_R + "|" + BIM.IO_BIM.Colore_MEP_R);
                        BIM.IO_BIM.Colore_Detrazioni_R = CercaValoreLibero(BIM.IO_BIM.Colore_Detrazioni_R, BIM.IO_BIM.Colore_Stratificazioni_R + "|" + BIM.IO_BIM.Colore_WBS_R + "|" + BIM.IO_BIM.Colore_Misurazioni_R + "|" + BIM.IO_BIM.Colore_MEP_R);
                        BIM.IO_BIM.Colore_MEP_R = CercaValoreLibero(BIM.IO_BIM.Colore_MEP_R, BIM.IO_BIM.Colore_Detrazioni_R + "|" + BIM.IO_BIM.Colore_Stratificazioni_R + "|" + BIM.IO_BIM.Colore_WBS_R + "|" + BIM.IO_BIM.Colore_Misurazioni_R);
                    }
                    TSInput.Close();
                }
                catch
                {
                    // Any read or parse error anywhere in the file shows one generic message;
                    // values read before the error stay set.
                    MessageBox.Show(Kernel_Lingua.cl.Str(217), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Steps a colour component until its text is no longer found in the '|'-joined list of the
        /// other components, then returns it. The test is a substring search on the joined text, so
        /// "20" also counts as taken when "120" is in the list. "200" checked against
        /// "200|10|30|40" becomes "199".
        /// </summary>
        public static string CercaValoreLibero(string ValoreDaConfrontare, string StringaDaConfrontare)
        {
            // i is read only once, so the direction stays fixed while stepping: a value above 127
            // keeps going down, and any other value keeps going up, so 128 steps through 127 and
            // below.
            int i = Convert.ToInt32(ValoreDaConfrontare);
            bool Scorri = true;
            while (Scorri)
            {
                Scorri = false;
                if (StringaDaConfrontare.Contains(ValoreDaConfrontare))
                {
                    if (i > 127)
                    {
                        ValoreDaConfrontare = (Convert.ToInt32(ValoreDaConfrontare) - 1).ToString();
                    }
                    else
                    {
                        ValoreDaConfrontare = (Convert.ToInt32(ValoreDaConfrontare) + 1).ToString();
                    }
                    Scorri = true;
                }
            }
            return ValoreDaConfrontare;
        }

        /// <summary>
        /// Looks up the open model in the path-configuration XML in Prg_Path; on a match it fills
        /// the five Workset_ names and returns true. After a line starting with &lt;ProgRiga Id=,
        /// the next line holds a model path. If it equals the current model's full path, compared
        /// in upper case, the next five lines give the price list, data file, category file,
        /// estimate file and WBS file. With ModuloChiamante "R" a failed lookup returns false at
        /// once.
        /// </summary>
        public static bool Workset_LeggiValori(string ModuloChiamante)
        {
            string VerificaExt = "Dcf";
            // Only this final value is used: it replaces "DCF" inside message 223.
            VerificaExt = "Xlsx";
            while (true)
            {
                Workset_NomeListinoDcf = "";
                Workset_NomeComputoDcf = "";
                Workset_NomeFileRrf = "";
                Workset_NomeFileCat = "";
                Workset_NomeFileWbs = "";
                // Prg_Path is refreshed on every pass, so a retry after Form_CloudManage reads the
                // configuration again from the current folder.
                Prg_Path = RRD.SetPrgPath();
                string NomeFile = Prg_Path + "ElvoLor - Configurazioni Percorsi.xml";
                try
                {
                    if (File.Exists(NomeFile))
                    {
                        string M1 = "";
                        string M2 = "";
                        string M3 = "";
                        // Key for the match is folder plus file name plus ".rvt", trimmed and
                        // upper-cased; a FilePath of C:\P\ and FileName House give C:\P\HOUSE.RVT.
                        M3 = RRD.Revit.FilePath + RRD.Revit.FileName + ".rvt";
                        M3 = M3.Trim().ToUpper();
                        StreamReader MyFile1 = new StreamReader(NomeFile);
                        while (M1.Trim() != "</Percorsi_Configurati>")
                        {
                            // The trailing spaces let Substring(0, 13) test short lines; the loop
                            // ends at the closing </Percorsi_Configurati> line.
                            M1 = MyFile1.ReadLine().Trim() + "            ";
                            if (M1.Substring(0, 13) == "<ProgRiga Id=")
                            {
                                M1 = MyFile1.ReadLine().Trim();
                                // A value is the text between the first '>' and the first '<',
                                // less one character at each end, so <X> value </X> gives "value".
                                // The layout therefore needs one separator character on each side
                                // of every value.
                                M1 = M1.Substring(M1.IndexOf(">") + 2);
                                M1 = M1.Substring(0, M1.IndexOf("<") - 1);
                                M2 = M1.Trim();
                                if (M3 == M2.Trim().ToUpper())
                                {
                                    M1 = MyFile1.ReadLine().Trim();
                                    M1 = M1.Substring(M1.IndexOf(">") + 2);
                                    M1 = M1.Substring(0, M1.IndexOf("<") - 1);
                                    Workset_NomeListinoDcf = M1.Trim(); //DCF
                                    //
                                    M1 = MyFile1.ReadLine().Trim();
                                    M1 = M1.Substring(M1.IndexOf(">") + 2);
                                    M1 = M1.Substring(0, M1.IndexOf("<") - 1);
                                    Workset_NomeFileRrf = M1.Trim(); //RRF
                                    //
                                    M1 = MyFile1.ReadLine().Trim();
                                    M1 = M1.Substring(M1.IndexOf(">") + 2);
                                    M1 = M1.Substring(0, M1.IndexOf("<") - 1);
                                    Workset_NomeFileCat = M1.Trim(); //CAT
                                    //
                                    M1 = MyFile1.ReadLine().Trim();
                                    M1 = M1.Substring(M1.IndexOf(">") + 2);
                                    M1 = M1.Substring(0, M1.IndexOf("<") - 1);
                                    Workset_NomeComputoDcf = M1.Trim(); //DCF
                                    //
                                    M1 = MyFile1.ReadLine().Trim();
                                    M1 = M1.Substring(M1.IndexOf(">") + 2);
                                    M1 = M1.Substring(0, M1.IndexOf("<") - 1);
                                    Workset_NomeFileWbs = M1.Trim(); // WBS
                                    MyFile1.Close();
                                    MyFile1.Dispose();
                                    // A message shows the mapping whenever the matched model
                                    // differs from the last one, with text 218 the first time and
                                    // text 226 afterwards.
                                    if (WorkSet_OldProgettoAttivo != M3)
                                    {
                                        if (WorkSet_OldProgettoAttivo == "")
                                        {
                                            MessageBox.Show(Kernel_Lingua.cl.Str(218) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(219) + Environment.NewLine + M3 + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(221) + Kernel_Lingua.cl.Str(1001) + " ElvoLor:" + Environment.NewLine + Workset_NomeFileRrf + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(222) + Environment.NewLine + Workset_NomeFileCat + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(223).Replace("DCF", VerificaExt) + Environment.NewLine + Workset_NomeComputoDcf + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(225) + " ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        else
                                        {
                                            MessageBox.Show(Kernel_Lingua.cl.Str(226) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(219) + Environment.NewLine + M3 + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(221) + Kernel_Lingua.cl.Str(1001) + " ElvoLor:" + Environment.NewLine + Workset_NomeFileRrf + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(222) + Environment.NewLine + Workset_NomeFileCat + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(223).Replace("DCF", VerificaExt) + Environment.NewLine + Workset_NomeComputoDcf + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(225) + " ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }

                                        WorkSet_OldProgettoAttivo = M3;
                                    }
                                    MyFile1.Close();
                                    MyFile1.Dispose();
                                    return true;
                                }
                            }
                        }
                        MyFile1.Close();
                        MyFile1.Dispose();
                    }
                    else
                    {
                        // With no configuration file, a cloud model on a host version other than
                        // "2018" is offered Form_CloudManage. OK retries the lookup; anything else
                        // returns false.
                        if (RRD.Revit.VerRevit != "2018" && RRD.Revit.Doc != null && RRD.Revit.Doc.IsModelInCloud && new Form_CloudManage().ShowDialog() == DialogResult.OK)
                        {
                            continue;
                        }
                        return false;
                    }
                }
                catch (Exception EE)
                {
                    // Read or parse errors are reported, then handled like a lookup that found no
                    // match.
                    MessageBox.Show(Kernel_Lingua.cl.Str(227) + Environment.NewLine + Environment.NewLine + "File: " + NomeFile + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(228) + Environment.NewLine + Environment.NewLine + EE.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // "R" callers stop after one pass. Other callers get another pass only for a cloud
                // model and only after OK in Form_CloudManage; local models and version "2018"
                // stop here.
                if (ModuloChiamante == "R")
                {
                    break;
                }
                else
                {
                    if (RRD.Revit.VerRevit != "2018")
                    {
                        if (RRD.Revit.Doc.IsModelInCloud)
                        {
                            Form_CloudManage Frm22 = new Form_CloudManage();
                            if (Frm22.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Pulisce la formula dal contenuto non necessario
        /// </summary>
        /// <param name="Verifica"></param>
        /// <returns></returns>
        public static string Pulisci_Formula(string Verifica)
        {
            // Strips a formula name down to its core. When the trimmed text is longer than
            // Kernel_Lingua.cl.Confronto_Ep_Strati, that many leading characters are dropped
            // without checking them; then "(Global)" is removed, the text is cut at the first
            // Str(1784) and any "$)" is removed. Text not longer than the prefix is returned only
            // trimmed.
            Verifica = Verifica.Trim();
            if (Verifica != "")
            {
                if (Verifica.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length)
                {
                    Verifica = Verifica.Substring(Kernel_Lingua.cl.Confronto_Ep_Strati.Length);
                    if (Verifica.Contains("(Global)"))
                    {
                        Verifica = Verifica.Replace("(Global)", "").Trim();
                    }

                    if (Verifica.Contains(Kernel_Lingua.cl.Str(1784)))
                    {
                        // Cutting at Str(1784) keeps only the part before it.
                        Verifica = Verifica.Substring(0, Verifica.IndexOf(Kernel_Lingua.cl.Str(1784)));
                    }

                    if (Verifica.Contains(Kernel_Lingua.cl.Str(1784)))
                    {
                        Verifica = Verifica.Replace(Kernel_Lingua.cl.Str(1784), "").Trim();
                    }

                    if (Verifica.Contains("$)"))
                    {
                        Verifica = Verifica.Replace("$)", "").Trim();
                    }
                }
            }
            return Verifica;
        }

        /// <summary>
        /// Works like the classic InStr, with a 1-based start and a 1-based result: VbInStr(1,
        /// "abcabc", "ca") gives 3, and 0 means not found. A start equal to or beyond the text
        /// length, or an empty search string, returns 0 without searching. The start must be at
        /// least 1.
        /// </summary>
        public static int VbInStr(int start, string STR1, string STR2)
        {
            if (start >= STR1.Length)
            {
                return 0;
            }
            if (STR2.Length <= 0)
            {
                return 0;
            }
            // IndexOf returns -1 when nothing is found, so adding 1 turns that into 0.
            return STR1.IndexOf(STR2, start - 1) + 1;
        }

        /// <summary>
        /// Loads an image from a file name for ribbon use; Uri needs an absolute path or URI, and a
        /// relative name throws UriFormatException.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapImage GetBitmap(string fileName)
        {
            System.Windows.Media.Imaging.BitmapImage bmp = new System.Windows.Media.Imaging.BitmapImage();
            // The source must be set between BeginInit and EndInit so the image is built from it.
            bmp.BeginInit();
            bmp.UriSource = new Uri(fileName);
            bmp.EndInit();
            return bmp;
        }

        /// <summary>
        /// Removes the ribbon tab whose Id matches RVTab case-insensitively; only the first match
        /// is removed.
        /// </summary>
        public static void Aggiorna_Lingua_Menu()
        {
            string RVTab = "ElvoLor 25.0";
            Autodesk.Windows.RibbonControl ribbon = ComponentManager.Ribbon;
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id.ToLower() == RVTab.ToLower())
                {
                    // Returning right after Remove stops the foreach before it continues over the
                    // changed collection.
                    ribbon.Tabs.Remove(tab);
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the external estimating program and returns its main-window handle, or 0. It
        /// loads preferences, chooses the price-list file, finds the program through the registry
        /// and launches it, with or without that file. It then waits for the program's window,
        /// relabels the ribbon button, hands the handle to GestioneVitaPriMus.Main and places the
        /// window next to Hwnd_BIM. Modalita "Computo" and the Anteprima flag decide whether the
        /// list is passed.
        /// </summary>
        public static long Sw_Computo_Apri(string Modalita, int Hwnd_BIM)
        {
            Prg_Path = RRD.SetPrgPath();
            // Preferences are reloaded, with the missing-file message on, so the Apri_Listino
            // flags and window options used below are current.
            CaricaPreferenze(true);
            string AppPath = "";
            System.Diagnostics.Process[] ps;
            var process = new System.Diagnostics.Process();
            process.StartInfo.UseShellExecute = true;
            string File_ListinoDaAprire;
            // A per-model mapping takes priority over the global FileListino; "N" allows the cloud
            // prompt when there is no mapping.
            if (Workset_LeggiValori("N"))
            {
                File_ListinoDaAprire = Workset_NomeListinoDcf;
            }
            else
            {
                File_ListinoDaAprire = FileListino.Trim();
            }
            // In preview mode and in "Computo" mode, the list is left out unless the matching
            // Apri_Listino flag is set.
            if (Anteprima)
            {
                if (!Apri_Listino_Nelle_Anteprime)
                {
                    File_ListinoDaAprire = "";
                }
            }
            if (Modalita == "Computo")
            {
                if (!Apri_Listino_Nei_Computi)
                {
                    File_ListinoDaAprire = "";
                }
            }
            int LL;
            int HH;
            // HPrimRev is cleared first, so every early return below reports 0.
            HPrimRev = 0L;
            string NomeSetupFTwinMain = "";
            string NomeFileEseguibile = "";

            try
            {
                // The first registry key is tried first. Any failure, from a missing key or value,
                // moves on to the -DCF key, and failure there too ends with error 1834 and 0. Each
                // branch sets TipoPrimus, the process name and the window class to search for.
                Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus");
                string VT = Registro.GetValue("VersioneRegistry").ToString();
                Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus\\" + VT);
                AppPath = Registro.GetValue("DirProgramma").ToString() + "PriMus.exe";
                TipoPrimus = false;
                NomeFileEseguibile = "PriMus";
                NomeSetupFTwinMain = "TWinMainPriMus";
            }
            catch
            {
                try
                {
                    Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus-DCF");
                    string VT = Registro.GetValue("VersioneRegistry").ToString();
                    Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus-DCF\\" + VT);
                    AppPath = Registro.GetValue("DirProgramma").ToString() + "PriMus-DCF.exe";
                    TipoPrimus = true;
                    NomeFileEseguibile = "PriMus-DCF";
                    NomeSetupFTwinMain = "TWinMainX";
                }
                catch
                {
                    MessageBox.Show("Err. 1834" + "\n\n" + Kernel_Lingua.cl.Str(531), Kernel_Lingua.cl.Str(530), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return HPrimRev;
                }
            }
            ps = Process.GetProcessesByName(NomeFileEseguibile);
            // More than one running copy is refused with a warning and 0; a single running copy
            // does not stop the launch below.
            if (ps.Length > 1)
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(532), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return HPrimRev;
            }

            // If the registered executable path does not exist, error 1831 is shown and no start
            // is tried; the process count below then decides the result.
            if (File.Exists(AppPath) == false)
            {
                MessageBox.Show("Err. 1831" + "\n\n" + Kernel_Lingua.cl.Str(531), Kernel_Lingua.cl.Str(530), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // When RRD.GetPref("AL") is set and the file exists, the program is launched with
                // the list; if that start throws, the program is started again after a warning.
                if (RRD.GetPref("AL") && System.IO.File.Exists(File_ListinoDaAprire))
                {
                    try
                    {
                        process.StartInfo.FileName = "\"" + AppPath + "\"";
                        process.StartInfo.Arguments = "\"" + File_ListinoDaAprire + "\"";
                        process.Start();
                    }
                    catch
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(534) + File_ListinoDaAprire, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        process.StartInfo.FileName = "\"" + AppPath + "\"";
                        process.Start();
                    }
                }
                else
                {
                    // Otherwise the per-model mapping is tried again with "Q". Failing that, the
                    // plain program is started, except the -DCF variant, which is not started at
                    // all and reports error 1832 only in "Full" mode.
                    if (Workset_LeggiValori("Q"))
                    {
                        File_ListinoDaAprire = Workset_NomeListinoDcf;
                        try
                        {
                            process.StartInfo.FileName = "\"" + AppPath + "\"";
                            process.StartInfo.Arguments = "\"" + File_ListinoDaAprire + "\"";
                            process.Start();
                        }
                        catch
                        {
                            MessageBox.Show(Kernel_Lingua.cl.Str(534) + File_ListinoDaAprire, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            process.StartInfo.FileName = "\"" + AppPath + "\"";
                            process.Start();
                        }
                    }
                    else
                    {
                        if (NomeFileEseguibile != "PriMus-DCF")
                        {
                            process.StartInfo.FileName = "\"" + AppPath + "\"";
                            process.Start();
                        }
                        else
                        {
                            if (Modalita == "Full")
                            {
                                MessageBox.Show("Err. 1832" + "\n\n" + Kernel_Lingua.cl.Str(531), Kernel_Lingua.cl.Str(530), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
            }

            // Exactly one process must be found. After a 3-second pause a second count decides,
            // and any other count returns 0.
            ps = Process.GetProcessesByName(NomeFileEseguibile);
            if (ps.Length != 1)
            {
                RRD.Pausa(3D);
                ps = Process.GetProcessesByName(NomeFileEseguibile);
                if (ps.Length != 1)
                {
                    if (NomeFileEseguibile.Trim() != "PriMus-DCF" && NomeFileEseguibile.Trim() != "PriMus")
                    {
                        MessageBox.Show("Err. n° 1833" + "\n\n" + Kernel_Lingua.cl.Str(531), Kernel_Lingua.cl.Str(530), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return HPrimRev;
                }
            }
            // process now refers to the single running instance, however it was started.
            foreach (var p in ps)
            {
                process = p;
            }

            // WaitForInputIdle waits up to 2000 ms for the program to reach an idle message loop
            // before the window search starts.
            process.WaitForInputIdle(2000);
            FPriM = true;
            HPrimRev = 0L;
            // Polls for the program's main window class once a second until the window exists,
            // the program has exited or a minute has passed; HPrimRev stays 0 in the last two cases.
            int Attese = 0;
            while (HPrimRev == 0L && !process.HasExited && Attese++ < 60)
            {
                process.WaitForInputIdle(2000);
                // RRD.FindWindow is given only a window class name, the one chosen for the
                // detected variant, with no window title.
                HPrimRev = Convert.ToInt32(RRD.FindWindow(NomeSetupFTwinMain, null));
                RRD.Pausa(1D);
            }

            // Once the window exists, the ribbon button labelled Str(1819) plus "Office" is
            // switched to Str(1818), a new tooltip and the BtnCP image. Both the \n and the
            // Environment.NewLine forms of the label are matched, and the inner loop stops after
            // the first change.
            if (HPrimRev > 0)
            {
                string TV = "ElvoLor 25.0";
                RibbonControl _ribbon = ComponentManager.Ribbon;
                foreach (RibbonTab tab in _ribbon.Tabs)
                {
                    if (tab.Id.ToLower() == TV.ToLower())
                    {
                        // Auto-hide is turned off and the ribbon is locked docked on the tab's
                        // ribbon control before the button is relabelled.
                        tab.RibbonControl.AutoHideMode = RibbonAutoHideMode.None;
                        tab.RibbonControl.LockMode = RibbonLockModes.AlwaysDocked;
                        foreach (RibbonPanel panel in tab.Panels)
                        {
                            foreach (RibbonItem item in panel.Source.Items)
                            {
                                if (item.Text == Kernel_Lingua.cl.Str(1819) + "\nOffice")
                                {
                                    string pathToImages = Assembly.GetExecutingAssembly().Location;
                                    // The image folder comes from the assembly path: the DLL file
                                    // name in BIM.IO_BIM.NomeDllprodotto is cut off the end, and
                                    // Png\ is appended.
                                    pathToImages = pathToImages.Substring(0, pathToImages.Length - BIM.IO_BIM.NomeDllprodotto.Length);
                                    string a = pathToImages + "Png\\";
                                    item.Text = Kernel_Lingua.cl.Str(1818) + Environment.NewLine + "Office";
                                    item.ToolTip = "Chiude il software di" + Environment.NewLine + "computo Office";
                                    System.Windows.Media.Imaging.BitmapImage c = new System.Windows.Media.Imaging.BitmapImage(new Uri(a + "BtnCP.Png"));
                                    item.Image = c;
                                    item.LargeImage = c;
                                    break;
                                }

                                if (item.Text == Kernel_Lingua.cl.Str(1819) + Environment.NewLine + "Office")
                                {
                                    string pathToImages = Assembly.GetExecutingAssembly().Location;
                                    pathToImages = pathToImages.Substring(0, pathToImages.Length - BIM.IO_BIM.NomeDllprodotto.Length);
                                    string a = pathToImages + "Png\\";
                                    item.Text = Kernel_Lingua.cl.Str(1818) + Environment.NewLine + "Office";
                                    item.ToolTip = "Chiude il software di" + Environment.NewLine + "computo Office";
                                    System.Windows.Media.Imaging.BitmapImage c = new System.Windows.Media.Imaging.BitmapImage(new Uri(a + "BtnCP.Png"));
                                    item.Image = c;
                                    item.LargeImage = c;
                                    break;
                                }
                            }
                        }
                    }
                }

                GestioneVitaPriMus.Main(Hwnd_BIM, TipoPrimus, "");

                // Gestione Split screen
                if (RRD.GetPref("SS"))
                {
                    // Split screen: the host window takes the left half and the program the right
                    // half, each VideoL/2 wide and full height, so 960 pixels each on a 1920-wide
                    // screen. The host is moved only when Hwnd_BIM is not -1.
                    LL = VideoL / 2;
                    HH = VideoH;
                    if (Hwnd_BIM != -1)
                    {
                        RRD.SetWindowPos(Hwnd_BIM, 0, 0, 0, LL, HH, 40);
                        RRD.SetWindowPos(Convert.ToInt32(HPrimRev), 0, LL, 0, LL, HH, 40);
                    }

                    // After a one-second pause the program window gets its z-order, -1 or -2
                    // depending on PriMus_In_Primo_Piano, at the same position.
                    RRD.Pausa(1D);
                    if (PriMus_In_Primo_Piano)
                    {
                        RRD.SetWindowPos(Convert.ToInt32(HPrimRev), -1, LL, 0, LL, HH, 3);
                    }
                    else
                    {
                        RRD.SetWindowPos(Convert.ToInt32(HPrimRev), -2, LL, 0, LL, HH, 3);
                    }
                }
                else
                {
                    // Without split screen the same z-order choice is applied, passing zeros for
                    // position and size.
                    RRD.Pausa(1D);
                    if (PriMus_In_Primo_Piano)
                    {
                        RRD.SetWindowPos(Convert.ToInt32(HPrimRev), -1, 0, 0, 0, 0, 3);
                    }
                    else
                    {
                        RRD.SetWindowPos(Convert.ToInt32(HPrimRev), -2, 0, 0, 0, 0, 3);
                    }
                }
            }
            return HPrimRev;
        }

        /// <summary>
        /// Returns the text between the first &lt;Tag&gt; and the first &lt;/Tag&gt;:
        /// TrovaInXml("SS", "&lt;SS&gt;True&lt;/SS&gt;&lt;MR&gt;0&lt;/MR&gt;") gives "True". If
        /// either tag is missing it returns a default: "" for Intestazione and Condizioni, "True"
        /// for Detrazione_Strato, and "0" for every other tag. Callers rely on that "0". The
        /// closing tag must follow the opening one, and tags with attributes are not recognised.
        /// </summary>
        public static string TrovaInXml(string TagCercato, string StrXml)
        {
            string TagIni = "<" + TagCercato + ">";
            string TagFin = "</" + TagCercato + ">";
            string StrOut = "0";
            if (TagCercato == "Intestazione")
            {
                StrOut = "";
            }

            if (TagCercato == "Detrazione_Strato")
            {
                StrOut = "True";
            }

            if (TagCercato == "Condizioni")
            {
                StrOut = "";
            }
            int l = StrXml.IndexOf(TagIni, 0);
            int l1 = StrXml.IndexOf(TagFin, 0);
            if (l != -1 && l1 != -1)
            {
                int AA = l + TagIni.Length;
                int AA1 = l1 - AA;
                // AA is the first character after the opening tag and AA1 the content length; for
                // "<A>xy</A>", AA is 3 and AA1 is 2.
                StrOut = StrXml.Substring(AA, AA1);
            }
            return StrOut;
        }

        /// <summary>
        /// Adds or reconciles one price-list entry described by dropped tag text, and returns its
        /// TblEP index or -1. The tariff comes from the text, or from TariffaOriginale when that is
        /// non-empty. An unknown tariff is appended while MaxEP is below 9999. A known one is
        /// returned as is when descriptions, unit and price all agree, and overwritten silently
        /// when at least one description still matches; otherwise the user chooses.
        /// </summary>
        public static long CaricaEpDrop(string StrXml, Form owner, string TariffaOriginale)
        {
            if (TariffaOriginale == "")
            {
                // Every field read from the dropped text is cleaned with TestSTR before use.
                TrovEP.Tariffa = TestSTR(TrovaInXml("Tariffa", StrXml));
            }
            else
            {
                TrovEP.Tariffa = TariffaOriginale;
            }
            // Only a tariff that is present but empty stops here with -1; a missing Tariffa tag
            // gives TrovaInXml's "0", which counts as a tariff.
            if (TrovEP.Tariffa != "")
            {
                TrovEP.TipoFormato = TestSTR(TrovaInXml("TipoFormato", StrXml));
                TrovEP.Versione = TestSTR(TrovaInXml("VersioneDrop", StrXml));
                TrovEP.FileNameDocumento = TestSTR(TrovaInXml("FileNameDocumento", StrXml));
                // When the text contains an entry marked <IsEvidenziato>-1</IsEvidenziato>, the
                // text is cut to start three characters before the last <Tariffa> that precedes
                // the marker. The reads below then take that highlighted entry instead of the
                // first one.
                int k0 = VbInStr(1, StrXml, "<IsEvidenziato>-1</IsEvidenziato>");
                if (k0 > 0)
                {
                    int k1 = StrXml.LastIndexOf("<Tariffa>", k0) - 2;
                    StrXml = VbMid(StrXml, k1, -1);
                }
                // The tariff is read again because the text may now start at the highlighted
                // entry.
                if (TariffaOriginale == "")
                {
                    TrovEP.Tariffa = TestSTR(TrovaInXml("Tariffa", StrXml));
                }
                else
                {
                    TrovEP.Tariffa = TariffaOriginale;
                }
                // TrovaEPTariffa returns the stored IdEP, which equals the TblEP index because new
                // entries get IdEP = MaxEP below. On a match it also copies the stored entry into
                // TrovEP, and the lines below then replace its descriptions, unit and price with
                // the dropped values.
                long K = TrovaEPTariffa(TrovEP.Tariffa);
                DescSintetica = TestSTR(TrovaInXml("DesRidotta", StrXml));
                DescEstesa = TestSTR(TrovaInXml("DesEstesa", StrXml));
                DescBreve = TestSTR(TrovaInXml("DesBreve", StrXml));
                // A missing DesBreve tag gives "0"; both that and an empty value fall back to the
                // synthetic description.
                if (DescBreve.Trim() == "0")
                {
                    DescBreve = DescSintetica;
                }
                if (DescBreve.Trim() == "")
                {
                    DescBreve = DescSintetica;
                }
                TrovEP.DesSintetica = DescSintetica;
                TrovEP.DesEstesa = DescEstesa;
                TrovEP.DesBreve = DescBreve;
                TrovEP.UnMisura = TestSTR(TrovaInXml("UnMisura", StrXml));
                // The price is read from the tag named by Prezzo_DD and kept as text with two
                // decimals, so "12.5" is stored as "12,50" under a comma-decimal culture; a
                // missing tag gives "0", and so "0,00".
                TrovEP.Prezzo1 = ArrotondaSTR(TestSTR(TrovaInXml(Prezzo_DD, StrXml)), 2);

                if (K == -1L)
                {
                    // New entries take the next free slot; the limit of 9999 keeps the index
                    // inside the 10000-element TblEP array, and beyond it -1 is returned.
                    if (MaxEP < 9999L)
                    {
                        MaxEP = MaxEP + 1L;
                        TrovEP.IdEP = (TblEP[MaxEP].IdEP = MaxEP);
                        TblEP[MaxEP].Tariffa = TrovEP.Tariffa;
                        TblEP[MaxEP].DesSintetica = TrovEP.DesSintetica;
                        TblEP[MaxEP].DesEstesa = TrovEP.DesEstesa;
                        TblEP[MaxEP].DesBreve = TrovEP.DesBreve;
                        TblEP[MaxEP].UnMisura = TrovEP.UnMisura;
                        TblEP[MaxEP].Prezzo1 = TrovEP.Prezzo1;
                        TblEP[MaxEP].TipoFormato = TrovEP.TipoFormato;
                        TblEP[MaxEP].Versione = TrovEP.Versione;
                        TblEP[MaxEP].FileNameDocumento = TrovEP.FileNameDocumento;
                        return MaxEP;
                    }
                    else
                    {
                        // N Max tariffe esaurito
                        return -1L;
                    }
                }
                else
                {
                    // Trovata in archivio
                    if (TrovEP.DesSintetica == TblEP[K].DesSintetica && TrovEP.DesBreve == TblEP[K].DesBreve && TrovEP.DesEstesa == TblEP[K].DesEstesa && TrovEP.UnMisura == TblEP[K].UnMisura && TrovEP.Prezzo1 == TblEP[K].Prezzo1)
                    {
                        // Nessun conflitto
                        return K;
                    }

                    // Valore2 stays true only if all three descriptions differ from the stored
                    // ones. If any one matches, the entry is overwritten below without asking, so
                    // a changed price with the same descriptions is taken over silently.
                    bool Valore2 = true;
                    if (TblEP[K].DesBreve == DescBreve)
                    {
                        Valore2 = false;
                    }

                    if (TblEP[K].DesEstesa == DescEstesa)
                    {
                        Valore2 = false;
                    }

                    if (TblEP[K].DesSintetica == DescSintetica)
                    {
                        Valore2 = false;
                    }

                    if (!Valore2)
                    {
                        TblEP[K].Tariffa = TrovEP.Tariffa;
                        TblEP[K].DesSintetica = TrovEP.DesSintetica;
                        TblEP[K].DesEstesa = TrovEP.DesEstesa;
                        TblEP[K].DesBreve = TrovEP.DesBreve;
                        TblEP[K].UnMisura = TrovEP.UnMisura;
                        TblEP[K].Prezzo1 = TrovEP.Prezzo1;
                        TblEP[K].TipoFormato = TrovEP.TipoFormato;
                        TblEP[K].Versione = TrovEP.Versione;
                        TblEP[K].FileNameDocumento = TrovEP.FileNameDocumento;
                        return K;
                    }

                    // Messaggio di conflitto tra tariffe
                    string ST = "";
                    ST = Kernel_Lingua.cl.Str(535) + TblEP[K].Tariffa + Kernel_Lingua.cl.Str(536);
                    ST = ST + Kernel_Lingua.cl.Str(537);
                    ST = ST + Kernel_Lingua.cl.Str(538);
                    ST = ST + Kernel_Lingua.cl.Str(539);
                    ST = ST + Kernel_Lingua.cl.Str(540);
                    ST = ST + Kernel_Lingua.cl.Str(541);
                    ST = ST + Kernel_Lingua.cl.Str(542);
                    // Yes overwrites the stored entry; No keeps it and returns its index; Cancel
                    // shows a notice and returns -1.
                    DialogResult Valore3 = MessageBox.Show(owner, ST, Kernel_Lingua.cl.Str(100), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
                    if (Valore3 == DialogResult.Yes)
                    {
                        // Overwrite
                        TblEP[K].Tariffa = TrovEP.Tariffa;
                        TblEP[K].DesSintetica = TrovEP.DesSintetica;
                        TblEP[K].DesEstesa = TrovEP.DesEstesa;
                        TblEP[K].DesBreve = TrovEP.DesBreve;
                        TblEP[K].UnMisura = TrovEP.UnMisura;
                        TblEP[K].Prezzo1 = TrovEP.Prezzo1;
                        TblEP[K].TipoFormato = TrovEP.TipoFormato;
                        TblEP[K].Versione = TrovEP.Versione;
                        TblEP[K].FileNameDocumento = TrovEP.FileNameDocumento;
                        return K;
                    }
                    else
                    {
                        if (Valore3 == DialogResult.No)
                        {
                            return K;
                        }
                        else
                        {
                            ST = Kernel_Lingua.cl.Str(543);
                            ST = ST + Kernel_Lingua.cl.Str(544);
                            ST = ST + Kernel_Lingua.cl.Str(545);
                            MessageBox.Show(ST, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return -1L;
                        }
                    }
                }
            }
            else
            {
                // Non importato - Nessuna tariffa presente
                return -1L;
            }
        }

        /// <summary>
        /// Writes the in-memory project database to the data file and returns true, or false only
        /// when the model has no file name. The target is the mapped data file from
        /// Workset_LeggiValori("R") or else the model path and name with .dei. The file is deleted
        /// and rewritten as one tagged record per line: general information, project header,
        /// synchronisation and backup settings, then the TblEP, TblFrm and TblCmpt blocks.
        /// VerificaFileRRF then checks it.
        /// </summary>
        public static bool ScriviDatabase(string Fonte)
        {
            Application.DoEvents();
            string I;
            long II;
            string St = "";
            // Without a model file name there is nowhere to write, so nothing is touched.
            if (RRD.Revit.FileName.Length < 1)
            {
                return false;
            }

            // "R" limits Workset_LeggiValori to one pass, with no cloud dialog when the lookup
            // fails.
            if (Workset_LeggiValori("R"))
            {
                St = Workset_NomeFileRrf;
            }
            else
            {
                St = RRD.Revit.FilePath + RRD.Revit.FileName + ".dei";
            }
            Application.DoEvents();
            StreamWriter TSOutput = null;
            // "FileCorrotto" redirects the write, after a warning, to a new file in Prg_Path named
            // with the current day, month, year and time. This is the route taken when a checked
            // write fails and the user cancels.
            if (Fonte == "FileCorrotto")
            {
                string NomeFile = Dichiarazioni_Globali.Prg_Path + "Backup di sicurezza" + " (" + DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString() + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + ")" + ".dei";
                MessageBox.Show("Il file dei attualmente configurato e avente percorso e nome:" + "\n\n" + St + "\n\nè stato momentaneamente e provvisoriamente archiviato in:" + "\n\n" + NomeFile + "\n\nVogliate verificare attentamente la configurazione dell'applicazione e l'organizzazione dei file dei in una posizione più affidabile ed eventualmente contattare l'assistenza" + "\n\nElvoLor " + BIM.IO_BIM.Rif_Tel + "\n\nSi consiglia di NON proseguire con la configurazione attuale!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                St = NomeFile.Trim();
            }
            String verica;
            try
            {
                if (File.Exists(St))
                {
                    // The old file is deleted before the new one is created, so a failure while
                    // writing leaves no earlier copy at this path.
                    File.Delete(St);
                    Application.DoEvents();
                }

                // File_RRF_Corrente is set before writing starts, so it names the target even if
                // the write then fails.
                File_RRF_Corrente = St;
                TSOutput = File.CreateText(St);
                // The general information block comes first; its Release value is taken from
                // BIM.IO_BIM.VerProdotto.
                TSOutput.WriteLine("<Informazioni_Generali>");
                TSOutput.WriteLine("<Società>ElvoLor</Società>");
                TSOutput.WriteLine("<Prodotto>ElvoLor</Prodotto>");
                TSOutput.WriteLine("<Release>" + BIM.IO_BIM.VerProdotto + "</Release>");
                TSOutput.WriteLine("<Build>20240506</Build>");
                TSOutput.WriteLine("</Informazioni_Generali>");
                // The estimate name comes from RRD.GetFileComputo(), not from the NomeComputo
                // field.
                I = "<NomeComputo>" + RRD.GetFileComputo() + "</NomeComputo>";
                TSOutput.WriteLine(I);
                I = "<Operatore>" + Operatore.Trim() + "</Operatore>";
                TSOutput.WriteLine(I);
                I = "<Comune>" + Comune.Trim() + "</Comune>";
                TSOutput.WriteLine(I);
                I = "<Provincia>" + Provincia.Trim() + "</Provincia>";
                TSOutput.WriteLine(I);
                I = "<Oggetto>" + Oggetto.Trim() + "</Oggetto>";
                TSOutput.WriteLine(I);
                I = "<Committente>" + Committente.Trim() + "</Committente>";
                TSOutput.WriteLine(I);
                I = "<ParteOpera>" + ParteOpera.Trim() + "</ParteOpera>";
                TSOutput.WriteLine(I);
                I = "<Impresa>" + Impresa.Trim() + "</Impresa>";
                TSOutput.WriteLine(I);
                // Sincronizzazioni
                I = "<Sincronizzazioni>";
                TSOutput.WriteLine(I);
                // All synchronisation settings share one line: the five FileRec entries, then
                // eight 1/0 flags, written after the opening tag.
                I = "<Listino_1>" + FileRec[1] + "</Listino_1>";
                I = I + "<Listino_2>" + FileRec[2] + "</Listino_2>";
                I = I + "<Listino_3>" + FileRec[3] + "</Listino_3>";
                I = I + "<Listino_4>" + FileRec[4] + "</Listino_4>";
                I = I + "<Listino_5>" + FileRec[5] + "</Listino_5>";
                // AVANZATE
                if (Sincronizza_SuperCapitoli)
                {
                    I = I + "<Sincronizza_SuperCapitoli>1</Sincronizza_SuperCapitoli>";
                }
                else
                {
                    I = I + "<Sincronizza_SuperCapitoli>0</Sincronizza_SuperCapitoli>";
                }

                if (Sincronizza_Capitoli)
                {
                    I = I + "<Sincronizza_Capitoli>1</Sincronizza_Capitoli>";
                }
                else
                {
                    I = I + "<Sincronizza_Capitoli>0</Sincronizza_Capitoli>";
                }

                if (Sincronizza_SubCapitoli)
                {
                    I = I + "<Sincronizza_SubCapitoli>1</Sincronizza_SubCapitoli>";
                }
                else
                {
                    I = I + "<Sincronizza_SubCapitoli>0</Sincronizza_SubCapitoli>";
                }

                if (Sincronizza_IMDO)
                {
                    I = I + "<Sincronizza_IMDO>1</Sincronizza_IMDO>";
                }
                else
                {
                    I = I + "<Sincronizza_IMDO>0</Sincronizza_IMDO>";
                }

                if (Sincronizza_IMAT)
                {
                    I = I + "<Sincronizza_IMAT>1</Sincronizza_IMAT>";
                }
                else
                {
                    I = I + "<Sincronizza_IMAT>0</Sincronizza_IMAT>";
                }

                if (Sincronizza_IATT)
                {
                    I = I + "<Sincronizza_IATT>1</Sincronizza_IATT>";
                }
                else
                {
                    I = I + "<Sincronizza_IATT>0</Sincronizza_IATT>";
                }

                if (Sincronizza_ISIC)
                {
                    I = I + "<Sincronizza_ISIC>1</Sincronizza_ISIC>";
                }
                else
                {
                    I = I + "<Sincronizza_ISIC>0</Sincronizza_ISIC>";
                }

                if (Sincronizza_Analisi)
                {
                    I = I + "<Sincronizza_Analisi>1</Sincronizza_Analisi>";
                }
                else
                {
                    I = I + "<Sincronizza_Analisi>0</Sincronizza_Analisi>";
                }
                // AVANZATE
                TSOutput.WriteLine(I);
                I = "</Sincronizzazioni>";
                TSOutput.WriteLine(I);
                // Backup
                I = "<Backup>";
                // The save counter gets its own <Backup> block, written between the
                // synchronisation settings and the tables.
                TSOutput.WriteLine(I);
                I = "<ProgressivoSalvataggiEseguiti>" + Backup_rrf_Qta_Salvataggi_Eseguiti.ToString() + "</ProgressivoSalvataggiEseguiti>";
                TSOutput.WriteLine(I);
                I = "</Backup>";
                TSOutput.WriteLine(I);
                // Start Scrittura Data Base
                I = "<TblEP>";
                // The three table blocks follow in the order TblEP, TblFrm, TblCmpt; TblCmpt must
                // be last because VerificaFileRRF only looks at the final line.
                TSOutput.WriteLine(I);
                //
                string tmb = "";
                string tmr = "";
                string tmg = "";
                string tme = "";
                string tmp = "";
                I = "";
                II = 1L;
                // Only entries with IdEP above 0 are written, each on one line starting with its
                // index in <i>. Description line breaks become CarattereACapo so the record stays
                // on one line.
                while (II <= MaxEP)
                {
                    if (TblEP[II].IdEP > 0L)
                    {
                        I = "<i>" + II.ToString() + "</i>";
                        I = I + "<IdEP>" + TblEP[II].IdEP.ToString() + "</IdEP>";
                        I = I + "<Tariffa>" + TblEP[II].Tariffa + "</Tariffa>";
                        tmr = TblEP[II].DesSintetica.Trim();
                        // Spaces next to the marker are dropped on both sides, so "a " + NewLine +
                        // " b" is written as "a" + marker + "b".
                        tmr = tmr.Replace(Environment.NewLine, CarattereACapo);
                        tmr = tmr.Replace(" " + CarattereACapo, CarattereACapo);
                        tmr = tmr.Replace(CarattereACapo + " ", CarattereACapo);
                        I = I + "<DesRidotta>" + tmr + "</DesRidotta>";
                        tmb = TblEP[II].DesBreve.Trim();
                        tmb = tmb.Replace(Environment.NewLine, CarattereACapo);
                        tmb = tmb.Replace(" " + CarattereACapo, CarattereACapo);
                        tmb = tmb.Replace(CarattereACapo + " ", CarattereACapo);
                        I = I + "<DesBreve>" + tmb + "</DesBreve>";
                        tmg = TblEP[II].DesEstesa.Trim();
                        tmg = tmg.Replace(Environment.NewLine, CarattereACapo);
                        tmg = tmg.Replace(" " + CarattereACapo, CarattereACapo);
                        tmg = tmg.Replace(CarattereACapo + " ", CarattereACapo);
                        I = I + "<DesEstesa>" + tmg + "</DesEstesa>";
                        I = I + "<UnMisura>" + TblEP[II].UnMisura + "</UnMisura>";
                        I = I + "<Prezzo1>" + TblEP[II].Prezzo1 + "</Prezzo1>";
                        I = I + "<TipoFormato>" + TblEP[II].TipoFormato + "</TipoFormato>";
                        I = I + "<Versione>" + TblEP[II].Versione + "</Versione>";
                        I = I + "<FileNameDocumento>" + TblEP[II].FileNameDocumento + "</FileNameDocumento>";
                        TSOutput.WriteLine(I);
                    }

                    I = "";
                    II += 1L;
                }
                I = "</TblEP>";
                TSOutput.WriteLine(I);
                //
                I = "<TblFrm>";
                TSOutput.WriteLine(I);
                I = "";
                II = 1L;
                while (II <= MaxFrm)
                {
                    // Formula rows are written the same way as price entries, skipping rows whose
                    // IdFrm is 0 or less.
                    if (TblFrm[II].IdFrm > 0L)
                    {
                        I = "<i>" + II.ToString() + "</i>";
                        I = I + "<IdFrm>" + TblFrm[II].IdFrm.ToString() + "</IdFrm>";
                        I = I + "<IdEP>" + TblFrm[II].IdEP.ToString() + "</IdEP>";
                        bool Flag = false;
                        // Modifica per salvare correttamente i materiali
                        if (TblFrm[II].NomeFrm.Trim() != "")
                        {
                            // A formula whose name starts with the Confronto_Ep_Strati prefix,
                            // compared in upper case, and is longer than it counts as a material
                            // formula. Its TipoEntita is set to "Materiali" in memory, and the
                            // text between the prefix and "$)" is passed through
                            // LeggiMaterialeDaRevit.
                            string St2 = TblFrm[II].NomeFrm.Trim();
                            if (St2.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length)
                            {
                                if (St2.Substring(0, Kernel_Lingua.cl.Confronto_Ep_Strati.Length).ToUpper() == Kernel_Lingua.cl.Confronto_Ep_Strati.ToUpper())
                                {
                                    TblFrm[II].TipoEntita = "Materiali";
                                    try
                                    {
                                        string St3 = St2.Substring(St2.IndexOf("$)"));
                                        string St4 = St2.Substring(Kernel_Lingua.cl.Confronto_Ep_Strati.Length);
                                        St4 = St4.Substring(0, St4.IndexOf("$)"));
                                        // The name is rebuilt as prefix + looked-up material +
                                        // everything from "$)" on. If "$)" is missing, Substring
                                        // throws, the catch reports it, and the original name is
                                        // written instead.
                                        I = I + "<NomeFrm>" + Kernel_Lingua.cl.Confronto_Ep_Strati + KernelMisurazioni.Form_Misurazioni_Dcl.LeggiMaterialeDaRevit(St4.Trim()) + St3 + "</NomeFrm>";
                                        Flag = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show("Errore '01m'" + "\n\n" + "Si è verificato un grave errore nella archiviazione di uno o più materiali, dettaglio dell'errore:" + "\n\n" + ex.Message.ToString() + "\n\nAttenzione! - Il file dei riferito a questo progetto potrebbe essere corrotto, ci scusiamo per il disagio.\n\nVogliate gentilmente rivolgervi all'assistenza ElvoLor telefonando al n. " + BIM.IO_BIM.Rif_Tel + " oppure scrivendo a " + BIM.IO_BIM.Indirizzo_E_Mail + "\n\nGrazie!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                            }
                        }
                        // When the material rewrite did not happen or failed, the name is stored
                        // as it is.
                        if (!Flag)
                        {
                            I = I + "<NomeFrm>" + TblFrm[II].NomeFrm + "</NomeFrm>";
                        }
                        I = I + "<Commento>" + TblFrm[II].Commento + "</Commento>";
                        tmg = TblFrm[II].Descrizione;
                        tmg = tmg.Replace(Environment.NewLine, CarattereACapo);
                        tmg = tmg.Replace(" " + CarattereACapo, CarattereACapo);
                        tmg = tmg.Replace(CarattereACapo + " ", CarattereACapo);
                        I = I + "<Descrizione>" + tmg + "</Descrizione>";
                        I = I + "<PartiUguali>" + TblFrm[II].PartiUguali + "</PartiUguali>";
                        I = I + "<Lunghezza>" + TblFrm[II].Lunghezza + "</Lunghezza>";
                        I = I + "<Larghezza>" + TblFrm[II].Larghezza + "</Larghezza>";
                        I = I + "<HPeso>" + TblFrm[II].HPeso + "</HPeso>";
                        I = I + "<FlagNeg>" + TblFrm[II].FlagNeg.ToString() + "</FlagNeg>";
                        I = I + "<Multiriga>" + TblFrm[II].Multiriga.ToString() + "</Multiriga>";
                        I = I + "<TipoEntita>" + TblFrm[II].TipoEntita + "</TipoEntita>";
                        I = I + "<Fase>" + TblFrm[II].Fase + "</Fase>";
                        tmp = TblFrm[II].Intestazione;
                        tmp = tmp.Replace(Environment.NewLine, CarattereACapo);
                        tmp = tmp.Replace(" " + CarattereACapo, CarattereACapo);
                        tmp = tmp.Replace(CarattereACapo + " ", CarattereACapo);
                        I = I + "<Intestazione>" + tmp + "</Intestazione>";
                        //
                        I = I + "<Detrazione_Strato>" + TblFrm[II].Detrazione_Strato.ToString() + "</Detrazione_Strato>";
                        I = I + "<Condizioni>" + TblFrm[II].Condizioni + "</Condizioni>";
                        TSOutput.WriteLine(I);
                    }

                    I = "";
                    II += 1L;
                }
                I = "</TblFrm>";
                TSOutput.WriteLine(I);
                //
                I = "<TblCmpt>";
                TSOutput.WriteLine(I);
                I = "";
                II = 1L;
                // Measurement rows with IdFrm 0 or less are skipped; each kept row links an IdFrm
                // to an entity id, type and progressive number.
                while (II <= MaxCmpt)
                {
                    if (TblCmpt[II].IdFrm > 0L)
                    {
                        I = "<i>" + II.ToString() + "</i>";
                        I = I + "<IdFrm>" + TblCmpt[II].IdFrm.ToString() + "</IdFrm>";
                        I = I + "<IdEnt>" + TblCmpt[II].IdEnt + "</IdEnt>";
                        I = I + "<TipoEnt>" + TblCmpt[II].TipoEnt + "</TipoEnt>";
                        I = I + "<NumProgMis>" + TblCmpt[II].NumProgMis.ToString() + "</NumProgMis>";
                        TSOutput.WriteLine(I);
                    }
                    I = "";
                    II += 1L;
                }
                I = "</TblCmpt>";
                TSOutput.WriteLine(I);
                Application.DoEvents();
                // End Scrittura Data Base
                TSOutput.Close();
                // FCarDb is cleared only after Close, once the data has been flushed to the file.
                FCarDb = false;
                TSOutput.Dispose();
                TSOutput = null;
                // Verifica correttezza file rrf scritto
                if (VerificaFileRRF(St) == false)
                {
                    // Check failed: Retry rewrites through a recursive call with "Ciclo", and
                    // Cancel uses "FileCorrotto" to write a timestamped copy instead. Both return
                    // true whatever the recursive call returned.
                    verica = "Attenzione!!" + "\n\nL’archiviazione dei dati non è andata a buon fine e la scrittura del database nel file dei:"
                    + "\n\n" + St + "\n\nnon è riuscita ed esso potebbe essere corrotto o incompleto."

                    + "\n\nIndicativamente le cause potrebbero essere (a puro titolo di esempio):"

                    + "\n\n Probabili problemi di latenza di rete"
                    + "\n Servizi in cloud momentaneamente non disponibili"
                    + "\n Difficoltà generali nella scrittura del file."

                    + "\n\nNelle opzioni del software si consiglia di aumentare la frequenza dei backup del file dei e nel caso in cui questa condizione dovesse ripresentarsi con frequenza si consiglia di consultare l'assistenza:"

                    + "\n\nElvoLor " + BIM.IO_BIM.Rif_Tel + ""

                    + "\n\nSi consiglia di riprovare l'operazione di archiviazione del file dei in questo istante."

                    + "\n\nDesiderate riprovare? (\"RIPROVA\" é la scelta consigliata)";

                    if (MessageBox.Show(verica, Kernel_Lingua.cl.Str(100), MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.Retry)
                    {
                        ScriviDatabase("Ciclo");
                        return true;
                    }
                    else
                    {
                        ScriviDatabase("FileCorrotto");
                        return true;
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex1)
            {
                // On an exception, a cloud model on a host version other than "2018" only gets a
                // message. Otherwise the user may retry, which calls this method again with "N" or
                // "O", and each retry can prompt again.
                if (RRD.Revit.VerRevit != "2018")
                {
                    if (RRD.Revit.Doc.IsModelInCloud)
                    {
                        // No new write is tried for cloud models; the user is told to set up the
                        // path mapping instead.
                        MessageBox.Show("Non è possibile salvare il file dei lavorando con un modello in cloud (Autodesk)!" + "\n\nConfigurarne la sua mappatura come richiesto dall'applicazione!", Kernel_Lingua.cl.Str(101), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        FCarDb = false;
                        TSOutput = null;
                    }
                    else
                    {
                        if (MessageBox.Show(Kernel_Lingua.cl.Str(233) + Environment.NewLine + Environment.NewLine + ex1.Message.ToString() + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(234) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(235), Kernel_Lingua.cl.Str(101), MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Retry)
                        {
                            FCarDb = false;
                            TSOutput = null;
                            ScriviDatabase("N");
                        }
                    }
                }
                else
                {
                    if (MessageBox.Show(Kernel_Lingua.cl.Str(233) + Environment.NewLine + Environment.NewLine + ex1.Message.ToString() + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(234) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(235), Kernel_Lingua.cl.Str(101), MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Retry)
                    {
                        FCarDb = false;
                        TSOutput = null;
                        ScriviDatabase("O");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Maps an upper-cased entity type name to a numeric type index. Drawing entity names such
        /// as LINE or 3DSOLID and Italian category names such as MURI or PORTE share one number
        /// range, so LINE and MURI both give 1, and AECC_PRESSUREPIPE and LOCALI both give 14. Some
        /// names also share an index, such as SOLETTE and PAVIMENTI (4). Unlisted names, including
        /// category names in other languages such as WALLS, give 0.
        /// </summary>
        public static int CalcIdxTipo(string Categoria)
        {
            switch (Categoria.ToUpper())
            {
                // Synchro AutoCAD
                case "LINE":
                    {
                        return 1;
                    }

                case "LWPOLYLINE":
                    {
                        return 2;
                    }

                case "POLYLINE":
                    {
                        return 3;
                    }

                case "SPLINE":
                    {
                        return 4;
                    }

                case "CIRCLE":
                    {
                        return 5;
                    }

                case "ARC":
                    {
                        return 6;
                    }

                case "REGION":
                    {
                        return 7;
                    }

                case "INSERT":
                    {
                        return 8;
                    }

                case "3DSOLID":
                    {
                        return 9;
                    }

                case "ELLIPSE":
                    {
                        return 10;
                    }

                case "HATCH":
                    {
                        return 11;
                    }

                case "AECC_CORRIDOR":
                    {
                        return 15;
                    }

                case "AECC_PRESSUREPIPE":
                    {
                        return 14;
                    }

                case "AECC_TIN_SURFACE":
                    {
                        return 16;
                    }

                case "AECC_TIN_VOLUME_SURFACE":
                    {
                        return 21;
                    }

                case "AECC_PIPE":
                    {
                        return 17;
                    }

                case "AECC_FITTING":
                    {
                        return 18;
                    }

                case "AECC_APPURTENANCE":
                    {
                        return 19;
                    }

                case "AECC_STRUCTURE":
                    {
                        return 20;
                    }

                case "VANI":
                    {
                        return 57;
                    }

                case "LOCALI":
                    {
                        return 14;
                    }

                case "ZONE RISCALDAMENTO, VENTILAZIONE E ARIA CONDIZIONATA":
                    {
                        return 60;
                    }

                case "AREE":
                    {
                        return 59;
                    }

                case "MASSA":
                    {
                        return 53;
                    }

                case "MURI":
                    {
                        return 1;
                    }

                case "PIATTAFORME":
                    {
                        return 55;
                    }

                case "TOPOGRAFIA":
                    {
                        return 56;
                    }

                case "PORTE":
                    {
                        return 2;
                    }

                case "FINESTRE":
                    {
                        return 3;
                    }

                case "SOLETTE":
                    {
                        return 4;
                    }

                case "PAVIMENTI":
                    {
                        return 4;
                    }

                case "TETTI":
                    {
                        return 5;
                    }

                case "SCALE":
                    {
                        return 6;
                    }

                case "RINGHIERE":
                    {
                        return 7;
                    }

                case "RAMPE INCLINATE":
                    {
                        return 8;
                    }

                case "PILASTRI":
                    {
                        return 9;
                    }

                case "ARREDI":
                    {
                        return 10;
                    }

                case "VERDE":
                    {
                        return 11;
                    }

                case "PILASTRI STRUTTURALI":
                    {
                        return 12;
                    }

                case "COLLEGAMENTI STRUTTURALI":
                    {
                        return 81;
                    }

                case "CONNESSIONI STRUTTURALI":
                    {
                        return 81;
                    }

                case "BORDI SOLAIO":
                    {
                        return 13;
                    }

                case "FONDAZIONI STRUTTURALI":
                    {
                        return 15;
                    }

                case "TELAIO STRUTTURALE":
                    {
                        return 16;
                    }

                case "SISTEMI DI TRAVI STRUTTURALI":
                    {
                        return 17;
                    }

                case "SISTEMI DI FACCIATA CONTINUA":
                    {
                        return 66;
                    }

                case "PIASTRE":
                    {
                        return 67;
                    }

                case "ANCORAGGI":
                    {
                        return 68;
                    }

                case "ISOLAMENTI CONDOTTI":
                    {
                        return 69;
                    }

                case "ISOLAMENTI TUBAZIONI":
                    {
                        return 71;
                    }

                case "RIVESTIMENTI CONDOTTI":
                    {
                        return 70;
                    }

                case "MURI SOVRAPPOSTI":
                    {
                        return 72;
                    }

                case "CONTROSOFFITTI":
                    {
                        return 18;
                    }

                case "PASSERELLE":
                    {
                        return 19;
                    }

                case "RACCORDI PASSERELLA":
                    {
                        return 23;
                    }

                case "ATTREZZATURA MECCANICA":
                    {
                        return 28;
                    }

                case "RACCORDI TUBAZIONE":
                    {
                        return 24;
                    }

                case "RACCORDI CONDOTTO":
                    {
                        return 26;
                    }

                case "CONDOTTO":
                    {
                        return 20;
                    }

                case "TUBAZIONE":
                    {
                        return 21;
                    }

                case "TUBAZIONI":
                    {
                        return 21;
                    }

                case "TUBAZIONI FLESSIBILI":
                    {
                        return 62;
                    }

                case "BOCCHETTONI":
                    {
                        return 27;
                    }

                case "TUBI PROTETTIVI":
                    {
                        return 22;
                    }

                case "RACCORDI TUBO PROTETTIVO":
                    {
                        return 29;
                    }

                case "MODELLI GENERICI":
                    {
                        return 30;
                    }

                case "SISTEMI DI ARREDO":
                    {
                        return 31;
                    }

                case "APPARECCHI IDRAULICI":
                    {
                        return 25;
                    }

                case "PANNELLI DI FACCIATA CONTINUA":
                    {
                        return 32;
                    }

                case "MONTANTI DELLA FACCIATA CONTINUA":
                    {
                        return 33;
                    }

                case "FASCE":
                    {
                        return 34;
                    }

                case "GRONDAIE":
                    {
                        return 35;
                    }

                case "INTRADOSSI TETTO":
                    {
                        return 36;
                    }

                case "CONDOTTO FLESSIBILE":
                    {
                        return 47;
                    }

                case "ATTREZZATURE SPECIALI":
                    {
                        return 48;
                    }

                case "ARREDI FISSI":
                    {
                        return 49;
                    }

                case "ARMATURA STRUTTURALE":
                    {
                        return 50;
                    }

                case "ARMATURA SU AREA STRUTTURALE":
                    {
                        return 61;
                    }

                case "STRATIGRAFIA":
                    {
                        return 51;
                    }

                case "ESTRUSIONI MURO":
                    {
                        return 52;
                    }

                case "SCANALATURE":
                    {
                        return 54;
                    }

                case "APPARECCHI ELETTRICI":
                    {
                        return 38;
                    }

                case "DISPOSITIVI DATI":
                    {
                        return 39;
                    }

                case "DISPOSITIVI CHIAMATA INFERMIERA":
                    {
                        return 40;
                    }

                case "DISPOSITIVI DI COMUNICAZIONE":
                    {
                        return 41;
                    }

                case "DISPOSITIVI TELEFONICI":
                    {
                        return 73;
                    }

                case "DISPOSITIVI DI ILLUMINAZIONE":
                    {
                        return 74;
                    }

                case "LINEE":
                    {
                        return 75;
                    }

                case "DISPOSITIVI DI SICUREZZA":
                    {
                        return 42;
                    }

                case "ATTREZZATURA ELETTRICA":
                    {
                        return 44;
                    }

                case "APPARECCHI PER ILLUMINAZIONE":
                    {
                        return 45;
                    }

                case "ACCESSORI PER TUBAZIONI":
                    {
                        return 46;
                    }

                case "DISPOSITIVI ALLARME INCENDIO":
                    {
                        return 43;
                    }

                case "ESTINTORI":
                    {
                        return 63;
                    }

                case "ACCESSORI PER CONDOTTI":
                    {
                        return 64;
                    }

                case "SCALA MULTIPIANO":
                    {
                        return 76;
                    }

                case "DIVIDI SUPERFICIE":
                    {
                        return 77;
                    }

                case "POSTI AUTO":
                    {
                        return 78;
                    }

                case "PLANIMETRIA":
                    {
                        return 79;
                    }

                case "PROTEZIONE ANTINCENDIO":
                    {
                        return 80;
                    }

                case "SEGNALETICA":
                    {
                        return 83;
                    }

                case "ASSIEMI":
                    {
                        return 84;
                    }

                case "IRRIGIDIMENTI STRUTTURALI":
                    {
                        return 85;
                    }

                case "GRUPPI DI MODELLO":
                    {
                        return 65;
                    }

                case "APERTURE":
                    {
                        return 82;
                    }

                case "SOLIDO TOPOGRAFICO":
                    {
                        return 86;
                    }

                case "CIRCUITI ELETTRICI":
                    {
                        return 87;
                    }

                case "CAVI":
                    {
                        return 88;
                    }

                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Checks which variant of the estimating program is registered, in the same order as
        /// Sw_Computo_Apri: first the first key and its version subkey, then the -DCF key. It
        /// returns 1 and sets TipoPrimus (false for the first, true for -DCF) when DirProgramma can
        /// be read, otherwise 0 after error 1840. Registro is left on the last key opened.
        /// </summary>
        public static int PriMusTipoVer()
        {
            string VT;
            try
            {
                Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus");
                VT = Registro.GetValue("VersioneRegistry").ToString();
                Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus\\" + VT);
                // The value is read only to prove it exists; a missing key or value throws and
                // moves on to the next variant.
                Registro.GetValue("DirProgramma").ToString();
                TipoPrimus = false;
                return 1;
            }
            catch
            {
                try
                {
                    Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus-DCF");
                    VT = Registro.GetValue("VersioneRegistry").ToString();
                    Registro = Registry.CurrentUser.OpenSubKey("Software\\ACCA\\PriMus-DCF\\" + VT);
                    Registro.GetValue("DirProgramma").ToString();
                    TipoPrimus = true;
                    return 1;
                }
                catch
                {
                    MessageBox.Show("Err. 1840" + "\n\n" + Kernel_Lingua.cl.Str(529), Kernel_Lingua.cl.Str(530), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
            }
        }

        public static string GetModEsp()
        {
            return ModEsp;
        }

        /// <summary>
        /// Accepts any string; ModEsp starts as "C".
        /// </summary>
        public static void SetModEsp(string Tipo)
        {
            ModEsp = Tipo;
        }

        /// <summary>
        /// Accepts any string; TipoEsp starts as "N".
        /// </summary>
        public static void SetTipoEsp(string Tipo)
        {
            TipoEsp = Tipo;
        }

        public static string GetTipoEsp()
        {
            return TipoEsp;
        }

        /// <summary>
        /// Opens Form_Parametri_Wbs for the first element of the current Revit selection only, and
        /// also stores that element in RRD.Istanza. It returns ParametroSelezionato when the dialog
        /// ends with OK and that value is non-empty. Any other outcome for that element returns the
        /// localised Str(1156), and an empty selection returns "".
        /// </summary>
        public static string Seleziona_Parametri_WBS()
        {
            string Valore = "";
            ICollection<Autodesk.Revit.DB.ElementId> ids = RRD.Revit.UIDoc.Selection.GetElementIds();
            foreach (Autodesk.Revit.DB.ElementId sel in ids)
            {
                // The assignment inside the constructor call sets RRD.Istanza to the element
                // before the form is built.
                KernelMisurazioni.Form_Parametri_Wbs a = new KernelMisurazioni.Form_Parametri_Wbs(RRD.Istanza = RRD.Revit.UIDoc.Document.GetElement(sel));
                if (a.ShowDialog() == DialogResult.OK)
                {
                    Valore = Dichiarazioni_Globali.ParametroSelezionato;
                }
                if (Valore != "")
                {
                    break;
                }

                Valore = Kernel_Lingua.cl.Str(1156);
                break;
            }
            return Valore;
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public static string Visualizza_ToolTips_Lt(string Default)
        {
            return Default;
        }

        public static void Gestione_LT(Form Dcl, string Dcl_Caption, string Caption)
        {
        }
    }
}
