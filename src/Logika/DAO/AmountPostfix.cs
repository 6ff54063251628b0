/*
 * Pairs a column name with a display label, both defaulting to empty.
 */
namespace magazyn.Logika.DAO
{
    class AmountPostfix
    {
        public string Column = "";
        public string Label = "";
    }
}
