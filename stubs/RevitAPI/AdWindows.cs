// Stand-in for the host's ribbon library AdWindows (host program): Autodesk.Windows, the ribbon's tabs, panels and
// items as data. Members that exist only in the stand-in have Italian names.
using System.Collections.Generic;
using System.Windows.Media;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();
    }

    public enum RibbonAutoHideMode { None }

    public enum RibbonLockModes { None, AlwaysDocked }

    public class RibbonControl
    {
        public RibbonControl() { Tabs = new Schede(this); }
        public List<RibbonTab> Tabs { get; }
        public RibbonAutoHideMode AutoHideMode { get; set; }
        public RibbonLockModes LockMode { get; set; }

        public class Schede : List<RibbonTab>
        {
            private readonly RibbonControl barra;
            internal Schede(RibbonControl barra) { this.barra = barra; }
            public new void Add(RibbonTab tab) { tab.RibbonControl = barra; base.Add(tab); }
        }
    }

    public class RibbonTab
    {
        public string Id { get; set; } = "";
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
        public bool IsContextualTab { get; set; }
        public bool IsActive { get; set; }
        public RibbonControl RibbonControl { get; internal set; }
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

    public class RibbonItem
    {
        public string Text { get; set; }
        public object ToolTip { get; set; }
        public ImageSource Image { get; set; }
        public ImageSource LargeImage { get; set; }
    }
}
