/*
 * Holds shared localisation data as static fields of the partial class cl: five string arrays, one
 * per language, plus single strings for labels, parameter names and match prefixes. The arrays are
 * allocated with Qta_Righe_In_Matrice slots each, all null, when the type is first used, and
 * nothing in this part fills them. The remaining fields are initialised with fixed Italian text or
 * with empty strings. Since every member is static and mutable, the values are one process-wide
 * state, reached through the type name, that any code can overwrite.
 */
using System.Windows.Media.Imaging; // x immagini edificio

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB.ExtensibleStorage;

using Autodesk.Revit.DB.Architecture;

using System.Collections; //per gli arrayList
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Analysis;
using System.Windows; // X poter debug con MessageBox.Show
using System.Data.Sql; // x confronti stringhe su db access
using System.Data.OleDb;
using System.Windows.Forms; // X vedere directory
using System.Xml.Serialization; // XEntity
using System.Xml; //xml per generazione ifc
using Autodesk.Revit.DB.IFC;

using System.Text.RegularExpressions; //REGEX x estrarre il numero dalla path

using System.Data.SqlClient;
using System.Globalization;      // NumberStyles e CultureInfo


namespace Kernel_Lingua
{
    public partial class cl
    {
        /// <summary>
        /// The constructor does nothing, and no member here needs an instance, because every field
        /// is static.
        /// </summary>
        public cl()
        {
        }

        /// <summary>
        /// Size of every language array: the highest used index plus one, so with 5520 as the last
        /// index the arrays get 5521 slots, valid indices 0 to 5520. Static initialisers run in
        /// textual order within this declaration, so this line must stay above the arrays, or they
        /// would be built with length 0. The field is not readonly, but changing it later does not
        /// resize arrays already created.
        /// </summary>
        public static int Qta_Righe_In_Matrice = 5521;// e' l'indice relativo all'ultima stringa + 1 (cioè se l'ultima è la 5520, qta=5521)

        //Regole di scrittura
        //*************************
        //Le lunghezze delle matrici devono essere consistenti, entrambe pari a Qta_Righe_In_Matrice			  
        //*************************
        public static string[] Stringhe_Italiane = new string[Qta_Righe_In_Matrice];
        /// <summary>
        /// The five arrays match index for index only while all of them keep Qta_Righe_In_Matrice
        /// entries. Any slot never assigned stays null rather than empty, so reading it gives null.
        /// </summary>
        public static string[] Stringhe_Inglesi = new string[Qta_Righe_In_Matrice];
        public static string[] Stringhe_Francesi = new string[Qta_Righe_In_Matrice];
		public static string[] Stringhe_Tedesche = new string[Qta_Righe_In_Matrice];
        public static string[] Stringhe_Spagnole = new string[Qta_Righe_In_Matrice];
        
        /// <summary>
        /// Both start as empty strings and are plain public static fields, so their value is
        /// whatever was last assigned anywhere.
        /// </summary>
        public static string STR_NO_PIANO = "";
        public static string STR_NO_FASE = "";
       
        /// <summary>
        /// This whole group starts empty. Until some code assigns them, concatenating or comparing
        /// with them behaves as with "".
        /// </summary>
        public static string TestoSuper_Categorie = "";
        public static string TestoSuper_Categoria = "";
        public static string TestoCategorie = "";
        public static string TestoCategoria = "";
        public static string TestoSub_Categorie = "";
        public static string TestoSub_Categoria = "";
        public static string Prefisso_Categorie = "";
        public static string Prefisso_Categoria = "";
        public static string Prefisso_i_le = "";
        public static string Prefisso_il_la = "";
        public static string Testo_Tariffa = "";
        public static string Testo_Parti_Uguali = "";
        public static string Testo_Altezza = "";
        public static string Testo_UM = "";
        
        /// <summary>
        /// The "SbCat: " prefix is part of the stored value, so lookups must use the full text, not
        /// just the label after the colon.
        /// </summary>
        public static string SbCat = "SbCat: Piano di riferimento";
       
        /// <summary>
        /// Like SbCat, the "Cat: " prefix is stored inside the string.
        /// </summary>
        public static string Cat = "Cat: Edificio";
        
        /// <summary>
        /// Stored in lower case with a leading "01", so it equals neither Par_Tipo_A nor its
        /// lower-case form. A match against it works only on text lowered the same way and carrying
        /// that prefix.
        /// </summary>
        public static string Verifica_Parametro_Di_Tipo = "01a codice di tariffa ep"; //minuscolo
       
        /// <summary>
        /// The five Par_Tipo values are distinguished by their leading letter a to e followed by a
        /// space. The casing here is mixed, unlike Verifica_Parametro_Di_Tipo.
        /// </summary>
        public static string Par_Tipo_A = "a Codice di tariffa EP";
        public static string Par_Tipo_B = "b Descrizione sintetica";
        public static string Par_Tipo_C = "c Prezzo unitario";
        public static string Par_Tipo_D = "d Unità di misura";
        /// <summary>
        /// This one embeds a "SpCat: " marker after the letter, unlike the other four.
        /// </summary>
        public static string Par_Tipo_E = "e SpCat: Tabella B";

        /// <summary>
        /// A mixed-case prefix that ends with "($". The parenthesis and dollar sign are literal
        /// characters, not pattern syntax, unless some caller feeds the value to a regex.
        /// </summary>
        public static string Confronto_Ep_Strati = "Frm-EP-IdMat($";
        /// <summary>
        /// The lower-case twin of Confronto_Ep_Strati: lowering "Frm-EP-IdMat($" gives exactly this
        /// value. The pair lets a caller test raw text against one and lowered text against the
        /// other.
        /// </summary>
        public static string Prefisso_Ep_Strati= "frm-ep-idmat($"; //minuscolo

        //******************************************************
        // ELEMENTI DEL SM
        //ELENCO CATEGORIE MODELLER
        //******************************************************
        public static string st012 = "Muri";
        /// <summary>
        /// The model-category labels run in this block from st012 to st1007. The numeric suffixes
        /// are not contiguous, so code cannot step through them by number.
        /// </summary>
        public static string st013 = "Porte";
        public static string st014 = "Finestre";
        public static string st015 = "Solette";
        public static string st016 = "Tetti";
        public static string st017 = "Scale";
        public static string st018 = "Ringhiere";
        public static string st019 = "Rampe inclinate";
        public static string st020 = "Pilastri";
        public static string st021 = "Arredi";
        public static string st022 = "Verde";
        public static string st023 = "Pilastri strutturali";
        public static string st024 = "Bordi solaio";
        public static string st025 = "Locali";
        public static string st026 = "Fondazioni strutturali";
        public static string st027 = "Telaio strutturale";
        public static string st028 = "Sistemi di travi strutturali";
        public static string st029 = "Sistemi di facciata continua";
        public static string st030 = "Piastre";
        public static string st031 = "Ancoraggi";
        public static string st032 = "Isolamenti condotti";
        public static string st033 = "Rivestimenti condotti";
        public static string st034 = "Isolamenti tubazioni";
        public static string st035 = "Muri sovrapposti";
        public static string st036 = "Dispositivi telefonici";
        public static string st037 = "Dispositivi di illuminazione";
        public static string st038 = "Linee";
        public static string st047 = "Fondazione muro";
        public static string st048 = "Controsoffitti";
        public static string st049 = "Passerelle";
        public static string st050 = "Condotto";
        public static string st051 = "Tubazione";
        public static string st052 = "Tubi protettivi";
        public static string st053 = "Raccordi passerella";
        public static string st054 = "Raccordi tubazione";
        public static string st055 = "Apparecchi idraulici";
        public static string st056 = "Raccordi condotto";
        public static string st057 = "Bocchettoni";
        public static string st058 = "Attrezzatura meccanica";
        public static string st059 = "Raccordi tubo protettivo";
        public static string st060 = "Modelli generici";
        public static string st061 = "Sistemi di arredo";
        public static string st062 = "Pannelli di facciata continua";
        public static string st063 = "Montanti della facciata continua";
        public static string st064 = "Fasce";
        public static string st065 = "Grondaie";
        public static string st066 = "Intradossi tetto";
        public static string st067 = "Materiali";
        public static string st068 = "Apparecchi elettrici";
        public static string st069 = "Dispositivi dati";
        public static string st070 = "Dispositivi chiamata infermiera";
        public static string st071 = "Dispositivi di comunicazione";
        public static string st072 = "Dispositivi di sicurezza";
        public static string st073 = "Dispositivi allarme incendio";
        public static string st074 = "Attrezzatura elettrica";
        public static string st075 = "Apparecchi per illuminazione";
        public static string st076 = "Accessori per tubazioni";
        public static string st077 = "Condotto flessibile";
        public static string st078 = "Attrezzature speciali";
        public static string st079 = "Arredi fissi";
        public static string st080 = "Armatura strutturale";
        public static string st081 = "Stratigrafia";
        public static string st082 = "Estrusioni muro";
        public static string st083 = "Massa";
        public static string st084 = "Scanalature";
        public static string st085 = "Piattaforme";
        public static string st086 = "Topografia";
        public static string st087 = "Vani";
        public static string st088 = "Barra armatura";
        public static string st089 = "Aree";
        public static string st090 = "Zone riscaldamento, ventilazione e aria condizionata";
        public static string st091 = "Armatura su area strutturale";
        public static string st092 = "Tubazioni flessibili";
        public static string st093 = "Estintori";
        public static string st094 = "Accessori per condotti";
        public static string st095 = "Gruppi di modello";
        public static string st096 = "Scala multipiano";
        public static string st097 = "Dividi superficie";
        public static string st098 = "Posti auto";
        public static string st099 = "Planimetria";
        public static string st100 = "Protezione antincendio";
        public static string st1000 = "Collegamenti strutturali";
        public static string st1001 = "Aperture";
        public static string st1002 = "Segnaletica";
        public static string st1003 = "Assiemi";
        public static string st1004 = "Irrigidimenti strutturali";
        public static string st1005 = "Solido topografico";
        public static string st1006 = "Circuiti elettrici";
        public static string st1007 = "Cavi";

        //******************************************************
		// ELEMENTI ANNOTAZIONE
        //ELENCO SOTTO CATEGORIE ANNOTAZIONE
        //******************************************************
        public static string st200 = "Linea";
        /// <summary>
        /// Labels for annotation subtypes, following the same naming pattern as the category block
        /// above.
        /// </summary>
        public static string st201 = "Polilinea 2D";
        public static string st202 = "Polilinea 3D";
        public static string st203 = "Spline 2D";
        public static string st204 = "Cerchio";
        public static string st205 = "Arco";
        public static string st206 = "Regione 2D";
        public static string st207 = "Blocco";
        public static string st208 = "Solido 3D";
        public static string st209 = "Ellisse";
        public static string st210 = "Tratteggio";
        public static string st211 = "Punto";
        public static string st212 = "Faccia 3D";

        //******************************************************
		// ELEMENTI SISTEMI
        //******************************************************
		        public static string st300 = "Condotta in pressione";
        /// <summary>
        /// Labels for system elements. Note that st302 holds "Superfice", spelled differently from
        /// "Superficie" in st308 and st317, so an exact comparison treats the two as different
        /// text.
        /// </summary>
        public static string st301 = "Definizione Percorso";
        public static string st302 = "Superfice";
        public static string st303 = "Condotta";
        public static string st304 = "Giunto";
        public static string st305 = "Apparecchiatura";
        public static string st306 = "Pozzetto";
        public static string st308 = "Superficie Volumetrica";
		/// <summary>
		/// From here on each value is wrapped in dollar signs, and the signs belong to the stored
		/// text. An exact comparison therefore has to include them.
		/// </summary>
		public static string st309 = "$Fattore di sterro$";
		public static string st310 = "$Fattore di riporto$";
		public static string st311 = "$Volume di sterro (regolata)$";
		public static string st312 = "$Volume di riempimento (regolata)$";
		public static string st313 = "$Volume netto (regolata) <Riporto>$";
		public static string st314 = "$Volume di sterro (non regolata)$";
		public static string st315 = "$Volume di riempimento (non regolata)$";
		public static string st316 = "$Volume netto (non regolata) <Riporto>$";		
		
		/// <summary>
		/// These two area labels keep the same dollar-sign wrapping as the volume and factor labels
		/// above.
		/// </summary>
		public static string st317 = "$Area superficie 2D$";
		public static string st318 = "$Area superficie 3D$";

	    
    }

}
