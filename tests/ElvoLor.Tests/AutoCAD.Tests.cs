using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using KernelDichiarazioni;
using Xunit;

namespace ElvoLor.Tests
{
    public class AutoCAD_Tests
    {
        // ELVOLOR_MISURA_ENTITA on the circle and ELVOLOR_MISURA_LAYER on a line of MURI store a rule for the handle
        // and one for "Linea:MURI" in the drawing's .dei, which LeggiDatabase_Civil reads back.
        [Fact]
        public void Misurazioni_Per_Entita_E_Per_Layer()
        {
            AutoCAD_Host.Crea();
            Circle Cerchio = AutoCAD_Host.Entita<Circle>()[0];
            Line Linea = AutoCAD_Host.Entita<Line>()[0];

            AutoCAD_Host.Esegui("ELVOLOR_MISURA_ENTITA", new[] { Cerchio }, F => AutoCAD_Host.Nuova_Regola(F, "C.01", "$Area$"));
            AutoCAD_Host.Esegui("ELVOLOR_MISURA_LAYER", new[] { Linea }, F => AutoCAD_Host.Nuova_Regola(F, "M.01", "$Lung$"));
            Assert.True(File.Exists(AutoCAD_Host.File_Dei), string.Join(" | ", AutoCAD_Host.Messaggi));

            Dichiarazioni_Globali.FCarDb = false;
            Assert.True(RRD_Civil.LeggiDatabase_Civil());
            var Righe = Dichiarazioni_Globali.TblCmpt.Take((int)Dichiarazioni_Globali.MaxCmpt + 1).Where(R => R.IdEnt != null && R.IdEnt != "").ToList();
            var Per_Entita = Righe.Single(R => R.IdEnt == Cerchio.Handle.ToString());
            var Per_Layer = Righe.Single(R => R.IdEnt == "Linea:MURI");
            Assert.Equal("C.01", Dichiarazioni_Globali.TblEP[Dichiarazioni_Globali.TblFrm[Per_Entita.IdFrm].IdEP].Tariffa);
            Assert.Equal("$Lung$", Dichiarazioni_Globali.TblFrm[Per_Layer.IdFrm].Lunghezza);
        }
    }
}
