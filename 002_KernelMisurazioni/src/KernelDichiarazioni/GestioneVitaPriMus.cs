using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BIM;
using Kernel_Lingua;
using Microsoft.VisualBasic;

namespace KernelDichiarazioni
{
    /// <summary>
    /// Watches the companion cost program while it runs. It restores the host window when the
    /// program exits and selects model elements whose id the program places on the clipboard.
    /// </summary>
    public class GestioneVitaPriMus
    {
        private static int HWND;
        private static string NomePriMus;
        /// <summary>
        /// Runs on each timer tick. When no process with the watched name remains, the timer stops
        /// and the running flag is cleared.
        /// </summary>
        private static void TimerEventProcessor(object myObject, EventArgs myEventArgs)
        {
            Application.DoEvents();
            Process[] processesByName = Process.GetProcessesByName(NomePriMus);
            int num = 0;
            if (processesByName.Length == 0)
            {
                IO_BIM.MyNewTimer.Stop();
                Dichiarazioni_Globali.FPriM = false;
                if (!Dichiarazioni_Globali.MassimizzaRevit)
                {
                    return;
                }
                // The window is resized to the stored screen size only when maximizing is enabled.
                RRD.SetWindowPos(HWND, 0, 0, 0, Dichiarazioni_Globali.VideoL, Dichiarazioni_Globali.VideoH, 20);
            }
            else
            {
                try
                {
                    if (Dichiarazioni_Globali.Revit_Find && Clipboard.GetText() != "")
                    {
                        string text = "";
                        text = Clipboard.GetText();
                        if (!string.IsNullOrEmpty(text))
                        {
                            text = text.Trim();
                            // If the prefix matches only with a leading space, a space is added so
                            // that the later searches find the prefix.
                            if ((" " + text).IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find) > -1)
                            {
                                text = " " + text;
                            }
                            if (text.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find) > -1)
                            {
                                int length = 0;
                                try
                                {
                                    length = Dichiarazioni_Globali.Prefisso_Revit_Find.Length;
                                    // Multi-line clipboard text, or text with the prefix more than
                                    // once, is left untouched and not parsed.
                                    if (text.Contains(Environment.NewLine))
                                    {
                                        return;
                                    }
                                    int posizione = text.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find);
                                    string resto = text.Substring(posizione + length);
                                    if (resto.Contains(Environment.NewLine))
                                    {
                                        return;
                                    }
                                    if (resto.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find) > -1)
                                    {
                                        return;
                                    }
                                    text = text.Substring(text.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find)).Trim();
                                    string etichettaId = " (Id Muro: ";
                                    if (Dichiarazioni_Globali.Codice_Lingua == "it-IT")
                                    {
                                        etichettaId = " (Id Muro: ";
                                    }
                                    if (Dichiarazioni_Globali.Codice_Lingua == "en-GB")
                                    {
                                        etichettaId = " (Id Wall: ";
                                    }
                                    if (Dichiarazioni_Globali.Codice_Lingua == "es-ES")
                                    {
                                        etichettaId = " (Id Pared: ";
                                    }
                                    if (Dichiarazioni_Globali.Codice_Lingua == "fr-FR")
                                    {
                                        etichettaId = " (Id Mur: ";
                                    }
                                    if (Dichiarazioni_Globali.Codice_Lingua == "de-DE")
                                    {
                                        etichettaId = " (Id Wand: ";
                                    }
                                    if (text.IndexOf(etichettaId) > -1)
                                    {
                                        // Cuts off the localized "(Id ...:" label and the one
                                        // character before it. The label follows the current
                                        // language code and defaults to the Italian form.
                                        text = text.Substring(0, text.IndexOf(etichettaId) - 1);
                                    }
                                    text = text.Substring(length - 1).Trim();
                                    text = text.Replace(")", "").Trim();
                                    // Only a nonzero integer clears the clipboard and triggers a
                                    // selection. Clearing stops the next tick from selecting the
                                    // same element again. Any other text stays on the clipboard
                                    // and is parsed again on each tick.
                                    num = 0;
                                    if (int.TryParse(text, out num) && num != 0)
                                    {
                                        Clipboard.Clear();
                                        Seleziona_Revit(num);
                                    }
                                    num = 0;
                                    text = "";
                                }
                                catch
                                {
                                    // A parse error shows a warning. Errors outside this block,
                                    // such as a clipboard access failure, are ignored, and the
                                    // tick simply tries again next time.
                                    MessageBox.Show(cl.Str(4804), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Records the process name and window handle, then starts the shared timer. The process
        /// name watched is always ProdottoOffice. With Revit Find enabled the timer polls every 500
        /// ms, otherwise every 1000 ms. It always returns 0.
        /// </summary>
        public static int Main(int Hwnd_BIM, bool TipoPrimus, string ProdottoOffice)
        {
            if (!TipoPrimus)
            {
                NomePriMus = "PriMus";
            }
            else
            {
                NomePriMus = "PriMus-DCF";
            }
            NomePriMus = ProdottoOffice;
            HWND = Hwnd_BIM;
            if (!Dichiarazioni_Globali.Revit_Find)
            {
                IO_BIM.MyNewTimer.Interval = 1000;
            }
            else
            {
                IO_BIM.MyNewTimer.Interval = 500;
            }
            IO_BIM.MyNewTimer.Tick += TimerEventProcessor;
            IO_BIM.MyNewTimer.Start();
            Dichiarazioni_Globali.FPriM = true;
            return 0;
        }

        /// <summary>
        /// A positive id selects and shows that single element. An id below 1 is treated as a group
        /// key looked up in SequenzeId.
        /// </summary>
        public static void Seleziona_Revit(int IdInt)
        {
            if (IdInt < 1)
            {
                try
                {
                    int num = 0;
                    int num2 = 3;
                    int num3 = 0;
                    // Makes up to 3 passes and stops after the first pass that collects any
                    // element.
                    while (num < num2 && num3 == 0)
                    {
                        num++;
                        string text = Dichiarazioni_Globali.SequenzeId.Trim();
                        while (!string.IsNullOrEmpty(text))
                        {
                            string text2 = "";
                            if (text.Contains("\n\r"))
                            {
                                // Records are separated by "\n\r". Each record is "key;id;id;...".
                                // Records that are empty or start with ';' are skipped, and keys
                                // are compared by absolute value.
                                text2 = text.Substring(0, text.IndexOf("\n\r")).ToString();
                            }
                            else
                            {
                                text2 = text;
                            }
                            if (!(string.IsNullOrEmpty(text2) | Strings.Left(text2, 1) == ";") && Math.Abs(Convert.ToInt32(text2.Substring(0, text2.IndexOf(";")).ToString())) == Math.Abs(IdInt))
                            {
                                text2 = text2.Substring(text2.IndexOf(";") + 1).ToString();
                                ICollection<ElementId> collection = new List<ElementId>();
                                while (!string.IsNullOrEmpty(text2))
                                {
                                    string text3 = "";
                                    if (text2.Contains(";"))
                                    {
                                        text3 = text2.Substring(0, text2.IndexOf(";")).Trim();
                                        text2 = text2.Substring(text2.IndexOf(";") + 1).Trim();
                                    }
                                    else
                                    {
                                        text3 = text2;
                                        text2 = "";
                                    }
                                    if (!string.IsNullOrEmpty(text3))
                                    {
                                        // Ids that are not positive are ignored. A token that is
                                        // not numeric throws, and the error is reported below.
                                        int num4 = Convert.ToInt32(text3);
                                        if (num4 > 0)
                                        {
                                            ElementId item = new ElementId(num4);
                                            collection.Add(item);
                                            num3++;
                                            item = null;
                                        }
                                    }
                                }
                                if (collection != null)
                                {
                                    // Every matching record replaces the current selection, so
                                    // when several records match, the last one's elements stay
                                    // selected.
                                    RRD.Revit.UIDoc.Selection.SetElementIds(collection);
                                    RRD.Revit.UIDoc.ShowElements(collection);
                                    collection.Clear();
                                }
                                collection = null;
                            }
                            if (text.Contains("\n\r"))
                            {
                                // Moving past only the '\n' leaves the '\r', which Trim then
                                // removes.
                                text = text.Substring(text.IndexOf("\n\r") + 1).Trim();
                            }
                            else
                            {
                                text = "";
                            }
                        }
                    }
                    // No element was found, so a message explains that the group was not detected.
                    if (num3 == 0)
                    {
                        MessageBox.Show("Il gruppo di selezione delle entità computate su 'Rigo singolo' non è stato rilevato!\n\nQuesto mancato rilevamento potrebbe essere causato dall'aver avviato una funzionalità dell'applicazione a computo generato.\n\nLa funzione 'Revit Find' su misurazioni su rigo singolo è disponibile esclusivamente a computo concluso, avviando qualsiasi funzione dell'applicazione 'Revit Find' (esclusivamente per le misurazioni su rigo singolo) sarà disattivato sino al computo successivo!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(cl.Str(4804) + "\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return;
            }
            ElementId elementId = new ElementId(IdInt);
            RRD.Revit.UIDoc.ShowElements(elementId);
            ICollection<ElementId> selezione = new List<ElementId>();
            selezione.Add(elementId);
            RRD.Revit.UIDoc.Selection.SetElementIds(selezione);
            elementId = null;
            selezione.Clear();
            selezione = null;
        }
    }
}
