/*
 * Serial number stock relation: None, Present or NotPresent, 0 to 2.
 */
using System.Windows.Forms;

namespace magazyn.Logika.DAO
{
    public enum SerialNumberStockRelation { None, Present, NotPresent }
}
