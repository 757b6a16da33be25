using Autodesk.AutoCAD.Runtime;
using KernelDichiarazioni;
using KernelMain;

namespace Kernel
{
    /// <summary>
    /// The commands AutoCAD and Civil 3D load from ElvoLor.dll: each runs its Form_Main job on
    /// the active drawing.
    /// </summary>
    public class CmdAutoCAD
    {
        [CommandMethod("ELVOLOR_MISURA_ENTITA")]
        public static void Misurazioni_Per_Istanza()
        {
            Aggiorna_Contesto();
            Form_Main.Func_Misurazioni_Per_Istanza();
        }

        [CommandMethod("ELVOLOR_MISURA_LAYER")]
        public static void Misurazioni_Per_Famiglia()
        {
            Aggiorna_Contesto();
            Form_Main.Func_Misurazioni_Per_Famiglia();
        }

        [CommandMethod("ELVOLOR_ESPORTA")]
        public static void Esporta_Misurazioni()
        {
            Aggiorna_Contesto();
            Form_Main.Func_Esporta_Misurazioni(0, "Interfaccia");
        }

        [CommandMethod("ELVOLOR_ESPORTA_RAPIDO")]
        public static void Esporta_Misurazioni_Rapido()
        {
            Aggiorna_Contesto();
            Form_Main.Func_Esporta_Misurazioni(0, "Rapido");
        }

        /// <summary>
        /// Hides the picked entities that have measurement rules.
        /// </summary>
        [CommandMethod("ELVOLOR_NASCONDI")]
        public static void Nascondi_Entita()
        {
            Aggiorna_Contesto();
            Dichiarazioni_Globali.Nascondi_Entita_Associate = true;
            if (Form_Main.Selez_AutoCAD())
            {
                Form_Main.Gestione_Selezione_AutoCAD(false, Kernel_Lingua.cl.Str(5086) + " 0", "");
            }
        }

        /// <summary>
        /// Shows again the picked entities that have measurement rules.
        /// </summary>
        [CommandMethod("ELVOLOR_MOSTRA")]
        public static void Mostra_Entita()
        {
            Aggiorna_Contesto();
            Dichiarazioni_Globali.Nascondi_Entita_Associate = true;
            if (Form_Main.Selez_AutoCAD())
            {
                Form_Main.Gestione_Selezione_AutoCAD(true, Kernel_Lingua.cl.Str(5086) + " 0", "");
            }
        }

        [CommandMethod("ELVOLOR_ID")]
        public static void Id_Entita()
        {
            Aggiorna_Contesto();
            Form_Main.Func_Id_Ent();
        }

        [CommandMethod("ELVOLOR_PREFERENZE")]
        public static void Preferenze()
        {
            Aggiorna_Contesto();
            Form_Main.BIM_Preferenze_CAD();
        }

        /// <summary>
        /// What AggiornaContesto does for Revit: the language tables, and the drawing's folder
        /// and name, where its .dei file sits ("" for a drawing never saved).
        /// </summary>
        private static void Aggiorna_Contesto()
        {
            if (Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }
            string Disegno = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.Filename;
            Rvt Contesto = new Rvt();
            if (Disegno != "")
            {
                int Barra = Disegno.LastIndexOf('\\');
                Contesto.FilePath = Disegno.Substring(0, Barra + 1);
                Contesto.FileName = Disegno.Substring(Barra + 1, Disegno.LastIndexOf('.') - Barra - 1);
                RRD.SetFileComputo(Contesto.FilePath + Contesto.FileName + ".dei");
            }
            RRD.Revit = Contesto;
            Form_Main.Revit = Contesto;
            Dichiarazioni_Globali.FileProgetto = Disegno;
        }
    }
}
