/*
 * Serves as a static holder for data read from drawing entities: article code, description, unit,
 * price list, network and pipe dimensions, cover depths, and surface and volume results, plus a
 * fixed parameter table. Every field is static, so all callers share one copy and see each other's
 * writes. Each method takes an entity, parameters or file names and returns a fixed value (an
 * empty string, an empty array, false or nothing) without reading its arguments.
 */
using System;

namespace BIM
{
    class AutoCAD
    {
        /// <summary>
        /// String fields start as empty strings and numeric ones at 0, so a read before any
        /// assignment gives these values rather than null.
        /// </summary>
        public static string Codice_Art = "";
        public static string Descrizione_Art = "";
        public static string UM_Art = "";
        public static string Listino = "";
        public static double FoLung3D = 0;
        public static string NomeRete = "";
        public static string Descrizione = "";
        public static double Dimensione = 0;
        public static string Nome = "";
        public static double DiaInt = 0;
        public static double DiaEst = 0;
        public static string NomeStile = "";
        public static int Importo_a_Zero = 0;
        public static int Ricoprimento_Finale = 0;
        public static int Ricoprimento_Iniziale = 0;
        public static int Altezza_da_bordo_a_fondo = 0;
        public static double Diametro_condotta_interna_o_Larghezza = 0;
        public static double Altezza_condotta_interna = 0;
        public static double Triangoli = 0;
        public static double Vertici = 0;

        /// <summary>
        /// These surface and volume fields have no initializer, so they hold 0.0 until assigned.
        /// </summary>
        public static double Area_Superficie_2D;
        public static double Area_Superficie_3D;
        public static double Fattore_Di_Sterro;
        public static double Fattore_Di_Riporto;
        public static double Volume_Di_Sterro_Regolata;
        public static double Volume_Di_Riempimento_Regolata;
        public static double Volume_Netto_Regolata;
        public static double Volume_Di_Sterro_Non_Regolata;
        public static double Volume_Di_Riempimento_Non_Regolata;
        public static double Volume_Netto_Non_Regolata;

        /// <summary>
        /// Rec_Par is a value type, so assigning Tbl_Par[i].Nome_Par changes the array slot
        /// directly, while copying an element into a local variable and editing it leaves the table
        /// unchanged.
        /// </summary>
        public struct Rec_Par
        {
            public int Id_Par;
            public string Nome_Par;
            public string Valore_Par;
        }

        /// <summary>
        /// The table has a fixed 20 slots (indices 0 to 19), and index 20 throws
        /// IndexOutOfRangeException. Unset slots hold Id_Par 0 and null strings.
        /// </summary>
        public static Rec_Par[] Tbl_Par = new Rec_Par[20];

        /// <summary>
        /// Returns an empty string without touching Elem, so a null entity is accepted. The other
        /// CarVar_ methods below behave the same way.
        /// </summary>
        public static string CarVar_AECC_TIN_VOLUME_SURFACE(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_CORRIDOR(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_PRESSUREPIPE(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_TIN_SURFACE(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_PIPE(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_FITTING(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_APPURTENANCE(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string CarVar_AECC_STRUCTURE(Autodesk.AutoCAD.DatabaseServices.Entity Elem)
        {
            return "";
        }

        public static string LeggiParametri(bool Par1, string Par2)
        {
            return "";
        }

        public static string LeggiDescrizione()
        {
            return "";
        }

        /// <summary>
        /// Returns a new zero-length array on each call, so callers can loop over it without a null
        /// check.
        /// </summary>
        public static string[] VerificaListino()
        {
            return new string[0];
        }

        /// <summary>
        /// Returns false whatever paths or names are passed.
        /// </summary>
        public static bool LeggiFileCosto(string Par1, string Par2)
        {
            return false;
        }

        public static string LeggiFamiglia(System.Object Ent)
        {
            return "";
        }

        /// <summary>
        /// Returns at once without changing any state.
        /// </summary>
        public static void Evidenzia_Entità_Cad()
        {
            return;
        }
    }
}
