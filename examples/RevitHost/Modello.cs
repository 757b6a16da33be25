// The host's part: a small model built in code, as Revit would hold it open, each element with the
// quantities and parameters the host would compute for it (lengths in feet, as Revit keeps them).
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Modello
    {
        private static readonly CultureInfo Italiano = new CultureInfo("it-IT");

        // The add-in's shared parameters as its template binds them: the price item on types and
        // materials, the unique id and the mark on instances.
        private static readonly string[] Parametri_Tipo = { "a Codice di tariffa EP", "b Descrizione sintetica", "c Prezzo unitario", "d Unità di misura", "e SpCat: Tabella B" };

        /// <summary>
        /// The document Cartella\progetto.rvt, active in a new application (Italian, as the add-in
        /// expects): levels Piano terra and Piano primo, phases, four materials, wall types Muro esterno
        /// 30 and Muro interno 12 (layered), a floor type; three walls on the ground floor and one on
        /// the first, a door and a window in the first wall, a floor, a room; project information; a
        /// plan view (active) and a 3D view.
        /// </summary>
        public static UIApplication Crea(string Cartella)
        {
            Thread.CurrentThread.CurrentCulture = Italiano;
            Directory.CreateDirectory(Cartella);
            Document Doc = new Document(Cartella.Replace('/', '\\').TrimEnd('\\') + "\\progetto.rvt");

            ProjectInfo Info = Doc.Aggiungi(new ProjectInfo { Name = "Informazioni progetto" });
            string[][] Dati = { new[] { "Parte d'opera", "Edificio A" }, new[] { "Operatore", "Mario Rossi" }, new[] { "Committente", "Comune di Esempio" },
                new[] { "Impresa", "Costruzioni Srl" }, new[] { "Provincia", "MI" }, new[] { "Comune", "Milano" }, new[] { "Oggetto", "Nuova scuola" } };
            foreach (string[] Dato in Dati)
            {
                Info.Parameters.Insert(new Parameter(Dato[0], Dato[1]));
            }

            Level Terra = Doc.Aggiungi(new Level { Name = "Piano terra" });
            Level Primo = Doc.Aggiungi(new Level { Name = "Piano primo" });
            Doc.Aggiungi(new Phase { Name = "Esistente" });
            Phase Nuova = Doc.Aggiungi(new Phase { Name = "Nuova costruzione" });

            Material Laterizio = Tipo(Doc, new Material { Name = "Laterizio", MaterialCategory = "Muratura" });
            Material Intonaco = Tipo(Doc, new Material { Name = "Intonaco", MaterialCategory = "Finitura" });
            Material Calcestruzzo = Tipo(Doc, new Material { Name = "Calcestruzzo", MaterialCategory = "Calcestruzzo" });
            Material Massetto = Tipo(Doc, new Material { Name = "Massetto", MaterialCategory = "Finitura" });

            Category Muri = new Category(BuiltInCategory.INVALID, "Muri");
            WallType Esterno = Tipo(Doc, new WallType { Name = "Muro esterno 30", Kind = Tipo_Muro.Basic, Category = Muri, Struttura = Strati(Intonaco, 0.015, Laterizio, 0.27, Intonaco, 0.015) });
            Esterno.Parameters.Insert(Misura("Larghezza", 0.30, 1));
            WallType Interno = Tipo(Doc, new WallType { Name = "Muro interno 12", Kind = Tipo_Muro.Basic, Category = Muri, Struttura = Strati(Intonaco, 0.01, Laterizio, 0.10, Intonaco, 0.01) });
            Interno.Parameters.Insert(Misura("Larghezza", 0.12, 1));
            Wall Muro_1 = Muro(Doc, Esterno, Terra, Nuova, 0, 0, 6, 0, Laterizio, Intonaco);
            Muro(Doc, Esterno, Terra, Nuova, 6, 0, 6, 4, Laterizio, Intonaco);
            Muro(Doc, Interno, Terra, Nuova, 3, 0, 3, 4, Laterizio, Intonaco);
            Muro(Doc, Esterno, Primo, Nuova, 0, 0, 6, 0, Laterizio, Intonaco);

            Apertura(Doc, "Porte", "Porta singola", "80 x 210", 0.8, 2.1, 0, Muro_1, 0.25, Nuova);
            Apertura(Doc, "Finestre", "Finestra fissa", "120 x 150", 1.2, 1.5, 0.9, Muro_1, 0.75, Nuova);

            Category Pavimenti = new Category(BuiltInCategory.INVALID, "Pavimenti");
            FloorType Solaio = Tipo(Doc, new FloorType { Name = "Solaio 25", Category = Pavimenti, Struttura = Strati(Massetto, 0.05, Calcestruzzo, 0.20) });
            Floor Pavimento = Istanza(Doc, new Floor { Name = "Solaio 25", Category = Pavimenti, TypeId = Solaio.Id, LevelId = Terra.Id, CreatedPhaseId = Nuova.Id,
                Ingombro = new BoundingBoxXYZ { Min = Punto(0, 0, -0.25), Max = Punto(6, 4, 0) } });
            Pavimento.Parameters.Insert(Misura("Area", 24, 2));
            Pavimento.Parameters.Insert(Misura("Perimetro", 20, 1));
            Pavimento.Parameters.Insert(Misura("Volume", 6, 3));
            Pavimento.Parameters.Insert(Misura("Spessore", 0.25, 1));
            Materiale(Pavimento, Massetto, 24, 1.2);
            Materiale(Pavimento, Calcestruzzo, 24, 4.8);

            Room Locale = Istanza(Doc, new Room { Name = "Soggiorno 1", Number = "1", Area = 12 / Math.Pow(0.3048, 2), Category = new Category(BuiltInCategory.OST_Rooms, "Locali"),
                LevelId = Terra.Id, CreatedPhaseId = Nuova.Id, Location = new LocationPoint { Point = Punto(1.5, 2, 0) } });
            Locale.Parameters.Insert(new Parameter("Nome", "Soggiorno"));
            Locale.Parameters.Insert(new Parameter("Numero", "1"));
            Locale.Parameters.Insert(Misura("Area", 12, 2));
            Locale.Parameters.Insert(Misura("Perimetro", 14, 1));
            Locale.Parameters.Insert(Misura("Volume", 36, 3));
            Locale.Parameters.Insert(Misura("Altezza non delimitata", 3, 1));

            Doc.ActiveView = Doc.Aggiungi(new View { Name = "Pianta piano terra", ViewType = ViewType.FloorPlan });
            Doc.Aggiungi(new View { Name = "{3D}", ViewType = ViewType.ThreeD });

            Autodesk.Revit.ApplicationServices.Application Applicazione = new Autodesk.Revit.ApplicationServices.Application();
            Applicazione.Documents.Add(Doc);
            return new UIApplication(Applicazione) { ActiveUIDocument = new UIDocument(Doc) };
        }

        // A wall of the given type from (X1, Y1) to (X2, Y2), 3 m high, in metres.
        private static Wall Muro(Document Doc, WallType Tipo_Di_Muro, Level Livello, Phase Fase, double X1, double Y1, double X2, double Y2, Material Struttura, Material Finitura)
        {
            CompoundStructure Strati_Muro = Tipo_Di_Muro.GetCompoundStructure();
            double Spessore = Tipo_Di_Muro.LookupParameter("Larghezza").AsDouble() * 0.3048;
            double Lunghezza = Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1));
            double Area = Lunghezza * 3;
            Wall M = Istanza(Doc, new Wall { Name = Tipo_Di_Muro.Name, Category = Tipo_Di_Muro.Category, TypeId = Tipo_Di_Muro.Id, LevelId = Livello.Id, CreatedPhaseId = Fase.Id,
                Width = Spessore / 0.3048, Location = new LocationCurve { Curve = new Curve(Punto(X1, Y1, 0), Punto(X2, Y2, 0)) },
                Ingombro = new BoundingBoxXYZ { Min = Punto(Math.Min(X1, X2), Math.Min(Y1, Y2), 0), Max = Punto(Math.Max(X1, X2), Math.Max(Y1, Y2) + Spessore, 3) } });
            M.Parameters.Insert(Misura("Lunghezza", Lunghezza, 1));
            M.Parameters.Insert(Misura("Altezza non collegata", 3, 1));
            M.Parameters.Insert(Misura("Area", Area, 2));
            M.Parameters.Insert(Misura("Volume", Area * Spessore, 3));
            M.Parameters.Insert(new Parameter("Vincolo di base", Livello.Id) { Testo_Valore = Livello.Name });
            Materiale(M, Struttura, Area, Area * Strati_Muro.GetLayerWidth(1) * 0.3048);
            Materiale(M, Finitura, 2 * Area, 2 * Area * Strati_Muro.GetLayerWidth(0) * 0.3048);
            return M;
        }

        // A door or window of its own family and type, in the host wall at Posizione (0 to 1) along it.
        private static FamilyInstance Apertura(Document Doc, string Nome_Categoria, string Nome_Famiglia, string Nome_Tipo, double Larghezza, double Altezza, double Soglia, Wall Ospite, double Posizione, Phase Fase)
        {
            Category Categoria = new Category(BuiltInCategory.INVALID, Nome_Categoria);
            Family Famiglia = Doc.Aggiungi(new Family { Name = Nome_Famiglia });
            FamilySymbol Simbolo = Tipo(Doc, new FamilySymbol { Name = Nome_Tipo, Family = Famiglia, Category = Categoria });
            Simbolo.Parameters.Insert(Misura("Larghezza", Larghezza, 1));
            Simbolo.Parameters.Insert(Misura("Altezza", Altezza, 1));
            Simbolo.Parameters.Insert(Misura("Spessore", 0.05, 1));
            FamilyInstance Istanza_Apertura = Istanza(Doc, new FamilyInstance { Name = Nome_Tipo, Category = Categoria, TypeId = Simbolo.Id, Host = Ospite, LevelId = Ospite.LevelId,
                CreatedPhaseId = Fase.Id, Location = new LocationPoint { Point = ((LocationCurve)Ospite.Location).Curve.Evaluate(Posizione, true) + Punto(0, 0, Soglia) } });
            Istanza_Apertura.Parameters.Insert(Misura("Altezza soglia", Soglia, 1));
            Istanza_Apertura.Parameters.Insert(Misura("Area", Larghezza * Altezza, 2));
            return Istanza_Apertura;
        }

        // The area (m²) and volume (m³) of a material in the element, kept in feet.
        private static void Materiale(Element Elemento, Material Mat, double Area, double Volume)
        {
            Elemento.Imposta_Materiale(Mat.Id, Area / Math.Pow(0.3048, 2), Volume / Math.Pow(0.3048, 3));
        }

        private static T Tipo<T>(Document Doc, T Elemento) where T : Element
        {
            foreach (string Nome in Parametri_Tipo)
            {
                Elemento.Parameters.Insert(new Parameter(Nome, ""));
            }
            return Doc.Aggiungi(Elemento);
        }

        private static T Istanza<T>(Document Doc, T Elemento) where T : Element
        {
            Elemento.Parameters.Insert(new Parameter("Contrassegno", StorageType.String, "", BuiltInParameter.ALL_MODEL_MARK));
            Elemento.Parameters.Insert(new Parameter("Id univoco", ""));
            Elemento.Parameters.Insert(new Parameter("Commenti", ""));
            return Doc.Aggiungi(Elemento);
        }

        // Layers as pairs of material and thickness in metres; the thickest is the structure.
        private static CompoundStructure Strati(params object[] Materiali_Spessori)
        {
            CompoundStructure Struttura = new CompoundStructure();
            for (int i = 0; i < Materiali_Spessori.Length; i += 2)
            {
                double Spessore = (double)Materiali_Spessori[i + 1];
                Funzione_Strato Funzione = Spessore >= 0.1 ? Funzione_Strato.Struttura : i == 0 ? Funzione_Strato.Finitura_1 : Funzione_Strato.Finitura_2;
                Struttura.Aggiungi_Strato(((Material)Materiali_Spessori[i]).Id, Spessore / 0.3048, Funzione);
            }
            return Struttura;
        }

        // A quantity in metres to the given power, kept in feet with the text Revit shows for it.
        private static Parameter Misura(string Nome, double Metri, int Potenza)
        {
            return new Parameter(Nome, Metri / Math.Pow(0.3048, Potenza)) { Testo_Valore = Metri.ToString("0.00", Italiano) };
        }

        private static XYZ Punto(double X, double Y, double Z)
        {
            return new XYZ(X / 0.3048, Y / 0.3048, Z / 0.3048);
        }
    }
}
