using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Xunit;
using Xunit.Abstractions;

namespace ElvoLor.Tests
{
    public class Misure_Tests
    {
        private readonly ITestOutputHelper Out;
        public Misure_Tests(ITestOutputHelper o) { Out = o; }

        [Fact]
        public void Archivio()
        {
            Misure_Host.Crea_Modello();
            string Stato = "";
            var R = Misure_Host.Esegui(new Kernel.BIM_Archivio_Misure(), new ElementId[0], F =>
            {
                Stato = F.GetType().Name + " " + F.Text;
                F.Close();
            });
            Out.WriteLine(R + " " + Stato + " | " + string.Join(" | ", Misure_Host.Messaggi));
        }
    }
}
