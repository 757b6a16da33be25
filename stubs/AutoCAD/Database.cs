// Stand-in for AutoCAD (host program): the drawing database, its object ids and handles, and
// the transactions that open objects by id. Objects are kept as they are; a transaction
// disposed without Commit undoes nothing.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    public struct Handle
    {
        private readonly long Valore;

        public Handle(long Valore)
        {
            this.Valore = Valore;
        }

        public override string ToString()
        {
            return Valore.ToString("X");
        }
    }

    public struct ObjectId
    {
        internal readonly DBObject Oggetto;

        internal ObjectId(DBObject Oggetto)
        {
            this.Oggetto = Oggetto;
        }

        public ObjectClass ObjectClass => new ObjectClass(Oggetto.Classe_Dxf);

        public override string ToString()
        {
            return Oggetto == null ? "(0)" : "(" + Oggetto.Handle.ToString() + ")";
        }
    }

    public struct TypedValue
    {
        internal readonly int Codice;
        internal readonly object Valore;

        public TypedValue(int Codice, object Valore)
        {
            this.Codice = Codice;
            this.Valore = Valore;
        }
    }

    public class Database
    {
        internal readonly List<DBObject> Oggetti = new List<DBObject>();
        private long Ultimo_Handle = 0x1F;

        public TransactionManager TransactionManager { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId TextStyleTableId { get; }

        /// <summary>
        /// The drawing's file, full path; "" for a drawing never saved.
        /// </summary>
        public string Filename { get; set; } = "";

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            LayerTable Layer = new LayerTable();
            LayerTableId = Aggiungi(Layer);
            Layer.Add(new LayerTableRecord { Name = "0" });
            BlockTable Blocchi = new BlockTable();
            BlockTableId = Aggiungi(Blocchi);
            Blocchi.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            TextStyleTableId = Aggiungi(new TextStyleTable());
        }

        /// <summary>
        /// Puts an object in the drawing with the next handle and returns its id (the host's
        /// part when a drawing is made).
        /// </summary>
        public ObjectId Aggiungi(DBObject Oggetto)
        {
            if (Oggetto.Database != this)
            {
                Oggetto.Database = this;
                Oggetto.Handle = new Handle(++Ultimo_Handle);
                Oggetto.Id = new ObjectId(Oggetto);
                Oggetti.Add(Oggetto);
            }
            return Oggetto.Id;
        }
    }

    public class TransactionManager
    {
        private readonly Database Database;

        internal TransactionManager(Database Database)
        {
            this.Database = Database;
        }

        public Transaction StartTransaction()
        {
            return new Transaction(Database);
        }
    }

    public class Transaction : IDisposable
    {
        private readonly Database Database;

        internal Transaction(Database Database)
        {
            this.Database = Database;
        }

        public DBObject GetObject(ObjectId Id, OpenMode Modo)
        {
            return GetObject(Id, Modo, false);
        }

        /// <summary>
        /// The open mode is ignored, so an object opened ForRead can be changed here, where AutoCAD
        /// throws eNotOpenForWrite. A missing or erased object throws InvalidOperationException
        /// here rather than AutoCAD's Runtime.Exception.
        /// </summary>
        public DBObject GetObject(ObjectId Id, OpenMode Modo, bool Anche_Cancellati)
        {
            if (Id.Oggetto == null || Id.Oggetto.Database != Database || (Id.Oggetto.IsErased && !Anche_Cancellati))
            {
                throw new InvalidOperationException("Oggetto assente dal disegno o cancellato");
            }
            return Id.Oggetto;
        }

        public void AddNewlyCreatedDBObject(DBObject Oggetto, bool Aggiungi)
        {
            if (Aggiungi) Database.Aggiungi(Oggetto);
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }
}
