/*
 * Holds one library entry: its article, its amount, and the identifiers of the entry and its
 * library.
 */
using magazyn.Logika.Model;
using magazyn;

namespace magazyn.Logika.Model
{
    public class LibraryElement
    {
        /// <summary>
        /// Both identifiers start at -1 until a caller sets them, while the article identifier and
        /// the amount start at 0.
        /// </summary>
        private int m_libraryID = -1;
        private int m_ID = -1;
        private int m_articleID;
        private decimal m_amount;

        public int LibraryID
        {
            get { return m_libraryID; }
            set { m_libraryID = value; }
        }
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public int ArticleID
        {
            get { return m_articleID; }
            set { m_articleID = value; }
        }
        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }
    }
}
