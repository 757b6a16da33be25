/*
 * Runs start-up and the main form's buttons for a Revit add-in, and provides static helpers that
 * other code calls. Start-up (LoadPrg and Form_Main_Load) sets Prg_Path, then loads preferences,
 * checks a catalogue file and, in most paths, loads the 64-bit module. Most commands that work on
 * project data first need a non-empty computo or project file; if both are empty, the
 * Form_Emulazione dialog must be confirmed instead. Dialogs pass data to each other through shared
 * static state in Dichiarazioni_Globali, such as Selezione_IdEnt, Loop_Misurazioni, Codice_Lingua
 * and Cambio_Lingua. Importa_Parametri copies shared parameter elements from an external .rvt file
 * into a target document.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NortaZo;

namespace KernelMain
{
   public partial class Form_Main : Form
   {
      /// <summary>
      /// Builds a collector limited to one built-in category and one element class. The two filters
      /// are combined, so an element must match both. The collector is returned unevaluated, so the
      /// caller runs the query when it enumerates or converts it.
      /// </summary>
      private static Autodesk.Revit.DB.FilteredElementCollector GetElementsOfType(
      Document doc,
      Type type,
      BuiltInCategory bic)
      {
         FilteredElementCollector collector = new FilteredElementCollector(doc);
         collector.OfCategory(bic);
         collector.OfClass(type);
         return collector;
      }

      /// <summary>
      /// Start-up path used outside the form's Load event. The program path is set first because
      /// CaricaPreferenze runs after it and may depend on it.
      /// </summary>
      public static void LoadPrg(string path_eseguibile)
      {
         KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
         KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

         string S1 = "";
         // When Workset_LeggiValori("A") succeeds, the catalogue file name comes from the workset
         // values. Otherwise it defaults to a .cat file in path_eseguibile.
         if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("A"))
         {
            S1 = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileCat;
         }
         else
         {
            // The name is appended directly to the path, so path_eseguibile must already end with
            // a directory separator.
            S1 = path_eseguibile + "ElvoLor.cat";
         }
         KernelDichiarazioni.RRD.VerificaPresenzaFileCat(S1);

         Form_Main.CaricaModulo64Bit();

      }

      public static bool Importa_Parametri(Autodesk.Revit.UI.ExternalCommandData revit, string FileRvt, Autodesk.Revit.DB.Document ToDoc, bool Flag_Rel_23)
      {
         bool Copia_Riuscita = false;
         try
         {
            Document FromDoc = null;
            try
            {
               // Opens the source file as a separate document without showing it. A failure here
               // is reported with its own error number and returns false before anything else
               // runs.
               FromDoc = revit.Application.Application.OpenDocumentFile(FileRvt);
            }
            catch
            {
               MessageBox.Show("Err. n° 4128" + Environment.NewLine + Environment.NewLine +
                  Kernel_Lingua.cl.Str(171) + Environment.NewLine + Environment.NewLine + "File:" + Environment.NewLine +
                  Environment.NewLine + FileRvt + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(160),
                  Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

               return Copia_Riuscita;
            }

            if (Flag_Rel_23)
            {
               // Pumps pending Windows messages so the UI can repaint before the long deletion
               // run.
               System.Windows.Forms.Application.DoEvents();
               // All deletions share one transaction on the source document, which is committed
               // once at the end. Each helper call swallows its own errors, so a GUID that is
               // absent or can't be deleted doesn't stop the rest.
               using (Transaction tran = new Transaction(FromDoc, "remove sharedParameter"))
               {
                  tran.Start();
                  Form_Main.RimuoviParametroDocInIngresso("ff710c02-1ca4-44e4-bfaf-1b0d401c3640", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("aab7ef25-f947-4234-8ecb-63aacf28c229", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("27212f01-dc53-4532-8f37-a56e1edcf88b", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("d23f2a69-7450-44bd-8dde-60f2a7d5673e", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("0461b402-8228-4d0f-88a7-2db0f85a6f33", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("29004304-0c9a-404f-825e-c143b67b5835", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("cd3d473d-3b77-4b64-b3f1-111f2ead0a26", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("bf5db605-b9da-4fbd-a129-bdb300a81a56", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("e7d3a714-c092-4c79-a7c7-c8547ba42367", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("9abb4416-7be6-4ca9-a2b4-4af3329a2f02", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("1fc0df1c-50b1-4820-b86f-e742a12cba1d", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("85a4231c-a371-4188-85b3-eae2dabf977c", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("cc782721-6730-48a6-a939-2cdd24afae20", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("85a5ae21-2bd1-4800-a135-a6be025a566e", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("e03cd824-3196-45d6-8315-9eda7a0574b6", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("159ea922-9669-427a-ada9-0b2bdf79ca70", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("01964f2a-ada5-4f2a-95a7-afea6cc9c653", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("391a092b-559f-4633-8d5e-75db6abae07d", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("d247c034-ce4b-4261-af3e-4735c2040ce2", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("7f3b8233-0ebd-4415-9c27-e328d0163fb9", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("686a533d-ee77-4def-9986-ca299d2f33b8", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("c350453e-c2e6-44f3-b38d-ab61717f174e", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("4bccf744-2bf0-42a8-ae0b-0bac6b61d2cc", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("63f45d41-6514-40b8-ad24-dceb9821ef75", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("4b07064a-92a9-4fa7-a634-e6a9dffe5aa6", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("6f78444c-a933-471f-8624-ec8f9ca4ed6b", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("057a0b51-7bed-4de9-a353-d2bd62dad926", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("a1d3844f-8be0-4d95-82f3-f1981841d889", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("ef69d051-7423-4a20-a17e-4397ed32f8de", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("b6ce8a55-f16a-4bd2-83b4-ab6cae922971", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("2503b163-a9de-4a0c-aee8-5833cd10681f", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("21818a59-9fa5-46f1-8e55-d3710f04ac42", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("8a4c5d6a-2587-4da5-9f0c-5c4241ebe9d9", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("a2a1d06b-7230-46d0-8c30-0d66e084f6b5", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("4cc98e6e-be7a-428a-9c47-87854a062eac", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("dc2a356e-848f-415f-99b2-f3a83cb41ed7", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("781e5270-407b-4faa-b89b-6c695c7da6de", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("1a451b71-86a5-48bb-82dc-2a4dceedbe16", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("6de97d79-9484-4eda-ab88-87aa9aea5e06", FromDoc);
                  Form_Main.RimuoviParametroDocInIngresso("80958575-2e64-44d6-866c-9d37c15e0fc2", FromDoc);
                  tran.Commit();
               }
            }

            CopyPasteOptions UseDestinationTypes = new CopyPasteOptions();
            UseDestinationTypes.SetDuplicateTypeNamesHandler(new CustomCopyHandler());
            // Gathers every shared parameter element of the source document, including any left
            // after the optional deletions above.
            FilteredElementCollector col = new FilteredElementCollector(FromDoc).OfClass(typeof(Autodesk.Revit.DB.SharedParameterElement));

            // ToElementIds returns a separate id collection, so removing ids from it in the loop
            // below doesn't change the collector being enumerated.
            ICollection<ElementId> CopiedElements = col.OfClass(typeof(SharedParameterElement)).ToElementIds();

            foreach (Element e in col)
            {
               // Names are compared in upper case, so the match ignores case. For example, "sr
               // document guid" is left out the same way as "SR DOCUMENT GUID".
               if (e.Name.ToString().ToUpper() == "W" || e.Name.ToString().ToUpper() == "A" || 
                  e.Name.ToString().ToUpper() == "SR VIEW CALCULATION SETTINGS" || e.Name.ToString().ToUpper() == "SR DOCUMENT GUID")
               {
                  CopiedElements.Remove(e.Id);
               }
            }

            // The error shows when fewer than 60 ids are left to copy, but the method does not
            // return, so the copy still goes ahead. The count in the message is col.Count(), which
            // is the total before the four excluded names were removed.
            if (CopiedElements.Count() < 60)
            {
               MessageBox.Show("Err. n° 6129" + Environment.NewLine + Environment.NewLine +
                  Kernel_Lingua.cl.Str(172) + " " + col.Count().ToString() + ") " + Kernel_Lingua.cl.Str(173) + Environment.NewLine +
                  Environment.NewLine + "File:" + Environment.NewLine + Environment.NewLine + FileRvt + Environment.NewLine +
                  Environment.NewLine + Kernel_Lingua.cl.Str(160), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
               // Copies with the identity transform. If this fails, the source document is closed
               // without saving and the exception is rethrown, so the outer catch reports it and
               // returns false.
               ElementTransformUtils.CopyElements(FromDoc, CopiedElements, ToDoc, Transform.Identity, UseDestinationTypes);
            }
            catch
            {
               //in caso di NO copia di qualche parametro.
               FromDoc.Close(false);
               throw;
            }


            ToDoc.Regenerate();

            FromDoc.Close(false);
            FromDoc.Dispose();
            FromDoc = null;

            Copia_Riuscita = true;
         }
         catch (Exception ec)
         {
            MessageBox.Show("Err. n° 683" + Environment.NewLine + Environment.NewLine +
               Kernel_Lingua.cl.Str(175) +  Environment.NewLine + ec.ToString() + Environment.NewLine +
               Environment.NewLine + Kernel_Lingua.cl.Str(160), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Error);

            return Copia_Riuscita;
         }

         return Copia_Riuscita;
      }

      /// <summary>
      /// Deletes one shared parameter from the active UI document. Revit changes need an open
      /// transaction, so the caller must provide one. Any exception, such as a malformed GUID
      /// string or a failed delete, is swallowed without notice.
      /// </summary>
      public static void RimuoviParametroDocCorrente(String S_Guid)
      {
         try
         {
            System.Guid Param_Guid = new System.Guid(S_Guid.Trim());

            SharedParameterElement Param;
            // Lookup returns null when no shared parameter with this GUID exists, and then nothing
            // is deleted.
            Param = SharedParameterElement.Lookup(Revit.UIDoc.Document, Param_Guid);
            if (Param != null)
            {
               Revit.UIDoc.Document.Delete(Param.Id);
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Same as RimuoviParametroDocCorrente, but works on the given document, such as the source
      /// file opened by Importa_Parametri inside its own transaction. Errors are silently ignored.
      /// </summary>
      public static void RimuoviParametroDocInIngresso(String S_Guid, Autodesk.Revit.DB.Document FromDoc)
      {
         try
         {
            System.Guid Param_Guid = new System.Guid(S_Guid.Trim());

            SharedParameterElement Param;
            Param = SharedParameterElement.Lookup(FromDoc, Param_Guid);
            if (Param != null)
            {
               FromDoc.Delete(Param.Id);
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Called once per unit of work. Re-applying TopMost keeps the status form above other
      /// windows. PerformStep advances the bar by its Step value, and Refresh repaints it at once
      /// while the UI thread stays busy.
      /// </summary>
      public static void Aggiorna_Progress_Bar(ProgressBar StBar, Form Frm_Status_Bar)
      {
         Frm_Status_Bar.TopMost = true;
         StBar.PerformStep();
         StBar.Refresh();
      }

      /// <summary>
      /// Close is followed by Dispose, so the form can't be shown again after this call.
      /// </summary>
      public static void Chiudi_Progress_Bar(Form Frm_Status_Bar)
      {
         Frm_Status_Bar.Close();
         Frm_Status_Bar.Dispose();
      }

      /// <summary>
      /// Selection loop for families. Loop_Misurazioni is set true before each pass, so the loop
      /// repeats only when code run from the dialogs sets it back to false.
      /// </summary>
      private void Associa_Famiglia_Click(object sender, EventArgs e)
      {
         bool Avanti = false;
         // The computo name is trimmed but the project name is not, so a project name that is only
         // blanks counts as present and skips the dialog.
         if ((KernelDichiarazioni.RRD.GetFileComputo().Trim() == "") &&
            (KernelDichiarazioni.RRD.GetFileProgetto() == ""))
         {
            Kernel.Form_Emulazione Form_File_Analisi = new Kernel.Form_Emulazione();
            Form_File_Analisi.TopMost = true;
            if (Form_File_Analisi.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK)) 
            {
               Avanti = true;
            }
         }
         else
         {
            Avanti = true;
         }
         if (Avanti)
         {
            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            while (!KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni)
            {
               KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = true;

               Kernel.Form_Selezione Sel = new Kernel.Form_Selezione("Famiglie");
               // Goes ahead only when the selection dialog returns OK and stored a positive
               // Selezione_IdEnt. Otherwise the pass ends, and the loop exits unless the flag was
               // reset.
               if (Sel.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK) &&
                  (KernelDichiarazioni.Dichiarazioni_Globali.Selezione_IdEnt > 0))
               {
                  // Reloads the path and preferences before every measurement dialog, so changes
                  // made elsewhere are picked up.
                  KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
                  KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

                  long IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.Selezione_IdEnt;
                  // The chosen row of TblCmpt supplies the entity type and identifier, and
                  // CalcIdxTipo turns the type string into the index passed to the form.
                  string S_TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[IdEnt].TipoEnt;
                  string S_IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[IdEnt].IdEnt;
                  int IdxTipoDselez = KernelDichiarazioni.Dichiarazioni_Globali.CalcIdxTipo(S_TipoEnt);

                  // The family form gets mode 'F' and the numeric selection id as text, followed
                  // by the row's IdEnt.
                  KernelMisurazioni.Form_Misurazioni_Dcl F_Mis = new KernelMisurazioni.Form_Misurazioni_Dcl('F',
                     IdxTipoDselez, IdEnt.ToString(), S_IdEnt, true, S_TipoEnt);
                  F_Mis.ShowDialog();
               }
            }
         }
      }

      /// <summary>
      /// Same flow as Associa_Famiglia_Click, but the selection dialog lists instances and the
      /// measurement form is opened differently.
      /// </summary>
      private void Associa_Istanza_Click(object sender, EventArgs e)
      {
         bool Avanti = false;
         if ((KernelDichiarazioni.RRD.GetFileComputo().Trim() == "") &&
            (KernelDichiarazioni.RRD.GetFileProgetto() == ""))
         {
            Kernel.Form_Emulazione Form_File_Analisi = new Kernel.Form_Emulazione();
            Form_File_Analisi.TopMost = true;
            if (Form_File_Analisi.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
               Avanti = true;
            }
         }
         else
         {
            Avanti = true;
         }
         if (Avanti)
         {
            KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = false;
            while (!KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni)
            {
               KernelDichiarazioni.Dichiarazioni_Globali.Loop_Misurazioni = true;

               Kernel.Form_Selezione Sel = new Kernel.Form_Selezione("Istanze");
               if (Sel.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK) &&
                  (KernelDichiarazioni.Dichiarazioni_Globali.Selezione_IdEnt > 0))
               {
                  KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
                  KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

                  long IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.Selezione_IdEnt;
                  string S_TipoEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[IdEnt].TipoEnt;
                  string S_IdEnt = KernelDichiarazioni.Dichiarazioni_Globali.TblCmpt[IdEnt].IdEnt;
                  int IdxTipoDselez = KernelDichiarazioni.Dichiarazioni_Globali.CalcIdxTipo(S_TipoEnt);

                  // The instance form gets mode 'E', then the row's IdEnt and its type, where the
                  // family variant passes the numeric id and IdEnt.
                  KernelMisurazioni.Form_Misurazioni_Dcl F_Mis = new KernelMisurazioni.Form_Misurazioni_Dcl('E',
                     IdxTipoDselez, S_IdEnt, S_TipoEnt, true, S_TipoEnt);
                  F_Mis.ShowDialog();
               }
            }
         }
      }

      /// <summary>
      /// Shows only the informational text Str(176). No other action runs.
      /// </summary>
      private void Esporta_Computo_Click(object sender, EventArgs e)
      {
         System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(176), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      private void Visualizza_Nasconde_Click(object sender, EventArgs e)
      {
         System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(176), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      private void Visualizza_Etichette_Click(object sender, EventArgs e)
      {
         System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str(176), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      /// <summary>
      /// Runs Func_Dati_Di_Progetto directly when a computo or project file is set. Otherwise it
      /// runs only after Form_Emulazione is confirmed with OK.
      /// </summary>
      private void Dati_Di_Progetto_Click(object sender, EventArgs e)
      {
         if ((KernelDichiarazioni.RRD.GetFileComputo().Trim() == "") &&
            (KernelDichiarazioni.RRD.GetFileProgetto() == ""))
         {
            Kernel.Form_Emulazione Form_File_Analisi = new Kernel.Form_Emulazione();
            Form_File_Analisi.TopMost = true;
            if (Form_File_Analisi.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
               Func_Dati_Di_Progetto();
            }
         }
         else
         {
            Func_Dati_Di_Progetto();
         }
      }
      private void Licenza_Click(object sender, EventArgs e)
      {
         KernelDichiarazioni.Ard.Info();
      }
      private void Acquista_Click(object sender, EventArgs e)
      {
         Func_Buy();
      }
      private void Novità_Click(object sender, EventArgs e)
      {
         Func_Novita();
      }
      private void Supporto_Click(object sender, EventArgs e)
      {
         string Percorso_Eseguibile = Assembly.GetExecutingAssembly().Location;
         // Drops the last 17 characters of the assembly's full path and uses the rest as the
         // folder for the support executable. A path shorter than 17 characters makes Substring
         // throw.
         Func_Supporto(Percorso_Eseguibile.Substring(0, Percorso_Eseguibile.Length - 17), BIM.IO_BIM.TeamViewer_Exe);
      }
      private void Aggiornamenti_Click(object sender, EventArgs e)
      {
         // Loads the language tables when no language code is set yet, before any localized text
         // is needed.
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
         {
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
         }
         KernelDichiarazioni.Ard.AggiornaDaInternet();
      }
      private void Video_Manuale_Click(object sender, EventArgs e)
      {
         string Percorso_Eseguibile = Assembly.GetExecutingAssembly().Location;
         // Cuts the path the same way as Supporto_Click, and the result is the folder that
         // Func_Guida joins with the manual file name.
         Func_Guida(Percorso_Eseguibile.Substring(0, Percorso_Eseguibile.Length - 17), BIM.IO_BIM.Manuale);
      }
      /// <summary>
      /// Reloads the path and preferences before opening the dialog, then reloads the menu image
      /// after it closes, so changed preferences show on the form.
      /// </summary>
      private void Preferenze_Opzioni_Click(object sender, EventArgs e)
      {
         KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
         KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

         KernelPref.Form_Preferenze frm = new KernelPref.Form_Preferenze();
         frm.TopMost = true;
         frm.ShowDialog();
         Carica_Immagine_Menu();
      }

      private void Avvia_PriMus_Click(object sender, EventArgs e)
      {
         // Passes -1 and the output program's name to the shared start/close routine.
         Func_Avvia_Chiudi_Output(-1, "PriMus");
      }


      /// <summary>
      /// Load sequence: language tables, program path and menu image first, then preferences and
      /// the catalogue check. The 64-bit module or the project explorer comes last.
      /// </summary>
      private void Form_Main_Load(object sender, EventArgs e)
      {
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
         {
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
         }

         KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();

         Carica_Immagine_Menu();

         BorderStyle Bordo = BorderStyle.FixedSingle;
         // Only the second assignment matters, so every listed control ends up with no border.
         Bordo = BorderStyle.None;
         Dati_Di_Progetto.BorderStyle = Bordo;
         Associa_Famiglia.BorderStyle = Bordo;
         Archivio_Misure.BorderStyle = Bordo;
         Associa_Istanza.BorderStyle = Bordo;
         Esporta_Computo.BorderStyle = Bordo;
         Quick_Computo.BorderStyle = Bordo;
         Avvia_Chiudi_Output.BorderStyle = Bordo;
         Avvia_Excel.BorderStyle = Bordo;
         Avvia_Word.BorderStyle = Bordo;
         Visualizza_Nasconde.BorderStyle = Bordo;
         Visualizza_Etichette.BorderStyle = Bordo;
         Preferenze_Opzioni.BorderStyle = Bordo;
         Video_Manuale.BorderStyle = Bordo;
         Aggiornamenti.BorderStyle = Bordo;
         Licenza.BorderStyle = Bordo;
         Supporto.BorderStyle = Bordo;
         Novità.BorderStyle = Bordo;
         Acquista.BorderStyle = Bordo;
         Btn_Chiudi.BorderStyle = Bordo;
         Project_Explorer.BorderStyle = Bordo;

         this.Text = "ElvoLor rel.  " + BIM.IO_BIM.VerProdotto + " (Build 20240506)";

         KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

         string S1 = "";
         // Same catalogue-file choice as LoadPrg, but with workset key "B", and the fallback
         // folder is Prg_Path.
         if (KernelDichiarazioni.Dichiarazioni_Globali.Workset_LeggiValori("B"))
         {
            S1 = KernelDichiarazioni.Dichiarazioni_Globali.Workset_NomeFileCat;
         }
         else
         {
            S1 = KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path + "ElvoLor.cat";
         }
         KernelDichiarazioni.RRD.VerificaPresenzaFileCat(S1);

         string S = Kernel_Lingua.cl.Str(177);
         toolTip1.SetToolTip(this.Avvia_Chiudi_Output, " " + S + " ");

         // The 64-bit module is loaded here only when Flag_Apertura_rrf is false. When it is true,
         // the project explorer is opened at the end of Load instead.
         if (!KernelDichiarazioni.Dichiarazioni_Globali.Flag_Apertura_rrf) 
         {
            Form_Main.CaricaModulo64Bit();
         }

         // When GestisciIcona returns false, the form is closed during its own Load event.
         if (!KernelDichiarazioni.Dichiarazioni_Globali.GestisciIcona(this, true))
         {
            this.Close();
         }


         if (KernelDichiarazioni.Dichiarazioni_Globali.Flag_Apertura_rrf)
         {
            Project_Explorer_Click(null, null);
         }

      }

      /// <summary>
      /// Same gate as Dati_Di_Progetto_Click, leading to the measurement archive.
      /// </summary>
      private void Archivio_Misure_Click(object sender, EventArgs e)
      {
         if ((KernelDichiarazioni.RRD.GetFileComputo().Trim() == "") &&
            (KernelDichiarazioni.RRD.GetFileProgetto() == ""))
         {
            Kernel.Form_Emulazione Form_File_Analisi = new Kernel.Form_Emulazione();
            Form_File_Analisi.TopMost = true;
            if (Form_File_Analisi.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
               Func_Archivio_Misurazioni();
            }
         }
         else
         {
            Func_Archivio_Misurazioni();
         }
      }

      /// <summary>
      /// Asks first, with No as the default button. The existence check uses the full path, but the
      /// process starts with the folder as working directory and only the quoted file name, run
      /// through the shell.
      /// </summary>
      public static void Func_Supporto(String Percorso_Eseguibile, String Eseguibile)
      {
         if (MessageBox.Show(Kernel_Lingua.cl.Str(117), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                              MessageBoxDefaultButton.Button2) == DialogResult.Yes)
         {
            String Percorso_Eseguibile_Completo = Percorso_Eseguibile + Eseguibile;

            if (System.IO.File.Exists(Percorso_Eseguibile_Completo))
            {
               try
               {
                  MessageBox.Show(Kernel_Lingua.cl.Str(118), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                  System.Diagnostics.Process proc = new System.Diagnostics.Process();
                  proc.StartInfo.UseShellExecute = true;
                  proc.StartInfo.WorkingDirectory = Percorso_Eseguibile;
                  proc.StartInfo.FileName = "\"" + Eseguibile + "\"";
                  proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                  proc.Start();
               }
               catch
               {
                  MessageBox.Show(Kernel_Lingua.cl.Str(119) + ":" + Environment.NewLine + Environment.NewLine + Percorso_Eseguibile_Completo +
                     Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(120) + " " + Kernel_Lingua.cl.Str(122), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
               }
            }
            else
            {
               MessageBox.Show(Kernel_Lingua.cl.Str(119) + ":" + Environment.NewLine + Environment.NewLine + Percorso_Eseguibile_Completo +
                  Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(121) + " " + Kernel_Lingua.cl.Str(122), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
         }
      }
      /// <summary>
      /// Opens the news page after a Yes answer, with No as the default. Only the five listed
      /// culture codes open anything, so any other code does nothing after Yes.
      /// </summary>
      public static void Func_Novita()
      {
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
         {
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
         }
         if (MessageBox.Show(Kernel_Lingua.cl.Str(116), Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                              MessageBoxDefaultButton.Button2) == DialogResult.Yes)
         {
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "it-IT")
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "en-GB")
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "es-ES")
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "fr-FR")
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
            }
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "de-DE")
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
            }
         }
      }
      /// <summary>
      /// Makes sure the language tables exist, then shows the cloud login dialog modally and
      /// ignores its result.
      /// </summary>
      public static void Func_Login()
      {
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
         {
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
         }
         NortaZo.Form_Computi_In_Cloud_Login Login = new NortaZo.Form_Computi_In_Cloud_Login();
         Login.ShowDialog();
      }
      /// <summary>
      /// Opens the purchase page with no confirmation. As in Func_Novita, a culture code other than
      /// the five listed opens nothing.
      /// </summary>
      public static void Func_Buy()
      {
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
         {
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
         }
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "it-IT")
         {
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
         }
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "en-GB")
         {
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
         }
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "es-ES")
         {
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
         }
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "fr-FR")
         {
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
         }
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "de-DE")
         {
            KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://products.example/", false);
         }
      }
      /// <summary>
      /// Yes, the default here, opens an online video playlist: one for "it-IT" and another for
      /// every other code. No instead launches the local manual file through the shell, and shows
      /// Str(113) with the path if that fails.
      /// </summary>
      public static void Func_Guida(String Percorso, String Manuale)
      {
         if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "")
         {
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
         }
         if (
                                             MessageBox.Show(Kernel_Lingua.cl.Str(111) + " ElvoLor " + Kernel_Lingua.cl.Str(112),
                             Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
         {
            if (KernelDichiarazioni.Dichiarazioni_Globali.Codice_Lingua == "it-IT")
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://www.youtube.com/playlist?list=PL3Y0yk67htS1-k4ZayBCcnIoCKX3IG_5G", false);
            }
            else
            {
               KernelDichiarazioni.Dichiarazioni_Globali.ApriSitoWebGenerale(null, "https://www.youtube.com/playlist?list=PL3Y0yk67htS3GhZQe-TaYhVEOft_syg9A", false);
            }
         }
         else
         {
            try
            {
               System.Diagnostics.Process proc = new System.Diagnostics.Process();
               proc.StartInfo.UseShellExecute = true;
               proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
               // Percorso and Manuale are joined directly, so Percorso must end with a separator.
               // The quotes keep paths with spaces intact.
               proc.StartInfo.FileName = "\"" + Percorso + Manuale + "\"";
               proc.Start();
            }
            catch
            {
               MessageBox.Show(Kernel_Lingua.cl.Str(113) + ":" + Environment.NewLine + Environment.NewLine + Percorso + Manuale, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
         }
      }
      /// <summary>
      /// After the preferences dialog, when Cambio_Lingua is set, the menu texts are refreshed and
      /// the Revit menu is rebuilt through Carica_Menu with revit, rrd and the given form. Then the
      /// user sees Str(1556).
      /// </summary>
      public static void Func_Preferenze(Autodesk.Revit.UI.ExternalCommandData revit, Form_Main FMain)
      {
         KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
         KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

         KernelPref.Form_Preferenze frm = new KernelPref.Form_Preferenze();
         frm.TopMost = true;
         frm.ShowDialog();

         if (KernelDichiarazioni.Dichiarazioni_Globali.Cambio_Lingua)
         {
            KernelDichiarazioni.Dichiarazioni_Globali.Aggiorna_Lingua_Menu();
            Kernel.Gestisci_Menu.Carica_Menu(revit, rrd, FMain);
            MessageBox.Show(Kernel_Lingua.cl.Str(1556), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
      }
      /// <summary>
      /// Same reload and dialog as Func_Preferenze, but it neither rebuilds the menu nor reacts to
      /// a language change.
      /// </summary>
      public static void Func_Preferenze_CAD()
      {
         KernelDichiarazioni.Dichiarazioni_Globali.Prg_Path = KernelDichiarazioni.RRD.SetPrgPath();
         KernelDichiarazioni.Dichiarazioni_Globali.CaricaPreferenze(true);

         KernelPref.Form_Preferenze frm = new KernelPref.Form_Preferenze();
         frm.TopMost = true;
         frm.ShowDialog();
      }
   }
}
