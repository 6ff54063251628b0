/*
 * Access to rows by integer id: read a column, update it, or select a value from a named table by
 * id column. UpdateSafe returns a bool while Update returns nothing. The Select methods differ
 * only in return type: object, DateTime, decimal, int or string.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Logika.DAO
{
    public interface IBaseDAO
    {
        object GetColumnValue(int id, string column);
        bool UpdateSafe(int id, string column, object value);
        void Update(int id, string column, object value);
        void UpdateElement(int id, string column, object value);
        object Select(string table, string column, string idColumn, int id);
        DateTime SelectDate(string table, string column, string idColumn, int id);
        decimal SelectDec(string table, string column, string idColumn, int id);
        int SelectInt(string table, string column, string idColumn, int id);
        string SelectString(string table, string column, string idColumn, int id);
    }
}
