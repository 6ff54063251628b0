/*
 * Blockade modes where None is -1, so the default value 0 means Days.
 */
namespace magazyn.Logika.Model.Documents
{
    public enum BlockadeDocumentTypes
    {
        None = -1,
        Days = 0,
        DayOfMonth = 1
    }
}
