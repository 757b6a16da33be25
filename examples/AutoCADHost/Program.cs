// The example host for the AutoCAD side of ElvoLor.dll: AutoCAD's part, with a small drawing in a
// writable folder.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AutoCADHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] Argomenti)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            string Cartella = Argomenti.Length > 0 ? Argomenti[0] : Path.Combine(Path.GetTempPath(), "ElvoLor-Esempio-AutoCAD");
            Disegno.Crea(Cartella);
            Application.EnableVisualStyles();
            Application.Run(new Form_Host());
        }
    }
}
