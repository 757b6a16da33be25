using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Xunit;
using Xunit.Abstractions;

namespace ElvoLor.Tests
{
    public class Main_Sonda
    {
        private readonly ITestOutputHelper Out;
        public Main_Sonda(ITestOutputHelper o) { Out = o; }

        [Fact]
        public void Sonda()
        {
            foreach (string Cmd in new[] { "Kernel.BIM_Informazioni", "Kernel.BIM_Dati_Generali", "Kernel.BIM_Avvia_Excel", "Kernel.BIM_Novita", "Kernel.BIM_Etichette", "Kernel.BIM_Show_Elementi", "Kernel.BIM_Chiudi_Plug_In", "Kernel.BIM_Guida" })
            {
                var App = Main_Host.Nuovo_Modello();
                Main_Host.Associa("A.01", Main_Host.Muro.Id.ToString());
                string m = "";
                try
                {
                    var v = Main_Host.Con_Dialoghi(() => { var r = Main_Host.Esegui(Cmd, App, new List<ElementId> { Main_Host.Muro.Id }, ref m); Out.WriteLine(Cmd + " -> " + r); },
                        F => { Out.WriteLine("  form " + F.GetType().FullName + " [" + F.Text + "] fields: " + string.Join(",", F.GetType().GetFields(System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).Select(x=>x.Name).Take(8))); var b=F.Controls.Find("BtnApplica",true).Concat(F.Controls.Find("Btn_Applica",true)).Concat(F.Controls.Find("Btn_OK",true)).FirstOrDefault() as Button; if (b!=null) {b.PerformClick(); return true;} if (Main_Host.Testo_Messaggio(F)==null) F.Close(); return false; }, 10);
                    Out.WriteLine("  seen: " + string.Join(" | ", v));
                }
                catch (Exception e) { Out.WriteLine(Cmd + " !! " + e.ToString().Split('\n').Take(6).Aggregate((a, b) => a + "\n" + b)); }
            }
        }
    }
}
