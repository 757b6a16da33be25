// Stand-in for AutoCAD (host program): the drawing's objects. Each entity carries its layer,
// look and quantities as data set by whoever builds the drawing; nothing is worked out from
// geometry. Curves are measured by length: a curve's parameter runs from 0 to its Length.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class DBObject : Drawable
    {
        public Database Database { get; internal set; }
        public Handle Handle { get; internal set; }
        public bool IsErased { get; private set; }

        internal abstract string Classe_Dxf { get; }

        public void Erase(bool Cancella)
        {
            IsErased = Cancella;
        }

        /// <summary>
        /// Empty, since open modes are not tracked; in AutoCAD it switches an object opened ForRead
        /// to write mode.
        /// </summary>
        public void UpgradeOpen()
        {
        }
    }

    public enum LineWeight
    {
        Default = -3,
        ByBlock = -2,
        ByLayer = -1
    }

    public class Hyperlink
    {
        public string Description { get; set; } = "";
    }

    public struct Extents3d
    {
        public Geometry.Point3d MinPoint { get; }
        public Geometry.Point3d MaxPoint { get; }

        public Extents3d(Geometry.Point3d MinPoint, Geometry.Point3d MaxPoint)
        {
            this.MinPoint = MinPoint;
            this.MaxPoint = MaxPoint;
        }
    }

    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 256);
        public string Linetype { get; set; } = "ByLayer";
        public double LinetypeScale { get; set; } = 1;
        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public List<Hyperlink> Hyperlinks { get; } = new List<Hyperlink>();
        public Transparency Transparency { get; set; }
        public bool Visible { get; set; } = true;
        public bool Evidenziata { get; private set; }

        /// <summary>
        /// Null for an entity without extents.
        /// </summary>
        public Extents3d? Bounds { get; set; }

        /// <summary>
        /// With Bounds null this throws InvalidOperationException, where AutoCAD throws its
        /// Runtime.Exception for an entity without extents.
        /// </summary>
        public Extents3d GeometricExtents => Bounds.Value;

        public void Highlight()
        {
            Evidenziata = true;
        }
    }

    public abstract class Curve : Entity
    {
        public double Length { get; set; }
        public double Area { get; set; }
        public double StartParam => 0;
        public double EndParam => Length;

        /// <summary>
        /// Returns its argument as it is and checks no range, whereas in AutoCAD a polyline's
        /// parameter counts vertices and an arc's or circle's is an angle in radians.
        /// </summary>
        public double GetDistanceAtParameter(double Parametro)
        {
            return Parametro;
        }
    }

    public class Line : Curve
    {
        internal override string Classe_Dxf => "LINE";
    }

    public class Polyline : Curve
    {
        internal override string Classe_Dxf => "LWPOLYLINE";
    }

    public class Polyline3d : Curve
    {
        internal override string Classe_Dxf => "POLYLINE";
    }

    public class Spline : Curve
    {
        internal override string Classe_Dxf => "SPLINE";
    }

    public class Circle : Curve
    {
        internal override string Classe_Dxf => "CIRCLE";
        /// <summary>
        /// These are separate values, so setting Radius to 2 leaves Diameter as it was; in AutoCAD
        /// they are tied, and Diameter is twice Radius.
        /// </summary>
        public double Radius { get; set; }
        public double Diameter { get; set; }
        public double Circumference { get; set; }
    }

    public class Arc : Curve
    {
        internal override string Classe_Dxf => "ARC";
        public double Radius { get; set; }
    }

    public class Ellipse : Curve
    {
        internal override string Classe_Dxf => "ELLIPSE";
        public double MajorRadius { get; set; }
        public double MinorRadius { get; set; }
    }

    public class Region : Entity
    {
        internal override string Classe_Dxf => "REGION";
        public double Area { get; set; }
        public double Perimeter { get; set; }
    }

    public class MassProperties
    {
        public double Volume { get; set; }
    }

    public class Solid3d : Entity
    {
        internal override string Classe_Dxf => "3DSOLID";
        public double Area { get; set; }
        public MassProperties MassProperties { get; } = new MassProperties();
    }

    public class Hatch : Entity
    {
        internal override string Classe_Dxf => "HATCH";
        public double Area { get; set; }
        public string PatternName { get; set; } = "";
    }

    public class BlockReference : Entity
    {
        internal override string Classe_Dxf => "INSERT";
        public string Name { get; set; } = "";
    }

    public class Dimension : Entity
    {
        internal override string Classe_Dxf => "DIMENSION";
    }

    public class MText : Entity
    {
        internal override string Classe_Dxf => "MTEXT";
        public string Contents { get; set; } = "";
        public Geometry.Point3d Location { get; set; }
        public ObjectId TextStyleId { get; set; }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
    }

    public abstract class SymbolTable : DBObject
    {
        private readonly List<SymbolTableRecord> Record = new List<SymbolTableRecord>();

        private SymbolTableRecord Cerca(string Nome)
        {
            return Record.FirstOrDefault(R => !R.IsErased && string.Equals(R.Name, Nome, System.StringComparison.OrdinalIgnoreCase));
        }

        public bool Has(string Nome)
        {
            return Cerca(Nome) != null;
        }

        /// <summary>
        /// A missing name gives NullReferenceException here, where AutoCAD throws its
        /// Runtime.Exception with eKeyNotFound.
        /// </summary>
        public ObjectId this[string Nome] => Cerca(Nome).Id;

        /// <summary>
        /// A record is added even when its name is taken, whereas AutoCAD refuses a duplicate name
        /// with eDuplicateRecordName.
        /// </summary>
        public ObjectId Add(SymbolTableRecord Nuovo)
        {
            Record.Add(Nuovo);
            return Database.Aggiungi(Nuovo);
        }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        internal override string Classe_Dxf => "LAYER";
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
    }

    public class LayerTable : SymbolTable
    {
        internal override string Classe_Dxf => "TABLE";
    }

    public class BlockTableRecord : SymbolTableRecord
    {
        public static string ModelSpace => "*Model_Space";
        internal override string Classe_Dxf => "BLOCK_RECORD";

        public ObjectId AppendEntity(Entity Nuova)
        {
            return Database.Aggiungi(Nuova);
        }
    }

    public class BlockTable : SymbolTable
    {
        internal override string Classe_Dxf => "TABLE";
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        internal override string Classe_Dxf => "STYLE";
        public string FileName { get; set; } = "";
    }

    public class TextStyleTable : SymbolTable
    {
        internal override string Classe_Dxf => "TABLE";
    }
}
