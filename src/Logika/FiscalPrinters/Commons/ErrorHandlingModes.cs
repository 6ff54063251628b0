/*
 * Bit 0 set means the error is not printed, and bit 1 set means a status is returned.
 */
namespace magazyn.Logika.FiscalPrinters.Commons
{
    public enum ErrorHandlingModes : int
    {
        PrintError = 0,
        DontPrintError = 1,
        PrintErrorAndReturnStatus = 2,
        DontPrintErrorAndReturnStatus = 3
    }
}
