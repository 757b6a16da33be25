// Stand-in for AutoCAD (host program): the class of a database object, as ObjectId.ObjectClass
// gives it, and the mark of a method the host runs as a command of the given name.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public string GlobalName { get; }

        public CommandMethodAttribute(string GlobalName)
        {
            this.GlobalName = GlobalName;
        }
    }

    public class ObjectClass
    {
        public string DxfName { get; }

        internal ObjectClass(string DxfName)
        {
            this.DxfName = DxfName;
        }
    }
}
