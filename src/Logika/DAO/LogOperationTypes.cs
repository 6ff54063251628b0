/*
 * Logged operations: Create is 0, Modify 1, Delete 2, Custom 100.
 */
using System.Windows.Forms;

namespace magazyn.Logika.DAO
{
    public enum LogOperationTypes { Create, Modify, Delete, Custom = 100 }
}
