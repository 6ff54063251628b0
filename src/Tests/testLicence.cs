/*
 * Round-trip check over 999 random sets of inputs, since the loop runs i = 1 to 999. The values
 * passed to KA.GenerujKlucz must come back unchanged from the KA read calls made after
 * KA.ZapisKoduAktywacyjnego, and also from KA.DekodujKlucz on the same string. SetUp keeps what
 * KA.OdczytKoduAktywacyjnego returned before the test, and TearDown passes it back to
 * KA.ZapisKoduAktywacyjnego afterwards.
 */
using System;
using System.Diagnostics;

namespace magazyn.Tests
{
    class testLicence : Tests.Base.GUITestCase
    {
        /// <summary>
        /// Value read before the test; TearDown writes it back after the loop.
        /// </summary>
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
            for (int i = 1; i < 1000; i++)
            {
                Random rnd = new Random();
                // Upper bounds are exclusive: the count is 1 to 98, the date comes from
                // KA.Long2Date on 1 to 9998, the product is any non-negative int and the licence
                // code is 1 to 9998.
                int ilosc = rnd.Next(1, 99);
                DateTime data = KA.Long2Date(rnd.Next(1, 9999));
                int produkt = rnd.Next();
                int kodLicencji = rnd.Next(1, 9999);

                string kodAktywacyjny = KA.GenerujKlucz(kodLicencji, produkt, data, ilosc);
                KA.ZapisKoduAktywacyjnego(kodAktywacyjny);
                int odczytanaIlosc = KA.IleLicencjiMaKlucz();
                DateTime odczytanaData = KA.DataZakupuLicencji();
                int odczytanyProdukt = KA.ProduktLicencji();

                Trace.TraceInformation("Wygenerowano kod: " + kodAktywacyjny);

                // Each check throws at the first mismatch, with a message naming the field, so
                // later iterations do not run.
                if (ilosc != odczytanaIlosc)
                    throw new Exception("Błędna ilość stanowisk");
                if (data != odczytanaData)
                    throw new Exception("Błędna data");
                if (produkt != odczytanyProdukt)
                    throw new Exception("Błędny produkt");

                int odczytanyKod;
                int odczytanyProdukt2;
                DateTime odczytanaData2;
                int odczytanaIlosc2;

                // The second path decodes the string directly instead of reading after the write,
                // and its four outputs are compared with the same inputs.
                KA.DekodujKlucz(kodAktywacyjny, out odczytanyKod, out odczytanyProdukt2, out odczytanaData2, out odczytanaIlosc2);

                if (kodLicencji != odczytanyKod)
                    throw new Exception("Błędny kod licencji");
                if (odczytanyProdukt2 != produkt)
                    throw new Exception("Błędny produkt");
                if (ilosc != odczytanaIlosc2)
                    throw new Exception("Błędna ilość stanowisk");
                if (data != odczytanaData2)
                    throw new Exception("Błędna data");


                // The product obtained from the string has to equal the one obtained with no
                // argument after the write.
                if (KA.ProduktLicencji2(kodAktywacyjny) != KA.ProduktLicencji())
                    throw new Exception("Produkty licencji się nie zgadzają");
            }
        }

    }
}
