using System;
using System.Globalization;
using System.Threading;
using KernelDichiarazioni;

namespace ElvoLor.Tests
{
    // The licence area as the program joins it: the Kernel in the install folder with its language table, the
    // licence servers pointed (registry settings) at the stand-in on this machine.
    internal sealed class Licenza_Aiuto : IDisposable
    {
        public readonly Licenze.Server_Licenze Server = new Licenze.Server_Licenze();

        public Licenza_Aiuto()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            RRD.SetPrgPath();
            Kernel_Lingua.cl.Assegnazione_Matrici_Lingue();
            Dichiarazioni_Globali.RkParametri.SetValue("Indirizzo server licenze", Server.Indirizzo_Ftp);
            Dichiarazioni_Globali.RkParametri.SetValue("Indirizzo portale DEI", Server.Indirizzo_Dei);
        }

        // The settings stay on this machine; the DEI state and credentials a test leaves are cleared so that no later
        // shutdown signs out to a stopped server.
        public void Dispose()
        {
            Server.Dispose();
            Dichiarazioni_Globali.Stato_Validità_Licenza = "";
            Gestione_Attivazione_DEI.GestioneElvoLor.User_Dei_Ori = "";
            Gestione_Attivazione_DEI.GestioneElvoLor.Password_Dei_Ori = "";
        }
    }
}
