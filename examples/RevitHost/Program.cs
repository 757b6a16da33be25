// The example host for ElvoLor.dll: Revit's part, with a small model in a writable folder.
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] Argomenti)
        {
            string Cartella = Argomenti.Length > 0 ? Argomenti[0] : Path.Combine(Path.GetTempPath(), "elvolor-esempio");
            Autodesk.Revit.UI.UIApplication App = Modello.Crea(Cartella);
            // The licence servers the add-in may reach are pointed at the stand-in on this machine, which refuses.
            using (Licenze.Server_Licenze Server = new Licenze.Server_Licenze())
            using (RegistryKey Chiave = Registry.CurrentUser.CreateSubKey(@"Software\ElvoLor\ElvoLor"))
            {
                Chiave.SetValue("Indirizzo server licenze", Server.Indirizzo_Ftp);
                Chiave.SetValue("Indirizzo portale DEI", Server.Indirizzo_Dei);
                Application.EnableVisualStyles();
                Application.Run(new Form_Host(App));
            }
        }
    }
}
