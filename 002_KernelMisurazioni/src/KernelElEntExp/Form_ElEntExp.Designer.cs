namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /////////////////////////////////////////////////////

        /////////////////////////////////////////////////////
        public bool CaricaForm(string Ambiente_BIM, System.Windows.Forms.Form Frm_Status_Bar, System.Windows.Forms.ProgressBar StBar)
        {
            bool Ritorno = true;

            if (KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione == false)
                InitGridForm();

            if (Ambiente_BIM == "Revit")
            {
                CaricaGridElenco(Frm_Status_Bar, StBar, false, this);
                if (KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazione == true)
                    return false;
            }
            else
                CaricaGridElencoCAD(Frm_Status_Bar);
            ///////////////////////////// Aggiornamento StatusBar
            KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);

            //////////////////// elementi orfani
            if (Indice_Elenco_Orfani > 0)
            {
                Kernel.Form_Report Form_Report = new Kernel.Form_Report();
                Form_Report.Lista_Elementi.Rows.Clear();
                for (int i = 0; i < Indice_Elenco_Orfani; i++)
                {   /////////////////////////////////////////////////////// Aggiornamento StatusBar
                    KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
                    //////////////////////////////////////
                    if (!System.Linq.Enumerable.Contains<string>(Elenco_Elementi_Convalidati, Elenco_Orfani_ID[i]))
                        Form_Report.Lista_Elementi.Rows.Add(Elenco_Orfani_Ev[i], Elenco_Orfani_Tipo_Elemento[i], Elenco_Orfani_Famiglia[i], Elenco_Orfani_Categoria[i], Elenco_Orfani_ID[i]);
                }

                if (Form_Report.Lista_Elementi.Rows.Count > 0)
                {
                    KernelMain.Form_Main.Chiudi_Progress_Bar(Frm_Status_Bar);
                    if (Form_Report.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        Ritorno = false;
                }
            }

            /////////////////////////////////////////////////////
            OrdinaGridElenco_IdOrd("A", "A");


            if (GridElenco.Rows.Count > 0)
            {
                ComputaFormule(Frm_Status_Bar, StBar);
            }
            /////////// Aggiornamento StatusBar
            KernelMain.Form_Main.Aggiorna_Progress_Bar(StBar, Frm_Status_Bar);
            //////////////////////////////

            return Ritorno;
        }

        /////////////////////////////////////////////////////
        public void InitGridForm()
        {
            /////////////////////////////////////////////////////
            GridElenco.Rows.Clear();
            GridElenco.Columns.Clear();

            /////////////////////////////////////////////////////
            GridElenco.Columns.Add("COL_IdOrdina", "Id Ordinamento");
            GridElenco.Columns["COL_IdOrdina"].Width = 0;
            GridElenco.Columns["COL_IdOrdina"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_IdCad&IdFrm", "IdCad & IdFrm");
            GridElenco.Columns["COL_IdCad&IdFrm"].Width = 0;
            GridElenco.Columns["COL_IdCad&IdFrm"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_IdCAD", "IdCad");
            GridElenco.Columns["COL_IdCAD"].Width = 53;
            GridElenco.Columns["COL_IdCAD"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_Tariffa", Kernel_Lingua.cl.Str(3710));   // "Tariffa";
            GridElenco.Columns["COL_Tariffa"].Width = LAR_COL_TARIFFA;
            GridElenco.Columns["COL_Tariffa"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_Descrizione", Kernel_Lingua.cl.Str(3711));   // "Descrizione";
            GridElenco.Columns["COL_Descrizione"].Width = LAR_COL_DESC;
            GridElenco.Columns["COL_Descrizione"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_UnMis", Kernel_Lingua.cl.Str(3712));   // "UnMis";
            GridElenco.Columns["COL_UnMis"].Width = LAR_COL_UNMIS_PREZZO;
            GridElenco.Columns["COL_UnMis"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_Prezzo", Kernel_Lingua.cl.Str(3713));   // "Prezzo";
            GridElenco.Columns["COL_Prezzo"].Width = LAR_COL_UNMIS_PREZZO;
            GridElenco.Columns["COL_Prezzo"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            /////////////////////////////////////////////////////////////////////
            GridElenco.Columns.Add("COL_ESP_DESCVAR", Kernel_Lingua.cl.Str(3727));  // "Des variabile";
            GridElenco.Columns["COL_ESP_DESCVAR"].Width = LAR_COL_ESP_DESCVAR;
            GridElenco.Columns["COL_ESP_DESCVAR"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_DESCVAL", "Des " + Kernel_Lingua.cl.Str(3715));  // "Valori";
            GridElenco.Columns["COL_ESP_DESCVAL"].Width = LAR_COL_ESP_DESCVAL;
            GridElenco.Columns["COL_ESP_DESCVAL"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_PUVAR", Kernel_Lingua.cl.Str(3728));  // "Pu variabile";
            GridElenco.Columns["COL_ESP_PUVAR"].Width = 53;
            GridElenco.Columns["COL_ESP_PUVAR"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_PUVAL", "PU " + Kernel_Lingua.cl.Str(3715)); // "Valori";
            GridElenco.Columns["COL_ESP_PUVAL"].Width = 53;
            GridElenco.Columns["COL_ESP_PUVAL"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_LUNVAR", Kernel_Lingua.cl.Str(3729));  // "Lung variabile";
            GridElenco.Columns["COL_ESP_LUNVAR"].Width = 53;
            GridElenco.Columns["COL_ESP_LUNVAR"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_LUNVAL", "Lun " + Kernel_Lingua.cl.Str(3715)); // "Valori";
            GridElenco.Columns["COL_ESP_LUNVAL"].Width = 53;
            GridElenco.Columns["COL_ESP_LUNVAL"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_LARVAR", Kernel_Lingua.cl.Str(3730));  // "Larg variabile";
            GridElenco.Columns["COL_ESP_LARVAR"].Width = 53;
            GridElenco.Columns["COL_ESP_LARVAR"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_LARVAL", "Lar " + Kernel_Lingua.cl.Str(3715)); // "Valori";
            GridElenco.Columns["COL_ESP_LARVAL"].Width = 53;
            GridElenco.Columns["COL_ESP_LARVAL"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_ALTVAR", Kernel_Lingua.cl.Str(3731));  // "Alt variabile";
            GridElenco.Columns["COL_ESP_ALTVAR"].Width = 53;
            GridElenco.Columns["COL_ESP_ALTVAR"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_ALTVAL", "Alt " + Kernel_Lingua.cl.Str(3715)); // "Valori";
            GridElenco.Columns["COL_ESP_ALTVAL"].Width = 53;
            GridElenco.Columns["COL_ESP_ALTVAL"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridElenco.Columns.Add("COL_ESP_MULTIR", Kernel_Lingua.cl.Str(3716));  // "Multiril";
            GridElenco.Columns["COL_ESP_MULTIR"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_NEG", Kernel_Lingua.cl.Str(3717));  // "Neg";
            GridElenco.Columns["COL_ESP_NEG"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_PROGMIS", Kernel_Lingua.cl.Str(3718));  // "Par Prog misurazione";
            GridElenco.Columns["COL_ESP_PROGMIS"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_PIANO", Kernel_Lingua.cl.Str(3719));  // "Piano";
            GridElenco.Columns["COL_ESP_PIANO"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_WBS_SUPER_CAT", Kernel_Lingua.cl.Str(3720));  // "Super Cat WBS";
            GridElenco.Columns["COL_ESP_WBS_SUPER_CAT"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_WBS_CAT", Kernel_Lingua.cl.Str(3721));  // "Cat WBS";
            GridElenco.Columns["COL_ESP_WBS_CAT"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_WBS_SUB_CAT", Kernel_Lingua.cl.Str(3722));  // "Sub Cat WBS";
            GridElenco.Columns["COL_ESP_WBS_SUB_CAT"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_ORDINAMENTO", Kernel_Lingua.cl.Str(3723));  // "Ordinamento";
            GridElenco.Columns["COL_ESP_ORDINAMENTO"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_CODICE_WBS", Kernel_Lingua.cl.Str(3724));  // "Cod WBS";
            GridElenco.Columns["COL_ESP_CODICE_WBS"].Width = 0;

            GridElenco.Columns.Add("COL_ESP_PUVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Pu");  // "Valori";
            GridElenco.Columns["COL_ESP_PUVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_PUVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_PUVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_LUNVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Lung"); // "Valori";
            GridElenco.Columns["COL_ESP_LUNVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_LUNVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_LUNVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_LARVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Larg"); // "Valori";
            GridElenco.Columns["COL_ESP_LARVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_LARVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_LARVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_ALTVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Alt"); // "Valori";
            GridElenco.Columns["COL_ESP_ALTVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_ALTVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_ALTVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_TARVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Tar"); // "Valori";
            GridElenco.Columns["COL_ESP_TARVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_TARVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_TARVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_ARTVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Art"); // "Valori";
            GridElenco.Columns["COL_ESP_ARTVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_ARTVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_ARTVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_RIGOVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Rigo"); // "Valori";
            GridElenco.Columns["COL_ESP_RIGOVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_RIGOVAL_ORD"].Visible = false;

            GridElenco.Columns.Add("COL_ESP_PROGVAL_ORD", Kernel_Lingua.cl.Str(3715) + " Prog"); // "Valori";
            GridElenco.Columns["COL_ESP_PROGVAL_ORD"].Width = 0;
            GridElenco.Columns["COL_ESP_PROGVAL_ORD"].ValueType = System.Type.GetType("System.Double");
            GridElenco.Columns["COL_ESP_PROGVAL_ORD"].Visible = false;

            /////////////////////////////////////////////////////////////////////
            GridTitolo.Rows.Clear();
            GridTitolo.Columns.Clear();

            GridTitolo.Columns.Add("COL_TIT_IDENT", Kernel_Lingua.cl.Str(3725)); //"Ident";
            GridTitolo.Columns["COL_TIT_IDENT"].Width = GridElenco.Columns["COL_IdCAD"].Width;
            GridTitolo.Columns["COL_TIT_IDENT"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridTitolo.Columns.Add("COL_TIT_EP", Kernel_Lingua.cl.Str(3726)); //"Descrizione EP";
            GridTitolo.Columns["COL_TIT_EP"].Width = 251;
            GridTitolo.Columns["COL_TIT_EP"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridTitolo.Columns.Add("COL_TIT_DMIS", Kernel_Lingua.cl.Str(3727)); //"Descrizione misurazione";
            GridTitolo.Columns["COL_TIT_DMIS"].Width = LAR_COL_DESC;
            GridTitolo.Columns["COL_TIT_DMIS"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridTitolo.Columns.Add("COL_TIT_PU", Kernel_Lingua.cl.Str(3728)); //"Peso unitario";
            GridTitolo.Columns["COL_TIT_PU"].Width = 106;
            GridTitolo.Columns["COL_TIT_PU"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridTitolo.Columns.Add("COL_TIT_LUN", Kernel_Lingua.cl.Str(3729)); //"Lunghezza";
            GridTitolo.Columns["COL_TIT_LUN"].Width = 106;
            GridTitolo.Columns["COL_TIT_LUN"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridTitolo.Columns.Add("COL_TIT_LAR", Kernel_Lingua.cl.Str(3730)); //"Larghezza/profondità";
            GridTitolo.Columns["COL_TIT_LAR"].Width = 106;
            GridTitolo.Columns["COL_TIT_LAR"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            GridTitolo.Columns.Add("COL_TIT_ALT", Kernel_Lingua.cl.Str(3731)); //"Altezza/spessore/quota";
            GridTitolo.Columns["COL_TIT_ALT"].Width = 106;
            GridTitolo.Columns["COL_TIT_ALT"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            ResizeGridEsp();
        }
        /////////////////////////////////////////////////////
    }
}
