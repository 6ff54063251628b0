/*
 * Complex status document kinds: Invoice, Order and RentalDocument, 0 to 2.
 */
using System.Windows.Forms;

namespace magazyn.Forms.Documents
{
    public enum ComplexStatusTypes { Invoice, Order, RentalDocument }
}
