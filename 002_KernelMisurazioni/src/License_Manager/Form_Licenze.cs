/*
 * Runs the licence dialog for this program: the user can request an activation code for this
 * machine, enter a received code, open the usage log, or move to a cloud licence. A nested ftp
 * helper reads and writes per-account files on a remote licence server. GetKeyword builds a
 * machine key from the wired Ethernet adapter's physical address, or from the creation time of the
 * program folder, and swaps each character through ConvertiChiave. VerificaChiave checks an
 * entered code against that key and sets the static usage fields and the module flags in
 * Dichiarazioni_Globali. Scrivi_File hides an accepted code one character per row inside a copy of
 * a template file, and LeggiFileLic rebuilds it from the same rows, so the two row lists must stay
 * in step. VerificaLicenza combines these checks, and ftp.Evento_Chiusura updates the remote
 * counter and log when the program closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using KernelDichiarazioni;
using Kernel;

namespace License_Manager
{
    /// <summary>
    /// Description of Form_licenze.
    /// </summary>
    public class Form_Licenze : Form
    {
        #region Controlli
        /// <summary>
        /// Holds designer components; the Dispose override releases it together with the form.
        /// </summary>
        private IContainer components;
        private Panel PannelloBiancoSuperiore;
        private PictureBox Logo;
        private Label Lbl_Info_Generali;
        private GroupBox LineaSuperiore;
        private Button Btn_Esci;
        private Panel PannelloBiancoInferiore;
        private Button Btn_Avanti;
        private Button button1;
        private Label LblProdotto;
        private Button Btn_Indietro;
        private Button Btn_Introduci;
        private Button Btn_Richiedi;
        private Button Btn_Log;
        private Button Btn_Incolla;
        private TextBox Text_Codice;
        private LinkLabel Link_E_Mail_1;
        private Label Lbl_Pag01_Info_13;
        private Label LblInfo_File_Lic_1;
        private Label LblInfo_File_Lic_2;
        private Button Btn_UpgradeCloud;
        private PictureBox Logo888;
        private TextBox TxtSN_888sp;
        private RadioButton Rb_Licenza_888_Concorrente;
        private RadioButton Rb_Licenza_888_Per_Dispositivo;
        private TextBox TxtPIN_888sp;
        private Label Lbl_SN;
        private Label Lbl_PIN;
        #endregion

        #region Dichiarazioni
        public RRD rrd = new RRD();
        /// <summary>
        /// Leading word of the argument string for Configuratore.exe. Btn_Richiedi_Click and
        /// Btn_UpgradeCloud_Click append the language code, key prefix, machine key and version tag
        /// to this field before launching.
        /// </summary>
        private string Param = "ZalviRa";

        /// <summary>
        /// Usage kind chosen by VerificaChiave from the character at index 12 of a code: "User",
        /// "Dealer", "Edu", "Trial", or empty when none matches. The load handler, the upgrade
        /// button and ftp.Leggi_Testo_Da_Dominio branch on it, so it only holds a meaningful value
        /// after a verification has run.
        /// </summary>
        public static string TipoUtilizzo = "";
        /// <summary>
        /// Localized licence description that VerificaChiave fills in and the activation success
        /// messages display. For quantity-limited codes it also contains the decoded quantity.
        /// </summary>
        public static string Tipologia_Licenza = "";
        /// <summary>
        /// Quantity decoded from two letters of a quantity-limited code. It is set to 0 for User,
        /// Dealer and Edu codes, and when the product needs no authorization.
        /// </summary>
        public static int QtaEntitàGestibili = 0;
        /// <summary>
        /// Template file in the program folder. Scrivi_File copies it row by row into the licence
        /// file, so it must have at least 590 rows to hold a full code and 700 rows to hold the
        /// account row.
        /// </summary>
        public static string FileDaCopiare = "Interop.MSXML2.dll";
        /// <summary>
        /// Three characters that User, Dealer and Edu codes must carry at indexes 9 to 11 for
        /// VerificaChiave to accept them.
        /// </summary>
        public static string Suffisso = "xAd";
        /// <summary>
        /// Appended after the machine key when the request string for Configuratore.exe is built.
        /// </summary>
        public static string Versione = "VC";  // Non correlata alla versione del software
        /// <summary>
        /// Copy of the constructor's Parametro, kept static so Form_Licenze_Load can read it. The
        /// value "Codice" opens the code-entry page straight away.
        /// </summary>
        public static string Parametro_Di_Ingresso = "";
        #endregion

        #region Procedure Iniziali
        /// <summary>
        /// Inizializzazione 
        /// </summary>
        public Form_Licenze(bool Admin, string Parametro)
        {
            // Creates the controls; everything below and the Load handler depend on them existing.
            InitializeComponent();
            
            // In admin mode the form is closed and disposed before it is ever shown, and the log
            // dialog opens modally in its place. The constructor still continues afterwards and
            // stores the parameter.
            if (Admin == true)
            {
                Close();
                Dispose();
                Form_Log f = new Form_Log();
                f.ShowDialog();
            }
            // Stored after the admin branch, so it is set whether or not the form was disposed.
            Parametro_Di_Ingresso = Parametro;
        }

        /// <summary>
        /// Caricamento iniziale form
        /// </summary>
        void Form_Licenze_Load(object sender, EventArgs e)
        {
            Dichiarazioni_Globali.GestisciIcona(this,false);

            // Loads the language tables only when no language code is set yet, because every
            // Kernel_Lingua.cl.Str call below reads them.
            if (Dichiarazioni_Globali.Codice_Lingua == "")
            {
                Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            }
            
            LblProdotto.Text = "ElvoLor " + BIM.IO_BIM.VerProdotto;
            // Captions come from the localized string table by numeric id, so the form follows the
            // current language rather than the designer texts.
            Btn_Avanti.Text = Kernel_Lingua.cl.Str(4739);
            Btn_Indietro.Text = Kernel_Lingua.cl.Str(4761);
            Btn_Esci.Text = Kernel_Lingua.cl.Str(4762);
            Link_E_Mail_1.Text = BIM.IO_BIM.Indirizzo_E_Mail;
            // Replaces the value ftp.Errore_Cloud received when its type was initialized, so later
            // cloud error messages use the language that is now active.
            ftp.Errore_Cloud = Kernel_Lingua.cl.Str(4650);
            Btn_Incolla.Text = Kernel_Lingua.cl.Str(4728);
            Lbl_Info_Generali.Text = Kernel_Lingua.cl.Str(4729);
            Btn_Richiedi.Text = Kernel_Lingua.cl.Str(4730);
            
            LblInfo_File_Lic_1.Text = Kernel_Lingua.cl.Str(4731);
            // Shows the full licence file path. It is built by plain concatenation, so Prg_Path is
            // expected to end with a directory separator.
            LblInfo_File_Lic_2.Text = Kernel_Lingua.cl.Str(4732) + " '" + 
                Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic + "'";

            // Chooses the upgrade caption from TipoUtilizzo, which carries a value only if
            // VerificaChiave ran earlier, for example through VerificaLicenza.
            if (TipoUtilizzo == "Trial")
            {
                Btn_UpgradeCloud.Text = Kernel_Lingua.cl.Str(4733);
            }
            else
            {
                Btn_UpgradeCloud.Text = Kernel_Lingua.cl.Str(4734);
            }

            // IndexOf returns -1 when there is no '@' and 0 when '@' is the first character. Both
            // cases mean no account is bound to the current product code, so the cloud upgrade and
            // log buttons are disabled.
            if (Dichiarazioni_Globali.CodiceProdotto.IndexOf("@")<1)
            {
                Btn_UpgradeCloud.Enabled = false;
                Btn_Log.Enabled = false;
                Btn_Log.Text = Kernel_Lingua.cl.Str(4735);
            }

            Btn_Introduci.Text = Kernel_Lingua.cl.Str(4754);
            Btn_Log.Text = Kernel_Lingua.cl.Str(4755);
            Lbl_Pag01_Info_13.Text = Kernel_Lingua.cl.Str(4756);
            Text = "BRANELOR Software - " + Kernel_Lingua.cl.Str(4758) + " - Ver. " + BIM.IO_BIM.VerProdotto;
            Text_Codice.Text = Kernel_Lingua.cl.Str(4763);
            
            // When opened with "Codice", the back button is relabelled and the entry handler is
            // called directly with null arguments, so the form opens on the code-entry page.
            if (Parametro_Di_Ingresso == "Codice")
            {
                Btn_Indietro.Text = "Opzioni";
                Btn_Introduci_Click(null, null);
            }
        }
        #endregion

        #region Gestione pulsanti
        /// <summary>
        /// Invocazione o applicativo autonomo
        /// </summary>
        void Btn_Richiedi_Click(object sender, EventArgs e)
        {
            // A '@' after index 1 means the stored code is bound to a cloud account. The user must
            // confirm before requesting a new code, and the default button is No.
            if (Dichiarazioni_Globali.CodiceProdotto.IndexOf("@")>1)
            {
                if (MessageBox.Show(Kernel_Lingua.cl.Str(4736), Kernel_Lingua.cl.Str(101),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }
            
            // Program folder used below as the working directory of the launched configurator.
            string percorsoEse = RRD.SetPrgPath();
            
            // Verifica presenza file configuratore.exe
            if (File.Exists(Dichiarazioni_Globali.Prg_Path + "Configuratore.exe")==false)
            { 
                // Stops here when the configurator is absent, so nothing is launched and the form
                // stays open.
                MessageBox.Show(Dichiarazioni_Globali.ConfiguratoreExeMancante, Kernel_Lingua.cl.Str(100),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Builds the request string as Param, a space, the language code, the key prefix, the
            // machine key from GetKeyword, Versione, an underscore and a fixed tag. The result
            // changes with the machine, because GetKeyword reads the network adapter or the folder
            // time.
            Param = Param + " " + Dichiarazioni_Globali.Codice_Lingua + BIM.IO_BIM.PrefissoKey + GetKeyword() + Versione + "_" + "20240506".Trim();
            // The same request string is placed on the clipboard before launching, so it can also
            // be pasted elsewhere.
            Clipboard.Clear();
            Clipboard.SetText(Param);

            // Launches through the shell. The file name is wrapped in quotes so that a Prg_Path
            // containing spaces still resolves to one file.
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            myProcess.StartInfo.UseShellExecute       = true;
            myProcess.StartInfo.WorkingDirectory      = percorsoEse;
            myProcess.StartInfo.FileName              = "\"" + Dichiarazioni_Globali.Prg_Path + "Configuratore.exe\"";
            myProcess.StartInfo.Arguments             = Param;
            myProcess.StartInfo.WindowStyle           = System.Diagnostics.ProcessWindowStyle.Normal;
            myProcess.Start();
            // Closes and disposes right after starting the process, without waiting for the
            // configurator to finish.
            Close();
            Dispose();
        }
        
        void Btn_Introduci_Click(object sender, EventArgs e)
        {
            // Switches to the code-entry page: the four choice buttons are hidden and the paste
            // button and code box are shown. Avanti gets caption 4737, which Btn_Avanti_Click
            // compares against to know it is in activation mode.
            Btn_Introduci.Visible = false;
            Btn_Richiedi.Visible = false;
            Btn_UpgradeCloud.Visible = false;
            Btn_Log.Visible = false;
            Btn_Avanti.Enabled = true;
            Btn_Indietro.Enabled = true;
            Btn_Avanti.Text = Kernel_Lingua.cl.Str(4737);
            Btn_Incolla.Visible = true;
            Text_Codice.Visible = true; 
            Lbl_Info_Generali.Text = Kernel_Lingua.cl.Str(4738);
        }

        void Btn_Indietro_Click(object sender, EventArgs e)
        {
            // Reverses Btn_Introduci_Click: the choice buttons come back, Avanti is disabled and
            // gets caption 4739 again, so Btn_Avanti_Click no longer takes the activation branch.
            Btn_Introduci.Visible = true;
            Btn_Richiedi.Visible = true;
            Btn_Log.Visible = true;
            Btn_Avanti.Enabled = false;
            Btn_UpgradeCloud.Visible = true;
            Btn_Indietro.Enabled = false;
            Btn_Avanti.Text = Kernel_Lingua.cl.Str(4739);
            Btn_Incolla.Visible = false;
            Text_Codice.Visible = false;
            Lbl_Info_Generali.Text = Kernel_Lingua.cl.Str(4740);
        }
        #endregion

        #region Gestione pulsante di uscita
        /// <summary>
        /// Uscita dal form
        /// </summary>
        void Btn_Esci_Click(object sender, EventArgs e)
        {
            // Close followed by Dispose releases the form at once; Btn_Esci is also the
            // CancelButton, so Esc ends up here too.
            Close();
            Dispose();
        }
        #endregion

        #region Gestione Log
        /// <summary>
        /// Chiude il form e apre il log
        /// </summary>
        void Btn_Log_Click(object sender, EventArgs e)
        {
            // The form is closed and disposed before the log dialog opens, so the log replaces the
            // licence dialog instead of stacking on top of it.
            Close();
            Dispose();
            Form_Log f = new Form_Log();
            f.ShowDialog();
        }
        #endregion
        
        #region Calcola KEY fissa e KEY di stampa
        /// <summary>
        /// Calcola la Chiave di Stampa
        /// </summary>
        public static string GetKeyword()
        {
            // "Not Found!" is what the caller gets if GetMacAddress throws before a value is
            // assigned.
            string chiave = "Not Found!";
            try
            {
                chiave = GetMacAddress();
                // Only a 12-character address is converted, one character at a time through
                // ConvertiChiave. For example, 001A2B3C4D5E becomes 998B7A6D5C4F.
                if (chiave.Length == 12)
                {
                    chiave = ConvertiChiave(chiave.Substring(0, 1)) + ConvertiChiave(chiave.Substring(1, 1)) +
                             ConvertiChiave(chiave.Substring(2, 1)) + ConvertiChiave(chiave.Substring(3, 1)) +
                             ConvertiChiave(chiave.Substring(4, 1)) + ConvertiChiave(chiave.Substring(5, 1)) +
                             ConvertiChiave(chiave.Substring(6, 1)) + ConvertiChiave(chiave.Substring(7, 1)) +
                             ConvertiChiave(chiave.Substring(8, 1)) + ConvertiChiave(chiave.Substring(9, 1)) +
                             ConvertiChiave(chiave.Substring(10, 1)) + ConvertiChiave(chiave.Substring(11, 1));
                }
                else
                {
                    // Any other length is returned as readable text instead of a key. That text
                    // then goes into the request string and into the comparisons made by
                    // VerificaChiave.
                    chiave = "Error length = " + chiave.Length;
                }
                return chiave;
            }
            catch
            {
                return chiave;
            }
        }
        /// <summary>
        /// Legge il MAC dell'interfaccia di rete cablata
        /// </summary>
        /// <returns>MAC</returns>
        public static string GetMacAddress()
        {
            // The variable starts from a fixed 12-character value. It is overwritten when a
            // suitable adapter is found and is returned again as the last fallback at the end.
            string sMacAdress = "E0CB4E708DEE";
            sMacAdress = "E0CB4E708BFF";

            bool VirtueleInUso = false;
            try
            {
                // Adapters are scanned in the order the system returns them. Only those of
                // Ethernet type whose name is "ETHERNET" in any letter case are considered.
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        adapter.Name.ToUpper();
                        
                        if (adapter.Name.ToUpper() == "ETHERNET")
                        {
                            string Descrizione_Interfaccia_Rete = adapter.Description.ToUpper();
                            // Descriptions containing any of the four words mark the adapter as
                            // virtual or wireless. Once the flag is set it stays set for the rest
                            // of the loop, so later adapters are not used either.
                            if (Descrizione_Interfaccia_Rete.IndexOf("VIRTUAL") > -1)
                            {
                                VirtueleInUso = true;
                            }
                            if (Descrizione_Interfaccia_Rete.IndexOf("VIRTUALE") > -1)
                            {
                                VirtueleInUso = true;
                            }
                            if (Descrizione_Interfaccia_Rete.IndexOf("BLUETOOTH") > -1)
                            {
                                VirtueleInUso = true;
                            }
                            if (Descrizione_Interfaccia_Rete.IndexOf("VMWARE") > -1)
                            {
                                VirtueleInUso = true;
                            }
                            if (VirtueleInUso == false)
                            {
                                // The physical address text is hex without separators. Replace and
                                // ToUpper keep the form that ConvertiChiave maps, because that
                                // method only knows uppercase letters.
                                sMacAdress = adapter.GetPhysicalAddress().ToString();
                                sMacAdress = sMacAdress.Replace(":", "");
                                sMacAdress = sMacAdress.ToUpper();
                                return sMacAdress;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Reached when no adapter qualifies or enumeration throws. The six-digit folder time
            // is used instead, padded with a fixed six-character prefix so the result still has
            // the 12 characters GetKeyword requires.
            sMacAdress = LeggiIdCartella();
            // "000000" is the value LeggiIdCartella returns when the folder is missing or reading
            // fails, so it counts as no id.
            if (sMacAdress != "000000" && sMacAdress.Length == 6)
            {
                sMacAdress = "BF42EE" + sMacAdress;
                return sMacAdress;
            }
            else
            {
                return "E0CB4E708BFF";
            }
        }
        
        /// <summary>
        /// Prende un codice dalla cartella principale di installazione
        /// </summary>
        public static string LeggiIdCartella()
        {
            // Default returned when the program folder does not exist or any step throws.
            string id = "000000";
            try
            {
                string Percorso = RRD.SetPrgPath();
                // Side effect: the global program path is refreshed here, so callers of GetKeyword
                // also update Prg_Path.
                Dichiarazioni_Globali.Prg_Path = Percorso;

                if (Directory.Exists(Percorso) == true)
                {
                    DirectoryInfo Di = new DirectoryInfo(Percorso);
                    // Only the UTC time of day of the folder's creation is used, not the date. A
                    // folder created at 9:05:07 UTC gives "090507".
                    string Ore = Di.CreationTimeUtc.Hour.ToString();
                    string Minuti = Di.CreationTimeUtc.Minute.ToString();
                    string Secondi = Di.CreationTimeUtc.Second.ToString();
                    // Each part is left-padded to two digits so the id always has six characters
                    // when the folder exists.
                    if (Ore.Length == 1)
                    {
                        Ore = "0" + Ore;
                    }
                    if (Minuti.Length == 1)
                    {
                        Minuti = "0" + Minuti;
                    }
                    if (Secondi.Length == 1)
                    {
                        Secondi = "0" + Secondi;
                    }
                    id = Ore + Minuti + Secondi;
                }
            }
            catch
            {
            }
            return id;
        }

        /// <summary>
        /// Legge il file di licenza
        /// </summary>
        public static string LeggiFileLic(string FileLic)
        {
            // A missing file returns localized string 3418. VerificaChiave, VerificaLicenza and
            // Btn_Avanti_Click compare against that same text to recognise the no-file case.
            if (File.Exists(FileLic) == false)
            {
                return Kernel_Lingua.cl.Str(3418);
            }

            StreamReader leggitore = new StreamReader(FileLic);
            string inputLine;
            string CodiceChiave = "";
            string CodiceChiave_202 = "";
            // Counts rows from 1 so the positions match those written by Scrivi_File.
            int ContaLinee = 1;
            string Account = "";

            // Rebuilds the code by concatenating fixed rows. Rows 103 to 388 hold characters 0 to
            // 14, and rows 500 to 590 in steps of ten hold characters 15 to 24. Reading ends at
            // row 700 or after row 800.
            while ((inputLine = leggitore.ReadLine()) != null)
            {
                //103	//120	//145	//164	//182	//201	//223	//242	//266	//285	//307	//328	//342	//361	//388

                if (ContaLinee == 103)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 120)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 145)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 164)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 182)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 201)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 223)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 242)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 266)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 285)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 307)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 328)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 342)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 361)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 388)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 500)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 510)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 520)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 530)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 540)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 550)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 560)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 570)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 580)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 590)
                {
                    CodiceChiave = CodiceChiave + inputLine;
                }

                if (ContaLinee == 700)
                {
                    // Scrivi_File writes row 700 as "(Account: x)". Substring(10) skips the ten
                    // characters "(Account: ", and the text is cut before ")". "(Account: ABC)"
                    // gives "abc", and "(Account: )" gives an empty string. A row without ")"
                    // makes this Substring throw, and that exception is not caught here.
                    Account = inputLine.Substring(10).Trim().ToLower();
                    Account = Account.Substring(0, Account.IndexOf(")")).Trim();
                    break;
                }

                // Stops after row 800 so a long file is not read to the end when row 700 is
                // missing.
                if (ContaLinee > 800)
                {
                    break;
                }

                ContaLinee++;
            }

            string tipo = "";
            try
            {
                // Characters 21 to 24 are the type tag of a 25-character code. A 15-character code
                // written by Scrivi_File reads back as the code plus "000000----", so the tag is
                // "----" and only 15 characters are kept.
                tipo = CodiceChiave.Substring(21, 4);
                if (tipo.Trim() != "----")
                {
                    // The three cloud or trial tags keep all 25 characters. Any other tag is cut
                    // to 15 characters.
                    if (tipo=="trss")
                    {
                        CodiceChiave = CodiceChiave.Substring(0, 25);
                    }
                    else if (tipo == "clcs")
                    {
                        CodiceChiave = CodiceChiave.Substring(0, 25);
                    }
                    else if (tipo == "clss")
                    {
                        CodiceChiave = CodiceChiave.Substring(0, 25);
                    }
                    else
                    {
                        CodiceChiave = CodiceChiave.Substring(0, 15);
                    }
                }
                else
                {
                    CodiceChiave = CodiceChiave.Substring(0, 15);
                }
            }
            catch
            {
                // A rebuilt text shorter than 25 characters makes the tag Substring throw; that
                // case also keeps the first 15 characters.
                CodiceChiave = CodiceChiave.Substring(0, 15);
            }

            // The account is appended after the code. The stored code therefore has 15 or 25
            // characters followed by the account, which is empty for fixed codes.
            CodiceChiave = CodiceChiave + Account;

            leggitore.Dispose();
            leggitore.Close();
            // Published globally. The '@' tests in the load and request handlers read it, and
            // Evento_Chiusura uses its length to tell fixed codes from cloud codes.
            Dichiarazioni_Globali.CodiceProdotto = CodiceChiave;
            return CodiceChiave;
        }

        /// <summary>
        /// Converte singolo simbolo della chiave
        /// </summary>
        public static string ConvertiChiave(string Carattere)
        {
            if (Carattere == "0")
            {
                return "9";
            }

            if (Carattere == "1")
            {
                return "8";
            }

            if (Carattere == "2")
            {
                return "7";
            }

            if (Carattere == "3")
            {
                return "6";
            }

            if (Carattere == "4")
            {
                return "5";
            }

            if (Carattere == "5")
            {
                return "4";
            }

            if (Carattere == "6")
            {
                return "3";
            }

            if (Carattere == "7")
            {
                return "2";
            }

            if (Carattere == "8")
            {
                return "1";
            }

            if (Carattere == "9")
            {
                return "0";
            }

            if (Carattere == "A")
            {
                return "B";
            }

            if (Carattere == "B")
            {
                return "A";
            }

            if (Carattere == "C")
            {
                return "D";
            }

            if (Carattere == "D")
            {
                return "C";
            }

            if (Carattere == "E")
            {
                return "F";
            }

            if (Carattere == "F")
            {
                return "E";
            }

            if (Carattere == "G")
            {
                return "H";
            }

            if (Carattere == "H")
            {
                return "G";
            }

            if (Carattere == "I")
            {
                return "I";
            }
            return Carattere;
        }
        #endregion

        #region Procedure modifica codice licenza
        /// <summary>
        /// Scrive la Key nel file di licenza
        /// </summary>
        public bool Scrivi_File(string Codice, string Account)
        {
            // Counts template rows from 1 so the positions match those LeggiFileLic reads.
            int ContaLinee = 1;
            // Refreshes the program path, because both the template and the licence file are
            // resolved against it.
            Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            
            // Se il file da copiare non esiste ...

            if (File.Exists(Dichiarazioni_Globali.Prg_Path + FileDaCopiare)==false)
            {
                // Without the template there is nothing to copy into, so the method reports it and
                // returns false before touching any existing licence file.
                MessageBox.Show(this, Kernel_Lingua.cl.Str(3464) + " " + Dichiarazioni_Globali.Prg_Path + FileDaCopiare + " " + Kernel_Lingua.cl.Str(3465)
                + System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3467) +
                System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3457) + " ElvoLor Tel. " + 
                    BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //..riscrive copia ...
            if (File.Exists(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic) == true)
            {
                try
                {
                    // The previous licence file is removed first so that the new one is created
                    // fresh. If deletion fails, the message is shown and nothing is written.
                    File.Delete(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic);
                }
                catch
                {
                    MessageBox.Show(this, Kernel_Lingua.cl.Str(3466) + System.Environment.NewLine + System.Environment.NewLine +
                        Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic + System.Environment.NewLine +
                         System.Environment.NewLine + Kernel_Lingua.cl.Str(3467) + System.Environment.NewLine +
                         System.Environment.NewLine + Kernel_Lingua.cl.Str(3457) + " ElvoLor Tel. " + BIM.IO_BIM.Rif_Tel,
                        Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            try 
            {
                // The template is streamed row by row; every row is copied unchanged unless its
                // position is one of those replaced below.
                StreamReader leggitore = new StreamReader(Dichiarazioni_Globali.Prg_Path + FileDaCopiare);
                
                StreamWriter scrittore = new StreamWriter(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic);

                string inputLine;

                while ((inputLine = leggitore.ReadLine()) != null)
                {
                    //103	//120	//145	//164	//182	//201	//223	//242	//266	//285	//307	//328	//342	//361	//388

                    if (ContaLinee == 103)
                    {
                        // Rows 103 to 388 each receive one of the first 15 characters of Codice. A
                        // code shorter than 15 characters makes Substring throw, and the outer
                        // catch then returns false.
                        inputLine = Codice.Substring(0, 1);
                    }

                    if (ContaLinee == 120)
                    {
                        inputLine = Codice.Substring(1, 1);
                    }

                    if (ContaLinee == 145)
                    {
                        inputLine = Codice.Substring(2, 1);
                    }

                    if (ContaLinee == 164)
                    {
                        inputLine = Codice.Substring(3, 1);
                    }

                    if (ContaLinee == 182)
                    {
                        inputLine = Codice.Substring(4, 1);
                    }

                    if (ContaLinee == 201)
                    {
                        inputLine = Codice.Substring(5, 1);
                    }

                    if (ContaLinee == 223)
                    {
                        inputLine = Codice.Substring(6, 1);
                    }

                    if (ContaLinee == 242)
                    {
                        inputLine = Codice.Substring(7, 1);
                    }

                    if (ContaLinee == 266)
                    {
                        inputLine = Codice.Substring(8, 1);
                    }

                    if (ContaLinee == 285)
                    {
                        inputLine = Codice.Substring(9, 1);
                    }

                    if (ContaLinee == 307)
                    {
                        inputLine = Codice.Substring(10, 1);
                    }

                    if (ContaLinee == 328)
                    {
                        inputLine = Codice.Substring(11, 1);
                    }

                    if (ContaLinee == 342)
                    {
                        inputLine = Codice.Substring(12, 1);
                    }

                    if (ContaLinee == 361)
                    {
                        inputLine = Codice.Substring(13, 1);
                    }

                    if (ContaLinee == 388)
                    {
                        inputLine = Codice.Substring(14, 1);
                    }

                    // From row 500 on, a code longer than 15 characters supplies characters 15 to
                    // 24, so it needs at least 25 characters. A 15-character code gets filler
                    // instead: "0" on rows 500 to 550 and "-" on rows 560 to 590. LeggiFileLic
                    // later reads that filler back as the tag "----".
                    if (ContaLinee > 499)
                    {
                        if (Codice.Length > 15)
                        {
                            if (ContaLinee == 500)
                            {
                                inputLine = Codice.Substring(15, 1);
                            }

                            if (ContaLinee == 510)
                            {
                                inputLine = Codice.Substring(16, 1);
                            }

                            if (ContaLinee == 520)
                            {
                                inputLine = Codice.Substring(17, 1);
                            }

                            if (ContaLinee == 530)
                            {
                                inputLine = Codice.Substring(18, 1);
                            }

                            if (ContaLinee == 540)
                            {
                                inputLine = Codice.Substring(19, 1);
                            }

                            if (ContaLinee == 550)
                            {
                                inputLine = Codice.Substring(20, 1);
                            }

                            if (ContaLinee == 560)
                            {
                                inputLine = Codice.Substring(21, 1);
                            }

                            if (ContaLinee == 570)
                            {
                                inputLine = Codice.Substring(22, 1);
                            }

                            if (ContaLinee == 580)
                            {
                                inputLine = Codice.Substring(23, 1);
                            }

                            if (ContaLinee == 590)
                            {
                                inputLine = Codice.Substring(24, 1);
                            }
                        }
                        else
                        {
                            if (ContaLinee == 500)
                            {
                                inputLine = "0";
                            }

                            if (ContaLinee == 510)
                            {
                                inputLine = "0";
                            }
                           
                            if (ContaLinee == 520)
                            {
                                inputLine = "0";
                            }

                            if (ContaLinee == 530)
                            {
                                inputLine = "0";
                            }

                            if (ContaLinee == 540)
                            {
                                inputLine = "0";
                            }

                            if (ContaLinee == 550)
                            {
                                inputLine = "0";
                            }

                            if (ContaLinee == 560)
                            {
                                inputLine = "-";
                            }

                            if (ContaLinee == 570)
                            {
                                inputLine = "-";
                            }

                            if (ContaLinee == 580)
                            {
                                inputLine = "-";
                            }
                            if (ContaLinee == 590)
                            {
                                inputLine = "-";
                            }
                        }

                        if (ContaLinee == 700)
                        {
                            // Row 700 stores the account in the "(Account: x)" form that
                            // LeggiFileLic parses. It is written only if the template reaches row
                            // 700.
                            inputLine = "(Account: " + Account + ")";
                        }
                    }

                    // Every row is written, changed or not, so the licence file has the same
                    // number of rows as the template.
                    scrittore.WriteLine(inputLine);
                    ContaLinee++;
                }

                // Both streams are closed before the file attributes are changed.
                leggitore.Dispose();
                leggitore.Close();
                scrittore.Dispose();
                scrittore.Close();

                // Imposta il file come nascosto
                try
                {
                    // SetAttributes replaces all attributes with Hidden alone. A failure is
                    // ignored, because the licence content has already been written.
                    FileAttributes attributes = FileAttributes.Hidden;
                    File.SetAttributes(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic, attributes);
                }
                catch
                {
                }

                return true;
            }
            catch
            {
                // Any exception while copying reports failure to the caller without a message of
                // its own.
                return false;
            }

        }
        #endregion

        #region Verifica codice, verfica licenza
        /// <summary>
        /// Verifica validità codice
        /// </summary>
        public static bool VerificaChiave(string Codice, string Percorso)
        {
            bool flag = false;
            try
            {
                // Cleared first so that a code with an unknown usage character leaves TipoUtilizzo
                // empty and not at a value left from an earlier check.
                TipoUtilizzo = "";
                // The character at index 12 selects the usage kind. A code shorter than 13
                // characters throws here and the outer catch returns false without a message.
                if (Codice.Substring(12, 1) == "U")
                {
                    TipoUtilizzo = "User";
                }

                if (Codice.Substring(12, 1) == "D")
                {
                    TipoUtilizzo = "Dealer";
                }

                if (Codice.Substring(12, 1) == "E")
                {
                    TipoUtilizzo = "Edu";
                }

                if (Codice.Substring(12, 1) == "T")
                {
                    TipoUtilizzo = "Trial";
                }

                // No usage kind means the code is rejected. The warning is skipped when Codice is
                // the no-file text from LeggiFileLic, so a missing licence file does not raise a
                // second message.
                if (TipoUtilizzo == "")
                {
                    flag = false;
                    if (Codice.Trim().ToLower() != Kernel_Lingua.cl.Str(3418).ToLower())
                    {
                        MessageBox.Show(Kernel_Lingua.cl.Str(3452), Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return flag;
                }

                // Trial codes get no description here; theirs is built later from the quantity.
                if (TipoUtilizzo == "User")
                {
                    Tipologia_Licenza = Kernel_Lingua.cl.Str(3453);
                }

                if (TipoUtilizzo == "Dealer")
                {
                    Tipologia_Licenza = Kernel_Lingua.cl.Str(3454);
                }

                if (TipoUtilizzo == "Edu")
                {
                    Tipologia_Licenza = Kernel_Lingua.cl.Str(3455);
                }

                // All three module flags are cleared before the prefix test, so a code whose
                // prefix matches none of the branches ends with every module off. The base
                // Prefisso also matches the outer test without turning on any module.
                Dichiarazioni_Globali.ZalviRa_RP_Pro = false;
                Dichiarazioni_Globali.ZalviRa_RP_MEP = false;
                Dichiarazioni_Globali.ZalviRa_RP_IFC = false;



                // The first three characters choose which modules are enabled. The comparison is
                // case-sensitive.
                if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_IFC ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_Full ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP_IFC ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro_IFC ||
                    Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_All)
                {
                    if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_Pro = true;
                    }
                    else if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_MEP = true;
                    }
                    else if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_IFC)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_IFC = true;
                    }
                    else if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_Full)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_Pro = true;
                        Dichiarazioni_Globali.ZalviRa_RP_MEP = true;
                    }
                    else if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_All)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_Pro = true;
                        Dichiarazioni_Globali.ZalviRa_RP_MEP = true;
                        Dichiarazioni_Globali.ZalviRa_RP_IFC = true;
                    }
                    else if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP_IFC)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_Pro = false;
                        Dichiarazioni_Globali.ZalviRa_RP_MEP = true;
                        Dichiarazioni_Globali.ZalviRa_RP_IFC = true;
                    }
                    else if (Codice.Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro_IFC)
                    {
                        Dichiarazioni_Globali.ZalviRa_RP_Pro = true;
                        Dichiarazioni_Globali.ZalviRa_RP_MEP = false;
                        Dichiarazioni_Globali.ZalviRa_RP_IFC = true;
                    }
                }

                string KeyAttuale = "";  // Campo nullo in  configurazioni in Cloud

                // Codes containing "clcs" or "clss" anywhere are accepted at once and no machine
                // key is computed, so they are not tied to this machine. Which modules are enabled
                // still depends on the prefix test above.
                if (Codice.IndexOf("clcs") > -1 | Codice.IndexOf("clss") > -1)
                {
                    KeyAttuale = "";
                    flag = true;
                }
                else
                {
                    // Any other code must match the machine key, computed again on each call.
                    KeyAttuale = GetKeyword();
                }

                if (KeyAttuale != "")
                {
                    try
                    {
                        // A machine-bound code must be exactly 15 characters long, and its
                        // characters 3 to 8 must equal key characters 11, 1, 9, 3, 7 and 5. With
                        // the key 998B7A6D5C4F they must read F9CBDA. Codes of any other length,
                        // including 25-character codes tagged trss, leave flag false here without
                        // a message.
                        if (Codice.Length == 15
                            && Codice.Substring(3, 1) == KeyAttuale.Substring(11, 1)
                            && Codice.Substring(4, 1) == KeyAttuale.Substring(1, 1)
                            && Codice.Substring(5, 1) == KeyAttuale.Substring(9, 1)
                            && Codice.Substring(6, 1) == KeyAttuale.Substring(3, 1)
                            && Codice.Substring(7, 1) == KeyAttuale.Substring(7, 1)
                            && Codice.Substring(8, 1) == KeyAttuale.Substring(5, 1))
                        {
                            if (TipoUtilizzo == "User" || TipoUtilizzo == "Dealer" || TipoUtilizzo == "Edu")
                            {
                                QtaEntitàGestibili = 0;
                                
                                // User, Dealer and Edu codes must also carry Suffisso at indexes 9
                                // to 11; otherwise message 3456 is shown and the code is refused.
                                if (Codice.Substring(9, 3) == Suffisso)
                                {
                                    try
                                    {
                                        if (TipoUtilizzo == "User")
                                        {
                                            Tipologia_Licenza = Kernel_Lingua.cl.Str(3453);
                                        }
                                        
                                        if (TipoUtilizzo == "Dealer")
                                        {
                                            Tipologia_Licenza = Kernel_Lingua.cl.Str(3454);
                                        }
                                        
                                        if (TipoUtilizzo == "Edu")
                                        {
                                            Tipologia_Licenza = Kernel_Lingua.cl.Str(3455);
                                        }
                                        
                                        flag = true;
                                    }
                                    catch
                                    {
                                        MessageBox.Show(Kernel_Lingua.cl.Str(3456) + System.Environment.NewLine + System.Environment.NewLine +
                                            Kernel_Lingua.cl.Str(3457) + " ElvoLor " + BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                        flag = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Kernel_Lingua.cl.Str(3456) + System.Environment.NewLine + System.Environment.NewLine + 
                                        Kernel_Lingua.cl.Str(3457) + " ElvoLor " + BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                    flag = false;
                                }
                            }
                            else  // Codice Key a quantità limitata fino ad un massimo di X licenze 
                            {
                                // Reached only for Trial codes, because TipoUtilizzo is one of the
                                // four kinds at this point. The quantity is read from characters 9
                                // and 11.
                                string Carattere_1_QT = Codice.Substring(9, 1);
                                string Carattere_2_QT = Codice.Substring(11, 1);

                                // Letters a to h map to 0 to 7, k maps to 8 and i maps to 9. Other
                                // characters are kept as they are, so digits pass through
                                // unchanged.
                                if (Carattere_1_QT == "a")
                                {
                                    Carattere_1_QT = "0";
                                }
                                if (Carattere_1_QT == "b")
                                {
                                    Carattere_1_QT = "1";
                                }
                                if (Carattere_1_QT == "c")
                                {
                                    Carattere_1_QT = "2";
                                }
                                if (Carattere_1_QT == "d")
                                {
                                    Carattere_1_QT = "3";
                                }
                                if (Carattere_1_QT == "e")
                                {
                                    Carattere_1_QT = "4";
                                }
                                if (Carattere_1_QT == "f")
                                {
                                    Carattere_1_QT = "5";
                                }
                                if (Carattere_1_QT == "g")
                                {
                                    Carattere_1_QT = "6";
                                }
                                if (Carattere_1_QT == "h")
                                {
                                    Carattere_1_QT = "7";
                                }
                                if (Carattere_1_QT == "k")
                                {
                                    Carattere_1_QT = "8";
                                }
                                if (Carattere_1_QT == "i")
                                {
                                    Carattere_1_QT = "9";
                                }

                                if (Carattere_2_QT == "a")
                                {
                                    Carattere_2_QT = "0";
                                }
                                if (Carattere_2_QT == "b")
                                {
                                    Carattere_2_QT = "1";
                                }
                                if (Carattere_2_QT == "c")
                                {
                                    Carattere_2_QT = "2";
                                }
                                if (Carattere_2_QT == "d")
                                {
                                    Carattere_2_QT = "3";
                                }
                                if (Carattere_2_QT == "e")
                                {
                                    Carattere_2_QT = "4";
                                }
                                if (Carattere_2_QT == "f")
                                {
                                    Carattere_2_QT = "5";
                                }
                                if (Carattere_2_QT == "g")
                                {
                                    Carattere_2_QT = "6";
                                }
                                if (Carattere_2_QT == "h")
                                {
                                    Carattere_2_QT = "7";
                                }
                                if (Carattere_2_QT == "k")
                                {
                                    Carattere_2_QT = "8";
                                }
                                if (Carattere_2_QT == "i")
                                {
                                    Carattere_2_QT = "9";
                                }

                                // The two digits are joined as text and converted: "c" and "f"
                                // give "25", so the quantity is 25. A character that is not a
                                // digit after mapping makes the conversion throw, and the catch
                                // below shows the exception message.
                                QtaEntitàGestibili = Convert.ToInt32(Carattere_1_QT + Carattere_2_QT);

                                // A quantity of 0, for example "aa", refuses the code without a
                                // message.
                                if (Convert.ToInt32(QtaEntitàGestibili) < 1)
                                {
                                    flag = false;
                                }
                                else
                                {
                                    // Characters 13 and 14 must equal BIM.IO_BIM.VersioneVerifica;
                                    // the length check above guarantees both exist.
                                    string VSN = Codice.Substring(13, 2);
                                    if (BIM.IO_BIM.VersioneVerifica != VSN)
                                    {
                                        MessageBox.Show(Kernel_Lingua.cl.Str(3458) + 
                                            System.Environment.NewLine + System.Environment.NewLine +
                                            Kernel_Lingua.cl.Str(3457) + " ElvoLor " + BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                        flag = false;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The description includes the decoded quantity
                                            // between two localized texts.
                                            Tipologia_Licenza = Kernel_Lingua.cl.Str(3459) +
                                                System.Environment.NewLine + System.Environment.NewLine +
                                                Kernel_Lingua.cl.Str(3460) +
                                                System.Environment.NewLine + System.Environment.NewLine +
                                                " " + Kernel_Lingua.cl.Str(3461).Trim() + " " + 
                                                QtaEntitàGestibili.ToString() + " " + Kernel_Lingua.cl.Str(3462);

                                            flag = true;
                                        }
                                        catch
                                        {
                                            MessageBox.Show(Kernel_Lingua.cl.Str(3456) + System.Environment.NewLine + System.Environment.NewLine + 
                                                Kernel_Lingua.cl.Str(3457) + " ElvoLor " + BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                            
                                            flag = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reports any exception from the key comparison or the quantity decoding,
                        // including its message, and refuses the code.
                        MessageBox.Show(Kernel_Lingua.cl.Str(3456) + System.Environment.NewLine + System.Environment.NewLine + 
                            Kernel_Lingua.cl.Str(3463) + System.Environment.NewLine + System.Environment.NewLine + 
                            ex.Message + System.Environment.NewLine + System.Environment.NewLine +
                            Kernel_Lingua.cl.Str(3457) + " ElvoLor " + BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                        
                        flag = false;
                    }
                }
            }
            catch
            {
                // The outer catch, which also covers codes too short for the index 12 test,
                // refuses silently.
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Prosegue in base al codice
        /// </summary>
        void Btn_Avanti_Click(object sender, EventArgs e)
        {
            // An empty box is refused before any mode check.
            if (Text_Codice.Text.Trim() == "")
            { 
                MessageBox.Show(Kernel_Lingua.cl.Str(4741), Kernel_Lingua.cl.Str(100),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Acts only in activation mode, recognised by the caption set in Btn_Introduci_Click.
            // With any other caption the click does nothing.
            if (Btn_Avanti.Text == Kernel_Lingua.cl.Str(4737)) // "Attiva")
            {
                // The text must start with one of six two-letter prefixes, and the next test also
                // requires "wu". Together, only text beginning with "wu" gets past this point.
                if (Text_Codice.Text.Length < 2 ||
                    (Text_Codice.Text.Substring(0, 2) != "lu" &&
                    Text_Codice.Text.Substring(0, 2) != "ru" &&
                    Text_Codice.Text.Substring(0, 2) != "wu" &&
                    Text_Codice.Text.Substring(0, 2) != "oc" &&
                    Text_Codice.Text.Substring(0, 2) != "cu" &&
                    Text_Codice.Text.Substring(0, 2) != "au"))
                {
                    MessageBox.Show(Kernel_Lingua.cl.Str(4741), Kernel_Lingua.cl.Str(100),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (Text_Codice.Text.Substring(0, 2) != "wu")
                {
                    MessageBox.Show(Kernel_Lingua.cl.Str(4741), Kernel_Lingua.cl.Str(100),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The trimmed code is kept before the box is overwritten with waiting text.
                // Refresh paints that text now, because the cloud read below blocks the interface
                // thread.
                string Comando = Text_Codice.Text.Trim();
                Text_Codice.Text = Kernel_Lingua.cl.Str(4742);
                Refresh();

                // Verifica cloud
                bool LicenzaInCloud = false;
                bool Contatore = false;
                int Indice = 0;

                // A '#' marks a cloud code. The account is whatever follows the tag "clcs" or
                // "clss", with every '#' turned into '@', so "x#y" after the tag becomes "x@y".
                // Without either tag Indice stays 0 and LicenzaInCloud stays false, so the remote
                // check is skipped.
                if (Comando.IndexOf("#") > -1)
                {
                    if (Comando.IndexOf("clcs") > -1)
                    {
                        Indice = Comando.IndexOf("clcs");
                        LicenzaInCloud = true;
                    }

                    if (Comando.IndexOf("clss") > -1)
                    {
                        Indice = Comando.IndexOf("clss");
                        LicenzaInCloud = true;
                    }
                    
                    string Account = Comando.Substring(Indice + 4);
                    Account = Account.Replace("#", "@").Trim();

                    if (LicenzaInCloud == true && Account != "")
                    {
                        // The server address comes from the registry through ftp.Licenze_Dominio
                        // each time a client is created.
                        ftp Dominio = new ftp("ftp://" + ftp.Licenze_Dominio);
                        try
                        {
                            // Reads the account's licence list. Empty text, or text that contains
                            // the tag passed as ErrCld, counts as an unknown account; any other
                            // content sets Contatore.
                            string DatiCloud = Dominio.Leggi_Testo_Da_Dominio(ftp.Componi_Cartella(Account)
                                + ftp.Licenze_File_Licenze, "CxLt901", null, null);
                            if (DatiCloud != "")
                            {
                                if (DatiCloud.IndexOf("CxLt901") > -1)
                                {
                                    MessageBox.Show(Kernel_Lingua.cl.Str(4743) + ".", Kernel_Lingua.cl.Str(100),
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                                else
                                {
                                    Contatore = true;
                                }
                            }
                            else
                            {
                                MessageBox.Show(Kernel_Lingua.cl.Str(4743) + ".", Kernel_Lingua.cl.Str(100),
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                        catch
                        {
                            // Any exception during the remote read is reported with the shared
                            // cloud error text, and activation stops.
                            MessageBox.Show(Kernel_Lingua.cl.Str(4744) + "." + ftp.Errore_Cloud, Kernel_Lingua.cl.Str(100), 
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        if (Contatore == false)
                        {
                            MessageBox.Show(Kernel_Lingua.cl.Str(4745), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }

                    // The program path is refreshed before verification and writing, since both
                    // resolve files against it.
                    Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

                    // Refuses the no-file text from LeggiFileLic in case it was pasted as a code.
                    if (Comando.ToLower() != Kernel_Lingua.cl.Str(3418).ToLower())
                    {
                        if (VerificaChiave(Comando, Dichiarazioni_Globali.Prg_Path) == true)
                        {
                            // The whole trimmed command is stored. It is longer than 25
                            // characters, so characters 15 to 24 and the account row are all
                            // filled in.
                            if (Scrivi_File(Comando.Trim(), Account) == true)
                            {
                                // Success details are shown only for machine-bound codes. The
                                // message variant is chosen from the lowercased first three
                                // characters, matched against the same prefixes VerificaChiave
                                // used.
                                if (LicenzaInCloud == false)
                                {
                                    if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro)
                                    {
                                        MessageBox.Show(this, "ElvoLor (PRO) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP)
                                    {
                                        MessageBox.Show(this, "ElvoLor (MEP) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_IFC)
                                    {
                                        MessageBox.Show(this, "ElvoLor (IFC) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_Full)
                                    {
                                        MessageBox.Show(this, "ElvoLor (PRO + MEP) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP_IFC)
                                    {
                                        MessageBox.Show(this, "ElvoLor (MEP + IFC) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro_IFC)
                                    {
                                        MessageBox.Show(this, "ElvoLor (PRO + IFC) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_All)
                                    {
                                        MessageBox.Show(this, "ElvoLor (PRO + MEP + IFC) " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, "ElvoLor " + Kernel_Lingua.cl.Str(3428) + System.Environment.NewLine +
                                            System.Environment.NewLine + "\t" + Tipologia_Licenza + System.Environment.NewLine + 
                                            System.Environment.NewLine + Kernel_Lingua.cl.Str(3429) + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                        
                                    }
                                }

                                Close();

                                // For cloud codes, message 4746 follows after the form has been
                                // closed.
                                if (LicenzaInCloud == true)
                                {
                                    if (Contatore == true)
                                    {
                                        MessageBox.Show(Kernel_Lingua.cl.Str(4746),
                                            Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, Kernel_Lingua.cl.Str(3431) + "ElvoLor " + Kernel_Lingua.cl.Str(3432) + " " + 
                                    BIM.IO_BIM.Rif_Tel, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, Kernel_Lingua.cl.Str(3433), Kernel_Lingua.cl.Str(3434), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, Kernel_Lingua.cl.Str(3435) + " ElvoLor", Kernel_Lingua.cl.Str(100),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                else  // Carica la chiave fissa / Non Cloud
                {
                    // Code without '#': a machine-bound code, stored with an empty account.
                    Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();

                    if (Comando.ToLower() != Kernel_Lingua.cl.Str(3418).ToLower())
                    {
                        if (VerificaChiave(Comando, Dichiarazioni_Globali.Prg_Path  ) == true)
                        {
                            if (Scrivi_File(Comando.Trim(), "") == true)
                            {
                                if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro)
                                {
                                    MessageBox.Show(this, "ElvoLor (PRO) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP)
                                {
                                    MessageBox.Show(this, "ElvoLor (MEP) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_IFC)
                                {
                                    MessageBox.Show(this, "ElvoLor (IFC) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_Full)
                                {
                                    MessageBox.Show(this, "ElvoLor (PRO + MEP) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_MEP_IFC)
                                {
                                    MessageBox.Show(this, "ElvoLor (MEP + IFC) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_Pro_IFC)
                                {
                                    MessageBox.Show(this, "ElvoLor (PRO + IFC) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else if (Comando.ToLower().Substring(0, 3) == BIM.IO_BIM.Prefisso_All)
                                {
                                    MessageBox.Show(this, "ElvoLor (PRO + MEP + IFC) " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }
                                else
                                {
                                    MessageBox.Show(this, "ElvoLor " + Kernel_Lingua.cl.Str(3428)
                                        + System.Environment.NewLine + System.Environment.NewLine + "\t" + Tipologia_Licenza +
                                        System.Environment.NewLine + System.Environment.NewLine + Kernel_Lingua.cl.Str(3429)
                                        + " ElvoLor", Kernel_Lingua.cl.Str(3430), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                                    
                                }                                
                            }                            
                        }                       
                    }

                }
                // Reached after every activation path that did not return early, including refused
                // codes, so the dialog closes once the result has been shown.
                Close();
                Dispose();
            }
        }
        #endregion

        #region Gestione password admin

        void Btn_Incolla_Click(object sender, EventArgs e)
        {
            // Replaces the box content with the clipboard text; an empty clipboard leaves the box
            // empty, and Btn_Avanti_Click then refuses it.
            Text_Codice.Text = Clipboard.GetText();
        }

        #endregion

        #region Verifica licenza
        /// <summary>
        /// Verifica lecenza
        /// </summary>
        public static bool VerificaLicenza(string Percorso)
        {
            // When the product needs no authorization, every module is granted and true is
            // returned without reading any file.
            if (BIM.IO_BIM.Prodotto_Da_Autorizzare == false)
            {
                TipoUtilizzo = "User";
                Tipologia_Licenza = Kernel_Lingua.cl.Str(3453);

                Dichiarazioni_Globali.ZalviRa_RP_Pro = true;
                Dichiarazioni_Globali.ZalviRa_RP_MEP = true;
                Dichiarazioni_Globali.ZalviRa_RP_IFC = true;

                QtaEntitàGestibili = 0;
                return true;
            }

            string CodiceLicenza = "";
            // The chained assignment updates both the global path and the local one used below.
            Percorso = Dichiarazioni_Globali.Prg_Path = RRD.SetPrgPath();
            CodiceLicenza = LeggiFileLic(Percorso + BIM.IO_BIM.FileLic);

            // A '@' after the first 15 characters means an account is appended to the stored code.
            // Such a licence is accepted here without calling VerificaChiave, so TipoUtilizzo and
            // the module flags are not set by this call.
            if (CodiceLicenza.Length > 15 && (CodiceLicenza.Substring(15).IndexOf("@") > -1))
            {
                return true;
            }

            // The no-file text means there is no licence file, so the licence is refused.
            if (CodiceLicenza.Trim().ToLower() == Kernel_Lingua.cl.Str(3418).ToLower())
            {
                return false;
            }

            string KeyAttuale = BIM.IO_BIM.PrefissoKey + GetKeyword() + Versione;

            // Any other stored code goes through the full check, which also sets the usage and
            // module globals.
            if (VerificaChiave(CodiceLicenza, Percorso) == false)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Pulsanti e link
        /// <summary>
        /// Pulsante invio E-Mail x informazioni
        /// </summary>
        void Link_E_Mail_1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Invia_E_Mail();
        }

        /// <summary> 
        /// Procedura di lancio di una E-Mail da inviare
        /// </summary>
        private void Invia_E_Mail()
        {
            try
            {
                // The form is TopMost in the designer, so this is cleared to let the mail window
                // appear in front of it.
                TopMost = false;
                
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.UseShellExecute = true;
                // Opens a mailto URI through the shell, so the default mail handler starts with
                // subject and body taken from string 4747.
                proc.StartInfo.FileName = "mailto:" + Link_E_Mail_1.Text.Trim().ToLower() +
                          "?subject=" + Kernel_Lingua.cl.Str(4747) + 
                    " ElvoLor&body=" + Kernel_Lingua.cl.Str(4747) + " ElvoLor";
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.RedirectStandardOutput = false;
                proc.Start();
            }
            catch
            {
                // Shown when the shell cannot start a mail handler.
                MessageBox.Show(Kernel_Lingua.cl.Str(4748), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Upgrade da Trial a licenze in abbonamento / upgrade codici completi
        /// </summary>
        private void Btn_UpgradeCloud_Click(object sender, EventArgs e)
        {
            // Trial users and others get different explanations before the configurator opens.
            if (TipoUtilizzo == "Trial")
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(4749), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(Kernel_Lingua.cl.Str(4750), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            string percorsoEse = RRD.SetPrgPath();
            // Same request string as in Btn_Richiedi_Click. Here it is built before the
            // configurator check and is not copied to the clipboard.
            Param = Param + " " + Dichiarazioni_Globali.Codice_Lingua + BIM.IO_BIM.PrefissoKey + GetKeyword() + Versione + "_" + "20240506".Trim();
            
            // Verifica presenza file configuratore.exe
            if (File.Exists(Dichiarazioni_Globali.Prg_Path + "Configuratore.exe") == false)
            {
                MessageBox.Show(Dichiarazioni_Globali.ConfiguratoreExeMancante, Kernel_Lingua.cl.Str(100),
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
           
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            myProcess.StartInfo.UseShellExecute = true;
            myProcess.StartInfo.WorkingDirectory = percorsoEse;
            myProcess.StartInfo.FileName = "\"" + Dichiarazioni_Globali.Prg_Path + "Configuratore.exe\"";
            myProcess.StartInfo.Arguments = Param;
            myProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            myProcess.Start();
            Close();
            Dispose();
        }

        /// <summary>
        /// Verifica valutazione corretta dati
        /// </summary>
        void TxtSN_888sp_TextChanged(object sender, EventArgs e)
        {
            // All four controls of the serial-and-PIN section route their changes to upg_888, so
            // the Avanti state is recomputed after every keystroke or option change.
            upg_888();
        }

        /// <summary>
        /// Verifica valutazione corretta dati
        /// </summary>
        void Rb_Licenza_888_Concorrente_CheckedChanged(object sender, EventArgs e)
        {
            upg_888();
        }

        /// <summary>
        /// Avanzamento upgrade licenze o utenze 888
        /// </summary>
        void upg_888()
        {
            // Decides whether Avanti may be pressed for the serial-and-PIN upgrade. Indietro and
            // Avanti are disabled first and Avanti is enabled again only when the input is
            // complete.
            Btn_Indietro.Enabled = false;
            // The PIN box and its label are enabled only for the concurrent option. Switching to
            // per-device clears the PIN below.
            TxtPIN_888sp.Enabled = Rb_Licenza_888_Concorrente.Checked;
            Lbl_PIN.Enabled = Rb_Licenza_888_Concorrente.Checked;

            if (! Rb_Licenza_888_Concorrente.Checked)
            {
                TxtPIN_888sp.Text = "";
            }

            Btn_Avanti.Enabled = false;

            if (TxtSN_888sp.Text != "")
            {
                if (Rb_Licenza_888_Concorrente.Checked == true)  // Licenza concorrente
                {
                    // A concurrent licence needs a 13-character serial and a 6-character PIN;
                    // these lengths equal the MaxLength values set in the designer.
                    if (TxtSN_888sp.TextLength == 13 && TxtPIN_888sp.Text != "" && TxtPIN_888sp.TextLength == 6)
                    {
                        Btn_Avanti.Enabled = true;
                    }
                }
                else   // Licenza per dispositivo / Utente
                {
                    // A per-device licence needs only the 13-character serial.
                    if (TxtSN_888sp.TextLength == 13)
                    {
                        Btn_Avanti.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Verifica valutazione corretta dati
        /// </summary>
        void Rb_Licenza_888_Per_Dispositivo_CheckedChanged(object sender, EventArgs e)
        {
            upg_888();
        }

        /// <summary>
        /// Verifica valutazione corretta dati
        /// </summary>
        void TxtPIN_888sp_TextChanged(object sender, EventArgs e)
        {
            upg_888();
        }

        #endregion

        #region Tipo di ftp
        /// <summary>
        /// Prende la stanza ftp
        /// </summary>
        public static ftp Istanza_Dominio()
        {
            // Creates a client for the licence server read from the registry. Leggi_Log runs it as
            // a task, which is why it is a separate method.
            return new ftp("ftp://" + ftp.Licenze_Dominio);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases the designer components before the base form disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Btn_Richiedi is the AcceptButton, so Enter triggers a request, and
        /// Btn_Esci is the CancelButton. The form is TopMost and centred, and the serial, PIN and
        /// alternative logo controls start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Licenze));
            this.PannelloBiancoSuperiore = new Panel();
            this.Logo888 = new PictureBox();
            this.Logo = new PictureBox();
            this.Lbl_Info_Generali = new Label();
            this.LineaSuperiore = new GroupBox();
            this.Btn_Esci = new Button();
            this.PannelloBiancoInferiore = new Panel();
            this.Btn_Avanti = new Button();
            this.button1 = new Button();
            this.LblProdotto = new Label();
            this.Btn_Indietro = new Button();
            this.Btn_Introduci = new Button();
            this.Btn_Richiedi = new Button();
            this.Btn_Log = new Button();
            this.Btn_Incolla = new Button();
            this.Text_Codice = new TextBox();
            this.Link_E_Mail_1 = new LinkLabel();
            this.Lbl_Pag01_Info_13 = new Label();
            this.LblInfo_File_Lic_1 = new Label();
            this.LblInfo_File_Lic_2 = new Label();
            this.Btn_UpgradeCloud = new Button();
            this.TxtSN_888sp = new TextBox();
            this.Rb_Licenza_888_Concorrente = new RadioButton();
            this.Rb_Licenza_888_Per_Dispositivo = new RadioButton();
            this.TxtPIN_888sp = new TextBox();
            this.Lbl_SN = new Label();
            this.Lbl_PIN = new Label();
            this.PannelloBiancoSuperiore.SuspendLayout();
            ((ISupportInitialize)(this.Logo888)).BeginInit();
            ((ISupportInitialize)(this.Logo)).BeginInit();
            this.PannelloBiancoInferiore.SuspendLayout();
            this.SuspendLayout();
            // 
            // PannelloBiancoSuperiore
            // 
            this.PannelloBiancoSuperiore.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PannelloBiancoSuperiore.BackColor = Color.White;
            this.PannelloBiancoSuperiore.BorderStyle = BorderStyle.FixedSingle;
            this.PannelloBiancoSuperiore.Controls.Add(this.Logo888);
            this.PannelloBiancoSuperiore.Controls.Add(this.Logo);
            this.PannelloBiancoSuperiore.Controls.Add(this.Lbl_Info_Generali);
            this.PannelloBiancoSuperiore.Controls.Add(this.LineaSuperiore);
            this.PannelloBiancoSuperiore.Location = new Point(-4, -1);
            this.PannelloBiancoSuperiore.Name = "PannelloBiancoSuperiore";
            this.PannelloBiancoSuperiore.Size = new Size(709, 59);
            this.PannelloBiancoSuperiore.TabIndex = 7;
            // 
            // Logo888
            // 
            this.Logo888.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Logo888.BackColor = Color.White;
            this.Logo888.BackgroundImageLayout = ImageLayout.Center;
            this.Logo888.Cursor = Cursors.Hand;
            this.Logo888.Image = Kernel.Properties.Resources.Icona_888_SP;
            this.Logo888.Location = new Point(648, -2);
            this.Logo888.Name = "Logo888";
            this.Logo888.Size = new Size(59, 59);
            this.Logo888.SizeMode = PictureBoxSizeMode.Zoom;
            this.Logo888.TabIndex = 9;
            this.Logo888.TabStop = false;
            this.Logo888.Visible = false;
            // 
            // Logo
            // 
            this.Logo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Logo.BackColor = Color.White;
            this.Logo.Cursor = Cursors.Hand;
            this.Logo.Image = Kernel.Properties.Resources.Branelor;
            this.Logo.Location = new Point(611, 4);
            this.Logo.Name = "Logo";
            this.Logo.Size = new Size(93, 49);
            this.Logo.TabIndex = 8;
            this.Logo.TabStop = false;
            // 
            // Lbl_Info_Generali
            // 
            this.Lbl_Info_Generali.AutoSize = true;
            this.Lbl_Info_Generali.FlatStyle = FlatStyle.System;
            this.Lbl_Info_Generali.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info_Generali.ForeColor = Color.Navy;
            this.Lbl_Info_Generali.Location = new Point(13, 33);
            this.Lbl_Info_Generali.Name = "Lbl_Info_Generali";
            this.Lbl_Info_Generali.Size = new Size(273, 15);
            this.Lbl_Info_Generali.TabIndex = 7;
            this.Lbl_Info_Generali.Text = "Scegliere il tipo di procedura da eseguire";
            this.Lbl_Info_Generali.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LineaSuperiore
            // 
            this.LineaSuperiore.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LineaSuperiore.Cursor = Cursors.Hand;
            this.LineaSuperiore.Location = new Point(2, 60);
            this.LineaSuperiore.Name = "LineaSuperiore";
            this.LineaSuperiore.Size = new Size(705, 8);
            this.LineaSuperiore.TabIndex = 5;
            this.LineaSuperiore.TabStop = false;
            // 
            // Btn_Esci
            // 
            this.Btn_Esci.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Btn_Esci.Cursor = Cursors.Hand;
            this.Btn_Esci.DialogResult = DialogResult.Cancel;
            this.Btn_Esci.FlatStyle = FlatStyle.System;
            this.Btn_Esci.Font = new Font("Microsoft Sans Serif", 9F);
            this.Btn_Esci.Location = new Point(11, 441);
            this.Btn_Esci.Name = "Btn_Esci";
            this.Btn_Esci.Size = new Size(120, 30);
            this.Btn_Esci.TabIndex = 4;
            this.Btn_Esci.Text = "Esci";
            this.Btn_Esci.UseVisualStyleBackColor = true;
            this.Btn_Esci.Click += new EventHandler(this.Btn_Esci_Click);
            // 
            // PannelloBiancoInferiore
            // 
            this.PannelloBiancoInferiore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PannelloBiancoInferiore.BackColor = Color.White;
            this.PannelloBiancoInferiore.BorderStyle = BorderStyle.FixedSingle;
            this.PannelloBiancoInferiore.Controls.Add(this.Btn_Avanti);
            this.PannelloBiancoInferiore.Controls.Add(this.button1);
            this.PannelloBiancoInferiore.Controls.Add(this.LblProdotto);
            this.PannelloBiancoInferiore.Location = new Point(-4, 426);
            this.PannelloBiancoInferiore.Name = "PannelloBiancoInferiore";
            this.PannelloBiancoInferiore.Size = new Size(712, 60);
            this.PannelloBiancoInferiore.TabIndex = 10;
            // 
            // Btn_Avanti
            // 
            this.Btn_Avanti.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Avanti.BackColor = SystemColors.Control;
            this.Btn_Avanti.Cursor = Cursors.Hand;
            this.Btn_Avanti.Enabled = false;
            this.Btn_Avanti.FlatStyle = FlatStyle.System;
            this.Btn_Avanti.Font = new Font("Microsoft Sans Serif", 9F);
            this.Btn_Avanti.Location = new Point(577, 14);
            this.Btn_Avanti.Name = "Btn_Avanti";
            this.Btn_Avanti.Size = new Size(120, 30);
            this.Btn_Avanti.TabIndex = 10;
            this.Btn_Avanti.Text = "Avanti >";
            this.Btn_Avanti.UseVisualStyleBackColor = false;
            this.Btn_Avanti.Click += new EventHandler(this.Btn_Avanti_Click);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Cursor = Cursors.Hand;
            this.button1.Enabled = false;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(261, 337);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 30);
            this.button1.TabIndex = 4;
            this.button1.Text = "< Indietro";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // LblProdotto
            // 
            this.LblProdotto.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LblProdotto.FlatStyle = FlatStyle.System;
            this.LblProdotto.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LblProdotto.ForeColor = Color.Navy;
            this.LblProdotto.Location = new Point(142, 18);
            this.LblProdotto.Name = "LblProdotto";
            this.LblProdotto.Size = new Size(289, 21);
            this.LblProdotto.TabIndex = 0;
            this.LblProdotto.Text = "Prodotto: ZalviRa";
            this.LblProdotto.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Btn_Indietro
            // 
            this.Btn_Indietro.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Indietro.Cursor = Cursors.Hand;
            this.Btn_Indietro.Enabled = false;
            this.Btn_Indietro.FlatStyle = FlatStyle.System;
            this.Btn_Indietro.Font = new Font("Microsoft Sans Serif", 9F);
            this.Btn_Indietro.Location = new Point(443, 441);
            this.Btn_Indietro.Name = "Btn_Indietro";
            this.Btn_Indietro.Size = new Size(120, 30);
            this.Btn_Indietro.TabIndex = 9;
            this.Btn_Indietro.Text = "< Indietro";
            this.Btn_Indietro.UseVisualStyleBackColor = true;
            this.Btn_Indietro.Click += new EventHandler(this.Btn_Indietro_Click);
            // 
            // Btn_Introduci
            // 
            this.Btn_Introduci.BackColor = SystemColors.Control;
            this.Btn_Introduci.Cursor = Cursors.Hand;
            this.Btn_Introduci.FlatStyle = FlatStyle.System;
            this.Btn_Introduci.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Introduci.Location = new Point(11, 141);
            this.Btn_Introduci.Name = "Btn_Introduci";
            this.Btn_Introduci.Size = new Size(685, 62);
            this.Btn_Introduci.TabIndex = 1;
            this.Btn_Introduci.Text = "Ho ricevuto via e-mail il codice di autorizzazione e intendo applicarlo attivando questa postazione";
            this.Btn_Introduci.UseVisualStyleBackColor = false;
            this.Btn_Introduci.Click += new EventHandler(this.Btn_Introduci_Click);
            // 
            // Btn_Richiedi
            // 
            this.Btn_Richiedi.BackColor = SystemColors.Control;
            this.Btn_Richiedi.Cursor = Cursors.Hand;
            this.Btn_Richiedi.DialogResult = DialogResult.OK;
            this.Btn_Richiedi.FlatStyle = FlatStyle.System;
            this.Btn_Richiedi.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Richiedi.Location = new Point(11, 74);
            this.Btn_Richiedi.Name = "Btn_Richiedi";
            this.Btn_Richiedi.Size = new Size(685, 62);
            this.Btn_Richiedi.TabIndex = 0;
            this.Btn_Richiedi.Text = "Desidero inviare un nuovo codice di richiesta per questa postazione o cambiare le caratteristiche della licenza attuale ";
            this.Btn_Richiedi.UseVisualStyleBackColor = false;
            this.Btn_Richiedi.Click += new EventHandler(this.Btn_Richiedi_Click);
            // 
            // Btn_Log
            // 
            this.Btn_Log.BackColor = SystemColors.Control;
            this.Btn_Log.Cursor = Cursors.Hand;
            this.Btn_Log.FlatStyle = FlatStyle.System;
            this.Btn_Log.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Log.Location = new Point(11, 275);
            this.Btn_Log.Name = "Btn_Log";
            this.Btn_Log.Size = new Size(685, 62);
            this.Btn_Log.TabIndex = 3;
            this.Btn_Log.Text = "Desidero visualizzare un log cronologico delle licenze utilizzate";
            this.Btn_Log.UseVisualStyleBackColor = false;
            this.Btn_Log.Click += new EventHandler(this.Btn_Log_Click);
            // 
            // Btn_Incolla
            // 
            this.Btn_Incolla.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Btn_Incolla.FlatStyle = FlatStyle.System;
            this.Btn_Incolla.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Incolla.ForeColor = SystemColors.ControlText;
            this.Btn_Incolla.Location = new Point(11, 141);
            this.Btn_Incolla.Name = "Btn_Incolla";
            this.Btn_Incolla.Size = new Size(685, 62);
            this.Btn_Incolla.TabIndex = 1;
            this.Btn_Incolla.Text = "Copiare il codice di autorizzazione evidenziato nella e-mail ricevuta (Ctrl+C) e incollarla qua premendo questo pulsante";
            this.Btn_Incolla.UseVisualStyleBackColor = true;
            this.Btn_Incolla.Visible = false;
            this.Btn_Incolla.Click += new EventHandler(this.Btn_Incolla_Click);
            // 
            // Text_Codice
            // 
            this.Text_Codice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Text_Codice.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Text_Codice.Location = new Point(13, 236);
            this.Text_Codice.Name = "Text_Codice";
            this.Text_Codice.Size = new Size(682, 21);
            this.Text_Codice.TabIndex = 7;
            this.Text_Codice.Text = "Incollare qui il codice ricevuto (Ctrl+V) oppure premere il pulsante superiore ";
            this.Text_Codice.TextAlign = HorizontalAlignment.Center;
            this.Text_Codice.Visible = false;
            // 
            // Link_E_Mail_1
            // 
            this.Link_E_Mail_1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Link_E_Mail_1.AutoSize = true;
            this.Link_E_Mail_1.Font = new Font("Microsoft Sans Serif", 9F);
            this.Link_E_Mail_1.Location = new Point(502, 399);
            this.Link_E_Mail_1.Name = "Link_E_Mail_1";
            this.Link_E_Mail_1.Size = new Size(0, 15);
            this.Link_E_Mail_1.TabIndex = 9;
            this.Link_E_Mail_1.TabStop = true;
            this.Link_E_Mail_1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Link_E_Mail_1_LinkClicked);
            // 
            // Lbl_Pag01_Info_13
            // 
            this.Lbl_Pag01_Info_13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Lbl_Pag01_Info_13.AutoSize = true;
            this.Lbl_Pag01_Info_13.FlatStyle = FlatStyle.System;
            this.Lbl_Pag01_Info_13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Pag01_Info_13.Location = new Point(12, 400);
            this.Lbl_Pag01_Info_13.Name = "Lbl_Pag01_Info_13";
            this.Lbl_Pag01_Info_13.Size = new Size(430, 15);
            this.Lbl_Pag01_Info_13.TabIndex = 31;
            this.Lbl_Pag01_Info_13.Text = "Per ulteriori informazioni o personalizzazioni potrete scrivere a  BRANELOR Software";
            this.Lbl_Pag01_Info_13.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblInfo_File_Lic_1
            // 
            this.LblInfo_File_Lic_1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LblInfo_File_Lic_1.AutoSize = true;
            this.LblInfo_File_Lic_1.FlatStyle = FlatStyle.System;
            this.LblInfo_File_Lic_1.Font = new Font("Microsoft Sans Serif", 9F);
            this.LblInfo_File_Lic_1.Location = new Point(12, 346);
            this.LblInfo_File_Lic_1.Name = "LblInfo_File_Lic_1";
            this.LblInfo_File_Lic_1.Size = new Size(578, 15);
            this.LblInfo_File_Lic_1.TabIndex = 33;
            this.LblInfo_File_Lic_1.Text = "Qualora abbiate già attivato una 'Licenza in Cloud' su una ulteriore postazione potrete attivarla anche qua";
            this.LblInfo_File_Lic_1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblInfo_File_Lic_2
            // 
            this.LblInfo_File_Lic_2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LblInfo_File_Lic_2.AutoSize = true;
            this.LblInfo_File_Lic_2.FlatStyle = FlatStyle.System;
            this.LblInfo_File_Lic_2.Font = new Font("Microsoft Sans Serif", 9F);
            this.LblInfo_File_Lic_2.Location = new Point(12, 371);
            this.LblInfo_File_Lic_2.Name = "LblInfo_File_Lic_2";
            this.LblInfo_File_Lic_2.Size = new Size(389, 15);
            this.LblInfo_File_Lic_2.TabIndex = 34;
            this.LblInfo_File_Lic_2.Text = "copiando semplicemente da essa il file (nascosto) \"ZalviRa RP.lic\"";
            this.LblInfo_File_Lic_2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Btn_UpgradeCloud
            // 
            this.Btn_UpgradeCloud.BackColor = SystemColors.Control;
            this.Btn_UpgradeCloud.Cursor = Cursors.Hand;
            this.Btn_UpgradeCloud.FlatStyle = FlatStyle.System;
            this.Btn_UpgradeCloud.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_UpgradeCloud.Location = new Point(11, 208);
            this.Btn_UpgradeCloud.Name = "Btn_UpgradeCloud";
            this.Btn_UpgradeCloud.Size = new Size(685, 62);
            this.Btn_UpgradeCloud.TabIndex = 2;
            this.Btn_UpgradeCloud.Text = "Utilizzo una 'Licenza in Cloud' e desidero modificarne le caratteristiche";
            this.Btn_UpgradeCloud.UseVisualStyleBackColor = false;
            this.Btn_UpgradeCloud.Click += new EventHandler(this.Btn_UpgradeCloud_Click);
            // 
            // TxtSN_888sp
            // 
            this.TxtSN_888sp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtSN_888sp.Location = new Point(485, 370);
            this.TxtSN_888sp.MaxLength = 13;
            this.TxtSN_888sp.Name = "TxtSN_888sp";
            this.TxtSN_888sp.Size = new Size(137, 20);
            this.TxtSN_888sp.TabIndex = 7;
            this.TxtSN_888sp.Visible = false;
            this.TxtSN_888sp.TextChanged += new EventHandler(this.TxtSN_888sp_TextChanged);
            // 
            // Rb_Licenza_888_Concorrente
            // 
            this.Rb_Licenza_888_Concorrente.AutoSize = true;
            this.Rb_Licenza_888_Concorrente.Checked = true;
            this.Rb_Licenza_888_Concorrente.Location = new Point(591, 60);
            this.Rb_Licenza_888_Concorrente.Name = "Rb_Licenza_888_Concorrente";
            this.Rb_Licenza_888_Concorrente.Size = new Size(83, 17);
            this.Rb_Licenza_888_Concorrente.TabIndex = 6;
            this.Rb_Licenza_888_Concorrente.TabStop = true;
            this.Rb_Licenza_888_Concorrente.Text = "Concorrente";
            this.Rb_Licenza_888_Concorrente.UseVisualStyleBackColor = true;
            this.Rb_Licenza_888_Concorrente.Visible = false;
            this.Rb_Licenza_888_Concorrente.CheckedChanged += new EventHandler(this.Rb_Licenza_888_Concorrente_CheckedChanged);
            // 
            // Rb_Licenza_888_Per_Dispositivo
            // 
            this.Rb_Licenza_888_Per_Dispositivo.AutoSize = true;
            this.Rb_Licenza_888_Per_Dispositivo.Location = new Point(366, 60);
            this.Rb_Licenza_888_Per_Dispositivo.Name = "Rb_Licenza_888_Per_Dispositivo";
            this.Rb_Licenza_888_Per_Dispositivo.Size = new Size(93, 17);
            this.Rb_Licenza_888_Per_Dispositivo.TabIndex = 5;
            this.Rb_Licenza_888_Per_Dispositivo.TabStop = true;
            this.Rb_Licenza_888_Per_Dispositivo.Text = "Per dispositivo";
            this.Rb_Licenza_888_Per_Dispositivo.UseVisualStyleBackColor = true;
            this.Rb_Licenza_888_Per_Dispositivo.Visible = false;
            this.Rb_Licenza_888_Per_Dispositivo.CheckedChanged += new EventHandler(this.Rb_Licenza_888_Per_Dispositivo_CheckedChanged);
            // 
            // TxtPIN_888sp
            // 
            this.TxtPIN_888sp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtPIN_888sp.Location = new Point(486, 396);
            this.TxtPIN_888sp.MaxLength = 6;
            this.TxtPIN_888sp.Name = "TxtPIN_888sp";
            this.TxtPIN_888sp.Size = new Size(89, 20);
            this.TxtPIN_888sp.TabIndex = 8;
            this.TxtPIN_888sp.Visible = false;
            this.TxtPIN_888sp.TextChanged += new EventHandler(this.TxtPIN_888sp_TextChanged);
            // 
            // Lbl_SN
            // 
            this.Lbl_SN.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Lbl_SN.AutoSize = true;
            this.Lbl_SN.FlatStyle = FlatStyle.System;
            this.Lbl_SN.Font = new Font("Microsoft Sans Serif", 9F);
            this.Lbl_SN.Location = new Point(633, 371);
            this.Lbl_SN.Name = "Lbl_SN";
            this.Lbl_SN.Size = new Size(62, 15);
            this.Lbl_SN.TabIndex = 39;
            this.Lbl_SN.Text = "Num. Lic.:";
            this.Lbl_SN.TextAlign = ContentAlignment.MiddleRight;
            this.Lbl_SN.Visible = false;
            // 
            // Lbl_PIN
            // 
            this.Lbl_PIN.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Lbl_PIN.AutoSize = true;
            this.Lbl_PIN.FlatStyle = FlatStyle.System;
            this.Lbl_PIN.Font = new Font("Microsoft Sans Serif", 9F);
            this.Lbl_PIN.Location = new Point(664, 397);
            this.Lbl_PIN.Name = "Lbl_PIN";
            this.Lbl_PIN.Size = new Size(27, 15);
            this.Lbl_PIN.TabIndex = 40;
            this.Lbl_PIN.Text = "pin:";
            this.Lbl_PIN.TextAlign = ContentAlignment.MiddleRight;
            this.Lbl_PIN.Visible = false;
            // 
            // Form_Licenze
            // 
            this.AcceptButton = this.Btn_Richiedi;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Btn_Esci;
            this.ClientSize = new Size(704, 485);
            this.Controls.Add(this.Lbl_PIN);
            this.Controls.Add(this.Lbl_SN);
            this.Controls.Add(this.TxtPIN_888sp);
            this.Controls.Add(this.Rb_Licenza_888_Per_Dispositivo);
            this.Controls.Add(this.Rb_Licenza_888_Concorrente);
            this.Controls.Add(this.TxtSN_888sp);
            this.Controls.Add(this.Btn_UpgradeCloud);
            this.Controls.Add(this.LblInfo_File_Lic_2);
            this.Controls.Add(this.LblInfo_File_Lic_1);
            this.Controls.Add(this.Link_E_Mail_1);
            this.Controls.Add(this.Lbl_Pag01_Info_13);
            this.Controls.Add(this.Text_Codice);
            this.Controls.Add(this.Btn_Log);
            this.Controls.Add(this.Btn_Indietro);
            this.Controls.Add(this.Btn_Introduci);
            this.Controls.Add(this.Btn_Richiedi);
            this.Controls.Add(this.Btn_Esci);
            this.Controls.Add(this.PannelloBiancoSuperiore);
            this.Controls.Add(this.PannelloBiancoInferiore);
            this.Controls.Add(this.Btn_Incolla);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Licenze";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BRANELOR Software - Configuratore licenze";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form_Licenze_Load);
            this.PannelloBiancoSuperiore.ResumeLayout(false);
            this.PannelloBiancoSuperiore.PerformLayout();
            ((ISupportInitialize)(this.Logo888)).EndInit();
            ((ISupportInitialize)(this.Logo)).EndInit();
            this.PannelloBiancoInferiore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Gestore FPT sul web per attivazione codici RP BRANELOR
        /// <summary>
        /// FTP client for the licence server, plus static helpers for account folders, log text,
        /// dates and the closing event. Instances share the static splash form, timer and error
        /// texts, while the retry flags and the request and stream fields belong to each instance.
        /// </summary>
        public class ftp
        {
            #region Dichiarazioni Cloud

            public const string Licenze_Tecnologia = "ftp://";
            /// <summary>
            /// Read from the registry on every access, with a built-in default when the value is
            /// missing.
            /// </summary>
            public static string Licenze_Dominio { get { return Dichiarazioni_Globali.RkParametri.GetValue("Indirizzo server licenze", "203.0.113.10").ToString(); } }
            /// <summary>
            /// Root folder that Componi_Cartella puts in front of every account path.
            /// </summary>
            public const string Cartella_Principale = "www.licenze-prodotto.example";

            public const string Licenze_Cartella_Prodotto = "/licenze/ro/";

            /// <summary>
            /// Per-account file names, appended to the folder returned by Componi_Cartella. Names
            /// with ".." point to folders above the account folder.
            /// </summary>
            public const string Licenze_File_Licenze = "/licenze.txt";
            public const string Licenze_Contatore = "/contatore.txt";
            public const string Licenze_Esclusioni = "/esclusioni.txt";
            public const string Licenze_Password = "/password.txt";
            public const string Licenze_Build = "/../build_23.txt";
            public const string Licenze_Log = "/log.txt";
            public const string Licenze_File_Notifiche = "/../../notifiche/ita/notifica.txt";

            /// <summary>
            /// Shared timer; TimerLicenza stops it as its first step.
            /// </summary>
            public static System.Windows.Forms.Timer Tm_Lic = new System.Windows.Forms.Timer();
            /// <summary>
            /// Cleared by TimerLicenza and at the end of Evento_Chiusura.
            /// </summary>
            public static bool DialogoVisibile = false;

            /// <summary>
            /// Base URL; each request appends "/" and the remote path to it.
            /// </summary>
            private string host;
            private string user;
            private string pass;
            
            /// <summary>
            /// Each flag lets its operation retry itself once automatically. No shown method resets
            /// them, so a later failure on the same instance does not get that automatic retry.
            /// </summary>
            bool SecondoTentativoLettura = false;
            bool SecondotentativoScrittura = false;
            
            /// <summary>
            /// Scrivi_Testo_Su_Dominio tries to open the upload stream up to Tentativi plus one
            /// times, which is 31.
            /// </summary>
            private int Tentativi = 30;
            /// <summary>
            /// Leggi_Testo_Da_Dominio makes a single Read into a buffer of this size, so at most
            /// this many bytes of a remote file are returned.
            /// </summary>
            private int bufferSize = 8192;
            private System.Net.FtpWebRequest ftpRequest = null;
            private System.Net.FtpWebResponse ftpResponse = null;
            private Stream ftpStream = null;
            /// <summary>
            /// Localized error description set by Calcola_Giorni and Evento_Chiusura; the latter
            /// copies it to the clipboard on failure.
            /// </summary>
            public static string CodiceErroreCon = "";
            
            /// <summary>
            /// Initialized when the type is first used and reassigned in Form_Licenze_Load to
            /// follow the active language.
            /// </summary>
            public static string Errore_Cloud = Kernel_Lingua.cl.Str(4650);
            /// <summary>
            /// Log size limit used by Evento_Chiusura: the part above the "---" footer is cut to
            /// its first QtaMaxRighiLog plus one lines before a new entry is added.
            /// </summary>
            public static int QtaMaxRighiLog = 38;
            /// <summary>
            /// Header that Leggi_Log places above the remote log text.
            /// </summary>
            public static string StatoLicenzaAttiva = "";
            /// <summary>
            /// Shared splash form used by the cloud status routines; StatoLicenza creates a new one
            /// if this one has been disposed.
            /// </summary>
            public static Kernel.Form_SplashScreen form_SplashScreen = new Kernel.Form_SplashScreen();

            /// <summary>
            /// Accesso con utente personale
            /// </summary>
            public ftp(string hostIP)
            {
                // Each instance uses the same fixed credentials; only the host differs.
                host = hostIP;
                user = "<FTP_USER>";
                pass = "<FTP_PASSWORD>";
            }

            /// <summary>
            /// Prende il valore di ritardo di connessione
            /// </summary>
            public static int LeggiTimeOut()
            {
                // Timeout in milliseconds, read from TimeOut.Txt in the program folder. The file
                // is created with 15000 if it does not exist.
                string Percorso = Dichiarazioni_Globali.Prg_Path + "TimeOut.Txt";
                int TimeOut = 15000;
                try
                {
                    if (File.Exists(Percorso) == false)
                    {
                        StreamWriter ScritturaTimeOut = new StreamWriter(Percorso);
                        ScritturaTimeOut.WriteLine(TimeOut.ToString());
                        ScritturaTimeOut.Close();
                        ScritturaTimeOut.Dispose();
                        Application.DoEvents();
                    }

                    if (File.Exists(Percorso) == true)
                    {
                        StreamReader LetturaTimeOut = new StreamReader(Percorso);
                        // The first row is parsed as an integer, so "30000" gives 30 seconds. An
                        // empty file gives 0, because Convert.ToInt32 returns 0 for a null string.
                        // Text that is not a number lands in the catch and gives 15000.
                        TimeOut = Convert.ToInt32(LetturaTimeOut.ReadLine());
                        LetturaTimeOut.Close();
                        LetturaTimeOut.Dispose();
                    }
                }
                catch
                {
                    TimeOut = 15000;
                }
                return TimeOut;
            }
            #endregion

            #region Lettura Dominio

            /// <summary>
            /// Prende il contenuto di un file remoto
            /// </summary>
            public string Leggi_Testo_Da_Dominio(string remoteFile, string ErrCld, Form form_SplashScreen, Label Lbl)
            {
                // Returns the remote file's text, or an empty string or "Dominio" on failure. On
                // failure it may retry itself, ask the user, switch to offline mode or exit the
                // application.
                string sWebPage = "";
                try
                {
                    Application.DoEvents();
                    // Passive mode without keep-alive; each call opens and closes its own control
                    // connection.
                    ftpRequest = (FtpWebRequest)WebRequest.Create(host + "/" + remoteFile);
                    ftpRequest.UsePassive = true;
                    ftpRequest.KeepAlive = false;
                    ftpRequest.Timeout = LeggiTimeOut();
                    ftpRequest.Credentials = new NetworkCredential(user, pass);
                    ftpRequest.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                    Application.DoEvents();
                    ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                    Application.DoEvents();
                    ftpStream = ftpResponse.GetResponseStream();

                    // A single Read fills at most bufferSize bytes. The whole buffer is decoded as
                    // ASCII, so positions the read did not fill appear as '\0' characters at the
                    // end of the text.
                    byte[] data = new byte[bufferSize];
                    ftpStream.Read(data, 0, bufferSize);
                    Application.DoEvents();

                    try
                    {
                        sWebPage = Encoding.ASCII.GetString(data);
                    }
                    catch (Exception ex_1)
                    {
                        // A decoding failure records the error with the caller's tag and returns
                        // an empty string.
                        Dichiarazioni_Globali.ErroreCon = ex_1.ToString() + "\n\n" + Kernel_Lingua.cl.Str(4651) + ErrCld + "\n\n" +
                            Errore_Cloud;
                        return "";
                    }

                    ftpStream.Close();
                    ftpResponse.Close();
                    ftpRequest = null;

                    // A successful read resets the registry value "Sdoppia Monitor" to "0". The
                    // CxLt501 branch below uses that same value to count offline starts.
                    Dichiarazioni_Globali.RkParametri.SetValue("Sdoppia Monitor", "0");
                }
                catch (Exception ex)
                {
                    // Once offline mode is on, failures return an empty string with no further
                    // prompts.
                    if (Dichiarazioni_Globali.LicenzaOffLine == true)
                    {
                        return "";
                    }

                    // The first failure on this instance appends a dot to Lbl as a progress mark
                    // and retries once by calling this method again.
                    if (SecondoTentativoLettura == false)
                    {
                        SecondoTentativoLettura = true;
                        Lbl.Text = Lbl.Text + ".";
                        return sWebPage = Leggi_Testo_Da_Dominio(remoteFile, ErrCld, form_SplashScreen, Lbl);
                    }

                    // The splash stops being topmost so the message boxes below are not hidden
                    // behind it.
                    if (form_SplashScreen != null) form_SplashScreen.TopMost = false;

                    // Any usage kind other than "User", including empty, is treated as a cloud
                    // licence. The user is told to reconnect, Application.Exit is requested and
                    // "Dominio" is returned, because Exit does not stop the current method.
                    if (Form_Licenze.TipoUtilizzo != "User")  // Licenze in Cloud
                    {
                        Dichiarazioni_Globali.ErroreCon = "";
                        sWebPage = "";

                        Dichiarazioni_Globali.Stato_Validità_Licenza = "";

                        MessageBox.Show(
                            "Attenzione!\n\nQuesta applicazione è stata inizializzata per essere utilizzata con la tecnologia e " +
                            "la gestione delle \'Licenze in Cloud\' (On Line)" +
                            "\n\n" +
                            "Spiacenti ma in questo istante non è stato possibile connettersi alla rete Internet per " +
                            "poter usufruire appieno di tale tecnologia." +
                            "\n\n" +
                            "Per poter proseguire si rende necessario riattivare una connessione ad Internet.\n\n" +
                            "Questa licenza \'NON è di tipo Professionale\' di conseguenza essa non può essere " +
                            "avviata in modalità \'Off Line\'\n\n" +
                            "Per supporto, informazioni o modifiche alla tecnologia della licenza attuale potrete contattare\n\n" +
                            "Azienda: ElvoLor" + 
                            "\nTelefono: " + BIM.IO_BIM.Rif_Tel +
                            "\nE-mail: " + BIM.IO_BIM.Indirizzo_E_Mail +
                            "\n\nNON è possibile proseguire in questo istante nell\'impiego di questa applicazione!",
                               
                            Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Application.Exit();
                        ErrCld = "Dominio";
                        return ErrCld;
                    }

                    // Se non vi è proprio la connessione ad internet
                    if (ex.HResult.ToString() == "-2146233079" && TestWeb() == true)
                    {
                        BIM.IO_BIM.Prodotto_Da_Autorizzare = false;
                        ErrCld = "Dominio";
                        return ErrCld;
                    }

                    // Asks whether to retry. Yes calls this method again with no limit other than
                    // the user's choice.
                    if (MessageBox.Show(ex.Message.ToString() + "\n\n" + 
                        Errore_Cloud + "\n\n" + Kernel_Lingua.cl.Str(4652), 
                        Kernel_Lingua.cl.Str(101), MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (form_SplashScreen != null) form_SplashScreen.TopMost = true;
                        Lbl.Text = Kernel_Lingua.cl.Str(4653);
                        return sWebPage = Leggi_Testo_Da_Dominio(remoteFile, ErrCld, form_SplashScreen, Lbl);
                    }
                    else
                    {
                        if (form_SplashScreen != null) form_SplashScreen.TopMost = true;
                        // The user declined: the error is recorded with the caller's tag and the
                        // text returned stays empty.
                        Dichiarazioni_Globali.ErroreCon = Kernel_Lingua.cl.Str(4654) + ErrCld + "\n\n" +
                            Errore_Cloud;
                        sWebPage = Dichiarazioni_Globali.ErroreCon;
                        sWebPage = "";

                        // The CxLt501 tag turns on offline mode and counts offline starts in the
                        // registry value "Sdoppia Monitor", with a limit of 31. A stored 28
                        // becomes 29 and the user is told 2 starts remain. At 31 or more, the
                        // licence state is set to message 4656 instead.
                        if (ErrCld == "CxLt501")
                        {
                            Dichiarazioni_Globali.LicenzaOffLine = true;

                            int Quantità = 0;
                            int Fino_A = 31;
                            try
                            {
                                Quantità = Dichiarazioni_Globali.Stringa_in_ValoreIntero(
                                    Dichiarazioni_Globali.RkParametri.GetValue("Sdoppia Monitor", "").ToString());

                                if (form_SplashScreen != null) form_SplashScreen.TopMost = false;
                                
                                if (Quantità >= Fino_A)
                                {
                                    string messaggio = Kernel_Lingua.cl.Str(4655);
                                    Dichiarazioni_Globali.Stato_Validità_Licenza = Kernel_Lingua.cl.Str(4656);
                                    Dichiarazioni_Globali.ErroreCon = Kernel_Lingua.cl.Str(4656);
                                    MessageBox.Show(messaggio, Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                else
                                {
                                    Quantità = Quantità + 1;
                                    Dichiarazioni_Globali.RkParametri.SetValue("Sdoppia Monitor", Quantità.ToString());

                                    MessageBox.Show(Kernel_Lingua.cl.Str(4657) + (Fino_A - Quantità).ToString() + " " + 
                                        Kernel_Lingua.cl.Str(4658).Trim(), Kernel_Lingua.cl.Str(100),
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                    Dichiarazioni_Globali.Stato_Validità_Licenza = "";
                                }
                            }
                            catch (Exception ex_1)
                            {
                                // Any failure while reading or updating the counter stops the
                                // application after the message.
                                if (form_SplashScreen != null) form_SplashScreen.TopMost = false;
                                
                                MessageBox.Show(Kernel_Lingua.cl.Str(4659) + "\n\n" + ex_1.Message, Kernel_Lingua.cl.Str(100), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Application.Exit();
                            }
                        }
                    }
                }
                return sWebPage;
            }

            /// <summary>
            /// Avvia test di connessione a internet
            /// </summary>
            static bool TestWeb()
            {
                // Checks general web access with an HTTP request to a fixed public site through
                // the default proxy. It returns true when the response has a first line and false
                // on any exception.
                try
                {
                    System.Net.WebRequest req = System.Net.WebRequest.Create("http://www.autodesk.com");
                    System.Net.WebProxy proxy = new System.Net.WebProxy("myproxy", 80);
                    proxy.BypassProxyOnLocal = true;
                    req.Proxy = System.Net.WebProxy.GetDefaultProxy();
                    StreamReader str = new StreamReader(req.GetResponse().GetResponseStream());
                    if (str.ReadLine() != null)
                    {
                        return true;
                    }
                }
                catch (Exception )
                {
                }
                return false;
            }
            #endregion

            #region Scrittura di un log di licenze

            /// <summary>
            /// Riceve la cartella in base all'ID del cliente
            /// </summary>
            public static string Componi_Cartella(string Txt_ID_Cliente)
            {
                // Joins the root folder, the product folder and the trimmed id, so the id " abc "
                // gives the root followed by "/licenze/ro/abc".
                return Cartella_Principale + Licenze_Cartella_Prodotto + Txt_ID_Cliente.Trim();
            }

            /// <summary>
            /// Azzera lo stato cloud e prepara la finestra di stato delle licenze
            /// </summary>
            public async static void StatoLicenza(bool Incrementa)
            {
                // Clears the cloud globals, CodiceProdotto included, so later checks start from
                // empty values. It then shows the splash form with its licence and login controls.
                Azzera_Variabili_Cloud();

                // Uses a new splash form when the shared one has already been disposed, since a
                // disposed form cannot be shown again.
                if (form_SplashScreen.IsDisposed == true)
                {
                    form_SplashScreen = new Kernel.Form_SplashScreen();
                }
                
                // Visible is set to false and then Show makes the form visible, which puts it on
                // screen before its licence labels and buttons are turned on.
                form_SplashScreen.Visible = false;
                form_SplashScreen.Show();
                form_SplashScreen.Lbl_Info_Licenza.Visible = true;
                form_SplashScreen.Lbl_01.Visible = true;
                form_SplashScreen.Lbl_02.Visible = true;
                form_SplashScreen.LblInfo.Visible = true;
                form_SplashScreen.Btn_Prosegui.Visible = true;
                form_SplashScreen.Lbl_Giorni_Rimanenti.Visible = true;
                form_SplashScreen.Refresh();
                form_SplashScreen.Lbl_Dei_LogIn.Visible = true;
                form_SplashScreen.Lbl_Dei_Pw.Visible = true;
                form_SplashScreen.Txt_Dei_LogIn.Visible = true;
                form_SplashScreen.Txt_Dei_Pw.Visible = true;
            }

            /// <summary>
            /// Invia un impulso per segnalare le chiusura di un'applicazione dopo essere stata avviata
            /// </summary>
            static void TimerLicenza(System.Object myObject, EventArgs myEventArgs)
            {
                // Stopping the timer first means each Start produces a single tick. The splash is
                // then reset to a normal cursor, Prosegui is enabled, and the splash is activated
                // and hidden.
                Tm_Lic.Stop();
                form_SplashScreen.Cursor = Cursors.Default;
                form_SplashScreen.UseWaitCursor = false;
                form_SplashScreen.TopMost = true;
                form_SplashScreen.Btn_Prosegui.Enabled = true;
                form_SplashScreen.Activate();
                form_SplashScreen.Visible = false;
                DialogoVisibile = false;
            }

            /// <summary>
            /// Riceve un messaggio di log per start e stop, allega 
            /// nome computer, nome utente e data e ora attuale
            /// </summary>
            public static string Componi_Log(string Testo_Log_Opzionale, bool Avvio, bool AvvioEseguito)
            {
                // Builds one log entry: the machine and user name, the word start or stop, and the
                // current date and time. Leading zeros are added by prefixing "0" and keeping the
                // last two characters, so 9:4:2 becomes 09:04:02 and 23 stays 23. Only the last
                // two digits of the year are kept.
                string NomePc = "\n" + Environment.MachineName + " (" + Environment.UserName + ") ";
                string G = DateTime.Today.Day.ToString();
                string M = DateTime.Today.Month.ToString();
                string A = DateTime.Today.Year.ToString();
                string N = DateTime.Now.Hour.ToString();
                string T = DateTime.Now.Minute.ToString();
                string S = DateTime.Now.Second.ToString();
                
                G = "0" + G;
                G = G.Substring(G.Length - 2);
                
                M = "0" + M;
                M = M.Substring(M.Length - 2);
                
                N = "0" + N;
                N = N.Substring(N.Length - 2);

                T = "0" + T;
                T = T.Substring(T.Length - 2);

                A = A.Substring(A.Length - 2);
                
                S = "0" + S;
                S = S.Substring(S.Length - 2);

                string Data = " " + G + "/" + M + "/" + A + " - " + N + ":" + T + ":" + S;

                // A start that did not complete is logged with text 4713 and the current licence
                // state on a new line, instead of the version tag.
                if (Avvio)
                {
                    if (AvvioEseguito)
                    {
                        NomePc = NomePc + "start" + Data + " - Ver. 25.0 (20240506)";
                    }
                    else
                    {
                        NomePc = NomePc + Kernel_Lingua.cl.Str(4713) + " " + Data + "\n" + Dichiarazioni_Globali.Stato_Validità_Licenza;
                    }
                }
                else
                {
                    NomePc = NomePc + "stop" + Data + " - Ver. 25.0 (20240506)";
                }

                if (Testo_Log_Opzionale != "")
                {
                    NomePc = NomePc + " - " + Testo_Log_Opzionale;
                }
                // Trim removes the leading newline so that callers can place the entry wherever
                // they need.
                return NomePc.Trim();
            }

            /// <summary>
            /// Restituisce i giorni di differenze fra data attuale a data indicata
            /// </summary>
            public static int Calcola_Giorni(int Giorno, int Mese, int Anno)
            {
                // Days from today to the given date, both taken at midnight, so ten days ahead
                // gives 10 and past dates give negative numbers. An invalid date such as 31
                // February returns -1 and sets CodiceErroreCon, so -1 can also mean yesterday.
                int Differenza = -1;
                try
                {
                    DateTime Data_Attiva = new DateTime(Anno, Mese, Giorno, 0, 0, 0);
                    DateTime Data_Attuale = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
                    TimeSpan Differenza_Date = Data_Attiva.Subtract(Data_Attuale);
                    Differenza = Differenza_Date.Days;
                }
                catch
                {
                    CodiceErroreCon = Kernel_Lingua.cl.Str(4714) + ".";
                }
                return Differenza;
            }

            /// <summary>
            /// Calcola la data in base al numero di giorni calcolati in precedenza
            /// </summary>
            public static string CalcolaData(int Giorni)
            {
                // Returns today plus Giorni minus one days as dd/MM/yyyy, so 1 gives today and 30
                // gives the 29th day after today. An overflowing date returns an empty string.
                try
                {
                    DateTime Dat_1 = DateTime.Now;
                    DateTime Dat_2 = Dat_1.AddDays(Giorni - 1);

                    string G = "0" + Dat_2.Day.ToString();
                    G = G.Substring(G.Length - 2);

                    string M = "0" + Dat_2.Month.ToString();
                    M = M.Substring(M.Length - 2);

                    return G + "/" + M + "/" + Dat_2.Year.ToString();
                }
                catch
                {
                    return "";
                }
            }
            #endregion
            
            #region Scrittura su dominio sul web
            /// <summary>
            /// Scrive un testo su dominio
            /// </summary>
            public string Scrivi_Testo_Su_Dominio(string remoteFile, string Testo_Da_Scrivere, string ErrCld)
            {
                // Does nothing while an earlier cloud error is recorded; Evento_Chiusura and
                // Azzera_Variabili_Cloud clear that error.
                if (Dichiarazioni_Globali.ErroreCon != "")
                {
                    return "";
                }
                try
                {
                    // Upload request with keep-alive, the timeout from TimeOut.Txt and the same
                    // credentials as the reads.
                    ftpRequest = (FtpWebRequest)WebRequest.Create(host + "/" + remoteFile);
                    ftpRequest.Credentials = new NetworkCredential(user, pass);
                    ftpRequest.UsePassive = true;
                    ftpRequest.KeepAlive = true;
                    ftpRequest.Timeout = LeggiTimeOut();
                    ftpRequest.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
                    int y = 0;
                    // Tries to open the upload stream until one attempt succeeds, then jumps y
                    // past the limit to end the loop. If no attempt succeeds, the write below
                    // fails and the outer catch handles it.
                    while (y <= Tentativi)
                    {
                        try
                        {
                            ftpStream = ftpRequest.GetRequestStream();
                            y = Tentativi + 1;
                        }
                        catch
                        {
                            y++;
                        }
                    }
                    // The text is trimmed and encoded as ASCII, so characters outside ASCII are
                    // uploaded as '?'.
                    byte[] bytes = Encoding.ASCII.GetBytes(Testo_Da_Scrivere.Trim());
                    ftpStream.Write(bytes, 0, bytes.Length);
                    ftpStream.Close();
                    ftpRequest = null;
                }
                catch (Exception ex)
                {
                    // The first failure on this instance retries once by calling this method again
                    // and returns "OK" whatever that retry does. A later failure records the error
                    // with the caller's tag. The callers shown ignore the returned text.
                    if (SecondotentativoScrittura == false)
                    {
                        SecondotentativoScrittura = true;
                        Scrivi_Testo_Su_Dominio(remoteFile, Testo_Da_Scrivere, ErrCld);
                        return "OK";
                    }
                    Dichiarazioni_Globali.ErroreCon = ex.ToString() + "\n\nErrore Cloud A" + ErrCld + "\n\n" + Errore_Cloud;
                }
                return "Ok";
            }
            #endregion

            #region Procedure finali

            /// <summary>
            /// Pulisce alcune variabili
            /// </summary>
            public static void Azzera_Variabili_Cloud()
            {
                // Clears the licence state, the connection error and the stored product code, so
                // later checks start from empty values.
                Dichiarazioni_Globali.Stato_Validità_Licenza = "";
                Dichiarazioni_Globali.ErroreCon = "";
                Dichiarazioni_Globali.CodiceProdotto = "";
            }

            /// <summary>
            /// Avvio finale di evento di chiusura
            /// </summary>
            public static void Evento_Chiusura()
            {
                // On closing, does the cloud bookkeeping only when it applies. It returns early
                // when no authorization is needed, when running offline, when a licence state or
                // CxLt501 error is recorded, when the licence file is missing, or when the stored
                // code is a 15-character fixed code.
                if (BIM.IO_BIM.Prodotto_Da_Autorizzare == false)
                {
                    Azzera_Variabili_Cloud();
                    return;
                }

                if (Dichiarazioni_Globali.LicenzaOffLine == true) // Licenza Off Line
                {
                    Azzera_Variabili_Cloud();
                    return;
                }

                if (Dichiarazioni_Globali.Stato_Validità_Licenza != "")    // Errore Cloud o fine licenza
                {
                    Azzera_Variabili_Cloud();
                    return;
                }

                if (Dichiarazioni_Globali.ErroreCon != "")  // Errore Cloud
                {
                    if (Dichiarazioni_Globali.ErroreCon.IndexOf("CxLt501") > -1)
                    {
                        Azzera_Variabili_Cloud();
                        return;
                    }
                }

                if (File.Exists(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic) == false)
                {
                    Azzera_Variabili_Cloud();
                    return;
                }

                // LeggiFileLic leaves exactly 15 characters for machine-bound codes, so that
                // length marks a licence without any remote counter or log.
                if (Dichiarazioni_Globali.CodiceProdotto.Length == 15)   // Non Cloud
                {
                    Azzera_Variabili_Cloud();
                    return;
                }

                bool Mem_Ok = false;
                string Id_Cliente = "";
                string Tipo = "";
                string Cartella_Utente = "";

                // Sentinel meaning no cloud id; the method ends early while it stays set.
                string LicenzaCloud_Completa = "ZXUNJKM";

                CodiceErroreCon = "";
                Dichiarazioni_Globali.ErroreCon = "";

                // Reading the file again also rewrites the global CodiceProdotto.
                string Risultato_Lettura = Form_Licenze.LeggiFileLic(Dichiarazioni_Globali.Prg_Path + 
                    BIM.IO_BIM.FileLic);

                try
                {
                    // The text after the first 15 characters is the first guess at the account; a
                    // shorter result keeps the sentinel.
                    LicenzaCloud_Completa = Risultato_Lettura.Substring(15).Trim();
                }
                catch
                {
                    LicenzaCloud_Completa = "ZXUNJKM";
                }
                
                try
                {
                    // For the three tags the account starts after character 25, and Id_Cliente
                    // receives the matching localized label.
                    Tipo = Risultato_Lettura.Substring(21, 4);
                    if (Tipo.Trim() != "    ")
                    {
                        if (Tipo == "trss")
                        {
                            Id_Cliente = Kernel_Lingua.cl.Str(4665);
                        }

                        if (Tipo == "clcs")
                        {
                            Id_Cliente = Kernel_Lingua.cl.Str(4666);
                        }

                        if (Tipo == "clss")
                        {
                            Id_Cliente = Kernel_Lingua.cl.Str(4667);
                        }
                        LicenzaCloud_Completa = Risultato_Lettura.Substring(25).Trim();
                    }
                    else
                    {
                        Id_Cliente = Kernel_Lingua.cl.Str(4660);
                    }
                }
                catch
                {
                }

                // Label 4660 marks a code without a cloud tag, so the sentinel is restored and the
                // method ends below.
                if (Id_Cliente == Kernel_Lingua.cl.Str(4660))
                {
                    LicenzaCloud_Completa = "ZXUNJKM";
                }

                if (LicenzaCloud_Completa == "ZXUNJKM")
                {
                    return;
                }

                string Email_Licenza_In_Cloud = LicenzaCloud_Completa;
                
                try
                {
                    Application.DoEvents();
                    ftp Dominio = Form_Licenze.Istanza_Dominio();

                    if (Dichiarazioni_Globali.ErroreCon.Trim() != "")
                    {
                        CodiceErroreCon = Kernel_Lingua.cl.Str(4715);
                    }
                    else
                    {
                        Application.DoEvents();
                        Cartella_Utente = Componi_Cartella(LicenzaCloud_Completa);
                        
                        Application.DoEvents();
                        // Reads the remote licence counter for the account folder, tagged CxUt701
                        // for error messages.
                        string Leggi_Contatore = Dominio.Leggi_Testo_Da_Dominio(Cartella_Utente + 
                            Licenze_Contatore, "CxUt701", null, null);
                        
                        if (Dichiarazioni_Globali.ErroreCon.Trim() != "")
                        {
                            CodiceErroreCon = Kernel_Lingua.cl.Str(4716);
                        }
                        else
                        {
                            Application.DoEvents();
                            int QtaLicenze = 0;

                            try
                            {
                                // Only when no licence-state error is recorded, the counter is
                                // decremented, clamped at zero and written back. "3" becomes 2 and
                                // "0" stays 0. Text that is not a number throws, and the catch
                                // below records error 4717.
                                if (Dichiarazioni_Globali.Stato_Validità_Licenza == "") 
                                {
                                    QtaLicenze = Convert.ToInt32(Leggi_Contatore);
                                    QtaLicenze--;
                                    if (QtaLicenze < 0)
                                    {
                                        QtaLicenze = 0;
                                    }
                                    Dominio.Scrivi_Testo_Su_Dominio(Cartella_Utente + Licenze_Contatore, QtaLicenze.ToString(), "CxUt703");
                                }
                                
                                // The log has entries above a "---" footer. Prima_delle_trattine
                                // holds the text from the first "---" to the end, or just "---"
                                // when the log has none.
                                string Log = Dominio.Leggi_Testo_Da_Dominio(Cartella_Utente + Licenze_Log, "LxLog", null, null);
                                
                                string Prima_delle_trattine = "";
                                if (Log.IndexOf("---") > -1)
                                {
                                    Prima_delle_trattine = Log.Substring(Log.IndexOf("---"));
                                }
                                else
                                {
                                    Prima_delle_trattine = "---";
                                }

                                string Nuovo_Log_2 = "";
                                if (Log.IndexOf("---") > -1)
                                {
                                    // Counts newlines in the entry part while Maxp tracks the
                                    // latest newline. The loop stops at the first newline past
                                    // QtaMaxRighiLog, and the text is cut there, so with 38 a
                                    // 50-line entry part keeps its first 39 lines.
                                    Nuovo_Log_2 = Log.Substring(0, Log.IndexOf("---")).Trim();
                                    int j_2 = 0;
                                    int i_2 = 0;
                                    int Maxp = Nuovo_Log_2.Length;

                                    while (i_2 < Nuovo_Log_2.Length)
                                    {
                                        if (Nuovo_Log_2.Substring(i_2, 1) == "\n")
                                        {
                                            Maxp = i_2;
                                            j_2++;
                                        }
                                        i_2++;
                                        if (j_2 > QtaMaxRighiLog)
                                        {
                                            i_2 = Nuovo_Log_2.Length + 1;
                                        }
                                    }

                                    if (j_2 > QtaMaxRighiLog)
                                    {
                                        Nuovo_Log_2 = Nuovo_Log_2.Substring(0, Maxp);
                                    }
                                    Log = Nuovo_Log_2 + "\n" + Prima_delle_trattine;
                                }
                                else
                                {
                                    Log = Prima_delle_trattine;
                                }

                                // The stop entry for this machine and user is prepended to the
                                // log.
                                string Aggiornamento_Log = Componi_Log("",false,false).ToString().Trim();
                                
                                if (Log != "" && Log.Length > 0 && Aggiornamento_Log != "" && Aggiornamento_Log.Length > 0)
                                {
                                    // The entry is not written again if the log already contains
                                    // it exactly, which happens for a second close within the same
                                    // second.
                                    if (!Log.ToString().Trim().Contains(Aggiornamento_Log))
                                    {
                                        string Log_Completo = Aggiornamento_Log.ToString().Trim() + "\n" + Log.ToString().Trim();
                                        // The line naming the account is added once, after the
                                        // footer, if the log does not already have it.
                                        if (Log_Completo.Contains("E -mail collegata alle licenze:") == false)
                                        {
                                            Log_Completo = Log_Completo + "\n\nE -mail collegata alle licenze: " + Email_Licenza_In_Cloud;
                                        }

                                        Dominio.Scrivi_Testo_Su_Dominio(Cartella_Utente + Licenze_Log, 
                                            Log_Completo, 
                                            "RxLog");
                                    }
                                }
                                // Set only after the counter and log steps finished without an
                                // exception; it decides whether the error report below is
                                // produced.
                                Mem_Ok = true;
                            }
                            catch
                            {
                                CodiceErroreCon = Kernel_Lingua.cl.Str(4717);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CodiceErroreCon = Kernel_Lingua.cl.Str(4718)+ ":\n\n" + ex.Message.ToString();
                }

                // When an error was recorded and the remote update did not complete, a beep sounds
                // and an error report is placed on the clipboard.
                if (CodiceErroreCon != "" || Dichiarazioni_Globali.ErroreCon != "")
                {
                    if (Mem_Ok == false)
                    {
                        System.Media.SystemSounds.Beep.Play();

                        Clipboard.Clear();
                        Clipboard.SetText("BRANELOR Software\n\n" + Kernel_Lingua.cl.Str(4719) + " " +
                           CodiceErroreCon + "\n\n" + 
                            Kernel_Lingua.cl.Str(4720) + ": " + Dichiarazioni_Globali.ErroreCon);
                    }
                }

                if (DialogoVisibile == true)
                {
                    DialogoVisibile = false;
                }
                // Offline mode is cleared at the end of every path that reaches this point, so the
                // next start checks the connection again.
                Dichiarazioni_Globali.LicenzaOffLine = false;
            }

            /// <summary>
            /// Procedura di lettura del log perduto, non su dominio
            /// </summary>
            public async static void Leggi_Log(TextBox Testo, string TxtPwAdmin)
            {
                // Fills Testo with the remote usage log for the stored cloud licence once the
                // admin password matches. It uses the same id parsing as Evento_Chiusura and runs
                // the remote reads as tasks.
                ftp ftpClient;
                string Licenza_Cloud = "";
                string Testo_Report = "";
                string Tipo = Kernel_Lingua.cl.Str(4660);
                string NT = "";
                
                string Id_Cliente = "ZXUNJKM";
                string Cartella_Utente = "";
                if (File.Exists(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic) == false)
                {
                    Testo_Report = "\n  " + Kernel_Lingua.cl.Str(4721) + "\n\n  " + Kernel_Lingua.cl.Str(4722) + "!\n\n  " +
                        Kernel_Lingua.cl.Str(4723) + "\n\n  " + Kernel_Lingua.cl.Str(4724) + ".";
                }
                else
                {
                    Licenza_Cloud = Form_Licenze.LeggiFileLic(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic);

                    // Both checks run for their side effects: they set the usage kind, the module
                    // flags and the stored product code before the id is parsed.
                    Form_Licenze.VerificaChiave(Licenza_Cloud, Dichiarazioni_Globali.Prg_Path);
                    Form_Licenze.VerificaLicenza(Dichiarazioni_Globali.Prg_Path + BIM.IO_BIM.FileLic);
                    try
                    {
                        Id_Cliente = Licenza_Cloud.Substring(15).Trim();
                    }
                    catch
                    {
                        Id_Cliente = "ZXUNJKM";
                    }

                    try
                    {
                        // Characters 21 to 24 are the type tag. For the three known tags the
                        // account starts after character 25; a shorter code throws and keeps the
                        // earlier guess.
                        NT = Licenza_Cloud.Substring(21, 4);
                        if (NT.Trim() != "    ")
                        {
                            if (NT == "trss")
                            {
                                Tipo = Kernel_Lingua.cl.Str(4665);
                            }

                            if (NT == "clcs")
                            {
                                Tipo = Kernel_Lingua.cl.Str(4666);
                            }

                            if (NT == "clss")
                            {
                                Tipo = Kernel_Lingua.cl.Str(4667);
                            }
                            Id_Cliente = Licenza_Cloud.Substring(25).Trim();
                        }
                        else
                        {
                            Tipo = Kernel_Lingua.cl.Str(4660);
                        }
                    }
                    catch
                    {
                    }

                    // Label 4660 marks a code without a cloud tag, so no remote log is read.
                    if (Tipo == Kernel_Lingua.cl.Str(4660))
                    {
                        Id_Cliente = "ZXUNJKM";
                    }

                    if (Id_Cliente == "ZXUNJKM")
                    {
                        Testo_Report = Testo_Report + Kernel_Lingua.cl.Str(4725) + ".";
                    }
                    else
                    {
                        // The client is created on a worker thread and awaited; the Wait after the
                        // await returns at once because the task has already finished.
                        Task<ftp> Task_0 = new Task<ftp>(Form_Licenze.Istanza_Dominio);
                        Task_0.Start();
                        ftp Dominio = await Task_0;
                        ftpClient = Dominio;
                        Task_0.Wait();
                        Task_0.Dispose();

                        if (Dichiarazioni_Globali.ErroreCon != "")
                        {
                            Testo_Report = Kernel_Lingua.cl.Str(4715);
                        }
                        else
                        {
                            Cartella_Utente = Componi_Cartella(Id_Cliente);
                            // The password file is read on a thread-pool thread so the interface
                            // thread stays responsive.
                            Task<string> Task_4 = Task<string>.Factory.StartNew(() =>
                            {
                                return ftpClient.Leggi_Testo_Da_Dominio(Cartella_Utente + Licenze_Password, "LxLog", null, null);
                            });
                            string Risultato_Pw = await Task_4;
                            Task_4.Wait();
                            Task_4.Dispose();

                            // Compares the start of the remote password text, as many characters
                            // as the trimmed input, with the trimmed input. A remote text "abc"
                            // followed by other rows matches "abc".
                            if (Risultato_Pw.Substring(0, TxtPwAdmin.Trim().Length).Trim() != TxtPwAdmin.Trim())
                            {
                                Testo_Report = Kernel_Lingua.cl.Str(4726);
                                MessageBox.Show(Kernel_Lingua.cl.Str(4726) + "!", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                // After the password matches, the log file is read the same way
                                // and placed under StatoLicenzaAttiva and a localized heading.
                                Task<string> Task_5 = Task<string>.Factory.StartNew(() =>
                                {
                                    return ftpClient.Leggi_Testo_Da_Dominio(Cartella_Utente + Licenze_Log, "LxLog", null, null);
                                });
                                string NT_1 = await Task_5;
                                Task_5.Wait();
                                Task_5.Dispose();
                                
                                Testo_Report = Testo_Report + NT_1;
                                
                                Testo_Report = StatoLicenzaAttiva + "\n\n----- " + Kernel_Lingua.cl.Str(4727) + 
                                    " -----\n\n" + Testo_Report;
                            }
                        }
                    }
                }
                // The TextBox needs Environment.NewLine to break lines, so each "\n" is converted
                // before the text is shown.
                Testo.Text = Testo_Report.Replace("\n", Environment.NewLine);
                Testo.Refresh();
            }

            /// <summary>
            /// Riceve l'ID e ne fa la conversione comprensibile per l'utente
            /// </summary>
            public static string RilevaId(string Id_Cliente)
            {
                int Cnt = 0;
                string NS_Attuale = "";
                string NT = "";
                
                for (Cnt = 0; Cnt < 6; Cnt++)
                {
                    NS_Attuale = Id_Cliente.Substring(Cnt, 1);
                    if (NS_Attuale == "Z")
                    {
                        NS_Attuale = "0";
                    }
                    if (NS_Attuale == "X")
                    {
                        NS_Attuale = "0";
                    }
                    if (NS_Attuale == "U")
                    {
                        NS_Attuale = "0";
                    }
                    if (NS_Attuale == "N")
                    {
                        NS_Attuale = "0";
                    }


                    if (NS_Attuale == "J")
                    {
                        NS_Attuale = "0";
                    }
                    if (NS_Attuale == "K")
                    {
                        NS_Attuale = "0";
                    }
                    if (NS_Attuale == "M")
                    {
                        NS_Attuale = "0";
                    }


                    if (NS_Attuale == "B")
                    {
                        NS_Attuale = "1";
                    }


                    if (NS_Attuale == "A")
                    {
                        NS_Attuale = "2";
                    }


                    if (NS_Attuale == "D")
                    {
                        NS_Attuale = "3";
                    }


                    if (NS_Attuale == "C")
                    {
                        NS_Attuale = "4";
                    }


                    if (NS_Attuale == "F")
                    {
                        NS_Attuale = "5";
                    }


                    if (NS_Attuale == "E")
                    {
                        NS_Attuale = "6";
                    }


                    if (NS_Attuale == "H")
                    {
                        NS_Attuale = "7";
                    }


                    if (NS_Attuale == "G")
                    {
                        NS_Attuale = "8";
                    }


                    if (NS_Attuale == "L")
                    {
                        NS_Attuale = "9";
                    }


                    if (NS_Attuale == "I")
                    {
                        NS_Attuale = "0";
                    }
                    NT = NT + NS_Attuale;
                }
                return NT;
            }
            #endregion
        }
        #endregion
    }
}
