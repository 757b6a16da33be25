using KernelDichiarazioni;
using System;
using System.Windows.Forms;

namespace KernelElEntExp
{
    // ==================================
    // PASSO 2) CARICAMENTO VARIABILI
    // ==================================
    // CaricamentoVariabili...
    // 0.3048 --> conversione da 'feet' a metri
    // 0.09290304 --> conversione da 'feetsquare' a metri quadri
    // 0.0283168 --> conversione da 'feetcube' a metri cubi
    public partial class Form_ElEntExp : Form
    {
        // CARICO LE VARIABILI PER UN DETERMINATO MURO
        public bool CarVarMuro(Autodesk.Revit.DB.Element Elem)
        {
            // Inizializzo variabile
            bool CarVarOk = false;

            // Verifico che l'elemento sia di tipo Muro
            if (Elem is Autodesk.Revit.DB.Wall)
            {
                // E' un muro
                try
                {
                    // Converto la Mia Variabile
                    Autodesk.Revit.DB.Wall Muro = Elem as Autodesk.Revit.DB.Wall;
                    if (Muro == null) return false;

                    // Ricerco lo SPESSORE anche dai parametri del tipo
                    Autodesk.Revit.DB.ParameterSet ListaPara = Muro.WallType.Parameters;
                    // Thickness comes from the wall type, not from the instance. The loop tests
                    // every type parameter, so if more than one carries a width name, the one the
                    // iterator visits last sets FoSpes. An empty set skips the loop and leaves
                    // FoSpes as it was on entry.
                    if (!ListaPara.IsEmpty)
                    {
                        // Ciclo la lista dei Parametri
                        Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                        // Inizializzo il ciclo 
                        while (ListaParaIt.MoveNext())
                        {
                            // Each parameter is identified only by its definition name. The
                            // comparisons below are exact and case-sensitive, so a parameter with
                            // the same meaning under any other spelling or language is ignored.
                            Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                            // The five spellings in each test cover the same quantity in Italian,
                            // French, English, Spanish and German, so one list serves models built
                            // in any of these languages.
                            string ParaName = ElePara.Definition.Name;
                            if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                            {
                                // The raw value is in feet and is scaled to metres. For example, a
                                // type width of 1 ft becomes 0.3048 m, and 0.984 ft becomes about
                                // 0.2999 m.
                                FoSpes = ElePara.AsDouble() * 0.3048;
                                // Finding any single recognised parameter is enough to mark the
                                // wall as loaded. Later checks can still clear this flag when
                                // length and height are missing.
                                CarVarOk = true;
                            }
                        }
                    }

                    // Ricerco Parametri su custom
                    ListaPara = Muro.Parameters;
                    // Length, area, unconnected height and volume come from the instance
                    // parameters. The method never clears these fields itself, so the zero tests
                    // further down see the values the fields held on entry plus whatever these
                    // loops set.
                    if (!ListaPara.IsEmpty)
                    {
                        // Ciclo la lista dei Parametri
                        Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                        // Inizializzo il ciclo 
                        while (ListaParaIt.MoveNext())
                        {
                            Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                            string ParaName = ElePara.Definition.Name;
                            // The same name list for length appears again in the FaceWall
                            // sections. Any change to it has to be repeated in each of them to
                            // keep walls and face walls consistent.
                            if (ParaName == "Lunghezza" || ParaName == "Longueur" || ParaName == "Length" || ParaName == "Longitud" || ParaName == "Länge")
                            {
                                // Length uses the single linear factor. A length of 10 ft gives
                                // 3.048 m.
                                FoLung = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                            {
                                // Area is scaled twice by the linear factor. A value of 100 ft²
                                // gives 100 × 0.3048 × 0.3048 = 9.290304 m².
                                FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                            // Height is taken only from the unconnected-height parameter. A wall
                            // whose height comes from constraints without this parameter keeps
                            // FoAlte at its entry value, which can send it into the 3D fallback
                            // below.
                            if (ParaName == "Altezza non collegata" || ParaName == "Hauteur non contrainte" || ParaName == "Unconnected Height" || ParaName == "Altura desconectada" || ParaName == "Nicht verknüpfte Höhe")
                            {
                                // The height is converted like the length. For example, 9 ft gives
                                // 2.7432 m.
                                FoAlte = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Volume" || ParaName == "Volumen")
                            {
                                // Volume is scaled three times. A value of 1000 ft³ gives 1000 ×
                                // 0.3048³ ≈ 28.3168 m³.
                                FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                        }
                    }

                    // Se non ha parametri nasco da vista 3D
                    if (FoLung == 0 && FoAlte == 0)
                    {
                        // propongo il calcolo delle dimensioni anche con vista 3D solo se
                        // DialogPr.ComboDati.Text == 'CON gli elementi demoliti/di prog.'
                        // NB: questa variabile (TipoRigoElaborato) viene caricata nel Main() in 'KR0ELE_EntitaEterogenee_Funzioni.cs
                        if (Dichiarazioni_Globali.TipoRigoElaborato == "E")
                        {
                            // Verifico se è un muro che contiene altre famiglie
                            if (Muro.FindInserts(true, true, true, true).Count == 0)
                            {
                                // Nel caso di rigo di elaborato con elementi demoliti sono costretto
                                // a cercare le dimensioni da vista 3D
                                if (Muro.DemolishedPhaseId.IntegerValue > -1 && Muro.CreatedPhaseId.IntegerValue > -1)
                                {
                                    // Cerco vista 3D
                                    // NB per i demoliti L'X -> spessore e anche Y --> Spessore in quanto (spesso) il muro è in obliquo!!
                                    Autodesk.Revit.DB.FilteredElementCollector Fec2 = new Autodesk.Revit.DB.FilteredElementCollector(Muro.Document);
                                    // The collector gathers every view in the wall's document. The
                                    // loop below keeps only the 3D ones and uses the first one
                                    // that gives this wall a bounding box.
                                    Fec2.OfClass(typeof(Autodesk.Revit.DB.View));
                                    // Views are visited in collector order, so when a model has
                                    // several 3D views the result comes from whichever one the
                                    // collector returns first and can measure the wall.
                                    foreach (Autodesk.Revit.DB.Element E in Fec2)
                                    {
                                        try
                                        {
                                            // The collector was filtered to View, so this cast
                                            // holds. Any exception inside the try, such as a
                                            // missing box, only moves the loop on to the next
                                            // view.
                                            Autodesk.Revit.DB.View View3D = (Autodesk.Revit.DB.View)E;
                                            if (View3D.ViewType == Autodesk.Revit.DB.ViewType.ThreeD)
                                            {
                                                // If the wall has no box in this view, BoundBox is
                                                // null and reading Max throws. The empty catch
                                                // swallows that and the next view is tried.
                                                Autodesk.Revit.DB.BoundingBoxXYZ BoundBox = Muro.get_BoundingBox(View3D);
                                                // The difference of the corners gives the box's
                                                // extent along each axis, still in feet.
                                                Autodesk.Revit.DB.XYZ Bosssm = BoundBox.Max - BoundBox.Min;
                                                // The longer horizontal extent is taken as length
                                                // and the shorter as thickness. For example, extents
                                                // X 10 ft and Y 1 ft give FoLung 3.048 m and FoSpes
                                                // 0.3048 m, and swapped extents give the same
                                                // result. This also replaces any thickness read from
                                                // the type.
                                                if (Bosssm.X * 0.3048 > Bosssm.Y * 0.3048)
                                                {
                                                    FoLung = Bosssm.X * 0.3048;
                                                    FoSpes = Bosssm.Y * 0.3048;
                                                }
                                                else
                                                {
                                                    FoLung = Bosssm.Y * 0.3048;
                                                    FoSpes = Bosssm.X * 0.3048;
                                                }
                                                // The vertical extent becomes the height. For
                                                // example, 9 ft gives 2.7432 m.
                                                FoAlte = Bosssm.Z * 0.3048;
                                                // Only the first 3D view that yields a box is used.
                                                // Later views are not compared with it.
                                                break;
                                            }
                                        }
                                        catch { }
                                    }

                                    // The 3D result counts only when both length and height came
                                    // out positive. If no view produced a box, both stay zero and
                                    // the flag keeps its earlier value.
                                    if (FoAlte > 0 && FoLung > 0)
                                    {
                                        // A wall measured this way is marked as loaded even if no
                                        // parameter was recognised.
                                        CarVarOk = true;
                                    }
                                }
                            }
                            else
                            {
                                // A wall that hosts inserts skips the 3D measurement and is
                                // accepted as loaded with zero length and height. Its area and
                                // volume from parameters and the insert pass at the end still
                                // apply.
                                CarVarOk = true;
                            }
                        }
                        else
                        {
                            // For any code other than "E", a wall with no length and no height is
                            // marked as not loaded here, even if a width was found. The next check
                            // can set the flag back from area or volume.
                            CarVarOk = false;
                        }
                    }

                    // If length and height are both still zero, an area or a volume alone is
                    // enough to count the wall as loaded. For example, FoArea 12 m² with FoLung
                    // and FoAlte at 0 returns true.
                    if (FoLung == 0 && FoAlte == 0)
                    {
                        // Verifico se ho calcolato l'area di un muro
                        if (FoArea > 0 || FoVolu > 0)
                        {
                            CarVarOk = true;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception in the Wall path lands here and the element is re-read as a
                    // FaceWall. Exceptions thrown in this block are recorded in the error list by
                    // the catch at the end.
                    try
                    {
                        // Se non riesco a caricarlo come muro di facciata --> FaceWall     
                        CarVarOk = false;
                        // An explicit cast is used, so an element that is not a FaceWall throws
                        // here and goes straight to the error recording.
                        Autodesk.Revit.DB.FaceWall Muro = (Autodesk.Revit.DB.FaceWall)Elem;

                        // Ricerco Parametri su custom
                        Autodesk.Revit.DB.ParameterSet ListaPara = Muro.Parameters;
                        // Instance parameters give length, area, unconnected height and volume.
                        // Width is not read at instance level in this path and is taken only from
                        // the type below.
                        if (!ListaPara.IsEmpty)
                        {
                            // Ciclo la lista dei Parametri
                            Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                            // Inizializzo il ciclo 
                            while (ListaParaIt.MoveNext())
                            {
                                // The same exact-name matching as in the Wall path applies. Each
                                // matching parameter also sets the flag to true.
                                Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                                string ParaName = ElePara.Definition.Name;
                                if (ParaName == "Lunghezza" || ParaName == "Longueur" || ParaName == "Length" || ParaName == "Longitud" || ParaName == "Länge")
                                {
                                    // Length is converted from feet to metres. For example, 20 ft
                                    // gives 6.096 m.
                                    FoLung = ElePara.AsDouble() * 0.3048;
                                    CarVarOk = true;
                                }
                                if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                                {
                                    // Area is converted from square feet to square metres. A value
                                    // read here can be overwritten by the type loop below.
                                    FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                                    CarVarOk = true;
                                }
                                if (ParaName == "Altezza non collegata" || ParaName == "Hauteur non contrainte" || ParaName == "Unconnected Height" || ParaName == "Altura desconectada" || ParaName == "Nicht verknüpfte Höhe")
                                {
                                    // Height is converted from feet to metres. This value too can
                                    // be overwritten by the type loop below.
                                    FoAlte = ElePara.AsDouble() * 0.3048;
                                    CarVarOk = true;
                                }
                                if (ParaName == "Volume" || ParaName == "Volumen")
                                {
                                    // Volume is converted from cubic feet to cubic metres. The
                                    // type loop below can overwrite it.
                                    FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                                    CarVarOk = true;
                                }
                            }
                        }

                        // Ricerco i parametri sul tipo famiglia
                        Autodesk.Revit.DB.ElementId IdType = Muro.GetTypeId();
                        // The type is looked up through the element's document. If the lookup does
                        // not give an ElementType, EleType is null, the next line throws, and the
                        // element is recorded as not computed.
                        Autodesk.Revit.DB.ElementType EleType = Muro.Document.GetElement(IdType) as Autodesk.Revit.DB.ElementType;
                        // Type parameters are read after the instance ones. Where both define
                        // area, height or volume, the type value is the one that remains.
                        ListaPara = EleType.Parameters;
                        // An empty type parameter set skips the loop and keeps the instance
                        // values.
                        if (!ListaPara.IsEmpty)
                        {
                            // Ciclo la lista dei Parametri
                            Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                            // Inizializzo il ciclo 
                            while (ListaParaIt.MoveNext())
                            {
                                Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                                string ParaName = ElePara.Definition.Name;
                                // The face wall's thickness is read from the type width, converted
                                // to metres.
                                if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                                {
                                    FoSpes = ElePara.AsDouble() * 0.3048;
                                    CarVarOk = true;
                                }
                                if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                                {
                                    // A type-level area replaces any instance area read above.
                                    FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                                    CarVarOk = true;
                                }
                                if (ParaName == "Altezza non collegata" || ParaName == "Hauteur non contrainte" || ParaName == "Unconnected Height" || ParaName == "Altura desconectada" || ParaName == "Nicht verknüpfte Höhe")
                                {
                                    // A type-level unconnected height replaces any instance height
                                    // read above.
                                    FoAlte = ElePara.AsDouble() * 0.3048;
                                    CarVarOk = true;
                                }
                                if (ParaName == "Volume" || ParaName == "Volumen")
                                {
                                    // A type-level volume replaces any instance volume read above.
                                    FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                                    CarVarOk = true;
                                }
                            }
                        }

                        // Se non ha parametri nasco da vista 3D
                        if (FoLung == 0 && FoAlte == 0)
                        {
                            // Verifico se è un muro che contiene altre famiglie
                            if (Muro.FindInserts(true, true, true, true).Count == 0)
                            {
                                // propongo il calcolo delle dimensioni anche con vista 3D solo se
                                // DialogPr.ComboDati.Text == 'CON gli elementi demoliti/di prog.'
                                // NB: questa variabile (TipoRigoElaborato) viene caricata nel Main() in 'KR0ELE_EntitaEterogenee_Funzioni.cs
                                if (Dichiarazioni_Globali.TipoRigoElaborato == "E")
                                {
                                    // Nel caso di rigo di elaborato con elementi demoliti sono costretto
                                    // a cercare le dimensioni da vista 3D IN QUANTO L-parametrico CONTIENE ANCHE L'ALTEZZA
                                    if (Muro.DemolishedPhaseId.IntegerValue > -1 || Muro.CreatedPhaseId.IntegerValue > -1)
                                    {
                                        // Cerco vista 3D
                                        // NB per i demoliti l'X viene intesa come spessore (spesso ma non sempre) quindi Selezionare Altezza, Lunghezza
                                        Autodesk.Revit.DB.FilteredElementCollector Fec2 = new Autodesk.Revit.DB.FilteredElementCollector(Muro.Document);
                                        // This 3D fallback runs only for code "E", for a face wall
                                        // with no inserts, and when either phase id is set. Unlike
                                        // the Wall path, one valid phase is enough here.
                                        Fec2.OfClass(typeof(Autodesk.Revit.DB.View));
                                        // As in the Wall path, views are tried in collector order
                                        // until one gives a box.
                                        foreach (Autodesk.Revit.DB.Element E in Fec2)
                                        {
                                            try
                                            {
                                                // Views that throw, such as those giving no box, are
                                                // skipped by the empty catch around this block.
                                                Autodesk.Revit.DB.View View3D = (Autodesk.Revit.DB.View)E;
                                                if (View3D.ViewType == Autodesk.Revit.DB.ViewType.ThreeD)
                                                {
                                                    // The box is taken in the view's terms, and only its
                                                    // X and Z extents are read.
                                                    Autodesk.Revit.DB.BoundingBoxXYZ BoundBox = Muro.get_BoundingBox(View3D);
                                                    Autodesk.Revit.DB.XYZ Bosssm = BoundBox.Max - BoundBox.Min;
                                                    // Here X is taken directly as length without
                                                    // comparing it to Y, and FoSpes is left untouched.
                                                    // For example, extents X 15 ft and Z 10 ft give
                                                    // FoLung 4.572 m and FoAlte 3.048 m.
                                                    FoLung = Bosssm.X * 0.3048;
                                                    // The vertical extent becomes the height, converted
                                                    // to metres.
                                                    FoAlte = Bosssm.Z * 0.3048;
                                                    // The first 3D view that gives a box ends the
                                                    // search.
                                                    break;
                                                }
                                            }
                                            catch { }
                                        }

                                        // The 3D measurement sets the flag only when both length
                                        // and height are positive.
                                        if (FoAlte > 0 && FoLung > 0)
                                        {
                                            CarVarOk = true;
                                        }
                                    }
                                }
                                else if (FoArea == 0 && FoVolu == 0)
                                {
                                    // COMUNQUE SECONDO ME NON POSSO CARICARE I FACCIA MURO IN AUTOMATICO
                                    CarVarOk = false;
                                }
                            }
                            else
                            {
                                // A face wall with inserts is accepted without measured length or
                                // height, mirroring the Wall path.
                                CarVarOk = true;
                            }
                        }

                        // A second chance for face walls that are still not loaded after the steps
                        // above.
                        if (!CarVarOk)
                        {
                            // The second chance applies only while length and height are both
                            // still zero.
                            if (FoLung == 0 && FoAlte == 0)
                            {
                                // As before, only face walls without inserts are measured from a
                                // 3D view.
                                if (Muro.FindInserts(true, true, true, true).Count == 0)
                                {
                                    // Propongo il calcolo delle dimensioni con la vista 3D se --> for DialogPr.ComboDati.Text == 'CON gli elementi di progetto'
                                    // NB: questa variabile viene caricata nel Main() come TipoRigoElaborato == '??'
                                    if (Dichiarazioni_Globali.TipoRigoElaborato == "F")            //     '                  DialogPr.ComboDati.Text == 'CON gli elementi demoliti/di prog.'
                                    {
                                        // NEL CASO DI RIGO DI ELABORATO CON ELEMENTI DEMOLITI SONO COSTRETTO A CERCARE LE DIMENSIONI
                                        // DA VISTA 3D
                                        // MENTRE NEL CASO DI ELABORATO DI PROGETTO LEGGO ANCHE MURI STRATIGRAFICI L-PARAMETRICI E AD
                                        // ALTEZZA FISSA - NB: prime versioni di Revit facevano fede all'H-PARAMETRICA

                                        if (Muro.DemolishedPhaseId.IntegerValue > -1 || Muro.CreatedPhaseId.IntegerValue > -1)
                                        {
                                            // Cerco vista 3D
                                            Autodesk.Revit.DB.FilteredElementCollector Fec2 = new Autodesk.Revit.DB.FilteredElementCollector(Muro.Document);
                                            // This repeats the same 3D measurement as above, but
                                            // it is reached under code "F" instead of "E".
                                            Fec2.OfClass(typeof(Autodesk.Revit.DB.View));
                                            // Views are again tried in collector order, and views
                                            // that throw are skipped.
                                            foreach (Autodesk.Revit.DB.Element E in Fec2)
                                            {
                                                try
                                                {
                                                    Autodesk.Revit.DB.View View3D = (Autodesk.Revit.DB.View)E;
                                                    if (View3D.ViewType == Autodesk.Revit.DB.ViewType.ThreeD)
                                                    {
                                                        Autodesk.Revit.DB.BoundingBoxXYZ BoundBox = Muro.get_BoundingBox(View3D);
                                                        Autodesk.Revit.DB.XYZ Bosssm = BoundBox.Max - BoundBox.Min;
                                                        // X becomes length and Z becomes height, both
                                                        // converted to metres.
                                                        FoLung = Bosssm.X * 0.3048;
                                                        FoAlte = Bosssm.Z * 0.3048;
                                                        // The search ends at the first 3D view that gives a
                                                        // box.
                                                        break;
                                                    }
                                                }
                                                catch { }
                                            }

                                            // Success again requires both length and height to be
                                            // positive.
                                            if (FoAlte > 0 && FoLung > 0)
                                            {
                                                CarVarOk = true;
                                            }
                                        }
                                    }
                                    else if (FoArea == 0 && FoVolu == 0)
                                    {
                                        // For any other code, a face wall with no area and no
                                        // volume stays not loaded.
                                        CarVarOk = false;
                                    }
                                }
                                else
                                {
                                    // Inserts make the face wall count as loaded, as in the first
                                    // pass.
                                    CarVarOk = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // The id is put in front of the semicolon-separated list, so the most
                        // recent failure comes first. For example, failures on ids 101 then 205
                        // give "205;101;" followed by the earlier content.
                        ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + ElencoEntitaNonComputate;
                        // Counts elements whose loading threw, whether in this block or in its
                        // fallback.
                        ErrNuCarVar++;
                    }
                }
            }
            else if (Elem is Autodesk.Revit.DB.FaceWall)
            {
                // E' un featureWall
                Autodesk.Revit.DB.FaceWall Muro = Elem as Autodesk.Revit.DB.FaceWall;
                // The element is already known to be a FaceWall, so this check does not stop the
                // method in practice.
                if (Muro == null) return false;

                // Ricerco Parametri su custom
                Autodesk.Revit.DB.ParameterSet ListaPara = Muro.Parameters;
                // Errors in this first FaceWall read are swallowed and not recorded. If the flag
                // is still false, the second FaceWall pass below reads the element again,
                // including its type.
                try
                {
                    // An empty instance parameter set leaves the flag false and hands the element
                    // to the second pass.
                    if (!ListaPara.IsEmpty)
                    {
                        // Ciclo la lista dei Parametri
                        Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                        // Inizializzo il ciclo 
                        while (ListaParaIt.MoveNext())
                        {
                            Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                            string ParaName = ElePara.Definition.Name;
                            // Unlike the other FaceWall reads, this pass also takes width from the
                            // instance parameters.
                            if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                            {
                                FoSpes = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Lunghezza" || ParaName == "Longueur" || ParaName == "Length" || ParaName == "Longitud" || ParaName == "Länge")
                            {
                                // Length is converted from feet to metres.
                                FoLung = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                            {
                                // Area is converted from square feet to square metres.
                                FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Altezza non collegata" || ParaName == "Hauteur non contrainte" || ParaName == "Unconnected Height" || ParaName == "Altura desconectada" || ParaName == "Nicht verknüpfte Höhe")
                            {
                                // Height is converted from feet to metres.
                                FoAlte = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Volume" || ParaName == "Volumen")
                            {
                                // Volume is converted from cubic feet to cubic metres.
                                FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                        }
                    }
                }
                catch { }
            }
            else
            {
                // Se non riesco a caricarle come muro o facewall provo con categoria personalizzata
                CarVarOk = LeggiParametriDaEntitaPersonalizzata(Elem);
            }

            // VERIFICO SE HO TROVATO I PARAMETRI IN UN FACEWALL
            if (CarVarOk == false && Elem is Autodesk.Revit.DB.FaceWall)
            {
                // Reached for any FaceWall whose first read matched no parameter. It repeats the
                // instance, type and 3D steps of the Wall fallback, so the same rules and
                // overrides apply.
                try
                {
                    // Se non riesco a caricarlo come muro di facciata --> FaceWall           
                    CarVarOk = false;
                    // Elem is known to be a FaceWall here, so the cast holds.
                    Autodesk.Revit.DB.FaceWall Muro = (Autodesk.Revit.DB.FaceWall)Elem;

                    // Ricerco Parametri su custom
                    Autodesk.Revit.DB.ParameterSet ListaPara = Muro.Parameters;
                    // The instance loop reads length, area, unconnected height and volume, but not
                    // width.
                    if (!ListaPara.IsEmpty)
                    {
                        // Ciclo la lista dei Parametri
                        Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                        // Inizializzo il ciclo 
                        while (ListaParaIt.MoveNext())
                        {
                            Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                            string ParaName = ElePara.Definition.Name;
                            // Length is converted from feet to metres.
                            if (ParaName == "Lunghezza" || ParaName == "Longueur" || ParaName == "Length" || ParaName == "Longitud" || ParaName == "Länge")
                            {
                                FoLung = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                            {
                                // Area is converted from square feet to square metres and can be
                                // overwritten by the type value below.
                                FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Altezza non collegata" || ParaName == "Hauteur non contrainte" || ParaName == "Unconnected Height" || ParaName == "Altura desconectada" || ParaName == "Nicht verknüpfte Höhe")
                            {
                                // Height is converted from feet to metres and can be overwritten
                                // by the type value below.
                                FoAlte = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Volume" || ParaName == "Volumen")
                            {
                                // Volume is converted from cubic feet to cubic metres and can be
                                // overwritten by the type value below.
                                FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                        }
                    }

                    // Ricerco i parametri sul tipo famiglia
                    Autodesk.Revit.DB.ElementId IdType = Muro.GetTypeId();
                    // A failed type lookup makes EleType null, so the next line throws and the
                    // element is recorded as not computed.
                    Autodesk.Revit.DB.ElementType EleType = Muro.Document.GetElement(IdType) as Autodesk.Revit.DB.ElementType;
                    // Type values read here win over instance values for area, height and volume.
                    ListaPara = EleType.Parameters;
                    if (!ListaPara.IsEmpty)
                    {
                        // Ciclo la lista dei Parametri
                        Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                        // Inizializzo il ciclo 
                        while (ListaParaIt.MoveNext())
                        {
                            Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                            string ParaName = ElePara.Definition.Name;
                            // The face wall's thickness comes from the type width.
                            if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                            {
                                FoSpes = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                            {
                                // Area from the type, in square metres.
                                FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Altezza non collegata" || ParaName == "Hauteur non contrainte" || ParaName == "Unconnected Height" || ParaName == "Altura desconectada" || ParaName == "Nicht verknüpfte Höhe")
                            {
                                // Unconnected height from the type, in metres.
                                FoAlte = ElePara.AsDouble() * 0.3048;
                                CarVarOk = true;
                            }
                            if (ParaName == "Volume" || ParaName == "Volumen")
                            {
                                // Volume from the type, in cubic metres.
                                FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                                CarVarOk = true;
                            }
                        }
                    }

                    // Se non ha parametri nasco da vista 3D
                    if (FoLung == 0 && FoAlte == 0)
                    {
                        // Verifico se è un muro che contiene altre famiglie
                        if (Muro.FindInserts(true, true, true, true).Count == 0)
                        {
                            // propongo il calcolo delle dimensioni anche con vista 3D solo se
                            // DialogPr.ComboDati.Text == 'CON gli elementi demoliti/di prog.'
                            // NB: questa variabile (TipoRigoElaborato) viene caricata nel Main() in 'KR0ELE_EntitaEterogenee_Funzioni.cs
                            if (Dichiarazioni_Globali.TipoRigoElaborato == "E")
                            {
                                // Nel caso di rigo di elaborato con elementi demoliti sono costretto
                                // a cercare le dimensioni da vista 3D IN QUANTO L-parametrico CONTIENE ANCHE L'ALTEZZA
                                if (Muro.DemolishedPhaseId.IntegerValue > -1 || Muro.CreatedPhaseId.IntegerValue > -1)
                                {
                                    // Cerco vista 3D
                                    // NB per i demoliti l'X viene intesa come spessore (spesso ma non sempre) quindi Selezionare Altezza, Lunghezza
                                    Autodesk.Revit.DB.FilteredElementCollector Fec2 = new Autodesk.Revit.DB.FilteredElementCollector(Muro.Document);
                                    // The 3D fallback for code "E" needs no inserts and at least
                                    // one phase id set.
                                    Fec2.OfClass(typeof(Autodesk.Revit.DB.View));
                                    // Views are tried in collector order, and the first one giving
                                    // a box is used.
                                    foreach (Autodesk.Revit.DB.Element E in Fec2)
                                    {
                                        try
                                        {
                                            // Views that throw, such as those giving no box, are
                                            // skipped by the empty catch around this block.
                                            Autodesk.Revit.DB.View View3D = (Autodesk.Revit.DB.View)E;
                                            if (View3D.ViewType == Autodesk.Revit.DB.ViewType.ThreeD)
                                            {
                                                // Only the X and Z extents of this box are used.
                                                Autodesk.Revit.DB.BoundingBoxXYZ BoundBox = Muro.get_BoundingBox(View3D);
                                                Autodesk.Revit.DB.XYZ Bosssm = BoundBox.Max - BoundBox.Min;
                                                // X becomes length without comparing it to Y, so
                                                // FoSpes keeps its type value.
                                                FoLung = Bosssm.X * 0.3048;
                                                // Z becomes height, converted to metres.
                                                FoAlte = Bosssm.Z * 0.3048;
                                                break;
                                            }
                                        }
                                        catch { }
                                    }

                                    // The result is accepted only when both values are positive.
                                    if (FoAlte > 0 && FoLung > 0)
                                    {
                                        CarVarOk = true;
                                    }
                                }
                            }
                            else if (FoArea == 0 && FoVolu == 0)
                            {
                                // COMUNQUE SECONDO ME NON POSSO CARICARE I FACCIA MURO IN AUTOMATICO
                                CarVarOk = false;
                            }
                        }
                        else
                        {
                            // Hosting inserts is enough to mark the face wall as loaded.
                            CarVarOk = true;
                        }
                    }

                    // The final attempt, under code "F", for face walls still lacking the flag,
                    // length and height.
                    if (!CarVarOk && FoLung == 0 && FoAlte == 0)
                    {
                        // PRE VER80 non erano presenti i parametri di tipo e di istanza, verifico se 
                        // con la vista 3D trovo le dimensioni corrette
                        if (Muro.FindInserts(true, true, true, true).Count == 0)
                        {
                            // Propongo il calcolo delle dimensioni con la vista 3D se --> for DialogPr.ComboDati.Text == 'CON gli elementi di progetto'
                            // NB: questa variabile viene caricata nel Main() come TipoRigoElaborato == '??'
                            if (Dichiarazioni_Globali.TipoRigoElaborato == "F")            //     '                  DialogPr.ComboDati.Text == 'CON gli elementi demoliti/di prog.'
                            {
                                // NEL CASO DI RIGO DI ELABORATO CON ELEMENTI DEMOLITI SONO COSTRETTO A CERCARE LE DIMENSIONI
                                // DA VISTA 3D
                                // MENTRE NEL CASO DI ELABORATO DI PROGETTO LEGGO ANCHE MURI STRATIGRAFICI L-PARAMETRICI E AD
                                // ALTEZZA FISSA - NB: prime versioni di Revit facevano fede all'H-PARAMETRICA

                                if (Muro.DemolishedPhaseId.IntegerValue > -1 || Muro.CreatedPhaseId.IntegerValue > -1)
                                {
                                    // Cerco vista 3D
                                    Autodesk.Revit.DB.FilteredElementCollector Fec2 = new Autodesk.Revit.DB.FilteredElementCollector(Muro.Document);
                                    // This builds the same view collection as in the code "E"
                                    // branch.
                                    Fec2.OfClass(typeof(Autodesk.Revit.DB.View));
                                    // Views are tried in collector order, and views that throw are
                                    // skipped.
                                    foreach (Autodesk.Revit.DB.Element E in Fec2)
                                    {
                                        try
                                        {
                                            Autodesk.Revit.DB.View View3D = (Autodesk.Revit.DB.View)E;
                                            if (View3D.ViewType == Autodesk.Revit.DB.ViewType.ThreeD)
                                            {
                                                Autodesk.Revit.DB.BoundingBoxXYZ BoundBox = Muro.get_BoundingBox(View3D);
                                                Autodesk.Revit.DB.XYZ Bosssm = BoundBox.Max - BoundBox.Min;
                                                // X becomes length and Z becomes height, both in
                                                // metres.
                                                FoLung = Bosssm.X * 0.3048;
                                                FoAlte = Bosssm.Z * 0.3048;
                                                // The search stops at the first 3D view that gives a
                                                // box.
                                                break;
                                            }
                                        }
                                        catch { }
                                    }

                                    // Both extents must be positive for the face wall to count as
                                    // loaded.
                                    if (FoAlte > 0 && FoLung > 0)
                                    {
                                        CarVarOk = true;
                                    }
                                }
                            }
                            else if (FoArea == 0 && FoVolu == 0)
                            {
                                // For any other code, a face wall with neither area nor volume
                                // stays not loaded.
                                CarVarOk = false;
                            }
                        }
                        else
                        {
                            // Inserts make the face wall count as loaded.
                            CarVarOk = true;
                        }
                    }
                }
                catch
                {
                    // The failing id is put in front of the list and the error count is
                    // incremented, as in the Wall fallback.
                    ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + ElencoEntitaNonComputate;
                    ErrNuCarVar++;
                }
            }

            // Se Ho caricato le variabili >> Passo al caricamento delle aperture
            if (CarVarOk)
            {
                // Inizializzo a 0 le variabili Aree e + Volumi Lordi
                FoAreaLorda = 0;
                // The gross totals restart from zero for each loaded element before the openings
                // are added.
                FoVoluLordo = 0;

                // se è un Muro o un FaceWall
                if (Elem is Autodesk.Revit.DB.Wall)
                {
                    // E' un muro
                    try
                    {
                        // Converto la Mia Variabile
                        Autodesk.Revit.DB.Wall Muro = Elem as Autodesk.Revit.DB.Wall;
                        // Elem passed the Wall test above, so this cast succeeds.
                        if (Muro == null) return false;

                        // Passo al Calcolo delle variabili Nette
                        // NB PER PRENDERE IL GIUSTO VOLUME E AREA
                        double AreaTemp = FoArea;
                        // The insert helpers overwrite FoArea, FoAlte and FoLarg while reading
                        // windows and openings, so the wall's own values are saved first.
                        double VoluTemp = FoVolu;
                        double LungTemp = FoLung;
                        // Together with the three lines above, this keeps copies of length,
                        // height, area and volume.
                        double AlteTemp = FoAlte;

                        // Calcolo le variabili Nette --> EXT_1
                        // Modifica eseguita il 13 gennaio 2018 per convertire al volo un muro di ElEntConP come oggetto a se stante
                        CarVarValoriNettiMuro(Muro, FoSpes);

                        // Leggo variabili LORDE passate al 
                        // NB NON LI SOMMO XKè CONCORRONO A CALCOLARE LE VARIABILI DI FACCIA MURO
                        FoAreaLorda += AreaTemp;
                        // The wall's own area and volume are added on top of the insert
                        // contributions. For example, a 10 m² wall with a 1.8 m² window and
                        // FattoreVuoti of 1 gives FoAreaLorda 11.8 m².
                        FoVoluLordo += VoluTemp;

                        // Riporto i valori delle Variabili Nette
                        FoLung = LungTemp;
                        // Only length, height, area and volume are restored. FoSpes, FoLarg,
                        // FoAlDa and FoSLaE keep whatever the insert helpers left in them.
                        FoAlte = AlteTemp;
                        FoArea = AreaTemp;
                        FoVolu = VoluTemp;
                    }
                    catch { }
                }
            }
            // The result is true when any recognised parameter, a 3D measurement, inserts or an
            // area or volume made the element count. For an element that is neither Wall nor
            // FaceWall, LeggiParametriDaEntitaPersonalizzata decides it.
            return CarVarOk;
        }

        // CARICO LE VARIABILI ALLA FACE DEL MURO
        public void CarVarValoriNettiMuro(Autodesk.Revit.DB.Wall Muro, double Spessore)
        {
            // Ricerco gli elementi collegati al muro
            System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> OutOpen = Muro.FindInserts(true, true, true, true);

            // Cerco una vista in cui effettuare la trasformazione del rettangolo
            Autodesk.Revit.DB.FilteredElementCollector Fec2 = new Autodesk.Revit.DB.FilteredElementCollector(Muro.Document);
            Fec2.OfClass(typeof(Autodesk.Revit.DB.View));
            // Each insert id returned by FindInserts is resolved and sorted by its runtime type.
            // Elements that are neither FamilyInstance nor Opening, such as embedded walls, add
            // nothing.
            foreach (Autodesk.Revit.DB.ElementId Elem in OutOpen)
            {
                // Ricerco l'elemento di apertura 
                Autodesk.Revit.DB.Element EleXY = Revit.UIDoc.Document.GetElement(Elem);

                // Every FamilyInstance insert, door or window alike, is read with the window rules
                // in CarVarFinestra.
                if (EleXY is Autodesk.Revit.DB.FamilyInstance)
                {
                    // Tecnica delle Finestre
                    // AZZERO VARIABILI PERIMETRALI
                    FoArea = 0;

                    // Carico variabili INTERNE
                    CarVarFinestra(EleXY);

                    // SOMMO
                    FoAreaLorda += FoArea * Dichiarazioni_Globali.FattoreVuoti;
                    // Each instance adds its area times FattoreVuoti to the gross area, and that
                    // area times the wall thickness to the gross volume. For example, 1.8 m² with
                    // FattoreVuoti 1 and thickness 0.3 m adds 1.8 m² and 0.54 m³.
                    FoVoluLordo += FoArea * Dichiarazioni_Globali.FattoreVuoti * Spessore;
                }
                else if (EleXY is Autodesk.Revit.DB.Opening)
                {
                    // Apertura
                    // Richiamo la Sub di caricamento Apertura
                    CarVarAperture(EleXY, Spessore, false);
                }
            }

            // The results are left only in FoAreaLorda and FoVoluLordo; nothing is returned.
            return;
        }

        // CARICO LE VARIABILI PER UN DETERMINATA APERTURA
        public bool CarVarAperture(Autodesk.Revit.DB.Element Elem, double Spessore, bool TipoVar)
        {
            // Inizializzo variabile
            bool CarVarOk = false;

            // Parametri
            // Converto variabile
            Autodesk.Revit.DB.Opening Apertu = Elem as Autodesk.Revit.DB.Opening;
            // These locals hold the opening's own measures. They are copied to the Fo fields only
            // when TipoVar is true.
            double AperLarg = 0;
            double AperAlte = 0;
            double AperArea = 0;
            double AperVolu = 0;
            
            // Elem must be an Opening, since the cast result is used without a check. A zero
            // thickness is filled from the host only when the host's runtime class name is exactly
            // "Wall".
            if (Spessore == 0 && Apertu.Host.GetType().Name == "Wall")
            {
                // The host wall's width is in feet and is converted to metres. For example, 1 ft
                // gives 0.3048 m.
                Spessore = (Apertu.Host as Autodesk.Revit.DB.Wall).Width * 0.3048;
            }

            // Verifico che l'apertura abbia una geometria rettangolare??
            if (Apertu.IsRectBoundary)
            {
                // Ricerco l'apertura tramite vista 3D
                Autodesk.Revit.DB.FilteredElementCollector Fec = new Autodesk.Revit.DB.FilteredElementCollector(Elem.Document);
                // The opening is measured only from a 3D view, and only when its boundary is
                // rectangular.
                Fec.OfClass(typeof(Autodesk.Revit.DB.View));
                bool CollegatoView3d = false;
                // The 3D views are visited until one returns a bounding box. When TipoVar is
                // false, that view adds this opening to the gross totals.
                foreach (Autodesk.Revit.DB.View View3D in Fec)
                {
                    // Views that are not 3D are passed over without trying a bounding box.
                    if (View3D.ViewType == Autodesk.Revit.DB.ViewType.ThreeD)
                    {
                        // Trasformo in 3D
                        try
                        {
                            // If the opening has no box in this view, reading Max throws and the
                            // empty catch moves on to the next view.
                            Autodesk.Revit.DB.BoundingBoxXYZ BoundBox = Apertu.get_BoundingBox(View3D);
                            Autodesk.Revit.DB.XYZ Bosssm = BoundBox.Max - BoundBox.Min;
                            // Width is the X extent and height the Z extent of the box, converted
                            // to metres.
                            AperLarg = Bosssm.X * 0.3048;
                            AperAlte = Bosssm.Z * 0.3048;
                            // For example, extents of 4 ft by 7 ft give 1.2192 m × 2.1336 m ≈
                            // 2.6013 m² of area, and with a thickness of 0.3 m about 0.7804 m³ of
                            // volume.
                            AperArea = AperLarg * AperAlte;
                            AperVolu = AperArea * Spessore;
                            // When called from CarVarValoriNettiMuro, the opening adds directly to
                            // the host's gross totals.
                            if (TipoVar == false)
                            {
                                FoAreaLorda += AperArea;
                                FoVoluLordo += AperVolu;
                            }
                            CollegatoView3d = true;
                            CarVarOk = true;
                            // The first 3D view that gives a box is the only one used.
                            break;
                        }
                        catch{}
                    }
                }

                // Verifico se ha foto con View3D
                if (CollegatoView3d == false)
                {
                    // With no usable 3D view, the measures stay zero and nothing is added to the
                    // gross totals.
                    AperLarg = 0;
                    AperAlte = 0;
                    AperArea = 0;
                    AperVolu = 0;
                    // The warning appears on every call that finds no usable 3D view, so a wall
                    // with several such openings shows it once per opening.
                    MessageBox.Show(this, "E' stata selezionata una o più 'Apertura' con geometria rettangolare!\n\nLa computazione dell'area lorda e del volume lordo ed eventuali detrazioni per questo tipo di apertura è disponibile esclusivamente con computazioni avviate in viste 3D", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Altrimenti riporto siano 0 i valori
                AperLarg = 0;
                // Non-rectangular openings contribute nothing to the gross totals or to the
                // opening's own measures.
                AperAlte = 0;
                AperArea = 0;
                AperVolu = 0;

                // This warning is likewise shown once per non-rectangular opening processed.
                MessageBox.Show(this, "E' stata selezionata una o più 'Apertura' con geometria NON rettangolare!\n\nLa computazione dell'area lorda e del volume lordo ed eventuali detrazioni non saranno gestite per questa apetura.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // When the opening itself is the measured element, its values replace the shared
            // fields, including FoSpes, which gets the thickness used above.
            if (TipoVar == true)
            {
                FoLarg = AperLarg;
                FoAlte = AperAlte;
                FoSpes = Spessore;
                FoArea = AperArea;
                FoVolu = AperVolu;
            }

            // The result is true only when a 3D view gave the opening a bounding box.
            return CarVarOk;
        }

        // CARCA LE VARIABILI PER UNA FINESTRA
        public void CarVarFinestra(Autodesk.Revit.DB.Element Elem)
        {
            // FoSpes is not reset here, so a thickness already set by the host wall takes
            // precedence over the family's own thickness below.
            FoArea = 0;
            FoLarg = 0;
            FoAlte = 0;
            try
            {
                // Ricerco parametri ISTANZA DI FAMIGLIA
                Autodesk.Revit.DB.ParameterSet ListaPara = (Elem as Autodesk.Revit.DB.FamilyInstance).Symbol.Parameters;
                // Elem must be a FamilyInstance. Otherwise the cast gives null, Symbol throws, and
                // the element is recorded in the error list.
                if (!ListaPara.IsEmpty)
                {
                    Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                    // Inizializzo il ciclo
                    while (ListaParaIt.MoveNext())
                    {
                        // Conversione parametro a Mio
                        Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;

                        // Asseggno la variabile
                        string ParaName = ElePara.Definition.Name;
                        // Type-level height is read first and takes precedence over the instance
                        // value read later.
                        if (ParaName == "Altezza" || ParaName == "Hauteur" || ParaName == "Altura" || ParaName == "Height" || ParaName == "Höhe") // Non può essere altezza circa 'soglia' in quanto manca la discriminante IN verifica!!
                        {
                            FoAlte = ElePara.AsDouble() * 0.3048;
                        }

                        // Srpor
                        if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite") // NO:"Dimensione della cornice superiore" & NO:"Dimensione solo per la cornice" no discrim NO/SI  sempre number
                        {
                            // Type-level width is likewise read first and takes precedence over
                            // the instance value.
                            FoLarg = ElePara.AsDouble() * 0.3048;                                                                                    // Cornice superiore
                        }

                        // Soglia
                        if (ParaName == "Soglia Sporgenza Anteriore" || ParaName == "Soglia Sporgenza Anteriore" || ParaName == "Schwelle/Brüstung")
                        {
                            // A type parameter with one of these names sets FoSLaE.
                            // "Schwelle/Brüstung" is also in the sill-height list below, where an
                            // instance parameter with that name sets FoAlDa.
                            FoSLaE = ElePara.AsDouble() * 0.3048;
                        }

                        // Spess
                        if (ParaName == "Spessore" || ParaName == "Epaisseur" || ParaName == "Thickness" || ParaName == "Grosor" || ParaName == "Dicke")
                        {
                            // Thickness is taken only while FoSpes is still zero, so an earlier
                            // value is never overwritten here.
                            if (FoSpes == 0)
                                FoSpes = ElePara.AsDouble() * 0.3048;
                        }
                    }
                }

                // Ricerco parametri ISTANZA PERMANENTE
                ListaPara = Elem.Parameters;
                // Instance parameters fill only the values the type left at zero, except the sill
                // height, which is always taken.
                if (!ListaPara.IsEmpty)
                {
                    Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                    // Inizializzo il ciclo
                    while (ListaParaIt.MoveNext())
                    {
                        // Conversione parametro a Mio
                        Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;

                        // Asseggno la variabile
                        string ParaName = ElePara.Definition.Name;
                        // Parametri di Revit
                        // SOGLIA (comune con oggetto contenitore)
                        if (ParaName == "Altezza soglia" || ParaName == "Altura de antepecho" || ParaName == "Sill Height" || ParaName == "Schwelle/Brüstung")
                        {
                            // The sill height is converted to metres and overwritten by each
                            // matching instance parameter.
                            FoAlDa = ElePara.AsDouble() * 0.3048;
                        }

                        if (ParaName == "Altezza" || ParaName == "Hauteur" || ParaName == "Altura" || ParaName == "Height" || ParaName == "Höhe")
                        {
                            // The instance height is used only if the type gave none.
                            if (FoAlte == 0)
                            {
                                FoAlte = ElePara.AsDouble() * 0.3048;
                            }
                        }
                        if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                        {
                            // The instance width is used only if the type gave none.
                            if (FoLarg == 0)
                            {
                                FoLarg = ElePara.AsDouble() * 0.3048;
                            }
                        }

                        if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                        {
                            // Meeting the Area parameter triggers the product of width and height
                            // rather than reading the parameter's value. If height has not been
                            // read yet, the product is 0 and FoArea stays 0, to be computed again
                            // after the loop.
                            if ((FoArea == 0) && (FoLarg > 0) && (FoAlte >= 0))
                            {
                                FoArea = FoLarg * FoAlte;
                            }
                        }

                        if (ParaName == "Spessore" || ParaName == "Epaisseur" || ParaName == "Thickness" || ParaName == "Grosor" || ParaName == "Dicke")
                        {
                            // As in the type loop, thickness is filled only when still zero.
                            if (FoSpes == 0)
                            {
                                FoSpes = ElePara.AsDouble() * 0.3048;
                            }
                        }
                    }
                }
                // Computes the area if it is still missing once both loops are done. For example,
                // a width of 3 ft and height of 5 ft give 0.9144 m × 1.524 m ≈ 1.3935 m².
                if ((FoArea == 0) && (FoLarg > 0) && (FoAlte > 0) && (FoAlte >= 0))
                {
                    FoArea = FoLarg * FoAlte;
                }
            }
            catch
            {
                // Any exception during the read records the id at the front of the list and
                // increments the error count. Fields already set keep their values.
                ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + ElencoEntitaNonComputate;
                ErrNuCarVar++;
            }
        }

        // CARICO LE VARIABILI PER UNA PORTA
        public void CarVarPorta(Autodesk.Revit.DB.Element Elem)
        {
            // The same pattern as CarVarFinestra, but without the sill projection. Type width and
            // height come first, and instance values fill only gaps.
            FoArea = 0;
            FoLarg = 0;
            FoAlte = 0;

            try
            {
                // Ricerco parametri ISTANZA DI FAMIGLIA
                Autodesk.Revit.DB.ParameterSet ListaPara = (Elem as Autodesk.Revit.DB.FamilyInstance).Symbol.Parameters;
                if (!ListaPara.IsEmpty)
                {
                    Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                    // Inizializzo il ciclo
                    while (ListaParaIt.MoveNext())
                    {
                        // Conversione parametro a Mio
                        Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;

                        // Asseggno la variabile
                        string ParaName = ElePara.Definition.Name;
                        // Type-level height, converted to metres.
                        if (ParaName == "Altezza" || ParaName == "Hauteur" || ParaName == "Altura" || ParaName == "Height" || ParaName == "Höhe")
                        {
                            FoAlte = ElePara.AsDouble() * 0.3048;
                        }
                        if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                        {
                            // Type-level width, converted to metres.
                            FoLarg = ElePara.AsDouble() * 0.3048;
                        }

                        if (ParaName == "Spessore" || ParaName == "Epaisseur" || ParaName == "Thickness" || ParaName == "Grosor" || ParaName == "Dicke")
                        {
                            // Thickness is set only while FoSpes is zero, so a host thickness set
                            // earlier is kept.
                            if (FoSpes == 0)
                                FoSpes = ElePara.AsDouble() * 0.3048;
                        }
                    }
                }

                // Ricerco parametri ISTANZA PERMANENTE
                ListaPara = Elem.Parameters;
                if (!ListaPara.IsEmpty)
                {
                    Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                    // Inizializzo il ciclo
                    while (ListaParaIt.MoveNext())
                    {
                        // Conversione parametro a Mio
                        Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;

                        // Asseggno la variabile
                        string ParaName = ElePara.Definition.Name;

                        // The door's sill height is always taken from the instance when present.
                        if (ParaName == "Altezza soglia" || ParaName == "Altura de antepecho" || ParaName == "Sill Height" || ParaName == "Schwelle/Brüstung")
                        {
                            FoAlDa = ElePara.AsDouble() * 0.3048;
                        }

                        // Parametri di Revit
                        if (ParaName == "Altezza" || ParaName == "Hauteur" || ParaName == "Altura" || ParaName == "Height" || ParaName == "Höhe")
                        {
                            if (FoAlte == 0)
                            {
                                // The instance height is used only when the type gave none.
                                FoAlte = ElePara.AsDouble() * 0.3048;
                            }
                        }
                        if (ParaName == "Larghezza" || ParaName == "Largeur" || ParaName == "Width" || ParaName == "Anchura" || ParaName == "Breite")
                        {
                            if (FoLarg == 0)
                            {
                                // The instance width is used only when the type gave none.
                                FoLarg = ElePara.AsDouble() * 0.3048;
                            }
                        }

                        if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                        {
                            // As for windows, the area is the product of width and height, not the
                            // parameter's own value, and it is 0 if height is not known yet.
                            if ((FoArea == 0) && (FoLarg > 0) && (FoAlte >= 0))
                            {
                                FoArea = FoLarg * FoAlte;
                            }
                        }

                        if (ParaName == "Spessore" || ParaName == "Epaisseur" || ParaName == "Thickness" || ParaName == "Grosor" || ParaName == "Dicke")
                        {
                            if (FoSpes == 0)
                            {
                                // The instance thickness is used only when no thickness is set.
                                FoSpes = ElePara.AsDouble() * 0.3048;
                            }
                        }
                    }
                }
                if ((FoArea == 0) && (FoLarg > 0) && (FoAlte > 0) && (FoAlte >= 0))
                {
                    // Computes the area if it is still missing after both loops. For example, 0.9
                    // m by 2.1 m gives 1.89 m².
                    FoArea = FoLarg * FoAlte;
                }
            }
            catch
            {
                // A failed read records the id and increments the error count, keeping any fields
                // already set.
                ElencoEntitaNonComputate = Elem.Id.ToString() + ";" + ElencoEntitaNonComputate;
                ErrNuCarVar++;
            }
        }

        // CARICO LE VARIABILI PER UN DETERMINATO SOLAIO
        public void CarVarSoletta(Autodesk.Revit.DB.Floor soletta)
        {
            // Carica le variabili relative alle solette
            try
            {
                // Parametri custom
                Autodesk.Revit.DB.ParameterSet ListaPara = soletta.Parameters;
                // Only instance parameters are read for floors. Quantities not found keep the
                // values the fields had on entry.
                if (!ListaPara.IsEmpty)
                {
                    // Ciclo la lista dei Parametri
                    Autodesk.Revit.DB.ParameterSetIterator ListaParaIt = ListaPara.ForwardIterator();

                    // Inizializzo il ciclo 
                    while (ListaParaIt.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter ElePara = ListaParaIt.Current as Autodesk.Revit.DB.Parameter;
                        string ParaName = ElePara.Definition.Name;
                        // The perimeter is converted from feet to metres. For example, 60 ft gives
                        // 18.288 m.
                        if (ParaName == "Perimetro" || ParaName == "Périmètre" || ParaName == "Perímetro" || ParaName == "Perimeter" || ParaName == "Umfang")
                        {
                            FoPeri = ElePara.AsDouble() * 0.3048;
                        }

                        if (ParaName == "Area" || ParaName == "Surface" || ParaName == "Área" || ParaName == "Fläche")
                        {
                            // The area is converted from square feet to square metres.
                            FoArea = ElePara.AsDouble() * 0.3048 * 0.3048;
                        }

                        if (ParaName == "Volume" || ParaName == "Volumen")
                        {
                            // The volume is converted from cubic feet to cubic metres.
                            FoVolu = ElePara.AsDouble() * 0.3048 * 0.3048 * 0.3048;
                        }
                    }

                    // StimoSpessore
                    if (FoArea != 0)
                    {
                        // The thickness is estimated as the average depth. For example, 5 m³ over
                        // 20 m² gives 0.25 m. A zero area skips this step to avoid dividing by
                        // zero.
                        FoSpes = FoVolu / FoArea;
                    }
                }
            }
            catch
            {
                // The floor's id is put in front of the list and the error count is incremented.
                ElencoEntitaNonComputate = soletta.Id.ToString() + ";" + ElencoEntitaNonComputate;
                ErrNuCarVar++;
            }
        }
    }
}
