/*
 * FIFO is 0 and LIFO 1, then LOCPRIO is 3; value 2 is unassigned and EXPIRE is 4.
 */
using System.Windows.Forms;

namespace magazyn.Logika.DAO
{
    public enum CalculatingMode
    {
        FIFO, LIFO,
        /// <summary>Położenie priorytetowe</summary>
        LOCPRIO = 3,
        /// <summary>Data ważności</summary>
        EXPIRE
    }
}
