using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Whether the database is local, remote, or served by this machine.
    /// </summary>
    public enum NetworkSettingsModes
    {
        /// <summary>
        /// Wykrywana kiedy połączenie jest do lokalnej, jednostanowiskowej bazy danych
        /// </summary>
        LocalDB,
        /// <summary>
        /// Program pracuje jako jednostanowiskowy lub jako klient bazy danych
        /// </summary>
        Client,
        /// <summary>
        /// Program pracuje jako server bazy danych
        /// </summary>
        Server,
        /// <summary>
        /// Informacje o rodzaju pracy programu nie zostały odczytane
        /// </summary>
        Unknown
    }
}
