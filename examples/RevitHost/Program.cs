// The example host for ElvoLor.dll: Revit's part, with a small model in a writable folder.
using System;
using System.IO;
using System.Windows.Forms;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] Argomenti)
        {
            string Cartella = Argomenti.Length > 0 ? Argomenti[0] : Path.Combine(Path.GetTempPath(), "ElvoLor-Esempio");
            Autodesk.Revit.UI.UIApplication App = Modello.Crea(Cartella);
            Application.EnableVisualStyles();
            Application.Run(new Form_Host(App));
        }
    }
}
