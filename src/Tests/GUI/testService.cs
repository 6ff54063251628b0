/*
 * Puts an article created with its last flag set to true on sale, delivery, internal issue and
 * internal receipt documents; no amount is checked.
 */
using magazyn.Tests.Base;

namespace magazyn.Tests.GUI
{
    public class testService : GUITestCase
    {
        public override void Test()
        {
            int id = AddArticle("Usluga", 0, 0, true);
            AddDocumentElement(RRM.Sprzedaz, id, 3, 0);
            AddDocumentElement(RRM.Dostawa, id, 1, 0);
            AddDocumentElement(RRM.RozchodWewnetrzny, id, 7, 0);
            AddDocumentElement(RRM.PrzychodWewnetrzny, id, 4, 0);

        }
    }
}
