/*
 * Creates a sales document (RRM.Sprzedaz) in the current warehouse that takes out the whole
 * current stock. Every article with a positive quantity today becomes one element carrying that
 * full quantity. The document is then opened in the main form. The name gets a fresh GUID fragment
 * so repeated runs stay distinct, and nothing is asserted.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using System.Data.SqlClient;

namespace magazyn.Tests
{
    class testFullWZ : Tests.Base.TestCase
    {
        public override void Test()
        {
            EmissionDAO dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int docid = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SetDocumentDate(docid, DateTime.Now);
            dao.SetDocumentName(docid, "WZ - FULL - " + Guid.NewGuid().ToString().Substring(0, 10));

            Dictionary<int, decimal> elements = new Dictionary<int, decimal>();
            using (dbReader reader = new dbReader("select IDTowaru, ilosc FROM dbo.StanyWDniu(getdate()) WHERE IDMagazynu = " + Magazyny.AktualnyMagazyn.Id.ToString()))
            {
                while (reader.Read())
                {
                    int idTowaru = reader.ColumnInt("IDTowaru");
                    decimal ilosc = reader.ColumnDec("ilosc");
                    // Zero and negative quantities are skipped; if the query returned the same
                    // article twice, Dictionary.Add would throw here.
                    if(ilosc > 0)
                        elements.Add(idTowaru, ilosc);
                }
            }
            foreach (var element in elements)
                dao.SaveElement(docid, 0, element.Key, element.Value, 0, "", null);
            Program.g_FormaGlowna.OtworzDokument(docid);

        }
    }
}
