/*
 * Printer link kinds. The values 0, 1 and 4 are not consecutive.
 */
namespace magazyn.Logika.FiscalPrinters.Commons.Connections
{
    public enum FiscalPrinterConnectionTypes : int
    {
        None = 0,
        COM = 1,
        TCP = 4
    }
}
