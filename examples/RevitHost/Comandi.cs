// The host's part: the command classes of ElvoLor.dll, loaded from the install folder and found by
// full name as a ribbon button names its class, run on the user's selection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Comandi
    {
        /// <summary>
        /// ElvoLor.dll from this program's folder (the install folder), loaded once.
        /// </summary>
        public static Assembly Add_In()
        {
            Assembly Caricato = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "ElvoLor");
            return Caricato ?? Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Comandi).Assembly.Location), "ElvoLor.dll"));
        }

        /// <summary>
        /// The IExternalCommand classes of the add-in, in the order it declares them.
        /// </summary>
        public static Type[] Elenco()
        {
            Type[] Tipi;
            try
            {
                Tipi = Add_In().GetTypes();
            }
            catch (ReflectionTypeLoadException Errore)
            {
                // Types built on WPF can't load under Mono; none of them is a command.
                Tipi = Errore.Types.Where(t => t != null).ToArray();
            }
            return Tipi.Where(t => t.IsClass && !t.IsAbstract && typeof(IExternalCommand).IsAssignableFrom(t)).ToArray();
        }

        /// <summary>
        /// What the host does when a ribbon button of class Nome_Comando is pressed: the user's selection
        /// set, a new instance of the class, Execute with the command data.
        /// </summary>
        public static Result Esegui(string Nome_Comando, UIApplication App, ICollection<ElementId> Selezione, ref string Messaggio)
        {
            App.ActiveUIDocument.Selection.SetElementIds(Selezione ?? new List<ElementId>());
            IExternalCommand Comando = (IExternalCommand)Activator.CreateInstance(Add_In().GetType(Nome_Comando, true));
            return Comando.Execute(new ExternalCommandData(App), ref Messaggio, new ElementSet());
        }
    }
}
