/*
 * Turns the text of a measurement rule into a concrete expression for one Revit element:
 * Scomponi_Formula walks the rule one character at a time, copies plain characters, swaps each
 * "$Var$" token for a Fo* field of this partial form class, and swaps each parameter token for the
 * value that LeggiValoreParametro reads from the element or its type. Numeric Fo* values go
 * through Arrotonda, so they carry the decimal count in Dichiarazioni_Globali.NDecExp. The Fo*
 * fields are read as they stand, so they must already hold the element's data when
 * Scomponi_Formula runs. The class also holds per-form counters and static WBS strings.
 */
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

        /// <summary>
        /// Static, so these four strings belong to the class and are shared by every Form_ElEntExp
        /// instance rather than kept per form.
        /// </summary>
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
            // Solo_Tipo is read before the prefix is stripped, because stripping removes the only
            // sign of the "$$t$" form.
            bool Solo_Tipo = Nome.StartsWith("$$t$");
            if (Nome.StartsWith("$$p$") || Nome.StartsWith("$$t$")) Nome = Nome.Substring(4);
            // For example, "$$p$Spessore$$" loses its 4-character prefix and its 2-character
            // suffix and leaves "Spessore"; names are compared trimmed on both sides.
            if (Nome.EndsWith("$$")) Nome = Nome.Substring(0, Nome.Length - 2);
            Nome = Nome.Trim();
            if (Nome == "") return "";

            Element Tipo = null;
            // The type element is looked up once and serves both branches: counting and the type
            // fallback.
            if (Elem.Document != null && Elem.GetTypeId() != null) Tipo = Elem.Document.GetElement(Elem.GetTypeId());

            if (Conta_Occorrenze)
            {
                int Qta = 0;
                // Every match is counted, so a name found once on the instance and once on the
                // type gives "2".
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
            // AsValueString gives the display form with units; any exception is swallowed and the
            // raw AsString is tried next.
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
            string Risultato = "";
            while (nome.Length > 0)
            {
                if (Dichiarazioni_Globali.VbMid(nome, 1, 1) == "$")
                {
                    nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
                    int PosizioneDollaro = Dichiarazioni_Globali.VbInStr(1, nome, "$");
                    string Token = "$" + Dichiarazioni_Globali.VbMid(nome, 1, PosizioneDollaro);
                    if (Token.Length > 1 && Token.Substring(0, 2) == "$$")
                    {
                        int Fine = nome.IndexOf("$$", 1);
                        // With no closing "$$" the loop stops here, and the result keeps only the
                        // text built so far.
                        if (Fine < 0) break;
                        // The token is rebuilt with its "$$" ends so LeggiValoreParametro can
                        // strip them again. For "$$p$Spessore$$", nome is "$p$Spessore$$", Fine is
                        // 11 and the argument is "$$p$Spessore$$".
                        string Valore = LeggiValoreParametro("$$" + nome.Substring(1, Fine - 1) + "$$", Elem, false, false);
                        if (Sopprimi_Spazi) Valore = Valore.Replace(" ", "");
                        if (Punteggiatura) Valore = Valore.Replace(".", ",");
                        Risultato += Valore;
                        // This keeps the last "$" of the closing pair: in the example nome becomes
                        // "$", and the shared step after the switch drops it, because
                        // PosizioneDollaro is 1 here.
                        nome = nome.Substring(Fine + 1);
                    }
                    else
                    {
                        // There is no default case, so a "$Word$" token not listed here adds
                        // nothing and disappears from the result.
                        switch (Token)
                        {
                            case "$IdEn$": Risultato += FoIdEn; break;
                            case "$NTip$": Risultato += FoNTip; break;
                            case "$NmMs$": Risultato += FoNmMs; break;
                            case "$NtMs$": Risultato += FoNtMs; break;
                            case "$Lung$": Risultato += Arrotonda(FoLung); break;
                            case "$Larg$": Risultato += Arrotonda(FoLarg); break;
                            case "$H$": Risultato += Arrotonda(FoAlte); break;
                            case "$Sp$": Risultato += Arrotonda(FoSpes); break;
                            case "$Area$": Risultato += Arrotonda(FoArea); break;
                            case "$Arealorda$": Risultato += Arrotonda(FoAreaLorda); break;
                            case "$Vol$":
                            case "$Volume$": Risultato += Arrotonda(FoVolu); break;
                            case "$Volumelordo$": Risultato += Arrotonda(FoVoluLordo); break;
                            // AreaFor, PrmFor and AreaErone, like the identifier and name tokens,
                            // are appended as stored, without Arrotonda.
                            case "$AreaFor$": Risultato += FoArFo; break;
                            case "$Circonferenza$":
                            case "$Prm$": Risultato += Arrotonda(FoPeri); break;
                            case "$PrmFor$": Risultato += FoPeFo; break;
                            case "$IdStileMuro$": Risultato = Risultato + "Stile Muro " + FoIdMu; break;
                            case "$SpesMuroIn$": Risultato += Arrotonda(FoSpMu); break;
                            case "$Rg$": Risultato += Arrotonda(FoRagg); break;
                            case "$Dm$": Risultato += Arrotonda(FoDiam); break;
                            case "$SogLung$":
                            case "$SogLungE$":
                            case "$SpFi$": Risultato += Arrotonda(FoSLuE); break;
                            case "$SogLarg$":
                            case "$SogLargE$":
                            case "$SpMa$": Risultato += Arrotonda(FoSLaE); break;
                            case "$SogSpes$":
                            case "$SogSpesE$":
                            case "$SpSg$": Risultato += Arrotonda(FoSSpE); break;
                            case "$SogLungI$": Risultato += Arrotonda(FoSLuI); break;
                            case "$SogLargI$": Risultato += Arrotonda(FoSLaI); break;
                            case "$SogSpesI$": Risultato += Arrotonda(FoSSpI); break;
                            case "$HDav$":
                            case "$NAlz$": Risultato += Arrotonda(FoAlDa); break;
                            case "$AreaErone$": Risultato += FoArEr; break;
                            case "$NomeVano$":
                            case "$NProg$": Risultato += FoNoVa; break;
                            case "$NomeFam$": Risultato += FoNoSt; break;
                            case "$NMat$": Risultato += FoMat; break;
                            case "$NomeFamMuro$": Risultato += FoNSMu; break;
                        }
                    }
                    // For "$Lung$*2", nome is "Lung$*2" and PosizioneDollaro is 5, so Token is
                    // "$Lung$" and nome continues from "*2", which is then copied one character at
                    // a time.
                    nome = Dichiarazioni_Globali.VbMid(nome, PosizioneDollaro + 1, -1);
                }
                else
                {
                    Risultato += Dichiarazioni_Globali.VbMid(nome, 1, 1);
                    nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
                }
            }
            return Risultato;
        }

        private static string Arrotonda(double Valore)
        {
            // The double goes to ArrotondaSTR as text produced by ToString, so that text follows
            // the current culture's decimal separator.
            return Dichiarazioni_Globali.ArrotondaSTR(Valore.ToString(), Dichiarazioni_Globali.NDecExp);
        }
    }
}
