using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Whether the database is local, remote, or served by this machine.
    /// </summary>
    public enum NetworkSettingsModes { LocalDB, Client, Server }
}
