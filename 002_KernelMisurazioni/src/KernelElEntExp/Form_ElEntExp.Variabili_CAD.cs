/*
 * Turns a label formula into text for one CAD entity, and fills the values such a formula can
 * refer to. Each CarVarCAD_* method first calls CarVarCAD_Parametri_Comuni, which writes the
 * entity's color, layer, linetype, line weight, transparency, hyperlink and thickness into static
 * fields. The method then casts the entity to one CAD type and stores its measures in the form's
 * Fo fields. Scomponi_FormulaCAD later reads those fields and BIM.AutoCAD properties to replace
 * $...$ and $$ ... $$ tokens, copying all other characters unchanged, so the matching CarVarCAD_*
 * call must run on an entity before its formula is expanded. Entities whose type-specific read
 * throws are added to ElencoEntitaNonComputate and counted in ErrNuCarVar.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using KernelDichiarazioni;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace KernelElEntExp
{
  public partial class Form_ElEntExp : Form
  {
    /// <summary>
    /// Walks the formula from left to right, building Risultato. A character other than '$' is
    /// copied as it is, and a '$' starts a token whose value is appended in its place. Numeric
    /// values go through ArrotondaSTR with NDecExp decimals, while text values are appended
    /// unchanged. A token name that matches no case appends nothing, but the token is still
    /// consumed. Example: "L=$Lung$ m" gives "L=", then FoLung rounded, then " m".
    /// </summary>
    public string Scomponi_FormulaCAD(
      string nome,
      Entity Elem,
      bool Sopprimi_Spazi,
      bool Punteggiatura)
    {
      string Risultato = "";
      // Each pass takes either one copied character or one whole token off the front of nome, and
      // the loop stops once nome is empty.
      while (nome.Length > 0)
      {
        if (Dichiarazioni_Globali.VbMid(nome, 1, 1) == "$")
        {
          // Drops the leading '$' so that PosizioneDollaro below is the position of the closing '$'
          // of a single-dollar token, or of the second '$' of a "$$" opener.
          nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
          // PosizioneDollaro is 1-based, as VbMid expects, and is reused below to skip past the
          // token.
          int PosizioneDollaro = Dichiarazioni_Globali.VbInStr(1, nome, "$");
          // Token rebuilds the token with both dollars, e.g. "$Layer$", so it can be matched
          // whole in the switch on single-dollar tokens.
          string Token = "$" + Dichiarazioni_Globali.VbMid(nome, 1, PosizioneDollaro);
          // A double-dollar token has the form "$$ name $$": after the first '$' is dropped, nome
          // starts with "$", so Token starts with "$$".
          if (Token.StartsWith("$$", StringComparison.Ordinal))
          {
            // The name is read from index 3 of nome up to the first "$$" and then trimmed, so the
            // two characters after the "$$" opener are skipped. Example: the formula "$$  Nome $$
            // m" leaves nome as "$  Nome $$ m". IndexOf("$$") is 8, Substring(3, 5) is "Nome ",
            // and the trimmed case is "Nome". The cut after the switch leaves "$ m", and the
            // shared VbMid step leaves " m".
            switch (nome.Substring(3, nome.IndexOf("$$") - 3).Trim())
            {
              // The labels are compared exactly, so letter case and the spacing inside the name
              // must match; only leading and trailing spaces are removed by the trim.
              case "Lunghezza 3D":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.FoLung3D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Lunghezza":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.FoLung3D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Nome stile":
                // Text values from BIM.AutoCAD are appended without rounding, while numeric ones
                // go through ArrotondaSTR.
                Risultato += BIM.AutoCAD.NomeStile;
                break;
              case "Descrizione":
                Risultato += BIM.AutoCAD.Descrizione;
                break;
              case "Nome":
                Risultato += BIM.AutoCAD.Nome;
                break;
              case "Nome Rete":
                Risultato += BIM.AutoCAD.NomeRete;
                break;
              case "Dimensione":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Dimensione.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Diametro Esterno":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.DiaEst.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Diametro Interno":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.DiaInt.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Ricoprimento iniziale":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Ricoprimento_Iniziale.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Ricoprimento finale":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Ricoprimento_Finale.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Larghezza condotta interna o Diametro":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Diametro_condotta_interna_o_Larghezza.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Altezza da bordo a fondo":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Altezza_da_bordo_a_fondo.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Vertici":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Vertici.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Triangoli":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Triangoli.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Area superficie 2D":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Area_Superficie_2D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Area superficie 3D":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Area_Superficie_3D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Fattore di riporto":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Fattore_Di_Riporto.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Fattore di sterro":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Fattore_Di_Sterro.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di riempimento (non regolata)":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Riempimento_Non_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di riempimento (regolata)":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Riempimento_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di sterro (non regolata)":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Sterro_Non_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di sterro (regolata)":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Sterro_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume netto (non regolata) <Riporto>":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Netto_Non_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume netto (regolata) <Riporto>":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Netto_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
            }
            // Keeps nome from the second '$' of the closing "$$" onward; the shared step after the
            // switch then cuts at PosizioneDollaro, so both cuts together must land just past the
            // token. Any change to this offset has to be checked against the VbMid call below.
            nome = nome.Substring(nome.IndexOf("$$") + 1);
          }
          else
          {
            // Token still holds both dollars, so every case label includes them. Several labels
            // share one field: $Vol$ and $Volume$ both append FoVolu, and $NomeVano$, $NomeBlk$
            // and $NProg$ all append FoNoVa.
            switch (Token)
            {
              case "$Colore$":
                // The Acad_* values are static text set by CarVarCAD_Parametri_Comuni, already
                // mapped to labels such as "DaLayer" or "DaBlocco" where AutoCAD reports ByLayer
                // or ByBlock.
                Risultato += Form_ElEntExp.Acad_Colore;
                break;
              case "$Layer$":
                Risultato += Form_ElEntExp.Acad_Layer;
                break;
              case "$TipoDiLinea$":
                Risultato += Form_ElEntExp.Acad_Tipo_Linea;
                break;
              case "$ScalaTipoDiLinea$":
                // Acad_Scala_Tipo_Linea is stored as text, so ArrotondaSTR receives whatever
                // string CarVarCAD_Parametri_Comuni left in it.
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(Form_ElEntExp.Acad_Scala_Tipo_Linea.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SpessoreDiLinea$":
                Risultato += Form_ElEntExp.Acad_Larghezza_Linea;
                break;
              case "$Trasparenza$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(Form_ElEntExp.Acad_Trasparenza.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Collegamento$":
                Risultato += Form_ElEntExp.Acad_Collegamento;
                break;
              case "$Circonferenza$":
                // $Circonferenza$ and $Prm$ both read FoPeri, which is set by the circle, region
                // and ellipse readers.
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoPeri.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$NomeBlocco$":
                // FoNTip holds the block name for INSERT and the pattern name for HATCH, so
                // $NomeBlocco$ and $NTip$ give whichever of the two was read last.
                Risultato += this.FoNTip;
                break;
              case "$IdEn$":
                Risultato += this.FoIdEn;
                break;
              case "$NTip$":
                Risultato += this.FoNTip;
                break;
              case "$NmMs$":
                Risultato += this.FoNmMs;
                break;
              case "$NtMs$":
                Risultato += this.FoNtMs;
                break;
              case "$Lung$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoLung.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Larg$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoLarg.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$H$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoAlte.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Sp$":
                // FoSpes is reached through the type rather than this, because it is the static
                // field that CarVarCAD_Parametri_Comuni fills from the entity's thickness
                // property.
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(Form_ElEntExp.FoSpes.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Area$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoArea.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Vol$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoVolu.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Volume$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoVolu.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$AreaFor$":
                Risultato += this.FoArFo;
                break;
              case "$Prm$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoPeri.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$PrmFor$":
                Risultato += this.FoPeFo;
                break;
              case "$IdStileMuro$":
                // This is the only case that writes a fixed prefix, "Stile Muro ", before its
                // value.
                Risultato = Risultato + "Stile Muro " + this.FoIdMu;
                break;
              case "$SpesMuroIn$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSpMu.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Rg$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoRagg.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Dm$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoDiam.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLung$":
                // The unsuffixed $SogLung$, $SogLarg$ and $SogSpes$ read the same fields as their
                // E-suffixed forms below.
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLarg$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogSpes$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLungE$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLargE$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogSpesE$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLungI$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuI.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLargI$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaI.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogSpesI$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpI.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$HDav$":
              // $HDav$ and $NAlz$ share one body, so both append FoAlDa.
              case "$NAlz$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoAlDa.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$AreaErone$":
                Risultato += this.FoArEr;
                break;
              case "$NomeVano$":
                Risultato += this.FoNoVa;
                break;
              case "$NomeBlk$":
                Risultato += this.FoNoVa;
                break;
              case "$NomeFam$":
                Risultato += this.FoNoSt;
                break;
              case "$NMat$":
                Risultato += this.FoMat;
                break;
              case "$NomeFamMuro$":
                Risultato += this.FoNSMu;
                break;
              case "$NProg$":
                Risultato += this.FoNoVa;
                break;
              case "$SpFi$":
                // $SpFi$, $SpMa$ and $SpSg$ reuse FoSLuE, FoSLaE and FoSSpE in that order.
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SpMa$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SpSg$":
                Risultato += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
            }
          }
          // Drops everything up to and including the character at PosizioneDollaro, moving past the
          // token just handled.
          nome = Dichiarazioni_Globali.VbMid(nome, PosizioneDollaro + 1, -1);
        }
        else
        {
          // Any character outside a token is copied one at a time, spaces and punctuation
          // included.
          Risultato += Dichiarazioni_Globali.VbMid(nome, 1, 1);
          nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
        }
      }
      return Risultato;
    }

    /// <summary>
    /// Fills the static Acad_* text fields and FoSpes from properties that every entity type
    /// shares, turning AutoCAD's ByLayer and ByBlock values into the labels "DaLayer" and
    /// "DaBlocco". It returns true only when every step finishes. An exception outside the
    /// per-property try shows a message box with two Kernel_Lingua strings and the exception text,
    /// then returns false, and every CarVarCAD_* caller then returns false at once.
    /// </summary>
    public static bool CarVarCAD_Parametri_Comuni(Entity Elem)
    {
      bool Esito = false;
      string NomeMinuscolo = "";
      try
      {
        // In AutoCAD's color index, 256 means ByLayer and 0 means ByBlock; the checks below
        // replace those two numbers with labels, and any other index, such as 1, stays as its
        // digits.
        Form_ElEntExp.Acad_Colore = Elem.Color.ColorIndex.ToString();
        Form_ElEntExp.Acad_Layer = Elem.Layer;
        Form_ElEntExp.Acad_Tipo_Linea = Elem.Linetype;
        Form_ElEntExp.Acad_Scala_Tipo_Linea = Elem.LinetypeScale.ToString();
        Form_ElEntExp.Acad_Larghezza_Linea = "DaLayer";
        Form_ElEntExp.Acad_Collegamento = "";
        Form_ElEntExp.Acad_Trasparenza = "DaLayer";
        if (Form_ElEntExp.Acad_Colore == "256")
          Form_ElEntExp.Acad_Colore = "DaLayer";
        if (Form_ElEntExp.Acad_Colore == "0")
          Form_ElEntExp.Acad_Colore = "DaBlocco";
        if (Form_ElEntExp.Acad_Scala_Tipo_Linea == "ByLayer")
          Form_ElEntExp.Acad_Scala_Tipo_Linea = "DaLayer";
        if (Form_ElEntExp.Acad_Scala_Tipo_Linea == "ByBlock")
          Form_ElEntExp.Acad_Scala_Tipo_Linea = "DaBlocco";
        // Linetype is returned as a name, so the ByLayer and ByBlock names are matched as strings
        // and relabeled.
        if (Form_ElEntExp.Acad_Tipo_Linea == "ByLayer")
          Form_ElEntExp.Acad_Tipo_Linea = "DaLayer";
        if (Form_ElEntExp.Acad_Tipo_Linea == "ByBlock")
          Form_ElEntExp.Acad_Tipo_Linea = "DaBlocco";
        // The LineWeight enum counts hundredths of a millimetre, so dividing by 100.0 gives
        // millimetres: LineWeight025 is 25 and becomes 0.25. ByLayer, ByBlock and the default
        // weight are -1, -2 and -3, which give -0.01, -0.02 and -0.03, and the checks below
        // replace those with labels.
        Form_ElEntExp.Acad_Larghezza_Linea = ((int) Elem.LineWeight / 100.0).ToString();
        if ((int) Elem.LineWeight / 100.0 == -0.03)
          Form_ElEntExp.Acad_Larghezza_Linea = "Default";
        if ((int) Elem.LineWeight / 100.0 == -0.02)
          Form_ElEntExp.Acad_Larghezza_Linea = "DaBlocco";
        if ((int) Elem.LineWeight / 100.0 == -0.01)
          Form_ElEntExp.Acad_Larghezza_Linea = "DaLayer";
        // The same sentinels are checked again on the text, which matches when ToString wrote a
        // comma as the decimal separator under the current culture.
        if (Form_ElEntExp.Acad_Larghezza_Linea == "-0,03")
          Form_ElEntExp.Acad_Larghezza_Linea = "Default";
        if (Form_ElEntExp.Acad_Larghezza_Linea == "-0,02")
          Form_ElEntExp.Acad_Larghezza_Linea = "DaBlocco";
        if (Form_ElEntExp.Acad_Larghezza_Linea == "-0,01")
          Form_ElEntExp.Acad_Larghezza_Linea = "DaLayer";
        // Only the first hyperlink's description is read, trimmed; with no hyperlinks the field
        // keeps the empty string set above.
        if (Elem.Hyperlinks.Count > 0)
          Form_ElEntExp.Acad_Collegamento = Elem.Hyperlinks[0].Description.Trim();
        Autodesk.AutoCAD.Colors.Transparency transparency = Elem.Transparency;
        if (transparency.IsByAlpha)
        {
          // Alpha 255 is opaque, so this gives a 0 to 100 percentage where 0 means opaque. Integer
          // division truncates: Alpha 128 gives 100 * 127 / 255 = 49.
          Form_ElEntExp.Acad_Trasparenza = (100 * (255 - transparency.Alpha) / 255).ToString();
        }
        // The ByLayer and ByBlock checks run after the alpha case, so either one overwrites the
        // percentage.
        if (transparency.IsByLayer)
          Form_ElEntExp.Acad_Trasparenza = "DaLayer";
        if (transparency.IsByBlock)
          Form_ElEntExp.Acad_Trasparenza = "DaBlocco";
        // Thickness is found by reflection, in any letter case, so any entity type that exposes it
        // sets FoSpes. The first match ends the loop; if no property matches, FoSpes is not
        // written here.
        foreach (PropertyInfo property in Elem.GetType().GetProperties())
        {
          NomeMinuscolo = property.Name.ToLower();
          // A property whose read or conversion to double throws is skipped without failing the
          // method.
          try
          {
            if (NomeMinuscolo == "thickness")
            {
              Form_ElEntExp.FoSpes = Convert.ToDouble(property.GetValue(Elem, (object[]) null));
              break;
            }
          }
          catch
          {
          }
        }
        Esito = true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(Kernel_Lingua.cl.Str(135) + Environment.NewLine + Environment.NewLine + ex.Message, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
      }
      return Esito;
    }

    /// <summary>
    /// Each type reader first runs the shared reader and returns false without writing any Fo field
    /// if that fails. It then casts Elem. A wrong type or a throwing property lands in the catch,
    /// which puts the entity's Id and a ';' in front of ElencoEntitaNonComputate, so the newest
    /// failure comes first, and adds one to ErrNuCarVar. For a line, only FoLung is written.
    /// </summary>
    public bool CarVarCAD_LINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        this.FoLung = ((Line) Elem).Length;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// A lightweight polyline gives both its enclosed Area and its Length; no other Fo field is
    /// written.
    /// </summary>
    public bool CarVarCAD_LWPOLYLINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Polyline polyline = (Polyline) Elem;
        this.FoArea = polyline.Area;
        this.FoLung = polyline.Length;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// Only an entity that casts to Polyline3d succeeds here; any other type that reaches this
    /// method is listed in ElencoEntitaNonComputate.
    /// </summary>
    public bool CarVarCAD_POLYLINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Polyline3d polyline3d = (Polyline3d) Elem;
        this.FoLung = polyline3d.Length;
        this.FoArea = polyline3d.Area;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    public bool CarVarCAD_SPLINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Spline spline = (Spline) Elem;
        // Distance at EndParam minus distance at StartParam is the spline's whole length along the
        // curve.
        this.FoLung = spline.GetDistanceAtParameter(spline.EndParam) - spline.GetDistanceAtParameter(spline.StartParam);
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// A circle fills four fields at once, so $Dm$, $Rg$, $Area$, $Circonferenza$ and $Prm$ all
    /// have values for it.
    /// </summary>
    public bool CarVarCAD_CIRCLE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Circle circle = (Circle) Elem;
        this.FoDiam = circle.Diameter;
        this.FoRagg = circle.Radius;
        this.FoArea = circle.Area;
        this.FoPeri = circle.Circumference;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// For an arc, FoDiam is twice the radius (radius 1.5 gives 3) and the arc length goes to
    /// FoLung; FoPeri is not written.
    /// </summary>
    public bool CarVarCAD_ARC(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Arc arc = (Arc) Elem;
        this.FoLung = arc.Length;
        this.FoDiam = arc.Radius * 2.0;
        this.FoRagg = arc.Radius;
        this.FoArea = arc.Area;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// A region gives only its Area and Perimeter, stored in FoArea and FoPeri.
    /// </summary>
    public bool CarVarCAD_REGION(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Region region = (Region) Elem;
        this.FoArea = region.Area;
        this.FoPeri = region.Perimeter;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// Only the block reference's Name is read, into FoNTip.
    /// </summary>
    public bool CarVarCAD_INSERT(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        this.FoNTip = ((BlockReference) Elem).Name;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// Area is the solid's total surface area, and the volume comes from MassProperties.
    /// </summary>
    public bool CarVarCAD_3DSOLID(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Solid3d solid3d = (Solid3d) Elem;
        this.FoArea = solid3d.Area;
        this.FoVolu = solid3d.MassProperties.Volume;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    public bool CarVarCAD_ELLIPSE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Ellipse ellipse = (Ellipse) Elem;
        // An ellipse has no single radius, so FoRagg is the mean of the two: a major radius of 4
        // and a minor radius of 2 give 3, and FoDiam becomes 6.
        this.FoRagg = (ellipse.MajorRadius + ellipse.MinorRadius) / 2.0;
        this.FoDiam = this.FoRagg * 2.0;
        this.FoArea = ellipse.Area;
        // The distance between the end and start parameters is the length along the curve, so a
        // partial ellipse gives its arc length; Math.Abs keeps the value positive.
        this.FoPeri = Math.Abs(ellipse.GetDistanceAtParameter(ellipse.EndParam) - ellipse.GetDistanceAtParameter(ellipse.StartParam));
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// The hatch's Area goes to FoArea, and its pattern name goes to FoNTip, the same field INSERT
    /// uses for block names.
    /// </summary>
    public bool CarVarCAD_HATCH(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool Esito = false;
      try
      {
        Hatch hatch = (Hatch) Elem;
        this.FoArea = hatch.Area;
        this.FoNTip = hatch.PatternName;
        Esito = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return Esito;
    }

    /// <summary>
    /// Keeps the grid layout in step with the form size by calling ResizeGridEsp on every resize.
    /// </summary>
    private void Form_ElEntExp_SizeChanged(object sender, EventArgs e)
    {
      this.ResizeGridEsp();
    }
  }
}
