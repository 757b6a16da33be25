using System;
using System.Linq;
using Microsoft.VisualBasic;

namespace KernelMisurazioni {
    public partial class Form_Misurazioni_Dcl : System.Windows.Forms.Form {

        private void Lbl_Evidenzia_Click(object sender, System.EventArgs e)
        {
            if (Tipo != 'A')
            {
                System.Windows.Forms.MessageBox.Show(this, "Questa funzione è disponibile esclusivamente in 'Archvio misurazioni'", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            int Riga = 0;

            try
            {
                Riga = GridFormule.SelectedCells[1].RowIndex;
            }
            catch
            {
            }

            if (Riga == 0)
            {
                System.Windows.Forms.MessageBox.Show(this, "Non esistono misurazioni selezionate da 'Evidenziare' nell'ambiente grafico.", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            var NuovoTesto = GridFormule[IDX_COL_IDFRM, Riga].Value.ToString().Trim();
            string Testo = "";
            string Appoggio = "";
            int Contatore = -1;
            int i = 0;

            // Elimina entità selezionate precedentemente
            System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> Rrd_Global_GetElementIds = new System.Collections.Generic.List<Autodesk.Revit.DB.ElementId>();
            KernelDichiarazioni.RRD.Revit.UIDoc.Selection.SetElementIds(Rrd_Global_GetElementIds);
            System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> OggettiSelezionati = new System.Collections.Generic.List<Autodesk.Revit.DB.ElementId>();

            try
            {

                if (GridFormule[IDX_COL_STI, Riga].Value.ToString().Trim() == "M") // Evidenziato un materiale
                {
                    var Nome_Formula = GridFormule[IDX_COL_NOME, Riga].Value.ToString().Trim();
                    if (Nome_Formula != "")
                    {
                        Nome_Formula = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(Nome_Formula);
                        if (Nome_Formula != "")
                        {
                            var id = Convert.ToInt32(Nome_Formula);
                            if (id > 0)
                            {
                                var Id_Materiale = new Autodesk.Revit.DB.ElementId(id);
                                KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_Entita_Associate = false;
                                KernelDichiarazioni.Dichiarazioni_Globali.Visualizza_Entita_Non_Associate = false;
                                KernelMain.Form_Main.Selezione_Globale(false, false);
                                bool Attiva_ProgressBar = false;
                                if (KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().Count > 100)
                                    Attiva_ProgressBar = true;

                                if (KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().Count > 0)
                                {
                                    System.Windows.Forms.ProgressBar Avanzamento = null;
                                    System.Windows.Forms.Form FrmAvanzamento = null;
                                    if (Attiva_ProgressBar == true)
                                    {
                                        if (System.Windows.Forms.MessageBox.Show("Saranno esaminate " + KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().Count.ToString() + " istanze Revit verificando la presenza del materiale selezionato in ciascuna di esse.\n\nQuesta procedura in funzione della quantità di elementi e materiali nel progetto da confrontare potrebbe durare anche alcuni minuti!\n\nDesiderate proseguire comunque?", Kernel_Lingua.cl.Str(102), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                                            return;

                                        FrmAvanzamento = new Kernel.Form_Progress_Bar();
                                        FrmAvanzamento.Text = "Attendere - Scansione materiali assegnati e presenti nella entità della vista attiva in corso!";

                                        Avanzamento = FrmAvanzamento.Controls[0] as System.Windows.Forms.ProgressBar;
                                        Avanzamento.Minimum = 0;
                                        Avanzamento.Maximum = KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds().Count;
                                        Avanzamento.Value = 1;
                                        Avanzamento.Step = 1;
                                        FrmAvanzamento.Show();
                                        FrmAvanzamento.TopMost = true;
                                    }

                                    var Rrd_Global_GetEl1 = KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds();
                                    KernelDichiarazioni.RRD.Revit.UIDoc.Selection.SetElementIds(Rrd_Global_GetElementIds);

                                    string SeProgetto = Kernel_Lingua.cl.Str(1775);
                                    string SeElementi = "";
                                    string SeMateriali = Kernel_Lingua.cl.Str(1892);
                                    int NumMaterie = 0;
                                    int i1 = 0;

                                    int N_Materiali = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc).OfClass(typeof(Autodesk.Revit.DB.Material)).GetElementCount();
                                    System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> Rrd_Global_GetElementIds2 = new System.Collections.Generic.List<Autodesk.Revit.DB.ElementId>();
                                    foreach (Autodesk.Revit.DB.ElementId ElId in Rrd_Global_GetEl1)
                                    {
                                        if (Attiva_ProgressBar == true && Avanzamento != null)
                                            KernelMain.Form_Main.Aggiorna_Progress_Bar(Avanzamento, FrmAvanzamento);

                                        if (ElId != null)
                                        {
                                            Rrd_Global_GetElementIds2.Clear();
                                            Rrd_Global_GetElementIds2.Add(ElId);
                                            KernelDichiarazioni.RRD.Revit.UIDoc.Selection.SetElementIds(Rrd_Global_GetElementIds2);
                                            try
                                            {
                                                Autodesk.Revit.DB.Element Element = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(ElId);
                                                if (Element != null)
                                                    TipoEnt = KernelDichiarazioni.RRD_Revit.CalcCat(Element);
                                            }
                                            catch
                                            {
                                                TipoEnt = "";
                                            }

                                            var Menu_VS = Frm_Mis_MenuVarStrip_Popup(MenuVarStrip, SeProgetto, 'F', SeMateriali, SeElementi, TipoEnt, false);
                                            NumMaterie = Menu_VS.Items.Count;
                                            try
                                            {
                                                if (NumMaterie > 0)
                                                {
                                                    Appoggio = "";
                                                    i1 = 0;
                                                    while (i1 < NumMaterie)
                                                    {
                                                        Appoggio = Menu_VS.Items[i1].Text.Trim();
                                                        if (Appoggio.Length > 2)
                                                        {
                                                            if (Appoggio.Substring(0, 3) != "---" && Appoggio.Contains(Nome_Formula))
                                                            {
                                                                OggettiSelezionati.Add(ElId);
                                                                i1 = NumMaterie;
                                                            }
                                                        }
                                                        i1++;
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }

                                    if (Attiva_ProgressBar == true && FrmAvanzamento != null)
                                    {
                                        FrmAvanzamento.Close();
                                        FrmAvanzamento.Dispose();
                                    }
                                }
                            }
                        }
                    }

                    KernelDichiarazioni.RRD.Revit.UIDoc.Selection.SetElementIds(Rrd_Global_GetElementIds);
                }
                else
                {
                    while (i <= KernelDichiarazioni.Dichiarazioni_Globali.MaxCmpt)
                    {
                        if (KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdFrm.ToString() == NuovoTesto) // se è lo stesso IDFormula nella griglia
                        {
                            Testo = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].IdEnt.Trim();
                            Appoggio = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[i].TipoEnt.Trim();
                            if (Appoggio.ToLower() == "solette")
                                Appoggio = "Pavimenti";
                            if (Appoggio.ToLower() == "tubazione")
                                Appoggio = "Tubazioni";
                            if (int.TryParse(Testo, out Contatore))
                            {
                                Autodesk.Revit.DB.ElementId eid = new Autodesk.Revit.DB.ElementId(Contatore);
                                OggettiSelezionati.Add(eid);
                                eid = null;
                            }
                            else
                            {
                                // Se non è un numero cerco per nome
                                var collector = default(Autodesk.Revit.DB.FilteredElementCollector);
                                collector = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc);

                                System.Collections.Generic.IEnumerable<Autodesk.Revit.DB.Element> SenzaDoppi = from elem in collector.WhereElementIsNotElementType().WherePasses(new Autodesk.Revit.DB.LogicalOrFilter(new Autodesk.Revit.DB.ElementIsElementTypeFilter(false), new Autodesk.Revit.DB.ElementIsElementTypeFilter(true)))
                                                                                                                                .ToElements()
                                                                                                                                select elem;

                                SenzaDoppi = SenzaDoppi.Distinct();
                                int Test1 = 0;
                                int Test2 = 0;
                                foreach (var currentElement in SenzaDoppi)
                                {
                                    try
                                    {
                                        if (currentElement != null)
                                        {
                                            if (Appoggio.ToLower().Trim() == "locali")
                                            {
                                                // locale
                                                if (currentElement is Autodesk.Revit.DB.Architecture.Room)
                                                {
                                                    var Leg = currentElement as Autodesk.Revit.DB.Architecture.Room;
                                                    var Appo = Leg.Name.ToString().Trim();
                                                    if (Appo.Contains(Leg.Number.ToString()))
                                                        Appo = Appo.Substring(0, Appo.Length - Leg.Number.Length).Trim();
                                                    if (Appo != "")
                                                    {
                                                        Appo = Appo.Replace("\r\n", " ");
                                                        Appo = Appo.Replace("\n\r", " ");
                                                        Appo = Appo.Replace("\n\n", " ");
                                                        Appo = Appo.Replace("\n", " ");
                                                        Appo = Appo.Replace("\r", "");
                                                        Appo = Appo.Replace("\t", " ");
                                                    }

                                                    Appo = Appo.Trim();
                                                    if (Testo.Trim().ToLower() == ("Locali: " + Appo).ToLower())
                                                    {
                                                        OggettiSelezionati.Add(currentElement.Id);
                                                    }
                                                }
                                            }
                                            else if (Appoggio.ToLower().Trim() == "vani")
                                            {
                                                // vano
                                                if (currentElement is Autodesk.Revit.DB.Mechanical.Space)
                                                {
                                                    var Leg = currentElement as Autodesk.Revit.DB.Mechanical.Space;
                                                    var Appo = Leg.Name.ToString().Trim();
                                                    if (Appo.Contains(Leg.Number.ToString()))
                                                        Appo = Appo.Substring(0, Appo.Length - Leg.Number.Length).Trim();
                                                    if (Appo != "")
                                                    {
                                                        Appo = Appo.Replace("\r\n", " ");
                                                        Appo = Appo.Replace("\n\r", " ");
                                                        Appo = Appo.Replace("\n\n", " ");
                                                        Appo = Appo.Replace("\n", " ");
                                                        Appo = Appo.Replace("\r", "");
                                                        Appo = Appo.Replace("\t", " ");
                                                    }

                                                    Appo = Appo.Trim();
                                                    if (Testo.Trim().ToLower() == ("Vani: " + Appo).ToLower())
                                                    {
                                                        OggettiSelezionati.Add(currentElement.Id);
                                                    }
                                                }
                                            }
                                            else if (currentElement.Category != null)
                                            {
                                                if (Appoggio == "Linee") // cerca tra le linee modello o linee dettaglio
                                                {
                                                    if (currentElement.Name.ToLower() == "linee modello" || currentElement.Name.ToLower() == "linee di modello")
                                                    {
                                                        if (currentElement.Category.Name.ToLower() == Appoggio.ToLower().Trim())
                                                        {

                                                            // Stile di linea: Sostitutivo
                                                            Testo = Testo.Replace("Linee di modello", "Linee Modello");
                                                            if (Testo.ToLower().Contains(currentElement.Name.ToLower()) == true)
                                                            {
                                                                string LineStyle = "";
                                                                foreach (Autodesk.Revit.DB.Parameter Parametro in currentElement.Parameters)
                                                                {
                                                                    if (Parametro.Definition.Name.ToLower() == "estilo de línea")
                                                                    {
                                                                        LineStyle = Parametro.AsValueString();
                                                                        break;
                                                                    }
                                                                    else if (Parametro.Definition.Name.ToLower() == "stile di linea") // ita
                                                                    {
                                                                        LineStyle = Parametro.AsValueString();
                                                                        break;
                                                                    }
                                                                    else if (Parametro.Definition.Name.ToLower() == "line style") // eng us
                                                                    {
                                                                        LineStyle = Parametro.AsValueString();
                                                                        break;
                                                                    }
                                                                    else if (Parametro.Definition.Name.ToLower() == "linienstil") // deu
                                                                    {
                                                                        LineStyle = Parametro.AsValueString();
                                                                        break;
                                                                    }
                                                                    else if (Parametro.Definition.Name.ToLower() == "style de ligne") // fra
                                                                    {
                                                                        LineStyle = Parametro.AsValueString();
                                                                        break;
                                                                    }
                                                                }

                                                                if (LineStyle != "")
                                                                {
                                                                    LineStyle = currentElement.Name + ": " + LineStyle;

                                                                    if (Testo.ToLower() == LineStyle.ToLower())
                                                                    {
                                                                        OggettiSelezionati.Add(currentElement.Id);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (currentElement.Name.ToLower() == "linee dettaglio" || currentElement.Name.ToLower() == "linee di dettaglio")
                                                    {
                                                        if (currentElement.Category.Name.ToLower() == Appoggio.ToLower().Trim() && Testo.ToLower().Contains(currentElement.Name.ToLower()) == true)
                                                        {
                                                            // Stile di linea: Sostitutivo
                                                            string LineStyle = "";
                                                            foreach (Autodesk.Revit.DB.Parameter Parametro in currentElement.Parameters)
                                                            {
                                                                if (Parametro.Definition.Name.ToLower() == "estilo de línea")
                                                                {
                                                                    LineStyle = Parametro.AsValueString();
                                                                    break;
                                                                }
                                                                else if (Parametro.Definition.Name.ToLower() == "stile di linea") // ita
                                                                {
                                                                    LineStyle = Parametro.AsValueString();
                                                                    break;
                                                                }
                                                                else if (Parametro.Definition.Name.ToLower() == "line style") // eng us
                                                                {
                                                                    LineStyle = Parametro.AsValueString();
                                                                    break;
                                                                }
                                                                else if (Parametro.Definition.Name.ToLower() == "linienstil") // deu
                                                                {
                                                                    LineStyle = Parametro.AsValueString();
                                                                    break;
                                                                }
                                                                else if (Parametro.Definition.Name.ToLower() == "style de ligne") // fra
                                                                {
                                                                    LineStyle = Parametro.AsValueString();
                                                                    break;
                                                                }
                                                            }

                                                            if (LineStyle != "")
                                                            {
                                                                LineStyle = currentElement.Name + ": " + LineStyle;

                                                                if (Testo.ToLower() == LineStyle.ToLower())
                                                                {
                                                                    OggettiSelezionati.Add(currentElement.Id);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (currentElement.Category.Name.ToLower() == Appoggio.ToLower().Trim() && Testo.ToLower().Contains(currentElement.Name.ToLower()) == true)
                                                {
                                                    Test1 = currentElement.Name.Trim().Length;
                                                    Test2 = Testo.Trim().Length;
                                                    if (Test1 > 0 && Test2 > 0)
                                                    {
                                                        if (Testo.Substring(Test2 - Test1).Trim().ToLower() == currentElement.Name.Trim().ToLower())
                                                        {
                                                            OggettiSelezionati.Add(currentElement.Id);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            System.Windows.Forms.MessageBox.Show(this, "Errore n° 49:" + ControlChars.Lf + ControlChars.Lf + "Dettaglio dell'errore." + ControlChars.Lf + ControlChars.Lf + "Elemento nullo.", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        System.Windows.Forms.MessageBox.Show(this, "Errore n° 39:" + ControlChars.Lf + ControlChars.Lf + "Dettaglio dell'errore." + ControlChars.Lf + ControlChars.Lf + ex.Message, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    }
                                }

                                collector.Dispose();
                                collector = null;
                            }
                        }

                        i = i + 1;
                    }
                }

                if (OggettiSelezionati.Count > 0)
                {
                    TopMost = false;
                    this.Hide();
                    System.Windows.Forms.Application.DoEvents();
                    KernelDichiarazioni.RRD.Revit.UIDoc.ShowElements(OggettiSelezionati);
                    KernelDichiarazioni.RRD.Revit.UIDoc.Selection.SetElementIds(OggettiSelezionati);
                    Lbl_Evidenzia.Text = "Selez :" + OggettiSelezionati.Count.ToString();
                    toolTip1.SetToolTip(Lbl_Evidenzia, " L'ultima selezione include " + OggettiSelezionati.Count.ToString() + " entità. ");
                    if (KernelDichiarazioni.Dichiarazioni_Globali.MessaggioEvidenzia == false)
                    {
                        KernelDichiarazioni.Dichiarazioni_Globali.MessaggioEvidenzia = true;

                        if (OggettiSelezionati.Count > 1)
                            System.Windows.Forms.MessageBox.Show(this, "Nell'intero progetto corrente sono state selezionate ed evidenziate " + OggettiSelezionati.Count.ToString() + " entità (Istanze).\n\nAttenzione!\n\nAlcune di esse potrebbero non essere visualizzate e visibili nella vista corrente!\n\nQuesto messaggio in questa sessione non sarà più visualizzato.", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        else
                            System.Windows.Forms.MessageBox.Show(this, "Nel progetto corrente è stata selezionata ed evidenziata una sola entità.\n\nAttenzione!\n\nEssa potrebbe non essere visualizzata e visibile nella vista corrente!\n\nQuesto messaggio in questa sessione non sarà più visualizzato.", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }

                    TopMost = true;
                    this.Show();
                    this.Refresh();
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, "Nel progetto attivo non è stato possibile selezionare alcuna entità associata ed utilizzata dalla configurazione della formula selezionata!\n\nNota:\n\nLa formula del criterio di misurazione selezionata potrebbe fare riferimento a una entità (istanza) rimossa dal progetto o semplicemente rimossa dalla associazione all'entità a cui era stata assegnata oppure una o più entità potrebbero essere incluse in file collegati (Link) esterni al progetto Revit corrente.", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

                OggettiSelezionati.Clear();
                OggettiSelezionati = null;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, "Si è verificato un errore durante la selezione delle entità associatate ed utilizzata dalla configurazione della formula selezionata!\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString(), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        // 05-09-15
        private bool VerificaCampo(System.Windows.Forms.TextBox Campo)
        {
            var Risposta = true;
            try
            {
                if (Campo.Text.Trim() == "") // SONO PRESENTI CAMPI VUOTI DA VALUTARE 07-09-15
                    return true;
                KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo = Campo.Text.Trim();
                KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo = 0d;
                bool RelazioniStratigrafiche = false;
                if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula != "")
                {
                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula.Length > Kernel_Lingua.cl.Confronto_Ep_Strati.Length)
                    {
                        if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula.Contains(Kernel_Lingua.cl.Confronto_Ep_Strati))
                            RelazioniStratigrafiche = true;
                    }
                }

                if (RelazioniStratigrafiche == false)
                {
                    KernelMain.Form_Main.BIM_Esporta_Misurazioni();
                }
                else
                {
                    string MisuraCorretta = "";
                    string SCatContr = Kernel_Lingua.cl.Str(5022);
                    string SeMateriali = Kernel_Lingua.cl.Str(1775);
                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$area$"))
                    {
                        MisuraCorretta = "$Area$";
                        SCatContr = Kernel_Lingua.cl.Str(1892);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$$p$area$$"))
                    {
                        MisuraCorretta = "$Area$";
                        SCatContr = Kernel_Lingua.cl.Str(1892);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$$p$arealorda$$"))
                    {
                        MisuraCorretta = "$Area$";
                        SCatContr = Kernel_Lingua.cl.Str(1892);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$$p$areanetta$$"))
                    {
                        MisuraCorretta = "$Area$";
                        SCatContr = Kernel_Lingua.cl.Str(1892);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$vol$"))
                    {
                        MisuraCorretta = "$Vol$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$volume$"))
                    {
                        MisuraCorretta = "$Vol$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$volu$"))
                    {
                        MisuraCorretta = "$Vol$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$$p$volume$$"))
                    {
                        MisuraCorretta = "$Vol$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$$p$volumelordo$$"))
                    {
                        MisuraCorretta = "$Vol$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$$p$volumenetto$$"))
                    {
                        MisuraCorretta = "$Vol$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$sp$"))
                    {
                        MisuraCorretta = "$Sp$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$spess$"))
                    {
                        MisuraCorretta = "$Sp$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    if (KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Campo.ToLower().Contains("$spessore$"))
                    {
                        MisuraCorretta = "$Sp$";
                        SCatContr = Kernel_Lingua.cl.Str(1893);
                    }

                    Frm_Mis_MenuVarStrip_Popup(MenuVarStrip, SeMateriali, Tipo, SCatContr, MisuraCorretta, TipoEnt, false);
                    int NumMaterie = MenuVarStrip.Items.Count;
                    string Appoggio = "";
                    int i = 0;
                    string Var = KernelDichiarazioni.Dichiarazioni_Globali.Pulisci_Formula(KernelDichiarazioni.Dichiarazioni_Globali.Contenuto_Simulazione_Nome_Formula.Trim());
                    try
                    {
                        if (NumMaterie > 0)
                        {
                            int N_Materiali = new Autodesk.Revit.DB.FilteredElementCollector(KernelDichiarazioni.RRD.Revit.Doc).OfClass(typeof(Autodesk.Revit.DB.Material)).GetElementCount();
                            while (i < NumMaterie)
                            {
                                Appoggio = MenuVarStrip.Items[i].Text.Trim();
                                if (Appoggio.Length > 2)
                                {
                                    if (Appoggio.Substring(0, 3) != "---" && Appoggio.Contains(Var))
                                    {
                                        if (MisuraCorretta == "$Area$" && Appoggio.Contains(" - Area: "))
                                        {
                                            Appoggio = Appoggio.Substring(Appoggio.IndexOf(" - Area: ") + 9);
                                            Appoggio = Appoggio.Replace(")", "").Trim();
                                            if (Appoggio.IndexOf(" - ") > 0)
                                                Appoggio = Appoggio.Substring(0, Appoggio.IndexOf(" - "));
                                            if (Appoggio != "")
                                            {
                                                Appoggio = Appoggio.Replace(".", ",");
                                                KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo = Convert.ToDouble(Appoggio);
                                            }
                                        }
                                        else if (MisuraCorretta == "$Vol$" && Appoggio.Contains(" - Vol: "))
                                        {
                                            Appoggio = Appoggio.Substring(Appoggio.IndexOf(" - Vol: ") + 8);
                                            Appoggio = Appoggio.Replace(")", "").Trim();
                                            if (Appoggio.IndexOf(" - ") > 0)
                                                Appoggio = Appoggio.Substring(0, Appoggio.IndexOf(" - "));
                                            if (Appoggio != "")
                                            {
                                                Appoggio = Appoggio.Replace(".", ",");
                                                KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo = Convert.ToDouble(Appoggio);
                                            }
                                        }
                                        else if (MisuraCorretta == "$Sp$" && Appoggio.Contains(" - Sp: "))
                                        {
                                            Appoggio = Appoggio.Substring(Appoggio.IndexOf(" - Sp: ") + 7);
                                            Appoggio = Appoggio.Replace(")", "").Trim();
                                            if (Appoggio.IndexOf(" - ") > 0)
                                                Appoggio = Appoggio.Substring(0, Appoggio.IndexOf(" - "));
                                            if (Appoggio != "")
                                            {
                                                Appoggio = Appoggio.Replace(".", ",");
                                                KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo = Convert.ToDouble(Appoggio);
                                            }
                                        }
                                    }
                                }

                                i++;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo == 0d)
                    Risposta = false;
                if (Risposta == false)
                {
                    if (KernelDichiarazioni.Dichiarazioni_Globali.TestMisurazioneUtente == false)
                    {
                        if (System.Windows.Forms.MessageBox.Show(this, "Attenzione!" + ControlChars.Lf + ControlChars.Lf + "Il campo '" + Campo.Name.Replace("Tx", "") + "' avente la seguente configurazione:" + ControlChars.Lf + ControlChars.Lf + "\t" + Campo.Text + ControlChars.Lf + ControlChars.Lf + "Non sembra sia ‘Risolvibile' e quindi in fase di computazione potrebbe generare valori e computi fuorvianti, importi non veritieri o errori generici!" + ControlChars.Lf + ControlChars.Lf + "Si precisa che il computo di una entità è sempre il risultato della moltiplicazione dei quattro campi 'Parti Uguali', 'Lunghezza', 'Larghezza', 'H/Peso' per l'importo della voce di EP" + ControlChars.Lf + ControlChars.Lf + "Si tenga presente che se anche un solo parametro ha valore pari a 'Zero' il computo di questa entità di conseguenza sarà a 'Zero'" + ControlChars.Lf + ControlChars.Lf + "Se i parametri selezionati sono corretti ma in questo istante, anche solo uno di essi vale 'Zero' si potrà ignorare questo avviso ricordandosi però di valorizzarlo prima di includere questa entità nella computazione finale!" + ControlChars.Lf + ControlChars.Lf + "Si consiglia di volerne controllare sintassi e configurazione." + ControlChars.Lf + ControlChars.Lf + "Desiderate ignorare questo avviso e proseguire comunque (scelta consigliata 'No')", Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Risposta = true;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "Attenzione!" + ControlChars.Lf + ControlChars.Lf + "Il campo '" + Campo.Name.Replace("Tx", "") + "' avente la seguente configurazione:" + ControlChars.Lf + ControlChars.Lf + "\t" + Campo.Text + ControlChars.Lf + ControlChars.Lf + "Non sembra sia ‘Risolvibile' e quindi in fase di computazione potrebbe generare valori e computi fuorvianti, importi non veritieri o errori generici!" + ControlChars.Lf + ControlChars.Lf + "Si precisa che il computo di una entità è sempre il risultato della moltiplicazione dei quattro campi 'Parti Uguali', 'Lunghezza', 'Larghezza', 'H/Peso' per l'importo della voce di EP" + ControlChars.Lf + ControlChars.Lf + "Si tenga presente che se anche un solo parametro ha valore pari a 'Zero' il computo di questa entità di conseguenza sarà a 'Zero'" + ControlChars.Lf + ControlChars.Lf + "Se i parametri selezionati sono corretti ma in questo istante, anche solo uno di essi vale 'Zero' si potrà ignorare questo avviso ricordandosi però di valorizzarlo prima di includere questa entità nella computazione finale!" + ControlChars.Lf + ControlChars.Lf + "Si consiglia di volerne controllare sintassi e configurazione.", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else if (KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo == 0d)
                {
                    KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo = KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo;
                }
                else
                {
                    // moltiplica il campo successivo con il contenuto del campo di reimputo
                    KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo = KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Computo * KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo;
                }

                KernelDichiarazioni.Dichiarazioni_Globali.Valore_Simulazione_Campo = 0d;
            }
            catch
            {
            }

            return Risposta;
        }

        private void LblAnteprima_TextChanged(object sender, System.EventArgs e)
        {
        }

        // 12-01-17
        private void BtnMagiCAD_Click(object sender, System.EventArgs e)
        {
            Selezione_MagiCAD();
        }

        private void Selezione_MagiCAD()
        {
            bool Risposta = false;
            foreach (Autodesk.Revit.DB.ElementId ElementId in KernelDichiarazioni.RRD.Revit.UIDoc.Selection.GetElementIds())
            {
                Autodesk.Revit.DB.ParameterSet Parametri = KernelDichiarazioni.RRD.Revit.UIDoc.Document.GetElement(ElementId).Parameters;
                if (Parametri.IsEmpty)
                    break;
                Autodesk.Revit.DB.ParameterSetIterator PIter = Parametri.ForwardIterator();
                while (PIter.MoveNext())
                {
                    string IdPar = ((Autodesk.Revit.DB.Parameter)PIter.Current).Definition.Name;
                    if (IdPar != "" && IdPar.Length > 3)
                    {
                        if (IdPar.Substring(0, 3).ToUpper() == "MC ")
                        {
                            Risposta = true;
                            break;
                        }
                    }
                }

                break;
            }

            if (Risposta == false)
            {
                if (System.Windows.Forms.MessageBox.Show(this, "Attenzione!" + ControlChars.Lf + ControlChars.Lf + "L'entità attualmente selezionata apparentemente non sembra essere una famiglia o entità MEP MagiCAD valida!" + ControlChars.Lf + ControlChars.Lf + "Confermate la scelta di voler proseguire e configurare comunque i criteri di computazione all'entità attualmente selezionata'?", Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    return; // Stop selezione
            }

            KernelDichiarazioni.Dichiarazioni_Globali.MisurazioneMagiCAD = false;
        }
    }
}
