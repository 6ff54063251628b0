/*
 * Import source kinds with explicit int values 1 to 6, so no member is 0.
 */
namespace magazyn.Logika.DataImport
{
    public enum XLSImportTypes : int
    {
        EDR_XLS_OR_XLSX = 1,
        EDR_XLS = 2,
        OLEDB = 3,
        EDR_XLSX = 4,
        CSV = 5,
        TXT = 6
    }

}
