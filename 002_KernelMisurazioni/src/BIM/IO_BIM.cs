using Kernel;
using System.Windows.Forms;

namespace BIM
{
    /// <summary>
    /// Process-wide settings, licence fields and names. Every member is static, so a value set
    /// anywhere in the add-in is seen by every other part for as long as the assembly stays loaded.
    /// </summary>
    class IO_BIM
    {

        /// <summary>
        /// Costanti del processo corrente
        /// </summary>
        public const string BIM_Interop = "Revit";
        public const string FileIcona = "ElvoLor.ico";
        /// <summary>
        /// Ends in a backslash so a subkey name can be appended straight on. Parametro64 repeats
        /// this path after "/p ", so change both together.
        /// </summary>
        public const string KeyPrimaria = "Software\\ElvoLor\\ElvoLor\\";
        public const string KeySecondaria = "Software\\ElvoLor\\ElvoLor\\25";
        public const string Parametro64 = "/p Software\\ElvoLor\\ElvoLor\\";
        public const string NomeChiave = "ElvoLor";
        public const string IdProdotto = "ElvoLor";
        public const string NomeAzienda = "ElvoLor";
        public const string GdPr = "https://www.vendor.example/informativa-privacy//";

        // Siti internet
        public const string SitoInternet_Buy_It = "https://shop.vendor.example/";
        public const string SitoInternet_Buy_En = "https://shop.vendor.example/";
        public const string SitoInternet_Buy_Es = "https://shop.vendor.example/";
        public const string SitoInternet_Buy_Fr = "https://shop.vendor.example/";
        public const string SitoInternet_Buy_De = "https://shop.vendor.example/";
        public const string Cronologia_It = "https://shop.vendor.example/";
        public const string Cronologia_En = "https://shop.vendor.example/";
        public const string Cronologia_Es = "https://shop.vendor.example/";
        public const string Cronologia_Fr = "https://shop.vendor.example/";
        public const string Cronologia_De = "https://shop.vendor.example/";
        public const string CanaleYouTube = "https://shop.vendor.example/";

        public const string TeamViewer_Exe = "";

        public const int LunghezzaDll = 17;

        /// <summary>
        /// Starts false each time the add-in loads, until it is set elsewhere.
        /// </summary>
        public static bool AutorizzatoAlComputo = false; // Flag di autorizzazione all'esecuzione di calcoli ed elaborazioni
        public static string CurrentCompany = ""; // Azienda proprietaria della licenza d'uso
        public static string CompanyId = ""; // Id dell'azienda dell'utente
        /// <summary>
        /// Null until a form is assigned, so check it before use.
        /// </summary>
        public static Form ControlloInPrimoPiano = null; // Controlli posti in primo piano

        // Metrico_Password
        public static string ModelTypeId_0 = ""; // Nome del file con scelte di dati policy (auto disattivante)
        public static string ModelTypeId_1 = ""; // Tipo di modello / ruolo della Licenza (Rhino3d, Revit Architecture...)
        public static string ModelTypeId_2 = ""; // Nome prezzario associato
        /// <summary>
        /// One manifest path per Revit release from 2017 to 2025, all in the shared ProgramData
        /// add-ins folder. Supporting a new release means adding another constant of the same
        /// shape.
        /// </summary>
        public const string FileAddinSeven2025 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2025\\ElvoLor.addin";
        public const string FileAddinSeven2024 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2024\\ElvoLor.addin";
        public const string FileAddinSeven2023 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2023\\ElvoLor.addin";
        public const string FileAddinSeven2022 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2022\\ElvoLor.addin";
        public const string FileAddinSeven2021 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2021\\ElvoLor.addin";
        public const string FileAddinSeven2020 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2020\\ElvoLor.addin";
        public const string FileAddinSeven2019 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2019\\ElvoLor.addin";
        public const string FileAddinSeven2018 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2018\\ElvoLor.addin";
        public const string FileAddinSeven2017 = "C:\\ProgramData\\Autodesk\\Revit\\Addins\\2017\\ElvoLor.addin";
        /// <summary>
        /// Integer code kept apart from the string fields ModelTypeId_0 to ModelTypeId_2. Only the
        /// values 0 to 4 have a meaning listed.
        /// </summary>
        public static int ModelTypeId = 0; // 0-AutoCAD, 1-Civil, 2-MAP, 3-MEP, 4-Riserve

        /// <summary>
        /// Costanti del programma
        /// </summary>
        public const string BIM_Product = "Revit";
        public const string NomeProdotto = "ElvoLor";

        public const string FileIni = "ElvoLor.ini";
        public const string FileLan = "ElvoLor.lan";
        public const string NomeDllprodotto = "ElvoLor.dll";

        public const string Modulo64 = "ElvoLor x 64.exe";
        public const string Processo64 = "ElvoLor x 64";
        public const string NomeBarraDegliStrumenti = "ElvoLor 25.0";
        public const string IconaPrincipale = "Apri ElvoLor\nRelease 25.0";

        /// <summary>
        /// Given without the leading dot. EXTKernelFile differs only in its capital first letter,
        /// so a rename has to touch both.
        /// </summary>
        public const string ExtKernelFile = "dei";
        public const string EXTKernelFile = "Dei";
        public const string FileConfigurazioni = "ElvoLor - Configurazioni Percorsi.xml";
        public const string FileCat = "ElvoLor.cat";
        public const string FileWbs = "ElvoLor.wbs";

        public const string Layer_IdEnt = "";
        public const string Stile_Di_Testo = "";
        public const string Font_Testo = "";

        public static string SN_888 = ""; // Numero di Serie della licenza valida installata sul computer
        public static string PIN_888 = ""; // Chiave di attivazione della licenza valida installata sul computer
        public static bool Flag_Concorrente = false; // Indica se si tratta di una licenza concorrente

        // Colore misurazioni
        public static string Colore_Misurazioni_R = "250";
        public static string Colore_Misurazioni_G = "255";
        public static string Colore_Misurazioni_B = "185";

        // Colore WBS
        public static string Colore_WBS_R = "250";
        public static string Colore_WBS_G = "235";
        public static string Colore_WBS_B = "215";

        // Colore stratificazioni
        public static string Colore_Stratificazioni_R = "230";
        public static string Colore_Stratificazioni_G = "255";
        public static string Colore_Stratificazioni_B = "255";

        // Colore detrazioni
        public static string Colore_Detrazioni_R = "255";
        public static string Colore_Detrazioni_G = "0";
        public static string Colore_Detrazioni_B = "0";

        // Colore Dati Impianti
        public static string Colore_MEP_R = "234";
        public static string Colore_MEP_G = "235";
        public static string Colore_MEP_B = "255";

        /// <summary>
        /// Defaults to white (255, 255, 255).
        /// </summary>
        public static string Color_r = "255";
        public static string Color_g = "255";
        public static string Color_b = "255";

        public static string Avvio64 = "nosplash";
        public static string FileLic = "ElvoLor.lic";
        /// <summary>
        /// All edition prefixes are three characters sharing the same first two, so only the last
        /// character tells them apart. Keep each one unique.
        /// </summary>
        public static string Prefisso = "wus";
        public static string Prefisso_Pro = "wup";
        public static string Prefisso_MEP = "wum";
        public static string Prefisso_IFC = "wui";
        public static string Prefisso_Full = "wuf";
        public static string Prefisso_All = "wua";
        public static string Prefisso_MEP_IFC = "wub";
        public static string Prefisso_Pro_IFC = "wuc";

        public static string VersioneVerifica = "aF";
        public static string PrefissoKey = "203428";

        // E-Mail e recapito telefonico
        public static string SitoInternet = "https://shop.vendor.example/prezzari.php";
        public static string SitoInternet_Update = "https://shop.vendor.example/prezzari.php";
        public static string Indirizzo_E_Mail = "abbonamenti@vendor.example";
        public static string Rif_Tel = "+39 00 - 00.000.00";
        public static string IstanzaID = "";
        public static string LanguageID = "";

        public static string Codice_Progetto = ""; // Codice del progetto selezionato
        public static string Descrizione_Progetto = ""; // Descrizione del progetto selezionato
        public static string Ultimo_Codice_Progetto = ""; // Codice dell'ultimo progetto utilizzato
        public static string Ultimo_ID_Progetto = ""; // ID dell'ultimo progetto utilizzato
        public static string Id_Progetto = ""; // ID progetto corrente ***

        public static string Codice_Preventivo = ""; // Codice prezzario selezionato
        public static string Descrizione_Preventivo = ""; // Descrizione prezzario selezionato
        public static string Ultimo_Codice_Preventivo = ""; // Ultimo codice prezzario utilizzato
        public static string Ultimo_ID_Preventivo = ""; // Id ultimo prezzario utilizzato

        public static string Credenziali_TS_Licenza = ""; // Istanza Licenza teamviewer
        public static string Credenziali_TS_E_Mail = ""; // Istanza E-Mail di registrazione Teamviewer
        public static string Credenziali_TS_Pw = ""; // Istanza Password Teamviewer x 64
        public static string Manuale = "ElvoLor - Manuale.pdf";

        public static string Prefisso_Abachi_Materiali = "ElvoLor";
        /// <summary>
        /// Must match the "25.0" in NomeBarraDegliStrumenti and IconaPrincipale and the "25" in
        /// KeySecondaria. None of them is derived from another.
        /// </summary>
        public static string VerProdotto = "25.0"; // Costante Versione

        /// <summary>
        /// Held as a 32-bit int. 0 means no host window has been stored yet.
        /// </summary>
        public static int Hwnd_Revit = 0; // Hwnd del prodotto padre

        /// <summary>
        /// Windows Forms timers, created stopped when the class is first touched. Their Tick
        /// handlers run only while the creating thread pumps messages.
        /// </summary>
        public static System.Windows.Forms.Timer MyNewTimer = new System.Windows.Forms.Timer();
        public static System.Windows.Forms.Timer MyNewTimerLic = new System.Windows.Forms.Timer();

        public static bool Flag_Login = false;
        public static string Default_Raggruppatore_1 = "";
        public static string Default_Raggruppatore_2 = "";
        public static string Default_Raggruppatore_3 = "";
        /// <summary>
        /// Culture name in language-region form, as in "it-IT".
        /// </summary>
        public static string Lingua_Listino = "it-IT";
        public static string Id_Preventivo = ""; // Istanza del preventivo corrente durante le elaborazioni

        public static string Processo_Da_Gestire = "Office"; // Processo che prosegue alcune configurazioni
        public static bool Prodotto_Da_Autorizzare = false; // Il prodotto si deve autorizzare ed abbiamo estremi sufficienti
    }
}
