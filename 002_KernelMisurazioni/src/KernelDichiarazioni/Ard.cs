/*
 * Stops any running processes with a given name, writes configuration values to two current-user
 * registry keys, and then starts an external executable with a hidden window. If the executable is
 * missing or fails to start, it shows a localized error dialog listing every call parameter. The
 * two launch methods share this sequence. Fault_Avvia32Bit asks for elevation through the "runas"
 * verb, while Avvia32Bit starts the program with the caller's rights, and each uses its own error
 * numbers. The class also opens an update web page and shows a modal information form, loading the
 * language tables first when needed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BIM;
using Kernel;
using Kernel_Lingua;
using Microsoft.Win32;

namespace KernelDichiarazioni
{
	public class Ard
	{
		/// <summary>
		/// Both keys are created or opened when the class is first touched, and they stay open as
		/// static fields shared by the two launch methods; CreateSubKey returns the existing key
		/// when it is already present.
		/// </summary>
		public static RegistryKey RkVer = Registry.CurrentUser.CreateSubKey("Software\\ElvoLor\\ElvoLor\\");
		public static RegistryKey Rk = Registry.CurrentUser.CreateSubKey("Software\\ElvoLor\\ElvoLor\\25");

		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		public static extern long SendMessage(IntPtr hWnd, int msg, int Param, string s);

		[DllImport("user32.dll", EntryPoint = "PostMessageA")]
		public static extern long PostMessage(int hWnd, long wMsg, long wParam, long lParam);

		/// <summary>
		/// NomeProcesso is passed to GetProcessesByName, so it must be the process name without
		/// path or ".exe". The try wraps the whole loop, so the first Kill that throws ends it and
		/// any later processes in the array are left running.
		/// </summary>
		public static void Fault_Avvia32Bit(string Cnf_Path, string Exe32Bit_Path, string Exe32Bit_Exe, string Parametro, string NomeProcesso)
		{
			Process[] processesByName = Process.GetProcessesByName(NomeProcesso);
			try
			{
				Process[] array = processesByName;
				foreach (Process process in array)
				{
					process.Kill();
				}
			}
			catch
			{
			}
			// The registry values are written before the existence check, so they are stored even
			// when the launch is then refused with error 18.
			RkVer.SetValue("Version", "25");
			Rk.SetValue("Cnf_Path", Cnf_Path);
			Rk.SetValue("VerDblDLL", "25");
			Rk.SetValue("VerStrDLL", "25.0");
			Rk.SetValue("VerBuild", "20240506");
			if (!File.Exists(Exe32Bit_Exe))
			{
				MessageBox.Show("Err. n° 18 - " + Kernel_Lingua.cl.Str(310) + Environment.NewLine + Environment.NewLine + Exe32Bit_Exe + Kernel_Lingua.cl.Str(311) + Cnf_Path + Environment.NewLine + "Exe32Bit_Path: " + Exe32Bit_Path + Environment.NewLine + Kernel_Lingua.cl.Str(312) + Parametro + Environment.NewLine + Kernel_Lingua.cl.Str(313) + NomeProcesso + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(314) + "ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				try
				{
					ProcessStartInfo processStartInfo = new ProcessStartInfo();
					processStartInfo.WorkingDirectory = Exe32Bit_Path;
					// The path is wrapped in quotes so that a folder or file name containing
					// spaces reaches the shell as a single token.
					processStartInfo.FileName = "\"" + Exe32Bit_Exe + "\"";
					processStartInfo.Arguments = Parametro;
					// With UseShellExecute true, the "runas" verb makes Windows ask for elevation;
					// if the user declines, Process.Start throws and the catch shows error 19
					// instead.
					processStartInfo.Verb = "runas";
					processStartInfo.UseShellExecute = true;
					processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					Process.Start(processStartInfo);
				}
				catch
				{
					MessageBox.Show("Err. n° 19 - " + Kernel_Lingua.cl.Str(310) + Environment.NewLine + Environment.NewLine + Exe32Bit_Exe + Kernel_Lingua.cl.Str(311) + Cnf_Path + Environment.NewLine + "Exe32Bit_Path: " + Exe32Bit_Path + Environment.NewLine + Kernel_Lingua.cl.Str(312) + Parametro + Environment.NewLine + Kernel_Lingua.cl.Str(313) + NomeProcesso + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(314) + "ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Same kill, registry and check sequence as Fault_Avvia32Bit, but without "runas", so the
		/// child runs at the caller's privilege level; failures report error 188 or 189.
		/// </summary>
		public static void Avvia32Bit(string Cnf_Path, string Exe32Bit_Path, string Exe32Bit_Exe, string Parametro, string NomeProcesso)
		{
			Process[] processesByName = Process.GetProcessesByName(NomeProcesso);
			try
			{
				Process[] array = processesByName;
				foreach (Process process in array)
				{
					process.Kill();
				}
			}
			catch
			{
			}
			RkVer.SetValue("Version", "25");
			Rk.SetValue("Cnf_Path", Cnf_Path);
			Rk.SetValue("VerDblDLL", "25");
			Rk.SetValue("VerStrDLL", "25.0");
			Rk.SetValue("VerBuild", "20240506");
			if (!File.Exists(Exe32Bit_Exe))
			{
				MessageBox.Show("Err. n° 188 - " + Kernel_Lingua.cl.Str(310) + Environment.NewLine + Environment.NewLine + Exe32Bit_Exe + Kernel_Lingua.cl.Str(311) + Cnf_Path + Environment.NewLine + "Exe32Bit_Path: " + Exe32Bit_Path + Environment.NewLine + Kernel_Lingua.cl.Str(312) + Parametro + Environment.NewLine + Kernel_Lingua.cl.Str(313) + NomeProcesso + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(314) + "ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				try
				{
					Process process2 = new Process();
					ProcessStartInfo startInfo = process2.StartInfo;
					startInfo.WorkingDirectory = Exe32Bit_Path;
					startInfo.FileName = "\"" + Exe32Bit_Exe + "\"";
					startInfo.Arguments = Parametro;
					startInfo.UseShellExecute = true;
					startInfo.WindowStyle = ProcessWindowStyle.Hidden;
					// The Process instance is neither stored nor awaited, so the method returns as
					// soon as the start request has been issued.
					process2.Start();
				}
				catch
				{
					MessageBox.Show("Err. n° 189 - " + Kernel_Lingua.cl.Str(310) + Environment.NewLine + Environment.NewLine + Exe32Bit_Exe + Kernel_Lingua.cl.Str(311) + Cnf_Path + Environment.NewLine + "Exe32Bit_Path: " + Exe32Bit_Path + Environment.NewLine + Kernel_Lingua.cl.Str(312) + Parametro + Environment.NewLine + Kernel_Lingua.cl.Str(313) + NomeProcesso + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(314) + "ElvoLor", Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		public static void InviaMessaggio(string Messaggio)
		{
		}

		public static void AggiornaDaInternet()
		{
			// Delegates to the shared helper with the update address taken from IO_BIM, passing
			// null and true through unchanged.
			Dichiarazioni_Globali.ApriSitoWebGenerale(null, IO_BIM.SitoInternet_Update, true);
		}

		public static void Info()
		{
			// An empty Codice_Lingua triggers cl.Assegnazione_Matrici_Lingue before the form is
			// built, so the form's localized strings are available.
			if (Dichiarazioni_Globali.Codice_Lingua == "")
			{
				cl.Assegnazione_Matrici_Lingue();
			}
			Form_Informazioni form_Informazioni = new Form_Informazioni();
			// Modal: control returns here only after the user closes the form.
			form_Informazioni.ShowDialog();
		}
	}

}
