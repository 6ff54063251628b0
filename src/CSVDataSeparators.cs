/*
 * Choices of CSV field separator, numbered 0 to 2, each with a Polish display label from
 * LocalizedDescription.
 */
using magazyn.Logika.DAO;

namespace magazyn
{
    public enum CSVDataSeparators 
    { 
        [Commons.Attributes.LocalizedDescription(" , (przecinek)")]
        Comma = 0, 

        [Commons.Attributes.LocalizedDescription(" ; (średnik)")]
        Semicolon = 1, 

        [Commons.Attributes.LocalizedDescription(" TAB (tabulator)")]
        Tab = 2 
    }
}
