/*
 * Two database file kinds. ROWS is 0, so it is the enum's default value.
 */
namespace magazyn.Logika.DbUtils
{
    public enum DbFileTypes : int
    {
        LOGS = 1, ROWS = 0
    }
}
