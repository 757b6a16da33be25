// The host's part: the commands of ElvoLor.dll, found by their CommandMethod mark as AutoCAD
// finds them when it loads the add-in, and run on the user's pick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace AutoCADHost
{
    public static class Comandi
    {
        /// <summary>
        /// The add-in's commands by name, in the order the add-in declares them.
        /// </summary>
        public static Dictionary<string, MethodInfo> Elenco()
        {
            Dictionary<string, MethodInfo> Elenco = new Dictionary<string, MethodInfo>();
            foreach (Type Tipo in Assembly.Load("ElvoLor").GetTypes())
            {
                foreach (MethodInfo Metodo in Tipo.GetMethods())
                {
                    // Methods whose signature names WPF types can't be inspected under Mono; none
                    // of them is a command.
                    try
                    {
                        CommandMethodAttribute Comando = Metodo.GetCustomAttribute<CommandMethodAttribute>();
                        if (Comando != null)
                        {
                            Elenco[Comando.GlobalName] = Metodo;
                        }
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }
            }
            return Elenco;
        }

        /// <summary>
        /// Runs the command on the active drawing; Selezione is what the user picks at its prompt.
        /// </summary>
        public static void Esegui(string Nome, IEnumerable<ObjectId> Selezione)
        {
            Autodesk.AutoCAD.EditorInput.Editor Editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Editor.Selezione.Clear();
            Editor.Selezione.AddRange(Selezione);
            MethodInfo Metodo = Elenco()[Nome];
            try
            {
                Metodo.Invoke(Metodo.IsStatic ? null : Activator.CreateInstance(Metodo.DeclaringType), null);
            }
            catch (TargetInvocationException Errore)
            {
                ExceptionDispatchInfo.Capture(Errore.InnerException).Throw();
            }
        }
    }
}
