/*
 * Sells one unit 100 times against a starting amount of 100. TearDown is overridden with an empty
 * body, so the base cleanup does not run.
 */
using magazyn.Tests.Base;

namespace magazyn.Tests.GUI
{
    public class testWZplus :GUITestCase
    {
       

        public override void Test()
        {
            int id = AddArticle("Towar", 100, 1, false);

            for (int i = 0; i < 100; i++)
            {
                AddDocumentElement(RRM.Sprzedaz, id, 1, 1);
            }

        }

        public override void TearDown()
        {
        }
    }
}
