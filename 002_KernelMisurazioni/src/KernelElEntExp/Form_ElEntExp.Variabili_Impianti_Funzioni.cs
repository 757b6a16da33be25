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
    public void CarVarCondotto(Element Elem)
    {
      try
      {
        ParameterSet parameters = Elem.Parameters;
        if (!parameters.IsEmpty)
        {
          ParameterSetIterator parameterSetIterator = parameters.ForwardIterator();
          // Names are matched exactly, in several languages. If several names match, the last one
          // read wins, and a value not found leaves its field unchanged.
          while (parameterSetIterator.MoveNext())
          {
            Parameter current = (Parameter) parameterSetIterator.Current;
            string name = current.Definition.Name;
            // Revit returns lengths in feet, and 0.3048 converts them to metres. For example, 10
            // ft gives 3.048 m.
            if (name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge")
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Altezza" || name == "Hauteur" || name == "Altura" || name == "Height" || name == "Höhe")
              this.FoAlte = current.AsDouble() * 0.3048;
            if (name == "Larghezza" || name == "Largeur" || name == "Width" || name == "Anchura" || name == "Breite")
              this.FoLarg = current.AsDouble() * 0.3048;
            if (name == "Diametro" || name == "Diameter" || name == "Diámetro")
              this.FoDiam = current.AsDouble() * 0.3048;
          }
          // FoSpes is static, so all instances share it. It is volume over area, for example 2 m³
          // over 10 m² gives 0.2 m. With zero area it keeps its old value.
          if (this.FoArea != 0.0)
            Form_ElEntExp.FoSpes = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        // A failure puts the element id ahead of earlier ones with ";" after it, so the list runs
        // newest first, as in "12;7;". Values set before the failure stay set.
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
      }
    }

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
            // Trade-size diameter names are read here instead of the plain diameter names.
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
            // Area uses the factor squared and volume uses it cubed. For example, 100 sq ft gives
            // 9.290304 m², and 1 cubic ft gives about 0.0283 m³.
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Altezza" || name == "Hauteur" || name == "Altura" || name == "Height" || name == "Höhe")
              this.FoAlte = current.AsDouble() * 0.3048;
            if (name == "Larghezza" || name == "Largeur" || name == "Width" || name == "Anchura" || name == "Breite")
              this.FoLarg = current.AsDouble() * 0.3048;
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

    public void CarVarFascia(Element fascia)
    {
      try
      {
        ParameterSet parameters = fascia.Parameters;
        // With no parameters, this returns without touching FoLung or the error log.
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
        // With zero area, FoSpes keeps its previous value.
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
    /// Returns false for a space with no area, no volume or no location, or when reading fails.
    /// Otherwise it returns true, including when there are no parameters.
    /// </summary>
    public bool CarVarVani(Element Elem)
    {
      // Only Space elements get this check; other elements go straight to reading.
      if (Elem is Space && ((Elem as Space).Area <= 0.0 || (Elem as Space).Location == null || (Elem as Space).Volume <= 0.0))
        return false;
      double num1 = 0.0;
      double num2 = 0.0;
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
            if (name == "Numero" || name == "Number" || name == "Número")
              this.FoNoVa = current.AsString();
            if (name == "Perimetro" || name == "Périmètre" || name == "Perímetro" || name == "Perimeter" || name == "Umfang")
              this.FoPeri = current.AsDouble() * 0.3048;
            if (name == "Area" || name == "Surface" || name == "Área" || name == "Fläche")
              this.FoArea = current.AsDouble() * 0.3048 * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
            if (name == "Altezza non delimitata" || name == "Unbounded Height" || name == "Altura sin límites")
              num1 = current.AsDouble() * 0.3048;
            if (name == "Altezza Locale" || name == "Altezza di calcolo" || name == "Computation Height" || name == "Altura de cálculo" || name == "Altura desconectada")
              num2 = current.AsDouble() * 0.3048;
          }
          // Height order is computation height, then unbounded height, then volume over area,
          // where a 0 means missing or zero. Example: 30 m³ over 12 m² gives 2.5 m.
          this.FoAlte = num2;
          if (this.FoAlte.Equals(0.0))
            this.FoAlte = num1;
          if (!this.FoArea.Equals(0.0) && this.FoAlte.Equals(0.0))
            this.FoAlte = this.FoVolu / this.FoArea;
        }
      }
      catch
      {
        Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + Form_ElEntExp.ElencoEntitaNonComputate;
        ++this.ErrNuCarVar;
        return false;
      }
      return true;
    }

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
            // The cut length wins whatever the parameter order: it always overwrites FoLung, while
            // the plain length is taken only while FoLung is still 0. For the plain length to be
            // used at all, FoLung must be 0 on entry.
            if (name == "Lunghezza del taglio" || name == "Lunghezza del taglio")
              this.FoLung = current.AsDouble() * 0.3048;
            if ((name == "Lunghezza" || name == "Longueur" || name == "Length" || name == "Longitud" || name == "Länge") && this.FoLung == 0.0)
              this.FoLung = current.AsDouble() * 0.3048;
            if (name == "Volume" || name == "Volumen")
              this.FoVolu = current.AsDouble() * 0.3048 * 0.3048 * 0.3048;
          }
          // The area is volume over length. For example, 0.06 m³ over 3 m gives 0.02 m². With zero
          // length the area stays 0 instead of dividing by zero.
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
          // Only these three names are read; "Longitud" also appears in the general length list.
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
            // A thickness parameter is kept only when no area is found. With a nonzero area,
            // volume over area replaces it after the loop.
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
            // As in CarVarSuperfici, volume over area overrides this thickness whenever the area
            // is nonzero.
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
            // Only the thickness is read here, and it sets the shared FoSpes directly.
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
      string str1 = "";
      try
      {
        // The last @SUM in the text is taken, which for nested calls is the innermost one.
        int num1 = this.rrd.VbInStrRev(InVal.ToUpper(), "@SUM");
        if (num1 > 0)
        {
          // Five characters tell "@SUMC" from "@SUM(". The C form has its resolved text wrapped in
          // square brackets.
          string Start1 = Dichiarazioni_Globali.VbMid(InVal, num1, 5);
          int num2 = 1;
          string str2 = "";
          // The depth starts at 1 for the open parenthesis already passed, and the argument ends
          // at the matching ")". Setting Start2 past the end stops the loop.
          for (int Start2 = num1 + 6; Start2 <= InVal.Length; ++Start2)
          {
            string Start3 = Dichiarazioni_Globali.VbMid(InVal, Start2, 1);
            if (Start3 == ")")
              --num2;
            if (Start3 == "(")
              ++num2;
            if (num2 > 0)
              str2 += Start3;
            else
              Start2 = InVal.Length + 1;
          }
          // Resolves the argument first, so the text written back into the rows is already
          // expanded.
          string str3 = this.RisolviFor(str2, Co, Rst, Ren, PSum);
          if (Strings.UCase(Start1) == "@SUMC")
            str3 = "[" + str3 + "]";
          for (int index1 = Rst; index1 <= Ren; ++index1)
          {
            string str4 = this.GridElenco[Co, index1].Value.ToString();
            int num3 = this.rrd.VbInStrRev(str4.ToUpper(), "@SUM");
            int num4 = 1;
            string str5 = "";
            int index2;
            for (index2 = num3 + 6; index2 <= str4.Length; ++index2)
            {
              string Start4 = Dichiarazioni_Globali.VbMid(str4, index2, 1);
              if (Start4 == ")")
                --num4;
              if (Start4 == "(")
                ++num4;
              if (num4 <= 0)
                break;
              str5 += Start4;
            }
            this.GridElenco[Co, index1].Value = (object) (Dichiarazioni_Globali.VbMid(str4, 1, num3 - 1) + str3 + Dichiarazioni_Globali.VbMid(str4, index2 + 1, -1));
          }
        }
        else
        {
          for (int index3 = Rst; index3 <= Ren; ++index3)
          {
            string str7 = this.GridElenco[Co, index3].Value.ToString();
            int num5 = this.rrd.VbInStrRev(str7.ToUpper(), "@SUM");
            int num6 = 1;
            int index4;
            for (index4 = num5 + 6; index4 <= str7.Length; ++index4)
            {
              string Start5 = Dichiarazioni_Globali.VbMid(str7, index4, 1);
              if (Start5 == ")")
                --num6;
              if (Start5 == "(")
                ++num6;
              if (num6 == 0)
                break;
            }
            if (num5 < 1)
              num5 = 1;
            if (str1 == "")
              str1 = "(" + Dichiarazioni_Globali.VbMid(str7, num5 + 6, index4 - num5 - 6) + ")";
            else
              str1 = str1 + "+(" + Dichiarazioni_Globali.VbMid(str7, num5 + 6, index4 - num5 - 6) + ")";
          }
        }
      }
      catch
      {
      }
      // Any failure inside is swallowed, so this returns the text built so far, possibly empty.
      // Grid rows already rewritten stay as they are.
      return str1;
    }

    public string SostituisciINT(string teststr)
    {
      try
      {
        teststr = teststr.Trim();
        // The longer forms are removed before the bare "@INT". The other order would leave the "("
        // or "[" in place and make the conversion fail.
        teststr = teststr.ToUpper().Replace("@INT(", "");
        teststr = teststr.ToUpper().Replace("@INT[", "");
        teststr = teststr.ToUpper().Replace("@INT (", "");
        teststr = teststr.ToUpper().Replace("@INT [", "");
        teststr = teststr.ToUpper().Replace("@INT", "");
        // Everything from the last ")", and then from the last "]", is cut off, which assumes the
        // call closes the text.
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
      // If the conversion fails, the trimmed, upper-cased and stripped text is returned instead of
      // a number.
      return teststr;
    }

    public string SostituisciSQRT(string teststr)
    {
      int num1 = Dichiarazioni_Globali.VbInStr(1, teststr.ToUpper(), "@SQRT");
      string str;
      if (num1 > 0)
      {
        string Start1 = "";
        string Start2 = teststr;
        int num2 = 1;
        // num1 + 6 is the first character after "@SQRT(". The depth starts at 1 for that open
        // parenthesis, and the argument ends where the depth falls to 0.
        for (int index = num1 + 6; index <= teststr.Length; ++index)
        {
          string Start3 = Dichiarazioni_Globali.VbMid(teststr, index, 1);
          if (Start3 == ")")
            --num2;
          if (Start3 == "(")
            ++num2;
          if (num2 > 0)
            Start1 += Start3;
          else
            index = teststr.Length + 1;
        }
        // The argument is rewritten first, so an @SQRT nested inside it is converted too.
        string Start4 = this.SostituisciSQRT(Start1);
        // The 7 covers the six characters of "@SQRT(" and the closing ")". In the example, 2 + 1 +
        // 7 = 10, so the tail starts at position 11, which is "+1".
        int Length = Convert.ToString(Dichiarazioni_Globali.VbMid(Start2, 1, num1 - 1) + Start1).Length + 7;
        string Start5 = "(" + Start4 + ")^(0,5)";
        str = Dichiarazioni_Globali.VbMid(Start2, 1, num1 - 1) + Start5 + Dichiarazioni_Globali.VbMid(Start2, Length + 1, -1);
      }
      else
        str = teststr;
      return str;
    }

    /// <summary>
    /// Removes the parentheses around a bare number and folds its sign into the operator before it.
    /// Example: "3-(-2)" becomes "3+2", "4+(-1)" becomes "4-1", and "2*(-3)" becomes "2*-3".
    /// </summary>
    public string RisolviParentesi(string teststr)
    {
      string str1 = "";
      string str2 = teststr;
      // str3 is the current character, str4 the one before it, and Start1 the text not yet read.
      // The first character is taken here so the loop can look one step back.
      string str3 = this.rrd.VbLeft(str2, 1);
      string Start1 = Dichiarazioni_Globali.VbMid(str2, 2, -1);
      string str4 = "";
      int num = 0;
      for (int Start2 = 2; Start2 <= teststr.Length + 1; ++Start2)
      {
        // Only a "(" followed by a minus or a digit starts the check. That "(" was already
        // appended, so it is dropped first.
        if (str4 == "(" && (str3 == "-" || str3.CompareTo("0") >= 0 && str3.CompareTo("9") <= 0))
        {
          str1 = this.rrd.VbLeft(str1, str1.Length - 1);
          str4 = "";
          // Reads up to the closing parenthesis. An operator inside means the group is an
          // expression rather than a single number, and num is set so the group is kept.
          while (str3 != ")" && str3 != "" && num == 0)
          {
            str4 += str3;
            str3 = this.rrd.VbLeft(Start1, 1);
            Start1 = Dichiarazioni_Globali.VbMid(Start1, 2, -1);
            if (str3 == "+" || str3 == "-" || str3 == "*" || str3 == "/")
              num = 1;
          }
          // When an operator was found, the group is written back with its "(" and the operator
          // just read, and scanning goes on from there.
          if (num == 0)
          {
            string str5 = this.rrd.VbRight(str1, 1);
            // The same sign on both sides, as in "-(-2)", becomes "+2". Opposite signs, as in
            // "+(-2)", become "-2".
            if (str5 == this.rrd.VbLeft(str4, 1))
              str1 = this.rrd.VbLeft(str1, str1.Length - 1) + "+" + this.rrd.VbRight(str4, str4.Length - 1);
            else if ((str5 == "+" || str5 == "-") && (this.rrd.VbLeft(str4, 1) == "+" || this.rrd.VbLeft(str4, 1) == "-"))
              str1 = this.rrd.VbLeft(str1, str1.Length - 1) + "-" + this.rrd.VbRight(str4, str4.Length - 1);
            else
              str1 += str4;
          }
          else
            str1 = str1 + "(" + str4 + str3;
          num = 0;
        }
        else
          str1 += str3;
        str4 = str3;
        str3 = this.rrd.VbLeft(Start1, 1);
        Start1 = Dichiarazioni_Globali.VbMid(Start1, 2, -1);
        // Stops once both the current character and the rest are empty, so the loop bound alone
        // does not end the scan.
        if (Start1 == "" && str3 == "")
          break;
      }
      return str1;
    }
  }
}
