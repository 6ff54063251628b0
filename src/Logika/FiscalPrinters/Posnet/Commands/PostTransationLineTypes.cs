/*
 * Holds one member, Number, with the explicit value 30.
 */
namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public enum PostTransationLineTypes : int
    {
        Number = 30
    }
}
