/*
 * Finds articles in the current warehouse whose serial numbers disagree with stock or with
 * deliveries, lists them for the user and, on consent, builds a zeroing correction for them.
 * Execute drives the flow: two SQL scripts supply article IDs, a grid dialog shows them, then
 * CreateCorrection stages the IDs in the database under a GUID, creates and numbers the document,
 * fills it with a script and the new document is opened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Forms.Utils;
using magazyn.Commons.Utils;

using magazyn.Dedicated.Base;

namespace magazyn.Dedicated.Commons
{
    /// <summary>
    /// Wykrywanie zaistniałych niezgodności na stanie w zakresie numerów seryjnych
    /// </summary>
    class RepairSNDedicatedProcedure : magazyn.Dedicated.Base.DedicatedProcedure
    {
        #region Konstruktor
        /// <summary>
        /// Konstruktor procedury
        /// </summary>
        public RepairSNDedicatedProcedure(frmMain mainForm) : base(mainForm)
        {
            // Every later query reads Magazyny.AktualnyMagazyn.Id, so construction fails early
            // when no warehouse is open instead of failing later inside Execute.
            if (Magazyny.AktualnyMagazyn == null)
                throw new Logika.Exceptions.LMNoWarehouseOpenedException();
        }

        #endregion Konstruktor

        #region Public methods
        /// <summary>
        /// Szuka numerów seryjnych dla artykułów wykrytych niezgodnych
        /// i tworzy korektę zerującą dla tych artykułów
        /// </summary>
        public override bool Execute()
        {
            try
            {
                // Both checks run their queries synchronously, so the wait cursor stays until both
                // lists are back.
                this.FrmMain.Cursor = Cursors.WaitCursor;

                List<int> snStockMismatchItemsId = this.GetSerialsStockMismatchItems();
                List<int> deliveryToSerialMismatchItemsId = this.GetDeliveryToSerialMismatchItems();

                // Reset before any dialog so the user does not answer under a wait cursor; the
                // finally block repeats it for the exception path.
                this.FrmMain.Cursor = Cursors.Default;
                
                // The dialog appears only when either check found something; with none, an info
                // message is shown and the method returns true.
                if (deliveryToSerialMismatchItemsId.Count + snStockMismatchItemsId.Count > 0)
                {
                    DataTable list = new DataTable();
                    list.Columns.Add("Towar");
                    list.Columns.Add("Opis błędu");

                    // One row per ID, so an article found by both checks appears twice, once per
                    // error description.
                    foreach (int id in snStockMismatchItemsId)
                    {
                        list.Rows.Add(
                            ArticlesDAO.Instance.GetArticleName(id),
                            T.R("Nieprawidłowy stan")
                        );
                    }

                    foreach (int id in deliveryToSerialMismatchItemsId)
                    {
                        list.Rows.Add(
                            ArticlesDAO.Instance.GetArticleName(id),
                            T.R("Niezgodne dostawy")
                        );
                    }

                    // Any answer other than Yes changes nothing and returns false.
                    if (MsgBoxDgv.ShowQuestion(
                        T.R("Wykryto nieprawidłowości dotyczące numerów seryjnych poniższych towarów. " +
                            "Zaleca się utworzenie korekty zerującej dla tych towarów " +
                            "a następnie utworzenie korekty która doda na stan prawidłową ilość numerów seryjnych. " +
                            "Czy chcesz teraz utworzyć korektę zerującą dla poniższych towarów?"),
                            list
                        ) == DialogResult.Yes)
                    {
                        // The delivery list is appended to the stock list, and the combined list
                        // is the set of articles the correction zeroes.
                        snStockMismatchItemsId.AddRange(deliveryToSerialMismatchItemsId);
                        int docID = this.CreateCorrection(snStockMismatchItemsId);
                        // The new correction is opened for the user to review.
                        Program.g_FormaGlowna.OtworzDokument(docID);

                        return true;
                    }
                    else
                        return false;
                }
                else
                    MsgBox.ShowInfo("Nie wykryto niezgodności w numerach seryjnych na stanie.");
            }
            finally
            {
                this.FrmMain.Cursor = Cursors.Default;
            }

            return true;
        }
        
        #endregion Public methods

        #region Private Utils methods

        /// <summary>
        /// Zwraca dostawy do których nie podpisano numerów seryjnych
        /// w ilości jaka została w ramach tej dostawy dostarczona
        /// </summary>
        private List<int> GetDeliveryToSerialMismatchItems()
        {
            List<int> mismatchItemsId = new List<int>();
            SqlParameter[] parameters = {
                                        new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
                                        };
            // Each result row supplies one article ID from column IDTowaru; an empty result gives
            // an empty list.
            using (dbReader rd = new dbReader("Naprawa.SNDeliveryMismatchItems.sql", parameters))
            {
                while(rd.Read())
                    mismatchItemsId.Add(rd.ColumnInt("IDTowaru"));
            }

            return mismatchItemsId;
        }

        /// <summary>
        /// Zwraca towary dla których zanotowano nieprawidłowy stan ilościowy
        /// numerów seryjnych
        /// </summary>
        private List<int> GetSerialsStockMismatchItems()
        {
            List<int> mismatchItemsId = new List<int>();
            SqlParameter[] parameters = {
                                        new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
                                        };
            // Same pattern as GetDeliveryToSerialMismatchItems, using the stock-count script.
            using (dbReader rd = new dbReader("Naprawa.SNStockMismatchItems.sql", parameters))
            {
                while(rd.Read())
                    mismatchItemsId.Add(rd.ColumnInt("IDTowaru"));
            }

            return mismatchItemsId;
        }

        /// <summary>
        /// Tworzy korektę zerującą towary zawarte w liście
        /// </summary>
        /// <param name="items">Towary</param>
        private int CreateCorrection(List<int> items)
        {
            int docID = -1;
            string lGUID = null;

            try
            {
                // The IDs are stored in the database under the returned GUID so the correction
                // script can read them via @Guid; if this throws, lGUID stays null and nothing is
                // cleared.
                lGUID = SqlUtils.CopyParametersToDB(items);
                this.FrmMain.Cursor = Cursors.WaitCursor;
                DocumentDAO korektoryDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Korekta);
                docID = korektoryDAO.CreateDocument(RRM.Korekta, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

                // A result of -1 signals failure; the thrown message includes db.LastError.
                if (docID == -1)
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się utworzyć korekty: @1"), db.LastError));

                // Numbering happens after creation because SetDocumentNumber needs the new
                // document ID.
                string lNumber = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Korekta);
                korektoryDAO.SetDocumentNumber(docID, lNumber);

                SqlParameter[] _params = {
                   new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                   new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                   new SqlParameter("@CorrID", docID),
                   new SqlParameter("@Guid", lGUID),
                };
                
                // If the fill script fails, the already created correction is deleted before
                // throwing.
                if (!db.SqlNonQuery("Naprawa.CreateSNMismatchCorrection.sql", db.SQL_TIMEOUT_5_MINUTES, _params))
                {
                    korektoryDAO.DeleteDocument(docID);
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się utworzyć korekty: @1"), db.LastError));
                }

                // The remark records which procedure created the correction.
                String podpis = T.R("Korekta utworzona przez procedurę naprawy numerów seryjnych.");
                korektoryDAO.SetDocumentRemarks(docID, podpis);
            }
            finally
            {
                // Runs on success and failure: restores the cursor and removes the staged IDs
                // whenever a GUID was obtained.
                this.FrmMain.Cursor = Cursors.Default;
                if (lGUID != null)
                    SqlUtils.ClearParametersTable(lGUID);
            } 
            // Reached only on success, since every failure above throws, so callers never receive
            // -1.
            return docID;
        }
        #endregion Private Utils methods
    }
}
