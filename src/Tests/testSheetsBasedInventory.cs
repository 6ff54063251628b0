/*
 * Builds a stocktaking document from each inventory sheet of the current warehouse and checks the
 * resulting correction against that sheet. For every sheet row from the document list script, it
 * creates an inventory from that single sheet and approves it to obtain a correction. It then runs
 * a check query with the sheet ID and the correction date; returned rows are printed as conflicts,
 * and no rows prints OK. The create and approve times are printed, and the inventory created in
 * each pass is deleted at the end of that pass.
 */
using System;
using magazyn.Tests.Base;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests
{
    class testSheetsBasedInventory : TestCase
    {
        public override void Test()
        {
            int warehouseID = Magazyny.AktualnyMagazyn.Id;
            // The factory is asked for the Remanent DAO, and the result is cast to InventoryDAO,
            // whose inventory, approval and date methods are used below.
            InventoryDAO inventoryDao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);

            System.Console.WriteLine("++++++++++++++++++++++++++++ TEST GENEROWANIA REMANENTU Z ARKUSZY SPISOWYCH ++++++++++++++++++++++++++++");

            // załaduj wszystkie arkusze spisowe z danego magazynu
            using (dbReader reader = new dbReader("RuchMagazynowy.Dokumenty.sql",
                    new System.Data.SqlClient.SqlParameter("@RodzajRuchu", RRM.ArkuszSpisowy.TypeID),
                    new System.Data.SqlClient.SqlParameter("@IDMagazynu", warehouseID)
                ))
            {
                while (reader.Read())
                {
                    int docId = reader.ColumnInt("IDRuchuMagazynowego");
                    String docNr = reader.Column("Numer Dokumentu");
                    System.Console.WriteLine("## TEST dla arkusza: " + docNr);

                    String inventoryDocNr = "REMANENT TESTOWY DLA " + docNr;

                    // Each inventory is built from one sheet only and named after that sheet's
                    // number, so its correction can be compared with that sheet alone.
                    DateTime dt = DateTime.Now;
                    // utwórz remanent
                    int remID = inventoryDao.CreateArticlesSheetsBasedInventory(RRM.Remanent, new int[] { docId }, warehouseID, inventoryDocNr, false);
                    System.Console.WriteLine("Utworzono remanent (ID:" + remID.ToString() + ") w " + (DateTime.Now - dt).TotalMilliseconds.ToString() + " [ms]");
                    dt = DateTime.Now;
                    // Approval yields the correction whose date is passed to the check query, so
                    // it has to come before that check.
                    int correctionId = inventoryDao.ApproveInventory(remID);
                    System.Console.WriteLine("Utworzono korektę (ID:" + correctionId.ToString() + ") z remanentu w " + (DateTime.Now - dt).TotalMilliseconds.ToString() + " [ms]");

                    // pobierz datę korekty
                    DateTime corrDate = inventoryDao.GetDocumentDate(correctionId);
                    // porównaj stany na arkuszu ze stanami na korekcie
                    using (dbReader reader2 = new dbReader("Tests.CheckStateWithSheet.sql",
                                        new System.Data.SqlClient.SqlParameter("@IDArkusza", docId),
                                        new System.Data.SqlClient.SqlParameter("@DataKorekty", corrDate)))
                    {
                        // The first Read chooses between the conflict listing and OK; the do-while
                        // prints that already-read row before reading on, so no conflicting row is
                        // skipped.
                        if (reader2.Read())
                        {
                            System.Console.WriteLine(" + FAILED + Znaleziono konfliktowe wiersze: ");
                            System.Console.WriteLine("IDTowaru | Nazwa | Ilosc");
                            System.Console.WriteLine("----------------");
                            do
                            {
                                System.Console.WriteLine(
                                    reader2.ColumnInt("IDTowaru").ToString() + " | "
                                    + reader2.ColumnDec("Ilosc").ToString() + " | "
                                    + reader2.Column("Nazwa"));
                            } while (reader2.Read());
                        }
                        else
                        {
                            System.Console.WriteLine(" + OK + ");
                        }
                    }
                    System.Console.WriteLine("Usuwam remanent " + inventoryDocNr);
                    db.SqlNonQuery("RuchMagazynowy.Delete.sql", new System.Data.SqlClient.SqlParameter("@IDRuchuMagazynowego", remID));
                }
                
            }
        }
    }
}
