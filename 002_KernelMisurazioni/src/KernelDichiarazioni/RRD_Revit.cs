using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace KernelDichiarazioni
{
    /// <summary>
    /// Host-side services: the selection, categories and families, parameters and the reader of
    /// the project's .dei file.
    /// </summary>
    public class RRD_Revit
    {
        public static ICollection<ElementId> SelezioneAttiva;

        public static double Mat_Spessore_Strato = 0;
        public static double Mat_Spessore_Muro = 0;
        public static int Mat_Qta_Strati = 0;
        public static int Mat_Prog_Strato = 0;
        public static long Mat_Id_Materiale = 0;
        public static string Mat_Nome_Materiale = "";
        public static string Mat_Funzione_Strato = "";

        /// <summary>
        /// Name of the element's category, "" when it has none.
        /// </summary>
        public static string CalcCat(Element Elemento)
        {
            if (Elemento.Category == null)
            {
                return "";
            }
            return Elemento.Category.Name;
        }

        /// <summary>
        /// Name of the element's type, which the family rules are linked to; "" without a type.
        /// </summary>
        public static string TrovaFamiglia(string Categoria, Element Elemento)
        {
            Element Tipo = Elemento.Document.GetElement(Elemento.GetTypeId());
            if (Tipo == null)
            {
                return "";
            }
            return Tipo.Name;
        }

        public static string Traduci(string TipoEntita, bool Verso)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Opens the parameter picker on RRD.Istanza and returns the chosen parameter ("p$" and
        /// its name), "" when none is chosen.
        /// </summary>
        public static string LeggiParametri(bool Tariffa, string Valori, bool IFC, bool MagiCAD, bool Istanza, bool Tipo)
        {
            Dichiarazioni_Globali.ParametroSelezionato = "";
            Dichiarazioni_Globali.ValoreParametroSelezionato = "";
            Kernel.Form_Parametri Dialogo = new Kernel.Form_Parametri(Tariffa, IFC, MagiCAD, Istanza, Tipo);
            if (Dialogo.ShowDialog() != DialogResult.OK)
            {
                Dichiarazioni_Globali.ParametroSelezionato = "";
                Dichiarazioni_Globali.ValoreParametroSelezionato = "";
            }
            return Dichiarazioni_Globali.ParametroSelezionato;
        }

        /// <summary>
        /// Writes Valore into the element's parameter NomeParametro; false when the element has no
        /// such parameter.
        /// </summary>
        public static bool ScriviParametro(Element Elemento, string Gruppo, string NomeParametro, string Valore)
        {
            Parameter Parametro = Elemento.LookupParameter(NomeParametro);
            if (Parametro == null)
            {
                return false;
            }
            return Parametro.Set(Valore);
        }

        public static void Rimuovi_Parametri(string NomeFrm, string Tariffa, string DesBreve, string UnMisura, string Prezzo)
        {
            throw new NotImplementedException();
        }

        public static bool Seleziona_Parametri_MEP()
        {
            throw new NotImplementedException();
        }

        public static void Archivia_Valori_Form_Misurazioni(char Tipo, string IdEnt, DataGridView Griglia, TextBox Tariffa, TextBox DesSintetica, TextBox Prezzo, ComboBox UnMisura, ComboBox SuperCategorie)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the project's .dei file (the one Dichiarazioni_Globali.ScriviDatabase writes)
        /// into the tables, each row at its saved index. A missing file leaves the tables empty.
        /// Chiamante names the caller.
        /// </summary>
        public static bool LeggiDatabase_Revit(string Chiamante)
        {
            string NomeFile;
            if (Dichiarazioni_Globali.Workset_LeggiValori("R"))
            {
                NomeFile = Dichiarazioni_Globali.Workset_NomeFileRrf;
            }
            else
            {
                NomeFile = RRD.Revit.FilePath + RRD.Revit.FileName + ".dei";
            }
            Array.Clear(Dichiarazioni_Globali.TblEP, 0, Dichiarazioni_Globali.TblEP.Length);
            Array.Clear(Dichiarazioni_Globali.TblFrm, 0, Dichiarazioni_Globali.TblFrm.Length);
            Array.Clear(Dichiarazioni_Globali.TblCmpt, 0, Dichiarazioni_Globali.TblCmpt.Length);
            Dichiarazioni_Globali.MaxEP = 0L;
            Dichiarazioni_Globali.MaxFrm = 0L;
            Dichiarazioni_Globali.MaxCmpt = 0L;
            if (!File.Exists(NomeFile))
            {
                Dichiarazioni_Globali.FCarDb = true;
                return true;
            }
            try
            {
                string Tabella = "";
                foreach (string Letta in File.ReadLines(NomeFile))
                {
                    string Riga = Letta.Trim();
                    if (Riga == "<TblEP>" || Riga == "<TblFrm>" || Riga == "<TblCmpt>")
                    {
                        Tabella = Riga;
                        continue;
                    }
                    if (Riga == "</TblEP>" || Riga == "</TblFrm>" || Riga == "</TblCmpt>")
                    {
                        Tabella = "";
                        continue;
                    }
                    if (Tabella == "<TblEP>")
                    {
                        long i = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("i", Riga));
                        Dichiarazioni_Globali.TblEP[i].IdEP = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdEP", Riga));
                        Dichiarazioni_Globali.TblEP[i].Tariffa = Dichiarazioni_Globali.TrovaInXml("Tariffa", Riga);
                        Dichiarazioni_Globali.TblEP[i].DesSintetica = ACapo(Dichiarazioni_Globali.TrovaInXml("DesRidotta", Riga));
                        Dichiarazioni_Globali.TblEP[i].DesBreve = ACapo(Dichiarazioni_Globali.TrovaInXml("DesBreve", Riga));
                        Dichiarazioni_Globali.TblEP[i].DesEstesa = ACapo(Dichiarazioni_Globali.TrovaInXml("DesEstesa", Riga));
                        Dichiarazioni_Globali.TblEP[i].UnMisura = Dichiarazioni_Globali.TrovaInXml("UnMisura", Riga);
                        Dichiarazioni_Globali.TblEP[i].Prezzo1 = Dichiarazioni_Globali.TrovaInXml("Prezzo1", Riga);
                        Dichiarazioni_Globali.TblEP[i].TipoFormato = Dichiarazioni_Globali.TrovaInXml("TipoFormato", Riga);
                        Dichiarazioni_Globali.TblEP[i].Versione = Dichiarazioni_Globali.TrovaInXml("Versione", Riga);
                        Dichiarazioni_Globali.TblEP[i].FileNameDocumento = Dichiarazioni_Globali.TrovaInXml("FileNameDocumento", Riga);
                        Dichiarazioni_Globali.MaxEP = Math.Max(Dichiarazioni_Globali.MaxEP, i);
                    }
                    else if (Tabella == "<TblFrm>")
                    {
                        long i = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("i", Riga));
                        Dichiarazioni_Globali.TblFrm[i].IdFrm = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdFrm", Riga));
                        Dichiarazioni_Globali.TblFrm[i].IdEP = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdEP", Riga));
                        Dichiarazioni_Globali.TblFrm[i].NomeFrm = Dichiarazioni_Globali.TrovaInXml("NomeFrm", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Commento = Dichiarazioni_Globali.TrovaInXml("Commento", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Descrizione = ACapo(Dichiarazioni_Globali.TrovaInXml("Descrizione", Riga));
                        Dichiarazioni_Globali.TblFrm[i].PartiUguali = Dichiarazioni_Globali.TrovaInXml("PartiUguali", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Lunghezza = Dichiarazioni_Globali.TrovaInXml("Lunghezza", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Larghezza = Dichiarazioni_Globali.TrovaInXml("Larghezza", Riga);
                        Dichiarazioni_Globali.TblFrm[i].HPeso = Dichiarazioni_Globali.TrovaInXml("HPeso", Riga);
                        Dichiarazioni_Globali.TblFrm[i].FlagNeg = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("FlagNeg", Riga));
                        Dichiarazioni_Globali.TblFrm[i].Multiriga = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("Multiriga", Riga));
                        Dichiarazioni_Globali.TblFrm[i].TipoEntita = Dichiarazioni_Globali.TrovaInXml("TipoEntita", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Fase = Dichiarazioni_Globali.TrovaInXml("Fase", Riga);
                        Dichiarazioni_Globali.TblFrm[i].Intestazione = ACapo(Dichiarazioni_Globali.TrovaInXml("Intestazione", Riga));
                        Dichiarazioni_Globali.TblFrm[i].Detrazione_Strato = Convert.ToBoolean(Dichiarazioni_Globali.TrovaInXml("Detrazione_Strato", Riga));
                        Dichiarazioni_Globali.TblFrm[i].Condizioni = Dichiarazioni_Globali.TrovaInXml("Condizioni", Riga);
                        Dichiarazioni_Globali.MaxFrm = Math.Max(Dichiarazioni_Globali.MaxFrm, i);
                    }
                    else if (Tabella == "<TblCmpt>")
                    {
                        long i = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("i", Riga));
                        Dichiarazioni_Globali.TblCmpt[i].IdFrm = Convert.ToInt64(Dichiarazioni_Globali.TrovaInXml("IdFrm", Riga));
                        Dichiarazioni_Globali.TblCmpt[i].IdEnt = Dichiarazioni_Globali.TrovaInXml("IdEnt", Riga);
                        Dichiarazioni_Globali.TblCmpt[i].TipoEnt = Dichiarazioni_Globali.TrovaInXml("TipoEnt", Riga);
                        Dichiarazioni_Globali.TblCmpt[i].NumProgMis = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("NumProgMis", Riga));
                        Dichiarazioni_Globali.MaxCmpt = Math.Max(Dichiarazioni_Globali.MaxCmpt, i);
                    }
                    else if (Riga.StartsWith("<NomeComputo>"))
                    {
                        RRD.SetFileComputo(Dichiarazioni_Globali.TrovaInXml("NomeComputo", Riga));
                    }
                    else if (Riga.StartsWith("<Operatore>"))
                    {
                        Dichiarazioni_Globali.Operatore = Dichiarazioni_Globali.TrovaInXml("Operatore", Riga);
                    }
                    else if (Riga.StartsWith("<Comune>"))
                    {
                        Dichiarazioni_Globali.Comune = Dichiarazioni_Globali.TrovaInXml("Comune", Riga);
                    }
                    else if (Riga.StartsWith("<Provincia>"))
                    {
                        Dichiarazioni_Globali.Provincia = Dichiarazioni_Globali.TrovaInXml("Provincia", Riga);
                    }
                    else if (Riga.StartsWith("<Oggetto>"))
                    {
                        Dichiarazioni_Globali.Oggetto = Dichiarazioni_Globali.TrovaInXml("Oggetto", Riga);
                    }
                    else if (Riga.StartsWith("<Committente>"))
                    {
                        Dichiarazioni_Globali.Committente = Dichiarazioni_Globali.TrovaInXml("Committente", Riga);
                    }
                    else if (Riga.StartsWith("<ParteOpera>"))
                    {
                        Dichiarazioni_Globali.ParteOpera = Dichiarazioni_Globali.TrovaInXml("ParteOpera", Riga);
                    }
                    else if (Riga.StartsWith("<Impresa>"))
                    {
                        Dichiarazioni_Globali.Impresa = Dichiarazioni_Globali.TrovaInXml("Impresa", Riga);
                    }
                    else if (Riga.StartsWith("<Listino_1>"))
                    {
                        for (int n = 1; n <= 5; n++)
                        {
                            Dichiarazioni_Globali.FileRec[n] = Dichiarazioni_Globali.TrovaInXml("Listino_" + n, Riga);
                        }
                        Dichiarazioni_Globali.Sincronizza_SuperCapitoli = Dichiarazioni_Globali.TrovaInXml("Sincronizza_SuperCapitoli", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_Capitoli = Dichiarazioni_Globali.TrovaInXml("Sincronizza_Capitoli", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_SubCapitoli = Dichiarazioni_Globali.TrovaInXml("Sincronizza_SubCapitoli", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_IMDO = Dichiarazioni_Globali.TrovaInXml("Sincronizza_IMDO", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_IMAT = Dichiarazioni_Globali.TrovaInXml("Sincronizza_IMAT", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_IATT = Dichiarazioni_Globali.TrovaInXml("Sincronizza_IATT", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_ISIC = Dichiarazioni_Globali.TrovaInXml("Sincronizza_ISIC", Riga) == "1";
                        Dichiarazioni_Globali.Sincronizza_Analisi = Dichiarazioni_Globali.TrovaInXml("Sincronizza_Analisi", Riga) == "1";
                    }
                    else if (Riga.StartsWith("<ProgressivoSalvataggiEseguiti>"))
                    {
                        Dichiarazioni_Globali.Backup_rrf_Qta_Salvataggi_Eseguiti = Convert.ToInt32(Dichiarazioni_Globali.TrovaInXml("ProgressivoSalvataggiEseguiti", Riga));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(NomeFile + "\n\n" + ex.Message, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            Dichiarazioni_Globali.File_RRF_Corrente = NomeFile;
            Dichiarazioni_Globali.FCarDb = true;
            return true;
        }

        private static string ACapo(string Testo)
        {
            return Testo.Replace(Dichiarazioni_Globali.CarattereACapo, Environment.NewLine);
        }
    }
}
