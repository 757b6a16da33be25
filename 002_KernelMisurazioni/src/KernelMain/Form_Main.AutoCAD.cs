using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace KernelMain
{
    public partial class Form_Main
    {
        /// <summary>
        /// Writes the entity's handle as an MText at (X, Y) in model space, on the label layer
        /// with the label text style (the ones CreaLayer and CreaStileTesto add).
        /// </summary>
        public static void CreaEtichetta(string Handle, double X, double Y)
        {
            Autodesk.AutoCAD.ApplicationServices.Document ACAD_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database ACAD_db = ACAD_Document.Database;

            using (Transaction Tr = ACAD_Document.TransactionManager.StartTransaction())
            {
                BlockTable Blocchi = Tr.GetObject(ACAD_db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord Spazio_Modello = Tr.GetObject(Blocchi[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                TextStyleTable Stili = Tr.GetObject(ACAD_db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                MText Etichetta = new MText();
                Etichetta.Contents = Handle;
                Etichetta.Location = new Point3d(X, Y, 0);
                Etichetta.Layer = BIM.IO_BIM.Layer_IdEnt;
                Etichetta.TextStyleId = Stili[BIM.IO_BIM.Stile_Di_Testo];

                Spazio_Modello.AppendEntity(Etichetta);
                Tr.AddNewlyCreatedDBObject(Etichetta, true);
                Tr.Commit();
            }
        }
    }
}
