using System.Collections.Generic;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Accelerators
{
    /// <summary>
    /// Skróty do najczęściej czytanych danych dokumentów (DAO typu dokumentu).
    /// </summary>
    public static class doc
    {
        /// <summary>
        /// Numery dokumentów danego typu o podanych ID, rozdzielone przecinkami.
        /// </summary>
        public static string IDsToStr(List<int> docIDs, RRM type)
        {
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(type);
            List<string> numbers = new List<string>();
            foreach (int id in docIDs)
                numbers.Add(dao.GetNumber(id));
            return ListHelper.ToString(numbers, ", ");
        }
    }
}
