/*
 * Export formats numbered from 1, so the default 0 names no member.
 */
namespace magazyn.GridToolbar.Generators
{
    public enum XLSGeneratorTypes { XLS = 1, CSV = 2, OLDDB_XLS = 3, XLSX = 4 }
}
