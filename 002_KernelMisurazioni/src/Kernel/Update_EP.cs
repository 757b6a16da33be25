using System;

namespace Update_EP
{
    /// <summary>
    /// Reads an Excel price list into Prg_Path\Tmp.Xml for Form_UpdateEp.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Items read by the last Listino call: 0 when the list is empty, -1 on failure.
        /// </summary>
        public static long VociEp888 = 0;

        public static void Listino(string Nfile)
        {
            throw new NotImplementedException();
        }
    }
}
