// Stand-in for PriMus (the estimating program) and its COM document converter. The callers create
// it from its CLSID; where the program is not installed that creation fails, as it does here. An
// instance made directly answers as the program does for an unauthorised caller: it converts and
// closes nothing.
using System.Runtime.InteropServices;

namespace PriMus
{
    [Guid("6FD5DF62-40F1-405F-BF87-CAAB812ABD9C")]
    public class PriMusOLEConverter
    {
        public bool OleSonoAutorizzatoAllUso(string Id_Applicazione, string Chiave)
        {
            return false;
        }

        public bool OleConvertiDocumento(string File_Origine, string File_Destinazione, string Opzioni)
        {
            return false;
        }

        public bool OleChiudiDocumento(string File_Documento, bool Salva, bool Opzione)
        {
            return false;
        }
    }
}
