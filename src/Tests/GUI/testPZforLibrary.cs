/*
 * Checks that delivering a library raises the amount of each article bundled in it.
 */
using magazyn.Tests.Base;

namespace magazyn.Tests.GUI
{
    public class testPZforLibrary : GUITestCase
    {
        private int m_libraryID = -1;

        public override void Test()
        {
            int cenaBiblioteki = 2;
            int id1 = AddArticle("Towar1", 2, 1, false);
            int id2 = AddArticle("Towar2", 3, 5, false);
            m_libraryID = CreateLibrary(new int[] { id1, id2 }, cenaBiblioteki);
            // The library is passed as its negated ID, 3 units. Towar1 is expected at 2 + 3 × 2 =
            // 8 and Towar2 at 3 + 3 × 2 = 9.
            AddDocumentElement(RRM.Dostawa, -m_libraryID, 3, 2);
            CheckAmount(id1, 2 + 3 * cenaBiblioteki);
            CheckAmount(id2, 3 + 3 * cenaBiblioteki);
        }
    }
}
