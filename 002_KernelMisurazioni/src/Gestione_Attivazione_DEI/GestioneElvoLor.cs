/*
 * Checks a user's credentials against a remote licensing portal and keeps the session alive
 * afterwards. Verifica_Credenziali_Dei validates the inputs and joins them with the separator into
 * one string. It Base64-encodes that string into the request path after the action name, then
 * reads the fields valid and message out of the response text. The result goes to
 * Dichiarazioni_Globali.Stato_Validità_Licenza, and after a successful login a Windows Forms timer
 * calls the same method with the action KeepAlive, using credentials saved in static fields, while
 * a logout call stops and replaces that timer. The file also declares three form classes with
 * empty constructors.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml.XPath;
using Drawing = System.Drawing;
using MSXML2;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

using System.Net.Http;
using Newtonsoft.Json;

using KernelDichiarazioni;
using static KernelDichiarazioni.Dichiarazioni_Globali;

using Kernel_Lingua;



namespace Gestione_Attivazione_DEI
{
    /// <summary>
    /// Holds all session state in static fields, so one session is shared by the whole process.
    /// </summary>
    public class GestioneElvoLor
    {

		public static bool DeiDebug = false;

		/// <summary>
		/// Keep-alive period in minutes: 10 gives 10 * 60 * 1000 = 600000 ms. A debug login sets it
		/// to 1.
		/// </summary>
		public static int I_KeepAlive = 10;

		/// <summary>
		/// Read on every access from RkParametri, falling back to a built-in default; the
		/// lower-cased action and the encoded payload are appended to it as path segments.
		/// </summary>
		public static string Indirizzo_HTTP { get { return Dichiarazioni_Globali.RkParametri.GetValue("Indirizzo portale DEI", "https://www.licensing-portal.example/api-revit/").ToString(); } }

		/// <summary>
		/// Joins the payload fields; inputs containing it are refused below because an extra
		/// separator would shift every following field.
		/// </summary>
		public static string Separatore = "$|$";
		public static string Macchina = Environment.MachineName;
		public static string WinUser = Environment.UserName;
		/// <summary>
		/// First two characters of Codice_Lingua, uppercased, e.g. "it-IT" gives "IT".
		/// </summary>
		public static string Lang { get { return Codice_Lingua.Substring(0, 2).ToUpper(); } }
		public static string Login_HTTP = "";
		/// <summary>
		/// Credentials from the last reply with valid 1 or 2; the keep-alive tick resends them.
		/// They are cleared when the user answers No to a valid 2 reply.
		/// </summary>
		public static string User_Dei_Ori = "";
		public static string Password_Dei_Ori = "";

		/// <summary>
		/// Recreated rather than reused whenever it is reset, so the old instance and its Tick
		/// handler are disposed and only one handler fires.
		/// </summary>
		public static System.Windows.Forms.Timer TmKeepAlive = new System.Windows.Forms.Timer();


		/// <summary>
		/// Returns true only when the user answers Yes to one of the question dialogs; every other
		/// path returns false, a successful login included, whose outcome is read from
		/// Stato_Validità_Licenza instead. Dialogo owns the message boxes and is null when the
		/// timer calls.
		/// </summary>
		public static bool Verifica_Credenziali_Dei(System.Windows.Forms.Form Dialogo, string User_Dei, string Password_Dei, string Azione)
		{
			User_Dei = User_Dei.Trim();
			Password_Dei = Password_Dei.Trim();

			// With no prior state only a login may proceed; other actions return false and leave
			// the state empty.
			if (KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza == "" && Azione.ToLower() != "login")
			{
				return false;
			}

			if (DeiDebug == true)
			{
				System.Windows.Forms.MessageBox.Show("B\n\n" + User_Dei_Ori + "\n\n" + Password_Dei_Ori + "\n\n" + KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza);
			}

			// Reset before any check, so every early exit below, and every KeepAlive or logout
			// call, leaves the state at Dei_No; only a valid 1 reply to another action sets
			// Dei_Ok.
			KernelDichiarazioni.Dichiarazioni_Globali.Stato_Validità_Licenza = "Dei_No";



			if (User_Dei == "")
			{
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5500), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
				{
					return true;
				}
				return false;
			}
			if (Password_Dei == "") {
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5501), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) {
					return true;
				}
				return false;
			}
			if (User_Dei.Contains(Separatore))
			{
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5002) + "\n\n\t" + Separatore + "\n\n" + Kernel_Lingua.cl.Str((Int32)5503), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
				{
					return true;
				}
				return false;
			}
			if (Password_Dei.Contains(Separatore)) {
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5004) + "\n\n\t" + Separatore + "\n\n" + Kernel_Lingua.cl.Str((Int32)5503), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) {
					return true;
				}
				return false;
			}
			// Machine and Windows user names also go into the payload but cannot be edited by the
			// user, so these cases only show an error and return false.
			if (Macchina.Contains(Separatore))
			{
				System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5505) + "\n\n\t" + Separatore + "\n\n" + Kernel_Lingua.cl.Str((Int32)5506), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (WinUser.Contains(Separatore))
			{
				System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5507) + "\n\n\t" + Separatore + "\n\n" + Kernel_Lingua.cl.Str((Int32)5506), Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}

			// The comparison ignores case, so only login sends the password; KeepAlive and logout
			// payloads omit it.
			if (Azione.ToLower() == "login")
			{
				Login_HTTP = "Revit" + Separatore + Lang + Separatore + User_Dei + Separatore + Password_Dei + Separatore + Macchina + Separatore + WinUser + Separatore + "20240506" + Separatore + "25.0";
			}
			else
			{
				Login_HTTP = "Revit" + Separatore + Lang + Separatore + User_Dei + Separatore + Macchina + Separatore + WinUser + Separatore + "20240506" + Separatore + "25.0";
			}

			if (DeiDebug == true)
			{
				System.Windows.Forms.MessageBox.Show(Login_HTTP);
			}

			HttpWebResponse R = null;

			try
			{

				// Base64 turns the joined fields into one ASCII string, appended after the
				// lower-cased action, e.g. <address>login/<encoded>.
				Login_HTTP = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Login_HTTP));

				HttpWebRequest Q = (HttpWebRequest)WebRequest.Create(Indirizzo_HTTP + Azione.ToLower() + "/" + Login_HTTP);
				Q.MaximumAutomaticRedirections = 4;
				Q.MaximumResponseHeadersLength = 4;
				Q.Credentials = CredentialCache.DefaultCredentials;
				R = (HttpWebResponse)Q.GetResponse();
			}
			catch
			{
				// Any exception while creating or sending the request lands here; Yes to question
				// 5508 returns true.
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5508), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
				{
					return true;
				}
				return false;
			}

			// A non-OK status code or description gives the same Yes/No choice, with the code or
			// description shown.
			if (R.StatusCode != HttpStatusCode.OK)
			{
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5509) + "\n\n" + R.StatusCode.ToString() + "\n\n" + Kernel_Lingua.cl.Str((Int32)5508), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
				{
					return true;
				}
				return false;
			}

			if (R.StatusDescription.ToString() != "OK")
			{
				if (System.Windows.Forms.MessageBox.Show(Dialogo, Kernel_Lingua.cl.Str((Int32)5510) + "\n\n" + R.StatusDescription.ToString() + "\n\n" + Kernel_Lingua.cl.Str((Int32)5508), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
				{
					return true;
				}
				return false;
			}

			StreamReader Sr = new StreamReader(R.GetResponseStream(), System.Text.Encoding.UTF8);

			string tmp = Sr.ReadToEnd().ToString();

			string valid = "";
			string messaggio = "";

			// The body is scanned as text from the first "data". With "valid":1,"message":"Hi",
			// valid+7 skips valid, quote and colon to reach 1, which is cut at the next comma.
			// message+10 skips message, quote, colon and quote to reach Hi, cut at the next quote.
			// Without "data" both stay empty and neither valid check below matches.
			if (tmp.IndexOf("data") > -1)
			{
				tmp = tmp.Substring(tmp.IndexOf("data")).Trim();
				valid = tmp.Substring(tmp.IndexOf("valid") + 7).Trim();
				valid = valid.Substring(0, valid.IndexOf(",")).Trim();
				messaggio = tmp.Substring(tmp.IndexOf("message") + 10).Trim();
				messaggio = messaggio.Substring(0, messaggio.IndexOf("\"")).Trim();
			}

			R.Close();
			Sr.Close();



			// Case-sensitive, unlike the request path, so only exactly "logout" reaches this
			// branch; it discards the keep-alive timer and returns false.
			if (Azione == "logout")
			{

				if (DeiDebug == true)
				{
					System.Windows.Forms.MessageBox.Show("Inizio uscita", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}

				TmKeepAlive.Stop();
				TmKeepAlive.Enabled = false;
				TmKeepAlive.Dispose();
				TmKeepAlive = null;
				TmKeepAlive = new System.Windows.Forms.Timer();

				if (DeiDebug == true)
				{
					System.Windows.Forms.MessageBox.Show("Fine uscita", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}

				return false;
			}
			else if (Azione == "KeepAlive") {

				if (DeiDebug == true) {
					System.Windows.Forms.MessageBox.Show("Evento KeepAlive", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}

				// On a keep-alive, valid 2 only informs the user; nothing in this branch sets
				// Dei_Ok.
				if (valid == "2") {
					System.Windows.Forms.MessageBox.Show(Kernel_Lingua.cl.Str((Int32)5511) + "\n\n" + messaggio, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			else {
				// Reached by any action other than logout and KeepAlive, login included.
				if (valid == "1")
				{
					Dichiarazioni_Globali.Stato_Validità_Licenza = "Dei_Ok";
					User_Dei_Ori = User_Dei;
					Password_Dei_Ori = Password_Dei;
					System.Windows.Forms.MessageBox.Show(Dialogo, messaggio, Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

					if (Azione == "login")
					{
						if (DeiDebug == true)
						{
							I_KeepAlive = 1;
						}

						// The timer is rebuilt from scratch so repeated logins never stack Tick
						// handlers; the interval comes from I_KeepAlive minutes.
						TmKeepAlive.Stop();
						TmKeepAlive.Enabled = false;
						TmKeepAlive.Dispose();
						TmKeepAlive = null;
						TmKeepAlive = new System.Windows.Forms.Timer();
						TmKeepAlive.Enabled = true;
						TmKeepAlive.Interval = I_KeepAlive * 60 * 1000;
						TmKeepAlive.Tick += new EventHandler(TimerEventKeepAlive);
						if (DeiDebug == true)
						{
							System.Windows.Forms.MessageBox.Show("Attivo evento KeepAlive (1 minuto)", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						}
					}
				}
				else if (valid == "2")
				{
					// Credentials are stored while the Yes/No question is open; Yes returns true
					// with them kept, No clears them below and returns false.
					Dichiarazioni_Globali.Stato_Validità_Licenza = "Dei_No";
					User_Dei_Ori = User_Dei;
					Password_Dei_Ori = Password_Dei;
					if (System.Windows.Forms.MessageBox.Show(Dialogo, messaggio + "\n\n" + Kernel_Lingua.cl.Str((Int32)5508), Kernel_Lingua.cl.Str(101), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						return true;
					}

					// Debug only: starts a one-minute keep-alive even though the reply was valid
					// 2.
					if (DeiDebug == true)
					{
						TmKeepAlive.Stop();
						TmKeepAlive.Enabled = false;
						TmKeepAlive.Dispose();
						TmKeepAlive = null;
						TmKeepAlive = new System.Windows.Forms.Timer();
						TmKeepAlive.Enabled = true;
						TmKeepAlive.Interval = 1 * 60 * 1000;
						TmKeepAlive.Tick += new EventHandler(TimerEventKeepAlive);
						System.Windows.Forms.MessageBox.Show("Attivo evento KeepAlive (1 minuto)", Kernel_Lingua.cl.Str(100), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}

					Dichiarazioni_Globali.Stato_Validità_Licenza = "Dei_No";
					User_Dei_Ori = "";
					Password_Dei_Ori = "";
					return false;
				}
			}

			return false;

		}

		/// <summary>
		/// Runs on the UI thread through the Windows Forms timer, sending the saved credentials
		/// with no owner window; its result is ignored.
		/// </summary>
		private static void TimerEventKeepAlive(Object myObject, EventArgs myEventArgs)
		{
			Verifica_Credenziali_Dei(null, User_Dei_Ori, Password_Dei_Ori, "KeepAlive");
		}

	}

}







namespace NortaZo
{

	/// <summary>
	/// Ambiente, Indirizzo and Esito are static, so all instances and callers share one value of
	/// each.
	/// </summary>
	public class Form_Computi_In_Cloud_Computo : System.Windows.Forms.Form
	{
		public static string Ambiente;
		public static string Indirizzo;
		public static bool Esito = false;

		public Form_Computi_In_Cloud_Computo(DataGridView GridElenco_ElEntExp)
		{
		}

		/// <summary>
		/// Sets a 284x261 client area and an icon read from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Computi_In_Cloud_Computo));
			this.SuspendLayout();
			// 
			// Form_Computi_In_Cloud_Computo
			// 
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form_Computi_In_Cloud_Computo";
			this.ResumeLayout(false);

		}

	}

	public class Form_Computi_In_Cloud_Login : System.Windows.Forms.Form
	{
		/// <summary>
		/// The constructor does no setup, so the form keeps Windows Forms defaults.
		/// </summary>
		public Form_Computi_In_Cloud_Login()
		{
		}

	}

	public class Form_Computi_In_Cloud_Scelta_Indirizzo : System.Windows.Forms.Form
	{
		public Form_Computi_In_Cloud_Scelta_Indirizzo()
		{
		}

	}

}
