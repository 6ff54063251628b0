/*
 * Keeps the value from KA.OdczytKoduAktywacyjnego in SetUp and hands it back to
 * KA.ZapisKoduAktywacyjnego in TearDown, as testLicence does, around a single call to
 * Program.testKluczy.
 */
using System.Windows.Forms;

namespace magazyn.Tests
{
    class testLicenceOld : Tests.Base.GUITestCase
    {
        string staryKod;

        public override void SetUp()
        {
            staryKod = KA.OdczytKoduAktywacyjnego();
            base.SetUp();
        }
        public override void TearDown()
        {
            KA.ZapisKoduAktywacyjnego(staryKod);
            base.TearDown();
        }

        public override void Test()
        {
            Program.testKluczy();
        }
    }
}
