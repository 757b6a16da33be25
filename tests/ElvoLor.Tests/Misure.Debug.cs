using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Xunit;
using Xunit.Abstractions;
using static ElvoLor.Tests.Misure_Host;

namespace ElvoLor.Tests
{
    public class Misure_Debug
    {
        private readonly ITestOutputHelper Out;
        public Misure_Debug(ITestOutputHelper o) { Out = o; }

        [Fact]
        public void Dbg()
        {
            Crea_Modello();
            Esegui(new Kernel.BIM_Misurazione_Per_Famiglie(), new[] { Muro.Id }, F => { Nuova_Regola(F, "Muratura", "A.01"); F.Close(); });
            Esegui(new Kernel.BIM_Misurazione_Per_Famiglie(), new[] { Muro_Sottile.Id }, F =>
            {
                if (F is Kernel.Form_Condividi_Misurazioni) { Controllo<Button>(F, "BtnOk").PerformClick(); return; }
                Seleziona_Riga(F, "Muratura");
                Voce_Menu(F, "Duplica");
                F.Close();
            });
            Out.WriteLine("FCarDb " + KernelDichiarazioni.Dichiarazioni_Globali.FCarDb + " avv " + KernelDichiarazioni.Dichiarazioni_Globali.Avviso_RRF_Non_Compatibile + " fn " + KernelDichiarazioni.RRD.Revit.FileName + " cult " + System.Threading.Thread.CurrentThread.CurrentCulture + " open " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + "/" + f.Visible)));
            Out.WriteLine("MaxFrm " + KernelDichiarazioni.Dichiarazioni_Globali.MaxFrm + " MaxEP " + KernelDichiarazioni.Dichiarazioni_Globali.MaxEP + " " + string.Join(",", Enumerable.Range(0, 5).Select(i => KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].IdFrm + "/" + KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].IdEP + "/" + KernelDichiarazioni.Dichiarazioni_Globali.TblFrm[i].NomeFrm)));
            string log = "dup msgs: " + string.Join(" | ", Messaggi) + "\n";
            var R = Esegui(new Kernel.BIM_Archivio_Misure(), new ElementId[0], F =>
            {
                var G = Controllo<DataGridView>(F, "GridFormule");
                log += "rows " + G.Rows.Count + " " + string.Join(";", G.Rows.Cast<DataGridViewRow>().Select(r => r.Height + ":" + string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))) + "\n";
                try { Seleziona_Riga(F, "Muratura (DUPLICATO1)"); } catch (Exception e) { log += "SEL " + e + "\n"; }
                log += "selcells " + G.SelectedCells.Count + " first " + (G.SelectedCells.Count > 1 ? G.SelectedCells[1].RowIndex.ToString() : "-") + " nome " + Controllo<TextBox>(F, "TxNomeFrm").Text + "\n";
                Evento(F, "TgBtnGriglia_Click", Controllo<Control>(F, "TgBtnGriglia"));
                ContextMenuStrip Menu = (ContextMenuStrip)F.GetType().GetField("MenuGridStrip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(F);
                log += "menu " + string.Join(",", Menu.Items.Cast<ToolStripItem>().Select(i => i.Text + (i.Selected ? "*" : ""))) + "\n";
                Menu.Close();
                try { Voce_Menu(F, "Elimina"); } catch (Exception e) { log += "MENU " + e + "\n"; }
                F.Close();
            });
            Out.WriteLine(R + " " + string.Join(",", Finestre) + " " + log + string.Join(" | ", Messaggi));
        }
    }
}
