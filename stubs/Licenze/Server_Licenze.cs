// Stand-in for the licence servers (host programs of the vendor, not rebuilt): the FTP licence folder
// (Form_Licenze.ftp) and the DEI sign-in portal (GestioneElvoLor.Verifica_Credenziali_Dei). It listens on
// this machine only and refuses every request: the FTP server answers 530 to every login, the portal answers
// every login, logout and keepalive with valid 2 and a refusal naming the user it was sent. The program is
// pointed at it through the registry values "Indirizzo server licenze" (Indirizzo_Ftp) and
// "Indirizzo portale DEI" (Indirizzo_Dei) under HKCU\Software\ElvoLor\ElvoLor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Licenze
{
    public class Server_Licenze : IDisposable
    {
        private const string Radice_Dei = "/api-revit/";
        private readonly TcpListener Ftp = new TcpListener(IPAddress.Loopback, 0);
        private readonly TcpListener Dei = new TcpListener(IPAddress.Loopback, 0);

        private readonly List<string> Richieste = new List<string>();

        public string Indirizzo_Ftp => "127.0.0.1:" + ((IPEndPoint)Ftp.LocalEndpoint).Port;
        public string Indirizzo_Dei => "http://127.0.0.1:" + ((IPEndPoint)Dei.LocalEndpoint).Port + Radice_Dei;

        public Server_Licenze()
        {
            Ftp.Start();
            Dei.Start();
            new Thread(() => Ascolta(Ftp, Servi_Ftp)) { IsBackground = true }.Start();
            new Thread(() => Ascolta(Dei, Servi_Dei)) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Ftp.Stop();
            Dei.Stop();
        }

        // Each line received, "FTP <command>" or "DEI <action> <decoded request>", in order.
        public string[] Ricevute()
        {
            lock (Richieste)
            {
                return Richieste.ToArray();
            }
        }

        private void Registra(string Riga)
        {
            lock (Richieste)
            {
                Richieste.Add(Riga);
            }
        }

        private static void Ascolta(TcpListener Server, Action<StreamReader, Stream> Servi)
        {
            try
            {
                while (true)
                {
                    using (TcpClient Cliente = Server.AcceptTcpClient())
                    {
                        Cliente.ReceiveTimeout = 5000;
                        NetworkStream Flusso = Cliente.GetStream();
                        try
                        {
                            Servi(new StreamReader(Flusso, Encoding.ASCII), Flusso);
                        }
                        catch (Exception)
                        {
                            // A request it can't read is refused by closing the connection.
                        }
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static void Scrivi(Stream Flusso, string Testo)
        {
            byte[] Dati = Encoding.UTF8.GetBytes(Testo);
            Flusso.Write(Dati, 0, Dati.Length);
        }

        private void Servi_Ftp(StreamReader Lettore, Stream Flusso)
        {
            Scrivi(Flusso, "220 Server licenze\r\n");
            string Riga;
            while ((Riga = Lettore.ReadLine()) != null)
            {
                Registra("FTP " + Riga);
                string Comando = Riga.Split(' ')[0].ToUpperInvariant();
                if (Comando == "QUIT")
                {
                    Scrivi(Flusso, "221 Arrivederci\r\n");
                    return;
                }
                Scrivi(Flusso, Comando == "USER" ? "331 Password richiesta\r\n" : "530 Accesso negato\r\n");
            }
        }

        // GET <Radice_Dei><action>/<base64 of fields joined by "$|$">: the third field is the user.
        private void Servi_Dei(StreamReader Lettore, Stream Flusso)
        {
            string[] Richiesta = Lettore.ReadLine().Split(' ');
            while (Lettore.ReadLine() != "")
            {
            }
            string Percorso = Uri.UnescapeDataString(Richiesta[1]).Substring(Radice_Dei.Length);
            string Azione = Percorso.Substring(0, Percorso.IndexOf('/'));
            string Dati = Encoding.UTF8.GetString(Convert.FromBase64String(Percorso.Substring(Azione.Length + 1)));
            Registra("DEI " + Azione + " " + Dati);
            string[] Campi = Dati.Split(new[] { "$|$" }, StringSplitOptions.None);
            string Corpo = "{\"data\":{\"valid\":2,\"message\":\"Utente " + (Campi.Length > 2 ? Campi[2] : "") + " non abilitato\"}}";
            Scrivi(Flusso, "HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + Encoding.UTF8.GetByteCount(Corpo) +
                "\r\nConnection: close\r\n\r\n" + Corpo);
        }
    }
}
