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
    /// Replaces every $…$ or $$…$$ token in nome with the matching value read from the current
    /// entity, copying all other characters unchanged. Sopprimi_Spazi, Punteggiatura and Elem are
    /// not read here. A token with no matching case adds nothing, so it simply disappears from the
    /// result.
    /// </summary>
    public string Scomponi_FormulaCAD(
      string nome,
      Entity Elem,
      bool Sopprimi_Spazi,
      bool Punteggiatura)
    {
      string str1 = "";
      // Each pass consumes either one literal character or one whole token from the front of nome,
      // so the loop ends when nome is empty.
      while (nome.Length > 0)
      {
        if (Dichiarazioni_Globali.VbMid(nome, 1, 1) == "$")
        {
          // Drops the leading '$' so that num below is the position of the closing '$' of a
          // single-dollar token, or of the second '$' of a "$$" opener.
          nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
          // num is 1-based, as VbMid expects, and is reused below to skip past the token.
          int num = Dichiarazioni_Globali.VbInStr(1, nome, "$");
          // str2 rebuilds the token with both dollars, e.g. "$Layer$", so it can be matched whole
          // in the switch on single-dollar tokens.
          string str2 = "$" + Dichiarazioni_Globali.VbMid(nome, 1, num);
          // A double-dollar token has the form "$$ name $$": after the first '$' is dropped, nome
          // starts with "$", so str2 starts with "$$".
          if (str2.StartsWith("$$", StringComparison.Ordinal))
          {
            // The name is taken from index 3 of nome up to the closing "$$" and trimmed, so it is
            // matched regardless of the spaces around it.
            switch (nome.Substring(3, nome.IndexOf("$$") - 3).Trim())
            {
              case "Lunghezza 3D":
                // Every numeric value is rounded to NDecExp decimals by ArrotondaSTR before being
                // placed in the formula text.
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.FoLung3D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              // "Lunghezza" reads the same 3D length as "Lunghezza 3D".
              case "Lunghezza":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.FoLung3D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Nome stile":
                str1 += BIM.AutoCAD.NomeStile;
                break;
              case "Descrizione":
                str1 += BIM.AutoCAD.Descrizione;
                break;
              case "Nome":
                str1 += BIM.AutoCAD.Nome;
                break;
              case "Nome Rete":
                str1 += BIM.AutoCAD.NomeRete;
                break;
              case "Dimensione":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Dimensione.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Diametro Esterno":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.DiaEst.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Diametro Interno":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.DiaInt.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Ricoprimento iniziale":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Ricoprimento_Iniziale.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Ricoprimento finale":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Ricoprimento_Finale.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Larghezza condotta interna o Diametro":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Diametro_condotta_interna_o_Larghezza.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Altezza da bordo a fondo":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Altezza_da_bordo_a_fondo.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Vertici":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Vertici.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Triangoli":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Triangoli.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Area superficie 2D":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Area_Superficie_2D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Area superficie 3D":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Area_Superficie_3D.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Fattore di riporto":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Fattore_Di_Riporto.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Fattore di sterro":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Fattore_Di_Sterro.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di riempimento (non regolata)":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Riempimento_Non_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di riempimento (regolata)":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Riempimento_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di sterro (non regolata)":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Sterro_Non_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume di sterro (regolata)":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Di_Sterro_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume netto (non regolata) <Riporto>":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Netto_Non_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "Volume netto (regolata) <Riporto>":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(BIM.AutoCAD.Volume_Netto_Regolata.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
            }
            // Keeps nome from the second '$' of the closing "$$" onward; the shared step after the
            // switch then cuts at num, so both cuts together must land just past the token. Any
            // change to this offset has to be checked against the VbMid call below.
            nome = nome.Substring(nome.IndexOf("$$") + 1);
          }
          else
          {
            // Single-dollar tokens. Several are synonyms that read the same field, e.g. $Prm$ and
            // $Circonferenza$ both give FoPeri, $Vol$ and $Volume$ both give FoVolu, and
            // $NomeBlocco$ and $NTip$ both give FoNTip.
            switch (str2)
            {
              case "$Colore$":
                // The Acad_* values are text already mapped by CarVarCAD_Parametri_Comuni, e.g.
                // "DaLayer", so they are inserted without rounding.
                str1 += Form_ElEntExp.Acad_Colore;
                break;
              case "$Layer$":
                str1 += Form_ElEntExp.Acad_Layer;
                break;
              case "$TipoDiLinea$":
                str1 += Form_ElEntExp.Acad_Tipo_Linea;
                break;
              case "$ScalaTipoDiLinea$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(Form_ElEntExp.Acad_Scala_Tipo_Linea.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SpessoreDiLinea$":
                str1 += Form_ElEntExp.Acad_Larghezza_Linea;
                break;
              case "$Trasparenza$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(Form_ElEntExp.Acad_Trasparenza.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Collegamento$":
                str1 += Form_ElEntExp.Acad_Collegamento;
                break;
              case "$Circonferenza$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoPeri.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$NomeBlocco$":
                str1 += this.FoNTip;
                break;
              case "$IdEn$":
                str1 += this.FoIdEn;
                break;
              case "$NTip$":
                str1 += this.FoNTip;
                break;
              case "$NmMs$":
                str1 += this.FoNmMs;
                break;
              case "$NtMs$":
                str1 += this.FoNtMs;
                break;
              case "$Lung$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoLung.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Larg$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoLarg.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$H$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoAlte.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Sp$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(Form_ElEntExp.FoSpes.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Area$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoArea.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Vol$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoVolu.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Volume$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoVolu.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$AreaFor$":
                str1 += this.FoArFo;
                break;
              case "$Prm$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoPeri.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$PrmFor$":
                str1 += this.FoPeFo;
                break;
              case "$IdStileMuro$":
                // This token adds the literal prefix "Stile Muro " in front of the id, unlike
                // every other token, which adds only its value.
                str1 = str1 + "Stile Muro " + this.FoIdMu;
                break;
              case "$SpesMuroIn$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSpMu.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Rg$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoRagg.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$Dm$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoDiam.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLung$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLarg$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogSpes$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLungE$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLargE$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogSpesE$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLungI$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuI.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogLargI$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaI.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SogSpesI$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpI.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              // $HDav$ and $NAlz$ share the same field, FoAlDa.
              case "$HDav$":
              case "$NAlz$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoAlDa.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$AreaErone$":
                str1 += this.FoArEr;
                break;
              case "$NomeVano$":
                str1 += this.FoNoVa;
                break;
              case "$NomeBlk$":
                str1 += this.FoNoVa;
                break;
              case "$NomeFam$":
                str1 += this.FoNoSt;
                break;
              case "$NMat$":
                str1 += this.FoMat;
                break;
              case "$NomeFamMuro$":
                str1 += this.FoNSMu;
                break;
              case "$NProg$":
                str1 += this.FoNoVa;
                break;
              // $SpFi$, $SpMa$ and $SpSg$ reuse the external FoS*E fields.
              case "$SpFi$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLuE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SpMa$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSLaE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
              case "$SpSg$":
                str1 += Dichiarazioni_Globali.ArrotondaSTR(this.FoSSpE.ToString(), Dichiarazioni_Globali.NDecExp);
                break;
            }
          }
          // Drops everything up to and including the character at num, moving past the token just
          // handled.
          nome = Dichiarazioni_Globali.VbMid(nome, num + 1, -1);
        }
        else
        {
          // Any character outside a token is copied through as it is.
          str1 += Dichiarazioni_Globali.VbMid(nome, 1, 1);
          nome = Dichiarazioni_Globali.VbMid(nome, 2, -1);
        }
      }
      return str1;
    }

    /// <summary>
    /// Loads the properties shared by every entity type into static fields that Scomponi_FormulaCAD
    /// reads. It returns false and shows a message box on any failure, and each CarVarCAD_* method
    /// stops at once when this returns false.
    /// </summary>
    public static bool CarVarCAD_Parametri_Comuni(Entity Elem)
    {
      bool flag = false;
      string lower = "";
      try
      {
        // ColorIndex 256 means by layer and 0 means by block; both are turned into the words
        // below.
        Form_ElEntExp.Acad_Colore = Elem.Color.ColorIndex.ToString();
        Form_ElEntExp.Acad_Layer = Elem.Layer;
        Form_ElEntExp.Acad_Tipo_Linea = Elem.Linetype;
        Form_ElEntExp.Acad_Scala_Tipo_Linea = Elem.LinetypeScale.ToString();
        // These defaults stand unless the checks further down replace them, so an entity with no
        // hyperlink leaves Collegamento empty.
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
        if (Form_ElEntExp.Acad_Tipo_Linea == "ByLayer")
          Form_ElEntExp.Acad_Tipo_Linea = "DaLayer";
        if (Form_ElEntExp.Acad_Tipo_Linea == "ByBlock")
          Form_ElEntExp.Acad_Tipo_Linea = "DaBlocco";
        // LineWeight is in hundredths of a millimetre, so for example 25 becomes 0.25. The
        // negative special values give -0.03, -0.02 and -0.01, which are mapped to words below.
        Form_ElEntExp.Acad_Larghezza_Linea = ((int) Elem.LineWeight / 100.0).ToString();
        if ((int) Elem.LineWeight / 100.0 == -0.03)
          Form_ElEntExp.Acad_Larghezza_Linea = "Default";
        if ((int) Elem.LineWeight / 100.0 == -0.02)
          Form_ElEntExp.Acad_Larghezza_Linea = "DaBlocco";
        if ((int) Elem.LineWeight / 100.0 == -0.01)
          Form_ElEntExp.Acad_Larghezza_Linea = "DaLayer";
        // The text checks cover cultures whose decimal separator is a comma, where the value above
        // prints as "-0,03".
        if (Form_ElEntExp.Acad_Larghezza_Linea == "-0,03")
          Form_ElEntExp.Acad_Larghezza_Linea = "Default";
        if (Form_ElEntExp.Acad_Larghezza_Linea == "-0,02")
          Form_ElEntExp.Acad_Larghezza_Linea = "DaBlocco";
        if (Form_ElEntExp.Acad_Larghezza_Linea == "-0,01")
          Form_ElEntExp.Acad_Larghezza_Linea = "DaLayer";
        // Only the first hyperlink's description is used.
        if (Elem.Hyperlinks.Count > 0)
          Form_ElEntExp.Acad_Collegamento = Elem.Hyperlinks[0].Description.Trim();
        Autodesk.AutoCAD.Colors.Transparency transparency = Elem.Transparency;
        if (transparency.IsByAlpha)
        {
          // Alpha 255 (opaque) gives 0 and alpha 0 gives 100. The integer division truncates, so
          // alpha 128 gives 49.
          int num = 100 * (255 - transparency.Alpha) / 255;
          Form_ElEntExp.Acad_Trasparenza = num.ToString();
        }
        if (transparency.IsByLayer)
          Form_ElEntExp.Acad_Trasparenza = "DaLayer";
        if (transparency.IsByBlock)
          Form_ElEntExp.Acad_Trasparenza = "DaBlocco";
        // Thickness is read by reflection because not every Entity subtype has such a property.
        // Entities without it leave FoSpes at its previous value.
        foreach (PropertyInfo property in ((object) Elem).GetType().GetProperties())
        {
          lower = property.Name.ToLower();
          try
          {
            if (lower == "thickness")
            {
              Form_ElEntExp.FoSpes = Convert.ToDouble(property.GetValue((object) Elem, (object[]) null));
              // Stops at the first match. A property that fails to read is skipped silently, and
              // the search goes on.
              break;
            }
          }
          catch
          {
          }
        }
        // Reached only if every step above succeeded.
        flag = true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(Kernel_Lingua.cl.Str(135) + Environment.NewLine + Environment.NewLine + ex.Message, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
      }
      return flag;
    }

    public bool CarVarCAD_LINE(Entity Elem)
    {
      // Each CarVarCAD_* method fills only the Fo* fields that its entity type provides and leaves
      // the others as they were. A cast or read failure adds the entity's Id to the front of the
      // ";"-separated ElencoEntitaNonComputate list and counts it in ErrNuCarVar.
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        this.FoLung = ((Line) Elem).Length;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_LWPOLYLINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Polyline polyline = (Polyline) Elem;
        this.FoArea = polyline.Area;
        this.FoLung = polyline.Length;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_POLYLINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Polyline3d polyline3d = (Polyline3d) Elem;
        this.FoLung = polyline3d.Length;
        this.FoArea = polyline3d.Area;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_SPLINE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Spline spline = (Spline) Elem;
        // The curve length is the distance from the start parameter to the end parameter along the
        // spline.
        this.FoLung = spline.GetDistanceAtParameter(spline.EndParam) - spline.GetDistanceAtParameter(spline.StartParam);
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_CIRCLE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Circle circle = (Circle) Elem;
        this.FoDiam = circle.Diameter;
        this.FoRagg = circle.Radius;
        this.FoArea = circle.Area;
        this.FoPeri = circle.Circumference;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_ARC(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Arc arc = (Arc) Elem;
        this.FoLung = arc.Length;
        // The diameter is worked out from the radius, e.g. a radius of 1.5 gives 3.0.
        this.FoDiam = arc.Radius * 2.0;
        this.FoRagg = arc.Radius;
        this.FoArea = arc.Area;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_REGION(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Region region = (Region) Elem;
        this.FoArea = region.Area;
        this.FoPeri = region.Perimeter;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_INSERT(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        this.FoNTip = ((BlockReference) Elem).Name;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_3DSOLID(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Solid3d solid3d = (Solid3d) Elem;
        this.FoArea = solid3d.Area;
        // Reading MassProperties can throw on some solids; that case falls into the catch and the
        // entity is logged as not computed.
        this.FoVolu = solid3d.MassProperties.Volume;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_ELLIPSE(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Ellipse ellipse = (Ellipse) Elem;
        // The mean of the two semi-axes stands in for the radius, e.g. axes 4 and 2 give 3, and
        // the diameter 6 follows from it.
        this.FoRagg = (ellipse.MajorRadius + ellipse.MinorRadius) / 2.0;
        this.FoDiam = this.FoRagg * 2.0;
        this.FoArea = ellipse.Area;
        // Abs keeps the perimeter positive whatever order the parameters come in; for a partial
        // ellipse this is the arc length only.
        this.FoPeri = Math.Abs(ellipse.GetDistanceAtParameter(ellipse.EndParam) - ellipse.GetDistanceAtParameter(ellipse.StartParam));
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    public bool CarVarCAD_HATCH(Entity Elem)
    {
      if (!Form_ElEntExp.CarVarCAD_Parametri_Comuni(Elem))
        return false;
      bool flag = false;
      try
      {
        Hatch hatch = (Hatch) Elem;
        this.FoArea = hatch.Area;
        // The hatch pattern name goes into FoNTip, the same field that block references use for
        // their name.
        this.FoNTip = hatch.PatternName;
        flag = true;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = ((Autodesk.AutoCAD.GraphicsInterface.Drawable) Elem).Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
      return flag;
    }

    private void Form_ElEntExp_SizeChanged(object sender, EventArgs e)
    {
      this.ResizeGridEsp();
    }
  }
}
