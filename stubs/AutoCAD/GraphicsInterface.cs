// Stand-in for AutoCAD (host program): the base of everything the drawing can show.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Drawable
    {
        public ObjectId Id { get; internal set; }
    }
}
