/*
 * Builds a bill-of-quantities XML document with a PweDocumento root from the rows of GridElenco
 * and writes it to a text file. It can add chapters, incidences and analyses taken from up to five
 * reference price-list files listed in Dichiarazioni_Globali.FileRec. GeneraXPWE first converts
 * each reference file through a COM converter into a temporary XML copy, collects that copy's
 * chapter lists into parallel string arrays, and maps its price items onto the project's own
 * price-entry IDs. It then writes, in order, the header and project data, the chapter and category
 * lists, fixed module and number settings, the price list and one GestisciVoceDiComputo result per
 * grid row. The chapter-and-category text is kept in memory and searched by string to give each
 * measurement its category IDs, so those lists must be complete before the measurement loop. After
 * the file is closed, the temporary copies are deleted and an external helper program can be
 * started to turn the result into an office document.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using System.Diagnostics;
using Autodesk;
using Autodesk.Revit;

using KernelDichiarazioni;
using Autodesk.Revit.UI;

using Application = Autodesk.Revit.ApplicationServices.Application;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;

using MSXML2;
using System.Runtime.Remoting.Lifetime;

using Newtonsoft.Json;
using System.Net.Http;
using Autodesk.Revit.DB.Structure;

// ◄═════════════════════════════> INIZIO DEL CODICE <═════════════════════════════════════════════►
namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Funzione che riprende il computo attualmente generato e lo scrive nel formato ufficiale XPWE oppure XML, generando i capitoli necessari e senza utilizzare OleDB.
        /// </summary>
        /// <param name="NomeFileXPWE">Nome dell'Xpwe in cui scrivere.</param>
        /// <param name="Aggiornamento">False crea un nuovo Xpwe; True aggiorna un Xpwe già esistente.</param>
        /// <param name="FileXmlDaLeggere">Quando l'Xpwe viene aggiornato in questa variabile viene passato il nome dell'Xpwe da aggiornare.</param>
        /// <remarks>Names: GeneraXPWE</remarks>
        private void GeneraXPWE(string NomeFileXPWE, Boolean Aggiornamento, string FileXmlDaLeggere)
        {
            // NumRig is read once here and reused by the category passes and the price-list loop.
            // It is read from the grid again inside the analysis search and just before the
            // measurement loop.
            int NumRig = GridElenco.Rows.Count;
            // SequenzeId is a shared global that is reset to an empty string at the start of every
            // export, before any other work is done.
            Dichiarazioni_Globali.SequenzeId = "";
            // sp, cp and scp count the super chapters, chapters and sub chapters kept from all
            // reference files together. Each one is the next free slot of its arrays and, once the
            // reading loops end, the number of items of that level. Output IDs for a level run
            // from 1 to that count.
            int sp = 0;
            int cp = 0;
            int scp = 0;
            // Each of the three chapter levels gets fifteen parallel arrays of 100000 slots, one
            // array per field of a chapter item. Slot k of every array of one level describes the
            // same chapter, and that chapter is later written with ID k + 1.
            int lv = 100000;
            string[] SuperCapitolo = new string[lv];
            string[] DescEstesaSuper = new string[lv];
            string[] DataInitSuper = new string[lv];
            string[] DurataSuper = new string[lv];
            string[] CodFaseSuper = new string[lv];
            string[] PercentualeSuper = new string[lv];
            string[] CodiceSuper = new string[lv];
            string[] IncSicSuper = new string[lv];
            string[] IncMdoSuper = new string[lv];
            string[] IncMatSuper = new string[lv];
            string[] IncAttSuper = new string[lv];
            string[] ImpSicSuper = new string[lv];
            string[] ImpMdoSuper = new string[lv];
            string[] ImpMatSuper = new string[lv];
            string[] ImpAttSuper = new string[lv];
            // This block has the same fifteen-field layout as the super chapter arrays above and
            // holds ordinary chapters. It is indexed by cp.
            int lw = 100000;
            string[] Capitolo = new string[lw];
            string[] DescEstesa = new string[lw];
            string[] DataInit = new string[lw];
            string[] Durata = new string[lw];
            string[] CodFase = new string[lw];
            string[] Percentuale = new string[lw];
            string[] Codice = new string[lw];
            string[] IncSic = new string[lw];
            string[] IncMdo = new string[lw];
            string[] IncMat = new string[lw];
            string[] IncAtt = new string[lw];
            string[] ImpSic = new string[lw];
            string[] ImpMdo = new string[lw];
            string[] ImpMat = new string[lw];
            string[] ImpAtt = new string[lw];
            // This block has the same fifteen-field layout again and holds sub chapters. It is
            // indexed by scp.
            int lx = 100000;
            string[] SubCapitolo = new string[lx];
            string[] DescEstesaSub = new string[lx];
            string[] DataInitSub = new string[lx];
            string[] DurataSub = new string[lx];
            string[] CodFaseSub = new string[lx];
            string[] PercentualeSub = new string[lx];
            string[] CodiceSub = new string[lx];
            string[] IncSicSub = new string[lx];
            string[] IncMdoSub = new string[lx];
            string[] IncMatSub = new string[lx];
            string[] IncAttSub = new string[lx];
            string[] ImpSicSub = new string[lx];
            string[] ImpMdoSub = new string[lx];
            string[] ImpMatSub = new string[lx];
            string[] ImpAttSub = new string[lx];

            // These arrays are indexed by project price-entry ID, the index into TblEP, not by
            // collection order, so each one holds MaxEP + 1 slots. For each entry they record the
            // three chapter IDs and the four incidence values found in the reference files.
            string[] IDExpSup = new string[Dichiarazioni_Globali.MaxEP + 1];
            string[] IDExpCap = new string[Dichiarazioni_Globali.MaxEP + 1];
            string[] IDExpSubCap = new string[Dichiarazioni_Globali.MaxEP + 1];
            string[] ISic = new string[Dichiarazioni_Globali.MaxEP + 1];
            string[] IMdo = new string[Dichiarazioni_Globali.MaxEP + 1];
            string[] IMat = new string[Dichiarazioni_Globali.MaxEP + 1];
            string[] IAtt = new string[Dichiarazioni_Globali.MaxEP + 1];
            // p_super, p_cap and p_sub hold the chapter counts reached before the current
            // reference file was read. Chapter IDs found in that file's price items are shifted by
            // these counts so that they point at the right slot of the combined lists.
            int p_super = 0;
            int p_cap = 0;
            int p_sub = 0;
            // Over all reference files, l accumulates one more than the number of analysis rows of
            // every price item that has an analysis. It later sets the offset mode_anal_id used
            // for imported analysis resources.
            int l = 0;
            string Str;
            long ID;
            // The writer is opened much further down, after the reference import. Every part of
            // the document goes through it as separate WriteLine calls.
            System.IO.StreamWriter writer;
            DateTime DataOdierna;
            string DataMeasurement;
            string TipoDocXml = "";
            string stipodoc;
            string VerDoc;
            string NomeFileTarName = "";
            string NomeFileTHName = "";
            string stemp;
            Int32 IDVecTar;
            // EsisteUnCap gates every step that reads or writes reference-file chapters,
            // incidences and analyses. While it is false, price items carry only three zero
            // chapter IDs and no analysis is copied.
            bool EsisteUnCap = false;
            string sstr, sRec, sFiletmp;

            // The reference import runs only when TipoPrimus is off. With TipoPrimus on, the else
            // branch further down only tells the user that the import is not available, and the
            // export goes on without it.
            if (!Dichiarazioni_Globali.TipoPrimus)
            {
                if (EsisteUnCap)
                {
                    // The converter is created by CLSID through COM. This call is outside the try
                    // blocks below, so an exception from it leaves GeneraXPWE before the output
                    // file is created.
                    PriMus.PriMusOLEConverter usoPriMusOLEConverter = (PriMus.PriMusOLEConverter)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("6FD5DF62-40F1-405F-BF87-CAAB812ABD9C")));
                    sstr = "LICENSE_KEY_PLACEHOLDER";

                    // Builds the conversion options as one XML element. Once the Chr(34) quotes
                    // are inserted, the text reads <PARAMS XPWEPubblico="False"
                    // ShowProgress="False" />. The same options string is passed to every
                    // conversion in the loop.
                    sRec = "<PARAMS XPWEPubblico=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "False" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + " ShowProgress=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "False" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + " />";
                    usoPriMusOLEConverter.OleSonoAutorizzatoAllUso("APP_ID_PLACEHOLDER", sstr);
                    // Prg_Path is refreshed before the temporary names are built, because both the
                    // copied .dcf files and the converted files sit directly in it. Their names
                    // are Doc_Origine_1 to Doc_Origine_5, with the slot number added below.
                    Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
                    NomeFileTarName = Dichiarazioni_Globali.Prg_Path + "Doc_Origine_";
                    NomeFileTHName = Dichiarazioni_Globali.Prg_Path + "Doc_Origine_";
                    // FileRec slots 1 to 5 are scanned, and slot 0 is not read here. The slot
                    // number i becomes part of both temporary file names, so each reference file
                    // keeps its own pair of temporary files.
                    for (int i = 1; i < 6; i++)
                    {
                        // An entry that is blank after trimming is skipped without a message, so
                        // unused slots cost nothing.
                        if (Dichiarazioni_Globali.FileRec[i].Trim() != "")
                        {
                            string NomeFile;
                            NomeFile = Dichiarazioni_Globali.FileRec[i].Trim();
                            try
                            {
                                // A missing source file only produces a warning. The loop then
                                // goes on to the next slot, so later reference files can still
                                // contribute chapters.
                                if (!System.IO.File.Exists(NomeFile))
                                {
                                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(2652) + "\n\n" + "File DCF mancante:" + "\n\n" + NomeFile, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {
                                    IXMLDOMElement root;
                                    IXMLDOMNodeList nodeList;
                                    IXMLDOMNode nd;
                                    string desc = "";
                                    // FormProgresso is created before the inner try, so the catch
                                    // below can close it even when the failure happens before the
                                    // window is shown.
                                    System.Windows.Forms.Form FormProgresso = new Kernel.Form_Progress_Bar();
                                    try
                                    {
                                        // FormAttesa is a separate waiting window that is shown
                                        // only while the COM conversion runs. Its bar is set to 1
                                        // of 2, and the window is closed and disposed right after
                                        // the converter calls return.
                                        Kernel.Form_Progress_Bar FormAttesa = new Kernel.Form_Progress_Bar();
                                        System.Windows.Forms.ProgressBar pb = FormAttesa.Controls[0] as System.Windows.Forms.ProgressBar;
                                        pb.Minimum = 0;
                                        pb.Maximum = 2;
                                        pb.Value = 1;

                                        FormAttesa.Text = "Attendere ... la sincronizzazione dei listini di riferimento potrebbe durare qualche minuto";

                                        FormAttesa.Show();
                                        FormAttesa.TopMost = true;

                                        // Temporary files left from an earlier run for this slot
                                        // are deleted first. A stale converted file therefore
                                        // cannot be loaded in place of a fresh conversion.
                                        if (System.IO.File.Exists(NomeFileTarName + i.ToString() + ".xpwe")) { System.IO.File.Delete(NomeFileTarName + i.ToString() + ".xpwe"); }
                                        if (System.IO.File.Exists(NomeFileTHName + i.ToString() + ".dcf")) { System.IO.File.Delete(NomeFileTHName + i.ToString() + ".dcf"); }
                                        // The converter works on a copy named Doc_Origine_<i>.dcf.
                                        // The path of the user's source file is never passed to
                                        // it.
                                        System.IO.File.Copy(NomeFile, NomeFileTHName + i.ToString() + ".dcf", true);

                                        // The copy is converted into an XML file using the options
                                        // in sRec, and then the converted document is closed in
                                        // the converter. Both calls take the temporary .dcf path.
                                        usoPriMusOLEConverter.OleConvertiDocumento(NomeFileTHName + i.ToString() + ".dcf", NomeFileTarName + i.ToString() + ".xpwe", sRec);
                                        usoPriMusOLEConverter.OleChiudiDocumento(NomeFileTHName + i.ToString() + ".dcf", false, true);

                                        FormAttesa.Close();
                                        FormAttesa.Dispose();

                                        // The file loaded next is the one the conversion was asked
                                        // to write, under the slot's temporary .xpwe name.
                                        string NomeFileConvertito = NomeFileTarName + i.ToString() + ".xpwe";

                                        // The converted file is read with an MSXML 6 DOM. If it
                                        // cannot be parsed, documentElement is null and the
                                        // chapter reading below is replaced by the message that
                                        // the list has no usable chapters.
                                        DOMDocument60Class ODoc = new DOMDocument60Class();
                                        ODoc.load(NomeFileConvertito);
                                        root = ODoc.documentElement;
                                        if (root == null)
                                        {
                                            System.Windows.Forms.MessageBox.Show(this, "Il file del listino:" + "\n\n" + "" + NomeFile + "" + "\n\n" + "non include capitoli o informazioni utili a cui fare riferimento", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                                        }
                                        else
                                        {
                                            
                                            nodeList = null;
                                            // Super chapters are read from PweDGSuperCapitoli
                                            // under PweDGCapitoliCategorie. This node list also
                                            // sizes the progress bar, even when super chapter sync
                                            // is turned off.
                                            nodeList = root.selectNodes("/PweDocumento/PweDatiGenerali/PweDGCapitoliCategorie/PweDGSuperCapitoli/DGSuperCapitoliItem");
                                            System.Windows.Forms.ProgressBar pbProgresso = FormProgresso.Controls[0] as System.Windows.Forms.ProgressBar;
                                            FormProgresso.Text = "Sincronizza il file " + NomeFile;

                                            pbProgresso.Minimum = 1;
                                            int NumCapitoli = nodeList.length + 1;
                                            // NumCapitoli is the super chapter count plus one, so
                                            // the maximum is (count - 1) * 3. For example, 5 super
                                            // chapters give 12 steps. The bar is stepped once for
                                            // every kept item of all three levels.
                                            pbProgresso.Maximum = (NumCapitoli - 2) * 3;
                                            pbProgresso.Value = 1;
                                            pbProgresso.Step = 1;

                                            FormProgresso.TopMost = true;
                                            FormProgresso.Text = "Sincronizza il file " + NomeFile;
                                            FormProgresso.Show();

                                            // A super chapter item is kept unless its short
                                            // description, in lower case, contains "nessuna",
                                            // "overflow" or "non assegnata". Kept items are stored
                                            // at slot sp, in the order they appear in the file.
                                            if (Dichiarazioni_Globali.Sincronizza_SuperCapitoli)
                                            {
                                                foreach (IXMLDOMNode nItem in nodeList)
                                                {
                                                    // Aggiungi_Capitolo starts true for every item. So
                                                    // an item with no DesSintetica node, or with an
                                                    // empty one, is always kept.
                                                    Boolean Aggiungi_Capitolo = true;

                                                    nd = null;
                                                    // desc holds the trimmed short description. The same
                                                    // text is tested by the filter and then stored as
                                                    // the chapter name.
                                                    nd = nItem.selectSingleNode("DesSintetica");
                                                    if (nd != null)
                                                    {
                                                        desc = "";
                                                        desc = nd.text.Trim();
                                                        if (desc != "")
                                                        {
                                                            if (desc.ToLower().Contains("nessuna")) { Aggiungi_Capitolo = false; }
                                                            if (desc.ToLower().Contains("overflow")) { Aggiungi_Capitolo = false; }
                                                            if (desc.ToLower().Contains("non assegnata")) { Aggiungi_Capitolo = false; }
                                                        }

                                                    }
                                                    if (Aggiungi_Capitolo)
                                                    {
                                                        // Every field of the new slot is set to an empty
                                                        // string first. Fields whose node is missing or
                                                        // blank keep that value and are later written as
                                                        // empty elements.
                                                        SuperCapitolo[sp] = "";
                                                        DescEstesaSuper[sp] = "";
                                                        DataInitSuper[sp] = "";
                                                        DurataSuper[sp] = "";
                                                        CodFaseSuper[sp] = "";
                                                        PercentualeSuper[sp] = "";
                                                        CodiceSuper[sp] = "";
                                                        IncSicSuper[sp] = "";
                                                        IncMdoSuper[sp] = "";
                                                        IncMatSuper[sp] = "";
                                                        IncAttSuper[sp] = "";
                                                        ImpSicSuper[sp] = "";
                                                        ImpMdoSuper[sp] = "";
                                                        ImpMatSuper[sp] = "";
                                                        ImpAttSuper[sp] = "";
                                                        // A "$" in any imported field is turned into a space
                                                        // before it is stored; for example, "A$B" becomes "A
                                                        // B". The same replacement is applied to every field
                                                        // read below.
                                                        if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                        SuperCapitolo[sp] = desc;
                                                        nd = null;
                                                        // The descriptive and scheduling fields, from
                                                        // DesEstesa to Codice, are always read when the item
                                                        // is kept. Only the incidence and amount fields
                                                        // further down depend on the sync flags.
                                                        nd = nItem.selectSingleNode("DesEstesa");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DescEstesaSuper[sp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("DataInit");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DataInitSuper[sp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Durata");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DurataSuper[sp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("CodFase");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                CodFaseSuper[sp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Percentuale");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                PercentualeSuper[sp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Codice");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                CodiceSuper[sp] = desc;
                                                            }
                                                        }
                                                        // Incidence and amount fields are controlled in
                                                        // pairs by one flag per cost group. ISIC controls
                                                        // IncSIC and ImpSIC, IMDO controls IncMDO and
                                                        // ImpMDO, IMAT controls IncMAT and ImpMAT, and IATT
                                                        // controls IncATTR and ImpATTR.
                                                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncSIC");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncSicSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncSicSuper[sp] = "";
                                                        }
                                                        // With Sincronizza_IMDO off, the slot is set back to
                                                        // empty, so a disabled group is always written as an
                                                        // empty element.
                                                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncMDO");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncMdoSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncMdoSuper[sp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncMAT");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncMatSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncMatSuper[sp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncATTR");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncAttSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncAttSuper[sp] = "";
                                                        }
                                                        // Amounts are read in a second round of the same
                                                        // four flags, after all four incidences. The checks
                                                        // use the same flag values, so incidences and
                                                        // amounts of one group are either both read or both
                                                        // left empty.
                                                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpSIC");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpSicSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpSicSuper[sp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpMDO");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpMdoSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpMdoSuper[sp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpMAT");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpMatSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpMatSuper[sp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpATTR");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpAttSuper[sp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpAttSuper[sp] = "";
                                                        }
                                                        // sp advances only for kept items, so excluded items
                                                        // leave no gap and kept items are numbered one after
                                                        // another.
                                                        sp++;
                                                        // The progress bar is stepped after each kept item.
                                                        // With many excluded items, the bar ends below its
                                                        // maximum.
                                                        KernelMain.Form_Main.Aggiorna_Progress_Bar(pbProgresso, FormProgresso);
                                                    }
                                                }
                                            }
                                            //CAPITOLI
                                            if (Dichiarazioni_Globali.Sincronizza_Capitoli)
                                            {
                                                // Ordinary chapters follow the same filter and field
                                                // rules as super chapters. They come from
                                                // PweDGCapitoli and fill the arrays indexed by cp.
                                                nodeList = null;
                                                nodeList = root.selectNodes("/PweDocumento/PweDatiGenerali/PweDGCapitoliCategorie/PweDGCapitoli/DGCapitoliItem");
                                                foreach (IXMLDOMNode nItem in nodeList)
                                                {
                                                    Boolean Aggiungi_Capitolo = true;
                                                    nd = null;
                                                    nd = nItem.selectSingleNode("DesSintetica");
                                                    if (nd != null)
                                                    {
                                                        desc = "";
                                                        desc = nd.text.Trim();
                                                        if (desc != "")
                                                        {
                                                            if (desc.ToLower().Contains("nessuna")) { Aggiungi_Capitolo = false; }
                                                            if (desc.ToLower().Contains("overflow")) { Aggiungi_Capitolo = false; }
                                                            if (desc.ToLower().Contains("non assegnata")) { Aggiungi_Capitolo = false; }
                                                        }
                                                    }
                                                    // Only kept items take a slot. As with super
                                                    // chapters, an excluded chapter neither consumes an
                                                    // index nor steps the progress bar.
                                                    if (Aggiungi_Capitolo)
                                                    {
                                                        Capitolo[cp] = "";
                                                        DescEstesa[cp] = "";
                                                        DataInit[cp] = "";
                                                        Durata[cp] = "";
                                                        CodFase[cp] = "";
                                                        Percentuale[cp] = "";
                                                        Codice[cp] = "";
                                                        IncSic[cp] = "";
                                                        IncMdo[cp] = "";
                                                        IncMat[cp] = "";
                                                        IncAtt[cp] = "";
                                                        ImpSic[cp] = "";
                                                        ImpMdo[cp] = "";
                                                        ImpMat[cp] = "";
                                                        ImpAtt[cp] = "";
                                                        if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                        // The chapter name is the short description already
                                                        // read for the filter, after its "$" characters are
                                                        // replaced.
                                                        Capitolo[cp] = desc;
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("DesEstesa");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DescEstesa[cp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("DataInit");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DataInit[cp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Durata");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                Durata[cp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("CodFase");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                CodFase[cp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Percentuale");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                Percentuale[cp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Codice");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                Codice[cp] = desc;
                                                            }
                                                        }
                                                        // The ISIC, IMDO, IMAT and IATT flags work here
                                                        // exactly as in the super chapter pass, so all three
                                                        // levels share one selection of cost groups.
                                                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncSIC");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncSic[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncSic[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncMDO");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncMdo[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncMdo[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncMAT");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncMat[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncMat[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncATTR");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncAtt[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncAtt[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpSIC");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpSic[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpSic[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpMDO");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpMdo[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpMdo[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpMAT");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpMat[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpMat[cp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpATTR");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpAtt[cp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpAtt[cp] = "";
                                                        }
                                                        // cp counts only kept chapters. Its final value
                                                        // decides whether a PweDGCapitoli list is written at
                                                        // all.
                                                        cp++;
                                                        KernelMain.Form_Main.Aggiorna_Progress_Bar(pbProgresso, FormProgresso);
                                                    }
                                                }
                                            }
                                            //SUB CAPITOLI
                                            if (Dichiarazioni_Globali.Sincronizza_SuperCapitoli)
                                            {
                                                // The sub chapter pass is gated above by
                                                // Sincronizza_SuperCapitoli. It reads
                                                // PweDGSubCapitoli and fills the arrays indexed by
                                                // scp, with the same filter and field rules as the
                                                // other two levels.
                                                nodeList = null;
                                                nodeList = root.selectNodes("/PweDocumento/PweDatiGenerali/PweDGCapitoliCategorie/PweDGSubCapitoli/DGSubCapitoliItem");
                                                foreach (IXMLDOMNode nItem in nodeList)
                                                {
                                                    Boolean Aggiungi_Capitolo = true;
                                                    nd = null;
                                                    nd = nItem.selectSingleNode("DesSintetica");
                                                    if (nd != null)
                                                    {
                                                        desc = "";
                                                        desc = nd.text.Trim();
                                                        if (desc != "")
                                                        {
                                                            if (desc.ToLower().Contains("nessuna")) { Aggiungi_Capitolo = false; }
                                                            if (desc.ToLower().Contains("overflow")) { Aggiungi_Capitolo = false; }
                                                            if (desc.ToLower().Contains("non assegnata")) { Aggiungi_Capitolo = false; }
                                                        }
                                                    }
                                                    if (Aggiungi_Capitolo)
                                                    {
                                                        // All fifteen sub chapter fields start empty,
                                                        // matching the two other levels, so the output loop
                                                        // can concatenate every slot up to scp.
                                                        SubCapitolo[scp] = "";
                                                        DescEstesaSub[scp] = "";
                                                        DataInitSub[scp] = "";
                                                        DurataSub[scp] = "";
                                                        CodFaseSub[scp] = "";
                                                        PercentualeSub[scp] = "";
                                                        CodiceSub[scp] = "";
                                                        IncSicSub[scp] = "";
                                                        IncMdoSub[scp] = "";
                                                        IncMatSub[scp] = "";
                                                        IncAttSub[scp] = "";
                                                        ImpSicSub[scp] = "";
                                                        ImpMdoSub[scp] = "";
                                                        ImpMatSub[scp] = "";
                                                        ImpAttSub[scp] = "";
                                                        if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                        // The sub chapter name goes into SubCapitolo at the
                                                        // current scp before the other fields of the same
                                                        // item are read into the same slot.
                                                        SubCapitolo[scp] = desc;
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("DesEstesa");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DescEstesaSub[scp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("DataInit");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DataInitSub[scp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Durata");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                DurataSub[scp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("CodFase");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                CodFaseSub[scp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Percentuale");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                PercentualeSub[scp] = desc;
                                                            }
                                                        }
                                                        nd = null;
                                                        nd = nItem.selectSingleNode("Codice");
                                                        if (nd != null)
                                                        {
                                                            desc = "";
                                                            desc = nd.text.Trim();
                                                            if (desc != "")
                                                            {
                                                                if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                CodiceSub[scp] = desc;
                                                            }
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncSIC");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncSicSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncSicSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncMDO");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncMdoSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncMdoSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncMAT");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncMatSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncMatSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("IncATTR");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    IncAttSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IncAttSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpSIC");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpSicSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpSicSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpMDO");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpMdoSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpMdoSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpMAT");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpMatSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpMatSub[scp] = "";
                                                        }
                                                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                        {
                                                            nd = null;
                                                            nd = nItem.selectSingleNode("ImpATTR");
                                                            if (nd != null)
                                                            {
                                                                desc = "";
                                                                desc = nd.text.Trim();
                                                                if (desc != "")
                                                                {
                                                                    if (desc.IndexOf("$") > -1) { desc = desc.Replace("$", " "); }
                                                                    ImpAttSub[scp] = desc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ImpAttSub[scp] = "";
                                                        }
                                                        // scp counts only kept sub chapters. Its final value
                                                        // decides whether a PweDGSubCapitoli list is
                                                        // written.
                                                        scp++;
                                                        KernelMain.Form_Main.Aggiorna_Progress_Bar(pbProgresso, FormProgresso);
                                                    }
                                                }
                                            }
                                            nodeList = null;

                                        }
                                        // The progress window is closed before the price items are
                                        // matched, so the matching pass below runs without a
                                        // progress display.
                                        KernelMain.Form_Main.Chiudi_Progress_Bar(FormProgresso);
                                        nodeList = null;
                                        // Each price item of the reference file is matched to
                                        // project price entries by its Tariffa code. Its chapter
                                        // IDs and incidences are then copied onto the matching
                                        // entries.
                                        nodeList = root.selectNodes("/PweDocumento/PweMisurazioni/PweElencoPrezzi/EPItem");
                                        string sst;
                                        // This mapping runs for every price item whether or not
                                        // any chapter pass was enabled. The chapter IDs stored
                                        // here only make sense against the lists built above when
                                        // those passes ran.
                                        foreach (IXMLDOMNode nItem in nodeList)
                                        {
                                            nItem.attributes.getNamedItem("ID").text.ToString();
                                            nd = null;
                                            nd = nItem.selectSingleNode("Tariffa");
                                            if (nd != null)
                                            {
                                                desc = "";
                                                desc = nd.text.Trim();
                                                if (desc != "")
                                                {
                                                    string tar_str = desc;
                                                    // The grid is scanned row by row, and column 3 holds
                                                    // the tariff code. With Computa_Articoli on,
                                                    // everything from Prefisso_Articolo onward is cut
                                                    // off before the comparison, so a code made of the
                                                    // item code plus the prefix and an article still
                                                    // matches.
                                                    for (int RigaGriglia = 0; RigaGriglia < GridElenco.RowCount; RigaGriglia++)
                                                    {
                                                        tar_str = GridElenco[3, RigaGriglia].Value.ToString().Trim();
                                                        if (Dichiarazioni_Globali.Computa_Articoli && tar_str.Contains(Dichiarazioni_Globali.Prefisso_Articolo))
                                                        {
                                                            // The cut keeps only the text before the first
                                                            // occurrence of the prefix, trimmed. For example, a
                                                            // code of "A.01" followed by the prefix and an
                                                            // article compares as "A.01".
                                                            tar_str = tar_str.Substring(0, tar_str.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo)).Trim();
                                                        }
                                                        if (tar_str == desc)
                                                        {
                                                            // Column 1 is expected to end with "=" followed by a
                                                            // number. The text after the last "=" is parsed and
                                                            // used as an index into TblFrm; for example, a value
                                                            // ending in "= 17" gives 17.
                                                            sst = GridElenco[1, RigaGriglia].Value.ToString();
                                                            if (sst != "")
                                                            {
                                                                // IDVecTar first holds the position of the last "=".
                                                                // A position of 0 or -1, or an empty tail, skips the
                                                                // row without error. A tail that is not numeric
                                                                // makes Convert.ToInt32 throw, which the catch below
                                                                // reports for the whole file.
                                                                IDVecTar = sst.LastIndexOf("=");
                                                                if (IDVecTar > 0)
                                                                {
                                                                    sst = sst.Substring(IDVecTar + 1).Trim();
                                                                    if (sst != "")
                                                                    {
                                                                        IDVecTar = Convert.ToInt32(sst);
                                                                        if (IDVecTar > 0)
                                                                        {
                                                                            // TblFrm maps the parsed row number to a price-entry
                                                                            // ID. An ID of 0 or less means the row has no entry,
                                                                            // and nothing is copied.
                                                                            ID = Dichiarazioni_Globali.TblFrm[IDVecTar].IdEP;
                                                                            if (ID > 0)
                                                                            {
                                                                                Str = Dichiarazioni_Globali.TblEP[ID].Tariffa.ToString();

                                                                                // The resolved entry's own Tariffa has to equal the
                                                                                // reference code again. This is a second check that
                                                                                // the row really points at the entry with that code.
                                                                                if (Str == desc)
                                                                                {
                                                                                    // "0" means no chapter. Any other value is shifted
                                                                                    // by the counts kept from earlier files; for
                                                                                    // example, with 4 super chapters kept before this
                                                                                    // file, an IDSpCap of 2 is stored as 6. A later
                                                                                    // match for the same entry replaces the stored ID.
                                                                                    stemp = nItem.selectSingleNode("IDSpCap").text.Trim();

                                                                                    if (stemp != "0")
                                                                                    {
                                                                                        var iIDSpCap = Convert.ToInt32(stemp);
                                                                                        IDExpSup[ID] = (iIDSpCap + p_super).ToString();
                                                                                    }

                                                                                    // IDCap and IDSbCap follow the same rule with the
                                                                                    // ordinary-chapter and sub-chapter offsets p_cap and
                                                                                    // p_sub.
                                                                                    stemp = nItem.selectSingleNode("IDCap").text.Trim();
                                                                                    if (stemp != "0")
                                                                                    {
                                                                                        var iIDcap = Convert.ToInt32(stemp);
                                                                                        IDExpCap[ID] = (iIDcap + p_cap).ToString();
                                                                                    }

                                                                                    stemp = nItem.selectSingleNode("IDSbCap").text.Trim();
                                                                                    if (stemp != "0")
                                                                                    {
                                                                                        var iIDshCap = Convert.ToInt32(stemp);

                                                                                        IDExpSubCap[ID] = (iIDshCap + p_sub).ToString();
                                                                                    }

                                                                                    // Incidences keep the first real value. A value is
                                                                                    // stored only while the slot is still null, empty or
                                                                                    // "0", and only if the new value is neither empty
                                                                                    // nor "0", so the first reference file with a real
                                                                                    // value decides it. A disabled flag clears the slot
                                                                                    // instead.
                                                                                    if (Dichiarazioni_Globali.Sincronizza_ISIC)
                                                                                    {
                                                                                        stemp = nItem.selectSingleNode("IncSIC").text.Trim();
                                                                                        if (stemp != "0" && stemp != "" && (ISic[ID] == "0" || ISic[ID] == "" || ISic[ID] == null)) { ISic[ID] = stemp; }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        ISic[ID] = "";
                                                                                    }
                                                                                    // The same keep-first rule applies to IncMDO, IncMAT
                                                                                    // and IncATTR, each under its own flag.
                                                                                    if (Dichiarazioni_Globali.Sincronizza_IMDO)
                                                                                    {
                                                                                        stemp = nItem.selectSingleNode("IncMDO").text.Trim();
                                                                                        if (stemp != "0" && stemp != "" && (IMdo[ID] == "0" || IMdo[ID] == "" || IMdo[ID] == null)) { IMdo[ID] = stemp; }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        IMdo[ID] = "";
                                                                                    }
                                                                                    if (Dichiarazioni_Globali.Sincronizza_IMAT)
                                                                                    {
                                                                                        stemp = nItem.selectSingleNode("IncMAT").text.Trim();
                                                                                        if (stemp != "0" && stemp != "" && (IMat[ID] == "0" || IMat[ID] == "" || IMat[ID] == null)) { IMat[ID] = stemp; }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        IMat[ID] = "";
                                                                                    }
                                                                                    if (Dichiarazioni_Globali.Sincronizza_IATT)
                                                                                    {
                                                                                        stemp = nItem.selectSingleNode("IncATTR").text.Trim();
                                                                                        if (stemp != "0" && stemp != "" && (IAtt[ID] == "0" || IAtt[ID] == "" || IAtt[ID] == null)) { IAtt[ID] = stemp; }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        IAtt[ID] = "";
                                                                                    }
                                                                                }
                                                                            }

                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        else
                                                        {
                                                            tar_str = desc;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // This second pass over the same items only counts
                                        // analysis rows. Each item with at least one EPARItem adds
                                        // its row count plus one to l; for example, items with 3
                                        // and 2 rows add 4 and 3, for a total of 7.
                                        foreach (object ItemXpweOrgin in root.selectNodes("/PweDocumento/PweMisurazioni/PweElencoPrezzi/EPItem"))
                                        {
                                            var nItem = (IXMLDOMNode)ItemXpweOrgin;

                                            nodeList = null;
                                            nodeList = nItem.selectNodes("PweEPAnalisi/PweEPAR/EPARItem");
                                            if (nodeList != null)
                                            {
                                                if (nodeList.length > 0)
                                                {
                                                    // Items without an analysis add nothing, so l
                                                    // depends only on items that carry EPARItem rows.
                                                    l += nodeList.length + 1;
                                                }
                                            }
                                        }

                                        // The running counts become the offsets for the next
                                        // reference file. This happens only after this file's
                                        // price items were mapped, because their chapter IDs count
                                        // from the offsets in force while the file was read.
                                        p_super = sp;
                                        p_cap = cp;
                                        p_sub = scp;
                                        nd = null;

                                        KernelMain.Form_Main.Chiudi_Progress_Bar(FormProgresso);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // Any failure while converting, loading or mapping one
                                        // file is reported with the file name and the exception
                                        // text. Chapters already kept from that file stay in the
                                        // arrays, and the offsets are not moved on, because the
                                        // assignment above is skipped.
                                        KernelMain.Form_Main.Chiudi_Progress_Bar(FormProgresso);
                                        System.Windows.Forms.MessageBox.Show(this, "Il file DCF" + "\n\n" + NomeFile + 
                                            "\n\npotrebbe essere stato generato da una versione non supportata da questa release oppure potrebbe essere aperto in questo istante!" + 
                                            "\n\nI capitoli presenti in esso non saranno riportati nel computo generato.\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString(), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    }
                                    nodeList = null;
                                }
                            }
                            catch
                            {
                                // Errors outside the inner block, such as a failing existence
                                // check, show a generic message with the converted file name for
                                // this slot. The loop then goes on to the next slot.
                                System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(2609) + ":" + Environment.NewLine + NomeFileTarName + i.ToString() + ".xpwe", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }

                        }
                    }
                    usoPriMusOLEConverter = null;
                }
            }
            else if (EsisteUnCap)
            {
                // This message replaces the import when TipoPrimus is on and chapters were
                // requested. The export continues without reference chapters.
                System.Windows.Forms.MessageBox.Show(this, "Spiacenti ma la sincronizzazione con 'Listini DCF esistenti' per poter sincronizzare con essi Capitoli, Voci Analizzate e Incidenze con PriMus-DCF v. usBIM non è disponibile e non è attivabile in questo istante!" + "\n\nIl computo generato sarà privo di queste informazioni.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            // stringa1, stringa2 and strdic will hold the super chapter, chapter and sub chapter
            // lists. Each stays empty when no chapter of that level was kept.
            string stringa1;
            string stringa2;
            string strdic;
            stringa1 = "";
            stringa2 = "";
            strdic = "";

            // The three Str*Categorie strings build up the category lists as raw XML text. All
            // three stay empty when WBS handling is off, and that later decides whether any
            // category list is written.
            string StringSuperCategoria = "";
            string StringCategoria = "";
            string StringSubCategoria = "";
            string StrCodice_WBS = "";
            string StrCategorie = "";
            string StrSuperCategorie = "";
            string StrSubCategorie = "";

            // ProgVoce, a form field, is set to the number of levels times the number of grid
            // rows; for example, 3 levels and 40 rows give 120.
            ProgVoce = rrd.NPiani * NumRig;
            StringaEpEsistenti = "";
            StringaMisurazioniEsistenti = "";
            string strDemo;
            string stringalist;
            // The category ID counters start at 1. The WBS branch below sets them back to 2 when a
            // category file is present.
            Prog_Super_Cat = 1;
            Prog_Cat = 1;
            Prog_Sub_Cat = 1;
            int Posiz;
            string Piano;
            /////////////////////////// iNIZIO Creazione file XPWE

            int RigaElenco;
            Posiz = 0;

            // The output file is created or overwritten here and filled in stages. The price list
            // and the measurement entries are built in memory and written only at the end.
            writer = System.IO.File.CreateText(NomeFileXPWE);


            DataOdierna = System.DateTime.Now;
            // The date has no zero padding and is ordered day, month, year; for example, the 5th
            // day of the 3rd month gives 5/3/ followed by the year. It goes into price items and
            // is passed to every measurement entry.
            DataMeasurement = DataOdierna.Day.ToString() + "/" + DataOdierna.Month.ToString() + "/" + DataOdierna.Year.ToString();


            strDemo = "";
            // strDemo carries a licence-mode text from localized strings 434 to 436. It is placed
            // in front of the three descriptions of every price item. Any other mode leaves it
            // empty.
            if (License_Manager.Form_Licenze.TipoUtilizzo == "Trial")
            {
                strDemo = Kernel_Lingua.cl.Str(434);
            }

            if (License_Manager.Form_Licenze.TipoUtilizzo == "Dealer")
            {
                strDemo = Kernel_Lingua.cl.Str(435);
            }

            if (License_Manager.Form_Licenze.TipoUtilizzo == "Edu")
            {
                strDemo = Kernel_Lingua.cl.Str(436);
            }

            // These form fields are reset before the price list is built. The same reset was
            // already done above, so they are empty on both paths.
            StringaEpEsistenti = "";
            StringaMisurazioniEsistenti = "";
            ProgEP = 0;
            Str = "";

            TipoDocXml = "PriMus.Document.XPWE";
            stipodoc = "1";
            sFiletmp = "XMLPwe";
            VerDoc = BIM.IO_BIM.VerProdotto;

            // This is the document type written into the mso-application processing instruction at
            // the head of the file.
            TipoDocXml = "DEI.Document";

            Str = "<?mso-application progid=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + TipoDocXml + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + "?>" + "<PweDocumento>" + "<CopyRight>Copyright Editore Esempio</CopyRight>" + "<TipoDocumento>" + stipodoc + "</TipoDocumento>" + "<TipoFormato>" + sFiletmp + "</TipoFormato>" + "<Versione>" + VerDoc + "</Versione>"; 

            Str = Str + "<PweDatiGenerali>";

            // When the operator text contains the marker "$s$", the project data are refreshed
            // from the Revit project first. Operatore, Comune and the other fields are read just
            // after this.
            if (Dichiarazioni_Globali.Operatore.IndexOf("$s$") > -1)
            {
                AggiornaAnagraficaDaProgettoRevit();
            }

            // Every free-text field passes through rrd.SostituisciAMP before it is placed between
            // tags. PercPrezzi is always written as 0.
            Str = Str + "<PweDGProgetto>" + "<PweDGDatiGenerali>" + "<Operatore>" + rrd.SostituisciAMP(Dichiarazioni_Globali.Operatore) + "</Operatore>" + "<PercPrezzi>0</PercPrezzi>" + "<Comune>" + rrd.SostituisciAMP(Dichiarazioni_Globali.Comune) + "</Comune>" + "<Provincia>" + rrd.SostituisciAMP(Dichiarazioni_Globali.Provincia) + "</Provincia>" + "<Oggetto>" + rrd.SostituisciAMP(Dichiarazioni_Globali.Oggetto) + "</Oggetto>" + "<Committente>" + rrd.SostituisciAMP(Dichiarazioni_Globali.Committente) + "</Committente>" + "<Impresa>" + rrd.SostituisciAMP(Dichiarazioni_Globali.Impresa) + "</Impresa>" + "<ParteOpera>" + rrd.SostituisciAMP(Dichiarazioni_Globali.ParteOpera) + "</ParteOpera>" + "</PweDGDatiGenerali>" + "</PweDGProgetto>";

            Piano = "";

            // Level names in the shared TblPiani table lose a localized level label and are
            // written back; for example, "Livello: Piano 1" becomes "Piano 1". Every later
            // comparison and every level-prefixed category name uses the stripped form.
            for (int c = 0; c < rrd.NPiani; c++)
            {
                Piano = Dichiarazioni_Globali.TblPiani[c].NomePiano.ToString();
                // Each label is removed anywhere in the name, not only at the start, and the
                // result is trimmed after every replacement.
                Piano = Piano.Replace("Livello:", "").Trim();
                Piano = Piano.Replace("Level:", "").Trim();
                Piano = Piano.Replace("Niveau:", "").Trim();
                Piano = Piano.Replace("Eben:", "").Trim();
                Piano = Piano.Replace("Nivel:", "").Trim();
                Dichiarazioni_Globali.TblPiani[c].NomePiano = Piano;
            }

            // Without an Ordinamento.xml file in Prg_Path, the grid is sorted with phase "C"
            // before the categories are built. When the file is present, the current grid order is
            // kept.
            if (!System.IO.File.Exists(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
            {
                OrdinaGridElenco_IdOrd("A", "C");
            }

            // Gestisci_Id_Virtuali runs only in Revit_Find mode, and before any grid row is read
            // for categories.
            if (Dichiarazioni_Globali.Revit_Find)
            {
                Gestisci_Id_Virtuali();
            }
            // The header and the general project data are written as the first line of the file.
            writer.WriteLine(Str);

            string strstr = "";
            // Workset_LeggiValori("HH") chooses between a workset-specific category file and the
            // default .cat file in Prg_Path. strstr is also passed to every GestisciVoceDiComputo
            // call further down.
            if (Dichiarazioni_Globali.Workset_LeggiValori("HH"))
            {
                strstr = Dichiarazioni_Globali.Workset_NomeFileCat;
            }
            else
            {
                strstr = Dichiarazioni_Globali.Prg_Path + "ElvoLor.cat";
            }

            Str = "<PweDGCapitoliCategorie>";
            Str = "";

            // Category lists are built only when WBS handling is on. A missing category file gives
            // three empty list elements and a warning. A file that is present is merged with
            // Integra_Wbs and then read several times below.
            if (Dichiarazioni_Globali.Gestione_Wbs)
            {
                // In the missing-file case, the three lists are already complete empty elements,
                // so the closing tags added at the end of the other branch are not needed here.
                if (!System.IO.File.Exists(strstr))
                {
                    StrSuperCategorie = "<PweDGSuperCategorie></PweDGSuperCategorie>";
                    StrCategorie = "<PweDGCategorie></PweDGCategorie>";
                    StrSubCategorie = "<PweDGSubCategorie></PweDGSubCategorie>";
                    System.Windows.Forms.MessageBox.Show(this, Kernel_Lingua.cl.Str(335) + " " + strstr + " " + Kernel_Lingua.cl.Str(336) + " " + Kernel_Lingua.cl.TestoSuper_Categorie + ", " + Kernel_Lingua.cl.TestoCategorie + " " + Kernel_Lingua.cl.Str(337) + " " + Kernel_Lingua.cl.TestoSub_Categorie + " " + Kernel_Lingua.cl.Str(338), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    RRD.VerificaPresenzaFileCat(strstr);
                }
                else
                {
                    // Integra_Wbs receives the category file path before the file is read here.
                    rrd.Integra_Wbs(strstr);
                    string stringa;
                    stringa = "";
                    System.IO.StreamReader readerwbscat = null;
                    StrSuperCategorie = "<PweDGSuperCategorie>";
                    StrCategorie = "<PweDGCategorie>";
                    StrSubCategorie = "<PweDGSubCategorie>";
                    // The counters are set back to 2 here, before any category item is added in
                    // this branch.
                    Prog_Super_Cat = 2;
                    Prog_Cat = 2;
                    Prog_Sub_Cat = 2;

                    // With ElencaValori on, the category file is read line by line. A level's list
                    // gets the output of Accoda_Voci each time a line holds that level's closing
                    // tag, matched in lower case.
                    if (Dichiarazioni_Globali.ElencaValori)
                    {
                        // This reader is closed and disposed right after its loop. Each later pass
                        // opens its own reader on the same path.
                        readerwbscat = new System.IO.StreamReader(strstr);

                        while ((stringa = readerwbscat.ReadLine()) != null)
                        {
                            if (stringa.ToLower().IndexOf("</pwedgsupercategorie>") > -1) { StrSuperCategorie = Accoda_Voci(StrSuperCategorie, "SuperCategorie"); }
                            if (stringa.ToLower().IndexOf("</pwedgcategorie>") > -1) { StrCategorie = Accoda_Voci(StrCategorie, "Categorie"); }
                            if (stringa.ToLower().IndexOf("</pwedgsubcategorie>") > -1) { StrSubCategorie = Accoda_Voci(StrSubCategorie, "SubCategorie"); }
                        }
                        readerwbscat.Close();
                        readerwbscat.Dispose();
                    }

                    // The first row pass adds each grid row's own category values. Depending on
                    // the export mode, it also adds their level-prefixed variants found through
                    // the category file.
                    Ciclo_i = 0;

                    while (Ciclo_i < NumRig)
                    {
                        Riga_Esportata = Ciclo_i;
                        // The row's WBS code is read and escaped here but is not used by this
                        // pass. The category values read next are blanked when they equal
                        // localized text 1155 (any letter case) and escaped otherwise.
                        StrCodice_WBS = GridElenco[IDX_COL_ESP_CODICE_WBS, Riga_Esportata].Value.ToString();
                        if (StrCodice_WBS != "") { StrCodice_WBS = rrd.SostituisciAMP(StrCodice_WBS); }

                        // The blanking and escaping act only on local copies; the grid cells keep
                        // their original text.
                        StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();
                        if (StringSuperCategoria != "")
                        {
                            if (StringSuperCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                            {
                                StringSuperCategoria = rrd.SostituisciAMP(StringSuperCategoria);
                            }
                            else
                            {
                                StringSuperCategoria = "";
                            }
                        }

                        StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();
                        if (StringCategoria != "")
                        {
                            if (StringCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                            {
                                StringCategoria = rrd.SostituisciAMP(StringCategoria);
                            }
                            else
                            {
                                StringCategoria = "";
                            }
                        }

                        StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();
                        if (StringSubCategoria != "")
                        {
                            if (StringSubCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                            {
                                StringSubCategoria = rrd.SostituisciAMP(StringSubCategoria);
                            }
                            else
                            {
                                StringSubCategoria = "";
                            }
                        }

                        // A super category is added only once. The list is searched for the exact
                        // text <DesSintetica>value</DesSintetica>, and only a miss adds a new item
                        // with the next Prog_Super_Cat ID, with DesEstesa repeating the name and
                        // the scheduling fields left empty.
                        if (StringSuperCategoria != "" && StringSuperCategoria.ToUpper() != (Kernel_Lingua.cl.Str(1155).ToUpper()) && StrSuperCategorie.IndexOf("<DesSintetica>" + StringSuperCategoria + "</DesSintetica>") == -1)
                        {
                            StrSuperCategorie = StrSuperCategorie +
                                "<DGSuperCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Super_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                            StrSuperCategorie = StrSuperCategorie + "<DesSintetica>" + StringSuperCategoria + "</DesSintetica>";
                            StrSuperCategorie = StrSuperCategorie + "<DesEstesa>" + StringSuperCategoria + "</DesEstesa>";
                            StrSuperCategorie = StrSuperCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                            // The Codice is a fixed prefix followed by the item's ID, so codes
                            // follow the numbering of this list.
                            StrSuperCategorie = StrSuperCategorie + "<Codice>ZalviRa RP - " + Prog_Super_Cat.ToString() + "</Codice>";                                                        
                            StrSuperCategorie = StrSuperCategorie + "</" + "DGSuperCategorieItem" + ">";
                            Prog_Super_Cat++;
                        }
                        // Categories are added from the row value when
                        // Categorie_Da_Parametro_Edificio is on, or otherwise only in export mode
                        // "N". Sub categories below follow the same pattern with
                        // Sub_Categorie_Da_Parametro_Piano.
                        if (Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio)
                        {
                            if (StringCategoria != "" && StringCategoria.ToUpper() != (Kernel_Lingua.cl.Str(1155).ToUpper()) && StrCategorie.IndexOf("<DesSintetica>" + StringCategoria + "</DesSintetica>") == -1)
                            {
                                StrCategorie = StrCategorie + 
                                    "<DGCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                StrCategorie = StrCategorie + "<DesSintetica>" + StringCategoria + "</DesSintetica>";
                                StrCategorie = StrCategorie + "<DesEstesa>" + StringCategoria + "</DesEstesa>";
                                StrCategorie = StrCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                StrCategorie = StrCategorie + "<Codice>ZalviRa RP - " + Prog_Cat.ToString() + "</Codice>";
                                StrCategorie = StrCategorie + "</" + "DGCategorieItem" + ">";
                                Prog_Cat++;
                            }
                        }
                        else
                        {
                            // Outside mode "N", and without the parameter option, the row's own
                            // category value is not added in this pass. It can still be added by
                            // the later passes.
                            if (Dichiarazioni_Globali.GetTipoEsp() == "N")
                            {
                                if (StringCategoria != "" && StringCategoria.ToUpper() != (Kernel_Lingua.cl.Str(1155).ToUpper()) && StrCategorie.IndexOf("<DesSintetica>" + StringCategoria + "</DesSintetica>") == -1)
                                {
                                    StrCategorie = StrCategorie + 
                                        "<DGCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                    StrCategorie = StrCategorie + "<DesSintetica>" + StringCategoria + "</DesSintetica>";
                                    StrCategorie = StrCategorie + "<DesEstesa>" + StringCategoria + "</DesEstesa>";
                                    StrCategorie = StrCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                    StrCategorie = StrCategorie + "<Codice>ZalviRa RP - " + Prog_Cat.ToString() + "</Codice>";
                                    StrCategorie = StrCategorie + "</" + "DGCategorieItem" + ">";
                                    Prog_Cat++;
                                }
                            }
                        }

                        // The sub category check mirrors the category check: the same exact-text
                        // test against the sub list, and the next Prog_Sub_Cat ID for a new item.
                        if (Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano)
                        {
                            if (StringSubCategoria != "" && StringSubCategoria.ToUpper() != (Kernel_Lingua.cl.Str(1155).ToUpper()) && StrSubCategorie.IndexOf("<DesSintetica>" + StringSubCategoria + "</DesSintetica>") == -1)
                            {
                                StrSubCategorie = StrSubCategorie + 
                                    "<DGSubCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Sub_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                StrSubCategorie = StrSubCategorie + "<DesSintetica>" + StringSubCategoria + "</DesSintetica>";
                                StrSubCategorie = StrSubCategorie + "<DesEstesa>" + StringSubCategoria + "</DesEstesa>";
                                StrSubCategorie = StrSubCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                StrSubCategorie = StrSubCategorie + "<Codice>ZalviRa RP - " + Prog_Sub_Cat.ToString() + "</Codice>";
                                StrSubCategorie = StrSubCategorie + "</" + "DGSubCategorieItem" + ">";
                                Prog_Sub_Cat++;
                            }
                        }
                        else
                        {
                            if (Dichiarazioni_Globali.GetTipoEsp() == "N")
                            {
                                if (StringSubCategoria != "" && StringSubCategoria.ToUpper() != (Kernel_Lingua.cl.Str(1155).ToUpper()) && StrSubCategorie.IndexOf("<DesSintetica>" + StringSubCategoria + "</DesSintetica>") == -1)
                                {
                                    StrSubCategorie = StrSubCategorie +
                                        "<DGSubCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Sub_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                    StrSubCategorie = StrSubCategorie + "<DesSintetica>" + StringSubCategoria + "</DesSintetica>";
                                    StrSubCategorie = StrSubCategorie + "<DesEstesa>" + StringSubCategoria + "</DesEstesa>";
                                    StrSubCategorie = StrSubCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                    StrSubCategorie = StrSubCategorie + "<Codice>ZalviRa RP - " + Prog_Sub_Cat.ToString() + "</Codice>";
                                    StrSubCategorie = StrSubCategorie + "</" + "DGSubCategorieItem" + ">";
                                    Prog_Sub_Cat++;
                                }
                            }
                        }

                        // Export mode "N" with either parameter option re-reads the category file
                        // for this row and adds only level-prefixed super categories. Any other
                        // mode re-reads it and handles all three levels.
                        if (Dichiarazioni_Globali.GetTipoEsp() == "N")
                        {
                            if (Dichiarazioni_Globali.Categorie_Da_Parametro_Edificio || Dichiarazioni_Globali.Sub_Categorie_Da_Parametro_Piano)
                            {
                                // The whole category file is read again for each grid row. A
                                // change to the file format affects every one of these passes.
                                readerwbscat = new System.IO.StreamReader(strstr);
                                while ((stringa = readerwbscat.ReadLine()) != null)
                                {
                                    if (stringa != "")
                                    {
                                        stringa = stringa.Trim();
                                        // Only trimmed lines longer than 21 characters can start
                                        // an item, and such a line must contain "categorieitem
                                        // id=" in lower case.
                                        if (stringa.Length > 21)
                                        {
                                            // The generic "categorieitem id=" test matches the
                                            // start tags of all three levels. The more specific
                                            // tests inside then pick the level.
                                            if (stringa.Trim().ToLower().IndexOf("categorieitem id=") > -1)
                                            {
                                                if (stringa.Trim().ToLower().IndexOf("<dgsupercategorieitem id=") > -1)
                                                {
                                                    // The line right after an item's start tag is taken
                                                    // as its short description. It is compared in upper
                                                    // case with <DESSINTETICA>value</DESSINTETICA> built
                                                    // from the row, so it only matches when that tag
                                                    // stands alone on its line.
                                                    stringa = readerwbscat.ReadLine().Trim();
                                                    StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();
                                                    if ("<DESSINTETICA>" + StringSuperCategoria.Trim().ToUpper() + "</DESSINTETICA>" == stringa.ToUpper())
                                                    {
                                                        // For a match, one super category is added per
                                                        // level, named after the level; for example, level
                                                        // "Piano 1" and value "Muri" give "Piano 1 - Sc:
                                                        // Muri". With EscludiNessuna and a value equal to
                                                        // text 1155, the name is the level alone.
                                                        for (int i = 0; i < rrd.NPiani; i++)
                                                        {
                                                            StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();
                                                            // The grid value is read again on every level
                                                            // iteration, because the previous iteration replaced
                                                            // StringSuperCategoria with a combined name.
                                                            if (Dichiarazioni_Globali.EscludiNessuna)
                                                            {
                                                                if (StringSuperCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                                                {
                                                                    StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                                                }
                                                                else
                                                                {
                                                                    StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                                            }
                                                            // Duplicates are skipped by the same exact
                                                            // DesSintetica search, so a combination already
                                                            // added for an earlier row keeps its first ID.
                                                            if (StrSuperCategorie.IndexOf("<DesSintetica>" + StringSuperCategoria + "</DesSintetica>") == -1)
                                                            {
                                                                StrSuperCategorie = StrSuperCategorie +
                                                                    "<DGSuperCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Super_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                                                StrSuperCategorie = StrSuperCategorie + "<DesSintetica>" + StringSuperCategoria + "</DesSintetica>";
                                                                StrSuperCategorie = StrSuperCategorie + "<DesEstesa>" + StringSuperCategoria + "</DesEstesa>";
                                                                StrSuperCategorie = StrSuperCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                                                StrSuperCategorie = StrSuperCategorie + "<Codice>ZalviRa RP - " + Prog_Super_Cat.ToString() + "</Codice>";
                                                                StrSuperCategorie = StrSuperCategorie + "</" + "DGSuperCategorieItem" + ">";
                                                                Prog_Super_Cat++;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                readerwbscat.Close();
                                readerwbscat.Dispose();
                            }
                        }
                        else
                        {
                            // The full pass handles super categories, categories and sub
                            // categories from the same reading of the file, one level test after
                            // another on each item line.
                            readerwbscat = new System.IO.StreamReader(strstr);
                            while ((stringa = readerwbscat.ReadLine()) != null)
                            {
                                if (stringa != "")
                                {
                                    stringa = stringa.Trim();
                                    if (stringa.Length > 21)
                                    {
                                        if (stringa.Trim().ToLower().IndexOf("categorieitem id=") > -1)
                                        {
                                            if (stringa.Trim().ToLower().IndexOf("<dgsupercategorieitem id=") > -1)
                                            {
                                                stringa = readerwbscat.ReadLine().Trim();
                                                StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();
                                                if ("<DESSINTETICA>" + StringSuperCategoria.Trim().ToUpper() + "</DESSINTETICA>" == stringa.ToUpper())
                                                {
                                                    for (int i = 0; i < rrd.NPiani; i++)
                                                    {
                                                        StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();

                                                        // Here the level prefix is used only for the level
                                                        // named by Destinazione_Categoria, in its singular
                                                        // or plural form. For other levels the grid value is
                                                        // added unprefixed and without escaping, once per
                                                        // row, since repeats are skipped.
                                                        if (Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSuper_Categorie || Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSuper_Categoria)
                                                        {
                                                            if (Dichiarazioni_Globali.EscludiNessuna)
                                                            {
                                                                if (StringSuperCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                                                {
                                                                    StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                                                }
                                                                else
                                                                {
                                                                    StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                                            }
                                                        }

                                                        // Whether prefixed or not, the candidate name goes
                                                        // through the same exact-text duplicate test before
                                                        // an item is added.
                                                        if (StrSuperCategorie.IndexOf("<DesSintetica>" + StringSuperCategoria + "</DesSintetica>") == -1)
                                                        {
                                                            StrSuperCategorie = StrSuperCategorie +
                                                                "<DGSuperCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Super_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                                            StrSuperCategorie = StrSuperCategorie + "<DesSintetica>" + StringSuperCategoria + "</DesSintetica>";
                                                            StrSuperCategorie = StrSuperCategorie + "<DesEstesa>" + StringSuperCategoria + "</DesEstesa>";
                                                            StrSuperCategorie = StrSuperCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                                            StrSuperCategorie = StrSuperCategorie + "<Codice>ZalviRa RP - " + Prog_Super_Cat.ToString() + "</Codice>";
                                                            StrSuperCategorie = StrSuperCategorie + "</" + "DGSuperCategorieItem" + ">";
                                                            Prog_Super_Cat++;
                                                        }
                                                    }
                                                }
                                            }
                                            // Ordinary category items follow the same steps as
                                            // super categories, with " - C: " between the level
                                            // and the value and with the DGCategorieItem list.
                                            if (stringa.Trim().ToLower().IndexOf("<dgcategorieitem id=") > -1)
                                            {
                                                stringa = readerwbscat.ReadLine().Trim();
                                                StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();
                                                if ("<DESSINTETICA>" + StringCategoria.Trim().ToUpper() + "</DESSINTETICA>" == stringa.ToUpper())
                                                {
                                                    for (int i = 0; i < rrd.NPiani; i++)
                                                    {
                                                        StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();
                                                        // The prefix applies only when
                                                        // Destinazione_Categoria names the category level.
                                                        if (Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoCategorie || Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoCategoria)
                                                        {
                                                            if (Dichiarazioni_Globali.EscludiNessuna)
                                                            {
                                                                if (StringCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                                                {
                                                                    StringCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                                                }
                                                                else
                                                                {
                                                                    StringCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - C: " + rrd.SostituisciAMP(StringCategoria);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                StringCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - C: " + rrd.SostituisciAMP(StringCategoria);
                                                            }
                                                        }

                                                        if (StrCategorie.IndexOf("<DesSintetica>" + StringCategoria + "</DesSintetica>") == -1)
                                                        {
                                                            StrCategorie = StrCategorie +
                                                                "<DGCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                                            StrCategorie = StrCategorie + "<DesSintetica>" + StringCategoria + "</DesSintetica>";
                                                            StrCategorie = StrCategorie + "<DesEstesa>" + StringCategoria + "</DesEstesa>";
                                                            StrCategorie = StrCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                                            StrCategorie = StrCategorie + "<Codice>ZalviRa RP - " + Prog_Cat.ToString() + "</Codice>";
                                                            StrCategorie = StrCategorie + "</" + "DGCategorieItem" + ">";
                                                            Prog_Cat++;
                                                        }
                                                    }
                                                }
                                            }
                                            // Sub category items follow the same steps with " -
                                            // Sb: " and the DGSubCategorieItem list.
                                            if (stringa.Trim().ToLower().IndexOf("<dgsubcategorieitem id=") > -1)
                                            {
                                                stringa = readerwbscat.ReadLine().Trim();
                                                StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();
                                                if ("<DESSINTETICA>" + StringSubCategoria.Trim().ToUpper() + "</DESSINTETICA>" == stringa.ToUpper())
                                                {
                                                    for (int i = 0; i < rrd.NPiani; i++)
                                                    {
                                                        StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();
                                                        // The prefix applies only when
                                                        // Destinazione_Categoria names the sub category
                                                        // level.
                                                        if (Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSub_Categorie || Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSub_Categoria)
                                                        {
                                                            if (Dichiarazioni_Globali.EscludiNessuna)
                                                            {
                                                                if (StringSubCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                                                {
                                                                    StringSubCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                                                }
                                                                else
                                                                {
                                                                    StringSubCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sb: " + rrd.SostituisciAMP(StringSubCategoria);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                StringSubCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sb: " + rrd.SostituisciAMP(StringSubCategoria);
                                                            }
                                                        }

                                                        if (StrSubCategorie.IndexOf("<DesSintetica>" + StringSubCategoria + "</DesSintetica>") == -1)
                                                        {
                                                            StrSubCategorie = StrSubCategorie +
                                                                "<DGSubCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Sub_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                                            StrSubCategorie = StrSubCategorie + "<DesSintetica>" + StringSubCategoria + "</DesSintetica>";
                                                            StrSubCategorie = StrSubCategorie + "<DesEstesa>" + StringSubCategoria + "</DesEstesa>";
                                                            StrSubCategorie = StrSubCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                                            StrSubCategorie = StrSubCategorie + "<Codice>ZalviRa RP - " + Prog_Sub_Cat.ToString() + "</Codice>";
                                                            StrSubCategorie = StrSubCategorie + "</" + "DGSubCategorieItem" + ">";
                                                            Prog_Sub_Cat++;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            readerwbscat.Close();
                            readerwbscat.Dispose();
                        }

                        Ciclo_i++;
                    }

                    // After the row pass, six more passes make sure every row value, raw and
                    // level-prefixed, has an item in each list, whatever the option flags say.
                    // Their presence test is the looser ">value<" search.
                    Ciclo_i = 0;

                    while (Ciclo_i < NumRig)
                    {
                        StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Ciclo_i].Value.ToString();
                        // The test finds the value as the text of any element. For example,
                        // ">Muri<" is found in a DesSintetica, a DesEstesa or a Codice, so a value
                        // already present under any tag is not added again. Values here are not
                        // escaped.
                        if (StrSuperCategorie.IndexOf(">" + StringSuperCategoria + "<") == -1)
                        {
                            StrSuperCategorie = StrSuperCategorie +
                                "<DGSuperCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Super_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                            StrSuperCategorie = StrSuperCategorie + "<DesSintetica>" + StringSuperCategoria + "</DesSintetica>";
                            StrSuperCategorie = StrSuperCategorie + "<DesEstesa>" + StringSuperCategoria + "</DesEstesa>";
                            StrSuperCategorie = StrSuperCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                            StrSuperCategorie = StrSuperCategorie + "<Codice>ZalviRa RP - " + Prog_Super_Cat.ToString() + "</Codice>";
                            StrSuperCategorie = StrSuperCategorie + "</" + "DGSuperCategorieItem" + ">";
                            Prog_Super_Cat++;
                        }
                        Ciclo_i++;
                    }

                    Ciclo_i = 0;

                    while (Ciclo_i < NumRig)
                    {
                        // Every row is combined with every level. For example, 10 rows and 3
                        // levels can add at most 30 new super categories, with duplicates skipped.
                        for (int i = 0; i < rrd.NPiani; i++)
                        {
                            StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Ciclo_i].Value.ToString();
                            if (Dichiarazioni_Globali.EscludiNessuna)
                            {
                                if (StringSuperCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                {
                                    StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                }
                                else
                                {
                                    StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                }
                            }
                            else
                            {
                                StringSuperCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                            }
                            // The prefixed name uses the same EscludiNessuna rule as the row pass,
                            // so a name built there is found here and not added twice.
                            if (StrSuperCategorie.IndexOf(">" + StringSuperCategoria + "<") == -1)
                            {
                                StrSuperCategorie = StrSuperCategorie +
                                    "<DGSuperCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Super_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                StrSuperCategorie = StrSuperCategorie + "<DesSintetica>" + StringSuperCategoria + "</DesSintetica>";
                                StrSuperCategorie = StrSuperCategorie + "<DesEstesa>" + StringSuperCategoria + "</DesEstesa>";
                                StrSuperCategorie = StrSuperCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                StrSuperCategorie = StrSuperCategorie + "<Codice>ZalviRa RP - " + Prog_Super_Cat.ToString() + "</Codice>";
                                StrSuperCategorie = StrSuperCategorie + "</" + "DGSuperCategorieItem" + ">";
                                Prog_Super_Cat++;
                            }
                        }
                        Ciclo_i++;
                    }

                    Ciclo_i = 0;

                    // Raw category values of every row are added by the same ">value<" test, with
                    // the next Prog_Cat ID for each new item.
                    while (Ciclo_i < NumRig)
                    {
                        StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Ciclo_i].Value.ToString();
                        if (StrCategorie.IndexOf(">" + StringCategoria + "<") == -1)
                        {
                            StrCategorie = StrCategorie +
                                   "<DGCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                            StrCategorie = StrCategorie + "<DesSintetica>" + StringCategoria + "</DesSintetica>";
                            StrCategorie = StrCategorie + "<DesEstesa>" + StringCategoria + "</DesEstesa>";
                            StrCategorie = StrCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                            StrCategorie = StrCategorie + "<Codice>ZalviRa RP - " + Prog_Cat.ToString() + "</Codice>";
                            StrCategorie = StrCategorie + "</" + "DGCategorieItem" + ">";
                            Prog_Cat++;
                        }
                        Ciclo_i++;
                    }

                    Ciclo_i = 0;

                    // Level-prefixed categories, with " - C: ", are added for every row and level
                    // in the same way.
                    while (Ciclo_i < NumRig)
                    {
                        for (int i = 0; i < rrd.NPiani; i++)
                        {
                            StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Ciclo_i].Value.ToString();
                            if (Dichiarazioni_Globali.EscludiNessuna)
                            {
                                if (StringCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                {
                                    StringCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                }
                                else
                                {
                                    StringCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - C: " + rrd.SostituisciAMP(StringCategoria);
                                }
                            }
                            else
                            {
                                StringCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - C: " + rrd.SostituisciAMP(StringCategoria);
                            }
                            if (StrCategorie.IndexOf(">" + StringCategoria + "<") == -1)
                            {
                                StrCategorie = StrCategorie +
                                       "<DGCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                StrCategorie = StrCategorie + "<DesSintetica>" + StringCategoria + "</DesSintetica>";
                                StrCategorie = StrCategorie + "<DesEstesa>" + StringCategoria + "</DesEstesa>";
                                StrCategorie = StrCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                StrCategorie = StrCategorie + "<Codice>ZalviRa RP - " + Prog_Cat.ToString() + "</Codice>";
                                StrCategorie = StrCategorie + "</" + "DGCategorieItem" + ">";
                                Prog_Cat++;
                            }
                        }
                        Ciclo_i++;
                    }

                    Ciclo_i = 0;

                    // Raw sub category values of every row are added here with the next
                    // Prog_Sub_Cat ID.
                    while (Ciclo_i < NumRig)
                    {
                        StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Ciclo_i].Value.ToString();
                        if (StrSubCategorie.IndexOf(">" + StringSubCategoria + "<") == -1)
                        {
                            StrSubCategorie = StrSubCategorie +
                                       "<DGSubCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Sub_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                            StrSubCategorie = StrSubCategorie + "<DesSintetica>" + StringSubCategoria + "</DesSintetica>";
                            StrSubCategorie = StrSubCategorie + "<DesEstesa>" + StringSubCategoria + "</DesEstesa>";
                            StrSubCategorie = StrSubCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                            StrSubCategorie = StrSubCategorie + "<Codice>ZalviRa RP - " + Prog_Sub_Cat.ToString() + "</Codice>";
                            StrSubCategorie = StrSubCategorie + "</" + "DGSubCategorieItem" + ">";
                            Prog_Sub_Cat++;
                        }
                        Ciclo_i++;
                    }

                    Ciclo_i = 0;

                    // Level-prefixed sub categories, with " - Sb: ", are added for every row and
                    // level.
                    while (Ciclo_i < NumRig)
                    {
                        for (int i = 0; i < rrd.NPiani; i++)
                        {
                            StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Ciclo_i].Value.ToString();
                            if (Dichiarazioni_Globali.EscludiNessuna)
                            {
                                if (StringSubCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                {
                                    StringSubCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString());
                                }
                                else
                                {
                                    StringSubCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sb: " + rrd.SostituisciAMP(StringSubCategoria);
                                }
                            }
                            else
                            {
                                StringSubCategoria = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[i].NomePiano.ToString()) + " - Sb: " + rrd.SostituisciAMP(StringSubCategoria);
                            }

                            if (StrSubCategorie.IndexOf(">" + StringSubCategoria + "<") == -1)
                            {
                                StrSubCategorie = StrSubCategorie +
                                       "<DGSubCategorieItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + Prog_Sub_Cat.ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                                StrSubCategorie = StrSubCategorie + "<DesSintetica>" + StringSubCategoria + "</DesSintetica>";
                                StrSubCategorie = StrSubCategorie + "<DesEstesa>" + StringSubCategoria + "</DesEstesa>";
                                StrSubCategorie = StrSubCategorie + "<DataInit/>" + "<Durata/>" + "<CodFase/>" + "<Percentuale/>";
                                StrSubCategorie = StrSubCategorie + "<Codice>ZalviRa RP - " + Prog_Sub_Cat.ToString() + "</Codice>";
                                StrSubCategorie = StrSubCategorie + "</" + "DGSubCategorieItem" + ">";
                                Prog_Sub_Cat++;
                            }
                        }
                        Ciclo_i++;
                    }

                    // The three lists are closed only in this branch. The missing-file branch had
                    // already set complete empty elements.
                    StrSuperCategorie = StrSuperCategorie + "</" + "PweDGSuperCategorie" + ">";
                    StrCategorie = StrCategorie + "</" + "PweDGCategorie" + ">";
                    StrSubCategorie = StrSubCategorie + "</" + "PweDGSubCategorie" + ">";
                }

            }

            stringa1 = "";

            // Chapter lists come only from the reference files. Each list is written only if at
            // least one item of that level was kept.
            if (EsisteUnCap)
            {
                // With sp at 0, stringa1 stays empty and no PweDGSuperCapitoli element appears in
                // the file.
                if (sp > 0)
                {
                    stringa1 = "<" + "PweDGSuperCapitoli" + ">";

                    Ciclo_i = 0;

                    while (Ciclo_i < sp)
                    {
                        // The ID is the array position plus one, which matches the shifted chapter
                        // IDs stored for price entries. All fifteen fields are written in a fixed
                        // order, with empty elements where nothing was read.
                        stringa1 = stringa1 + 
                            "<DGSuperCapitoliItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + (Ciclo_i + 1).ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                        stringa1 = stringa1 + "<DesSintetica>" + SuperCapitolo[Ciclo_i] + "</DesSintetica>";
                        stringa1 = stringa1 + "<DesEstesa>" + DescEstesaSuper[Ciclo_i] + "</DesEstesa>";
                        stringa1 = stringa1 + "<DataInit>" + DataInitSuper[Ciclo_i] + "</DataInit>";
                        stringa1 = stringa1 + "<Durata>" + DurataSuper[Ciclo_i] + "</Durata>";
                        stringa1 = stringa1 + "<CodFase>" + CodFaseSuper[Ciclo_i] + "</CodFase>";
                        stringa1 = stringa1 + "<Percentuale>" + PercentualeSuper[Ciclo_i] + "</Percentuale>";
                        stringa1 = stringa1 + "<Codice>" + CodiceSuper[Ciclo_i] + "</Codice>";
                        stringa1 = stringa1 + "<IncSIC>" + IncSicSuper[Ciclo_i] + "</IncSIC>";
                        stringa1 = stringa1 + "<IncMDO>" + IncMdoSuper[Ciclo_i] + "</IncMDO>";
                        stringa1 = stringa1 + "<IncMAT>" + IncMatSuper[Ciclo_i] + "</IncMAT>";
                        stringa1 = stringa1 + "<IncATTR>" + IncAttSuper[Ciclo_i] + "</IncATTR>";
                        stringa1 = stringa1 + "<ImpSIC>" + ImpSicSuper[Ciclo_i] + "</ImpSIC>";
                        stringa1 = stringa1 + "<ImpMDO>" + ImpMdoSuper[Ciclo_i] + "</ImpMDO>";
                        stringa1 = stringa1 + "<ImpMAT>" + ImpMatSuper[Ciclo_i] + "</ImpMAT>";
                        stringa1 = stringa1 + "<ImpATTR>" + ImpAttSuper[Ciclo_i] + "</ImpATTR>";
                        stringa1 = stringa1 + "</DGSuperCapitoliItem>";
                        Ciclo_i++;
                    }
                    stringa1 = stringa1 + "</PweDGSuperCapitoli>";
                }


                if (cp > 0)
                {
                    stringa2 = "<PweDGCapitoli>";

                    Ciclo_i = 0;

                    while (Ciclo_i < cp)
                    {

                        // The chapter list uses the same numbering: the item at position 0 is
                        // written with ID 1.
                        stringa2 = stringa2 + "<DGCapitoliItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + (Ciclo_i + 1).ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                        stringa2 = stringa2 + "<DesSintetica>" + Capitolo[Ciclo_i] + "</DesSintetica>";
                        stringa2 = stringa2 + "<DesEstesa>" + DescEstesa[Ciclo_i] + "</DesEstesa>";
                        stringa2 = stringa2 + "<DataInit>" + DataInit[Ciclo_i] + "</DataInit>";
                        stringa2 = stringa2 + "<Durata>" + Durata[Ciclo_i] + "</Durata>";
                        stringa2 = stringa2 + "<CodFase>" + CodFase[Ciclo_i] + "</CodFase>";
                        stringa2 = stringa2 + "<Percentuale>" + Percentuale[Ciclo_i] + "</Percentuale>";
                        stringa2 = stringa2 + "<Codice>" + Codice[Ciclo_i] + "</Codice>";
                        stringa2 = stringa2 + "<IncSIC>" + IncSic[Ciclo_i] + "</IncSIC>";
                        stringa2 = stringa2 + "<IncMDO>" + IncMdo[Ciclo_i] + "</IncMDO>";
                        stringa2 = stringa2 + "<IncMAT>" + IncMat[Ciclo_i] + "</IncMAT>";
                        stringa2 = stringa2 + "<IncATTR>" + IncAtt[Ciclo_i] + "</IncATTR>";
                        stringa2 = stringa2 + "<ImpSIC>" + ImpSic[Ciclo_i] + "</ImpSIC>";
                        stringa2 = stringa2 + "<ImpMDO>" + ImpMdo[Ciclo_i] + "</ImpMDO>";
                        stringa2 = stringa2 + "<ImpMAT>" + ImpMat[Ciclo_i] + "</ImpMAT>";
                        stringa2 = stringa2 + "<ImpATTR>" + ImpAtt[Ciclo_i] + "</ImpATTR>";
                        stringa2 = stringa2 + "</DGCapitoliItem>";
                        Ciclo_i++;
                    }
                    stringa2 = stringa2 + "</PweDGCapitoli>";
                }

                // The sub chapter list follows the same rules and is built in strdic.
                if (scp > 0)
                {
                    strdic = "<" + "PweDGSubCapitoli" + ">";

                    Ciclo_i = 0;

                    while (Ciclo_i < scp)
                    {
                        strdic = strdic + "<DGSubCapitoliItem ID=" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + "" + (Ciclo_i + 1).ToString() + "" + Microsoft.VisualBasic.Strings.Chr(34).ToString() + ">";
                        strdic = strdic + "<DesSintetica>" + SubCapitolo[Ciclo_i] + "</DesSintetica>";
                        strdic = strdic + "<DesEstesa>" + DescEstesaSub[Ciclo_i] + "</DesEstesa>";
                        strdic = strdic + "<DataInit>" + DataInitSub[Ciclo_i] + "</DataInit>";
                        strdic = strdic + "<Durata>" + DurataSub[Ciclo_i] + "</Durata>";
                        strdic = strdic + "<CodFase>" + CodFaseSub[Ciclo_i] + "</CodFase>";
                        strdic = strdic + "<Percentuale>" + PercentualeSub[Ciclo_i] + "</Percentuale>";
                        strdic = strdic + "<Codice>" + CodiceSub[Ciclo_i] + "</Codice>";
                        strdic = strdic + "<IncSIC>" + IncSicSub[Ciclo_i] + "</IncSIC>";
                        strdic = strdic + "<IncMDO>" + IncMdoSub[Ciclo_i] + "</IncMDO>";
                        strdic = strdic + "<IncMAT>" + IncMatSub[Ciclo_i] + "</IncMAT>";
                        strdic = strdic + "<IncATTR>" + IncAttSub[Ciclo_i] + "</IncATTR>";
                        strdic = strdic + "<ImpSIC>" + ImpSicSub[Ciclo_i] + "</ImpSIC>";
                        strdic = strdic + "<ImpMDO>" + ImpMdoSub[Ciclo_i] + "</ImpMDO>";
                        strdic = strdic + "<ImpMAT>" + ImpMatSub[Ciclo_i] + "</ImpMAT>";
                        strdic = strdic + "<ImpATTR>" + ImpAttSub[Ciclo_i] + "</ImpATTR>";
                        strdic = strdic + "</DGSubCapitoliItem>";

                        Ciclo_i++;
                    }
                    strdic = strdic + "</PweDGSubCapitoli>";
                }
            }

            // The categories come after the chapters only when all three category strings are
            // non-empty. With WBS handling off they are all empty; with it on, none of them is,
            // because even a missing file gives empty list elements.
            Str = "";
            Str = StrSuperCategorie + StrCategorie + StrSubCategorie;
            // The single | evaluates all three comparisons, and any one empty string is enough to
            // leave the categories out.
            if (StrSuperCategorie == "" | StrCategorie == "" | StrSubCategorie == "")
            {
                Str = "<PweDGCapitoliCategorie>" + stringa1 + stringa2 + strdic + "</PweDGCapitoliCategorie>";
            }
            else
            {
                Str = "<PweDGCapitoliCategorie>" + stringa1 + stringa2 + strdic + Str + "</PweDGCapitoliCategorie>";
            }
            writer.WriteLine(Str);

            // stringDCF keeps this exact block, because each measurement entry later finds its
            // category IDs by searching this text, not the written file.
            string stringDCF = Str;

            // The WBS section is written only when multi-level WBS handling and the professional
            // option are both on.
            if (Dichiarazioni_Globali.Gestione_Wbs_Multilivello && Dichiarazioni_Globali.ZalviRa_RP_Pro)
            {
                long ii;
                string StrWbs;
                ii = 3;
                StrWbs = "";
                // Workset_LeggiValori("II") chooses between a workset-specific .wbs file and the
                // default one in Prg_Path.
                if (Dichiarazioni_Globali.Workset_LeggiValori("II"))
                {
                    StrWbs = Dichiarazioni_Globali.Workset_NomeFileWbs;
                }
                else
                {
                    StrWbs = Dichiarazioni_Globali.Prg_Path + "ElvoLor.wbs";
                }

                // WbsModeAttivo is cleared when the mode file's full text is anything other than
                // "1". A read error leaves it true.
                bool WbsModeAttivo = true;
                string FileWbsMode = Dichiarazioni_Globali.Prg_Path + "WBS_Mode.txt";
                if (System.IO.File.Exists(FileWbsMode))
                {
                    try
                    {
                        if (System.IO.File.ReadAllText(FileWbsMode) != "1") { WbsModeAttivo = false; }
                    }
                    catch { }
                }

                //Scriviamo la lista dei Wbs
                StrWbs = "<PweDGWBS></PweDGWBS>";
                // The WBS list written here is always an empty PweDGWBS element.
                writer.WriteLine(StrWbs);
            }

            // When reference analyses are copied, SpeseUtili is written as -1 and the expense and
            // profit fields are left empty. Otherwise fixed values are written.
            if (EsisteUnCap && Dichiarazioni_Globali.Sincronizza_Analisi)
            {
                Str = "<PweDGModuli><PweDGAnalisi><SpeseUtili>-1</SpeseUtili><SpeseGenerali></SpeseGenerali><UtiliImpresa></UtiliImpresa><OneriAccessoriSc>0</OneriAccessoriSc><ConfQuantita>11.3|1</ConfQuantita></PweDGAnalisi></PweDGModuli>";
            }
            else
            {
                Str = "<PweDGModuli><PweDGAnalisi><SpeseUtili>0</SpeseUtili><SpeseGenerali>14</SpeseGenerali><UtiliImpresa>10</UtiliImpresa><OneriAccessoriSc>0</OneriAccessoriSc><ConfQuantita>11.3|1</ConfQuantita></PweDGAnalisi></PweDGModuli>";
            }
            writer.WriteLine(Str);

            // The measurement field formats take NDecExp as their decimal count; for example,
            // NDecExp 2 gives Lunghezza 8.2|0 and Quantita 10.2|1. Prices keep fixed formats. This
            // string also closes PweDatiGenerali.
            Str = "<PweDGConfigurazione><PweDGConfigNumeri><Divisa>euro</Divisa><ConversioniIN>lire</ConversioniIN><FattoreConversione>1936.27</FattoreConversione><Cambio>1</Cambio><PartiUguali>8." + Dichiarazioni_Globali.NDecExp.ToString() + "|0</PartiUguali><Lunghezza>8." + Dichiarazioni_Globali.NDecExp.ToString() + "|0</Lunghezza><Larghezza>9." + Dichiarazioni_Globali.NDecExp.ToString() + "|0</Larghezza><HPeso>9." + Dichiarazioni_Globali.NDecExp.ToString() + "|0</HPeso><Quantita>10." + Dichiarazioni_Globali.NDecExp.ToString() + "|1</Quantita><Prezzi>10.2|1</Prezzi><PrezziTotale>14.2|1</PrezziTotale><ConvPrezzi>11.0|1</ConvPrezzi><ConvPrezziTotale>15.0|1</ConvPrezziTotale><IncidenzaPercentuale>7.3|0</IncidenzaPercentuale><Aliquote>7.3|0</Aliquote></PweDGConfigNumeri></PweDGConfigurazione>";
            Str += "</PweDatiGenerali>";

            writer.WriteLine(Str);

            // From here Str collects the opening tags and every price item, and nothing of it is
            // written until the measurement entries are built.
            Str = "<" + "PweMisurazioni" + ">" + "<" + "PweElencoPrezzi" + ">";

            ///////////////// ELENCO PREZZI
            stringa1 = "";

            // The grid is sorted with OrdinamentoPersonalizzato("D") before the price list, so the
            // loop below visits rows in that order.
            OrdinamentoPersonalizzato("D");

            Riga_Esportata = 1;
            string tmp_analisi = "";
            string StrutturaXmlAnalisi = "";
            string StrutturaXmlVociDiEp = "";

            // mode_anal_id is the offset added to the IDs of analysis resources that have no
            // project price entry. For example, MaxEP 500 and l 12 give 512, so an imported IDEP
            // of 7 becomes 519.
            Int64 mode_anal_id = Dichiarazioni_Globali.MaxEP + l;

            // RigaElenco walks every grid row, and Riga_Esportata, a form field, mirrors it for
            // the helpers that read the current row.
            for (RigaElenco = 0; RigaElenco < NumRig; RigaElenco++)
            {
                Riga_Esportata = RigaElenco;
                // A price item is started only when column 3 differs from the previous row's
                // value. Rows with the same code therefore make one item only while they are next
                // to each other in the current grid order.
                if (stringa1 != GridElenco[3, Riga_Esportata].Value.ToString())
                {
                    stringa1 = GridElenco[3, Riga_Esportata].Value.ToString();
                    tmp_analisi = "";

                    // TrovaEPTariffa gives the price-entry ID for the code. That ID becomes the
                    // EPItem ID and the index into TblEP and the per-entry arrays filled from the
                    // reference files. ProgEP, a form field, is set one above it.
                    ID = Dichiarazioni_Globali.TrovaEPTariffa(stringa1);
                    ProgEP = ID + 1;

                    // EPItem IDs follow TblEP, not the row order, so the measurement entries can
                    // refer to a price item by the same ID.
                    Str = Str + "<EPItem ID=\"" + ID.ToString() + "\" >";
                    stringalist = "0";
                    Str = Str + "<TipoEP>" + stringalist + "</TipoEP><Tariffa>" + Dichiarazioni_Globali.TblEP[ID].Tariffa + "</Tariffa><Articolo/>";
                    // The three descriptions pass through TestSTR and SostituisciAMP and get the
                    // licence-mode text in front. The unit of measure gets no such prefix.
                    Str = Str + "<DesRidotta>" + strDemo + rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Dichiarazioni_Globali.TblEP[ID].DesSintetica)) + "</DesRidotta>";
                    Str = Str + "<DesBreve>" + strDemo + rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Dichiarazioni_Globali.TblEP[ID].DesBreve)) + "</DesBreve>";
                    Str = Str + "<DesEstesa>" + strDemo + rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Dichiarazioni_Globali.TblEP[ID].DesEstesa)) + "</DesEstesa>";
                    Str = Str + "<UnMisura>" + rrd.SostituisciAMP(Dichiarazioni_Globali.TestSTR(Dichiarazioni_Globali.TblEP[ID].UnMisura)) + "</UnMisura>";

                    // A decimal comma is turned into a dot before escaping; for example, 12,50
                    // becomes 12.50.
                    stringa2 = rrd.SostituisciAMP(Dichiarazioni_Globali.TblEP[ID].Prezzo1.Replace(",", "."));

                    // With Valorizza on, the price goes into the slot named by Prezzo_CME, and a
                    // Prezzo_CME that matches none of Prezzo1 to Prezzo5 writes no price elements.
                    // With Valorizza off, all five are written empty.
                    if (Dichiarazioni_Globali.Valorizza)
                    {
                        if (Dichiarazioni_Globali.Prezzo_CME == "Prezzo1")
                        {
                            Str = Str + "<Prezzo1>" + stringa2 + "</Prezzo1><Prezzo2></Prezzo2><Prezzo3></Prezzo3><Prezzo4></Prezzo4><Prezzo5></Prezzo5>";
                        }
                        if (Dichiarazioni_Globali.Prezzo_CME == "Prezzo2")
                        {
                            Str = Str + "<Prezzo1></Prezzo1><Prezzo2>" + stringa2 + "</Prezzo2><Prezzo3></Prezzo3><Prezzo4></Prezzo4><Prezzo5></Prezzo5>";
                        }
                        if (Dichiarazioni_Globali.Prezzo_CME == "Prezzo3")
                        {
                            Str = Str + "<Prezzo1></Prezzo1><Prezzo2></Prezzo2><Prezzo3>" + stringa2 + "</Prezzo3><Prezzo4></Prezzo4><Prezzo5></Prezzo5>";
                        }
                        if (Dichiarazioni_Globali.Prezzo_CME == "Prezzo4")
                        {
                            Str = Str + "<Prezzo1></Prezzo1><Prezzo2></Prezzo2><Prezzo3></Prezzo3><Prezzo4>" + stringa2 + "</Prezzo4><Prezzo5></Prezzo5>";
                        }
                        if (Dichiarazioni_Globali.Prezzo_CME == "Prezzo5")
                        {
                            Str = Str + "<Prezzo1></Prezzo1><Prezzo2></Prezzo2><Prezzo3></Prezzo3><Prezzo4></Prezzo4><Prezzo5>" + stringa2 + "</Prezzo5>";
                        }
                    }
                    else
                    {
                        Str = Str + "<Prezzo1></Prezzo1><Prezzo2></Prezzo2><Prezzo3></Prezzo3><Prezzo4></Prezzo4><Prezzo5></Prezzo5>";
                    }

                    // Chapter IDs come from the per-entry arrays. A level with no kept chapters,
                    // an ID beyond the array or an empty slot all give 0.
                    if (EsisteUnCap)
                    {
                        if (sp == 0)
                        {
                            Str += "<IDSpCap>0</IDSpCap>";
                        }
                        else
                        {
                            // The length check keeps an ID at or above MaxEP + 1 from indexing
                            // past the array; such entries get 0.
                            if (ID < IDExpSup.Length)
                            {
                                if (string.IsNullOrEmpty(IDExpSup[ID]))
                                {
                                    Str += "<IDSpCap>0</IDSpCap>";
                                }
                                else
                                {
                                    Str = Str + "<IDSpCap>" + IDExpSup[ID].ToString() + "</IDSpCap>";
                                }
                            }
                            else
                            {
                                Str += "<IDSpCap>0</IDSpCap>";
                            }
                        }

                        if (cp == 0)
                        {
                            Str = Str + "<IDCap>0</IDCap>";
                        }
                        else
                        {
                            if (ID < IDExpCap.Length)
                            {
                                if (string.IsNullOrEmpty(IDExpCap[ID]))
                                {
                                    Str += "<IDCap>0</IDCap>";
                                }
                                else
                                {
                                    Str = Str + "<IDCap>" + IDExpCap[ID].ToString() + "</IDCap>";
                                }
                            }
                            else
                            {
                                Str = Str + "<IDCap>0</IDCap>";
                            }
                        }



                        if (scp == 0)
                        {
                            Str = Str + "<IDSbCap>0</IDSbCap>";
                        }
                        else
                        {
                            if (ID < IDExpSubCap.Length)
                            {
                                if (string.IsNullOrEmpty(IDExpSubCap[ID]))
                                {
                                    Str += "<IDSbCap>0</IDSbCap>";
                                }
                                else
                                {
                                    Str = Str + "<IDSbCap>" + IDExpSubCap[ID].ToString() + "</IDSbCap>";
                                }
                            }
                            else
                            {
                                Str = Str + "<IDSbCap>0</IDSbCap>";
                            }
                        }

                        // Flags, Data and AdrInternet are written only in this branch. Without
                        // reference chapters, the item carries just the three zero chapter IDs.
                        Str = Str + "<Flags>0</Flags><Data>" + DataMeasurement + "</Data><AdrInternet/>";

                        // Each incidence is written from its per-entry slot when its flag is on
                        // and the slot holds a value, and as 0 in every other case.
                        if (Dichiarazioni_Globali.Sincronizza_ISIC)
                        {
                            if (ID < ISic.Length)
                            {
                                if (string.IsNullOrEmpty(ISic[ID]))
                                {
                                    Str += "<IncSIC>0</IncSIC>";
                                }
                                else
                                {
                                    Str = Str + "<IncSIC>" + ISic[ID].ToString() + "</IncSIC>";
                                }
                            }
                            else
                            {
                                Str += "<IncSIC>0</IncSIC>";
                            }
                        }
                        else
                        {
                            Str += "<IncSIC>0</IncSIC>";
                        }

                        if (Dichiarazioni_Globali.Sincronizza_IMDO)
                        {
                            if (ID < IMdo.Length)
                            {
                                if (string.IsNullOrEmpty(IMdo[ID]))
                                {
                                    Str += "<IncMDO>0</IncMDO>";
                                }
                                else
                                {
                                    Str = Str + "<IncMDO>" + IMdo[ID].ToString() + "</IncMDO>";
                                }
                            }
                            else
                            {
                                Str += "<IncMDO>0</IncMDO>";
                            }
                        }
                        else
                        {
                            Str += "<IncMDO>0</IncMDO>";
                        }
                        if (Dichiarazioni_Globali.Sincronizza_IMAT)
                        {
                            if (ID < IMat.Length)
                            {
                                if (string.IsNullOrEmpty(IMat[ID]))
                                {
                                    Str += "<IncMAT>0</IncMAT>";
                                }
                                else
                                {
                                    Str = Str + "<IncMAT>" + IMat[ID].ToString() + "</IncMAT>";
                                }
                            }
                            else
                            {
                                Str += "<IncMAT>0</IncMAT>";
                            }
                        }
                        else
                        {
                            Str += "<IncMAT>0</IncMAT>";
                        }
                        if (Dichiarazioni_Globali.Sincronizza_IATT)
                        {
                            if (ID < IAtt.Length)
                            {
                                if (string.IsNullOrEmpty(IAtt[ID]))
                                {
                                    Str += "<IncATTR>0</IncATTR>";
                                }
                                else
                                {
                                    Str = Str + "<IncATTR>" + IAtt[ID].ToString() + "</IncATTR>";
                                }
                            }
                            else
                            {
                                Str += "<IncATTR>0</IncATTR>";
                            }
                        }
                        else
                        {
                            Str += "<IncATTR>0</IncATTR>";
                        }
                    }
                    else
                    {
                        // Without reference chapters, all three chapter IDs are 0 and no
                        // incidences are written.
                        Str += "<IDSpCap>0</IDSpCap><IDCap>0</IDCap><IDSbCap>0</IDSbCap>";
                    }


                    // The analysis copy for the current code in stringa1 runs only when reference
                    // chapters exist and Sincronizza_Analisi is on.
                    if (EsisteUnCap)
                    {
                        //COPIARE LE VOCI DELL'ANALISI DA PRIMA - COPIARNE LE RISORSE E COPIARLE A SEQUENZAMENTO CORRETTO
                        if (Dichiarazioni_Globali.Sincronizza_Analisi)
                        {
                            // The five temporary converted files are walked again. Every reference
                            // item whose Tariffa equals the current code gives its EPARItem rows
                            // to the analysis.
                            string NomeFileTar;
                            string Tar_STR;

                            string Article_STR;
                            // One DOM object is reused and reloaded for each converted file that
                            // exists. Slots without a converted file are skipped without a
                            // message.
                            DOMDocument60Class XML_Listino = new DOMDocument60Class();

                            NomeFileTarName = Dichiarazioni_Globali.Prg_Path + "Doc_Origine_";

                            // StrutturaXmlVociDiEp collects, for one price item, the analysis
                            // block and any extra items it pulls in. It is cleared at every new
                            // item.
                            StrutturaXmlVociDiEp = "";

                            for (int i = 1; i < 6; i++)
                            {

                                // NomeFileTar holds the source path of slot i and is handed on to
                                // CicloRicorsivoAnalisi.
                                NomeFileTar = Dichiarazioni_Globali.FileRec[i].Trim();
                                if (System.IO.File.Exists(NomeFileTarName + i.ToString() + ".xpwe"))
                                {
                                    XML_Listino.load(NomeFileTarName + i.ToString() + ".xpwe");
                                    var root = XML_Listino.documentElement;

                                    // A converted file whose XML does not load shows a message
                                    // naming its .dcf copy and adds nothing.
                                    if (root == null)
                                    {
                                        System.Windows.Forms.MessageBox.Show(this, "Il file del listino:" + "\n\n" + "" + NomeFileTarName + i.ToString() + ".dcf" + "" + "\n\n" + "non è stato rilevato o non è un file Dcf valido!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        // Every price item of the converted file is visited, and
                                        // only those with the current code contribute rows.
                                        foreach (IXMLDOMNode nItem in root.selectNodes("/PweDocumento/PweMisurazioni/PweElencoPrezzi/EPItem"))
                                        {
                                            Tar_STR = nItem.selectSingleNode("Tariffa").text.Trim();

                                            if (Tar_STR == stringa1)
                                            {
                                                // Items without an analysis, or with an empty one,
                                                // leave the current item unchanged.
                                                IXMLDOMNodeList nodeList = nItem.selectNodes("PweEPAnalisi/PweEPAR/EPARItem");
                                                if (nodeList != null)
                                                {
                                                    if (nodeList.length > 0)
                                                    {
                                                        // Each matching reference item opens a fresh
                                                        // analysis block. Resource rows are copied as their
                                                        // raw XML, with only the IDEP value changed.
                                                        StrutturaXmlAnalisi = "<PweEPAnalisi><PweEPAR>";

                                                        foreach (IXMLDOMNode nItemAnalisi in nodeList)
                                                        {
                                                            // The resource's IDEP is looked up as an EPItem ID
                                                            // in the same converted file to get that item's
                                                            // Tariffa, which is then searched for in the grid.
                                                            string IDStringVec = nItemAnalisi.selectSingleNode("IDEP").text.ToString();
                                                            var TblINanalisi = root.selectSingleNode("/PweDocumento/PweMisurazioni/PweElencoPrezzi/EPItem[@ID='" + IDStringVec + "']");
                                                            Int64 N = -1;
                                                            string ststr;
                                                            Article_STR = "";
                                                            if (TblINanalisi != null)
                                                            {
                                                                Article_STR = TblINanalisi.selectSingleNode("Tariffa").text.Trim();

                                                                NumRig = GridElenco.Rows.Count;

                                                                for (int RigaGriglia = 0; RigaGriglia < NumRig; RigaGriglia++)
                                                                {
                                                                    string tar_str = GridElenco[3, RigaGriglia].Value.ToString();
                                                                    tmp_analisi = "";
                                                                    // A code with the article prefix is split. The text
                                                                    // from six characters after the start of the prefix,
                                                                    // minus its last character, goes to tmp_analisi, and
                                                                    // the code part before the prefix is used for the
                                                                    // comparison.
                                                                    if (Dichiarazioni_Globali.Computa_Articoli && tar_str.Contains(Dichiarazioni_Globali.Prefisso_Articolo))
                                                                    {
                                                                        tmp_analisi = tar_str.Substring(tar_str.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo) + 6);
                                                                        tmp_analisi = tmp_analisi.Substring(0, tmp_analisi.Length - 1).Trim();
                                                                        tar_str = tar_str.Substring(0, tar_str.IndexOf(Dichiarazioni_Globali.Prefisso_Articolo)).Trim();
                                                                    }
                                                                    // A grid row whose code equals the resource's
                                                                    // Tariffa marks the resource as a project price
                                                                    // entry, and N becomes that entry's ID.
                                                                    if (Article_STR == tar_str)
                                                                    {
                                                                        N = Dichiarazioni_Globali.TrovaEPTariffa(Article_STR);
                                                                        // Setting RigaGriglia past the row count stops the search at
                                                                        // the first matching grid row.
                                                                        RigaGriglia = NumRig + 1;
                                                                    }
                                                                }
                                                            }
                                                            // ststr is the serialized XML of the resource row,
                                                            // so any element the reference file has is carried
                                                            // over unchanged.
                                                            ststr = nItemAnalisi.xml;

                                                            // For a resource that is a project entry, IDEP is
                                                            // rewritten to N; for example, <IDEP>7</IDEP> with N
                                                            // 42 becomes <IDEP>42</IDEP>. Its TipoRisorsa and
                                                            // code are saved in Val_Risorsa and Val_Tariffa at
                                                            // IdRisorse for use after the price list is
                                                            // complete.
                                                            if (N > -1)
                                                            {
                                                                var tStr = TblINanalisi.selectSingleNode("TipoRisorsa").text.Trim();
                                                                Val_Risorsa[IdRisorse] = tStr;
                                                                Val_Tariffa[IdRisorse] = Article_STR;
                                                                IdRisorse++;
                                                                ststr = ststr.Replace("<IDEP>" + IDStringVec + "</IDEP>", "<IDEP>" + N.ToString() + "</IDEP>");
                                                                StrutturaXmlAnalisi += ststr;

                                                            }
                                                            else
                                                            {
                                                                // Other resources keep their file ID plus
                                                                // mode_anal_id. CicloRicorsivoAnalisi receives the
                                                                // converted document, the resource ID and that
                                                                // offset, and returns the extra items appended to
                                                                // StrutturaXmlVociDiEp.
                                                                ststr = ststr.Replace("<IDEP>" + IDStringVec + "</IDEP>", "<IDEP>" + (Convert.ToInt32(IDStringVec) + mode_anal_id).ToString() + "</IDEP>");
                                                                StrutturaXmlAnalisi += ststr;
                                                                StrutturaXmlVociDiEp = CicloRicorsivoAnalisi(root, IDStringVec, StrutturaXmlVociDiEp, mode_anal_id, stringa1, Tar_STR, NomeFileTar);

                                                            }

                                                        }

                                                        // The analysis block closes the current EPItem
                                                        // itself, and it is placed in front of the extra
                                                        // items so that they follow as separate EPItem
                                                        // elements.
                                                        StrutturaXmlAnalisi += "</PweEPAR></PweEPAnalisi></" + "EPItem" + ">";
                                                        // If more than one reference file has a matching
                                                        // item, each new block is placed in front of what
                                                        // was collected before. StrutturaXmlAnalisi keeps
                                                        // growing across those matches.
                                                        StrutturaXmlVociDiEp = StrutturaXmlAnalisi + StrutturaXmlVociDiEp;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            Str += StrutturaXmlVociDiEp;
                            // The last nine characters are compared with "</EPItem>", so an item
                            // already closed by its analysis block is not closed a second time.
                            if (Str.Substring(Str.Length - 9) != "</EPItem>")
                            {
                                Str += "</" + "EPItem" + ">";
                            }
                        }
                        else
                        {
                            // Without analysis sync, each item is closed right after its fields.
                            if (Str.Substring(Str.Length - 9) != "</EPItem>")
                            {
                                Str += "</" + "EPItem" + ">";
                            }
                        }
                    }
                    else
                    {
                        if (Str.Substring(Str.Length - 9) != "</EPItem>")
                        {
                            Str += "</" + "EPItem" + ">";
                        }
                    }

                }
            }

            // The same closing check runs once more on the whole list after the loop.
            if (Str.Substring(Str.Length - 9) != "</EPItem>")
            {
                Str += "</" + "EPItem" + ">";
            }

            // The advice about recalculating totals needs the multi-level WBS options, reference
            // chapters, and a StrutturaXmlVociDiEp that is not blank at this point.
            if (Dichiarazioni_Globali.Gestione_Wbs_Multilivello && Dichiarazioni_Globali.ZalviRa_RP_Pro)
            {
                if (EsisteUnCap && StrutturaXmlVociDiEp.Trim() != "")
                {
                    System.Windows.Forms.MessageBox.Show("E' stato generato un computo PriMus in formato Xpwe o Xml e avente una o più voci analizzate." + "\n\n" + "In questo contesto si consiglia di selezionare in PriMus l'opzione di Ricalcolo dei totali' per sincronizzare le singole voci con i relativi listini di riferimento.", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Every recorded resource code gets a TipoRisorsa element right after each of its
            // Tariffa elements anywhere in the price list. For example, <Tariffa>X</Tariffa>
            // becomes <Tariffa>X</Tariffa><TipoRisorsa>T</TipoRisorsa>. Records with an empty type
            // are skipped.
            if (EsisteUnCap && IdRisorse > 0)
            {
                for (int h = 0; h < IdRisorse; h++)
                {
                    if (Val_Risorsa[h] != "")
                    {
                        Str = Str.Replace("<Tariffa>" + Val_Tariffa[h] + "</Tariffa>", "<Tariffa>" + Val_Tariffa[h] + "</Tariffa><TipoRisorsa>" + Val_Risorsa[h] + "</TipoRisorsa>");
                    }
                }
            }
            // The finished price list is held back here and written just before the measurement
            // entries.
            string StrElencoPrezzi = Str;
            Str = "";
            //VOCI DI COMPUTO INIZIO
            StringSuperCategoria = "";
            StringCategoria = "";
            StringSubCategoria = "";
            StrCodice_WBS = "";

            // IDXS, IDX and IDXSS are the super category, category and sub category IDs of the
            // current row. They are passed as text to GestisciVoceDiComputo.
            string IDXS = "";
            string IDX = "";
            string IDXSS = "";
            string Str_Valore_Super_Cat = "";
            string Str_Valore_Categorie = "";
            string Str_Valore_Sub_Categorie = "";
            Posiz = 0;
            // IdVoceComputo starts at 1 for the measurement entries.
            int IdVoceComputo = 1;

            // Without Ordinamento.xml, the grid is sorted with phase "D" before the ordering keys
            // are computed.
            if (!System.IO.File.Exists(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
            {
                OrdinaGridElenco_IdOrd("A", "D");
            }

            // This pass fills the ordering column of every row with a key built from the code and
            // the WBS values.
            Ciclo_i = 0;

            while (Ciclo_i < NumRig)
            {
                Riga_Esportata = Ciclo_i;
                StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();

                // An empty category value stays empty. Only non-empty values are escaped or
                // checked against text 1155.
                if (StringSuperCategoria != "")
                {
                    if (StringSuperCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                    {
                        StringSuperCategoria = rrd.SostituisciAMP(StringSuperCategoria);
                    }
                    else
                    {
                        // A value equal to text 1155 is kept as that text in export mode "N" and
                        // blanked in every other mode. The same rule is repeated for categories
                        // and sub categories.
                        if (Dichiarazioni_Globali.GetTipoEsp() == "N")
                        {
                            StringSuperCategoria = Kernel_Lingua.cl.Str(1155);
                        }
                        else
                        {
                            StringSuperCategoria = "";
                        }
                    }
                }


                StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();

                if (StringCategoria != "")
                {
                    if (StringCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                    {
                        StringCategoria = rrd.SostituisciAMP(StringCategoria);
                    }
                    else
                    {
                        if (Dichiarazioni_Globali.GetTipoEsp() == "N")
                        {
                            StringCategoria = Kernel_Lingua.cl.Str(1155);
                        }
                        else
                        {
                            StringCategoria = "";
                        }
                    }
                }


                StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();

                if (StringSubCategoria != "")
                {
                    if (StringSubCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                    {
                        StringSubCategoria = rrd.SostituisciAMP(StringSubCategoria);
                    }
                    else
                    {
                        if (Dichiarazioni_Globali.GetTipoEsp() == "N")
                        {
                            StringSubCategoria = Kernel_Lingua.cl.Str(1155);
                        }
                        else
                        {
                            StringSubCategoria = "";
                        }
                    }
                }

                // The WBS code is trimmed before use, so a code made only of spaces counts as
                // empty.
                StrCodice_WBS = GridElenco[IDX_COL_ESP_CODICE_WBS, Riga_Esportata].Value.ToString();
                StrCodice_WBS = StrCodice_WBS.Trim();

                // With WBS handling off, code A.01 and WBS code W1 give the key "A.01 W1". With it
                // on, the three category values are placed between them, each with a single space
                // around it, even when a value is empty.
                string stringdcf;
                stringdcf = "";
                if (!Dichiarazioni_Globali.Gestione_Wbs)
                {
                    if (StrCodice_WBS != "")
                    {
                        stringdcf = GridElenco[3, Riga_Esportata].Value.ToString() + " " + StrCodice_WBS;
                    }
                    else
                    {
                        stringdcf = GridElenco[3, Riga_Esportata].Value.ToString();
                    }
                }
                else
                {
                    if (StrCodice_WBS != "")
                    {
                        stringdcf = GridElenco[3, Riga_Esportata].Value.ToString() + " " + StringSuperCategoria + " " + StringCategoria + " " + StringSubCategoria + " " + StrCodice_WBS;
                    }
                    else
                    {
                        stringdcf = GridElenco[3, Riga_Esportata].Value.ToString() + " " + StringSuperCategoria + " " + StringCategoria + " " + StringSubCategoria;
                    }
                }
                // When Ordinamento.xml is present, the value of the IDX_COL_ESP_RIGOVAL_ORD column
                // is added to the end of the key.
                if (System.IO.File.Exists(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
                {
                    if (GridElenco[IDX_COL_ESP_RIGOVAL_ORD, Riga_Esportata] != null)
                    {
                        stringdcf = stringdcf + " " + GridElenco[IDX_COL_ESP_RIGOVAL_ORD, Riga_Esportata].Value.ToString();
                    }
                }
                // The key replaces whatever the row's IDX_COL_ESP_ORDINAMENTO column held before.
                GridElenco[IDX_COL_ESP_ORDINAMENTO, Riga_Esportata].Value = stringdcf;
                Ciclo_i++;
            }

            // Str is reused here: the price list is already saved in StrElencoPrezzi, and from now
            // on Str collects the measurement entries.
            Str = "<" + "PweVociComputo" + ">";
            NumRig = GridElenco.Rows.Count;

            //ordina Griglia
            if (rrd.NPiani == 0 && !System.IO.File.Exists(Dichiarazioni_Globali.Prg_Path + "Ordinamento.xml"))
            {
                // With no levels and no Ordinamento.xml, the grid is sorted with phase "E" before
                // the entries are written.
                OrdinaGridElenco_IdOrd("A", "E");
            }

            Ciclo_i = 0;

            while (Ciclo_i < NumRig)
            {
                Riga_Esportata = Ciclo_i;

                // Each row starts with all three category IDs at "0". The value stays "0" when no
                // matching category is found.
                IDXS = "0";
                IDX = "0";
                IDXSS = "0";

                StringSuperCategoria = GridElenco[IDX_COL_ESP_WBS_SUPER_CAT, Riga_Esportata].Value.ToString();

                if (StringSuperCategoria != "")
                {
                    if (StringSuperCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                    {
                        StringSuperCategoria = rrd.SostituisciAMP(StringSuperCategoria);
                    }
                    else { if (Dichiarazioni_Globali.GetTipoEsp() == "N") { StringSuperCategoria = Kernel_Lingua.cl.Str(1155); } else { StringSuperCategoria = ""; } }
                }

                StringCategoria = GridElenco[IDX_COL_ESP_WBS_CAT, Riga_Esportata].Value.ToString();

                if (StringCategoria != "")
                {
                    if (StringCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                    {
                        StringCategoria = rrd.SostituisciAMP(StringCategoria);
                    }
                    else { if (Dichiarazioni_Globali.GetTipoEsp() == "N") { StringCategoria = Kernel_Lingua.cl.Str(1155); } else { StringCategoria = ""; } }
                }

                StringSubCategoria = GridElenco[IDX_COL_ESP_WBS_SUB_CAT, Riga_Esportata].Value.ToString();

                if (StringSubCategoria != "")
                {
                    if (StringSubCategoria.ToUpper() != Kernel_Lingua.cl.Str(1155).ToUpper())
                    {
                        StringSubCategoria = rrd.SostituisciAMP(StringSubCategoria);
                    }
                    else { if (Dichiarazioni_Globali.GetTipoEsp() == "N") { StringSubCategoria = Kernel_Lingua.cl.Str(1155); } else { StringSubCategoria = ""; } }
                }

                // Only the "Livello:" label is removed from the row's level text, which is then
                // lower-cased. It is compared with the stripped names in TblPiani.
                Piano = (GridElenco[IDX_COL_ESP_PIANO, Riga_Esportata].Value.ToString());
                Piano = Piano.Replace("Livello:", "").Trim().ToLower();

                GridElenco[8, Riga_Esportata].Value.ToString();
                StrCodice_WBS = GridElenco[IDX_COL_ESP_CODICE_WBS, Riga_Esportata].Value.ToString();
                StrCodice_WBS = StrCodice_WBS.Trim();
                string strPiano = "";
                string strRicercaSuperCat = "";
                string strRicercaCat = "";
                string strRicercaSubCat = "";
                // Without levels, each category ID comes from the plain category value. With
                // levels, it comes from a level-prefixed name built for the row.
                if (rrd.NPiani == 0)
                {
                    Str_Valore_Super_Cat = StringSuperCategoria;
                    Str_Valore_Categorie = StringCategoria;
                    Str_Valore_Sub_Categorie = StringSubCategoria;

                    IDXS = "0";

                    try
                    {
                        // The super category ID is taken from the text of stringDCF. The list is
                        // cut out between its tags, the value's DesSintetica is found, and the
                        // digits after the last item start before it are taken. For
                        // <DGSuperCategorieItem ID="3">, the text after the start tag and quote
                        // begins 3">, so the ID is "3".
                        Posiz = stringDCF.IndexOf("<PweDGSuperCategorie>");
                        if (Posiz > -1)
                        {
                            strRicercaSuperCat = stringDCF.Substring(Posiz + 21);
                            Posiz = strRicercaSuperCat.IndexOf("</PweDGSuperCategorie>");
                            if (Posiz > -1)
                            {
                                strRicercaSuperCat = strRicercaSuperCat.Substring(0, Posiz - 23);
                                Posiz = strRicercaSuperCat.IndexOf("<DesSintetica>" + StringSuperCategoria.Trim() + "</DesSintetica>");
                                if (Posiz > -1)
                                {
                                    strRicercaSuperCat = strRicercaSuperCat.Substring(0, Posiz);
                                    Posiz = strRicercaSuperCat.LastIndexOf("<DGSuperCategorieItem ID=");
                                    if (Posiz > -1)
                                    {
                                        strRicercaSuperCat = strRicercaSuperCat.Substring(Posiz + 26);
                                        // The length passed is the position of ">" minus one,
                                        // which drops the closing quote, so only the digits
                                        // remain.
                                        IDXS = strRicercaSuperCat.Substring(0, strRicercaSuperCat.IndexOf(">") - 1);
                                    }
                                }
                            }

                        }
                    }
                    catch
                    { }

                    // Each search sits in its own try with an empty catch, so a failure only
                    // leaves that ID at "0".
                    IDX = "0";

                    try
                    {
                        // The category ID is found by the same cut-and-search steps on the
                        // PweDGCategorie list.
                        Posiz = stringDCF.IndexOf("<PweDGCategorie>");
                        if (Posiz > -1)
                        {
                            strRicercaCat = stringDCF.Substring(Posiz + 15);
                            Posiz = strRicercaCat.IndexOf("</PweDGCategorie>");
                            if (Posiz > -1)
                            {
                                strRicercaCat = strRicercaCat.Substring(0, Posiz - 18);
                                Posiz = strRicercaCat.IndexOf("<DesSintetica>" + StringCategoria.Trim() + "</DesSintetica>");
                                if (Posiz > -1)
                                {
                                    strRicercaCat = strRicercaCat.Substring(0, Posiz);
                                    Posiz = strRicercaCat.LastIndexOf("<DGCategorieItem ID=");
                                    if (Posiz > -1)
                                    {
                                        strRicercaCat = strRicercaCat.Substring(Posiz + 21);
                                        IDX = strRicercaCat.Substring(0, strRicercaCat.IndexOf(">") - 1);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    { }

                    // The sub category ID is found the same way on the PweDGSubCategorie list.
                    IDXSS = "0";

                    try
                    {
                        Posiz = stringDCF.IndexOf("<PweDGSubCategorie>");
                        if (Posiz > -1)
                        {
                            strRicercaSubCat = stringDCF.Substring(Posiz + 19);
                            Posiz = strRicercaSubCat.IndexOf("</PweDGSubCategorie>");
                            if (Posiz > -1)
                            {
                                strRicercaSubCat = strRicercaSubCat.Substring(0, Posiz - 21);
                                Posiz = strRicercaSubCat.IndexOf("<DesSintetica>" + StringSubCategoria.Trim() + "</DesSintetica>");
                                if (Posiz > -1)
                                {
                                    strRicercaSubCat = strRicercaSubCat.Substring(0, Posiz);
                                    Posiz = strRicercaSubCat.LastIndexOf("<DGSubCategorieItem ID=");
                                    if (Posiz > -1)
                                    {
                                        strRicercaSubCat = strRicercaSubCat.Substring(Posiz + 24);
                                        IDXSS = strRicercaSubCat.Substring(0, strRicercaSubCat.IndexOf(">") - 1);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    { }

                    // Mode "A" is used for a grid without levels. The returned text is appended to
                    // the measurement list.
                    Str += GestisciVoceDiComputo(IDXS, IDX, IDXSS, DataMeasurement, IdVoceComputo, strstr, strDemo, Riga_Esportata, StrCodice_WBS, "A");
                }
                else
                {
                    // For the level whose escaped name equals the row's level, the prefixed super
                    // category name is built, for example "Piano 1 - Sc: Muri". With
                    // EscludiNessuna, the name is the level alone when the value is empty or
                    // equals text 1155.
                    for (int y = 0; y < rrd.NPiani; y++)
                    {
                        strPiano = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[y].NomePiano.ToString());
                        if (strPiano.Trim().ToLower() == Piano.Trim().ToLower())
                        {
                            if (StringSuperCategoria != "")
                            {
                                if (Dichiarazioni_Globali.EscludiNessuna)
                                {
                                    if (StringSuperCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                    {
                                        Str_Valore_Super_Cat = strPiano;
                                    }
                                    else
                                    {
                                        Str_Valore_Super_Cat = strPiano + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                    }
                                }
                                else
                                {
                                    Str_Valore_Super_Cat = strPiano + " - Sc: " + rrd.SostituisciAMP(StringSuperCategoria);
                                }
                            }
                            else
                            {
                                if (Dichiarazioni_Globali.EscludiNessuna)
                                {
                                    Str_Valore_Super_Cat = strPiano;
                                }
                                else
                                {
                                    Str_Valore_Super_Cat = strPiano + " - Sc: " + Kernel_Lingua.cl.Str(1155);
                                }
                            }
                            // The combined name is trimmed, so it matches the DesSintetica text
                            // added by the category passes.
                            Str_Valore_Super_Cat = Str_Valore_Super_Cat.Trim();

                            // Outside mode "N", the prefixed name is searched only when
                            // Destinazione_Categoria names the super level. Otherwise, and in mode
                            // "N", the plain value is searched.
                            if (Dichiarazioni_Globali.GetTipoEsp() != "N")
                            {
                                if (Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSuper_Categorie || Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSuper_Categoria)
                                {
                                    // The search starts at the super category list, so an equal
                                    // name in the chapter lists before it is not matched.
                                    strRicercaSuperCat = stringDCF.IndexOf("<PweDGSuperCategorie>") > -1 ? stringDCF.Substring(stringDCF.IndexOf("<PweDGSuperCategorie>")) : "";
                                    Posiz = strRicercaSuperCat.IndexOf("<DesSintetica>" + Str_Valore_Super_Cat + "</DesSintetica>");
                                    IDXS = "0";
                                    if (Posiz > -1)
                                    {
                                        strRicercaSuperCat = strRicercaSuperCat.Substring(0, Posiz);

                                        Posiz = strRicercaSuperCat.LastIndexOf("<DGSuperCategorieItem ID=");
                                        if (Posiz > -1)
                                        {
                                            strRicercaSuperCat = strRicercaSuperCat.Substring(Posiz + 25);

                                            // The cut here starts at the quote, so the ID starts
                                            // at position 1. For "3">, IndexOf(">") is 3 and
                                            // Substring(1, 1) gives "3". Setting y past NPiani
                                            // ends the level loop at the first ID found.
                                            IDXS = strRicercaSuperCat.Substring(1, strRicercaSuperCat.IndexOf(">") - 2);
                                            y = rrd.NPiani + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // The plain value is searched from the very start of
                                    // stringDCF, so the first DesSintetica with that exact text,
                                    // in any list, sets the position.
                                    Posiz = stringDCF.IndexOf("<DesSintetica>" + StringSuperCategoria.Trim() + "</DesSintetica>");
                                    IDXS = "0";
                                    if (Posiz > -1)
                                    {
                                        strRicercaSuperCat = stringDCF.Substring(0, Posiz);
                                        Posiz = strRicercaSuperCat.LastIndexOf("<DGSuperCategorieItem ID=");
                                        if (Posiz > -1)
                                        {
                                            // strRicercaSuperCat was a prefix of stringDCF that starts at index 0,
                                            // so Posiz is also valid in stringDCF. The tail is
                                            // taken from the full string so that the closing ">"
                                            // is still present.
                                            strRicercaSuperCat = stringDCF.Substring(Posiz + 25);
                                            IDXS = strRicercaSuperCat.Substring(1, strRicercaSuperCat.IndexOf(">") - 2);
                                            y = rrd.NPiani + 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Mode "N" always searches the plain value, whatever
                                // Destinazione_Categoria says.
                                Posiz = stringDCF.IndexOf("<DesSintetica>" + StringSuperCategoria.Trim() + "</DesSintetica>");
                                IDXS = "0";
                                if (Posiz > -1)
                                {
                                    strRicercaSuperCat = stringDCF.Substring(0, Posiz);
                                    Posiz = strRicercaSuperCat.LastIndexOf("<DGSuperCategorieItem ID=");
                                    if (Posiz > -1)
                                    {
                                        strRicercaSuperCat = stringDCF.Substring(Posiz + 25);
                                        IDXS = strRicercaSuperCat.Substring(1, strRicercaSuperCat.IndexOf(">") - 2);
                                        y = rrd.NPiani + 1;
                                    }
                                }
                            }
                        }
                    }

                    // Ordinary categories are resolved the same way, with " - C: " and
                    // DGCategorieItem. Here the cut at Posiz + 20 starts at the quote.
                    for (int y = 0; y < rrd.NPiani; y++)
                    {
                        strPiano = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[y].NomePiano.ToString());
                        if (strPiano.Trim().ToLower() == Piano.ToLower())
                        {
                            if (StringCategoria != "")
                            {
                                if (Dichiarazioni_Globali.EscludiNessuna)
                                {
                                    if (StringCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                    {
                                        Str_Valore_Categorie = strPiano;
                                    }
                                    else
                                    {
                                        Str_Valore_Categorie = strPiano + " - C: " + rrd.SostituisciAMP(StringCategoria);
                                    }
                                }
                                else
                                {
                                    Str_Valore_Categorie = strPiano + " - C: " + rrd.SostituisciAMP(StringCategoria);
                                }
                            }
                            else
                            {
                                if (Dichiarazioni_Globali.EscludiNessuna)
                                {
                                    Str_Valore_Categorie = strPiano;
                                }
                                else
                                {
                                    Str_Valore_Categorie = strPiano + " - C: " + Kernel_Lingua.cl.Str(1155);
                                }
                            }
                            Str_Valore_Categorie = Str_Valore_Categorie.Trim();

                            // Outside mode "N", the prefixed category name is searched only when
                            // Destinazione_Categoria names the category level.
                            if (Dichiarazioni_Globali.GetTipoEsp() != "N")
                            {
                                if (Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoCategorie || Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoCategoria)
                                {
                                    strRicercaCat = stringDCF.IndexOf("<PweDGCategorie>") > -1 ? stringDCF.Substring(stringDCF.IndexOf("<PweDGCategorie>")) : "";
                                    Posiz = strRicercaCat.IndexOf("<DesSintetica>" + Str_Valore_Categorie + "</DesSintetica>");
                                    IDX = "0";
                                    if (Posiz > -1)
                                    {
                                        strRicercaCat = strRicercaCat.Substring(0, Posiz);
                                        Posiz = strRicercaCat.LastIndexOf("<DGCategorieItem ID=");
                                        if (Posiz > -1)
                                        {
                                            strRicercaCat = strRicercaCat.Substring(Posiz + 20);
                                            IDX = strRicercaCat.Substring(1, strRicercaCat.IndexOf(">") - 2);
                                            y = rrd.NPiani + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    Posiz = stringDCF.IndexOf("<DesSintetica>" + StringCategoria.Trim() + "</DesSintetica>");
                                    IDX = "0";
                                    if (Posiz > -1)
                                    {
                                        strRicercaCat = stringDCF.Substring(0, Posiz);
                                        Posiz = strRicercaCat.LastIndexOf("<DGCategorieItem ID=");
                                        if (Posiz > -1)
                                        {
                                            strRicercaCat = stringDCF.Substring(Posiz + 20);
                                            IDX = strRicercaCat.Substring(1, strRicercaCat.IndexOf(">") - 2);
                                            y = rrd.NPiani + 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Posiz = stringDCF.IndexOf("<DesSintetica>" + StringCategoria.Trim() + "</DesSintetica>");
                                IDX = "0";
                                if (Posiz > -1)
                                {
                                    strRicercaCat = stringDCF.Substring(0, Posiz);
                                    Posiz = strRicercaCat.LastIndexOf("<DGCategorieItem ID=");
                                    if (Posiz > -1)
                                    {
                                        strRicercaCat = stringDCF.Substring(Posiz + 20);
                                        IDX = strRicercaCat.Substring(1, strRicercaCat.IndexOf(">") - 2);
                                        y = rrd.NPiani + 1;
                                    }
                                }
                            }
                        }
                    }

                    // Sub categories are resolved the same way, with " - Sb: " and
                    // DGSubCategorieItem, cutting at Posiz + 23.
                    for (int y = 0; y < rrd.NPiani; y++)
                    {
                        strPiano = rrd.SostituisciAMP(Dichiarazioni_Globali.TblPiani[y].NomePiano.ToString());
                        if (strPiano.Trim().ToLower() == Piano.ToLower())
                        {
                            if (StringSubCategoria != "")
                            {
                                if (Dichiarazioni_Globali.EscludiNessuna)
                                {
                                    if (StringSubCategoria.ToLower() == Kernel_Lingua.cl.Str(1155).ToLower())
                                    {
                                        Str_Valore_Sub_Categorie = strPiano;
                                    }
                                    else
                                    {
                                        Str_Valore_Sub_Categorie = strPiano + " - Sb: " + rrd.SostituisciAMP(StringSubCategoria);
                                    }
                                }
                                else
                                {
                                    Str_Valore_Sub_Categorie = strPiano + " - Sb: " + rrd.SostituisciAMP(StringSubCategoria);
                                }
                            }
                            else
                            {
                                if (Dichiarazioni_Globali.EscludiNessuna)
                                {
                                    Str_Valore_Sub_Categorie = strPiano;
                                }
                                else
                                {
                                    Str_Valore_Sub_Categorie = strPiano + " - Sb: " + Kernel_Lingua.cl.Str(1155);
                                }
                            }
                            Str_Valore_Sub_Categorie = Str_Valore_Sub_Categorie.Trim();
                            if (Dichiarazioni_Globali.GetTipoEsp() != "N")
                            {
                                if (Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSub_Categorie || Dichiarazioni_Globali.Destinazione_Categoria == Kernel_Lingua.cl.TestoSub_Categoria)
                                {
                                    strRicercaSubCat = stringDCF.IndexOf("<PweDGSubCategorie>") > -1 ? stringDCF.Substring(stringDCF.IndexOf("<PweDGSubCategorie>")) : "";
                                    Posiz = strRicercaSubCat.IndexOf("<DesSintetica>" + Str_Valore_Sub_Categorie + "</DesSintetica>");
                                    IDXSS = "0";
                                    if (Posiz > -1)
                                    {
                                        strRicercaSubCat = strRicercaSubCat.Substring(0, Posiz);
                                        Posiz = strRicercaSubCat.LastIndexOf("<DGSubCategorieItem ID=");
                                        if (Posiz > -1)
                                        {
                                            strRicercaSubCat = strRicercaSubCat.Substring(Posiz + 23);
                                            IDXSS = strRicercaSubCat.Substring(1, strRicercaSubCat.IndexOf(">") - 2);
                                            y = rrd.NPiani + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    Posiz = stringDCF.IndexOf("<DesSintetica>" + StringSubCategoria.Trim() + "</DesSintetica>");
                                    IDXSS = "0";
                                    if (Posiz > -1)
                                    {
                                        strRicercaSubCat = stringDCF.Substring(0, Posiz);
                                        Posiz = strRicercaSubCat.LastIndexOf("<DGSubCategorieItem ID=");
                                        if (Posiz > -1)
                                        {
                                            strRicercaSubCat = stringDCF.Substring(Posiz + 23);
                                            IDXSS = strRicercaSubCat.Substring(1, strRicercaSubCat.IndexOf(">") - 2);
                                            y = rrd.NPiani + 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Posiz = stringDCF.IndexOf("<DesSintetica>" + StringSubCategoria.Trim() + "</DesSintetica>");
                                IDXSS = "0";
                                if (Posiz > -1)
                                {
                                    strRicercaSubCat = stringDCF.Substring(0, Posiz);
                                    Posiz = strRicercaSubCat.LastIndexOf("<DGSubCategorieItem ID=");
                                    if (Posiz > -1)
                                    {
                                        strRicercaSubCat = stringDCF.Substring(Posiz + 23);
                                        IDXSS = strRicercaSubCat.Substring(1, strRicercaSubCat.IndexOf(">") - 2);
                                        y = rrd.NPiani + 1;
                                    }
                                }
                            }
                        }
                    }
                    // IdVoceComputo counts the lines written in the level mode and is passed through to
                    // number them.
                    Str += GestisciVoceDiComputo(IDXS, IDX, IDXSS, DataMeasurement, IdVoceComputo, strstr, strDemo, Riga_Esportata, StrCodice_WBS, "B");
                    IdVoceComputo++;
                }

                Ciclo_i++;
            }

            // AvvisoFormatString, a form field, triggers a question once the entries are built. A
            // Yes opens a PDF guide from Prg_Path through the shell.
            if (AvvisoFormatString)
            {
                if (System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(5008), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    // If the guide cannot be started, its path is shown in a message instead.
                    string strPrg = Dichiarazioni_Globali.Prg_Path + "Documentazione e informazioni generali in PDF\\" + "Come risolvere il problema della configurazione del formato dei numeri internazionali in Windows.pdf";
                    try
                    {
                        Process process = new System.Diagnostics.Process
                        {
                            StartInfo =
                        {
                            UseShellExecute = true,
                            WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                            FileName = "\""+ strPrg +"\""
                        }
                        };
                        process.Start();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(159) + Environment.NewLine + Environment.NewLine + strPrg, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
                     
            

            // The price list is closed and written here, followed by the measurement entries with
            // the closing tags of PweMisurazioni and PweDocumento. Closing the writer flushes the
            // file before any later step copies it.
            writer.WriteLine(StrElencoPrezzi + "</PweElencoPrezzi>");
            Str += "</PweVociComputo></PweMisurazioni></" + "PweDocumento" + ">";
            writer.WriteLine(Str);
            writer.Close();
            ////// GESTIONE SELEZIONI RIGA ID (OP singole)
            if (Dichiarazioni_Globali.Gestione_Selezioni)
            {
                // Gestione_Selezione_Righi_Singoli runs after the file is closed.
                Gestione_Selezione_Righi_Singoli();
            }

            // The temporary .dcf and converted copies of all five slots are deleted. Files that
            // cannot be removed are ignored.
            if (EsisteUnCap)
            {
                NomeFileTarName = Dichiarazioni_Globali.Prg_Path + "Doc_Origine_";
                NomeFileTHName = Dichiarazioni_Globali.Prg_Path + "Doc_Origine_";
                for (int i = 1; i < 6; i++)
                {
                    if (System.IO.File.Exists(NomeFileTarName + i.ToString() + ".xpwe"))
                    {
                        try { System.IO.File.Delete(NomeFileTarName + i.ToString() + ".xpwe"); } catch { }
                    }
                    if (System.IO.File.Exists(NomeFileTHName + i.ToString() + ".dcf"))
                    {
                        try { System.IO.File.Delete(NomeFileTHName + i.ToString() + ".dcf"); } catch { }
                    }
                }
            }

            // Office output starts when GeneraOffice or Genera888SP is set.
            if (Dichiarazioni_Globali.GeneraOffice | Dichiarazioni_Globali.Genera888SP)
            {
                string NomeFilexpwe;
                string NomeFileOffice = "";
                try
                {
                    // The base name comes from the last office file recorded in RkParametri. It
                    // falls back to the Revit file path and name plus .tmp when the value is
                    // missing, cannot be read or is empty.
                    NomeFilexpwe = Dichiarazioni_Globali.RkParametri.GetValue("Ultimo file Office generato", "").ToString().Trim();
                }
                catch
                {
                    NomeFilexpwe = Revit.FilePath + Revit.FileName + ".tmp";
                }
                // The fallback is also used when the stored value is present but empty after
                // trimming.
                if (NomeFilexpwe == "") { NomeFilexpwe = Revit.FilePath + Revit.FileName + ".tmp"; }
                string NomeFileTemplate = "";

                string Suffisso_Template = "";
                // The .tmp ending is replaced by the office extension. If both format flags are
                // set, Docx wins because it is assigned last. With neither set, the output name
                // and the template suffix stay empty.
                if (Dichiarazioni_Globali.Computo_File_Xlsx)
                {
                    NomeFileOffice = NomeFilexpwe.Replace(".tmp", ".Xlsx");
                    Suffisso_Template = ".xltx";
                }
                if (Dichiarazioni_Globali.Computo_File_Docx)
                {
                    NomeFileOffice = NomeFilexpwe.Replace(".tmp", ".Docx");
                    Suffisso_Template = ".dotx";
                }
                string NomeFileTemplate_X32 = "";
                string NomeFileTemplate_X64 = "";

                // The template is chosen by the first two letters of Codice_Lingua in lower case.
                // For example, a code beginning "IT" gives Template_it.xltx for spreadsheet
                // output.
                NomeFileTemplate = Dichiarazioni_Globali.Prg_Path + "Office\\Template\\Template_" + Dichiarazioni_Globali.Codice_Lingua.Substring(0, 2).ToLower() + Suffisso_Template;

                // Two helper programs are looked up in Prg_Path, a 32-bit one tried first and a
                // 64-bit one used as a fallback.
                NomeFileTemplate_X32 = Dichiarazioni_Globali.Prg_Path + "ElvoLor - Office.exe";
                NomeFileTemplate_X64 = Dichiarazioni_Globali.Prg_Path + "ElvoLor - Office x 64.exe";
                NomeFilexpwe = Dichiarazioni_Globali.Prg_Path + "ElvoLor.Tmp";

                // The generated file is copied to a fixed temporary name in Prg_Path, and then the
                // original is deleted.
                System.IO.File.Copy(NomeFileXPWE, NomeFilexpwe, true);

                System.Windows.Forms.Application.DoEvents();

                // The delete is retried until the file no longer exists, with failures ignored and
                // window messages processed between tries. The method waits here for as long as
                // the file cannot be removed.
                while (System.IO.File.Exists(NomeFileXPWE) == true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    try
                    {
                        System.IO.File.Delete(NomeFileXPWE);
                    }
                    catch { }
                    System.Windows.Forms.Application.DoEvents();
                }
                // Prg_Path is stored under Cnf_Path in RkParametri before the helper starts.
                Dichiarazioni_Globali.RkParametri.SetValue("Cnf_Path", Dichiarazioni_Globali.Prg_Path);

                if (System.IO.File.Exists(NomeFileTemplate_X32))
                {
                    try
                    {
                        // The helper's arguments carry the language, the decimals, the export
                        // type, the main window handle, the quoted template, temporary and output
                        // paths, the format, and a set of 0/1 switches. The same string is reused
                        // for the 64-bit attempt.
                        stringa1 = "";
                        stringa1 += "/User";
                        stringa1 += " /Lingua:" + Dichiarazioni_Globali.Codice_Lingua.Trim();
                        stringa1 += " /Decimali:" + Dichiarazioni_Globali.NDecExp.ToString();
                        stringa1 += " /Tipologia:" + Dichiarazioni_Globali.GetModEsp();
                        // The handle is that of this process's main window, taken as it is when
                        // the arguments are built.
                        stringa1 += " /hwnd:" + System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                        stringa1 += " /File_Template:" + '"' + NomeFileTemplate + '"';
                        stringa1 += " /File_Tmp:" + '"' + NomeFilexpwe + '"';
                        stringa1 += " /File_Office:" + '"' + NomeFileOffice + '"';
                        // Any state other than Xlsx produces Docx arguments, using the screen
                        // settings whose names end in _Word.
                        if (Dichiarazioni_Globali.Computo_File_Xlsx)
                        {
                            stringa1 += " /Formato:Xlsx";
                            if (Dichiarazioni_Globali.SeparaSchermo_Excel) { stringa1 += " /Separa_Schermo:1"; } else { stringa1 += " /Separa_Schermo:0"; }
                            if (Dichiarazioni_Globali.MassimizzaRevit_Excel) { stringa1 += " /Massimizza_Schermo:1"; } else { stringa1 += " /Massimizza_Schermo:0"; }
                        }
                        else
                        {
                            stringa1 += " /Formato:Docx";
                            if (Dichiarazioni_Globali.SeparaSchermo_Word) { stringa1 += " /Separa_Schermo:1"; } else { stringa1 += " /Separa_Schermo:0"; }
                            if (Dichiarazioni_Globali.MassimizzaRevit_Word) { stringa1 += " /Massimizza_Schermo:1"; } else { stringa1 += " /Massimizza_Schermo:0"; }
                        }
                        // Each flag becomes a switch ending in :1 or :0, so the helper always
                        // receives every switch.
                        if (Dichiarazioni_Globali.Stato_Desc_Breve) { stringa1 += " /Des_Breve:1"; } else { stringa1 += " /Des_Breve:0"; }
                        if (Dichiarazioni_Globali.Stato_Desc_Estesa) { stringa1 += " /Des_Estesa:1"; } else { stringa1 += " /Des_Estesa:0"; }
                        if (Dichiarazioni_Globali.Revit_Find) { stringa1 += " /RevitFind:1"; } else { stringa1 += " /RevitFind:0"; }

                        if (Dichiarazioni_Globali.EscludiNessuna) { stringa1 += " /Nessuna:1"; } else { stringa1 += " /Nessuna:0"; }
                        stringa1 += " /Valuta:" + Dichiarazioni_Globali.Valuta.Trim();

                        // The 32-bit helper runs first, and the method blocks until it exits.
                        Process process = new System.Diagnostics.Process
                        {
                            StartInfo =
                                        {
                                            UseShellExecute = true,
                                            Arguments = stringa1,
                                            WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                                            FileName = NomeFileTemplate_X32
                                        }
                        };
                        process.Start();

                        // The exit code is read only after the process has ended, so the fallback
                        // decision waits for the first helper to finish.
                        process.WaitForExit();

                        int ExitCode;

                        string ErrMsg;
                        // A positive exit code starts the 64-bit helper, if it exists, with the
                        // same arguments, and its own positive exit code is turned into a message.
                        // When the 64-bit helper is missing, error 133 is shown instead.
                        if (process.ExitCode > 0)
                        {
                            if (System.IO.File.Exists(NomeFileTemplate_X64))
                            {

                                // Unlike the 32-bit call, this file name is wrapped in quotes.
                                Process processX64 = new System.Diagnostics.Process
                                {
                                    StartInfo =
                                                {
                                                    UseShellExecute = true,
                                                    Arguments = stringa1,
                                                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                                                    FileName = "\""+ NomeFileTemplate_X64 +"\""
                                                }
                                };
                                processX64.Start();

                                processX64.WaitForExit();
                                ExitCode = processX64.ExitCode;
                                if (ExitCode > 0)
                                {
                                    ErrMsg = "";
                                    // Code 1 maps to an empty text, so it shows no dialog. Codes 2
                                    // to 13 each have a fixed message, and any other positive code
                                    // also shows nothing.
                                    if (ExitCode == 1) { ErrMsg = ""; }
                                    if (ExitCode == 2) { ErrMsg = "Internal error param n° 01" + "\n\n" + "Parametro lingua invalido o non rilevato!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 3) { ErrMsg = "Internal error param n° 02" + "\n\n" + "Parametro lingua non compatibile!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 4) { ErrMsg = "Internal error param n° 03" + "\n\n" + "Configurazione della tipologia di elaborazione non configurata!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 5) { ErrMsg = "Internal error param n° 04" + "\n\n" + "Interoperabilità (Handle) con Autodesk Revit non disponibile!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 6) { ErrMsg = "Internal error param n° 05" + "\n\n" + "Il file template contenente il computo vuoto non è stato configurato." + "\n\n" + "Impossibile generare il file Office in questo istante!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 7) { ErrMsg = "Internal error param n° 06" + "\n\n" + "Il file template contenente il computo vuoto non è stato trovato." + "\n\n" + "Impossibile generare il file Office in questo istante!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 8) { ErrMsg = "Internal error param n° 07" + "\n\n" + "Il file temporaneo non è stato configurato." + "\n\n" + "Impossibile generare il file Office in questo istante!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 9) { ErrMsg = "Internal error param n° 08" + "\n\n" + "Il file temporaneo non è stato trovato." + "\n\n" + "Impossibile generare il file Office in questo istante!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 10) { ErrMsg = "Internal error param n° 09" + "\n\n" + "Formato del file Office non valido." + "\n\n" + "Impossibile generare il file Office in questo istante!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 11) { ErrMsg = "Errore Interop Excel" + "\n\n" + "Non è stato possibile rilevare la lingua corrente di MS Excel." + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 12) { ErrMsg = "Lingua in uso in Ms Excel non compatibile e non supportata." + "\n\n" + "Questo prodotto è compatibile con MS Excel esclusivamente nelle seguenti lingue:" + "\n\n" + "\tItaliano" + "\n\t" + "Inglese" + "\n\t" + "Spagnolo" + "\n\t" + "Francese" + "\n\t" + "Tedesco" + "\n\n" + "" + "Non è possibile proseguire in questo istante!" + "\n\n" + "Contattare l'assistenza."; }
                                    if (ExitCode == 13) { ErrMsg = "Errore nella lettura del file temporaneo (Voci di EP) di interfacciamento Revit - Office." + "\n\n" + "Contattare l'assistenza."; }

                                    // A non-empty message is shown followed by the support contact
                                    // fields from BIM.IO_BIM.
                                    if (ErrMsg != "")
                                    {
                                        System.Windows.Forms.MessageBox.Show(ErrMsg + "\n\n" + "ElvoLor" + "\n\n" + BIM.IO_BIM.Rif_Tel + "\n\n" + BIM.IO_BIM.Indirizzo_E_Mail + "\n\n" + BIM.IO_BIM.SitoInternet, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    }

                                }

                            }
                            else
                            {
                                // Error 133 lists the missing 64-bit helper path.
                                System.Windows.Forms.MessageBox.Show(this, "Err. n° 133 - " + Kernel_Lingua.cl.Str(341) + Environment.NewLine + Environment.NewLine + NomeFileTemplate_X64 + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(343) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(344), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                        // After the helpers return, a final call receives the main window handle,
                        // false, and a process-name string chosen by the Xlsx flag. It runs on
                        // every path that reaches here without an exception.
                        if (Dichiarazioni_Globali.Computo_File_Xlsx)
                        {
                            GestioneVitaPriMus.Main((int)Process.GetCurrentProcess().MainWindowHandle, false, "Excel");
                        }
                        else
                        {
                            GestioneVitaPriMus.Main((int)Process.GetCurrentProcess().MainWindowHandle, false, "Winword");
                        }

                    }
                    catch (System.Exception excep)
                    {
                        // Errors from starting or waiting for either helper end here, showing
                        // error 118 with the 32-bit path and the exception text.
                        System.Windows.Forms.MessageBox.Show(this, "Err. n° 118 - " + Kernel_Lingua.cl.Str(341) + Environment.NewLine + Environment.NewLine + NomeFileTemplate_X32 + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(342) + Environment.NewLine + Environment.NewLine + excep.Message.ToString() + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(344), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    // Error 123 means the 32-bit helper file was not found, and in that case no
                    // 64-bit attempt is made.
                    System.Windows.Forms.MessageBox.Show(this, "Err. n° 123 - " + Kernel_Lingua.cl.Str(341) + Environment.NewLine + Environment.NewLine + NomeFileTemplate_X32 + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(343) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(344), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }


    }
}
