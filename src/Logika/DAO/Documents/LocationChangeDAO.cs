/*
 * Reuses ArticleShiftDAO unchanged; the subclass adds or overrides no members.
 */
namespace magazyn.Logika.DAO.Documents
{
    internal class LocationChangeDAO : ArticleShiftDAO
    {
    }
}
