/*
 * Reads quantities from Revit element parameters into the form's measurement fields, and rewrites
 * formula text held in strings and in the GridElenco cells. Each CarVar method walks the element's
 * parameters and matches each name against a fixed list of spellings in several languages.
 * Lengths, areas and volumes are converted from feet to metres and stored in instance fields such
 * as FoLung, FoArea and FoVolu, or in the static FoSpes, so callers read the results from those
 * fields after the call. A field is written only when its parameter is found, apart from
 * CarVarTelaio's FoArea and CarVarVani's FoAlte, so a quantity the element lacks keeps its earlier
 * value. On an exception each CarVar method puts the element id at the front of the static
 * ElencoEntitaNonComputate list and counts the failure in ErrNuCarVar. RisolviFor, SostituisciINT,
 * SostituisciSQRT and RisolviParentesi turn @SUM, @INT and @SQRT markers and parentheses around
 * single numbers into plain arithmetic text.
 */
#nullable disable
namespace KernelElEntExp
{
  using Autodesk.Revit.DB;
  using Autodesk.Revit.DB.Mechanical;
  using KernelDichiarazioni;
  using Microsoft.VisualBasic;
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  public partial class Form_ElEntExp : Form
  {
    /// <summary>
    /// Collects length, height, width and diameter, each multiplied by 0.3048 to go from feet to
    /// metres. If a name appears twice, the field keeps the last value read.
    /// </summary>
    public void CarVarCondotto(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        // An element with no parameters skips the loop, so every field keeps the value it held
        // before the call.
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            // Names are compared exactly and with case, so a spelling missing from these lists is
            // ignored. For example, a Length of 10 ft stores 3.048 in FoLung.
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Altezza" || name == "Hauteur" || name == "Altura" || name == "Height" || name == "Höhe")
              this.FoAlte = current.AsDouble() * 0.3048;
            if (name == "Larghezza" || name == "Largeur" || name == "Width" || name == "Anchura" || name == "Breite")
              this.FoLarg = current.AsDouble() * 0.3048;
            if (name == "Diametro" || name == "Diameter" || name == "Diámetro")
              this.FoDiam = current.AsDouble() * 0.3048;
          }
          // This loop sets neither FoArea nor FoVolu, so the ratio uses the values those fields
          // held on entry. The test skips the division when the area is zero.
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        // The id goes in front of the list with a ";" after it. If the list holds "12;" and
        // element 34 fails, it becomes "34;12;".
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        // Fields written before the exception keep their new values; only the failure count and
        // the id list record that the read was incomplete.
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Follows the same steps as CarVarCondotto, but reads only length and diameter.
    /// </summary>
    public void CarVarTubazione(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Diametro" || name == "Diameter" || name == "Diámetro")
              this.FoDiam = current.AsDouble() * 0.3048;
          }
          // FoArea and FoVolu are not read here either, so the thickness comes from their values
          // on entry.
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Takes the diameter from the trade-size parameter, whose names differ from the plain Diameter
    /// names used by CarVarCondotto and CarVarTubazione.
    /// </summary>
    public void CarVarTubi_Protettivi(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Diametro (dimensione commerciale)" || name == "Diameter(Trade Size)" || name == "Diámetro (tamaño comercial)")
              this.FoDiam = current.AsDouble() * 0.3048;
          }
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads area (feet squared times 0.3048²), volume (feet cubed times 0.3048³), height and
    /// width.
    /// </summary>
    public void CarVarPannelli(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Altezza" || name == "Hauteur" || name == "Altura" || name == "Height" || name == "Höhe")
              this.FoAlte = current.AsDouble() * 0.3048;
            if (name == "Larghezza" || name == "Largeur" || name == "Width" || name == "Anchura" || name == "Breite")
              this.FoLarg = current.AsDouble() * 0.3048;
          }
          // FoSpes is volume over area. For example, 0.5 m³ over 2.5 m² gives 0.2 m. If the
          // element lacks one of the two parameters, the older field value goes into the ratio.
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads area, volume and length, then derives FoSpes the same way as CarVarPannelli.
    /// </summary>
    public void CarVarMontanti(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
          }
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads only the length. An empty parameter set returns at once, and FoSpes is left untouched.
    /// </summary>
    public void CarVarFascia(Element fascia)
    {
      try
      {
        ParameterSet parameters = fascia.Parameters;
        if (parameters.IsEmpty)
          return;
        ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
        while (parameterSetIterator.MoveNext())
        {
          Parameter current = (Parameter) parameterSetIterator.Current;
          string name = current.Definition.Name;
          if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
            this.FoLung = current.AsDouble() * 0.3048;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = fascia.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Uses the same single-field length read as CarVarFascia.
    /// </summary>
    public void CarVarGrondaia(Element grondaia)
    {
      try
      {
        ParameterSet parameters = grondaia.Parameters;
        if (parameters.IsEmpty)
          return;
        ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
        while (parameterSetIterator.MoveNext())
        {
          Parameter current = (Parameter) parameterSetIterator.Current;
          string name = current.Definition.Name;
          if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
            this.FoLung = current.AsDouble() * 0.3048;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = grondaia.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads perimeter, area and volume from a Ceiling.
    /// </summary>
    public void CarVarIntradosso(Ceiling intradosso)
    {
      try
      {
        ParameterSet parameters = intradosso.Parameters;
        if (parameters.IsEmpty)
          return;
        ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
        while (parameterSetIterator.MoveNext())
        {
          Parameter current = (Parameter) parameterSetIterator.Current;
          string name = current.Definition.Name;
          if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
            this.FoPeri = current.AsDouble() * 0.3048;
          if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
            this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
          if (name == "Volume" || name == "Volumen")
            this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
        }
        // A zero area returns before the division, so FoSpes keeps its previous value.
        if (this.FoArea == 0.0)
          return;
        Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = intradosso.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Returns false when the element cannot be measured, so the caller can skip it. It returns
    /// true otherwise, including when the parameter set is empty and no field changed.
    /// </summary>
    public bool CarVarVani(Element Elem)
    {
      // A Space is rejected before any field is touched if it has no positive area, no positive
      // volume or no location. Any other element type goes straight on to the parameter loop.
      if (Elem is Space && ((Elem as Space).Area <= 0.0 || (Elem as Space).Location == null || (Elem as Space).Volume <= 0.0))
        return false;
      // Both candidate heights start at zero, so a missing parameter reads as absent in the
      // fallback below.
      double AltezzaNonDelimitata = 0.0;
      double AltezzaCalcolo = 0.0;
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            // The number is text, read with AsString and not converted.
            if (name == "Numero" || name == "Number" || name == "Número")
              this.FoNoVa = current.AsString();
            if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
              this.FoPeri = current.AsDouble() * 0.3048;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Altezza non delimitata" || name == "Unbounded Height" || name == "Altura sin límites")
              AltezzaNonDelimitata = current.AsDouble() * 0.3048;
            // Several names count as the computation height. If more than one is present, the last
            // one read wins.
            if (name == "Altezza Locale" || name == "Altezza di calcolo" || name == "Computation Height" || name == "Altura de cálculo" || name == "Altura desconectada")
              AltezzaCalcolo = current.AsDouble() * 0.3048;
          }
          // The height is chosen in this order: computation height, then unbounded height, then
          // volume over area. For example, with both heights 0, an area of 20 m² and a volume of
          // 54 m³, FoAlte becomes 2.7 m.
          this.FoAlte = AltezzaCalcolo;
          if (this.FoAlte.Equals(0.0))
            this.FoAlte = AltezzaNonDelimitata;
          if (!this.FoArea.Equals(0.0) && this.FoAlte.Equals(0.0))
            this.FoAlte = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
        // Returning false after logging the id tells the caller the fields may hold a mix of this
        // element's values and older ones.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Derives a cross-section area from volume and length.
    /// </summary>
    public void CarVarTelaio(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            // The cut length is written unconditionally, while the plain length fills FoLung only
            // while it is still zero. So the cut length wins in either order, but a nonzero FoLung
            // left from a previous call also blocks the plain length.
            if (name == "Lunghezza del taglio" || name == "Lunghezza del taglio")
              this.FoLung = current.AsDouble() * 0.3048;
            if ((name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge") && this.FoLung == 0.0)
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
          }
          // FoArea is cleared first so a zero length cannot leave an older area in place. For
          // example, 0.06 m³ over 3 m gives 0.02 m².
          this.FoArea = 0.0;
          if (this.FoLung != 0.0)
            this.FoArea = this.FoVolu / this.FoLung;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads only the length.
    /// </summary>
    public void CarVarLinee(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
          }
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads only the length, with the same name list as CarVarLinee.
    /// </summary>
    public void CarVarEstrusioniMuro(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
          }
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Matches conduit-length names. "Longitud" is also in the list, and elsewhere it is the plain
    /// length name.
    /// </summary>
    public void CarVarTubiProtettivi(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (parameters.IsEmpty)
          return;
        ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
        while (parameterSetIterator.MoveNext())
        {
          Parameter current = (Parameter) parameterSetIterator.Current;
          string name = current.Definition.Name;
          if (name == "Lunghezza tubo protettivo" || name == "Conduit Length" || name == "Longitud")
            this.FoLung = current.AsDouble() * 0.3048;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads area, volume and perimeter, then derives FoSpes as volume over area when the area is
    /// nonzero.
    /// </summary>
    public void CarVarSolidiTopografici(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
              this.FoPeri = current.AsDouble() * 0.3048;
          }
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads area, volume, length, height and thickness.
    /// </summary>
    public void CarVarSuperfici(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Altezza" || name == "Hauteur" || name == "Altura" || name == "Height" || name == "Höhe")
              this.FoAlte = current.AsDouble() * 0.3048;
            // A thickness read here lands in FoSpes, but the ratio below replaces it whenever
            // FoArea is nonzero. For example, with thickness 0.3 m, area 10 m² and volume 2.5 m³,
            // FoSpes ends as 0.25, so the read thickness survives only when the area is zero.
            if (name == "Spessore" || name == "Epaisseur" || name == "Thickness" || name == "Grosor" || name == "Dicke")
              Form_ElEntExp.FoSpes = current.AsDouble() * 0.3048;
          }
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads the same parameters as CarVarSuperfici, and the thickness is likewise overwritten by
    /// volume over area when the area is nonzero.
    /// </summary>
    public void CarVarStratigrafia(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Altezza" || name == "Hauteur" || name == "Altura" || name == "Height" || name == "Höhe")
              this.FoAlte = current.AsDouble() * 0.3048;
            if (name == "Spessore" || name == "Epaisseur" || name == "Thickness" || name == "Grosor" || name == "Dicke")
              Form_ElEntExp.FoSpes = current.AsDouble() * 0.3048;
          }
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads area, volume and perimeter without deriving FoSpes.
    /// </summary>
    public void CarVarPiattaforme(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
              this.FoPeri = current.AsDouble() * 0.3048;
          }
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads area and perimeter only.
    /// </summary>
    public void CarVarAree(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
              this.FoPeri = current.AsDouble() * 0.3048;
          }
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Stores the thickness directly in the static FoSpes, with no ratio afterwards.
    /// </summary>
    public void CarVarPiastre(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Spessore" || name == "Epaisseur" || name == "Thickness" || name == "Grosor" || name == "Dicke")
              Form_ElEntExp.FoSpes = current.AsDouble() * 0.3048;
          }
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    /// <summary>
    /// Reads length, area and volume without deriving FoSpes.
    /// </summary>
    public void CarVarIsolamenti(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
          }
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

    private string RisolviFor(string InVal, int Co, int Rst, int Ren, long PSum)
    {
      string Risultato = "";
      try
      {
        // The search runs on upper-case text, so the marker is found in any case. A position above
        // 0 means a marker was found, and the last one in the text is the one used.
        int PosizioneSum = this.rrd.VbInStrRev(InVal.ToUpper(), "@SUM");
        if (PosizioneSum > 0)
        {
          // Taking five characters from the marker tells "@SUMC" apart from other five-character
          // tags.
          string TipoSum = Dichiarazioni_Globali.VbMid(InVal, PosizioneSum, 5);
          int Profondita = 1;
          string Argomento = "";
          // The depth starts at 1 for the open parenthesis already passed, and the argument ends
          // at the matching ")". Setting Posizione past the end stops the loop.
          for (int Posizione = PosizioneSum + 6; Posizione <= InVal.Length; ++Posizione)
          {
            string Carattere = Dichiarazioni_Globali.VbMid(InVal, Posizione, 1);
            if (Carattere == ")")
              --Profondita;
            if (Carattere == "(")
              ++Profondita;
            if (Profondita > 0)
              Argomento += Carattere;
            else
              Posizione = InVal.Length + 1;
          }
          // The argument is resolved by calling this method again. An argument holding another
          // @SUM is handled by this branch first. One without a marker goes to the else branch,
          // which returns the joined sums read from the grid cells.
          string ArgomentoRisolto = this.RisolviFor(Argomento, Co, Rst, Ren, PSum);
          // For @SUMC, the resolved text is wrapped in square brackets.
          if (Strings.UCase(TipoSum) == "@SUMC")
            ArgomentoRisolto = "[" + ArgomentoRisolto + "]";
          // Each cell in the row range gets its last @SUM group replaced by the same resolved
          // text.
          for (int Riga = Rst; Riga <= Ren; ++Riga)
          {
            string TestoCella = this.GridElenco[Co, Riga].Value.ToString();
            int PosizioneSumCella = this.rrd.VbInStrRev(TestoCella.ToUpper(), "@SUM");
            int ProfonditaCella = 1;
            string ArgomentoCella = "";
            int FineCella;
            // The scan stops at the cell's matching ")", and FineCella keeps that position, so the
            // last VbMid copies only the text after the group.
            for (FineCella = PosizioneSumCella + 6; FineCella <= TestoCella.Length; ++FineCella)
            {
              string CarattereCella = Dichiarazioni_Globali.VbMid(TestoCella, FineCella, 1);
              if (CarattereCella == ")")
                --ProfonditaCella;
              if (CarattereCella == "(")
                ++ProfonditaCella;
              if (ProfonditaCella <= 0)
                break;
              ArgomentoCella += CarattereCella;
            }
            this.GridElenco[Co, Riga].Value = Dichiarazioni_Globali.VbMid(TestoCella, 1, PosizioneSumCella - 1) + ArgomentoRisolto + Dichiarazioni_Globali.VbMid(TestoCella, FineCella + 1, -1);
          }
        }
        else
        {
          // Without a marker, builds a sum of the arguments of each cell's last @SUM. For example,
          // cells "@SUMX(2*3)" and "@SUMX(4)" give "(2*3)+(4)".
          for (int Riga = Rst; Riga <= Ren; ++Riga)
          {
            string TestoCella = this.GridElenco[Co, Riga].Value.ToString();
            int PosizioneSumCella = this.rrd.VbInStrRev(TestoCella.ToUpper(), "@SUM");
            int ProfonditaCella = 1;
            int FineCella;
            for (FineCella = PosizioneSumCella + 6; FineCella <= TestoCella.Length; ++FineCella)
            {
              string CarattereCella = Dichiarazioni_Globali.VbMid(TestoCella, FineCella, 1);
              if (CarattereCella == ")")
                --ProfonditaCella;
              if (CarattereCella == "(")
                ++ProfonditaCella;
              if (ProfonditaCella == 0)
                break;
            }
            // A cell without @SUM gives a position below 1, which is raised to 1 before slicing.
            if (PosizioneSumCella < 1)
              PosizioneSumCella = 1;
            // The first term has no leading "+", and each later term adds "+(...)".
            if (Risultato == "")
              Risultato = "(" + Dichiarazioni_Globali.VbMid(TestoCella, PosizioneSumCella + 6, FineCella - PosizioneSumCella - 6) + ")";
            else
              Risultato = Risultato + "+(" + Dichiarazioni_Globali.VbMid(TestoCella, PosizioneSumCella + 6, FineCella - PosizioneSumCella - 6) + ")";
          }
        }
      }
      catch
      {
      }
      // The @SUM branch never assigns Risultato, so that path returns "" and its result is the
      // rewritten cells. An exception ends the work silently, returns what was built so far, and
      // leaves any cells already rewritten as they are.
      return Risultato;
    }

    public string SostituisciINT(string teststr)
    {
      try
      {
        teststr = teststr.Trim();
        // The bracketed forms are removed before the bare "@INT", so the opening bracket goes with
        // the marker. Each step upper-cases the text, so the returned string is upper case even
        // when parsing fails.
        teststr = teststr.ToUpper().Replace("@INT(", "");
        teststr = teststr.ToUpper().Replace("@INT[", "");
        teststr = teststr.ToUpper().Replace("@INT (", "");
        teststr = teststr.ToUpper().Replace("@INT [", "");
        teststr = teststr.ToUpper().Replace("@INT", "");
        // Cuts at the last ")" and then at the last "]", so "@INT(3.7)" becomes "3.7".
        if (teststr.LastIndexOf(")") > -1)
          teststr = teststr.Substring(0, teststr.LastIndexOf(")"));
        if (teststr.LastIndexOf("]") > -1)
          teststr = teststr.Substring(0, teststr.LastIndexOf("]"));
        teststr = teststr.Replace(".", ",");
        teststr = Dichiarazioni_Globali.Tronca(Convert.ToDouble(teststr), 0).ToString();
      }
      catch
      {
      }
      // On a parse failure the stripped, upper-case text is returned instead of a number.
      return teststr;
    }

    public string SostituisciSQRT(string teststr)
    {
      // The search starts at position 1 on upper-case text and finds the first marker. A result of
      // 0 means there is none.
      int PosizioneSqrt = Dichiarazioni_Globali.VbInStr(1, teststr.ToUpper(), "@SQRT");
      string Risultato;
      if (PosizioneSqrt > 0)
      {
        string Argomento = "";
        string Testo = teststr;
        int Profondita = 1;
        // PosizioneSqrt + 6 is the first character after "@SQRT(". The depth starts at 1 for that
        // open parenthesis, and the argument ends where the depth falls to 0.
        for (int index = PosizioneSqrt + 6; index <= teststr.Length; ++index)
        {
          string Carattere = Dichiarazioni_Globali.VbMid(teststr, index, 1);
          if (Carattere == ")")
            --Profondita;
          if (Carattere == "(")
            ++Profondita;
          if (Profondita > 0)
            Argomento += Carattere;
          else
            index = teststr.Length + 1;
        }
        // The recursive call rewrites any @SQRT inside the argument before the outer one is
        // replaced.
        string ArgomentoRisolto = this.SostituisciSQRT(Argomento);
        // Fine is the position of the closing ")": the prefix length, plus six characters for
        // "@SQRT(", plus the argument, plus one. For "2*@SQRT(9)+1" that is 3 + 7 = 10, and the
        // result is "2*(9)^(0,5)+1".
        int Fine = (Dichiarazioni_Globali.VbMid(Testo, 1, PosizioneSqrt - 1) + Argomento).Length + 7;
        // The exponent is written with a comma decimal, matching the comma form SostituisciINT
        // uses.
        string Potenza = "(" + ArgomentoRisolto + ")^(0,5)";
        // Only the first marker at this level is rewritten. The text after Fine is copied as it
        // stands.
        Risultato = Dichiarazioni_Globali.VbMid(Testo, 1, PosizioneSqrt - 1) + Potenza + Dichiarazioni_Globali.VbMid(Testo, Fine + 1, -1);
      }
      else
        Risultato = teststr;
      return Risultato;
    }

    /// <summary>
    /// Removes parentheses that hold a single, possibly signed, number and folds its sign into the
    /// operator before it. A group that contains an operator is kept.
    /// </summary>
    public string RisolviParentesi(string teststr)
    {
      string Risultato = "";
      string Testo = teststr;
      // Carattere is the current character, Precedente the one before it, and Resto the text not
      // yet read. The first character is taken here so the loop can look one step back.
      string Carattere = this.rrd.VbLeft(Testo, 1);
      string Resto = Dichiarazioni_Globali.VbMid(Testo, 2, -1);
      string Precedente = "";
      int OperatoreTrovato = 0;
      // The loop runs to Length + 1 so the last character is also handled. It stops early once
      // both the current character and the remaining text are empty.
      for (int Posizione = 2; Posizione <= teststr.Length + 1; ++Posizione)
      {
        // The test starts when the previous character was "(" and the current one is "-" or a
        // digit, checked by string ordering against "0" and "9".
        if (Precedente == "(" && (Carattere == "-" || Carattere.CompareTo("0") >= 0 && Carattere.CompareTo("9") <= 0))
        {
          // Drops the "(" already copied to the output, since the group may turn out to be
          // removable.
          Risultato = this.rrd.VbLeft(Risultato, Risultato.Length - 1);
          Precedente = "";
          // Reads up to the closing parenthesis. An operator inside means the group is an
          // expression rather than a single number, and OperatoreTrovato is set so the group is
          // kept.
          while (Carattere != ")" && Carattere != "" && OperatoreTrovato == 0)
          {
            Precedente += Carattere;
            Carattere = this.rrd.VbLeft(Resto, 1);
            Resto = Dichiarazioni_Globali.VbMid(Resto, 2, -1);
            if (Carattere == "+" || Carattere == "-" || Carattere == "*" || Carattere == "/")
              OperatoreTrovato = 1;
          }
          // With no operator, the sign is folded into the operator before the group. Equal signs
          // become "+", so "5-(-3)" gives "5+3". Opposite signs become "-", so "5+(-3)" gives
          // "5-3". Otherwise the number is appended, so "2*(3)" gives "2*3" and "(-3)" gives "-3".
          if (OperatoreTrovato == 0)
          {
            string SegnoPrecedente = this.rrd.VbRight(Risultato, 1);
            if (SegnoPrecedente == this.rrd.VbLeft(Precedente, 1))
              Risultato = this.rrd.VbLeft(Risultato, Risultato.Length - 1) + "+" + this.rrd.VbRight(Precedente, Precedente.Length - 1);
            else if ((SegnoPrecedente == "+" || SegnoPrecedente == "-") && (this.rrd.VbLeft(Precedente, 1) == "+" || this.rrd.VbLeft(Precedente, 1) == "-"))
              Risultato = this.rrd.VbLeft(Risultato, Risultato.Length - 1) + "-" + this.rrd.VbRight(Precedente, Precedente.Length - 1);
            else
              Risultato += Precedente;
          }
          else
            Risultato = Risultato + "(" + Precedente + Carattere;
          // Clears the flag so the next group is judged on its own.
          OperatoreTrovato = 0;
        }
        else
          Risultato += Carattere;
        // After a removed group, the ")" becomes Precedente without being appended, which is how
        // the closing parenthesis is dropped.
        Precedente = Carattere;
        Carattere = this.rrd.VbLeft(Resto, 1);
        Resto = Dichiarazioni_Globali.VbMid(Resto, 2, -1);
        if (Resto == "" && Carattere == "")
          break;
      }
      return Risultato;
    }
  }
}
