namespace Kernel
{
    public partial class Form_Parametri : System.Windows.Forms.Form
    {
        public bool Param_IFC;
        public bool Param_MagiCAD;
        public bool Param_Istanza;
        public bool Param_Tipo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl Tabulazioni;
        private System.Windows.Forms.TabPage TabIstanza;
        private System.Windows.Forms.TabPage TabTipo;
        private System.Windows.Forms.TabPage TabMateriali;
        private System.Windows.Forms.DataGridView ListaParametri_Istanza;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parametro;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valore;
        private System.Windows.Forms.DataGridView ListaParametri_Tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridView ListaParametri_Mat;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.TabControl Tab_Gruppi_Criteri;
        private System.Windows.Forms.TabPage Tab_Gruppo_1;
        private System.Windows.Forms.TabControl Tab_1;
        private System.Windows.Forms.TabPage Tab_Gruppo_2;
        private System.Windows.Forms.TabControl Tab_2;
        private System.Windows.Forms.TabPage Tab_Gruppo_3;
        private System.Windows.Forms.TabControl Tab_3;
        private System.Windows.Forms.TabPage Tab_Gruppo_4;
        private System.Windows.Forms.TabControl Tab_4;
        private System.Windows.Forms.TabPage Tab_Gruppo_5;
        private System.Windows.Forms.TabControl Tab_5;
        private System.Windows.Forms.TabPage Tab_1_MinMax;
        private System.Windows.Forms.CheckBox ChkCriterioMinMax_1;
        private System.Windows.Forms.Label Lbl_Range_1;
        private System.Windows.Forms.TextBox Txt_Range_1;
        private System.Windows.Forms.Label Lbl_Range_Min_1;
        private System.Windows.Forms.TextBox Txt_Range_Min_1;
        private System.Windows.Forms.Label Lbl_Range_Max_1;
        private System.Windows.Forms.TextBox Txt_Range_Max_1;
        private System.Windows.Forms.TabPage Tab_1_AlfaNumerico;
        private System.Windows.Forms.CheckBox ChkCriterioAlfaNumerico_1;
        private System.Windows.Forms.Label Lbl_Parametro_Alfanumerico_1;
        private System.Windows.Forms.TextBox Txt_Parametro_Alfanumerico_1;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Uguale_1;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Diverso_1;
        private System.Windows.Forms.TextBox Txt_Valore_Alfanumerico_1;
        private System.Windows.Forms.TabPage Tab_1_Minore;
        private System.Windows.Forms.CheckBox ChkCriterioMinore_1;
        private System.Windows.Forms.Label Lbl_Parametro_Minore_1;
        private System.Windows.Forms.TextBox Txt_Parametro_Minore_1;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Minimo_1;
        private System.Windows.Forms.TextBox Txt_Valore_Minore_1;
        private System.Windows.Forms.TabPage Tab_1_Maggiore;
        private System.Windows.Forms.CheckBox ChkCriterioMaggiore_1;
        private System.Windows.Forms.Label Lbl_Parametro_Maggiore_1;
        private System.Windows.Forms.TextBox Txt_Parametro_Maggiore_1;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Maggiore_1;
        private System.Windows.Forms.TextBox Txt_Valore_Maggiore_1;
        private System.Windows.Forms.TabPage Tab_1_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioContiene_1;
        private System.Windows.Forms.Label Lbl_Parametro_Contiene_1;
        private System.Windows.Forms.TextBox Txt_Parametro_Contiene_1;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Contiene_1;
        private System.Windows.Forms.TextBox Txt_Valore_Contiene_1;
        private System.Windows.Forms.TabPage Tab_1_Non_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioNon_Contiene_1;
        private System.Windows.Forms.Label Lbl_Parametro_Non_Contiene_1;
        private System.Windows.Forms.TextBox Txt_Parametro_Non_Contiene_1;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Non_Contiene_1;
        private System.Windows.Forms.TextBox Txt_Valore_Non_Contiene_1;
        private System.Windows.Forms.TabPage Tab_2_MinMax;
        private System.Windows.Forms.CheckBox ChkCriterioMinMax_2;
        private System.Windows.Forms.Label Lbl_Range_2;
        private System.Windows.Forms.TextBox Txt_Range_2;
        private System.Windows.Forms.Label Lbl_Range_Min_2;
        private System.Windows.Forms.TextBox Txt_Range_Min_2;
        private System.Windows.Forms.Label Lbl_Range_Max_2;
        private System.Windows.Forms.TextBox Txt_Range_Max_2;
        private System.Windows.Forms.TabPage Tab_2_AlfaNumerico;
        private System.Windows.Forms.CheckBox ChkCriterioAlfaNumerico_2;
        private System.Windows.Forms.Label Lbl_Parametro_Alfanumerico_2;
        private System.Windows.Forms.TextBox Txt_Parametro_Alfanumerico_2;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Uguale_2;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Diverso_2;
        private System.Windows.Forms.TextBox Txt_Valore_Alfanumerico_2;
        private System.Windows.Forms.TabPage Tab_2_Minore;
        private System.Windows.Forms.CheckBox ChkCriterioMinore_2;
        private System.Windows.Forms.Label Lbl_Parametro_Minore_2;
        private System.Windows.Forms.TextBox Txt_Parametro_Minore_2;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Minimo_2;
        private System.Windows.Forms.TextBox Txt_Valore_Minore_2;
        private System.Windows.Forms.TabPage Tab_2_Maggiore;
        private System.Windows.Forms.CheckBox ChkCriterioMaggiore_2;
        private System.Windows.Forms.Label Lbl_Parametro_Maggiore_2;
        private System.Windows.Forms.TextBox Txt_Parametro_Maggiore_2;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Maggiore_2;
        private System.Windows.Forms.TextBox Txt_Valore_Maggiore_2;
        private System.Windows.Forms.TabPage Tab_2_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioContiene_2;
        private System.Windows.Forms.Label Lbl_Parametro_Contiene_2;
        private System.Windows.Forms.TextBox Txt_Parametro_Contiene_2;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Contiene_2;
        private System.Windows.Forms.TextBox Txt_Valore_Contiene_2;
        private System.Windows.Forms.TabPage Tab_2_Non_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioNon_Contiene_2;
        private System.Windows.Forms.Label Lbl_Parametro_Non_Contiene_2;
        private System.Windows.Forms.TextBox Txt_Parametro_Non_Contiene_2;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Non_Contiene_2;
        private System.Windows.Forms.TextBox Txt_Valore_Non_Contiene_2;
        private System.Windows.Forms.TabPage Tab_3_MinMax;
        private System.Windows.Forms.CheckBox ChkCriterioMinMax_3;
        private System.Windows.Forms.Label Lbl_Range_3;
        private System.Windows.Forms.TextBox Txt_Range_3;
        private System.Windows.Forms.Label Lbl_Range_Min_3;
        private System.Windows.Forms.TextBox Txt_Range_Min_3;
        private System.Windows.Forms.Label Lbl_Range_Max_3;
        private System.Windows.Forms.TextBox Txt_Range_Max_3;
        private System.Windows.Forms.TabPage Tab_3_AlfaNumerico;
        private System.Windows.Forms.CheckBox ChkCriterioAlfaNumerico_3;
        private System.Windows.Forms.Label Lbl_Parametro_Alfanumerico_3;
        private System.Windows.Forms.TextBox Txt_Parametro_Alfanumerico_3;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Uguale_3;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Diverso_3;
        private System.Windows.Forms.TextBox Txt_Valore_Alfanumerico_3;
        private System.Windows.Forms.TabPage Tab_3_Minore;
        private System.Windows.Forms.CheckBox ChkCriterioMinore_3;
        private System.Windows.Forms.Label Lbl_Parametro_Minore_3;
        private System.Windows.Forms.TextBox Txt_Parametro_Minore_3;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Minimo_3;
        private System.Windows.Forms.TextBox Txt_Valore_Minore_3;
        private System.Windows.Forms.TabPage Tab_3_Maggiore;
        private System.Windows.Forms.CheckBox ChkCriterioMaggiore_3;
        private System.Windows.Forms.Label Lbl_Parametro_Maggiore_3;
        private System.Windows.Forms.TextBox Txt_Parametro_Maggiore_3;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Maggiore_3;
        private System.Windows.Forms.TextBox Txt_Valore_Maggiore_3;
        private System.Windows.Forms.TabPage Tab_3_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioContiene_3;
        private System.Windows.Forms.Label Lbl_Parametro_Contiene_3;
        private System.Windows.Forms.TextBox Txt_Parametro_Contiene_3;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Contiene_3;
        private System.Windows.Forms.TextBox Txt_Valore_Contiene_3;
        private System.Windows.Forms.TabPage Tab_3_Non_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioNon_Contiene_3;
        private System.Windows.Forms.Label Lbl_Parametro_Non_Contiene_3;
        private System.Windows.Forms.TextBox Txt_Parametro_Non_Contiene_3;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Non_Contiene_3;
        private System.Windows.Forms.TextBox Txt_Valore_Non_Contiene_3;
        private System.Windows.Forms.TabPage Tab_4_MinMax;
        private System.Windows.Forms.CheckBox ChkCriterioMinMax_4;
        private System.Windows.Forms.Label Lbl_Range_4;
        private System.Windows.Forms.TextBox Txt_Range_4;
        private System.Windows.Forms.Label Lbl_Range_Min_4;
        private System.Windows.Forms.TextBox Txt_Range_Min_4;
        private System.Windows.Forms.Label Lbl_Range_Max_4;
        private System.Windows.Forms.TextBox Txt_Range_Max_4;
        private System.Windows.Forms.TabPage Tab_4_AlfaNumerico;
        private System.Windows.Forms.CheckBox ChkCriterioAlfaNumerico_4;
        private System.Windows.Forms.Label Lbl_Parametro_Alfanumerico_4;
        private System.Windows.Forms.TextBox Txt_Parametro_Alfanumerico_4;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Uguale_4;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Diverso_4;
        private System.Windows.Forms.TextBox Txt_Valore_Alfanumerico_4;
        private System.Windows.Forms.TabPage Tab_4_Minore;
        private System.Windows.Forms.CheckBox ChkCriterioMinore_4;
        private System.Windows.Forms.Label Lbl_Parametro_Minore_4;
        private System.Windows.Forms.TextBox Txt_Parametro_Minore_4;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Minimo_4;
        private System.Windows.Forms.TextBox Txt_Valore_Minore_4;
        private System.Windows.Forms.TabPage Tab_4_Maggiore;
        private System.Windows.Forms.CheckBox ChkCriterioMaggiore_4;
        private System.Windows.Forms.Label Lbl_Parametro_Maggiore_4;
        private System.Windows.Forms.TextBox Txt_Parametro_Maggiore_4;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Maggiore_4;
        private System.Windows.Forms.TextBox Txt_Valore_Maggiore_4;
        private System.Windows.Forms.TabPage Tab_4_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioContiene_4;
        private System.Windows.Forms.Label Lbl_Parametro_Contiene_4;
        private System.Windows.Forms.TextBox Txt_Parametro_Contiene_4;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Contiene_4;
        private System.Windows.Forms.TextBox Txt_Valore_Contiene_4;
        private System.Windows.Forms.TabPage Tab_4_Non_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioNon_Contiene_4;
        private System.Windows.Forms.Label Lbl_Parametro_Non_Contiene_4;
        private System.Windows.Forms.TextBox Txt_Parametro_Non_Contiene_4;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Non_Contiene_4;
        private System.Windows.Forms.TextBox Txt_Valore_Non_Contiene_4;
        private System.Windows.Forms.TabPage Tab_5_MinMax;
        private System.Windows.Forms.CheckBox ChkCriterioMinMax_5;
        private System.Windows.Forms.Label Lbl_Range_5;
        private System.Windows.Forms.TextBox Txt_Range_5;
        private System.Windows.Forms.Label Lbl_Range_Min_5;
        private System.Windows.Forms.TextBox Txt_Range_Min_5;
        private System.Windows.Forms.Label Lbl_Range_Max_5;
        private System.Windows.Forms.TextBox Txt_Range_Max_5;
        private System.Windows.Forms.TabPage Tab_5_AlfaNumerico;
        private System.Windows.Forms.CheckBox ChkCriterioAlfaNumerico_5;
        private System.Windows.Forms.Label Lbl_Parametro_Alfanumerico_5;
        private System.Windows.Forms.TextBox Txt_Parametro_Alfanumerico_5;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Uguale_5;
        private System.Windows.Forms.RadioButton Rb_Nome_Parametro_Alfanumerico_Diverso_5;
        private System.Windows.Forms.TextBox Txt_Valore_Alfanumerico_5;
        private System.Windows.Forms.TabPage Tab_5_Minore;
        private System.Windows.Forms.CheckBox ChkCriterioMinore_5;
        private System.Windows.Forms.Label Lbl_Parametro_Minore_5;
        private System.Windows.Forms.TextBox Txt_Parametro_Minore_5;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Minimo_5;
        private System.Windows.Forms.TextBox Txt_Valore_Minore_5;
        private System.Windows.Forms.TabPage Tab_5_Maggiore;
        private System.Windows.Forms.CheckBox ChkCriterioMaggiore_5;
        private System.Windows.Forms.Label Lbl_Parametro_Maggiore_5;
        private System.Windows.Forms.TextBox Txt_Parametro_Maggiore_5;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Maggiore_5;
        private System.Windows.Forms.TextBox Txt_Valore_Maggiore_5;
        private System.Windows.Forms.TabPage Tab_5_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioContiene_5;
        private System.Windows.Forms.Label Lbl_Parametro_Contiene_5;
        private System.Windows.Forms.TextBox Txt_Parametro_Contiene_5;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Contiene_5;
        private System.Windows.Forms.TextBox Txt_Valore_Contiene_5;
        private System.Windows.Forms.TabPage Tab_5_Non_Contiene;
        private System.Windows.Forms.CheckBox ChkCriterioNon_Contiene_5;
        private System.Windows.Forms.Label Lbl_Parametro_Non_Contiene_5;
        private System.Windows.Forms.TextBox Txt_Parametro_Non_Contiene_5;
        private System.Windows.Forms.Label Lbl_Applica_Valore_Non_Contiene_5;
        private System.Windows.Forms.TextBox Txt_Valore_Non_Contiene_5;
        private System.Windows.Forms.CheckBox ChkParametriVuoti;
        private System.Windows.Forms.Label LblTrovati;
        private System.Windows.Forms.Label Lbl_Info_Criteri;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnEsci;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Tabulazioni = new System.Windows.Forms.TabControl();
            this.TabIstanza = new System.Windows.Forms.TabPage();
            this.TabTipo = new System.Windows.Forms.TabPage();
            this.TabMateriali = new System.Windows.Forms.TabPage();
            this.ListaParametri_Istanza = new System.Windows.Forms.DataGridView();
            this.Parametro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ListaParametri_Tipo = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ListaParametri_Mat = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tab_Gruppi_Criteri = new System.Windows.Forms.TabControl();
            this.Tab_Gruppo_1 = new System.Windows.Forms.TabPage();
            this.Tab_1 = new System.Windows.Forms.TabControl();
            this.Tab_Gruppo_2 = new System.Windows.Forms.TabPage();
            this.Tab_2 = new System.Windows.Forms.TabControl();
            this.Tab_Gruppo_3 = new System.Windows.Forms.TabPage();
            this.Tab_3 = new System.Windows.Forms.TabControl();
            this.Tab_Gruppo_4 = new System.Windows.Forms.TabPage();
            this.Tab_4 = new System.Windows.Forms.TabControl();
            this.Tab_Gruppo_5 = new System.Windows.Forms.TabPage();
            this.Tab_5 = new System.Windows.Forms.TabControl();
            this.Tab_1_MinMax = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinMax_1 = new System.Windows.Forms.CheckBox();
            this.Lbl_Range_1 = new System.Windows.Forms.Label();
            this.Txt_Range_1 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Min_1 = new System.Windows.Forms.Label();
            this.Txt_Range_Min_1 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Max_1 = new System.Windows.Forms.Label();
            this.Txt_Range_Max_1 = new System.Windows.Forms.TextBox();
            this.Tab_1_AlfaNumerico = new System.Windows.Forms.TabPage();
            this.ChkCriterioAlfaNumerico_1 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Alfanumerico_1 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Alfanumerico_1 = new System.Windows.Forms.TextBox();
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_1 = new System.Windows.Forms.RadioButton();
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_1 = new System.Windows.Forms.RadioButton();
            this.Txt_Valore_Alfanumerico_1 = new System.Windows.Forms.TextBox();
            this.Tab_1_Minore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinore_1 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Minore_1 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Minore_1 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Minimo_1 = new System.Windows.Forms.Label();
            this.Txt_Valore_Minore_1 = new System.Windows.Forms.TextBox();
            this.Tab_1_Maggiore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMaggiore_1 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Maggiore_1 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Maggiore_1 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Maggiore_1 = new System.Windows.Forms.Label();
            this.Txt_Valore_Maggiore_1 = new System.Windows.Forms.TextBox();
            this.Tab_1_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioContiene_1 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Contiene_1 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Contiene_1 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Contiene_1 = new System.Windows.Forms.Label();
            this.Txt_Valore_Contiene_1 = new System.Windows.Forms.TextBox();
            this.Tab_1_Non_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioNon_Contiene_1 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Non_Contiene_1 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Non_Contiene_1 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Non_Contiene_1 = new System.Windows.Forms.Label();
            this.Txt_Valore_Non_Contiene_1 = new System.Windows.Forms.TextBox();
            this.Tab_2_MinMax = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinMax_2 = new System.Windows.Forms.CheckBox();
            this.Lbl_Range_2 = new System.Windows.Forms.Label();
            this.Txt_Range_2 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Min_2 = new System.Windows.Forms.Label();
            this.Txt_Range_Min_2 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Max_2 = new System.Windows.Forms.Label();
            this.Txt_Range_Max_2 = new System.Windows.Forms.TextBox();
            this.Tab_2_AlfaNumerico = new System.Windows.Forms.TabPage();
            this.ChkCriterioAlfaNumerico_2 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Alfanumerico_2 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Alfanumerico_2 = new System.Windows.Forms.TextBox();
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_2 = new System.Windows.Forms.RadioButton();
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_2 = new System.Windows.Forms.RadioButton();
            this.Txt_Valore_Alfanumerico_2 = new System.Windows.Forms.TextBox();
            this.Tab_2_Minore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinore_2 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Minore_2 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Minore_2 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Minimo_2 = new System.Windows.Forms.Label();
            this.Txt_Valore_Minore_2 = new System.Windows.Forms.TextBox();
            this.Tab_2_Maggiore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMaggiore_2 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Maggiore_2 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Maggiore_2 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Maggiore_2 = new System.Windows.Forms.Label();
            this.Txt_Valore_Maggiore_2 = new System.Windows.Forms.TextBox();
            this.Tab_2_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioContiene_2 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Contiene_2 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Contiene_2 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Contiene_2 = new System.Windows.Forms.Label();
            this.Txt_Valore_Contiene_2 = new System.Windows.Forms.TextBox();
            this.Tab_2_Non_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioNon_Contiene_2 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Non_Contiene_2 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Non_Contiene_2 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Non_Contiene_2 = new System.Windows.Forms.Label();
            this.Txt_Valore_Non_Contiene_2 = new System.Windows.Forms.TextBox();
            this.Tab_3_MinMax = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinMax_3 = new System.Windows.Forms.CheckBox();
            this.Lbl_Range_3 = new System.Windows.Forms.Label();
            this.Txt_Range_3 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Min_3 = new System.Windows.Forms.Label();
            this.Txt_Range_Min_3 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Max_3 = new System.Windows.Forms.Label();
            this.Txt_Range_Max_3 = new System.Windows.Forms.TextBox();
            this.Tab_3_AlfaNumerico = new System.Windows.Forms.TabPage();
            this.ChkCriterioAlfaNumerico_3 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Alfanumerico_3 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Alfanumerico_3 = new System.Windows.Forms.TextBox();
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_3 = new System.Windows.Forms.RadioButton();
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_3 = new System.Windows.Forms.RadioButton();
            this.Txt_Valore_Alfanumerico_3 = new System.Windows.Forms.TextBox();
            this.Tab_3_Minore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinore_3 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Minore_3 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Minore_3 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Minimo_3 = new System.Windows.Forms.Label();
            this.Txt_Valore_Minore_3 = new System.Windows.Forms.TextBox();
            this.Tab_3_Maggiore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMaggiore_3 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Maggiore_3 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Maggiore_3 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Maggiore_3 = new System.Windows.Forms.Label();
            this.Txt_Valore_Maggiore_3 = new System.Windows.Forms.TextBox();
            this.Tab_3_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioContiene_3 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Contiene_3 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Contiene_3 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Contiene_3 = new System.Windows.Forms.Label();
            this.Txt_Valore_Contiene_3 = new System.Windows.Forms.TextBox();
            this.Tab_3_Non_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioNon_Contiene_3 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Non_Contiene_3 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Non_Contiene_3 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Non_Contiene_3 = new System.Windows.Forms.Label();
            this.Txt_Valore_Non_Contiene_3 = new System.Windows.Forms.TextBox();
            this.Tab_4_MinMax = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinMax_4 = new System.Windows.Forms.CheckBox();
            this.Lbl_Range_4 = new System.Windows.Forms.Label();
            this.Txt_Range_4 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Min_4 = new System.Windows.Forms.Label();
            this.Txt_Range_Min_4 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Max_4 = new System.Windows.Forms.Label();
            this.Txt_Range_Max_4 = new System.Windows.Forms.TextBox();
            this.Tab_4_AlfaNumerico = new System.Windows.Forms.TabPage();
            this.ChkCriterioAlfaNumerico_4 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Alfanumerico_4 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Alfanumerico_4 = new System.Windows.Forms.TextBox();
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_4 = new System.Windows.Forms.RadioButton();
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_4 = new System.Windows.Forms.RadioButton();
            this.Txt_Valore_Alfanumerico_4 = new System.Windows.Forms.TextBox();
            this.Tab_4_Minore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinore_4 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Minore_4 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Minore_4 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Minimo_4 = new System.Windows.Forms.Label();
            this.Txt_Valore_Minore_4 = new System.Windows.Forms.TextBox();
            this.Tab_4_Maggiore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMaggiore_4 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Maggiore_4 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Maggiore_4 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Maggiore_4 = new System.Windows.Forms.Label();
            this.Txt_Valore_Maggiore_4 = new System.Windows.Forms.TextBox();
            this.Tab_4_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioContiene_4 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Contiene_4 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Contiene_4 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Contiene_4 = new System.Windows.Forms.Label();
            this.Txt_Valore_Contiene_4 = new System.Windows.Forms.TextBox();
            this.Tab_4_Non_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioNon_Contiene_4 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Non_Contiene_4 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Non_Contiene_4 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Non_Contiene_4 = new System.Windows.Forms.Label();
            this.Txt_Valore_Non_Contiene_4 = new System.Windows.Forms.TextBox();
            this.Tab_5_MinMax = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinMax_5 = new System.Windows.Forms.CheckBox();
            this.Lbl_Range_5 = new System.Windows.Forms.Label();
            this.Txt_Range_5 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Min_5 = new System.Windows.Forms.Label();
            this.Txt_Range_Min_5 = new System.Windows.Forms.TextBox();
            this.Lbl_Range_Max_5 = new System.Windows.Forms.Label();
            this.Txt_Range_Max_5 = new System.Windows.Forms.TextBox();
            this.Tab_5_AlfaNumerico = new System.Windows.Forms.TabPage();
            this.ChkCriterioAlfaNumerico_5 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Alfanumerico_5 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Alfanumerico_5 = new System.Windows.Forms.TextBox();
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_5 = new System.Windows.Forms.RadioButton();
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_5 = new System.Windows.Forms.RadioButton();
            this.Txt_Valore_Alfanumerico_5 = new System.Windows.Forms.TextBox();
            this.Tab_5_Minore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMinore_5 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Minore_5 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Minore_5 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Minimo_5 = new System.Windows.Forms.Label();
            this.Txt_Valore_Minore_5 = new System.Windows.Forms.TextBox();
            this.Tab_5_Maggiore = new System.Windows.Forms.TabPage();
            this.ChkCriterioMaggiore_5 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Maggiore_5 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Maggiore_5 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Maggiore_5 = new System.Windows.Forms.Label();
            this.Txt_Valore_Maggiore_5 = new System.Windows.Forms.TextBox();
            this.Tab_5_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioContiene_5 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Contiene_5 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Contiene_5 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Contiene_5 = new System.Windows.Forms.Label();
            this.Txt_Valore_Contiene_5 = new System.Windows.Forms.TextBox();
            this.Tab_5_Non_Contiene = new System.Windows.Forms.TabPage();
            this.ChkCriterioNon_Contiene_5 = new System.Windows.Forms.CheckBox();
            this.Lbl_Parametro_Non_Contiene_5 = new System.Windows.Forms.Label();
            this.Txt_Parametro_Non_Contiene_5 = new System.Windows.Forms.TextBox();
            this.Lbl_Applica_Valore_Non_Contiene_5 = new System.Windows.Forms.Label();
            this.Txt_Valore_Non_Contiene_5 = new System.Windows.Forms.TextBox();
            this.ChkParametriVuoti = new System.Windows.Forms.CheckBox();
            this.LblTrovati = new System.Windows.Forms.Label();
            this.Lbl_Info_Criteri = new System.Windows.Forms.Label();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnEsci = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ListaParametri_Istanza)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListaParametri_Tipo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListaParametri_Mat)).BeginInit();
            this.SuspendLayout();
            //
            // Tabulazioni
            //
            this.Tabulazioni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Tabulazioni.Controls.Add(this.TabIstanza);
            this.Tabulazioni.Controls.Add(this.TabTipo);
            this.Tabulazioni.Controls.Add(this.TabMateriali);
            this.Tabulazioni.Location = new System.Drawing.Point(12, 12);
            this.Tabulazioni.Name = "Tabulazioni";
            this.Tabulazioni.SelectedIndex = 0;
            this.Tabulazioni.Size = new System.Drawing.Size(496, 210);
            this.Tabulazioni.TabIndex = 0;
            this.Tabulazioni.SelectedIndexChanged += new System.EventHandler(this.Tabulazioni_SelectedIndexChanged);
            //
            // TabIstanza
            //
            this.TabIstanza.Controls.Add(this.ListaParametri_Istanza);
            this.TabIstanza.Name = "TabIstanza";
            this.TabIstanza.Text = "Istanza";
            this.TabIstanza.UseVisualStyleBackColor = true;
            //
            // TabTipo
            //
            this.TabTipo.Controls.Add(this.ListaParametri_Tipo);
            this.TabTipo.Name = "TabTipo";
            this.TabTipo.Text = "Tipo";
            this.TabTipo.UseVisualStyleBackColor = true;
            //
            // TabMateriali
            //
            this.TabMateriali.Controls.Add(this.ListaParametri_Mat);
            this.TabMateriali.Name = "TabMateriali";
            this.TabMateriali.Text = "Materiali";
            this.TabMateriali.UseVisualStyleBackColor = true;
            //
            // ListaParametri_Istanza
            //
            this.ListaParametri_Istanza.AllowUserToAddRows = false;
            this.ListaParametri_Istanza.AllowUserToDeleteRows = false;
            this.ListaParametri_Istanza.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ListaParametri_Istanza.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Parametro, this.Valore });
            this.ListaParametri_Istanza.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListaParametri_Istanza.MultiSelect = false;
            this.ListaParametri_Istanza.Name = "ListaParametri_Istanza";
            this.ListaParametri_Istanza.ReadOnly = true;
            this.ListaParametri_Istanza.RowHeadersVisible = false;
            this.ListaParametri_Istanza.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Parametro.HeaderText = "Parametro";
            this.Parametro.Name = "Parametro";
            this.Parametro.ReadOnly = true;
            this.Valore.HeaderText = "Valore";
            this.Valore.Name = "Valore";
            this.Valore.ReadOnly = true;
            this.ListaParametri_Istanza.Click += new System.EventHandler(this.ListaParametri_Istanza_Click);
            this.ListaParametri_Istanza.DoubleClick += new System.EventHandler(this.ListaParametri_Istanza_DoubleClick);
            //
            // ListaParametri_Tipo
            //
            this.ListaParametri_Tipo.AllowUserToAddRows = false;
            this.ListaParametri_Tipo.AllowUserToDeleteRows = false;
            this.ListaParametri_Tipo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ListaParametri_Tipo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2 });
            this.ListaParametri_Tipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListaParametri_Tipo.MultiSelect = false;
            this.ListaParametri_Tipo.Name = "ListaParametri_Tipo";
            this.ListaParametri_Tipo.ReadOnly = true;
            this.ListaParametri_Tipo.RowHeadersVisible = false;
            this.ListaParametri_Tipo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTextBoxColumn1.HeaderText = "Parametro";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "Valore";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.ListaParametri_Tipo.Click += new System.EventHandler(this.ListaParametri_Tipo_Click);
            this.ListaParametri_Tipo.DoubleClick += new System.EventHandler(this.ListaParametri_Tipo_DoubleClick);
            //
            // ListaParametri_Mat
            //
            this.ListaParametri_Mat.AllowUserToAddRows = false;
            this.ListaParametri_Mat.AllowUserToDeleteRows = false;
            this.ListaParametri_Mat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ListaParametri_Mat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4 });
            this.ListaParametri_Mat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListaParametri_Mat.MultiSelect = false;
            this.ListaParametri_Mat.Name = "ListaParametri_Mat";
            this.ListaParametri_Mat.ReadOnly = true;
            this.ListaParametri_Mat.RowHeadersVisible = false;
            this.ListaParametri_Mat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTextBoxColumn3.HeaderText = "Parametro";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.HeaderText = "Valore";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.ListaParametri_Mat.Click += new System.EventHandler(this.ListaParametri_Istanza_Click);
            //
            // Tab_Gruppi_Criteri
            //
            this.Tab_Gruppi_Criteri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Tab_Gruppi_Criteri.Controls.Add(this.Tab_Gruppo_1);
            this.Tab_Gruppi_Criteri.Controls.Add(this.Tab_Gruppo_2);
            this.Tab_Gruppi_Criteri.Controls.Add(this.Tab_Gruppo_3);
            this.Tab_Gruppi_Criteri.Controls.Add(this.Tab_Gruppo_4);
            this.Tab_Gruppi_Criteri.Controls.Add(this.Tab_Gruppo_5);
            this.Tab_Gruppi_Criteri.Location = new System.Drawing.Point(12, 228);
            this.Tab_Gruppi_Criteri.Name = "Tab_Gruppi_Criteri";
            this.Tab_Gruppi_Criteri.Size = new System.Drawing.Size(496, 170);
            this.Tab_Gruppi_Criteri.TabIndex = 1;
            this.Tab_Gruppi_Criteri.Visible = false;
            //
            // Tab_Gruppo_1
            //
            this.Tab_Gruppo_1.Controls.Add(this.Tab_1);
            this.Tab_Gruppo_1.Name = "Tab_Gruppo_1";
            this.Tab_Gruppo_1.Text = "Gruppo 1";
            this.Tab_Gruppo_1.UseVisualStyleBackColor = true;
            this.Tab_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_1.Controls.Add(this.Tab_1_MinMax);
            this.Tab_1.Controls.Add(this.Tab_1_AlfaNumerico);
            this.Tab_1.Controls.Add(this.Tab_1_Minore);
            this.Tab_1.Controls.Add(this.Tab_1_Maggiore);
            this.Tab_1.Controls.Add(this.Tab_1_Contiene);
            this.Tab_1.Controls.Add(this.Tab_1_Non_Contiene);
            this.Tab_1.Name = "Tab_1";
            //
            // Tab_1_MinMax
            //
            this.Tab_1_MinMax.Controls.Add(this.ChkCriterioMinMax_1);
            this.Tab_1_MinMax.Controls.Add(this.Lbl_Range_1);
            this.Tab_1_MinMax.Controls.Add(this.Txt_Range_1);
            this.Tab_1_MinMax.Controls.Add(this.Lbl_Range_Min_1);
            this.Tab_1_MinMax.Controls.Add(this.Txt_Range_Min_1);
            this.Tab_1_MinMax.Controls.Add(this.Lbl_Range_Max_1);
            this.Tab_1_MinMax.Controls.Add(this.Txt_Range_Max_1);
            this.Tab_1_MinMax.Name = "Tab_1_MinMax";
            this.Tab_1_MinMax.Text = "Intervallo";
            this.Tab_1_MinMax.UseVisualStyleBackColor = true;
            this.ChkCriterioMinMax_1.AutoSize = true; this.ChkCriterioMinMax_1.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinMax_1.Name = "ChkCriterioMinMax_1"; this.ChkCriterioMinMax_1.Text = "Applica";
            this.Lbl_Range_1.Location = new System.Drawing.Point(8, 30); this.Lbl_Range_1.Name = "Lbl_Range_1"; this.Lbl_Range_1.Size = new System.Drawing.Size(200, 28); this.Lbl_Range_1.Text = "";
            this.Txt_Range_1.Location = new System.Drawing.Point(210, 34); this.Txt_Range_1.Name = "Txt_Range_1"; this.Txt_Range_1.Size = new System.Drawing.Size(250, 20);
            this.Lbl_Range_Min_1.AutoSize = true; this.Lbl_Range_Min_1.Location = new System.Drawing.Point(8, 63); this.Lbl_Range_Min_1.Name = "Lbl_Range_Min_1"; this.Lbl_Range_Min_1.Text = "";
            this.Txt_Range_Min_1.Location = new System.Drawing.Point(160, 60); this.Txt_Range_Min_1.Name = "Txt_Range_Min_1"; this.Txt_Range_Min_1.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Range_Max_1.AutoSize = true; this.Lbl_Range_Max_1.Location = new System.Drawing.Point(8, 89); this.Lbl_Range_Max_1.Name = "Lbl_Range_Max_1"; this.Lbl_Range_Max_1.Text = "";
            this.Txt_Range_Max_1.Location = new System.Drawing.Point(160, 86); this.Txt_Range_Max_1.Name = "Txt_Range_Max_1"; this.Txt_Range_Max_1.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_1_AlfaNumerico
            //
            this.Tab_1_AlfaNumerico.Controls.Add(this.ChkCriterioAlfaNumerico_1);
            this.Tab_1_AlfaNumerico.Controls.Add(this.Lbl_Parametro_Alfanumerico_1);
            this.Tab_1_AlfaNumerico.Controls.Add(this.Txt_Parametro_Alfanumerico_1);
            this.Tab_1_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Uguale_1);
            this.Tab_1_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Diverso_1);
            this.Tab_1_AlfaNumerico.Controls.Add(this.Txt_Valore_Alfanumerico_1);
            this.Tab_1_AlfaNumerico.Name = "Tab_1_AlfaNumerico";
            this.Tab_1_AlfaNumerico.Text = "Uguale/Diverso";
            this.Tab_1_AlfaNumerico.UseVisualStyleBackColor = true;
            this.ChkCriterioAlfaNumerico_1.AutoSize = true; this.ChkCriterioAlfaNumerico_1.Location = new System.Drawing.Point(8, 8); this.ChkCriterioAlfaNumerico_1.Name = "ChkCriterioAlfaNumerico_1"; this.ChkCriterioAlfaNumerico_1.Text = "Applica";
            this.Lbl_Parametro_Alfanumerico_1.AutoSize = true; this.Lbl_Parametro_Alfanumerico_1.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Alfanumerico_1.Name = "Lbl_Parametro_Alfanumerico_1"; this.Lbl_Parametro_Alfanumerico_1.Text = "";
            this.Txt_Parametro_Alfanumerico_1.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Alfanumerico_1.Name = "Txt_Parametro_Alfanumerico_1"; this.Txt_Parametro_Alfanumerico_1.Size = new System.Drawing.Size(300, 20);
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_1.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Uguale_1.Location = new System.Drawing.Point(160, 60); this.Rb_Nome_Parametro_Alfanumerico_Uguale_1.Name = "Rb_Nome_Parametro_Alfanumerico_Uguale_1"; this.Rb_Nome_Parametro_Alfanumerico_Uguale_1.Text = "";
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_1.Checked = true;
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_1.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Diverso_1.Location = new System.Drawing.Point(260, 60); this.Rb_Nome_Parametro_Alfanumerico_Diverso_1.Name = "Rb_Nome_Parametro_Alfanumerico_Diverso_1"; this.Rb_Nome_Parametro_Alfanumerico_Diverso_1.Text = "";
            this.Txt_Valore_Alfanumerico_1.Location = new System.Drawing.Point(160, 86); this.Txt_Valore_Alfanumerico_1.Name = "Txt_Valore_Alfanumerico_1"; this.Txt_Valore_Alfanumerico_1.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_1_Minore
            //
            this.Tab_1_Minore.Controls.Add(this.ChkCriterioMinore_1);
            this.Tab_1_Minore.Controls.Add(this.Lbl_Parametro_Minore_1);
            this.Tab_1_Minore.Controls.Add(this.Txt_Parametro_Minore_1);
            this.Tab_1_Minore.Controls.Add(this.Lbl_Applica_Valore_Minimo_1);
            this.Tab_1_Minore.Controls.Add(this.Txt_Valore_Minore_1);
            this.Tab_1_Minore.Name = "Tab_1_Minore";
            this.Tab_1_Minore.Text = "Minore";
            this.Tab_1_Minore.UseVisualStyleBackColor = true;
            this.ChkCriterioMinore_1.AutoSize = true; this.ChkCriterioMinore_1.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinore_1.Name = "ChkCriterioMinore_1"; this.ChkCriterioMinore_1.Text = "Applica";
            this.Lbl_Parametro_Minore_1.AutoSize = true; this.Lbl_Parametro_Minore_1.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Minore_1.Name = "Lbl_Parametro_Minore_1"; this.Lbl_Parametro_Minore_1.Text = "";
            this.Txt_Parametro_Minore_1.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Minore_1.Name = "Txt_Parametro_Minore_1"; this.Txt_Parametro_Minore_1.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Minimo_1.AutoSize = true; this.Lbl_Applica_Valore_Minimo_1.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Minimo_1.Name = "Lbl_Applica_Valore_Minimo_1"; this.Lbl_Applica_Valore_Minimo_1.Text = "";
            this.Txt_Valore_Minore_1.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Minore_1.Name = "Txt_Valore_Minore_1"; this.Txt_Valore_Minore_1.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_1_Maggiore
            //
            this.Tab_1_Maggiore.Controls.Add(this.ChkCriterioMaggiore_1);
            this.Tab_1_Maggiore.Controls.Add(this.Lbl_Parametro_Maggiore_1);
            this.Tab_1_Maggiore.Controls.Add(this.Txt_Parametro_Maggiore_1);
            this.Tab_1_Maggiore.Controls.Add(this.Lbl_Applica_Valore_Maggiore_1);
            this.Tab_1_Maggiore.Controls.Add(this.Txt_Valore_Maggiore_1);
            this.Tab_1_Maggiore.Name = "Tab_1_Maggiore";
            this.Tab_1_Maggiore.Text = "Maggiore";
            this.Tab_1_Maggiore.UseVisualStyleBackColor = true;
            this.ChkCriterioMaggiore_1.AutoSize = true; this.ChkCriterioMaggiore_1.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMaggiore_1.Name = "ChkCriterioMaggiore_1"; this.ChkCriterioMaggiore_1.Text = "Applica";
            this.Lbl_Parametro_Maggiore_1.AutoSize = true; this.Lbl_Parametro_Maggiore_1.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Maggiore_1.Name = "Lbl_Parametro_Maggiore_1"; this.Lbl_Parametro_Maggiore_1.Text = "";
            this.Txt_Parametro_Maggiore_1.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Maggiore_1.Name = "Txt_Parametro_Maggiore_1"; this.Txt_Parametro_Maggiore_1.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Maggiore_1.AutoSize = true; this.Lbl_Applica_Valore_Maggiore_1.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Maggiore_1.Name = "Lbl_Applica_Valore_Maggiore_1"; this.Lbl_Applica_Valore_Maggiore_1.Text = "";
            this.Txt_Valore_Maggiore_1.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Maggiore_1.Name = "Txt_Valore_Maggiore_1"; this.Txt_Valore_Maggiore_1.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_1_Contiene
            //
            this.Tab_1_Contiene.Controls.Add(this.ChkCriterioContiene_1);
            this.Tab_1_Contiene.Controls.Add(this.Lbl_Parametro_Contiene_1);
            this.Tab_1_Contiene.Controls.Add(this.Txt_Parametro_Contiene_1);
            this.Tab_1_Contiene.Controls.Add(this.Lbl_Applica_Valore_Contiene_1);
            this.Tab_1_Contiene.Controls.Add(this.Txt_Valore_Contiene_1);
            this.Tab_1_Contiene.Name = "Tab_1_Contiene";
            this.Tab_1_Contiene.Text = "Contiene";
            this.Tab_1_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioContiene_1.AutoSize = true; this.ChkCriterioContiene_1.Location = new System.Drawing.Point(8, 8); this.ChkCriterioContiene_1.Name = "ChkCriterioContiene_1"; this.ChkCriterioContiene_1.Text = "Applica";
            this.Lbl_Parametro_Contiene_1.AutoSize = true; this.Lbl_Parametro_Contiene_1.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Contiene_1.Name = "Lbl_Parametro_Contiene_1"; this.Lbl_Parametro_Contiene_1.Text = "";
            this.Txt_Parametro_Contiene_1.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Contiene_1.Name = "Txt_Parametro_Contiene_1"; this.Txt_Parametro_Contiene_1.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Contiene_1.AutoSize = true; this.Lbl_Applica_Valore_Contiene_1.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Contiene_1.Name = "Lbl_Applica_Valore_Contiene_1"; this.Lbl_Applica_Valore_Contiene_1.Text = "";
            this.Txt_Valore_Contiene_1.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Contiene_1.Name = "Txt_Valore_Contiene_1"; this.Txt_Valore_Contiene_1.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_1_Non_Contiene
            //
            this.Tab_1_Non_Contiene.Controls.Add(this.ChkCriterioNon_Contiene_1);
            this.Tab_1_Non_Contiene.Controls.Add(this.Lbl_Parametro_Non_Contiene_1);
            this.Tab_1_Non_Contiene.Controls.Add(this.Txt_Parametro_Non_Contiene_1);
            this.Tab_1_Non_Contiene.Controls.Add(this.Lbl_Applica_Valore_Non_Contiene_1);
            this.Tab_1_Non_Contiene.Controls.Add(this.Txt_Valore_Non_Contiene_1);
            this.Tab_1_Non_Contiene.Name = "Tab_1_Non_Contiene";
            this.Tab_1_Non_Contiene.Text = "Non contiene";
            this.Tab_1_Non_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioNon_Contiene_1.AutoSize = true; this.ChkCriterioNon_Contiene_1.Location = new System.Drawing.Point(8, 8); this.ChkCriterioNon_Contiene_1.Name = "ChkCriterioNon_Contiene_1"; this.ChkCriterioNon_Contiene_1.Text = "Applica";
            this.Lbl_Parametro_Non_Contiene_1.AutoSize = true; this.Lbl_Parametro_Non_Contiene_1.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Non_Contiene_1.Name = "Lbl_Parametro_Non_Contiene_1"; this.Lbl_Parametro_Non_Contiene_1.Text = "";
            this.Txt_Parametro_Non_Contiene_1.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Non_Contiene_1.Name = "Txt_Parametro_Non_Contiene_1"; this.Txt_Parametro_Non_Contiene_1.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Non_Contiene_1.AutoSize = true; this.Lbl_Applica_Valore_Non_Contiene_1.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Non_Contiene_1.Name = "Lbl_Applica_Valore_Non_Contiene_1"; this.Lbl_Applica_Valore_Non_Contiene_1.Text = "";
            this.Txt_Valore_Non_Contiene_1.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Non_Contiene_1.Name = "Txt_Valore_Non_Contiene_1"; this.Txt_Valore_Non_Contiene_1.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_Gruppo_2
            //
            this.Tab_Gruppo_2.Controls.Add(this.Tab_2);
            this.Tab_Gruppo_2.Name = "Tab_Gruppo_2";
            this.Tab_Gruppo_2.Text = "Gruppo 2";
            this.Tab_Gruppo_2.UseVisualStyleBackColor = true;
            this.Tab_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_2.Controls.Add(this.Tab_2_MinMax);
            this.Tab_2.Controls.Add(this.Tab_2_AlfaNumerico);
            this.Tab_2.Controls.Add(this.Tab_2_Minore);
            this.Tab_2.Controls.Add(this.Tab_2_Maggiore);
            this.Tab_2.Controls.Add(this.Tab_2_Contiene);
            this.Tab_2.Controls.Add(this.Tab_2_Non_Contiene);
            this.Tab_2.Name = "Tab_2";
            //
            // Tab_2_MinMax
            //
            this.Tab_2_MinMax.Controls.Add(this.ChkCriterioMinMax_2);
            this.Tab_2_MinMax.Controls.Add(this.Lbl_Range_2);
            this.Tab_2_MinMax.Controls.Add(this.Txt_Range_2);
            this.Tab_2_MinMax.Controls.Add(this.Lbl_Range_Min_2);
            this.Tab_2_MinMax.Controls.Add(this.Txt_Range_Min_2);
            this.Tab_2_MinMax.Controls.Add(this.Lbl_Range_Max_2);
            this.Tab_2_MinMax.Controls.Add(this.Txt_Range_Max_2);
            this.Tab_2_MinMax.Name = "Tab_2_MinMax";
            this.Tab_2_MinMax.Text = "Intervallo";
            this.Tab_2_MinMax.UseVisualStyleBackColor = true;
            this.ChkCriterioMinMax_2.AutoSize = true; this.ChkCriterioMinMax_2.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinMax_2.Name = "ChkCriterioMinMax_2"; this.ChkCriterioMinMax_2.Text = "Applica";
            this.Lbl_Range_2.Location = new System.Drawing.Point(8, 30); this.Lbl_Range_2.Name = "Lbl_Range_2"; this.Lbl_Range_2.Size = new System.Drawing.Size(200, 28); this.Lbl_Range_2.Text = "";
            this.Txt_Range_2.Location = new System.Drawing.Point(210, 34); this.Txt_Range_2.Name = "Txt_Range_2"; this.Txt_Range_2.Size = new System.Drawing.Size(250, 20);
            this.Lbl_Range_Min_2.AutoSize = true; this.Lbl_Range_Min_2.Location = new System.Drawing.Point(8, 63); this.Lbl_Range_Min_2.Name = "Lbl_Range_Min_2"; this.Lbl_Range_Min_2.Text = "";
            this.Txt_Range_Min_2.Location = new System.Drawing.Point(160, 60); this.Txt_Range_Min_2.Name = "Txt_Range_Min_2"; this.Txt_Range_Min_2.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Range_Max_2.AutoSize = true; this.Lbl_Range_Max_2.Location = new System.Drawing.Point(8, 89); this.Lbl_Range_Max_2.Name = "Lbl_Range_Max_2"; this.Lbl_Range_Max_2.Text = "";
            this.Txt_Range_Max_2.Location = new System.Drawing.Point(160, 86); this.Txt_Range_Max_2.Name = "Txt_Range_Max_2"; this.Txt_Range_Max_2.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_2_AlfaNumerico
            //
            this.Tab_2_AlfaNumerico.Controls.Add(this.ChkCriterioAlfaNumerico_2);
            this.Tab_2_AlfaNumerico.Controls.Add(this.Lbl_Parametro_Alfanumerico_2);
            this.Tab_2_AlfaNumerico.Controls.Add(this.Txt_Parametro_Alfanumerico_2);
            this.Tab_2_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Uguale_2);
            this.Tab_2_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Diverso_2);
            this.Tab_2_AlfaNumerico.Controls.Add(this.Txt_Valore_Alfanumerico_2);
            this.Tab_2_AlfaNumerico.Name = "Tab_2_AlfaNumerico";
            this.Tab_2_AlfaNumerico.Text = "Uguale/Diverso";
            this.Tab_2_AlfaNumerico.UseVisualStyleBackColor = true;
            this.ChkCriterioAlfaNumerico_2.AutoSize = true; this.ChkCriterioAlfaNumerico_2.Location = new System.Drawing.Point(8, 8); this.ChkCriterioAlfaNumerico_2.Name = "ChkCriterioAlfaNumerico_2"; this.ChkCriterioAlfaNumerico_2.Text = "Applica";
            this.Lbl_Parametro_Alfanumerico_2.AutoSize = true; this.Lbl_Parametro_Alfanumerico_2.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Alfanumerico_2.Name = "Lbl_Parametro_Alfanumerico_2"; this.Lbl_Parametro_Alfanumerico_2.Text = "";
            this.Txt_Parametro_Alfanumerico_2.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Alfanumerico_2.Name = "Txt_Parametro_Alfanumerico_2"; this.Txt_Parametro_Alfanumerico_2.Size = new System.Drawing.Size(300, 20);
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_2.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Uguale_2.Location = new System.Drawing.Point(160, 60); this.Rb_Nome_Parametro_Alfanumerico_Uguale_2.Name = "Rb_Nome_Parametro_Alfanumerico_Uguale_2"; this.Rb_Nome_Parametro_Alfanumerico_Uguale_2.Text = "";
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_2.Checked = true;
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_2.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Diverso_2.Location = new System.Drawing.Point(260, 60); this.Rb_Nome_Parametro_Alfanumerico_Diverso_2.Name = "Rb_Nome_Parametro_Alfanumerico_Diverso_2"; this.Rb_Nome_Parametro_Alfanumerico_Diverso_2.Text = "";
            this.Txt_Valore_Alfanumerico_2.Location = new System.Drawing.Point(160, 86); this.Txt_Valore_Alfanumerico_2.Name = "Txt_Valore_Alfanumerico_2"; this.Txt_Valore_Alfanumerico_2.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_2_Minore
            //
            this.Tab_2_Minore.Controls.Add(this.ChkCriterioMinore_2);
            this.Tab_2_Minore.Controls.Add(this.Lbl_Parametro_Minore_2);
            this.Tab_2_Minore.Controls.Add(this.Txt_Parametro_Minore_2);
            this.Tab_2_Minore.Controls.Add(this.Lbl_Applica_Valore_Minimo_2);
            this.Tab_2_Minore.Controls.Add(this.Txt_Valore_Minore_2);
            this.Tab_2_Minore.Name = "Tab_2_Minore";
            this.Tab_2_Minore.Text = "Minore";
            this.Tab_2_Minore.UseVisualStyleBackColor = true;
            this.ChkCriterioMinore_2.AutoSize = true; this.ChkCriterioMinore_2.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinore_2.Name = "ChkCriterioMinore_2"; this.ChkCriterioMinore_2.Text = "Applica";
            this.Lbl_Parametro_Minore_2.AutoSize = true; this.Lbl_Parametro_Minore_2.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Minore_2.Name = "Lbl_Parametro_Minore_2"; this.Lbl_Parametro_Minore_2.Text = "";
            this.Txt_Parametro_Minore_2.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Minore_2.Name = "Txt_Parametro_Minore_2"; this.Txt_Parametro_Minore_2.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Minimo_2.AutoSize = true; this.Lbl_Applica_Valore_Minimo_2.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Minimo_2.Name = "Lbl_Applica_Valore_Minimo_2"; this.Lbl_Applica_Valore_Minimo_2.Text = "";
            this.Txt_Valore_Minore_2.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Minore_2.Name = "Txt_Valore_Minore_2"; this.Txt_Valore_Minore_2.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_2_Maggiore
            //
            this.Tab_2_Maggiore.Controls.Add(this.ChkCriterioMaggiore_2);
            this.Tab_2_Maggiore.Controls.Add(this.Lbl_Parametro_Maggiore_2);
            this.Tab_2_Maggiore.Controls.Add(this.Txt_Parametro_Maggiore_2);
            this.Tab_2_Maggiore.Controls.Add(this.Lbl_Applica_Valore_Maggiore_2);
            this.Tab_2_Maggiore.Controls.Add(this.Txt_Valore_Maggiore_2);
            this.Tab_2_Maggiore.Name = "Tab_2_Maggiore";
            this.Tab_2_Maggiore.Text = "Maggiore";
            this.Tab_2_Maggiore.UseVisualStyleBackColor = true;
            this.ChkCriterioMaggiore_2.AutoSize = true; this.ChkCriterioMaggiore_2.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMaggiore_2.Name = "ChkCriterioMaggiore_2"; this.ChkCriterioMaggiore_2.Text = "Applica";
            this.Lbl_Parametro_Maggiore_2.AutoSize = true; this.Lbl_Parametro_Maggiore_2.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Maggiore_2.Name = "Lbl_Parametro_Maggiore_2"; this.Lbl_Parametro_Maggiore_2.Text = "";
            this.Txt_Parametro_Maggiore_2.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Maggiore_2.Name = "Txt_Parametro_Maggiore_2"; this.Txt_Parametro_Maggiore_2.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Maggiore_2.AutoSize = true; this.Lbl_Applica_Valore_Maggiore_2.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Maggiore_2.Name = "Lbl_Applica_Valore_Maggiore_2"; this.Lbl_Applica_Valore_Maggiore_2.Text = "";
            this.Txt_Valore_Maggiore_2.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Maggiore_2.Name = "Txt_Valore_Maggiore_2"; this.Txt_Valore_Maggiore_2.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_2_Contiene
            //
            this.Tab_2_Contiene.Controls.Add(this.ChkCriterioContiene_2);
            this.Tab_2_Contiene.Controls.Add(this.Lbl_Parametro_Contiene_2);
            this.Tab_2_Contiene.Controls.Add(this.Txt_Parametro_Contiene_2);
            this.Tab_2_Contiene.Controls.Add(this.Lbl_Applica_Valore_Contiene_2);
            this.Tab_2_Contiene.Controls.Add(this.Txt_Valore_Contiene_2);
            this.Tab_2_Contiene.Name = "Tab_2_Contiene";
            this.Tab_2_Contiene.Text = "Contiene";
            this.Tab_2_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioContiene_2.AutoSize = true; this.ChkCriterioContiene_2.Location = new System.Drawing.Point(8, 8); this.ChkCriterioContiene_2.Name = "ChkCriterioContiene_2"; this.ChkCriterioContiene_2.Text = "Applica";
            this.Lbl_Parametro_Contiene_2.AutoSize = true; this.Lbl_Parametro_Contiene_2.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Contiene_2.Name = "Lbl_Parametro_Contiene_2"; this.Lbl_Parametro_Contiene_2.Text = "";
            this.Txt_Parametro_Contiene_2.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Contiene_2.Name = "Txt_Parametro_Contiene_2"; this.Txt_Parametro_Contiene_2.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Contiene_2.AutoSize = true; this.Lbl_Applica_Valore_Contiene_2.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Contiene_2.Name = "Lbl_Applica_Valore_Contiene_2"; this.Lbl_Applica_Valore_Contiene_2.Text = "";
            this.Txt_Valore_Contiene_2.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Contiene_2.Name = "Txt_Valore_Contiene_2"; this.Txt_Valore_Contiene_2.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_2_Non_Contiene
            //
            this.Tab_2_Non_Contiene.Controls.Add(this.ChkCriterioNon_Contiene_2);
            this.Tab_2_Non_Contiene.Controls.Add(this.Lbl_Parametro_Non_Contiene_2);
            this.Tab_2_Non_Contiene.Controls.Add(this.Txt_Parametro_Non_Contiene_2);
            this.Tab_2_Non_Contiene.Controls.Add(this.Lbl_Applica_Valore_Non_Contiene_2);
            this.Tab_2_Non_Contiene.Controls.Add(this.Txt_Valore_Non_Contiene_2);
            this.Tab_2_Non_Contiene.Name = "Tab_2_Non_Contiene";
            this.Tab_2_Non_Contiene.Text = "Non contiene";
            this.Tab_2_Non_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioNon_Contiene_2.AutoSize = true; this.ChkCriterioNon_Contiene_2.Location = new System.Drawing.Point(8, 8); this.ChkCriterioNon_Contiene_2.Name = "ChkCriterioNon_Contiene_2"; this.ChkCriterioNon_Contiene_2.Text = "Applica";
            this.Lbl_Parametro_Non_Contiene_2.AutoSize = true; this.Lbl_Parametro_Non_Contiene_2.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Non_Contiene_2.Name = "Lbl_Parametro_Non_Contiene_2"; this.Lbl_Parametro_Non_Contiene_2.Text = "";
            this.Txt_Parametro_Non_Contiene_2.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Non_Contiene_2.Name = "Txt_Parametro_Non_Contiene_2"; this.Txt_Parametro_Non_Contiene_2.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Non_Contiene_2.AutoSize = true; this.Lbl_Applica_Valore_Non_Contiene_2.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Non_Contiene_2.Name = "Lbl_Applica_Valore_Non_Contiene_2"; this.Lbl_Applica_Valore_Non_Contiene_2.Text = "";
            this.Txt_Valore_Non_Contiene_2.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Non_Contiene_2.Name = "Txt_Valore_Non_Contiene_2"; this.Txt_Valore_Non_Contiene_2.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_Gruppo_3
            //
            this.Tab_Gruppo_3.Controls.Add(this.Tab_3);
            this.Tab_Gruppo_3.Name = "Tab_Gruppo_3";
            this.Tab_Gruppo_3.Text = "Gruppo 3";
            this.Tab_Gruppo_3.UseVisualStyleBackColor = true;
            this.Tab_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_3.Controls.Add(this.Tab_3_MinMax);
            this.Tab_3.Controls.Add(this.Tab_3_AlfaNumerico);
            this.Tab_3.Controls.Add(this.Tab_3_Minore);
            this.Tab_3.Controls.Add(this.Tab_3_Maggiore);
            this.Tab_3.Controls.Add(this.Tab_3_Contiene);
            this.Tab_3.Controls.Add(this.Tab_3_Non_Contiene);
            this.Tab_3.Name = "Tab_3";
            //
            // Tab_3_MinMax
            //
            this.Tab_3_MinMax.Controls.Add(this.ChkCriterioMinMax_3);
            this.Tab_3_MinMax.Controls.Add(this.Lbl_Range_3);
            this.Tab_3_MinMax.Controls.Add(this.Txt_Range_3);
            this.Tab_3_MinMax.Controls.Add(this.Lbl_Range_Min_3);
            this.Tab_3_MinMax.Controls.Add(this.Txt_Range_Min_3);
            this.Tab_3_MinMax.Controls.Add(this.Lbl_Range_Max_3);
            this.Tab_3_MinMax.Controls.Add(this.Txt_Range_Max_3);
            this.Tab_3_MinMax.Name = "Tab_3_MinMax";
            this.Tab_3_MinMax.Text = "Intervallo";
            this.Tab_3_MinMax.UseVisualStyleBackColor = true;
            this.ChkCriterioMinMax_3.AutoSize = true; this.ChkCriterioMinMax_3.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinMax_3.Name = "ChkCriterioMinMax_3"; this.ChkCriterioMinMax_3.Text = "Applica";
            this.Lbl_Range_3.Location = new System.Drawing.Point(8, 30); this.Lbl_Range_3.Name = "Lbl_Range_3"; this.Lbl_Range_3.Size = new System.Drawing.Size(200, 28); this.Lbl_Range_3.Text = "";
            this.Txt_Range_3.Location = new System.Drawing.Point(210, 34); this.Txt_Range_3.Name = "Txt_Range_3"; this.Txt_Range_3.Size = new System.Drawing.Size(250, 20);
            this.Lbl_Range_Min_3.AutoSize = true; this.Lbl_Range_Min_3.Location = new System.Drawing.Point(8, 63); this.Lbl_Range_Min_3.Name = "Lbl_Range_Min_3"; this.Lbl_Range_Min_3.Text = "";
            this.Txt_Range_Min_3.Location = new System.Drawing.Point(160, 60); this.Txt_Range_Min_3.Name = "Txt_Range_Min_3"; this.Txt_Range_Min_3.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Range_Max_3.AutoSize = true; this.Lbl_Range_Max_3.Location = new System.Drawing.Point(8, 89); this.Lbl_Range_Max_3.Name = "Lbl_Range_Max_3"; this.Lbl_Range_Max_3.Text = "";
            this.Txt_Range_Max_3.Location = new System.Drawing.Point(160, 86); this.Txt_Range_Max_3.Name = "Txt_Range_Max_3"; this.Txt_Range_Max_3.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_3_AlfaNumerico
            //
            this.Tab_3_AlfaNumerico.Controls.Add(this.ChkCriterioAlfaNumerico_3);
            this.Tab_3_AlfaNumerico.Controls.Add(this.Lbl_Parametro_Alfanumerico_3);
            this.Tab_3_AlfaNumerico.Controls.Add(this.Txt_Parametro_Alfanumerico_3);
            this.Tab_3_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Uguale_3);
            this.Tab_3_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Diverso_3);
            this.Tab_3_AlfaNumerico.Controls.Add(this.Txt_Valore_Alfanumerico_3);
            this.Tab_3_AlfaNumerico.Name = "Tab_3_AlfaNumerico";
            this.Tab_3_AlfaNumerico.Text = "Uguale/Diverso";
            this.Tab_3_AlfaNumerico.UseVisualStyleBackColor = true;
            this.ChkCriterioAlfaNumerico_3.AutoSize = true; this.ChkCriterioAlfaNumerico_3.Location = new System.Drawing.Point(8, 8); this.ChkCriterioAlfaNumerico_3.Name = "ChkCriterioAlfaNumerico_3"; this.ChkCriterioAlfaNumerico_3.Text = "Applica";
            this.Lbl_Parametro_Alfanumerico_3.AutoSize = true; this.Lbl_Parametro_Alfanumerico_3.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Alfanumerico_3.Name = "Lbl_Parametro_Alfanumerico_3"; this.Lbl_Parametro_Alfanumerico_3.Text = "";
            this.Txt_Parametro_Alfanumerico_3.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Alfanumerico_3.Name = "Txt_Parametro_Alfanumerico_3"; this.Txt_Parametro_Alfanumerico_3.Size = new System.Drawing.Size(300, 20);
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_3.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Uguale_3.Location = new System.Drawing.Point(160, 60); this.Rb_Nome_Parametro_Alfanumerico_Uguale_3.Name = "Rb_Nome_Parametro_Alfanumerico_Uguale_3"; this.Rb_Nome_Parametro_Alfanumerico_Uguale_3.Text = "";
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_3.Checked = true;
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_3.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Diverso_3.Location = new System.Drawing.Point(260, 60); this.Rb_Nome_Parametro_Alfanumerico_Diverso_3.Name = "Rb_Nome_Parametro_Alfanumerico_Diverso_3"; this.Rb_Nome_Parametro_Alfanumerico_Diverso_3.Text = "";
            this.Txt_Valore_Alfanumerico_3.Location = new System.Drawing.Point(160, 86); this.Txt_Valore_Alfanumerico_3.Name = "Txt_Valore_Alfanumerico_3"; this.Txt_Valore_Alfanumerico_3.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_3_Minore
            //
            this.Tab_3_Minore.Controls.Add(this.ChkCriterioMinore_3);
            this.Tab_3_Minore.Controls.Add(this.Lbl_Parametro_Minore_3);
            this.Tab_3_Minore.Controls.Add(this.Txt_Parametro_Minore_3);
            this.Tab_3_Minore.Controls.Add(this.Lbl_Applica_Valore_Minimo_3);
            this.Tab_3_Minore.Controls.Add(this.Txt_Valore_Minore_3);
            this.Tab_3_Minore.Name = "Tab_3_Minore";
            this.Tab_3_Minore.Text = "Minore";
            this.Tab_3_Minore.UseVisualStyleBackColor = true;
            this.ChkCriterioMinore_3.AutoSize = true; this.ChkCriterioMinore_3.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinore_3.Name = "ChkCriterioMinore_3"; this.ChkCriterioMinore_3.Text = "Applica";
            this.Lbl_Parametro_Minore_3.AutoSize = true; this.Lbl_Parametro_Minore_3.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Minore_3.Name = "Lbl_Parametro_Minore_3"; this.Lbl_Parametro_Minore_3.Text = "";
            this.Txt_Parametro_Minore_3.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Minore_3.Name = "Txt_Parametro_Minore_3"; this.Txt_Parametro_Minore_3.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Minimo_3.AutoSize = true; this.Lbl_Applica_Valore_Minimo_3.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Minimo_3.Name = "Lbl_Applica_Valore_Minimo_3"; this.Lbl_Applica_Valore_Minimo_3.Text = "";
            this.Txt_Valore_Minore_3.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Minore_3.Name = "Txt_Valore_Minore_3"; this.Txt_Valore_Minore_3.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_3_Maggiore
            //
            this.Tab_3_Maggiore.Controls.Add(this.ChkCriterioMaggiore_3);
            this.Tab_3_Maggiore.Controls.Add(this.Lbl_Parametro_Maggiore_3);
            this.Tab_3_Maggiore.Controls.Add(this.Txt_Parametro_Maggiore_3);
            this.Tab_3_Maggiore.Controls.Add(this.Lbl_Applica_Valore_Maggiore_3);
            this.Tab_3_Maggiore.Controls.Add(this.Txt_Valore_Maggiore_3);
            this.Tab_3_Maggiore.Name = "Tab_3_Maggiore";
            this.Tab_3_Maggiore.Text = "Maggiore";
            this.Tab_3_Maggiore.UseVisualStyleBackColor = true;
            this.ChkCriterioMaggiore_3.AutoSize = true; this.ChkCriterioMaggiore_3.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMaggiore_3.Name = "ChkCriterioMaggiore_3"; this.ChkCriterioMaggiore_3.Text = "Applica";
            this.Lbl_Parametro_Maggiore_3.AutoSize = true; this.Lbl_Parametro_Maggiore_3.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Maggiore_3.Name = "Lbl_Parametro_Maggiore_3"; this.Lbl_Parametro_Maggiore_3.Text = "";
            this.Txt_Parametro_Maggiore_3.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Maggiore_3.Name = "Txt_Parametro_Maggiore_3"; this.Txt_Parametro_Maggiore_3.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Maggiore_3.AutoSize = true; this.Lbl_Applica_Valore_Maggiore_3.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Maggiore_3.Name = "Lbl_Applica_Valore_Maggiore_3"; this.Lbl_Applica_Valore_Maggiore_3.Text = "";
            this.Txt_Valore_Maggiore_3.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Maggiore_3.Name = "Txt_Valore_Maggiore_3"; this.Txt_Valore_Maggiore_3.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_3_Contiene
            //
            this.Tab_3_Contiene.Controls.Add(this.ChkCriterioContiene_3);
            this.Tab_3_Contiene.Controls.Add(this.Lbl_Parametro_Contiene_3);
            this.Tab_3_Contiene.Controls.Add(this.Txt_Parametro_Contiene_3);
            this.Tab_3_Contiene.Controls.Add(this.Lbl_Applica_Valore_Contiene_3);
            this.Tab_3_Contiene.Controls.Add(this.Txt_Valore_Contiene_3);
            this.Tab_3_Contiene.Name = "Tab_3_Contiene";
            this.Tab_3_Contiene.Text = "Contiene";
            this.Tab_3_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioContiene_3.AutoSize = true; this.ChkCriterioContiene_3.Location = new System.Drawing.Point(8, 8); this.ChkCriterioContiene_3.Name = "ChkCriterioContiene_3"; this.ChkCriterioContiene_3.Text = "Applica";
            this.Lbl_Parametro_Contiene_3.AutoSize = true; this.Lbl_Parametro_Contiene_3.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Contiene_3.Name = "Lbl_Parametro_Contiene_3"; this.Lbl_Parametro_Contiene_3.Text = "";
            this.Txt_Parametro_Contiene_3.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Contiene_3.Name = "Txt_Parametro_Contiene_3"; this.Txt_Parametro_Contiene_3.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Contiene_3.AutoSize = true; this.Lbl_Applica_Valore_Contiene_3.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Contiene_3.Name = "Lbl_Applica_Valore_Contiene_3"; this.Lbl_Applica_Valore_Contiene_3.Text = "";
            this.Txt_Valore_Contiene_3.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Contiene_3.Name = "Txt_Valore_Contiene_3"; this.Txt_Valore_Contiene_3.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_3_Non_Contiene
            //
            this.Tab_3_Non_Contiene.Controls.Add(this.ChkCriterioNon_Contiene_3);
            this.Tab_3_Non_Contiene.Controls.Add(this.Lbl_Parametro_Non_Contiene_3);
            this.Tab_3_Non_Contiene.Controls.Add(this.Txt_Parametro_Non_Contiene_3);
            this.Tab_3_Non_Contiene.Controls.Add(this.Lbl_Applica_Valore_Non_Contiene_3);
            this.Tab_3_Non_Contiene.Controls.Add(this.Txt_Valore_Non_Contiene_3);
            this.Tab_3_Non_Contiene.Name = "Tab_3_Non_Contiene";
            this.Tab_3_Non_Contiene.Text = "Non contiene";
            this.Tab_3_Non_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioNon_Contiene_3.AutoSize = true; this.ChkCriterioNon_Contiene_3.Location = new System.Drawing.Point(8, 8); this.ChkCriterioNon_Contiene_3.Name = "ChkCriterioNon_Contiene_3"; this.ChkCriterioNon_Contiene_3.Text = "Applica";
            this.Lbl_Parametro_Non_Contiene_3.AutoSize = true; this.Lbl_Parametro_Non_Contiene_3.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Non_Contiene_3.Name = "Lbl_Parametro_Non_Contiene_3"; this.Lbl_Parametro_Non_Contiene_3.Text = "";
            this.Txt_Parametro_Non_Contiene_3.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Non_Contiene_3.Name = "Txt_Parametro_Non_Contiene_3"; this.Txt_Parametro_Non_Contiene_3.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Non_Contiene_3.AutoSize = true; this.Lbl_Applica_Valore_Non_Contiene_3.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Non_Contiene_3.Name = "Lbl_Applica_Valore_Non_Contiene_3"; this.Lbl_Applica_Valore_Non_Contiene_3.Text = "";
            this.Txt_Valore_Non_Contiene_3.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Non_Contiene_3.Name = "Txt_Valore_Non_Contiene_3"; this.Txt_Valore_Non_Contiene_3.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_Gruppo_4
            //
            this.Tab_Gruppo_4.Controls.Add(this.Tab_4);
            this.Tab_Gruppo_4.Name = "Tab_Gruppo_4";
            this.Tab_Gruppo_4.Text = "Gruppo 4";
            this.Tab_Gruppo_4.UseVisualStyleBackColor = true;
            this.Tab_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_4.Controls.Add(this.Tab_4_MinMax);
            this.Tab_4.Controls.Add(this.Tab_4_AlfaNumerico);
            this.Tab_4.Controls.Add(this.Tab_4_Minore);
            this.Tab_4.Controls.Add(this.Tab_4_Maggiore);
            this.Tab_4.Controls.Add(this.Tab_4_Contiene);
            this.Tab_4.Controls.Add(this.Tab_4_Non_Contiene);
            this.Tab_4.Name = "Tab_4";
            //
            // Tab_4_MinMax
            //
            this.Tab_4_MinMax.Controls.Add(this.ChkCriterioMinMax_4);
            this.Tab_4_MinMax.Controls.Add(this.Lbl_Range_4);
            this.Tab_4_MinMax.Controls.Add(this.Txt_Range_4);
            this.Tab_4_MinMax.Controls.Add(this.Lbl_Range_Min_4);
            this.Tab_4_MinMax.Controls.Add(this.Txt_Range_Min_4);
            this.Tab_4_MinMax.Controls.Add(this.Lbl_Range_Max_4);
            this.Tab_4_MinMax.Controls.Add(this.Txt_Range_Max_4);
            this.Tab_4_MinMax.Name = "Tab_4_MinMax";
            this.Tab_4_MinMax.Text = "Intervallo";
            this.Tab_4_MinMax.UseVisualStyleBackColor = true;
            this.ChkCriterioMinMax_4.AutoSize = true; this.ChkCriterioMinMax_4.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinMax_4.Name = "ChkCriterioMinMax_4"; this.ChkCriterioMinMax_4.Text = "Applica";
            this.Lbl_Range_4.Location = new System.Drawing.Point(8, 30); this.Lbl_Range_4.Name = "Lbl_Range_4"; this.Lbl_Range_4.Size = new System.Drawing.Size(200, 28); this.Lbl_Range_4.Text = "";
            this.Txt_Range_4.Location = new System.Drawing.Point(210, 34); this.Txt_Range_4.Name = "Txt_Range_4"; this.Txt_Range_4.Size = new System.Drawing.Size(250, 20);
            this.Lbl_Range_Min_4.AutoSize = true; this.Lbl_Range_Min_4.Location = new System.Drawing.Point(8, 63); this.Lbl_Range_Min_4.Name = "Lbl_Range_Min_4"; this.Lbl_Range_Min_4.Text = "";
            this.Txt_Range_Min_4.Location = new System.Drawing.Point(160, 60); this.Txt_Range_Min_4.Name = "Txt_Range_Min_4"; this.Txt_Range_Min_4.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Range_Max_4.AutoSize = true; this.Lbl_Range_Max_4.Location = new System.Drawing.Point(8, 89); this.Lbl_Range_Max_4.Name = "Lbl_Range_Max_4"; this.Lbl_Range_Max_4.Text = "";
            this.Txt_Range_Max_4.Location = new System.Drawing.Point(160, 86); this.Txt_Range_Max_4.Name = "Txt_Range_Max_4"; this.Txt_Range_Max_4.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_4_AlfaNumerico
            //
            this.Tab_4_AlfaNumerico.Controls.Add(this.ChkCriterioAlfaNumerico_4);
            this.Tab_4_AlfaNumerico.Controls.Add(this.Lbl_Parametro_Alfanumerico_4);
            this.Tab_4_AlfaNumerico.Controls.Add(this.Txt_Parametro_Alfanumerico_4);
            this.Tab_4_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Uguale_4);
            this.Tab_4_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Diverso_4);
            this.Tab_4_AlfaNumerico.Controls.Add(this.Txt_Valore_Alfanumerico_4);
            this.Tab_4_AlfaNumerico.Name = "Tab_4_AlfaNumerico";
            this.Tab_4_AlfaNumerico.Text = "Uguale/Diverso";
            this.Tab_4_AlfaNumerico.UseVisualStyleBackColor = true;
            this.ChkCriterioAlfaNumerico_4.AutoSize = true; this.ChkCriterioAlfaNumerico_4.Location = new System.Drawing.Point(8, 8); this.ChkCriterioAlfaNumerico_4.Name = "ChkCriterioAlfaNumerico_4"; this.ChkCriterioAlfaNumerico_4.Text = "Applica";
            this.Lbl_Parametro_Alfanumerico_4.AutoSize = true; this.Lbl_Parametro_Alfanumerico_4.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Alfanumerico_4.Name = "Lbl_Parametro_Alfanumerico_4"; this.Lbl_Parametro_Alfanumerico_4.Text = "";
            this.Txt_Parametro_Alfanumerico_4.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Alfanumerico_4.Name = "Txt_Parametro_Alfanumerico_4"; this.Txt_Parametro_Alfanumerico_4.Size = new System.Drawing.Size(300, 20);
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_4.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Uguale_4.Location = new System.Drawing.Point(160, 60); this.Rb_Nome_Parametro_Alfanumerico_Uguale_4.Name = "Rb_Nome_Parametro_Alfanumerico_Uguale_4"; this.Rb_Nome_Parametro_Alfanumerico_Uguale_4.Text = "";
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_4.Checked = true;
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_4.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Diverso_4.Location = new System.Drawing.Point(260, 60); this.Rb_Nome_Parametro_Alfanumerico_Diverso_4.Name = "Rb_Nome_Parametro_Alfanumerico_Diverso_4"; this.Rb_Nome_Parametro_Alfanumerico_Diverso_4.Text = "";
            this.Txt_Valore_Alfanumerico_4.Location = new System.Drawing.Point(160, 86); this.Txt_Valore_Alfanumerico_4.Name = "Txt_Valore_Alfanumerico_4"; this.Txt_Valore_Alfanumerico_4.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_4_Minore
            //
            this.Tab_4_Minore.Controls.Add(this.ChkCriterioMinore_4);
            this.Tab_4_Minore.Controls.Add(this.Lbl_Parametro_Minore_4);
            this.Tab_4_Minore.Controls.Add(this.Txt_Parametro_Minore_4);
            this.Tab_4_Minore.Controls.Add(this.Lbl_Applica_Valore_Minimo_4);
            this.Tab_4_Minore.Controls.Add(this.Txt_Valore_Minore_4);
            this.Tab_4_Minore.Name = "Tab_4_Minore";
            this.Tab_4_Minore.Text = "Minore";
            this.Tab_4_Minore.UseVisualStyleBackColor = true;
            this.ChkCriterioMinore_4.AutoSize = true; this.ChkCriterioMinore_4.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinore_4.Name = "ChkCriterioMinore_4"; this.ChkCriterioMinore_4.Text = "Applica";
            this.Lbl_Parametro_Minore_4.AutoSize = true; this.Lbl_Parametro_Minore_4.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Minore_4.Name = "Lbl_Parametro_Minore_4"; this.Lbl_Parametro_Minore_4.Text = "";
            this.Txt_Parametro_Minore_4.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Minore_4.Name = "Txt_Parametro_Minore_4"; this.Txt_Parametro_Minore_4.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Minimo_4.AutoSize = true; this.Lbl_Applica_Valore_Minimo_4.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Minimo_4.Name = "Lbl_Applica_Valore_Minimo_4"; this.Lbl_Applica_Valore_Minimo_4.Text = "";
            this.Txt_Valore_Minore_4.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Minore_4.Name = "Txt_Valore_Minore_4"; this.Txt_Valore_Minore_4.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_4_Maggiore
            //
            this.Tab_4_Maggiore.Controls.Add(this.ChkCriterioMaggiore_4);
            this.Tab_4_Maggiore.Controls.Add(this.Lbl_Parametro_Maggiore_4);
            this.Tab_4_Maggiore.Controls.Add(this.Txt_Parametro_Maggiore_4);
            this.Tab_4_Maggiore.Controls.Add(this.Lbl_Applica_Valore_Maggiore_4);
            this.Tab_4_Maggiore.Controls.Add(this.Txt_Valore_Maggiore_4);
            this.Tab_4_Maggiore.Name = "Tab_4_Maggiore";
            this.Tab_4_Maggiore.Text = "Maggiore";
            this.Tab_4_Maggiore.UseVisualStyleBackColor = true;
            this.ChkCriterioMaggiore_4.AutoSize = true; this.ChkCriterioMaggiore_4.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMaggiore_4.Name = "ChkCriterioMaggiore_4"; this.ChkCriterioMaggiore_4.Text = "Applica";
            this.Lbl_Parametro_Maggiore_4.AutoSize = true; this.Lbl_Parametro_Maggiore_4.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Maggiore_4.Name = "Lbl_Parametro_Maggiore_4"; this.Lbl_Parametro_Maggiore_4.Text = "";
            this.Txt_Parametro_Maggiore_4.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Maggiore_4.Name = "Txt_Parametro_Maggiore_4"; this.Txt_Parametro_Maggiore_4.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Maggiore_4.AutoSize = true; this.Lbl_Applica_Valore_Maggiore_4.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Maggiore_4.Name = "Lbl_Applica_Valore_Maggiore_4"; this.Lbl_Applica_Valore_Maggiore_4.Text = "";
            this.Txt_Valore_Maggiore_4.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Maggiore_4.Name = "Txt_Valore_Maggiore_4"; this.Txt_Valore_Maggiore_4.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_4_Contiene
            //
            this.Tab_4_Contiene.Controls.Add(this.ChkCriterioContiene_4);
            this.Tab_4_Contiene.Controls.Add(this.Lbl_Parametro_Contiene_4);
            this.Tab_4_Contiene.Controls.Add(this.Txt_Parametro_Contiene_4);
            this.Tab_4_Contiene.Controls.Add(this.Lbl_Applica_Valore_Contiene_4);
            this.Tab_4_Contiene.Controls.Add(this.Txt_Valore_Contiene_4);
            this.Tab_4_Contiene.Name = "Tab_4_Contiene";
            this.Tab_4_Contiene.Text = "Contiene";
            this.Tab_4_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioContiene_4.AutoSize = true; this.ChkCriterioContiene_4.Location = new System.Drawing.Point(8, 8); this.ChkCriterioContiene_4.Name = "ChkCriterioContiene_4"; this.ChkCriterioContiene_4.Text = "Applica";
            this.Lbl_Parametro_Contiene_4.AutoSize = true; this.Lbl_Parametro_Contiene_4.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Contiene_4.Name = "Lbl_Parametro_Contiene_4"; this.Lbl_Parametro_Contiene_4.Text = "";
            this.Txt_Parametro_Contiene_4.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Contiene_4.Name = "Txt_Parametro_Contiene_4"; this.Txt_Parametro_Contiene_4.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Contiene_4.AutoSize = true; this.Lbl_Applica_Valore_Contiene_4.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Contiene_4.Name = "Lbl_Applica_Valore_Contiene_4"; this.Lbl_Applica_Valore_Contiene_4.Text = "";
            this.Txt_Valore_Contiene_4.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Contiene_4.Name = "Txt_Valore_Contiene_4"; this.Txt_Valore_Contiene_4.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_4_Non_Contiene
            //
            this.Tab_4_Non_Contiene.Controls.Add(this.ChkCriterioNon_Contiene_4);
            this.Tab_4_Non_Contiene.Controls.Add(this.Lbl_Parametro_Non_Contiene_4);
            this.Tab_4_Non_Contiene.Controls.Add(this.Txt_Parametro_Non_Contiene_4);
            this.Tab_4_Non_Contiene.Controls.Add(this.Lbl_Applica_Valore_Non_Contiene_4);
            this.Tab_4_Non_Contiene.Controls.Add(this.Txt_Valore_Non_Contiene_4);
            this.Tab_4_Non_Contiene.Name = "Tab_4_Non_Contiene";
            this.Tab_4_Non_Contiene.Text = "Non contiene";
            this.Tab_4_Non_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioNon_Contiene_4.AutoSize = true; this.ChkCriterioNon_Contiene_4.Location = new System.Drawing.Point(8, 8); this.ChkCriterioNon_Contiene_4.Name = "ChkCriterioNon_Contiene_4"; this.ChkCriterioNon_Contiene_4.Text = "Applica";
            this.Lbl_Parametro_Non_Contiene_4.AutoSize = true; this.Lbl_Parametro_Non_Contiene_4.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Non_Contiene_4.Name = "Lbl_Parametro_Non_Contiene_4"; this.Lbl_Parametro_Non_Contiene_4.Text = "";
            this.Txt_Parametro_Non_Contiene_4.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Non_Contiene_4.Name = "Txt_Parametro_Non_Contiene_4"; this.Txt_Parametro_Non_Contiene_4.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Non_Contiene_4.AutoSize = true; this.Lbl_Applica_Valore_Non_Contiene_4.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Non_Contiene_4.Name = "Lbl_Applica_Valore_Non_Contiene_4"; this.Lbl_Applica_Valore_Non_Contiene_4.Text = "";
            this.Txt_Valore_Non_Contiene_4.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Non_Contiene_4.Name = "Txt_Valore_Non_Contiene_4"; this.Txt_Valore_Non_Contiene_4.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_Gruppo_5
            //
            this.Tab_Gruppo_5.Controls.Add(this.Tab_5);
            this.Tab_Gruppo_5.Name = "Tab_Gruppo_5";
            this.Tab_Gruppo_5.Text = "Gruppo 5";
            this.Tab_Gruppo_5.UseVisualStyleBackColor = true;
            this.Tab_5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_5.Controls.Add(this.Tab_5_MinMax);
            this.Tab_5.Controls.Add(this.Tab_5_AlfaNumerico);
            this.Tab_5.Controls.Add(this.Tab_5_Minore);
            this.Tab_5.Controls.Add(this.Tab_5_Maggiore);
            this.Tab_5.Controls.Add(this.Tab_5_Contiene);
            this.Tab_5.Controls.Add(this.Tab_5_Non_Contiene);
            this.Tab_5.Name = "Tab_5";
            //
            // Tab_5_MinMax
            //
            this.Tab_5_MinMax.Controls.Add(this.ChkCriterioMinMax_5);
            this.Tab_5_MinMax.Controls.Add(this.Lbl_Range_5);
            this.Tab_5_MinMax.Controls.Add(this.Txt_Range_5);
            this.Tab_5_MinMax.Controls.Add(this.Lbl_Range_Min_5);
            this.Tab_5_MinMax.Controls.Add(this.Txt_Range_Min_5);
            this.Tab_5_MinMax.Controls.Add(this.Lbl_Range_Max_5);
            this.Tab_5_MinMax.Controls.Add(this.Txt_Range_Max_5);
            this.Tab_5_MinMax.Name = "Tab_5_MinMax";
            this.Tab_5_MinMax.Text = "Intervallo";
            this.Tab_5_MinMax.UseVisualStyleBackColor = true;
            this.ChkCriterioMinMax_5.AutoSize = true; this.ChkCriterioMinMax_5.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinMax_5.Name = "ChkCriterioMinMax_5"; this.ChkCriterioMinMax_5.Text = "Applica";
            this.Lbl_Range_5.Location = new System.Drawing.Point(8, 30); this.Lbl_Range_5.Name = "Lbl_Range_5"; this.Lbl_Range_5.Size = new System.Drawing.Size(200, 28); this.Lbl_Range_5.Text = "";
            this.Txt_Range_5.Location = new System.Drawing.Point(210, 34); this.Txt_Range_5.Name = "Txt_Range_5"; this.Txt_Range_5.Size = new System.Drawing.Size(250, 20);
            this.Lbl_Range_Min_5.AutoSize = true; this.Lbl_Range_Min_5.Location = new System.Drawing.Point(8, 63); this.Lbl_Range_Min_5.Name = "Lbl_Range_Min_5"; this.Lbl_Range_Min_5.Text = "";
            this.Txt_Range_Min_5.Location = new System.Drawing.Point(160, 60); this.Txt_Range_Min_5.Name = "Txt_Range_Min_5"; this.Txt_Range_Min_5.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Range_Max_5.AutoSize = true; this.Lbl_Range_Max_5.Location = new System.Drawing.Point(8, 89); this.Lbl_Range_Max_5.Name = "Lbl_Range_Max_5"; this.Lbl_Range_Max_5.Text = "";
            this.Txt_Range_Max_5.Location = new System.Drawing.Point(160, 86); this.Txt_Range_Max_5.Name = "Txt_Range_Max_5"; this.Txt_Range_Max_5.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_5_AlfaNumerico
            //
            this.Tab_5_AlfaNumerico.Controls.Add(this.ChkCriterioAlfaNumerico_5);
            this.Tab_5_AlfaNumerico.Controls.Add(this.Lbl_Parametro_Alfanumerico_5);
            this.Tab_5_AlfaNumerico.Controls.Add(this.Txt_Parametro_Alfanumerico_5);
            this.Tab_5_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Uguale_5);
            this.Tab_5_AlfaNumerico.Controls.Add(this.Rb_Nome_Parametro_Alfanumerico_Diverso_5);
            this.Tab_5_AlfaNumerico.Controls.Add(this.Txt_Valore_Alfanumerico_5);
            this.Tab_5_AlfaNumerico.Name = "Tab_5_AlfaNumerico";
            this.Tab_5_AlfaNumerico.Text = "Uguale/Diverso";
            this.Tab_5_AlfaNumerico.UseVisualStyleBackColor = true;
            this.ChkCriterioAlfaNumerico_5.AutoSize = true; this.ChkCriterioAlfaNumerico_5.Location = new System.Drawing.Point(8, 8); this.ChkCriterioAlfaNumerico_5.Name = "ChkCriterioAlfaNumerico_5"; this.ChkCriterioAlfaNumerico_5.Text = "Applica";
            this.Lbl_Parametro_Alfanumerico_5.AutoSize = true; this.Lbl_Parametro_Alfanumerico_5.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Alfanumerico_5.Name = "Lbl_Parametro_Alfanumerico_5"; this.Lbl_Parametro_Alfanumerico_5.Text = "";
            this.Txt_Parametro_Alfanumerico_5.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Alfanumerico_5.Name = "Txt_Parametro_Alfanumerico_5"; this.Txt_Parametro_Alfanumerico_5.Size = new System.Drawing.Size(300, 20);
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_5.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Uguale_5.Location = new System.Drawing.Point(160, 60); this.Rb_Nome_Parametro_Alfanumerico_Uguale_5.Name = "Rb_Nome_Parametro_Alfanumerico_Uguale_5"; this.Rb_Nome_Parametro_Alfanumerico_Uguale_5.Text = "";
            this.Rb_Nome_Parametro_Alfanumerico_Uguale_5.Checked = true;
            this.Rb_Nome_Parametro_Alfanumerico_Diverso_5.AutoSize = true; this.Rb_Nome_Parametro_Alfanumerico_Diverso_5.Location = new System.Drawing.Point(260, 60); this.Rb_Nome_Parametro_Alfanumerico_Diverso_5.Name = "Rb_Nome_Parametro_Alfanumerico_Diverso_5"; this.Rb_Nome_Parametro_Alfanumerico_Diverso_5.Text = "";
            this.Txt_Valore_Alfanumerico_5.Location = new System.Drawing.Point(160, 86); this.Txt_Valore_Alfanumerico_5.Name = "Txt_Valore_Alfanumerico_5"; this.Txt_Valore_Alfanumerico_5.Size = new System.Drawing.Size(300, 20);
            //
            // Tab_5_Minore
            //
            this.Tab_5_Minore.Controls.Add(this.ChkCriterioMinore_5);
            this.Tab_5_Minore.Controls.Add(this.Lbl_Parametro_Minore_5);
            this.Tab_5_Minore.Controls.Add(this.Txt_Parametro_Minore_5);
            this.Tab_5_Minore.Controls.Add(this.Lbl_Applica_Valore_Minimo_5);
            this.Tab_5_Minore.Controls.Add(this.Txt_Valore_Minore_5);
            this.Tab_5_Minore.Name = "Tab_5_Minore";
            this.Tab_5_Minore.Text = "Minore";
            this.Tab_5_Minore.UseVisualStyleBackColor = true;
            this.ChkCriterioMinore_5.AutoSize = true; this.ChkCriterioMinore_5.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMinore_5.Name = "ChkCriterioMinore_5"; this.ChkCriterioMinore_5.Text = "Applica";
            this.Lbl_Parametro_Minore_5.AutoSize = true; this.Lbl_Parametro_Minore_5.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Minore_5.Name = "Lbl_Parametro_Minore_5"; this.Lbl_Parametro_Minore_5.Text = "";
            this.Txt_Parametro_Minore_5.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Minore_5.Name = "Txt_Parametro_Minore_5"; this.Txt_Parametro_Minore_5.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Minimo_5.AutoSize = true; this.Lbl_Applica_Valore_Minimo_5.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Minimo_5.Name = "Lbl_Applica_Valore_Minimo_5"; this.Lbl_Applica_Valore_Minimo_5.Text = "";
            this.Txt_Valore_Minore_5.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Minore_5.Name = "Txt_Valore_Minore_5"; this.Txt_Valore_Minore_5.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_5_Maggiore
            //
            this.Tab_5_Maggiore.Controls.Add(this.ChkCriterioMaggiore_5);
            this.Tab_5_Maggiore.Controls.Add(this.Lbl_Parametro_Maggiore_5);
            this.Tab_5_Maggiore.Controls.Add(this.Txt_Parametro_Maggiore_5);
            this.Tab_5_Maggiore.Controls.Add(this.Lbl_Applica_Valore_Maggiore_5);
            this.Tab_5_Maggiore.Controls.Add(this.Txt_Valore_Maggiore_5);
            this.Tab_5_Maggiore.Name = "Tab_5_Maggiore";
            this.Tab_5_Maggiore.Text = "Maggiore";
            this.Tab_5_Maggiore.UseVisualStyleBackColor = true;
            this.ChkCriterioMaggiore_5.AutoSize = true; this.ChkCriterioMaggiore_5.Location = new System.Drawing.Point(8, 8); this.ChkCriterioMaggiore_5.Name = "ChkCriterioMaggiore_5"; this.ChkCriterioMaggiore_5.Text = "Applica";
            this.Lbl_Parametro_Maggiore_5.AutoSize = true; this.Lbl_Parametro_Maggiore_5.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Maggiore_5.Name = "Lbl_Parametro_Maggiore_5"; this.Lbl_Parametro_Maggiore_5.Text = "";
            this.Txt_Parametro_Maggiore_5.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Maggiore_5.Name = "Txt_Parametro_Maggiore_5"; this.Txt_Parametro_Maggiore_5.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Maggiore_5.AutoSize = true; this.Lbl_Applica_Valore_Maggiore_5.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Maggiore_5.Name = "Lbl_Applica_Valore_Maggiore_5"; this.Lbl_Applica_Valore_Maggiore_5.Text = "";
            this.Txt_Valore_Maggiore_5.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Maggiore_5.Name = "Txt_Valore_Maggiore_5"; this.Txt_Valore_Maggiore_5.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_5_Contiene
            //
            this.Tab_5_Contiene.Controls.Add(this.ChkCriterioContiene_5);
            this.Tab_5_Contiene.Controls.Add(this.Lbl_Parametro_Contiene_5);
            this.Tab_5_Contiene.Controls.Add(this.Txt_Parametro_Contiene_5);
            this.Tab_5_Contiene.Controls.Add(this.Lbl_Applica_Valore_Contiene_5);
            this.Tab_5_Contiene.Controls.Add(this.Txt_Valore_Contiene_5);
            this.Tab_5_Contiene.Name = "Tab_5_Contiene";
            this.Tab_5_Contiene.Text = "Contiene";
            this.Tab_5_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioContiene_5.AutoSize = true; this.ChkCriterioContiene_5.Location = new System.Drawing.Point(8, 8); this.ChkCriterioContiene_5.Name = "ChkCriterioContiene_5"; this.ChkCriterioContiene_5.Text = "Applica";
            this.Lbl_Parametro_Contiene_5.AutoSize = true; this.Lbl_Parametro_Contiene_5.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Contiene_5.Name = "Lbl_Parametro_Contiene_5"; this.Lbl_Parametro_Contiene_5.Text = "";
            this.Txt_Parametro_Contiene_5.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Contiene_5.Name = "Txt_Parametro_Contiene_5"; this.Txt_Parametro_Contiene_5.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Contiene_5.AutoSize = true; this.Lbl_Applica_Valore_Contiene_5.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Contiene_5.Name = "Lbl_Applica_Valore_Contiene_5"; this.Lbl_Applica_Valore_Contiene_5.Text = "";
            this.Txt_Valore_Contiene_5.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Contiene_5.Name = "Txt_Valore_Contiene_5"; this.Txt_Valore_Contiene_5.Size = new System.Drawing.Size(250, 20);
            //
            // Tab_5_Non_Contiene
            //
            this.Tab_5_Non_Contiene.Controls.Add(this.ChkCriterioNon_Contiene_5);
            this.Tab_5_Non_Contiene.Controls.Add(this.Lbl_Parametro_Non_Contiene_5);
            this.Tab_5_Non_Contiene.Controls.Add(this.Txt_Parametro_Non_Contiene_5);
            this.Tab_5_Non_Contiene.Controls.Add(this.Lbl_Applica_Valore_Non_Contiene_5);
            this.Tab_5_Non_Contiene.Controls.Add(this.Txt_Valore_Non_Contiene_5);
            this.Tab_5_Non_Contiene.Name = "Tab_5_Non_Contiene";
            this.Tab_5_Non_Contiene.Text = "Non contiene";
            this.Tab_5_Non_Contiene.UseVisualStyleBackColor = true;
            this.ChkCriterioNon_Contiene_5.AutoSize = true; this.ChkCriterioNon_Contiene_5.Location = new System.Drawing.Point(8, 8); this.ChkCriterioNon_Contiene_5.Name = "ChkCriterioNon_Contiene_5"; this.ChkCriterioNon_Contiene_5.Text = "Applica";
            this.Lbl_Parametro_Non_Contiene_5.AutoSize = true; this.Lbl_Parametro_Non_Contiene_5.Location = new System.Drawing.Point(8, 37); this.Lbl_Parametro_Non_Contiene_5.Name = "Lbl_Parametro_Non_Contiene_5"; this.Lbl_Parametro_Non_Contiene_5.Text = "";
            this.Txt_Parametro_Non_Contiene_5.Location = new System.Drawing.Point(160, 34); this.Txt_Parametro_Non_Contiene_5.Name = "Txt_Parametro_Non_Contiene_5"; this.Txt_Parametro_Non_Contiene_5.Size = new System.Drawing.Size(300, 20);
            this.Lbl_Applica_Valore_Non_Contiene_5.AutoSize = true; this.Lbl_Applica_Valore_Non_Contiene_5.Location = new System.Drawing.Point(8, 63); this.Lbl_Applica_Valore_Non_Contiene_5.Name = "Lbl_Applica_Valore_Non_Contiene_5"; this.Lbl_Applica_Valore_Non_Contiene_5.Text = "";
            this.Txt_Valore_Non_Contiene_5.Location = new System.Drawing.Point(210, 60); this.Txt_Valore_Non_Contiene_5.Name = "Txt_Valore_Non_Contiene_5"; this.Txt_Valore_Non_Contiene_5.Size = new System.Drawing.Size(250, 20);
            //
            // ChkParametriVuoti
            //
            this.ChkParametriVuoti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkParametriVuoti.AutoSize = true;
            this.ChkParametriVuoti.Checked = true;
            this.ChkParametriVuoti.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkParametriVuoti.Location = new System.Drawing.Point(12, 428);
            this.ChkParametriVuoti.Name = "ChkParametriVuoti";
            this.ChkParametriVuoti.TabIndex = 3;
            this.ChkParametriVuoti.Text = "Nascondi parametri vuoti";
            this.ChkParametriVuoti.CheckedChanged += new System.EventHandler(this.ChkParametriVuoti_CheckedChanged);
            //
            // LblTrovati
            //
            this.LblTrovati.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblTrovati.AutoSize = true;
            this.LblTrovati.Location = new System.Drawing.Point(220, 430);
            this.LblTrovati.Name = "LblTrovati";
            this.LblTrovati.Text = "Trovati 0 parametri";
            //
            // Lbl_Info_Criteri
            //
            this.Lbl_Info_Criteri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Info_Criteri.Location = new System.Drawing.Point(12, 402);
            this.Lbl_Info_Criteri.Name = "Lbl_Info_Criteri";
            this.Lbl_Info_Criteri.Size = new System.Drawing.Size(496, 20);
            this.Lbl_Info_Criteri.Text = "Selezionare un parametro per il criterio della pagina attiva";
            this.Lbl_Info_Criteri.Visible = false;
            //
            // BtnOk
            //
            this.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Enabled = false;
            this.BtnOk.Location = new System.Drawing.Point(352, 454);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 24);
            this.BtnOk.TabIndex = 4;
            this.BtnOk.Text = "OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            //
            // BtnEsci
            //
            this.BtnEsci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEsci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnEsci.Location = new System.Drawing.Point(433, 454);
            this.BtnEsci.Name = "BtnEsci";
            this.BtnEsci.Size = new System.Drawing.Size(75, 24);
            this.BtnEsci.TabIndex = 5;
            this.BtnEsci.Text = "Esci";
            //
            // Form_Parametri
            //
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.BtnEsci;
            this.ClientSize = new System.Drawing.Size(520, 490);
            this.Controls.Add(this.Tabulazioni);
            this.Controls.Add(this.Tab_Gruppi_Criteri);
            this.Controls.Add(this.Lbl_Info_Criteri);
            this.Controls.Add(this.ChkParametriVuoti);
            this.Controls.Add(this.LblTrovati);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnEsci);
            this.MinimizeBox = false;
            this.Name = "Form_Parametri";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametri";
            this.Load += new System.EventHandler(this.Form_Parametri_Load);
            this.Resize += new System.EventHandler(this.RRParametri_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ListaParametri_Istanza)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListaParametri_Tipo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListaParametri_Mat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
