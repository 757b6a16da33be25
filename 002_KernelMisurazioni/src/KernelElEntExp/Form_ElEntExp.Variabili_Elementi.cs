/*
 * Reads quantities from Revit element parameters into the form's shared Fo* fields, with separate
 * methods for roofs, stairs, railings, ramps, columns, planting, structural framing, slab edges,
 * rooms, foundations, beam systems, ceilings and walkways. The methods walk the element's
 * parameter set, and for some categories its family type's set, matching parameter names against
 * fixed Italian, French, English, Spanish and German labels. They convert values from Revit's
 * internal feet to metres (0.3048 per length, squared for area, cubed for volume) and derive
 * missing quantities such as thickness, area or volume from the others. Results stay in instance
 * fields for the caller to read after the call, and few fields are cleared here, so values left by
 * an earlier element survive when a parameter is missing. When a method throws, the element id is
 * prepended to the static ElencoEntitaNonComputate list and ErrNuCarVar is incremented.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Exceptions;

namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills FoLung, FoArea, FoVolu, FoAlte and FoSpes for a roof. Length and ridge height are
        /// converted as they are read, but area and volume are kept in square and cubic feet until
        /// after the loop, because the thickness is derived from their ratio. None of these fields
        /// is cleared first, so a field whose parameter is missing keeps its previous value.
        /// </summary>
        public void CarVarTetto(Element tetto)
        {
            try
            {
                ParameterSet parameters = tetto.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        // Each parameter carries one name, so at most one of these tests fires per
                        // iteration; if the set holds several parameters with matching names, the
                        // last one visited wins.
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge")
                        {
                            FoLung = parameter.AsDouble() * 0.3048;
                        }
                        if (Parametro_Nome == "Area" || Parametro_Nome == "Surface" || Parametro_Nome == "Área" || Parametro_Nome == "Fläche")
                        {
                            FoArea = parameter.AsDouble();
                        }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen")
                        {
                            FoVolu = parameter.AsDouble();
                        }
                        if (Parametro_Nome == "Altezza massima del colmo" || Parametro_Nome == "Altura de cumbrera máxima" || Parametro_Nome == "Maximum Ridge Height" || Parametro_Nome == "Fisthöhe von Ebene")
                        {
                            FoAlte = parameter.AsDouble() * 0.3048;
                        }
                    }
                    // Thickness is taken before the unit conversions below, while volume and area
                    // are both still in feet, so volume/area is in feet and a single 0.3048 factor
                    // gives metres. Example: 100 ft³ / 50 ft² = 2 ft, times 0.3048 = 0.6096 m. The
                    // zero test keeps FoSpes at its previous value when no area was found.
                    if (FoArea != 0) { FoSpes = FoVolu / FoArea * 0.3048; }
                    // 0.3048² turns square feet into square metres, e.g. 50 ft² becomes about
                    // 4.645 m²; 0.3048³ below does the same for cubic feet.
                    FoArea = FoArea * 0.3048 * 0.3048;
                    FoVolu = FoVolu * 0.3048 * 0.3048 * 0.3048;
                }
            }
            catch
            {
                // The id is prepended, so the newest failure comes first: with "12;" already in
                // the list, a failure on element 34 gives "34;12;".
                ElencoEntitaNonComputate = tetto.Id + ";" + ElencoEntitaNonComputate;
                ErrNuCarVar = ErrNuCarVar + 1;
            }
        }

        /// <summary>
        /// Same reading as CarVarTetto, but for a roof built by extrusion: in place of ridge
        /// height, the start and end offsets of the extrusion are read, and their distance, when
        /// not zero, replaces the Length value in FoLung.
        /// </summary>
        public void CarVarTettoEstruso(Element tetto)
        {
            Double ParInLiv = 0;
            Double ParFinLiv = 0;
            Double diffQuote = 0;
            // FoLung is cleared here, so it ends at 0 when the element has neither a Length
            // parameter nor distinct extrusion offsets.
            FoLung = 0;
            try
            {
                ParameterSet parameters = tetto.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge")
                        {
                            FoLung = parameter.AsDouble() * 0.3048;
                        }
                        if (Parametro_Nome == "Area" || Parametro_Nome == "Surface" || Parametro_Nome == "Área" || Parametro_Nome == "Fläche")
                        {
                            FoArea = parameter.AsDouble();
                        }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen")
                        {
                            FoVolu = parameter.AsDouble();
                        }
                        // Start and end stay in feet in local variables; they are only used for
                        // their difference below.
                        if (Parametro_Nome == "Inizio estrusione" || Parametro_Nome == "Inicio de extrusión" || Parametro_Nome == "Extrusion Start" || Parametro_Nome == "Extrusionsbeginn")
                        {
                            ParInLiv = parameter.AsDouble();
                        }
                        if (Parametro_Nome == "Fine estrusione" || Parametro_Nome == "Final de extrusión" || Parametro_Nome == "Extrusion End" || Parametro_Nome == "Extrusionsende")
                        {
                            ParFinLiv = parameter.AsDouble();
                        }
                    }
                    if (FoArea != 0) { FoSpes = FoVolu / FoArea * 0.3048; }
                    FoArea = FoArea * 0.3048 * 0.3048;
                    FoVolu = FoVolu * 0.3048 * 0.3048 * 0.3048;
                    try
                    {
                        // The absolute difference is the extrusion depth. Example: start 10 ft,
                        // end 4 ft gives -6, flipped to 6, so FoLung = 1.8288 m. When the offsets
                        // are equal the Length value read above is left in place.
                        diffQuote = ParFinLiv - ParInLiv;
                        if (diffQuote < 0) { diffQuote = diffQuote * -1; }
                        if (diffQuote != 0) { FoLung = diffQuote * 0.3048; }
                    }
                    catch { }
                }
            }
            catch
            {
                ElencoEntitaNonComputate = tetto.Id + ";" + ElencoEntitaNonComputate;
                ErrNuCarVar = ErrNuCarVar + 1;
            }
        }

        /// <summary>
        /// Fills stair quantities: FoLarg (width), FoSSpE (actual riser height), FoSLuE (actual
        /// tread depth), FoAlDa (number of risers) and FoAlte. FoAlte is the total rise: riser
        /// height times riser count. When the element has no width parameter, the width is taken
        /// from the first run of a stair built by components.
        /// </summary>
        public void CarVarScala(Element Elem)
        {
            try
            {
                // Only tread depth and width are cleared. FoSSpE and FoAlDa keep their previous
                // values when their parameters are missing, and FoAlte below is built from
                // whatever they hold.
                this.FoSLuE = 0;
                this.FoLarg = 0;
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite")  { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Altezza effettiva alzata" || Parametro_Nome == "Altura de contrahuella real" || Parametro_Nome == "Actual Riser Height" || Parametro_Nome == "Tatsächliche Stufenhöhe")  { this.FoSSpE = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Profondità reale pedata" || Parametro_Nome == "Profondità effettiva pedata" || Parametro_Nome == "Profundidad de huella real" || Parametro_Nome == "Actual Tread Depth" || Parametro_Nome == "Tatsächliche Auftrittsbreite")  { this.FoSLuE = parameter.AsDouble() * 0.3048; }
                        // The riser count is read with AsInteger, because it is a count and not a
                        // length, so no unit factor applies.
                        if (Parametro_Nome == "Numero di alzate effettivamente presenti" || Parametro_Nome == "Número de contrahuellas real" || Parametro_Nome == "Actual Number of Risers" || Parametro_Nome == "Tatsächliche Anzahl an Steigungen")  { this.FoAlDa = parameter.AsInteger(); }
                        //---------------                        
                        if (FoSLuE == 0) {
                            // This test repeats the tread-depth test a few lines above and can
                            // only assign the value that test already assigned.
                            if (Parametro_Nome == "Profondità reale pedata" || Parametro_Nome == "Profondità effettiva pedata" || Parametro_Nome == "Profundidad de huella real" || Parametro_Nome == "Actual Tread Depth" || Parametro_Nome == "Tatsächliche Auftrittsbreite") { this.FoSLuE = parameter.AsDouble() * 0.3048; }
                        }
                    }
                    try
                    {
                        // The width falls back to the stair run only when no width parameter set
                        // FoLarg. Any exception here, for example from First on a stair with no
                        // runs, is swallowed by the inner catch. FoLarg then stays 0 and the
                        // element is not added to the failure list.
                        if (FoLarg == 0) {
                            ElementId id = Elem.Id;
                            // IsByComponent is checked on the document held by Revit.UIDoc, so the
                            // element must belong to that document for the lookup by id to find
                            // it.
                            if (Autodesk.Revit.DB.Architecture.Stairs.IsByComponent(Revit.UIDoc.Document, id))
                            {                                
                                Autodesk.Revit.DB.Architecture.Stairs stairs = (Revit.UIDoc.Document.GetElement(id) as Autodesk.Revit.DB.Architecture.Stairs);
                                // Only the first run's ActualRunWidth is used, so a stair whose
                                // runs have different widths reports the width of the first one.
                                Autodesk.Revit.DB.Architecture.StairsRun StairRun = (Revit.UIDoc.Document.GetElement(Enumerable.First<ElementId>(stairs.GetStairsRuns())) as Autodesk.Revit.DB.Architecture.StairsRun);
                                this.FoLarg = StairRun.ActualRunWidth * 0.3048;
                            }
                        }                        
                    }
                    catch { }                    
                    // Example: risers of 0.17 m and 18 risers give FoAlte = 3.06 m.
                    this.FoAlte = FoSSpE * FoAlDa;
                }
            }
            catch
            {
                // Here and below the static list is named through the class; it is the same list
                // the roof methods update without the prefix.
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads only the length of a railing into FoLung, in metres, and leaves every other field
        /// as it was.
        /// </summary>
        public void CarVarRinghiera(Element ringhiera)
        {
            try
            {
                ParameterSet parameters = ringhiera.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge")
                        {
                            FoLung = parameter.AsDouble() * 0.3048;
                        }
                    }
                }
            }
            catch
            {
                ElencoEntitaNonComputate = ringhiera.Id + ";" + ElencoEntitaNonComputate;
                ErrNuCarVar = ErrNuCarVar + 1;
            }
        }

        /// <summary>
        /// Reads only the width of an inclined ramp into FoLarg, in metres. When no width parameter
        /// is present, the field keeps its previous value.
        /// </summary>
        public void CarVarRampaInclinata(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }                    
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Computes a column's footprint from its family type, not the instance: depth into FoLung,
        /// width into FoLarg, and their product into FoArea.
        /// </summary>
        public void CarVarPilastro(Element Elem)
        {
            try
            {
                // The cast throws InvalidCastException when the element is not a FamilyInstance.
                // The outer catch then records the element as not computed.
                ParameterSet parameters = ((Element)((FamilyInstance)Elem).Symbol).Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Profondità" || Parametro_Nome == "Profundidad" || Parametro_Nome == "Depth" || Parametro_Nome == "Tiefe") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }
                    // Example: depth 0.3 m and width 0.5 m give FoArea = 0.15 m². If either
                    // dimension is missing, the field's previous value is used in the product.
                    this.FoArea = FoLung * FoLarg;
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        public void CarVarArredo(Element Elem)
        {
        }

        /// <summary>
        /// Reads a planting element's height from its family type parameters into FoAlte, in
        /// metres. Instance parameters are not consulted.
        /// </summary>
        public void CarVarVerde(Element Elem)
        {
            try
            {
                // As in CarVarPilastro, a non-FamilyInstance element makes this cast throw and the
                // element is logged as not computed.
                ParameterSet parameters = ((Element)((FamilyInstance)Elem).Symbol).Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Altezza" || Parametro_Nome == "Hauteur" || Parametro_Nome == "Altezza della pianta" || Parametro_Nome == "Altura" || Parametro_Nome == "Height" || Parametro_Nome == "Höhe") { this.FoAlte = parameter.AsDouble() * 0.3048; }                        
                    }
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads structural framing sizes in two passes: instance parameters first, then family
        /// type parameters, each with the same tests. The type pass runs after the instance pass,
        /// so a value found in both ends up as the type value. The member's length goes into
        /// FoAlte, and the section depth and width go into FoLung and FoLarg. Area and volume are
        /// derived from these only when still zero.
        /// </summary>
        public void CarVarCollegamentoStrutturale(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;

                        // The element's length is kept in FoAlte, not FoLung, because FoLung and
                        // FoLarg carry the cross-section and the volume fallback below multiplies
                        // the length by the section area.
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoAlte = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble(); }
                        // "Altura" sets FoLung and "Anchura" sets FoLarg, as in the other
                        // languages. The tests run in order, so
                        // the last matching test decides each field.
                        if (Parametro_Nome.ToLower() == "d") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "bf") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        //--------------------
                        if (Parametro_Nome == "Altezza"  || Parametro_Nome == "Hauteur" || Parametro_Nome == "Altura" || Parametro_Nome == "Height" || Parametro_Nome == "Höhe") { this.FoLung = parameter.AsDouble()  * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }
                }
                // The type pass does not depend on what the instance pass found, so it runs for
                // every element. A non-FamilyInstance element makes the cast throw, and the
                // element is logged even if the instance pass succeeded.
                parameters = ((Element)((FamilyInstance)Elem).Symbol).Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoAlte = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble(); }
                        if (Parametro_Nome.ToLower() == "d") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "bf" || Parametro_Nome.ToLower() == "width") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        //--------------------
                        if (Parametro_Nome == "Altezza" || Parametro_Nome == "Hauteur" || Parametro_Nome == "Altura" || Parametro_Nome == "Height" || Parametro_Nome == "Höhe") { this.FoLung = parameter.AsDouble()  * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }
                }
                // FoArea is not assigned anywhere else in this method, so this product applies
                // only when the field was 0 on entry. Example: d = 1 ft (0.3048 m) and bf = 0.5 ft
                // (0.1524 m) give about 0.04645 m².
                if (this.FoArea == 0) { this.FoArea = this.FoLung * this.FoLarg; }
                // Continuing the example, a length of 10 ft (FoAlte 3.048 m) gives a volume of
                // about 0.1416 m³. This applies only when no Volume parameter set FoVolu and the
                // field was 0 on entry.
                if (this.FoVolu == 0) { this.FoVolu = this.FoAlte * this.FoArea; }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Like CarVarCollegamentoStrutturale, for structural columns, with instance parameters
        /// read first and type parameters second. Rectangular sections come from b/h or d/bf or the
        /// localised height and width names. Hollow round sections give an outer diameter (od) and
        /// wall thickness (t). When od is found, the footprint is replaced by a ring area.
        /// </summary>
        public void CarVarPilastroStrutturale(Element Elem)
        {
            try
            {
                //------------------- ADDITIONAL
                Double DiaCol = 0;
                // DiaCol and DiaColTot are locals, so the ring calculation below uses only values
                // read from this element.
                Double DiaColTot = 0;
                //-------------------
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        // ToLower makes the single-letter names case-insensitive, so "B" and "b"
                        // both match. The parameter set's order decides which of b, d or the
                        // localised Height names sets FoLung last.
                        if (Parametro_Nome.ToLower() == "b") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "h") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoAlte = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble(); }
                        if (Parametro_Nome.ToLower() == "d") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "bf") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        // An outer diameter of 0 leaves DiaCol at 0, and the rectangular path is
                        // then used.
                        if (Parametro_Nome.ToLower() == "od") { DiaCol = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "t")  { DiaColTot = parameter.AsDouble() * 0.3048; }
                        //--------------------
                        if (Parametro_Nome == "Altezza" || Parametro_Nome == "Hauteur" || Parametro_Nome == "Altura" || Parametro_Nome == "Height" || Parametro_Nome == "Höhe") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }
                }
                // A non-FamilyInstance element makes this cast throw, and the whole element is
                // logged as not computed.
                parameters = ((Autodesk.Revit.DB.Element)((FamilyInstance)Elem).Symbol).Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome.ToLower() == "b") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "h") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoAlte = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble(); }
                        if (Parametro_Nome.ToLower() == "d") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "bf" || Parametro_Nome.ToLower() == "width") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "od") { DiaCol = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome.ToLower() == "t")  { DiaColTot = parameter.AsDouble() * 0.3048; }
                        //--------------------
                        if (Parametro_Nome == "Altezza" || Parametro_Nome == "Hauteur" || Parametro_Nome == "Altura" || Parametro_Nome == "Height" || Parametro_Nome == "Höhe") { this.FoLung = parameter.AsDouble()  * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }
                }
                // The rectangular area is computed before the ring override below.
                // When DiaCol is set, the volume is computed after the ring override instead.
                if (this.FoArea == 0) { this.FoArea = this.FoLung * this.FoLarg; }
                if (this.FoVolu == 0 && DiaCol <= 0) { this.FoVolu = this.FoAlte * this.FoArea; }
                try
                {
                    // FoLung and FoLarg are replaced by the diameter and the wall thickness, so
                    // after this block they no longer hold b and h.
                    if (DiaCol > 0)
                    {
                        FoLung = DiaCol;
                        FoLarg = DiaColTot;
                        // Ring area is the outer disc minus the inner disc, with inner radius =
                        // outer radius - thickness. Example: od 0.3 m, t 0.01 m gives radii 0.15
                        // and 0.14, and π(0.0225 - 0.0196) ≈ 0.00911 m².
                        double area_esterno = (DiaCol / 2) * (DiaCol / 2) * Math.PI;
                        double area_interno = (DiaCol / 2 - DiaColTot) * (DiaCol / 2 - DiaColTot) * Math.PI;
                        FoArea = area_esterno - area_interno;
                        if (this.FoVolu == 0) { this.FoVolu = this.FoAlte * this.FoArea; }
                    }
                }
                catch { }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads a slab edge's length and volume and stores its cross-section area, volume divided
        /// by length, in FoArea.
        /// </summary>
        public void CarVarBordoSoletta(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    // This local shadows the FoVolu field, so the edge volume, already in cubic
                    // metres, is used only for the area and the field keeps its previous value.
                    Double FoVolu = 0;
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { FoVolu = parameter.AsDouble() * 0.3048 * 0.3048 * 0.3048; }
                    }
                    // Example: 2 ft³ (about 0.05663 m³) over 20 ft (6.096 m) gives about 0.00929
                    // m². Division of doubles by zero does not throw, so a zero FoLung yields
                    // infinity or NaN and does not reach the catch.
                    this.FoArea = FoVolu / this.FoLung;
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads a room's number, perimeter, area, volume and height. It returns false, and leaves
        /// the fields untouched, for a room with no area or no location. It also returns false
        /// after logging when reading throws, and true otherwise. Elements that are not Room skip
        /// the area and location test and go straight to reading.
        /// </summary>
        public Boolean CarVarLocali(Element Elem)
        {
            if (Elem is Autodesk.Revit.DB.Architecture.Room)
            {
                Autodesk.Revit.DB.Architecture.Room room = Elem as Autodesk.Revit.DB.Architecture.Room;
                // A zero area or a null Location is not logged as a failure; the false result
                // alone tells the caller to skip the element.
                if (room.Area <= 0.0 || room.Location == null)
                {
                    return false;
                }
            }

            Double FoAltN = 0;
            Double FoAltL = 0;
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        // The number is read with AsString, so FoNoVa holds text.
                        if (Parametro_Nome == "Numero" || Parametro_Nome == "Número" || Parametro_Nome == "Number") { this.FoNoVa = parameter.AsString(); }
                        if (Parametro_Nome == "Perimetro" || Parametro_Nome == "Périmètre" || Parametro_Nome == "Perímetro" || Parametro_Nome == "Perimeter" || Parametro_Nome == "Umfang") { this.FoPeri = parameter.AsDouble()  * 0.3048; }
                        if (Parametro_Nome == "Area"       || Parametro_Nome == "Surface"  || Parametro_Nome == "Área"      || Parametro_Nome == "Fläche") { this.FoArea = parameter.AsDouble()  * 0.3048 * 0.3048; }
                        if (Parametro_Nome == "Volume"     || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble()   * 0.3048 * 0.3048 * 0.3048; }
                        if (Parametro_Nome == "Altezza non delimitata" || Parametro_Nome == "Altura sin límites" || Parametro_Nome == "Unbounded Height") { FoAltN = parameter.AsDouble() * 0.3048; }
                        // The plain English "Height" name also feeds FoAltL, so it takes priority
                        // over the unbounded height.
                        if (Parametro_Nome == "Altezza Locale" || Parametro_Nome == "Height") { FoAltL = parameter.AsDouble() * 0.3048; }
                    }
                    // Height is chosen in order: explicit room height, then unbounded height, then
                    // volume divided by area.
                    this.FoAlte = FoAltL;
                    if (this.FoAlte == 0) { this.FoAlte = FoAltN; }
                    // Example: area 20 m² and volume 54 m³, with both height parameters 0, give
                    // FoAlte = 2.7 m. Area and volume are already in metric units here, so no
                    // further factor applies.
                    if (this.FoArea != 0 && this.FoAlte == 0) { this.FoAlte = this.FoVolu / this.FoArea; }
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
                // Returning false here lets the caller tell a failed read apart from a skipped
                // room only through the failure list and counter.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills foundation quantities from instance parameters. When length or width is still 0,
        /// it also reads family type parameters, including diameter or radius for round footings.
        /// For the families named "Plinto" and "Fondazione - Rettangolare", area and volume are
        /// then recomputed as a box from length, width and thickness.
        /// </summary>
        public void CarVarFondazioni(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoLung = parameter.AsDouble()  * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur"  || Parametro_Nome == "Width"  || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble()  * 0.3048; }
                        // Thickness is taken only while FoSpes is 0, so the first thickness seen
                        // wins. A nonzero FoSpes left by an earlier element also blocks it.
                        if (Parametro_Nome == "Spessore" || Parametro_Nome == "Epaisseur" || Parametro_Nome == "Thickness" || Parametro_Nome == "Grosor" || Parametro_Nome == "Dicke") { if (FoSpes == 0) { FoSpes = parameter.AsDouble() * 0.3048; } }
                        if (Parametro_Nome == "Perimetro" || Parametro_Nome == "Périmètre" || Parametro_Nome == "Perímetro" || Parametro_Nome == "Perimeter" || Parametro_Nome == "Umfang") { this.FoPeri = parameter.AsDouble()  * 0.3048; }
                        if (Parametro_Nome == "Area" || Parametro_Nome == "Surface" || Parametro_Nome == "Área" || Parametro_Nome == "Fläche") { this.FoArea = parameter.AsDouble()  * 0.3048 * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble()   * 0.3048 * 0.3048 * 0.3048; }
                        //--------------------
                    }
                    // Area and volume are already converted above, so volume/area is in metres.
                    // Example: 0.72 m³ / 1.44 m² gives 0.5 m.
                    if (FoSpes == 0 && FoVolu > 0 && FoArea > 0) { FoSpes = FoVolu / FoArea; }
                }
                // The type pass runs only when a dimension is missing. It also runs for elements
                // that are not family instances, and for them the cast throws and the element is
                // logged.
                if (this.FoLung == 0 || this.FoLarg == 0)
                {
                    parameters = ((Element)((FamilyInstance)Elem).Symbol).Parameters;
                    if (!parameters.IsEmpty)
                    {
                        ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                        while (parameterIterator.MoveNext())
                        {
                            Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                            // The names are matched by lowercase substring, so any type parameter
                            // containing "diametro", "diameter", "raggio" or "radius" with a
                            // positive value sets the footprint. A diameter is halved to a radius
                            // first, and FoLung and FoLarg both hold the radius. Example: diameter
                            // 2 ft gives r = 0.3048 m and area π·0.0929 ≈ 0.2919 m².
                            string Parametro_Nome = parameter.Definition.Name;
                            //------------------
                            if (Parametro_Nome.ToLower().IndexOf("diametro") >= 0 && parameter.AsDouble() > 0) { 
                                this.FoLung = parameter.AsDouble() * 0.3048 / 2; 
                                this.FoLarg = parameter.AsDouble() * 0.3048 / 2;
                                this.FoArea = FoLung * FoLung * Math.PI;
                            }
                            if (Parametro_Nome.ToLower().IndexOf("diameter") >= 0 && parameter.AsDouble() > 0) {
                                this.FoLung = parameter.AsDouble() * 0.3048 / 2; 
                                this.FoLarg = parameter.AsDouble() * 0.3048 / 2;
                                this.FoArea = FoLung * FoLung * Math.PI;
                            }
                            if (Parametro_Nome.ToLower().IndexOf("raggio") >= 0 && parameter.AsDouble() > 0) {
                                this.FoLung = parameter.AsDouble() * 0.3048;
                                this.FoLarg = parameter.AsDouble() * 0.3048;
                                this.FoArea = FoLung * FoLung * Math.PI;
                            }
                            if (Parametro_Nome.ToLower().IndexOf("radius") >= 0 && parameter.AsDouble() > 0) {
                                this.FoLung = parameter.AsDouble() * 0.3048;
                                this.FoLarg = parameter.AsDouble() * 0.3048;
                                this.FoArea = FoLung * FoLung * Math.PI;
                            }
                            //------------------
                            if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoLung = parameter.AsDouble() * 0.3048; }
                            // The exact-name tests run after the round tests for the same
                            // parameter, but FoArea is computed only in the round branches, so a
                            // later length or width does not change an area already set from a
                            // radius.
                            if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur"  || Parametro_Nome == "Width"  || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                            // In the type pass, thickness overwrites FoSpes unconditionally,
                            // unlike the instance pass.
                            if (Parametro_Nome == "Spessore" || Parametro_Nome == "Epaisseur" || Parametro_Nome == "Thickness" || Parametro_Nome == "Grosor" || Parametro_Nome == "Dicke") { FoSpes = parameter.AsDouble() * 0.3048; }
                            if (Parametro_Nome == "Spessore fondazione"    || Parametro_Nome == "Spessore fondazione") { FoSpes = parameter.AsDouble() * 0.3048; }
                        }
                    }
                }
                // The runtime type's full name is compared as a string; both names tested are
                // FamilyInstance.
                if (Elem.GetType().ToString() == "Autodesk.Revit.Elements.FamilyInstance" || Elem.GetType().ToString() == "Autodesk.Revit.DB.FamilyInstance")
                {
                    try
                    {
                        // Example: 1.2 m × 1.2 m with thickness 0.5 m gives FoArea 1.44 m² and
                        // FoVolu 0.72 m³, replacing the area and volume read from parameters. Any
                        // exception here, such as a null family, is swallowed and does not log the
                        // element.
                        if (((Element)((FamilyInstance)Elem).Symbol.Family).Name.ToString() == "Plinto") { FoArea = FoLung * FoLarg; FoVolu = FoArea * FoSpes; }
                        if (((Element)((FamilyInstance)Elem).Symbol.Family).Name.ToString() == "Fondazione - Rettangolare") { FoArea = FoLung * FoLarg; FoVolu = FoArea * FoSpes; }
                    }
                    catch { }
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads a beam system's layout: the number of lines as text into FoNoVa, and the
        /// centreline, fixed, maximum and clear spacings into FoSpes, FoSLuE, FoSLaE and FoSSpE, in
        /// metres. The shared fields here carry spacings, not the dimensions they hold for other
        /// categories.
        /// </summary>
        public void CarVarSisTravi(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        // The count is read with AsInteger and turned into a string, because
                        // FoNoVa is a text field also used for room numbers.
                        if (Parametro_Nome == "Numero di righe" || Parametro_Nome == "Number of Lines" || Parametro_Nome == "Número de líneas") { this.FoNoVa = parameter.AsInteger().ToString(); }
                        if (Parametro_Nome == "Spaziatura linea d'asse" || Parametro_Nome == "Centerline Spacing" || Parametro_Nome == "Espaciado de eje") { FoSpes = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Spaziatura fissa" || Parametro_Nome == "Fixed Spacing" || Parametro_Nome == "Espaciado fijo") { this.FoSLuE = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Spaziatura massima" || Parametro_Nome == "Maximum Spacing" || Parametro_Nome == "Espaciado máximo") { this.FoSLaE = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Spaziatura di sgombro" || Parametro_Nome == "Clear Spacing" || Parametro_Nome == "Espaciado libre") { this.FoSSpE = parameter.AsDouble() * 0.3048; }                        
                    }
                }
            }
            catch
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads a ceiling's perimeter, area, volume, thickness and height offset from its level,
        /// all in metres. A thickness parameter is then replaced by volume/area whenever area is
        /// nonzero.
        /// </summary>
        public void CarVarControsoffitti(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Perimetro" || Parametro_Nome == "Périmètre" || Parametro_Nome == "Perímetro" || Parametro_Nome == "Perimeter" || Parametro_Nome == "Umfang") { this.FoPeri = parameter.AsDouble()              * 0.3048; }
                        if (Parametro_Nome == "Area" || Parametro_Nome == "Surface" || Parametro_Nome == "Área" || Parametro_Nome == "Fläche") { this.FoArea = parameter.AsDouble()  * 0.3048 * 0.3048; }
                        if (Parametro_Nome == "Volume" || Parametro_Nome == "Volumen") { this.FoVolu = parameter.AsDouble()   * 0.3048 * 0.3048 * 0.3048; }
                        if (Parametro_Nome == "Spessore" || Parametro_Nome == "Epaisseur" || Parametro_Nome == "Thickness" || Parametro_Nome == "Grosor" || Parametro_Nome == "Dicke") { FoSpes = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Offset di altezza da livello" || Parametro_Nome == "Height Offset From Level" || Parametro_Nome == "Desfase de altura desde nivel") { this.FoAlte = parameter.AsDouble()  * 0.3048; }
                    }
                    // Both values are already metric, so the ratio is in metres. Example: 0.3 m³
                    // over 12 m² gives 0.025 m.
                    if (FoArea != 0) { FoSpes = FoVolu / FoArea; }
                }
            }
            catch 
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

        /// <summary>
        /// Reads a walkway's length, height and width in metres.
        /// </summary>
        public void CarVarPasserelle(Element Elem)
        {
            try
            {
                ParameterSet parameters = Elem.Parameters;
                if (!parameters.IsEmpty)
                {
                    ParameterSetIterator parameterIterator = parameters.ForwardIterator();
                    while (parameterIterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter parameter = (Autodesk.Revit.DB.Parameter)parameterIterator.Current;
                        string Parametro_Nome = parameter.Definition.Name;
                        if (Parametro_Nome == "Lunghezza" || Parametro_Nome == "Longueur" || Parametro_Nome == "Length" || Parametro_Nome == "Longitud" || Parametro_Nome == "Länge") { this.FoLung = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Altezza" || Parametro_Nome == "Hauteur" || Parametro_Nome == "Altura" || Parametro_Nome == "Height" || Parametro_Nome == "Höhe") { this.FoAlte = parameter.AsDouble() * 0.3048; }
                        if (Parametro_Nome == "Larghezza" || Parametro_Nome == "Largeur" || Parametro_Nome == "Width" || Parametro_Nome == "Anchura" || Parametro_Nome == "Breite") { this.FoLarg = parameter.AsDouble() * 0.3048; }
                    }
                    // This method reads neither area nor volume, so the thickness comes from
                    // whatever FoArea and FoVolu held when the method was called.
                    if (FoArea != 0) { FoSpes = FoVolu / FoArea; }
                }
            }
            catch 
            {
                KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate = Elem.Id + ";" + KernelElEntExp.Form_ElEntExp.ElencoEntitaNonComputate;
                this.ErrNuCarVar++;
            }
        }

    }
}
