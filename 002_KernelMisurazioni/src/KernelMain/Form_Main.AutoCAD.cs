using System;

namespace KernelMain
{
    public partial class Form_Main
    {
        public static void CreaEtichetta(string Handle, double X, double Y)
        {
            throw new NotImplementedException();
        }
    }
}
