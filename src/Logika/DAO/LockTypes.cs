/*
 * Lock document kinds, numbered explicitly from 1, so 0 names none.
 */
using System.Windows.Forms;

namespace magazyn.Logika.DAO
{
    public enum LockTypes { WarehouseTransferDocument = 1, Order = 2, Invoice = 3, PaymentDocuments = 4, CustomDocuments = 5, CashDocuments = 6 }
}
