/*
 * Maps a few table names to the column that identifies their rows, with name constants for the
 * stock movement tables.
 */
using System;
using magazyn.Commons.Utils;

namespace magazyn
{
    namespace Logika.DbUtils
    {
        public class DbHelper
        {
            public const string RuchMagazynowy = "RuchMagazynowy";
            public const string IDRuchuMagazynowego = "IDRuchuMagazynowego";
            public const string ElementRuchuMagazynowego = "ElementRuchuMagazynowego";
            public const string IDElementuRuchuMagazynowego = "IDElementuRuchuMagazynowego";

            /// <summary>
            /// Zwraca nazwę kolumny ID identyfikującą WIERSZ w danej tabeli.
            /// </summary>
            public static string GetIDColumnNameForTable(string table)
            {
                // Comparisons ignore case, so "towar" or "TOWAR" give "IDTowaru"; any table not
                // listed throws instead of returning a name.
                if (string.Compare("Towar", table, true) == 0)
                {
                    return "IDTowaru";
                }
                if (string.Compare(ElementRuchuMagazynowego, table, true) == 0)
                {
                    return IDElementuRuchuMagazynowego;
                }
                if (string.Compare(RuchMagazynowy, table, true) == 0)
                {
                    return IDRuchuMagazynowego;
                }
                throw new Exception("Unknown ID column for table: " + table);

            }

        }
    }
}
