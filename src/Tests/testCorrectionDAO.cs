/*
 * Creates a correction document in the current warehouse for the current user and saves one
 * element for article 6 with quantity 10 and price 5, passing a two-entry map whose quantities add
 * up to that 10; nothing is checked or deleted afterwards.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests
{
    class testCorrectionDAO : Tests.Base.TestCase
    {
        public override void Test()
        {
            CorrectionDAO dao = (CorrectionDAO)DocumentDAOFactory.CreateDAO(RRM.Korekta);
            Console.WriteLine("Test dodawania elementów remanentu");
            int id = dao.CreateDocument(RRM.Korekta, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Console.WriteLine("Utworzono dokument o ID: " + id.ToString());
            Dictionary<int, decimal> map = new Dictionary<int, decimal>();
            map.Add(1100, new decimal(4));
            map.Add(1101, new decimal(6));
            dao.SaveElement(id, 0, 6, new decimal(10), new decimal(5), "", map);
        }
    }
}
