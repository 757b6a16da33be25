/*
 * Holds the Revit application, UI document and document handles together with the current
 * project's folder, name and Revit version year. ReadPathFileName splits the document's PathName
 * into a folder and a name without its extension; cloud models are split on "/" and local ones on
 * "\". Any failure falls back to "C:\" and Progetto_Vuoto. GetActiveWindow returns the foreground
 * window handle only when its title contains "Revit" and a version year can be found, taken from
 * the API or else parsed from the title. Both methods read the shared RRD.Revit instance for the
 * version and cloud checks rather than only this object's fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Kernel_Lingua;

namespace KernelDichiarazioni
{
	public class Rvt
	{
		/// <summary>
		/// Copies at most count minus one characters of the window title into the builder and
		/// returns the number of characters copied, or 0 when there is no title.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetWindowText")]
		private static extern int GetWindowText(int hWnd, StringBuilder text, int count);

		/// <summary>
		/// Returns the handle of the window that currently has focus, declared here as an int.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
		private static extern int GetForegroundWindow();

		/// <summary>
		/// Holds Progetto_Vuoto until ReadPathFileName succeeds, and is reset to that value
		/// whenever splitting the path fails.
		/// </summary>
		public string FileName = Dichiarazioni_Globali.Progetto_Vuoto;

		/// <summary>
		/// Folder of the current project, including its trailing separator; "C:\" is both the
		/// initial value and the fallback.
		/// </summary>
		public string FilePath = "C:\\";

		public string AppPath = "C:\\";

		public Autodesk.Revit.ApplicationServices.Application App;

		public UIDocument UIDoc;

		public Autodesk.Revit.DB.Document Doc;

		public Element Elem;

		public ElementSetIterator Iter;

		/// <summary>
		/// Version year as text. GetActiveWindow fills it, and ReadPathFileName reads it through
		/// RRD.Revit to choose its branch.
		/// </summary>
		public string VerRevit;

		/// <summary>
		/// Doc, and RRD.Revit.Doc for versions other than "2018", must be set before this is
		/// called, because their PathName and IsModelInCloud are read outside the try blocks.
		/// </summary>
		public void ReadPathFileName()
		{
			int num = 0;
			string text;
			// The "2018" branch never consults IsModelInCloud and always splits the local path on
			// "\".
			if (RRD.Revit.VerRevit == "2018")
            {
				text = Doc.PathName;
				try
				{
					num = text.LastIndexOf("\\");
					FilePath = text.Substring(0, num + 1);
					// Subtracting 5 removes the separator position offset and a four-character
					// extension. For example, "D:\P\Casa.rvt" has length 13 with its last "\" at
					// 4, so FilePath is "D:\P\" and FileName is Substring(5, 4), which is "Casa".
					FileName = text.Substring(num + 1, text.Length - num - 5);
					return;
				}
                catch
                {
				}
				// Reached only when the split above threw. For example, an empty PathName gives a
				// length of -4, which makes Substring throw.
				FilePath = "C:\\";
				FileName = Dichiarazioni_Globali.Progetto_Vuoto;
				return;
			}


			// Cloud models take PathName from the active UI document of RRD.IstanzaRevit rather
			// than from Doc, and use "/" as the separator.
			if (RRD.Revit.Doc.IsModelInCloud)
			{
				text = RRD.IstanzaRevit.Application.ActiveUIDocument.Document.PathName;
				try
				{
					num = text.LastIndexOf("/");
					FilePath = text.Substring(0, num + 1);
					FileName = text.Substring(num + 1, text.Length - num - 5);
				}
				catch (Exception ex)
				{
					FilePath = "C:\\";
					FileName = Dichiarazioni_Globali.Progetto_Vuoto;
				}
			}
			else
			{
				// Local model: same split as the "2018" branch. An empty or null PathName throws
				// inside the try and falls back to the defaults.
				text = Doc.PathName;
				try
				{
					num = text.LastIndexOf("\\");
					FilePath = text.Substring(0, num + 1);
					FileName = text.Substring(num + 1, text.Length - num - 5);
				}
				catch (Exception ex2)
				{
					FilePath = "C:\\";
					FileName = Dichiarazioni_Globali.Progetto_Vuoto;
				}
			}
		}

		/// <summary>
		/// Returns the foreground window handle, or 0 when that window is not Revit or no version
		/// year can be determined. VerRevit is set as a side effect whenever the title contains
		/// "Revit".
		/// </summary>
		public int GetActiveWindow()
		{
			int result = 0;
			// Titles longer than 255 characters are cut, so later words are not searched.
			StringBuilder stringBuilder = new StringBuilder(256);
			result = GetForegroundWindow();
			// The "Revit" search is case-sensitive; a window with no title returns 0 without
			// touching VerRevit.
			if (GetWindowText(result, stringBuilder, 256) > 0 && unchecked(stringBuilder.ToString().IndexOf("Revit", 0) > -1))
			{
				VerRevit = "";
				try
				{
					// The API version is preferred. If RRD.Revit or App is not ready, the
					// exception leaves VerRevit empty, and the title is parsed instead.
					VerRevit = RRD.Revit.App.VersionNumber.ToString();
				}
				catch
				{
				}
				// Checks run from the oldest year to the newest, and each match overwrites the
				// last, so the highest listed year found in the title wins. The bare " 2019"-style
				// test already covers the dotted forms. For example, the title "Revit 2021.1 -
				// Progetto" yields "2021".
				if (VerRevit == "")
				{
					if (unchecked(stringBuilder.ToString().IndexOf(" 2018", 0) > -1))
					{
						VerRevit = "2018";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2018 - ", 0) > -1))
					{
						VerRevit = "2018";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2018.1 - ", 0) > -1))
					{
						VerRevit = "2018";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2018.2 - ", 0) > -1))
					{
						VerRevit = "2018";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2018.3 - ", 0) > -1))
					{
						VerRevit = "2018";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.0 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.1 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.2 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.3 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.4 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.5 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.6 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.7 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.8 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2019.9 - ", 0) > -1))
					{
						VerRevit = "2019";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.0 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.1 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.2 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.3 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.4 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.5 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.6 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.7 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.8 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2020.9 - ", 0) > -1))
					{
						VerRevit = "2020";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.0 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.1 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.2 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.3 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.4 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.5 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.6 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.7 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.8 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2021.9 - ", 0) > -1))
					{
						VerRevit = "2021";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.0 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.1 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.2 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.3 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.4 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.5 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.6 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.7 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.8 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2022.9 - ", 0) > -1))
					{
						VerRevit = "2022";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.0 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.1 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.2 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.3 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.4 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.5 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.6 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.7 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.8 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2023.9 - ", 0) > -1))
					{
						VerRevit = "2023";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.0 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.1 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.2 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.3 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.4 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.5 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.6 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.7 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.8 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2024.9 - ", 0) > -1))
					{
						VerRevit = "2024";
					}
					// 2025 is the newest year tested. A title showing only a later year leaves
					// VerRevit empty and leads to the message below.
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.0 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.1 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.2 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.3 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.4 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.5 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.6 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.7 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.8 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
					if (unchecked(stringBuilder.ToString().IndexOf(" 2025.9 - ", 0) > -1))
					{
						VerRevit = "2025";
					}
				}
				// No year was found from either the API or the title, so the caller gets 0 after
				// the user is told which window was rejected.
				if (VerRevit == "")
				{
					// The message shows the title up to its first "-". A title without "-" makes
					// this Substring throw, and no handler in this method catches it.
					MessageBox.Show(cl.Str(306) + Environment.NewLine + Environment.NewLine + stringBuilder.ToString().Substring(0, stringBuilder.ToString().IndexOf("-")) + Environment.NewLine + Environment.NewLine + Kernel_Lingua.cl.Str(307), Kernel_Lingua.cl.Str(100), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return 0;
				}
				// Converting the handle to a string and back returns the same int value.
				return Convert.ToInt32(result.ToString());
			}
			// Reached when the foreground window has no title or its title lacks "Revit"; VerRevit
			// keeps its previous value.
			return 0;
		}
	}
}
