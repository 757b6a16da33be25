// The host's part: a small drawing built in code, as AutoCAD would hold it open.
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace AutoCADHost
{
    public static class Disegno
    {
        /// <summary>
        /// Builds the drawing Cartella\Disegno.dwg and makes it the active one: on layer MURI two
        /// lines, a closed polyline and a block reference PORTA; on layer PAVIMENTI a circle and a
        /// hatch. Each entity carries its quantities (metres) and extents.
        /// </summary>
        public static Document Crea(string Cartella)
        {
            Directory.CreateDirectory(Cartella);
            Document Documento = new Document();
            Database Db = Documento.Database;
            Db.Filename = Cartella.Replace('/', '\\').TrimEnd('\\') + "\\Disegno.dwg";

            using (Transaction Tr = Db.TransactionManager.StartTransaction())
            {
                LayerTable Layer = (LayerTable)Tr.GetObject(Db.LayerTableId, OpenMode.ForWrite);
                Layer.Add(new LayerTableRecord { Name = "MURI" });
                Layer.Add(new LayerTableRecord { Name = "PAVIMENTI" });

                BlockTable Blocchi = (BlockTable)Tr.GetObject(Db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord Spazio = (BlockTableRecord)Tr.GetObject(Blocchi[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                Spazio.AppendEntity(new Line { Layer = "MURI", Length = 5, Bounds = Estensione(0, 0, 5, 0) });
                Spazio.AppendEntity(new Line { Layer = "MURI", Length = 4, Bounds = Estensione(5, 0, 5, 4) });
                Spazio.AppendEntity(new Polyline { Layer = "MURI", Length = 18, Area = 20, Bounds = Estensione(0, 0, 5, 4) });
                Spazio.AppendEntity(new BlockReference { Layer = "MURI", Name = "PORTA", Bounds = Estensione(2, 0, 2.9, 0.2) });
                Spazio.AppendEntity(new Circle { Layer = "PAVIMENTI", Radius = 1, Diameter = 2, Circumference = 6.2832, Area = 3.1416, Length = 6.2832, Bounds = Estensione(9, 1, 11, 3) });
                Spazio.AppendEntity(new Hatch { Layer = "PAVIMENTI", Area = 20, PatternName = "ANSI31", Bounds = Estensione(0, 0, 5, 4) });
                Tr.Commit();
            }

            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = Documento;
            return Documento;
        }

        private static Extents3d Estensione(double X1, double Y1, double X2, double Y2)
        {
            return new Extents3d(new Point3d(X1, Y1, 0), new Point3d(X2, Y2, 0));
        }
    }
}
