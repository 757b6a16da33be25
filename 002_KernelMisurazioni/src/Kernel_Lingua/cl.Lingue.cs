/*
 * Holds the text tables for five languages and picks one per lookup from the first two letters of
 * Dichiarazioni_Globali.Codice_Lingua. Assegnazione_Matrici_Lingue must run before Str is useful.
 * Its first run fills the Italian table from the text file and copies Italian into every
 * untranslated slot of the other four tables. Each run sets the language code if it is still empty
 * and recomputes the derived label fields.
 */
using System.IO;
using KernelDichiarazioni;

namespace Kernel_Lingua
{
    public partial class cl
    {
        /// <summary>
        /// The Italian table in the install folder: one "index&lt;TAB&gt;text" line per index, "\n"
        /// standing for a line break inside the text.
        /// </summary>
        public static string File_Testi = "ElvoLor - Testi it-IT.txt";

        /// <summary>
        /// Set before the file is read, so every later call skips loading.
        /// </summary>
        private static bool Matrici_Caricate = false;

        public static string Str(int Indice)
        {
            string[] Matrice = Stringhe_Italiane;
            // "en-GB" selects English. A code shorter than two characters, or with any prefix
            // other than en/fr/de/es, selects Italian.
            string Lingua = Dichiarazioni_Globali.Codice_Lingua.Length >= 2 ? Dichiarazioni_Globali.Codice_Lingua.Substring(0, 2) : "it";
            if (Lingua == "en") Matrice = Stringhe_Inglesi;
            if (Lingua == "fr") Matrice = Stringhe_Francesi;
            if (Lingua == "de") Matrice = Stringhe_Tedesche;
            if (Lingua == "es") Matrice = Stringhe_Spagnole;
            // An empty slot returns "". An index outside the table throws
            // IndexOutOfRangeException.
            return Matrice[Indice] ?? "";
        }

        /// <summary>
        /// Loads the tables once; the languages without a translation get the Italian text. Sets
        /// Codice_Lingua from the last line of ElvoLor.lan when it is still empty, and the labels
        /// derived from the table in that language.
        /// </summary>
        public static void Assegnazione_Matrici_Lingue()
        {
            string Percorso = RRD.SetPrgPath();
            if (!Matrici_Caricate)
            {
                Matrici_Caricate = true;
                if (File.Exists(Percorso + File_Testi))
                {
                    foreach (string Riga in File.ReadAllLines(Percorso + File_Testi))
                    {
                        int Tab = Riga.IndexOf('\t');
                        int Indice;
                        // Lines with no tab after a non-empty prefix, with a non-numeric prefix,
                        // or with an out-of-range index are skipped. A repeated index keeps the
                        // later line.
                        if (Tab > 0 && int.TryParse(Riga.Substring(0, Tab), out Indice) && Indice >= 0 && Indice < Qta_Righe_In_Matrice)
                        {
                            // The two characters backslash-n become a real line break, so
                            // "12\tCiao\nMondo" in the file stores "Ciao", a break, then "Mondo"
                            // at index 12.
                            Stringhe_Italiane[Indice] = Riga.Substring(Tab + 1).Replace("\\n", "\n");
                        }
                    }
                }
                // Translations already present are kept. Only null slots receive the Italian text,
                // including Italian slots that are themselves null.
                for (int i = 0; i < Qta_Righe_In_Matrice; i++)
                {
                    Stringhe_Inglesi[i] = Stringhe_Inglesi[i] ?? Stringhe_Italiane[i];
                    Stringhe_Francesi[i] = Stringhe_Francesi[i] ?? Stringhe_Italiane[i];
                    Stringhe_Tedesche[i] = Stringhe_Tedesche[i] ?? Stringhe_Italiane[i];
                    Stringhe_Spagnole[i] = Stringhe_Spagnole[i] ?? Stringhe_Italiane[i];
                }
            }
            if (Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Dichiarazioni_Globali.Codice_Lingua = "it-IT";
                if (File.Exists(Percorso + "ElvoLor.lan"))
                {
                    foreach (string Riga in File.ReadAllLines(Percorso + "ElvoLor.lan"))
                    {
                        // Every line overwrites the code, so the trimmed last line wins. An empty
                        // file leaves "it-IT".
                        Dichiarazioni_Globali.Codice_Lingua = Riga.Trim();
                    }
                }
            }
            // These run on every call, so after a language change they follow the new code.
            TestoSuper_Categoria = Str(1212);
            TestoCategoria = Str(1213);
            TestoSub_Categoria = Str(1214);
            TestoSuper_Categorie = Str(5512);
            TestoCategorie = Str(5513);
            TestoSub_Categorie = Str(5514);
            STR_NO_PIANO = Str(5515);
            STR_NO_FASE = Str(5516);
            Prefisso_i_le = Prefisso_Categorie = Str(5517);
            Prefisso_il_la = Prefisso_Categoria = Str(5518);
            Testo_Tariffa = Str(1211);
            Testo_Parti_Uguali = Str(1217);
            Testo_Altezza = Str(1220);
            Testo_UM = Str(1999);
        }
    }
}
