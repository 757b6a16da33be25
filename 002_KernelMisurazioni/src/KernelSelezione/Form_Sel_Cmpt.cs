/*
 * Code-behind for the dialog where the user sets up a computation run: output format, export mode,
 * category prefixes and placement, and optional features. Form_SelCmpt_Load fills every caption
 * from the language table and restores the previous choices from Dichiarazioni_Globali, the
 * RkParametri registry key and rrd. Upg_Controlli, SetForm and Categorie_Da_Parametri then keep
 * the enabled and checked states consistent as the user changes them. btnDCF_Click copies the
 * final choices back into Dichiarazioni_Globali and closes the form. Form_Sel_Cmpt_FormClosing
 * saves the window position and stores export mode "U" unless btnDCF_Click reached its end. The
 * flags FsetForm and Flag_Caricamento_Dialogo keep handlers from re-entering or prompting while
 * the code itself is changing controls.
 */
using System;
using System.Windows.Forms;
using KernelDichiarazioni;
using Kernel_Lingua;
using System.IO;
using System.Text.RegularExpressions;
using static KernelSelezione.Form_Sel_Cmpt;
using BIM;
namespace KernelSelezione
{
    public partial class Form_Sel_Cmpt : Form
    {
        /// <summary>
        /// Window position store: Load reads the "XSel"/"YSel" coordinates from it and FormClosing
        /// writes them back before RRD.SalvaPreferenze persists them.
        /// </summary>
        public RRD rrd = new RRD();
        /// <summary>
        /// Re-entry guard. While true, the radio-button and Check_Revit_Find handlers return early,
        /// so assignments made by SetForm or Load do not call SetModEsp/SetTipoEsp again or show
        /// messages.
        /// </summary>
        bool FsetForm = false;
        /// <summary>
        /// Set to true only at the end of a successful btnDCF_Click. FormClosing reads it: false
        /// means the dialog closed any other way, and export mode becomes "U".
        /// </summary>
        bool FbtnPriMus = false;
        /// <summary>
        /// Stays false until the last line of Load, so the confirmation prompts in the Edificio,
        /// Piano, IFC and Valorizza handlers appear only for changes the user makes, not for values
        /// restored during loading.
        /// </summary>
        bool Flag_Caricamento_Dialogo = false;
        bool Flag_Gestione_Lt = false;
        public Form_Sel_Cmpt()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Makes the radio buttons match the stored export mode (GetModEsp) and prefix order
        /// (GetTipoEsp). Every rb handler calls it after storing a new letter, so the controls
        /// always reflect the stored value and not the other way round.
        /// </summary>
        private void SetForm()
        {
            // Raised for the whole block of assignments, because each Checked change fires a
            // handler that would otherwise call SetForm recursively.
            FsetForm = true;
            Text = "ElvoLor - " + cl.Str(3100);
            // "A" selects Aggiorna and "C" selects Sostituisci. Any other letter, including "U",
            // leaves both radio buttons as they are.
            switch (Dichiarazioni_Globali.GetModEsp())
            {
                case "A":
                    rB_Aggiorna.Checked = true;
                    rB_Sostituisci.Checked = false;
                    break;
                case "C":
                    rB_Aggiorna.Checked = false;
                    rB_Sostituisci.Checked = true;
                    rB_Sostituisci.Enabled = true;
                    break;
            }
            // Letter mapping shared with the rb handlers: A = Livello-Fase, B = Fase-Livello, P =
            // Livello only, F = Fase only, N = no prefix. An unknown letter changes nothing.
            switch (Dichiarazioni_Globali.GetTipoEsp())
            {
                case "A":
                    rb_Livello_Fase.Checked = true;
                    rb_Fase_Livello.Checked = false;
                    rb_Solo_Livello.Checked = false;
                    rb_Solo_Fase.Checked = false;
                    rb_None.Checked = false;
                    break;
                case "B":
                    rb_Livello_Fase.Checked = false;
                    rb_Fase_Livello.Checked = true;
                    rb_Solo_Livello.Checked = false;
                    rb_Solo_Fase.Checked = false;
                    rb_None.Checked = false;
                    break;
                case "P":
                    rb_Livello_Fase.Checked = false;
                    rb_Fase_Livello.Checked = false;
                    rb_Solo_Livello.Checked = true;
                    rb_Solo_Fase.Checked = false;
                    rb_None.Checked = false;
                    break;
                case "F":
                    rb_Livello_Fase.Checked = false;
                    rb_Fase_Livello.Checked = false;
                    rb_Solo_Livello.Checked = false;
                    rb_Solo_Fase.Checked = true;
                    rb_None.Checked = false;
                    break;
                case "N":
                    rb_Livello_Fase.Checked = false;
                    rb_Fase_Livello.Checked = false;
                    rb_Solo_Livello.Checked = false;
                    rb_Solo_Fase.Checked = false;
                    rb_None.Checked = true;
                    break;
            }
            FsetForm = false;
            // With no prefix there is nothing to place, so the placement combo is disabled. Any
            // prefix choice enables it again.
            if (rb_None.Checked == true) Cmb_Colloca.Enabled = false;
            else Cmb_Colloca.Enabled = true;
            // In preview mode the export mode cannot be changed, but only once the form is
            // visible. During Load, Visible is still false, and GestioneAnteprima applies the same
            // lock instead.
            if (Dichiarazioni_Globali.Anteprima == true && this.Visible == true)
            {
                rB_Aggiorna.Enabled = false;
                lB_Aggiorna.Enabled = false;
                rB_Sostituisci.Enabled = false;
                lB_Sostituisci.Enabled = false;
            }
        }
        /// <summary>
        /// Runs once when the dialog opens. It sets the captions, restores the saved state, picks
        /// the file format and WBS state, sets up preview mode and marks loading as finished. The
        /// order matters: Upg_Controlli depends on the format radios already being set, and
        /// Flag_Caricamento_Dialogo must stay false until every restored value is in place.
        /// </summary>
        void Form_SelCmpt_Load(object sender, EventArgs e)
        {
            Chk_Valorizza.Text = cl.Str(3200);
            toolTip1.SetToolTip(Chk_WBS, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3101) + cl.Str(1001) + " "));
            rB_Sostituisci.Text = cl.Str(3115);  //" Sostituzione "
            toolTip1.SetToolTip(rB_Sostituisci, " " + cl.Str(3116) + " ");  //" Genera completamente un nuovo computo e sovrascrive in modo definitivo eventuali computi generati in precedenza. "
            lB_Sostituisci.Text = cl.Str(3102);  //" Sostituisci "
            toolTip1.SetToolTip(lB_Sostituisci, " " + cl.Str(3103) + " "); //" Sostituisci l'informazione esistente con quella corrente. "
            lB_Aggiorna.Text = cl.Str(3104);//  " Aggiorna "
            toolTip1.SetToolTip(lB_Aggiorna, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3105) + " ")); //" Verranno costruite due voci: la prima comprenderà le informazioni rilevate ed aggiornate in questa computazione, tra parentesi seguiranno i dati storici rilevati in una computazione o misurazione precedente "
            rB_Aggiorna.Text = cl.Str(3111);//  " Produci una duplice informazione Aggiornabile " 
            toolTip1.SetToolTip(rB_Aggiorna, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3112) + " "));//" Produce, per ogni voce di computo, un raffronto tra i dati rilevati in questa computazione e quelli storici rilevati in una computazione precedente "
            Lbl_Info_01.Text = cl.Str(3114);//  " Selezionare la modalità di esportazione desiderata: "
            Gruppo_Fasi_E_Livelli.Text = cl.Str(3117);  //" Selezionare l'ordine di esportazione desiderato (Prefisso opzionale nella gestione delle Categorie) "
            Chk_Gestione_Categorie.Text = cl.Str(3118);  //" Includi la gestione delle Categorie nel computo generato "
            toolTip1.SetToolTip(Chk_Gestione_Categorie, " " + cl.Str(3119) + " ");//" Attiva la gestione delle SuperCategorie delle Categorie e SubCategorie nel computo generato "
            Chk_Includi_Tutte_Le_Categorie.Text = cl.Str(3120);  //" Includi anche tutte le Categorie non utilizzate nel computo "
            toolTip1.SetToolTip(Chk_Includi_Tutte_Le_Categorie, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3121) + " "));  //" Include tutte le SuperCategorie, Categorie e SubCategorie nel computo generato, anche quelle non coinvolte nella selezione "
            rb_None.Text = cl.Str(3122); //" Nessun prefisso ";  
            toolTip1.SetToolTip(rb_None, " " + cl.Str(3123) + " ");//" Genera il computo e nelle SuperCategorie non include alcun prefisso "
            rb_Livello_Fase.Text = cl.Str(3124);// " Livello - Fase ";  
            toolTip1.SetToolTip(rb_Livello_Fase, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3125) + " "));//" Genera il computo e nelle SuperCategorie include nel loro prefisso sia il Livello sia la Fase "
            rb_Fase_Livello.Text = cl.Str(3126); //" Fase - Livello ";  
            toolTip1.SetToolTip(rb_Fase_Livello, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3127) + " "));//" Genera il computo e nelle SuperCategorie include nel loro prefisso sia la Fase sia il Livello "
            rb_Solo_Livello.Text = cl.Str(3128); //" Livello ";   
            toolTip1.SetToolTip(rb_Solo_Livello, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3129) + " "));//" Genera il computo e nelle SuperCategorie include nel loro prefisso esclusivamente il Livello "
            rb_Solo_Fase.Text = cl.Str(3130);  //" Fase ";  
            toolTip1.SetToolTip(rb_Solo_Fase, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3131) + " "));//" Genera il computo e nelle SuperCategorie include nel loro prefisso esclusivamente la Fase "
            Lbl_Colloca.Text = cl.Str(3132);  //" Colloca in: "
            toolTip1.SetToolTip(Lbl_Colloca, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3133) + " "));//" Generare le SuperCategorie, Categorie e SubCategorie in funzione della scelta di questo controllo "
            Btn_Sincronizzazioni.Text = cl.Str(3199);
            // The designer's Italian items are replaced with the localized ones. Cmb_Colloca.Text
            // may still hold a saved value in another language, which is why
            // Categorie_Da_Parametri compares several spellings.
            Cmb_Colloca.Items.Clear();
            Cmb_Colloca.Items.Add(cl.TestoSuper_Categoria);
            Cmb_Colloca.Items.Add(cl.TestoCategoria);
            Cmb_Colloca.Items.Add(cl.TestoSub_Categoria);
            // An empty stored destination falls back to the super-category level, the first item.
            if (Dichiarazioni_Globali.Destinazione_Categoria == "") Cmb_Colloca.Text = cl.TestoSuper_Categoria; else Cmb_Colloca.Text = Dichiarazioni_Globali.Destinazione_Categoria;
            toolTip1.SetToolTip(Cmb_Colloca, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3135) + " "));  //" Generare le SuperCategorie, Categorie e SubCategorie in funzione della scelta di questo controllo "
            Chk_Categorie_Da_Parametro_Edificio.Text = cl.Str(3136);  //" Per le Categorie usa il parametro di istanza: 'Edificio' "
            toolTip1.SetToolTip(Chk_Categorie_Da_Parametro_Edificio, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3137) + " "));  //" Attivando questa opzione le Categorie saranno gestite rilevando il contenuto del parametro di istanza 'Edificio' "
            Chk_Sub_Categorie_Da_Parametro_Piano.Text = cl.Str(3138);  //" Per le SubCategorie usa il parametro di istanza: 'Piano di riferimento' "
            toolTip1.SetToolTip(Chk_Sub_Categorie_Da_Parametro_Piano, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3139) + " "));  //" Attivando questa opzione le SubCategorie saranno gestite rilevando il contenuto del parametro di istanza 'Piano di riferimento' "
            Chk_Escludi_Nessuna.Text = cl.Str(3140);  //" Esclude il termine 'Nessuna' "
            toolTip1.SetToolTip(Chk_Escludi_Nessuna, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3141) + " "));  //" Attivando questa opzione in presenza di SuperCategorie, Categorie o SubCategorie con il termine 'Nessuna' tale termine sarà escluso "
            Chk_Prefisso_Fasi.Text = cl.Str(3142);  //" Esclude il prefisso 'Demolito' o 'Costruito' nelle fasi "
            toolTip1.SetToolTip(Chk_Prefisso_Fasi, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3143) + " "));  //" Attivando questa opzione in presenza di fasi sarà escluso il prefisso 'Fase: Demolito (nomefase)' oppure 'Fase: Costruito' (nomefase) "
            Gruppo_Computo_Generato.Text = cl.Str(3151); // " Configurazione del file di computo generato ";   
            Gruppo_Computo_Generato_Office.Text = cl.Str(3151); // " Configurazione del file di computo generato ";   
            toolTip1.SetToolTip(Chk_File_Excel, " " + cl.Str(3192) + " ");
            toolTip1.SetToolTip(Chk_File_Word, " " + cl.Str(3193) + " ");
            Chk_File_DCF.Text = cl.Str(3152);  //" File DCF "  
            toolTip1.SetToolTip(Chk_File_DCF, " " + cl.Str(3153) + " ");  //" Genera il computo in formato DCF nativo "
            Chk_File_XPWE.Text = cl.Str(3154);  //" File XPWE "  
            toolTip1.SetToolTip(Chk_File_XPWE, " " + cl.Str(3155) + " ");  //" Genera il computo in formato DCF-XPWE "
            Chk_File_XML.Text = cl.Str(3156);  //" File XML"  
            toolTip1.SetToolTip(Chk_File_XML, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3157) + " "));  //" Genera il computo in formato DcfXml "
            Lbl_Numero_Backup.Text = cl.Str(3158);  //" N° backup del file generato "
            Lbl_Numero_Backup_Office.Text = cl.Str(3158);  //" N° backup del file generato "
            Lbl_Numero_Backup_888SP.Text = cl.Str(3158);  //" N° backup del file generato "
            toolTip1.SetToolTip(Lbl_Numero_Backup, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            toolTip1.SetToolTip(Lbl_Numero_Backup_Office, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            toolTip1.SetToolTip(Lbl_Numero_Backup_888SP, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            toolTip1.SetToolTip(Cmb_Numero_Backup, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            toolTip1.SetToolTip(Cmb_Numero_Backup_Office, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            toolTip1.SetToolTip(Cmb_Numero_Backup_888SP, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            Lbl_File_Generato.Text = cl.Str(3160);  //" Percorso e nome del file generato: "
            Lbl_File_Generato_Office.Text = cl.Str(3160);  //" Percorso e nome del file generato: "
            Lbl_File_Generato_888SP.Text = cl.Str(3160);  //" Percorso e nome del file generato: "
            toolTip1.SetToolTip(Txt_File_Generato, " " + cl.Str(3160) + " ");  //" Percorso e nome del file DCF generato "
            toolTip1.SetToolTip(Txt_File_Generato_Office, " " + cl.Str(3160) + " ");  //" Percorso e nome del file DCF generato "
            toolTip1.SetToolTip(Txt_File_Generato_888SP, " " + cl.Str(3160) + " ");  //" Percorso e nome del file DCF generato "
            toolTip1.SetToolTip(Btn_File_Generato, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3161) + " "));  //" Consente la selezione del percorso e del nome del file DCF generato " 
            toolTip1.SetToolTip(Btn_File_Generato_Office, " " + cl.Str(3161) + " ");  //" Consente la selezione del percorso e del nome del file DCF generato " 
            toolTip1.SetToolTip(Btn_File_Generato_888SP, " " + cl.Str(3161) + " ");  //" Consente la selezione del percorso e del nome del file DCF generato " 
            Btn_Esci.Text = cl.Str(2805);//  " E&sci "   
            Chk_Filtro_MEP.Text = cl.Str(3164);  //" Attiva esclusione filtri MEP "   
            toolTip1.SetToolTip(Chk_Filtro_MEP, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3165) + " "));  //" Attiva la gestione dell'esclusione del compnteggio delle entità lineari MEP"   
            Chk_WBS.Text = cl.Str(3166);  //" Includi la struttura WBS multilivello "  
            toolTip1.SetToolTip(Chk_WBS, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(" " + cl.Str(3167) + " "));  //" Predispone il computo in modalità WBS multilivello\n\nNel caso in cui uno dei parametri di istanza 'WBS......' non sia rilevato nel computo l'analisi si interromperà all'ultimo parametro WBS rilevato "
            Btn_Prosegui.Text = cl.Str(3168);  //" &Prosegui "  
            toolTip1.SetToolTip(Btn_Prosegui, " " + cl.Str(3169) + " ");  //" Prosegue nella computazione della selezione attiva "
            toolTip1.SetToolTip(Btn_Esci, " " + cl.Str(3170) + " ");  //" Annulla la computazione della selezione attiva "
            Chk_Breve.Text = cl.Str(2014);
            Chk_Estesa.Text = cl.Str(2015);
            Chk_Breve_888SP.Text = cl.Str(2014);
            Chk_Estesa_888SP.Text = cl.Str(2015);
            ChkIFC.Text = cl.Str(3196);
            toolTip1.SetToolTip(ChkIFC, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(""));
            ChkArticoli.Text = cl.Str(3197);
            toolTip1.SetToolTip(ChkArticoli, Dichiarazioni_Globali.Visualizza_ToolTips_Lt(""));
            this.LblArticoli.Text = cl.Str(3198);
            this.Btn_Ordinamento.Text = cl.Str(1210);
            // SetForm runs only after all captions are set, because it overwrites the window title
            // and the radio states.
            SetForm();
            Left = rrd.GetXY("XSel");
            Top = rrd.GetXY("YSel");
            FbtnPriMus = false;
            // A missing or unreadable registry value leaves the designer default "1". The
            // exception is ignored.
            try { Cmb_Numero_Backup.Text = Dichiarazioni_Globali.RkParametri.GetValue("Numero di backup", "1").ToString(); } catch { }
            AggiornaEstensioneComputo();
            Chk_Gestione_Categorie.Checked = Dichiarazioni_Globali.Gestione_Wbs;
            Chk_Includi_Tutte_Le_Categorie.Checked = Dichiarazioni_Globali.ElencaValori;
            Chk_Valorizza.Checked = Dichiarazioni_Globali.Valorizza;
            // Each format radio is set only when its stored flag is true. Assigning false to a
            // radio would leave no format selected, so when all three flags are false the designer
            // default, DCF, stays checked.
            if (Dichiarazioni_Globali.Computo_File_DCF == true) Chk_File_DCF.Checked = Dichiarazioni_Globali.Computo_File_DCF;
            if (Dichiarazioni_Globali.Computo_File_XPWE == true) Chk_File_XPWE.Checked = Dichiarazioni_Globali.Computo_File_XPWE;
            if (Dichiarazioni_Globali.Computo_File_XML == true) Chk_File_XML.Checked = Dichiarazioni_Globali.Computo_File_XML;
            Chk_Prefisso_Fasi.Checked = Dichiarazioni_Globali.PrefissoFasi;
            Chk_Escludi_Nessuna.Checked = Dichiarazioni_Globali.EscludiNessuna;
            ChkIFC.Checked = Dichiarazioni_Globali.ParamIFC;
            Chk_Categorie_Da_Parametro_Edificio.Checked = Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio;
            Chk_Sub_Categorie_Da_Parametro_Piano.Checked = Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano;
            Dichiarazioni_Globali.Aggiornamento_Id_Univoci = false;
            Check_Gestione_Selezioni.Checked = Dichiarazioni_Globali.Gestione_Selezioni;
            // The Office group of controls is shown only when the helper executable is found in
            // Prg_Path. Otherwise the DCF group stays visible and an error box explains that the
            // file is missing.
            if (File.Exists(Dichiarazioni_Globali.Prg_Path + "ElvoLor - Office.exe") == true)
            {
                Dichiarazioni_Globali.GeneraOffice = true;
            }
            else
                Dichiarazioni_Globali.GeneraOffice = false;
            License_Manager.Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path);
            if (Dichiarazioni_Globali.GeneraOffice == true)
            {
                Gruppo_Computo_Generato.Visible = false;
                Gruppo_Computo_Generato_888SP.Visible = false;
                Gruppo_Computo_Generato_Office.Visible = true;
                // The Office group takes over the DCF group's position and is brought to the
                // front, because the two groups share the same screen area.
                Gruppo_Computo_Generato_Office.Location = Gruppo_Computo_Generato.Location;
                Gruppo_Computo_Generato_Office.BringToFront();
            }
            else
                MessageBox.Show(this, "Il file:\n\n'" + Dichiarazioni_Globali.Prg_Path + "ElvoLor - Office.exe'\n\npreposto al dialogo con Office non è stato trovato!\n\nSi consiglia di provare a reinstalalre l'applicazione scegliendo 'Ripara' e solo qualora il problema dovesse persistere vogliate conttattare l'assistenza.\n\n" + IO_BIM.Rif_Tel + "\nElvoLor\n" + IO_BIM.Indirizzo_E_Mail, cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
            // When workset value "PP" applies, the output extension follows the workset file name:
            // a name containing ".docx" in any letter case gives .Docx, and anything else gives
            // .Xlsx.
            if (Dichiarazioni_Globali.Workset_LeggiValori("PP") == true)
            {
                if (Dichiarazioni_Globali.Workset_NomeComputoDcf.ToLower().IndexOf(".docx") > -1) Dichiarazioni_Globali.EstensioneFileDiComputoOffice = ".Docx"; else Dichiarazioni_Globali.EstensioneFileDiComputoOffice = ".Xlsx";
            }
            if (Dichiarazioni_Globali.EstensioneFileDiComputoOffice == "") Dichiarazioni_Globali.EstensioneFileDiComputoOffice = ".Xlsx";
            if (Dichiarazioni_Globali.EstensioneFileDiComputoOffice == ".Xlsx") Chk_File_Excel.Checked = true; else Chk_File_Word.Checked = true;
            Cmb_Numero_Backup_Office.Text = Dichiarazioni_Globali.NumeroBackupFileDiComputoOffice.ToString();
            // Multilevel WBS is turned off while DCF is selected. With XPWE stored, WBS is enabled
            // and checked. With XML stored, only the format radio is restored.
            if (Dichiarazioni_Globali.Gestione_Wbs_Multilivello == true)
            {
                if (Chk_File_DCF.Checked == true) Chk_WBS.Checked = false;
                else
                {
                    if (Dichiarazioni_Globali.Computo_File_XML == true) Chk_File_XML.Checked = true; else if (Dichiarazioni_Globali.Computo_File_XPWE == true) { Chk_File_XPWE.Checked = true; Chk_WBS.Enabled = true; Chk_WBS.Checked = true; }
                }
            }
            else
            {
                if (Chk_File_DCF.Checked == true) Chk_WBS.Checked = false; else Chk_WBS.Enabled = true;
            }
            Upg_Controlli();
            // Raised so that restoring Check_Revit_Find does not show its information message.
            // Check_Gestione_Selezioni is then enabled only while Revit Find is on.
            FsetForm = true;
            Check_Revit_Find.Checked = Dichiarazioni_Globali.Revit_Find;
            Check_Revit_Find.Text = Kernel_Lingua.cl.Str(4802);
            toolTip1.SetToolTip(Check_Revit_Find, Kernel_Lingua.cl.Str(4803));
            Check_Gestione_Selezioni.Enabled = Check_Revit_Find.Checked;
            FsetForm = false;
            // The last generated file is put back into both path boxes unless workset value "QQ"
            // applies.
            if (Dichiarazioni_Globali.Workset_LeggiValori("QQ") == false && Dichiarazioni_Globali.UltimoComputoGenerato != "")
            {
                Txt_File_Generato.Text = Dichiarazioni_Globali.UltimoComputoGenerato;
                Txt_File_Generato_Office.Text = Dichiarazioni_Globali.UltimoComputoGenerato;
            }
            // When GestisciIcona returns false the form is closed. The code after this call still
            // runs to the end of Load.
            if (!Dichiarazioni_Globali.GestisciIcona(this, true))
            {
                this.Close();
            }
            // Replaces the WBS state chosen above with the stored flag. If the state changes,
            // ChkWBS_CheckedChanged runs with its licence check and, without ZalviRa_RP_Pro, its
            // prompt.
            Chk_WBS.Checked = Dichiarazioni_Globali.Gestione_Wbs_Multilivello;
            Chk_Breve.Checked = Dichiarazioni_Globali.Stato_Desc_Breve;
            Chk_Estesa.Checked = Dichiarazioni_Globali.Stato_Desc_Estesa;
            LblArticoli.Visible = false;
            this.CmbArticoli.Visible = false;
            // The ordering button is made twice as wide, for example 147 to 294 pixels with the
            // designer width, to fill the space left by the hidden article controls.
            Btn_Ordinamento.Width = Btn_Ordinamento.Width * 2;
            Qta_Capitoli();
            // Quick mode runs the Prosegui logic straight away with no user input and then closes
            // the dialog.
            if (Dichiarazioni_Globali.Qucik_Computo == true)
            {
                this.btnDCF_Click(null, null);
                this.Close();
            }
            Categorie_Da_Parametri();
            GestioneAnteprima();
            // The Word/Excel choice is hidden and Excel is forced. If this changes the check
            // state, Chk_File_Excel_CheckedChanged runs Upg_Controlli once more, so the Office
            // path ends with .XLSX.
            Chk_File_Word.Visible = false;
            Chk_File_Excel.Visible = false;
            Chk_File_Excel.Checked = true;
            TopMost = true;
            Check_Gestione_Selezioni.Visible = true;
            // From here on, the confirmation prompts react to user changes.
            Flag_Caricamento_Dialogo = true;
        }
        /// <summary>
        /// Brings every dependent control up to date after a format, category or WBS change. It
        /// sets the path labels, fills the Office path, and decides from the existing output file
        /// whether Aggiorna is available. It then ties the category controls to
        /// Chk_Gestione_Categorie, applies the workset locks and the preview lock. Many handlers
        /// call it, so it must be safe to run repeatedly.
        /// </summary>
        private void Upg_Controlli()
        {
            // The label shows the selected format in upper case. "Dcf" is used only when no format
            // radio is checked.
            string stp = "Dcf";
            if (this.Chk_File_DCF.Checked) stp = "DCF";
            if (this.Chk_File_XPWE.Checked) stp = "XPWE";
            if (this.Chk_File_XML.Checked) stp = "XML";
            Lbl_File_Generato.Text = cl.Str(3171) + " " + stp + " " + cl.Str(3172);  //" Percorso e nome del file   :  "  
            toolTip1.SetToolTip(Lbl_File_Generato, " " + cl.Str(3160) + " ");
            if (this.Chk_File_Excel.Checked) stp = "XLSX";
            if (this.Chk_File_Word.Checked) stp = "DOCX";
            Lbl_File_Generato_Office.Text = cl.Str(3171) + " " + stp + " " + cl.Str(3172);  //" Percorso e nome del file   :  "  
            toolTip1.SetToolTip(Lbl_File_Generato_Office, " " + cl.Str(3160) + " ");
            Lbl_Numero_Backup.Text = cl.Str(3158) + " " + stp + ":";  //" N° backup del file generato "

            // The Office path is rebuilt before the workset override below, so a "UU" workset name
            // always wins over the computed path.
            AggiornaEstensioneComputo();
            bool stc = false;
            if (Dichiarazioni_Globali.Workset_LeggiValori("UU") == true)
            {
                Txt_File_Generato.Text = Dichiarazioni_Globali.Workset_NomeComputoDcf;
                Txt_File_Generato_888SP.Text = Dichiarazioni_Globali.Workset_NomeComputoDcf;
                Txt_File_Generato_Office.Text = Dichiarazioni_Globali.Workset_NomeComputoDcf;
            }
            string aux5 = "";
            aux5 = Txt_File_Generato.Text.Trim();
            // Aggiorna merges with a previous output, so it needs the file named in
            // Txt_File_Generato to exist. When the file is missing, Aggiorna is disabled and
            // Sostituisci is forced.
            if (File.Exists(aux5) == true) stc = true;
            if (stc == false)
            {
                rB_Aggiorna.Enabled = false;
                lB_Aggiorna.Enabled = false;
                rB_Sostituisci.Enabled = false;
                rB_Sostituisci.Checked = true;
            }
            else
            {
                rB_Aggiorna.Enabled = true;
                lB_Aggiorna.Enabled = true;
            }
            // Sostituisci stays selectable whether or not the file exists.
            rB_Sostituisci.Enabled = true;
            rb_Fase_Livello.Enabled = Chk_Gestione_Categorie.Checked;
            rb_Livello_Fase.Enabled = Chk_Gestione_Categorie.Checked;
            rb_None.Enabled = Chk_Gestione_Categorie.Checked;
            rb_Solo_Fase.Enabled = Chk_Gestione_Categorie.Checked;
            rb_Solo_Livello.Enabled = Chk_Gestione_Categorie.Checked;
            Chk_Includi_Tutte_Le_Categorie.Enabled = Chk_Gestione_Categorie.Checked;
            Lbl_Colloca.Enabled = Chk_Gestione_Categorie.Checked;
            Cmb_Colloca.Enabled = Chk_Gestione_Categorie.Checked;
            // With no prefix the placement combo is disabled. With categories turned off, the
            // no-prefix radio is also forced, which keeps the stored prefix order consistent with
            // the disabled group.
            if (this.rb_None.Checked == true)
            {
                Cmb_Colloca.Enabled = false;
                Lbl_Colloca.Enabled = false;
            }
            else
            {
                if (Chk_Gestione_Categorie.Checked)
                {
                    Cmb_Colloca.Enabled = true;
                    Lbl_Colloca.Enabled = true;
                }
                else
                {
                    Cmb_Colloca.Enabled = false;
                    Lbl_Colloca.Enabled = false;
                    rb_None.Checked = true;
                }
            }
            // When workset value "RR" applies, the output path comes from the workset and cannot
            // be edited, and the backup count is fixed at "9" for both the DCF and Office groups.
            if (Dichiarazioni_Globali.Workset_LeggiValori("RR") == true)
            {
                Txt_File_Generato.Text = Dichiarazioni_Globali.Workset_NomeComputoDcf;
                Cmb_Numero_Backup.Text = "9";
                Cmb_Numero_Backup.Enabled = false;
                Txt_File_Generato.Enabled = false;
                toolTip1.SetToolTip(Lbl_Numero_Backup, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
                Txt_File_Generato_Office.Text = Dichiarazioni_Globali.Workset_NomeComputoDcf;
                Cmb_Numero_Backup_Office.Text = "9";
                Cmb_Numero_Backup_Office.Enabled = false;
                Txt_File_Generato_Office.Enabled = false;
                toolTip1.SetToolTip(Lbl_Numero_Backup_Office, " " + cl.Str(3159) + " ");  //" Numero massimo di copie di backup del file DCF generato (in ordine cronologico)" ;
            }
            // The Office choice takes precedence over the file check above. Excel re-enables
            // Aggiorna even when the DCF path is missing; Word forces Sostituisci and disables
            // Aggiorna.
            if (Chk_File_Excel.Checked)
            {
                Txt_File_Generato_Office.Text = Regex.Replace(Txt_File_Generato_Office.Text, @"\.DOCX", ".XLSX", RegexOptions.IgnoreCase);
                rB_Aggiorna.Enabled = true;
            }
            else
            {
                if (Chk_File_Word.Checked)
                {
                    Txt_File_Generato_Office.Text = Regex.Replace(Txt_File_Generato_Office.Text, @"\.XLSX", ".DOCX", RegexOptions.IgnoreCase);
                    rB_Sostituisci.Checked = true;
                    rB_Aggiorna.Enabled = false;
                }
            }
            Chk_WBS.Enabled = true;
            // This option is always cleared and hidden, so ElencaValori is stored as false
            // whenever btnDCF_Click runs.
            Chk_Includi_Tutte_Le_Categorie.Checked = false;
            Chk_Includi_Tutte_Le_Categorie.Visible = false;
            Chk_Escludi_Nessuna.Enabled = Chk_Gestione_Categorie.Checked;
            // Same preview lock as in SetForm. It applies only once the form is visible.
            if (Dichiarazioni_Globali.Anteprima == true && this.Visible == true)
            {
                rB_Aggiorna.Enabled = false;
                lB_Aggiorna.Enabled = false;
                rB_Sostituisci.Enabled = false;
                lB_Sostituisci.Enabled = false;
            }
        }
        /// <summary>
        /// Fires both when Aggiorna becomes checked and when it becomes unchecked. In either case
        /// it stores "A", and SetForm then re-reads the stored mode.
        /// </summary>
        private void rBAggiorna_CheckedChanged(object sender, EventArgs e)
        {
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetModEsp("A");
            SetForm();
        }
        /// <summary>
        /// Stores "C" on either transition of Sostituisci, then resynchronizes the radios through
        /// SetForm.
        /// </summary>
        private void rBSostituisci_CheckedChanged(object sender, EventArgs e)
        {
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetModEsp("C");
            SetForm();
        }
        /// <summary>
        /// The Prefisso_Fasi enabled state is set before the FsetForm guard, so it also follows
        /// changes made by SetForm. Every order that includes the phase enables it.
        /// </summary>
        private void rbLF_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Livello_Fase.Checked) Chk_Prefisso_Fasi.Enabled = true;
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetTipoEsp("A");
            SetForm();
        }
        private void rbFL_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Fase_Livello.Checked) Chk_Prefisso_Fasi.Enabled = true;
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetTipoEsp("B");
            SetForm();
        }
        /// <summary>
        /// Livello alone carries no phase, so the phase-prefix option is disabled. btnDCF_Click
        /// then stores PrefissoFasi as false, even if the box is still checked.
        /// </summary>
        private void rbSL_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Solo_Livello.Checked) Chk_Prefisso_Fasi.Enabled = false;
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetTipoEsp("P");
            SetForm();
        }
        private void rbSF_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Solo_Fase.Checked) Chk_Prefisso_Fasi.Enabled = true;
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetTipoEsp("F");
            SetForm();
        }
        /// <summary>
        /// Choosing no prefix resets the placement to the plural super-category text and disables
        /// the phase-prefix option. This runs even during SetForm, because the guard comes
        /// afterwards.
        /// </summary>
        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_None.Checked == true)
            {
                Cmb_Colloca.Text = cl.TestoSuper_Categorie;
                Chk_Prefisso_Fasi.Enabled = false;
            }
            if (FsetForm == true) return;
            Dichiarazioni_Globali.SetTipoEsp("N");
            SetForm();
        }
        /// <summary>
        /// Marks the export mode "U" and closes the dialog. FormClosing then stores "U" again,
        /// because FbtnPriMus is still false.
        /// </summary>
        void btnChiudi_Click(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.SetModEsp("U");
            Close();
        }
        /// <summary>
        /// Preview mode only. The Office output is sent to a fixed file in Prg_Path, named by
        /// cl.Str(1982) with the current extension and written in upper case; for example Excel
        /// gives a path ending in ".XLSX". Any previous preview file is deleted, and a failed
        /// delete is ignored. The path, backup count and export mode are then locked, with
        /// Sostituisci forced and the backup count set to "1".
        /// </summary>
        private void GestioneAnteprima()
        {
            if (Dichiarazioni_Globali.Anteprima == false) return;
            string Est = "";
            if (this.Chk_File_Excel.Checked == true) Est = ".Xlsx"; else Est = ".Docx";
            string Npg = Dichiarazioni_Globali.Prg_Path + cl.Str(1982) + Est;
            Npg = Npg.ToUpper();
            try { if (File.Exists(Npg) == true) File.Delete(Npg); } catch { }
            this.rB_Aggiorna.Enabled = false;
            this.lB_Aggiorna.Enabled = false;
            this.rB_Sostituisci.Enabled = false;
            this.lB_Sostituisci.Enabled = false;
            this.rB_Sostituisci.Checked = true;
            this.Txt_File_Generato_Office.Enabled = false;
            this.Btn_File_Generato_Office.Enabled = false;
            this.Lbl_Numero_Backup_Office.Enabled = false;
            this.Cmb_Numero_Backup_Office.Enabled = false;
            this.Cmb_Numero_Backup_Office.Text = "1";
            this.Txt_File_Generato_Office.Text = Npg;
        }
        /// <summary>
        /// Prosegui. It checks unit conformity and the licence, then copies every choice into
        /// Dichiarazioni_Globali, the registry and the preferences. FbtnPriMus is set just before
        /// Close so that FormClosing keeps the chosen export mode.
        /// </summary>
        void btnDCF_Click(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.TestMisurazione = false;
            TopMost = false;
            // The preview settings are applied again, so the values stored below use the locked
            // preview path.
            GestioneAnteprima();
            // The number of article digits is the length of the combo text, for example "000"
            // gives 3 and "" gives 0. A hidden combo, the normal state after Load, gives -1.
            if (CmbArticoli.Visible == true) Dichiarazioni_Globali.Interi_Decimali_Articolo = CmbArticoli.Text.Trim().Length; else Dichiarazioni_Globali.Interi_Decimali_Articolo = -1;
            // When the unit check returns true, the method returns and the dialog stays open with
            // nothing stored.
            if (KernelMain.Form_Main.New_Test_Conformità_Unita() == true) return;
            Dichiarazioni_Globali.ParamIFC = ChkIFC.Checked;
            // If the licence check fails, the dialog is cancelled through btnChiudi_Click (mode
            // "U"). The error is shown, the units are restored and the licence form opens
            // non-modally.
            if (License_Manager.Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path) == false)
            {
                btnChiudi_Click(null, null);
                MessageBox.Show(this, cl.Str(3181), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                KernelMain.Form_Main.Ripristino_Unita();
                License_Manager.Form_Licenze frmLicenze = new License_Manager.Form_Licenze(false, "");
                frmLicenze.Show();
                return;
            }
            // The description flags are stored only when workset value "SS" does not apply.
            if (Dichiarazioni_Globali.Workset_LeggiValori("SS") == false)
            {
                Dichiarazioni_Globali.Stato_Desc_Breve = Chk_Breve.Checked;
                Dichiarazioni_Globali.Stato_Desc_Estesa = Chk_Estesa.Checked;
            }
            // The path and backup count are stored only when workset value "TT" does not apply.
            // Non-numeric backup text, for example "abc", makes Convert.ToInt32 throw, and the
            // count then falls back to 1. Under "TT", all three backup combos are reset to "1".
            if (Dichiarazioni_Globali.Workset_LeggiValori("TT") == false)
            {
                Dichiarazioni_Globali.UltimoComputoGenerato = Txt_File_Generato_Office.Text;
                try { Dichiarazioni_Globali.NumeroBackupFileDiComputoOffice = System.Convert.ToInt32(Cmb_Numero_Backup_Office.Text); } catch { Cmb_Numero_Backup_Office.Text = "1"; Dichiarazioni_Globali.NumeroBackupFileDiComputoOffice = 1; }
            }
            else
            {
                Cmb_Numero_Backup_Office.Text = "1";
                Cmb_Numero_Backup_888SP.Text = "1";
                Cmb_Numero_Backup.Text = "1";
            }
            Dichiarazioni_Globali.Revit_Find = Check_Revit_Find.Checked;
            Dichiarazioni_Globali.Gestione_Selezioni = Check_Gestione_Selezioni.Checked;
            // The mode comes from the radios as they stand now. If neither radio is checked, the
            // previously stored mode stays.
            if (rB_Aggiorna.Checked == true) Dichiarazioni_Globali.SetModEsp("A");
            if (rB_Sostituisci.Checked == true) Dichiarazioni_Globali.SetModEsp("C");
            // A phase prefix is stored only if the box is both checked and enabled. A checked box
            // that was disabled by Livello alone or by no prefix is stored as false.
            if (Chk_Prefisso_Fasi.Checked == true && Chk_Prefisso_Fasi.Enabled == true) Dichiarazioni_Globali.PrefissoFasi = true; else Dichiarazioni_Globali.PrefissoFasi = false;
            Dichiarazioni_Globali.Valorizza = Chk_Valorizza.Checked;
            Dichiarazioni_Globali.EscludiNessuna = Chk_Escludi_Nessuna.Checked;
            Dichiarazioni_Globali.Indice_Elenco_Wbs_Da_Revit = 0;
            Dichiarazioni_Globali.EstensioneFileDiComputoOffice = "";
            // The price column is chosen by comparing the combo text with five localized captions.
            // If the text matches none of them, Prezzo_CME keeps its earlier value.
            if (CmbPrezzo.Text == cl.Str(621)) Dichiarazioni_Globali.Prezzo_CME = "Prezzo1";
            if (CmbPrezzo.Text == cl.Str(622)) Dichiarazioni_Globali.Prezzo_CME = "Prezzo2";
            if (CmbPrezzo.Text == cl.Str(623)) Dichiarazioni_Globali.Prezzo_CME = "Prezzo3";
            if (CmbPrezzo.Text == cl.Str(624)) Dichiarazioni_Globali.Prezzo_CME = "Prezzo4";
            if (CmbPrezzo.Text == cl.Str(625)) Dichiarazioni_Globali.Prezzo_CME = "Prezzo5";
            string Esti = "";
            if (Chk_File_Excel.Checked)
            {
                Dichiarazioni_Globali.EstensioneFileDiComputoOffice = ".Xlsx";
            }
            else
            {
                Dichiarazioni_Globali.EstensioneFileDiComputoOffice = ".Docx";
            }
            // Multilevel WBS without ZalviRa_RP_Pro stops here. The user may open the web site,
            // Ripristino_Unita runs, and the dialog stays open with nothing further stored.
            if (Esti != ".Dcf" && Dichiarazioni_Globali.ZalviRa_RP_Pro == false && Chk_WBS.Checked == true)
            {
                if (MessageBox.Show(this, cl.Str(3177) + " " + Esti + Environment.NewLine + Environment.NewLine +
                Kernel_Lingua.cl.Str(3178), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (Dichiarazioni_Globali.Codice_Lingua == "it-IT") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false); // Sito WEB italiano
                    if (Dichiarazioni_Globali.Codice_Lingua == "en-GB") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false); // Sito WEB inglese
                    if (Dichiarazioni_Globali.Codice_Lingua == "es-ES") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false);
                    if (Dichiarazioni_Globali.Codice_Lingua == "fr-FR") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false);
                    if (Dichiarazioni_Globali.Codice_Lingua == "de-DE") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false);
                }
                KernelMain.Form_Main.Ripristino_Unita();
                return;
            }
            // The registry writes ignore any exception, so a failed write does not stop the run.
            // AggiornaEstensioneComputo reads "Ultimo progetto computato" back to decide whether
            // "Ultimo file Office generato" can be reused.
            try { Dichiarazioni_Globali.RkParametri.SetValue("Numero di backup", Cmb_Numero_Backup_Office.Text); } catch { }
            try { Dichiarazioni_Globali.RkParametri.SetValue("Ultimo file Office generato", Txt_File_Generato_Office.Text.Trim()); } catch { }
            try
            {
                string aux5 = RRD.Revit.FilePath + RRD.Revit.FileName + Esti;
                Dichiarazioni_Globali.RkParametri.SetValue("Ultimo progetto computato", aux5.Trim());
            }
            catch { }
            // The remaining settings are copied into the globals that the computation and the next
            // Load read.
            Dichiarazioni_Globali.Gestione_Wbs = Chk_Gestione_Categorie.Checked;
            Dichiarazioni_Globali.Gestione_Wbs_Multilivello = Chk_WBS.Checked;
            Dichiarazioni_Globali.ElencaValori = Chk_Includi_Tutte_Le_Categorie.Checked;
            Dichiarazioni_Globali.Computo_File_Xlsx = Chk_File_Excel.Checked;
            Dichiarazioni_Globali.Computo_File_Docx = Chk_File_Word.Checked;
            Dichiarazioni_Globali.Computo_File_DCF = Chk_File_DCF.Checked;
            Dichiarazioni_Globali.Computo_File_XPWE = Chk_File_XPWE.Checked;
            Dichiarazioni_Globali.Computo_File_XML = Chk_File_XML.Checked;
            Dichiarazioni_Globali.Gestione_Filtri_MEP = Chk_Filtro_MEP.Checked;
            FbtnPriMus = true;
            Dichiarazioni_Globali.Destinazione_Categoria = Cmb_Colloca.Text;
            Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio = Chk_Categorie_Da_Parametro_Edificio.Checked;
            Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano = Chk_Sub_Categorie_Da_Parametro_Piano.Checked;
            Close();
        }
        /// <summary>
        /// Opens the save dialog for the DCF, XPWE or XML output, unless workset value "VV" fixes
        /// the path. In that case only an information message is shown.
        /// </summary>
        private void BtnFileDCF_Click(object sender, EventArgs e)
        {
            if (Dichiarazioni_Globali.Workset_LeggiValori("VV") == true)
            {
                MessageBox.Show(this, cl.Str(3182), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string mfn = Txt_File_Generato.Text.Trim();
            // The initial folder is the text before the last backslash, for example
            // "C:\Lavori\a.dcf" gives "C:\Lavori". A path with no backslash makes Substring throw,
            // and the exception is ignored.
            if (mfn != "") { try { SalvaFileDcf.InitialDirectory = mfn.Substring(0, mfn.LastIndexOf(@"\")); } catch { } }
            SalvaFileDcf.FileName = mfn;
            // Filter and title follow the selected format. XML is used when neither DCF nor XPWE
            // is checked.
            if (this.Chk_File_DCF.Checked)
            {
                SalvaFileDcf.Filter = "Document Computation Format (*.Dcf)|*.Dcf";
                SalvaFileDcf.Title = cl.Str(3183);  //" Selezionare il file DCF da generare "
            }
            else
            {
                if (this.Chk_File_XPWE.Checked)
                {
                    SalvaFileDcf.Filter = cl.Str(3184); //"Exchange Format E16 (*.xpwe)|*.xpwe";
                    SalvaFileDcf.Title = cl.Str(3185);  //" Selezionare il file XPWE da generare "
                }
                else
                {
                    SalvaFileDcf.Filter = cl.Str(3186); //"Extensible Markup Language (*.xml)|*.xml";
                    SalvaFileDcf.Title = cl.Str(3187);  //" Selezionare il file XML (DcfXml) da generare "
                }
            }
            // The dialog result is not checked. Only a non-empty FileName is copied back into the
            // path box.
            SalvaFileDcf.ShowDialog();
            if (SalvaFileDcf.FileName != "") Txt_File_Generato.Text = SalvaFileDcf.FileName;
        }
        /// <summary>
        /// After loading, checking the Edificio option asks for confirmation with No as the default
        /// button. Answering No clears the box, which runs this handler again with Checked false
        /// and therefore without a prompt.
        /// </summary>
        private void Chk_Categorie_Da_Parametro_Edificio_CheckedChanged(object sender, EventArgs e)
        {
            if (Flag_Caricamento_Dialogo == true)
            {
                if (Chk_Categorie_Da_Parametro_Edificio.Checked == true)
                {
                    if (MessageBox.Show(this, cl.Str(3188), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        Chk_Categorie_Da_Parametro_Edificio.Checked = false;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Same confirmation rule as the Edificio option, for the reference-floor parameter of
        /// sub-categories.
        /// </summary>
        private void Chk_Sub_Categorie_Da_Parametro_Piano_CheckedChanged(object sender, EventArgs e)
        {
            if (Flag_Caricamento_Dialogo == true)
            {
                if (Chk_Sub_Categorie_Da_Parametro_Piano.Checked == true)
                {
                    if (MessageBox.Show(this, cl.Str(3189), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        Chk_Sub_Categorie_Da_Parametro_Piano.Checked = false;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Nothing happens during a measurement test. Otherwise the licence is checked first, with
        /// the same failure path as btnDCF_Click, and the dependent controls are refreshed before
        /// the WBS restriction is applied.
        /// </summary>
        void ChkWBS_CheckedChanged(object sender, EventArgs e)
        {
            if (Dichiarazioni_Globali.TestMisurazione == true) return;
            if (License_Manager.Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path) == false)
            {
                btnChiudi_Click(null, null);
                MessageBox.Show(this, cl.Str(3181), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
                KernelMain.Form_Main.Ripristino_Unita();
                License_Manager.Form_Licenze frmLicenze = new License_Manager.Form_Licenze(false, "");
                frmLicenze.Show();
                return;
            }
            Upg_Controlli();
            // Without ZalviRa_RP_Pro the box is cleared before asking. That re-enters this
            // handler with Checked false, so the prompt appears only once. Answering Yes closes
            // and disposes the dialog.
            if (Chk_WBS.Checked && Dichiarazioni_Globali.ZalviRa_RP_Pro == false)
            {
                this.Chk_WBS.Checked = false;
                if (MessageBox.Show(this, cl.Str(3190), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (Dichiarazioni_Globali.Codice_Lingua == "it-IT") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false); // Sito WEB italiano
                    if (Dichiarazioni_Globali.Codice_Lingua == "en-GB") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false); // Sito WEB inglese
                    if (Dichiarazioni_Globali.Codice_Lingua == "es-ES") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false);
                    if (Dichiarazioni_Globali.Codice_Lingua == "fr-FR") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false);
                    if (Dichiarazioni_Globali.Codice_Lingua == "de-DE") Dichiarazioni_Globali.ApriSitoWebGenerale(this, "https://www.listino-prezzi.example/", false);
                    this.Close();
                    this.Dispose();
                }
            }
        }
        /// <summary>
        /// Both the radio being cleared and the radio being selected fire their handler, so each
        /// format switch refreshes the controls twice and reapplies the preview lock after each
        /// refresh.
        /// </summary>
        private void ChkFileDCF_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            GestioneAnteprima();
        }
        private void ChkFileXPWE_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            GestioneAnteprima();
        }
        private void ChkFileXML_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
            GestioneAnteprima();
        }
        /// <summary>
        /// Fills the Office path box. If the registry's "Ultimo progetto computato" differs from
        /// the current project path plus ".XLSX" or ".DOCX", that project path is used; if they
        /// match, the stored last Office file is reused. The extension is then swapped to match the
        /// selected format without regard to case. For example "C:\P\Casa.docx" with Excel selected
        /// becomes "C:\P\Casa.XLSX".
        /// </summary>
        private void AggiornaEstensioneComputo()
        {
            string stt = "DCF";
            string ptc = "";
            stt = "XLSX";
            if (this.Chk_File_Excel.Checked) stt = "XLSX";
            if (this.Chk_File_Word.Checked) stt = "DOCX";
            ptc = RRD.Revit.FilePath + RRD.Revit.FileName + "." + stt;
            // GetValue returns "" when the key is missing, so a first run always takes the
            // project-based path.
            if (Dichiarazioni_Globali.RkParametri.GetValue("Ultimo progetto computato", "").ToString() != ptc)
            {
                Txt_File_Generato_Office.Text = ptc.Trim();
            }
            else
            {
                Txt_File_Generato_Office.Text = Dichiarazioni_Globali.RkParametri.GetValue("Ultimo file Office generato", "").ToString();
            }
            if (this.Chk_File_Excel.Checked)
            {
                Txt_File_Generato_Office.Text = Regex.Replace(Txt_File_Generato_Office.Text, @"\.DOCX", ".XLSX", RegexOptions.IgnoreCase);
            }
            else
                if (this.Chk_File_Word.Checked) Txt_File_Generato_Office.Text = Regex.Replace(Txt_File_Generato_Office.Text, @"\.XLSX", ".DOCX", RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Nothing happens during a measurement test. If filters are stored as active and the user
        /// clears the enabled box, a confirmation with No as the default appears. No re-checks the
        /// box, and that second change does not match the condition, so no prompt follows.
        /// </summary>
        private void ChkFiltroMEP_CheckedChanged(object sender, EventArgs e)
        {
            if (Dichiarazioni_Globali.TestMisurazione == true) return;
            if (Dichiarazioni_Globali.Gestione_Filtri_MEP == true && Chk_Filtro_MEP.Enabled == true && Chk_Filtro_MEP.Checked == false)
            {
                if (MessageBox.Show(this, cl.Str(3191), cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    Chk_Filtro_MEP.Checked = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Runs on every way of closing: Prosegui, Esci, the window's close button, or a Close
        /// called from Load or other handlers. The position is always saved. Unless Prosegui
        /// finished, export mode "U" is stored.
        /// </summary>
        private void Form_Sel_Cmpt_FormClosing(object sender, FormClosingEventArgs e)
        {
            rrd.SetXY("XSel", Left);
            rrd.SetXY("YSel", Top);
            RRD.SalvaPreferenze();
            if (FbtnPriMus == false) Dichiarazioni_Globali.SetModEsp("U");
        }
        /// <summary>
        /// Suppressed while FsetForm is raised during Load. A user change shows an information
        /// message for the new state. Clearing the box also clears Check_Gestione_Selezioni, whose
        /// handler then resets Gestione_Selezioni.
        /// </summary>
        private void Check_Revit_Find_CheckedChanged(object sender, EventArgs e)
        {
            if (FsetForm == true) return;
            this.Check_Gestione_Selezioni.Enabled = this.Check_Revit_Find.Checked;
            if (Check_Revit_Find.Checked == true)
            {
                string St6 = Kernel_Lingua.cl.Str(4800);
                MessageBox.Show(this, St6, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string St6 = Kernel_Lingua.cl.Str(4801);
                MessageBox.Show(this, St6, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Check_Gestione_Selezioni.Checked = false;
            }
        }
        /// <summary>
        /// The Office counterpart of BtnFileDCF_Click. It is blocked by workset value "ZZ" and
        /// filters on .xlsx or .docx according to the Excel radio. A non-empty choice is also
        /// stored at once as UltimoComputoGenerato.
        /// </summary>
        private void Btn_File_Generato_Office_Click(object sender, EventArgs e)
        {
            if (Dichiarazioni_Globali.Workset_LeggiValori("ZZ") == true)
            {
                MessageBox.Show(this, cl.Str(3182), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string mfn = Txt_File_Generato_Office.Text.Trim();
            // Same folder extraction as the DCF picker. A path with no backslash throws, and the
            // exception is ignored.
            if (mfn != "") { try { SalvaFileDcf.InitialDirectory = mfn.Substring(0, mfn.LastIndexOf(@"\")); } catch { } }
            SalvaFileDcf.FileName = mfn;
            if (Chk_File_Excel.Checked == true)
            {
                SalvaFileDcf.Filter = "File Excel (*.xlsx)|*.xlsx";
                SalvaFileDcf.Title = cl.Str(3194);
            }
            else
            {
                SalvaFileDcf.Filter = "File Word (*.docx)|*.docx";
                SalvaFileDcf.Title = cl.Str(3195);
            }
            SalvaFileDcf.ShowDialog();
            if (SalvaFileDcf.FileName != "")
            {
                Txt_File_Generato_Office.Text = SalvaFileDcf.FileName;
                Dichiarazioni_Globali.UltimoComputoGenerato = this.Txt_File_Generato_Office.Text;
            }
        }
        /// <summary>
        /// Switching between Excel and Word rebuilds the Office path and swaps its extension
        /// through Upg_Controlli.
        /// </summary>
        private void Chk_File_Excel_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }
        private void Chk_File_Word_CheckedChanged(object sender, EventArgs e)
        {
            Upg_Controlli();
        }

        private void Btn_File_Generato_888SP_Click(object sender, EventArgs e)
        {
            if (Dichiarazioni_Globali.Workset_LeggiValori("KK") == true)
            {
                MessageBox.Show(this, cl.Str(3182), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string mfn = Txt_File_Generato_888SP.Text.Trim();
            if (mfn != "") { try { SalvaFileDcf.InitialDirectory = mfn.Substring(0, mfn.LastIndexOf(@"\")); } catch { } }
            SalvaFileDcf.FileName = mfn;
            {
                SalvaFileDcf.Filter = "File 888SP (*.mxdb)|*.mxdb";
                SalvaFileDcf.Title = "Select file DB 888SP (mxdb)";
            }
            SalvaFileDcf.ShowDialog();
            if (SalvaFileDcf.FileName != "")
            {
                Txt_File_Generato_888SP.Text = SalvaFileDcf.FileName;
            }
            Upg_Controlli();
        }
        /// <summary>
        /// After loading, checking the IFC option shows an information message. Clearing it is
        /// silent.
        /// </summary>
        private void ChkIFC_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkIFC.Checked == true && Flag_Caricamento_Dialogo == true) MessageBox.Show(Kernel_Lingua.cl.Str(1238), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void Btn_Ordinamento_Click(object sender, EventArgs e)
        {
            Ordinamento.Form_Ordinamento frmOrdinamento = new Ordinamento.Form_Ordinamento();
            frmOrdinamento.ShowDialog();
        }
        /// <summary>
        /// A new placement level changes which parameter options are allowed.
        /// </summary>
        private void Cmb_Colloca_SelectedIndexChanged(object sender, EventArgs e)
        {
            Categorie_Da_Parametri();
        }
        /// <summary>
        /// The placement level excludes the parameter of the same level. Categorie disables and
        /// clears Edificio, Sub Categorie disables and clears Piano, and Super Categorie allows
        /// both. Both the Italian literals and the singular and plural localized texts are
        /// accepted, since the text can come from the designer, the item list, rbNone or a saved
        /// value. Text matching none of them leaves both options as they are.
        /// </summary>
        private void Categorie_Da_Parametri()
        {
            if (Chk_Gestione_Categorie.Checked)
            {
                if (Cmb_Colloca.Text == "Super Categorie" || Cmb_Colloca.Text == "Super Categoria" || Cmb_Colloca.Text == cl.TestoSuper_Categorie || Cmb_Colloca.Text == cl.TestoSuper_Categoria)
                {
                    Chk_Categorie_Da_Parametro_Edificio.Enabled = true;
                    Chk_Sub_Categorie_Da_Parametro_Piano.Enabled = true;
                }
                else if (Cmb_Colloca.Text == "Categorie" || Cmb_Colloca.Text == "Categoria" || Cmb_Colloca.Text == cl.TestoCategorie || Cmb_Colloca.Text == cl.TestoCategoria)
                {
                    Chk_Categorie_Da_Parametro_Edificio.Enabled = false;
                    Chk_Categorie_Da_Parametro_Edificio.Checked = false;
                    Chk_Sub_Categorie_Da_Parametro_Piano.Enabled = true;
                }
                else if (Cmb_Colloca.Text == "Sub Categorie" || Cmb_Colloca.Text == "Sub Categoria" || Cmb_Colloca.Text == cl.TestoSub_Categorie || Cmb_Colloca.Text == cl.TestoSub_Categoria)
                {
                    Chk_Sub_Categorie_Da_Parametro_Piano.Enabled = false;
                    Chk_Sub_Categorie_Da_Parametro_Piano.Checked = false;
                    Chk_Categorie_Da_Parametro_Edificio.Enabled = true;
                }
            }
            else
            {
                Chk_Categorie_Da_Parametro_Edificio.Enabled = false;
                Chk_Sub_Categorie_Da_Parametro_Piano.Enabled = false;
                Chk_Categorie_Da_Parametro_Edificio.Checked = false;
                Chk_Sub_Categorie_Da_Parametro_Piano.Checked = false;
            }
        }
        /// <summary>
        /// Turning categories on resets the placement to super categories. Upg_Controlli runs
        /// before Categorie_Da_Parametri, because it may force the no-prefix radio, which rewrites
        /// the placement text that Categorie_Da_Parametri then reads.
        /// </summary>
        private void Chk_Gestione_Categorie_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_Gestione_Categorie.Checked) Cmb_Colloca.Text = cl.TestoSuper_Categoria;
            Upg_Controlli();
            Categorie_Da_Parametri();
        }
        /// <summary>
        /// The global is updated at once, not at Prosegui, and the article-digit combo and its
        /// label follow the checkbox.
        /// </summary>
        void ChkArticoli_CheckedChanged(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.Computa_Articoli = ChkArticoli.Checked;
            CmbArticoli.Enabled = Dichiarazioni_Globali.Computa_Articoli;
            LblArticoli.Enabled = Dichiarazioni_Globali.Computa_Articoli;
        }
        /// <summary>
        /// Opens the chapter management dialog modally and then calls Qta_Capitoli.
        /// </summary>
        void Btn_Capitoli_Click(object sender, EventArgs e)
        {
            GestioneCapitoli.Form_Gestione_Capitoli c = new GestioneCapitoli.Form_Gestione_Capitoli();
            c.ShowDialog();
            Qta_Capitoli();
        }

        void Qta_Capitoli()
        {
        }
        /// <summary>
        /// After loading, clearing Valorizza asks for confirmation with No as the default. No
        /// re-checks the box, which runs the handler again with Checked true, so no second prompt
        /// appears.
        /// </summary>
        private void ChkImporti_CheckedChanged(object sender, EventArgs e)
        {
            if (Flag_Caricamento_Dialogo == true)
            {
                if (Chk_Valorizza.Checked == false)
                {
                    if (MessageBox.Show(this, "Attenzione|\n\nLa disattivazione di questa opzione fa in modo che il computo generato NON CONTENGA ALCUN IMPORTO!\n\nEsso sarà quantificato ma non valorizzato. (Totale = 0 €uro)\n\nConfermate questa scelta?",
                    cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        Chk_Valorizza.Checked = true;
                        return;
                    }
                }
            }
        }

        private void Chk_Includi_Tutte_Le_Categorie_Click(object sender, EventArgs e)
        {
        }

        private void Chk_Prefisso_Fasi_Click(object sender, EventArgs e)
        {

        }

        private void Chk_Escludi_Nessuna_Click(object sender, EventArgs e)
        {

        }

        private void Cmb_Colloca_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// When VerRevit is above 2024, the stored flag is off and the user checks the box, a
        /// prompt asks whether to stop and save the project first. VerRevit must be numeric text,
        /// because Convert.ToInt32 throws a FormatException otherwise.
        /// </summary>
        private void Check_Gestione_Selezioni_CheckedChanged(object sender, EventArgs e)
        {
            if (System.Convert.ToInt32(KernelMain.Form_Main.Revit.VerRevit) > 2024 && Dichiarazioni_Globali.Gestione_Selezioni == false && this.Check_Gestione_Selezioni.Checked == true)
            {
                if (MessageBox.Show(this, "Questa opzione consentirà la generazione o l'aggiornamento dei filtri di selezione in Revit delle entità computate e incluse nelle misurazioni del computo generato e aventi 'Id univoci negativi' e riguardanti esclusivamente le entità computate su 'RigoSingolo' (@Count, @SumC o @SumE)\n\nEssi resteranno sempre riselezionabili nel tempo, anche qualora non si disponga dell'applicazione installata e saranno elencati e selezionabili direttamente nella lista dei gruppi dei filtri di selezione Revit archiviati, quindi salvati e inclusi nel progetto attivo!\n\nATTENZIONE!\n\nPrima di proseguire si consiglia il salvataggio del progetto in Revit!\n\nDesiderate uscire e salvare il prgetto Revit in questo istante?", cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    MessageBox.Show(this, "Salvare il progetto e riavviare la computazione (questa opzione sarà riproposta già attiva)", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On Yes, all settings are stored as in btnDCF_Click, with Gestione_Selezioni
                    // set to true and the mode set to "U", and the dialog closes. At the next Load
                    // the box is restored as checked while the flag is already true, so the prompt
                    // does not appear again.
                    Dichiarazioni_Globali.Gestione_Selezioni = true;
                    Dichiarazioni_Globali.Interi_Decimali_Articolo = CmbArticoli.Text.Trim().Length;
                    Dichiarazioni_Globali.ParamIFC = ChkIFC.Checked;
                    Dichiarazioni_Globali.Gestione_Wbs = Chk_Gestione_Categorie.Checked;
                    Dichiarazioni_Globali.Gestione_Wbs_Multilivello = Chk_WBS.Checked;
                    Dichiarazioni_Globali.ElencaValori = Chk_Includi_Tutte_Le_Categorie.Checked;
                    Dichiarazioni_Globali.Computo_File_DCF = Chk_File_DCF.Checked;
                    Dichiarazioni_Globali.Computo_File_XPWE = Chk_File_XPWE.Checked;
                    Dichiarazioni_Globali.Computo_File_XML = Chk_File_XML.Checked;
                    Dichiarazioni_Globali.Gestione_Filtri_MEP = Chk_Filtro_MEP.Checked;
                    Dichiarazioni_Globali.Destinazione_Categoria = Cmb_Colloca.Text;
                    Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio = Chk_Categorie_Da_Parametro_Edificio.Checked;
                    Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano = Chk_Sub_Categorie_Da_Parametro_Piano.Checked;
                    Dichiarazioni_Globali.SetModEsp("U");
                    this.Close();
                    this.Close();
                }
            }
            // Clearing the box resets the stored flag at once. Checking it without a prompt leaves
            // the flag for btnDCF_Click to store.
            if (Check_Gestione_Selezioni.Checked == false) Dichiarazioni_Globali.Gestione_Selezioni = false;
        }
    }
}
