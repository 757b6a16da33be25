/*
 * Watches an external process by name on the shared IO_BIM.MyNewTimer. Main must run first: it
 * stores the process name and host window handle, sets the interval, subscribes the tick handler
 * and sets FPriM. On each tick, if the process is gone, the timer stops, FPriM is cleared and,
 * when MassimizzaRevit is set, the host window is resized to the stored screen size. While the
 * process runs and Revit_Find is on, the handler reads the clipboard for one line holding
 * Prefisso_Revit_Find followed by an element id and passes that id to Seleziona_Revit.
 * Seleziona_Revit selects and shows one element for a positive id, or looks up a group of ids in
 * SequenzeId for ids below 1.
 */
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
    public class GestioneVitaPriMus
    {
        /// <summary>
        /// Host window handle stored by Main and used only when the watched process has ended, to
        /// resize that window.
        /// </summary>
        private static int HWND;
        /// <summary>
        /// Process name polled on every tick. Main sets it, and its final value is always
        /// ProdottoOffice.
        /// </summary>
        private static string NomePriMus;
        /// <summary>
        /// Tick handler. Returning early at any point simply waits for the next tick, because the
        /// timer keeps running until the watched process disappears.
        /// </summary>
        private static void TimerEventProcessor(object myObject, EventArgs myEventArgs)
        {
            // Pumps pending window messages, so the UI stays responsive while this handler runs on
            // the UI thread.
            Application.DoEvents();
            Process[] processesByName = Process.GetProcessesByName(NomePriMus);
            int idElemento = 0;
            // No process with that name means the watched program has closed, so monitoring ends
            // here.
            if (processesByName.Length == 0)
            {
                // Stopping the shared timer stops further ticks; it is restarted only by another
                // call to Main.
                IO_BIM.MyNewTimer.Stop();
                Dichiarazioni_Globali.FPriM = false;
                if (!Dichiarazioni_Globali.MassimizzaRevit)
                {
                    return;
                }
                // Moves the host window to the screen origin and sizes it to VideoL by VideoH; the
                // final flag value is passed through as given.
                RRD.SetWindowPos(HWND, 0, 0, 0, Dichiarazioni_Globali.VideoL, Dichiarazioni_Globali.VideoH, 20);
            }
            else
            {
                try
                {
                    // Any exception from clipboard access or from Seleziona_Revit in this block is
                    // swallowed by the outer catch, and the tick ends silently.
                    if (Dichiarazioni_Globali.Revit_Find && Clipboard.GetText() != "")
                    {
                        string testoAppunti = "";
                        testoAppunti = Clipboard.GetText();
                        if (!string.IsNullOrEmpty(testoAppunti))
                        {
                            testoAppunti = testoAppunti.Trim();
                            // The text was just trimmed, so a prefix that begins with a space
                            // cannot match at its start. A space is prepended only when doing so
                            // makes the prefix appear.
                            if ((" " + testoAppunti).IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find) > -1)
                            {
                                testoAppunti = " " + testoAppunti;
                            }
                            if (testoAppunti.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find) > -1)
                            {
                                int lunghezzaPrefisso = 0;
                                try
                                {
                                    lunghezzaPrefisso = Dichiarazioni_Globali.Prefisso_Revit_Find.Length;
                                    // Multi-line clipboard text is ignored. The clipboard is not
                                    // cleared, so the same text is tested again on every tick
                                    // until it changes.
                                    if (testoAppunti.Contains(Environment.NewLine))
                                    {
                                        return;
                                    }
                                    int posizione = testoAppunti.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find);
                                    string resto = testoAppunti.Substring(posizione + lunghezzaPrefisso);
                                    if (resto.Contains(Environment.NewLine))
                                    {
                                        return;
                                    }
                                    // A second occurrence of the prefix makes the id ambiguous, so
                                    // the text is ignored.
                                    if (resto.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find) > -1)
                                    {
                                        return;
                                    }
                                    // Keeps the text from the first prefix onward and discards
                                    // anything before it.
                                    testoAppunti = testoAppunti.Substring(testoAppunti.IndexOf(Dichiarazioni_Globali.Prefisso_Revit_Find)).Trim();
                                    // The Italian label is the default; the other four language
                                    // codes replace it, and any other code keeps the default.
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
                                    if (testoAppunti.IndexOf(etichettaId) > -1)
                                    {
                                        // Removes the label, everything after it, and the one
                                        // character just before the label.
                                        testoAppunti = testoAppunti.Substring(0, testoAppunti.IndexOf(etichettaId) - 1);
                                    }
                                    // Keeps the text from the prefix's last character onward. That
                                    // character is removed only by Trim, so the parse succeeds
                                    // only when the prefix ends in whitespace. For example, with
                                    // an illustrative three-character prefix "ID " and the text
                                    // "ID 1234)", Substring(2) gives " 1234)", Trim and Replace
                                    // give "1234", and the result is 1234.
                                    testoAppunti = testoAppunti.Substring(lunghezzaPrefisso - 1).Trim();
                                    testoAppunti = testoAppunti.Replace(")", "").Trim();
                                    idElemento = 0;
                                    // A zero or unparsable value selects nothing. A negative value
                                    // is still forwarded and takes the group-lookup branch of
                                    // Seleziona_Revit.
                                    if (int.TryParse(testoAppunti, out idElemento) && idElemento != 0)
                                    {
                                        // Clearing the clipboard before selecting stops the next
                                        // tick from selecting the same id again.
                                        Clipboard.Clear();
                                        Seleziona_Revit(idElemento);
                                    }
                                    idElemento = 0;
                                    testoAppunti = "";
                                }
                                catch
                                {
                                    // This catch handles only failures inside the parsing steps;
                                    // they show message 4804, and the tick ends after the user
                                    // confirms.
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
        /// Sets up monitoring and always returns 0. Each call adds another Tick subscription, so
        /// calling it twice makes the handler run twice per tick.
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
            // Overwrites the name chosen from TipoPrimus just above, so only ProdottoOffice
            // decides which process is watched.
            NomePriMus = ProdottoOffice;
            HWND = Hwnd_BIM;
            // Polls every second normally, or every half second when clipboard lookup is enabled,
            // so a copied id is picked up sooner.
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
            // Set after the timer starts, and cleared by the tick handler when the watched process
            // is no longer found.
            Dichiarazioni_Globali.FPriM = true;
            return 0;
        }

        /// <summary>
        /// For an id of 1 or more, the single element is shown and selected. For 0 or a negative
        /// id, the id is matched by absolute value against the first field of the lines in
        /// SequenzeId, and all ids on the matching lines are selected.
        /// </summary>
        public static void Seleziona_Revit(int IdInt)
        {
            if (IdInt < 1)
            {
                try
                {
                    int passaggio = 0;
                    int numeroPassaggi = 3;
                    int elementiTrovati = 0;
                    // Re-reads SequenzeId up to three times and stops after the first pass that
                    // finds at least one positive id.
                    while (passaggio < numeroPassaggi && elementiTrovati == 0)
                    {
                        passaggio++;
                        // Lines are split on "\n\r". Cutting at the index plus one leaves a
                        // leading "\r" on the next line, which the Trim below removes.
                        string sequenzeRimanenti = Dichiarazioni_Globali.SequenzeId.Trim();
                        while (!string.IsNullOrEmpty(sequenzeRimanenti))
                        {
                            string rigaSequenza = "";
                            if (sequenzeRimanenti.Contains("\n\r"))
                            {
                                rigaSequenza = sequenzeRimanenti.Substring(0, sequenzeRimanenti.IndexOf("\n\r")).ToString();
                            }
                            else
                            {
                                rigaSequenza = sequenzeRimanenti;
                            }
                            // Empty lines and lines starting with ";" are skipped. A first field
                            // that is not numeric, or a line with no ";", makes this expression
                            // throw, and the catch below reports it. For example, with IdInt -3
                            // the line "-3;101;102" matches, and elements 101 and 102 are
                            // selected.
                            if (!(string.IsNullOrEmpty(rigaSequenza) | Strings.Left(rigaSequenza, 1) == ";") && Math.Abs(Convert.ToInt32(rigaSequenza.Substring(0, rigaSequenza.IndexOf(";")).ToString())) == Math.Abs(IdInt))
                            {
                                rigaSequenza = rigaSequenza.Substring(rigaSequenza.IndexOf(";") + 1).ToString();
                                ICollection<ElementId> elementiGruppo = new List<ElementId>();
                                // Consumes the rest of the line one ";"-separated field at a time;
                                // empty fields are skipped.
                                while (!string.IsNullOrEmpty(rigaSequenza))
                                {
                                    string idTesto = "";
                                    if (rigaSequenza.Contains(";"))
                                    {
                                        idTesto = rigaSequenza.Substring(0, rigaSequenza.IndexOf(";")).Trim();
                                        rigaSequenza = rigaSequenza.Substring(rigaSequenza.IndexOf(";") + 1).Trim();
                                    }
                                    else
                                    {
                                        idTesto = rigaSequenza;
                                        rigaSequenza = "";
                                    }
                                    if (!string.IsNullOrEmpty(idTesto))
                                    {
                                        int idIntero = Convert.ToInt32(idTesto);
                                        // Ids of 0 or less are not added and do not count as
                                        // found.
                                        if (idIntero > 0)
                                        {
                                            ElementId idElemento = new ElementId(idIntero);
                                            elementiGruppo.Add(idElemento);
                                            elementiTrovati++;
                                            idElemento = null;
                                        }
                                    }
                                }
                                if (elementiGruppo != null)
                                {
                                    // Each matching line replaces the previous selection, so when
                                    // several lines match, the last one processed is the selection
                                    // left in place.
                                    RRD.Revit.UIDoc.Selection.SetElementIds(elementiGruppo);
                                    RRD.Revit.UIDoc.ShowElements(elementiGruppo);
                                    elementiGruppo.Clear();
                                }
                                elementiGruppo = null;
                            }
                            if (sequenzeRimanenti.Contains("\n\r"))
                            {
                                sequenzeRimanenti = sequenzeRimanenti.Substring(sequenzeRimanenti.IndexOf("\n\r") + 1).Trim();
                            }
                            else
                            {
                                sequenzeRimanenti = "";
                            }
                        }
                    }
                    // Reached only after the passes, or after the first pass that found ids; with
                    // nothing found, the user is told the group was not detected.
                    if (elementiTrovati == 0)
                    {
                        MessageBox.Show("Il gruppo di selezione delle entità computate su 'Rigo singolo' non è stato rilevato!\n\nQuesto mancato rilevamento potrebbe essere causato dall'aver avviato una funzionalità dell'applicazione a computo generato.\n\nLa funzione 'Revit Find' su misurazioni su rigo singolo è disponibile esclusivamente a computo concluso, avviando qualsiasi funzione dell'applicazione 'Revit Find' (esclusivamente per le misurazioni su rigo singolo) sarà disattivato sino al computo successivo!", cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    // Conversion or Revit API failures end the lookup with message 4804 followed
                    // by the exception text.
                    MessageBox.Show(cl.Str(4804) + "\n\nDettaglio dell'errore:\n\n" + ex.Message.ToString(), cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return;
            }
            // The single-element branch zooms to the element before selecting it, which is the
            // reverse of the order in the group branch.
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
