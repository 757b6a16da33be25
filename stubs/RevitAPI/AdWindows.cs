// Stand-in for the host's ribbon library AdWindows (host program): Autodesk.Windows, the ribbon's tabs, panels and
// items as data. Members that exist only in the stand-in have Italian names.
using System.Collections.Generic;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();
    }

    public enum RibbonAutoHideMode { None }

    public enum RibbonLockModes { AlwaysDocked }

    public class RibbonControl
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public RibbonAutoHideMode AutoHideMode { get; set; }
        public RibbonLockModes LockMode { get; set; }
    }

    public class RibbonTab
    {
        public string Id { get; set; } = "";
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
        public bool IsContextualTab { get; set; }
        public bool IsActive { get; set; }
        public RibbonControl RibbonControl => ComponentManager.Ribbon;
    }

    public class RibbonPanel
    {
        public Sorgente_Pannello Source { get; } = new Sorgente_Pannello();
    }

    public class Sorgente_Pannello
    {
        public string Id { get; set; } = "";
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
    }

    // Images are kept as plain objects, so the ribbon's data loads without WPF.
    public class RibbonItem
    {
        public string Text { get; set; }
        public object ToolTip { get; set; }
        public object Image { get; set; }
        public object LargeImage { get; set; }
    }
}
