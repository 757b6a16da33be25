using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using KernelDichiarazioni;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        public int Ciclo_i;
        public bool AvvisoFormatString;
        public long ProgVoce;
        public string StringaEpEsistenti = "";
        public string StringaMisurazioniEsistenti = "";

        static public string Old_Wbs_Super_Categoria;
        static public string Old_Wbs_Categoria;
        static public string Old_Wbs_Sub_Categoria;
        static public string Old_Codice_Wbs;

        public static string ElencoEntitaNonComputate = "";

        /// <summary>
        /// Reads the parameter named in a "$$p$Name$$" (instance, then type) or "$$t$Name$$" (type)
        /// token: the formatted value, else the text value, else "". With Conta_Occorrenze it
        /// returns instead how many instance and type parameters carry that name.
        /// </summary>
        public static string LeggiValoreParametro(string Parametro, Element Elem, bool Da_Wbs, bool Conta_Occorrenze)
        {
            if (Elem == null || Parametro == null) return "";

            string Nome = Parametro.Trim();
            bool Solo_Tipo = Nome.StartsWith("$$t$");
            if (Nome.StartsWith("$$p$") || Nome.StartsWith("$$t$")) Nome = Nome.Substring(4);
            if (Nome.EndsWith("$$")) Nome = Nome.Substring(0, Nome.Length - 2);
            Nome = Nome.Trim();
            if (Nome == "") return "";

            Element Tipo = null;
            if (Elem.Document != null && Elem.GetTypeId() != null) Tipo = Elem.Document.GetElement(Elem.GetTypeId());

            if (Conta_Occorrenze)
            {
                int Qta = 0;
                foreach (Parameter Par in Elem.Parameters) if (Par.Definition.Name.Trim() == Nome) Qta++;
                if (Tipo != null) foreach (Parameter Par in Tipo.Parameters) if (Par.Definition.Name.Trim() == Nome) Qta++;
                return Qta.ToString();
            }

            Parameter Trovato = null;
            if (!Solo_Tipo)
                foreach (Parameter Par in Elem.Parameters) if (Par.Definition.Name.Trim() == Nome) { Trovato = Par; break; }
            if (Trovato == null && Tipo != null)
                foreach (Parameter Par in Tipo.Parameters) if (Par.Definition.Name.Trim() == Nome) { Trovato = Par; break; }
            if (Trovato == null || !Trovato.HasValue) return "";

            string Valore = "";
            try { Valore = Trovato.AsValueString(); } catch { Valore = ""; }
            if (string.IsNullOrEmpty(Valore))
            {
                try { Valore = Trovato.AsString(); } catch { Valore = ""; }
            }
            return (Valore ?? "").Trim();
        }

        /// <summary>
        /// Revit twin of Scomponi_FormulaCAD: every "$Var$" token becomes the matching Fo* value of
        /// the element last read by CaricaVariabiliComputo, every "$$p$Name$$" / "$$t$Name$$" token
        /// the parameter's value (spaces dropped and "." made "," on request, as the quantity
        /// fields ask); other characters are copied unchanged.
        /// </summary>
        public string Scomponi_Formula(string nome, Element Elem, bool Sopprimi_Spazi, bool Punteggiatura)
        {
            string str1 = "";
            while (nome.Length > 0)
            {
                if (Dichiarazioni_Globali.VbMid(nome, 1, 1) == "$")
                {
                    nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
                    int num = Dichiarazioni_Globali.VbInStr(1, nome, "$");
                    string str2 = "$" + Dichiarazioni_Globali.VbMid(nome, 1, num);
                    if (str2.Length > 1 && str2.Substring(0, 2) == "$$")
                    {
                        int Fine = nome.IndexOf("$$", 1);
                        if (Fine < 0) break;
                        string Valore = LeggiValoreParametro("$$" + nome.Substring(1, Fine - 1) + "$$", Elem, false, false);
                        if (Sopprimi_Spazi) Valore = Valore.Replace(" ", "");
                        if (Punteggiatura) Valore = Valore.Replace(".", ",");
                        str1 += Valore;
                        nome = nome.Substring(Fine + 1);
                    }
                    else
                    {
                        switch (str2)
                        {
                            case "$IdEn$": str1 += FoIdEn; break;
                            case "$NTip$": str1 += FoNTip; break;
                            case "$NmMs$": str1 += FoNmMs; break;
                            case "$NtMs$": str1 += FoNtMs; break;
                            case "$Lung$": str1 += Arrotonda(FoLung); break;
                            case "$Larg$": str1 += Arrotonda(FoLarg); break;
                            case "$H$": str1 += Arrotonda(FoAlte); break;
                            case "$Sp$": str1 += Arrotonda(FoSpes); break;
                            case "$Area$": str1 += Arrotonda(FoArea); break;
                            case "$Arealorda$": str1 += Arrotonda(FoAreaLorda); break;
                            case "$Vol$":
                            case "$Volume$": str1 += Arrotonda(FoVolu); break;
                            case "$Volumelordo$": str1 += Arrotonda(FoVoluLordo); break;
                            case "$AreaFor$": str1 += FoArFo; break;
                            case "$Circonferenza$":
                            case "$Prm$": str1 += Arrotonda(FoPeri); break;
                            case "$PrmFor$": str1 += FoPeFo; break;
                            case "$IdStileMuro$": str1 = str1 + "Stile Muro " + FoIdMu; break;
                            case "$SpesMuroIn$": str1 += Arrotonda(FoSpMu); break;
                            case "$Rg$": str1 += Arrotonda(FoRagg); break;
                            case "$Dm$": str1 += Arrotonda(FoDiam); break;
                            case "$SogLung$":
                            case "$SogLungE$":
                            case "$SpFi$": str1 += Arrotonda(FoSLuE); break;
                            case "$SogLarg$":
                            case "$SogLargE$":
                            case "$SpMa$": str1 += Arrotonda(FoSLaE); break;
                            case "$SogSpes$":
                            case "$SogSpesE$":
                            case "$SpSg$": str1 += Arrotonda(FoSSpE); break;
                            case "$SogLungI$": str1 += Arrotonda(FoSLuI); break;
                            case "$SogLargI$": str1 += Arrotonda(FoSLaI); break;
                            case "$SogSpesI$": str1 += Arrotonda(FoSSpI); break;
                            case "$HDav$":
                            case "$NAlz$": str1 += Arrotonda(FoAlDa); break;
                            case "$AreaErone$": str1 += FoArEr; break;
                            case "$NomeVano$":
                            case "$NProg$": str1 += FoNoVa; break;
                            case "$NomeFam$": str1 += FoNoSt; break;
                            case "$NMat$": str1 += FoMat; break;
                            case "$NomeFamMuro$": str1 += FoNSMu; break;
                        }
                    }
                    nome = Dichiarazioni_Globali.VbMid(nome, num + 1, -1);
                }
                else
                {
                    str1 += Dichiarazioni_Globali.VbMid(nome, 1, 1);
                    nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
                }
            }
            return str1;
        }

        private static string Arrotonda(double Valore)
        {
            return Dichiarazioni_Globali.ArrotondaSTR(Valore.ToString(), Dichiarazioni_Globali.NDecExp);
        }
    }
}
