// Stand-in for AutoCAD (host program): the class of a database object, as ObjectId.ObjectClass
// gives it.
namespace Autodesk.AutoCAD.Runtime
{
    public class ObjectClass
    {
        public string DxfName { get; }

        internal ObjectClass(string DxfName)
        {
            this.DxfName = DxfName;
        }
    }
}
