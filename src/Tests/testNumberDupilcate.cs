/*
 * Races two threads to generate an invoice (RRM.Faktura) from the same sales document under one
 * shared number. The test then checks that the Invoices table holds at most one invoice with that
 * number. Both threads block on a ManualResetEvent until Test signals it, then Test polls a shared
 * finished counter. Each thread stages the WZ id in dbo.Parameters under a new GUID and runs the
 * GenerateInvoiceFromWZ procedure with the shared number, removing the staged rows in finally. A
 * DocumentNumberDuplicateException counts as the expected refusal; any other exception is stored
 * and rethrown by Test.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using System.Threading;
using System.Data.SqlClient;
using System.Data;

namespace magazyn.Tests
{
    class testNumberDupilcate : Tests.Base.GUITestCase
    {
        InvoiceDAO m_dao = new InvoiceDAO();
        /// <summary>
        /// The same value is passed by both threads, which is what makes them compete; the GUID
        /// part keeps it distinct from earlier runs so their invoices do not inflate the count.
        /// </summary>
        string m_documentNumber;
        /// <summary>
        /// Created unsignaled in SetUp. Once set, a ManualResetEvent stays signaled, so a thread
        /// that reaches WaitOne after Set still passes through.
        /// </summary>
        private ManualResetEvent m_resetEvent;
        /// <summary>
        /// Each thread increments it once in its finally block; Test waits until it reaches 2.
        /// </summary>
        int m_finishedCount;
        /// <summary>
        /// Holds an exception other than the duplicate refusal from either thread; null after both
        /// finish means each created an invoice or was refused.
        /// </summary>
        Exception m_exception;

        public override void SetUp()
        {
            base.SetUp();
            m_resetEvent = new ManualResetEvent(false);
        }

        public override void Test()
        {
            // Reset before any thread starts, so a leftover count or error from an earlier run
            // cannot end the wait early or fail this one.
            m_finishedCount = 0;
            m_exception = null;
            m_documentNumber = "FV_Test_" + Guid.NewGuid().ToString().Substring(0, 20);
            int articleid = this.AddArticle("Towar_", 12, 12, false, null);
            // The id returned for the sales document element becomes the single WZ id that both
            // threads pass to the procedure.
            int wz = this.AddDocumentElement(RRM.Sprzedaz, articleid, 5, 12, null);

            Thread t1 = new Thread(GenerateDocumentThread);
            Thread t2 = new Thread(GenerateDocumentThread);
            // The id goes in as the object argument of the thread start and is unboxed with (int)
            // in GenerateDocumentThread.
            t1.Start(wz);
            t2.Start(wz);
            // Released only after both threads are started, so the two procedure calls start as
            // close together as the scheduler allows.
            m_resetEvent.Set();

            // Polls every 100 ms until both finally blocks have run, whatever happened in the
            // threads.
            while (m_finishedCount < 2)
                System.Threading.Thread.Sleep(100);

            if (m_exception != null)
                throw m_exception;
            
            // Zero or one invoice with the number passes; two means both threads got past the
            // number check.
            int ile = db.SqlIntQ("SELECT COUNT(*) FROM Invoices WHERE Number = @Num", 
                new SqlParameter("@Num", m_documentNumber));
            if (ile > 1)
                throw new Exception("Wykryto faktury ze zduplikowanym numerem.");
        }

        /// <summary>
        /// Worker body for one thread. It waits for the shared signal, generates an invoice from
        /// the WZ and records the outcome in the shared fields instead of letting an exception
        /// escape the thread.
        /// </summary>
        private void GenerateDocumentThread(object objWZ)
        {
            try
            {
                m_resetEvent.WaitOne();
                System.Diagnostics.Trace.TraceInformation("Wątek się obudził.");
                int foundID = GenerateInvoiceFromWZ(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, new int[] { (int)objWZ });
                // GenerateInvoiceFromWZ returns -1 only when the algorithm dialog is cancelled;
                // that case is reported here with the text of db.LastError.
                if (foundID == -1)
                    throw new Exception(db.LastError);                
                m_documents.Add(new Logika.Model.Documents.DocumentID(foundID, RRM.Faktura));
            }
            catch (DocumentNumberDuplicateException)
            {
                // The expected outcome for the thread that loses the race, so nothing is stored in
                // m_exception.
                System.Diagnostics.Trace.TraceInformation("Procedura nie pozwoliła na utworzenie zduplikowanej faktury.");
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError("Wyjątek przy tworzeniu zduplikowanej faktury: " + e.Message);
                m_exception = e;
            }
            finally
            {
                // Inside finally, so the counter also advances when the thread throws; without it,
                // Test would never see 2.
                Interlocked.Increment(ref m_finishedCount);
            }
        }

        /// <summary>
        /// Generuje fakturę na postawie WZ
        /// </summary>
        /// <param name="invoiceType">Rodzaj faktury (FV, FVVAT, PAR, RACH)</param>
        private int GenerateInvoiceFromWZ(RRM invoiceType, int warehouseID, int userID, int[] aWZ)
        {
            // Rejects a missing or empty WZ list before any setting is read or anything is
            // written.
            if (aWZ == null || aWZ.Length == 0)
                throw new ArgumentException("aWZ");

            // Declared outside try so finally can tell whether parameters were staged; a return
            // before staging leaves it null and nothing is deleted.
            string guid = null;
            try
            {
                InvoiceAlgorithms algorytm = Ustawienia.GetInvoiceAlgorithm(invoiceType.IsSalesRecord());
                // When the setting asks per document, a dialog picks the algorithm; cancelling it
                // returns -1 without calling the procedure.
                if (algorytm == InvoiceAlgorithms.Question)
                {
                    Forms.Utils.frmSelectFVAlgorithm frm = new Forms.Utils.frmSelectFVAlgorithm();
                    if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return -1;
                    algorytm = frm.Algorithm;
                }

                bool groupArticles = false; // Defaultowo nie grupujemy towarów w obrębie faktury
                int foundID = 0; // W tej zmiennej jest zwracane ID nowego dokumentu

                //Skopiowanie parametrów do bazy
                guid = CopyParametersToDB(aWZ);

                bool useCurrencies = Ustawienia.UseCurrenciesOnInvoicesAndOrders;

                // Nie używa się walut dla paragonów i rachunków sprzedaży
                if (Logika.Helpers.DocHlpr.IsReceiptType(invoiceType))
                    useCurrencies = false; 

                //Dodatkowo parametr Out z foundID
                SqlParameter pFoundID = new SqlParameter("@DocumentID", foundID);
                // InputOutput, so the procedure receives the initial 0 and writes the new document
                // id back into Value.
                pFoundID.Direction = System.Data.ParameterDirection.InputOutput;

                // Always the test's shared number, unlike a generated one, so both threads ask for
                // the same number.
                string number = m_documentNumber;
                if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateInvoiceFromWZ] @InvoiceType,@Number,@WarehouseID,@UserID,@Algorithm,@GUID,NULL,@DocumentID OUTPUT,@UseCurrencies, @GroupArticles, 0, 0, 0",
                    new SqlParameter("@InvoiceType", invoiceType),
                    new SqlParameter("@Number", number),
                    new SqlParameter("@WarehouseID", warehouseID),
                    new SqlParameter("@UserID", userID),
                    new SqlParameter("@Algorithm", algorytm),
                    new SqlParameter("@GUID", guid),
                    new SqlParameter("@GroupArticles", groupArticles),
                    new SqlParameter("@UseCurrencies", useCurrencies),
                    pFoundID))
                {
                    // A failed call with error code 2 becomes DocumentNumberDuplicateException,
                    // which the thread treats as the expected refusal; any other failure becomes a
                    // plain Exception carrying db.LastError.
                    if (db.LastErrorCode == 2)
                        throw new DocumentNumberDuplicateException(db.LastError);
                    throw new Exception(db.LastError);
                }
                // Zwracamy ID nowego dokumentu
                if (pFoundID.Value is int)
                    return (int)pFoundID.Value;
                else
                    throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateInvoiceFromWZ]: " + pFoundID.Value);
            }
            finally
            {
                // Runs on success, on failure and on the cancel return, so staged rows for this
                // GUID are removed on every exit after staging.
                if (guid != null)
                    ClearParametersTable(guid);
            }
        }

        /// <summary>
        /// Stages the map in dbo.Parameters as one row per entry, all tagged with one fresh GUID,
        /// and returns that GUID; a null or empty map writes nothing and returns null. Example:
        /// {42: 0} writes one row (guid, 42, 0).
        /// </summary>
        protected string CopyParametersToDB(Dictionary<int, decimal> map)
        {
            if (map == null || map.Count == 0)
                return null;

            //Zwracamy unikalny identyfikator używany do pobierania danych z serwera;
            string guid = Guid.NewGuid().ToString();

            //przygotowanie tabeli z parametrami
            using (System.Data.DataTable table = new System.Data.DataTable("Parameters"))
            {
                //Dodanie kolumn
                table.Columns.Add("GUID", typeof(string));
                // The key becomes IntParam and the value DecParam, in the column order used when
                // rows are added.
                table.Columns.Add("IntParam", typeof(int));
                table.Columns.Add("DecParam", typeof(decimal));
                //Dodanie wierszy
                foreach (var element in map)
                    table.Rows.Add(guid, element.Key, element.Value);

                using (SqlConnection con = db.GetConnection())
                {
                    using (SqlBulkCopy copy = new SqlBulkCopy(con))
                    {
                        // Explicit mappings match source and destination columns by name; without
                        // them SqlBulkCopy maps by ordinal position.
                        copy.DestinationTableName = "dbo.Parameters";
                        copy.ColumnMappings.Add("GUID", "GUID");
                        copy.ColumnMappings.Add("IntParam", "IntParam");
                        copy.ColumnMappings.Add("DecParam", "DecParam");
                        copy.WriteToServer(table);
                    }
                }
            }
            // The caller passes this GUID to the procedure to find its rows and later to
            // ClearParametersTable to delete them.
            return guid;
        }

        protected void ClearParametersTable(string guid)
        {
            // A null or empty GUID means nothing was staged, so no DELETE is issued.
            if (!String.IsNullOrEmpty(guid))
            {
                db.SqlNonQueryQ("DELETE FROM dbo.Parameters WHERE GUID = @GUID",
                    new SqlParameter("@GUID", guid)
                    );
            }
        }

        /// <summary>
        /// Turns a list of ids into a map with decimal 0 for each. Indexer assignment collapses
        /// repeated ids into one entry instead of throwing as Add would, so [5, 5, 7] stages two
        /// rows.
        /// </summary>
        protected string CopyParametersToDB(IEnumerable<int> intParams)
        {
            Dictionary<int, decimal> map = new Dictionary<int, decimal>();
            foreach (var id in intParams)
                map[id] = 0;
            return CopyParametersToDB(map);
        }

    }
}
