/*
 * Precision categories: Price, Sum, Amount, Invoice, then Custom last.
 */
namespace magazyn.Controls
{
    public enum PrecisionTypes { Price, Sum, Amount, Invoice, Custom }
}
