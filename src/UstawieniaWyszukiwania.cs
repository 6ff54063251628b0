/*
 * Holds search filter settings as mutable static fields, so every form that reads or writes them
 * shares one set of values for the life of the process.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using magazyn.Logika.DAO;

namespace magazyn
{
    public static class UstawieniaWyszukiwania
    {
        public static string Nazwa = "";
        public static string KodKreskowy = "";
        public static string Stan = "0";
        public static int OperatorIndex = 0;
        /// <summary>
        /// Both group fields start at -1, while OperatorIndex starts at 0.
        /// </summary>
        public static int GrupaIndex = -1;
        public static int GrupaID = -1;
        public static bool Minimum = false, Maksimum = false, Towary = true, Uslugi = true, Archiwum = false, SzukajWszedzie = false;
        public static int PrzesuniecieMMz, PrzesuniecieMMdo;
        public static bool DocsFromCurrentYear = false, DocsFromCurrentMonth = false;
    }

    
}
