// Stand-in for the Revit API (host program): namespaces the add-in's files import without using any of their types;
// one internal marker in each makes the namespace exist, so those using lines compile as they stand.
namespace Autodesk.Revit.DB.Structure { internal static class Spazio_Nomi { } }
namespace Autodesk.Revit.DB.ExtensibleStorage { internal static class Spazio_Nomi { } }
namespace Autodesk.Revit.DB.Analysis { internal static class Spazio_Nomi { } }
namespace Autodesk.Revit.DB.IFC { internal static class Spazio_Nomi { } }
namespace Autodesk.Revit.UI.Events { internal static class Spazio_Nomi { } }
namespace Autodesk.Revit.Creation { internal static class Spazio_Nomi { } }
namespace Autodesk.Revit.Exceptions { internal static class Spazio_Nomi { } }
