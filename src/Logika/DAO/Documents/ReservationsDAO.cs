/*
 * Reads and writes reservation documents: a header row in the Reservations table and line rows in
 * ReservationLines, linked by IDReservation. The four name overrides give the base class the table
 * and key columns to use, and single-column reads and writes go through its SelectInt, SelectDate,
 * Update and UpdateElement helpers. A document's acceptance state is the Operator column, set to 1
 * by AcceptDocument and back to 0 by RollbackDocument. Per-line serial numbers and delivery
 * relations are replaced as a whole inside a transaction. A reservation is turned into a warehouse
 * transfer or rental document by generating a number, calling a stored procedure that returns the
 * new ID, and then raising DocumentSaved.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;
using System.Data.SqlClient;
using magazyn.Logika.Exceptions;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Commons.Utils;
using magazyn.Logika.NumberGenerators.DocumentNumeration;

namespace magazyn.Logika.DAO.Documents
{
    public class ReservationsDAO : BaseDocumentDAO, IDocumentDAO
    {
        /// <summary>
        /// Bracketed, schema-qualified identifiers passed as table and key names to the Select*
        /// helpers; IDReservation also serves as the column in ReservationLines that points back to
        /// the header, as the COUNT query in GetElementsCount shows.
        /// </summary>
        public const string ReservationLines = "[dbo].[ReservationLines]";
        public const string Reservations = "[dbo].[Reservations]";

        public const string IDReservation = "[IDReservation]";
        public const string IDReservationLine = "[IDReservationLine]";

        public string TemplateHelper { get; private set; }

        protected override string GetTableName()
        {
            return Reservations;
        }

        protected override string GetIDColumnName()
        {
            return IDReservation;
        }

        protected override string GetElementsTableName()
        {
            return ReservationLines;
        }

        protected override string GetElementsIDColumnName()
        {
            return IDReservationLine;
        }

        /// <summary>
        /// Both generation methods call this to give DocumentNumberManager the reservation's
        /// company when numbering the new document.
        /// </summary>
        public virtual int GetCompanyID(int docID)
        {
            return SelectInt(Reservations, "IDCompany", IDReservation, docID);
        }

        #region IDocumentDAO Members

        /// <summary>
        /// Returns the script's success flag to the caller, while DeleteElement turns a failure
        /// into a soft exception carrying db.LastError.
        /// </summary>
        public virtual bool DeleteDocument(int docID)
        {
            return db.SqlNonQuery("Reservations.Delete.sql",
                new SqlParameter("@ID", docID));
        }

        public virtual void DeleteElement(int id)
        {
            if (!db.SqlNonQuery("Reservations.DeleteElement.sql",
                new SqlParameter("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        public virtual bool DocumentExists(int docID)
        {
            return Exists(docID);
        }

        /// <summary>
        /// The script returns a scalar: -1 is treated as a database failure and reported with
        /// db.LastError, and only 1 counts as existing, so 0 or any other value gives false.
        /// </summary>
        public virtual bool Exists(int docID)
        {
            int r = db.SqlInt("Reservations.Exists.sql",
                new SqlParameter("@ID", docID));
            if (r == -1) ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return r == 1;
        }

        public virtual int GetDocumentWarehouseID(int docID)
        {
            return SelectInt(Reservations, "IDWarehouse", IDReservation, docID);
        }

        /// <summary>
        /// Overwrites the header fields from the row whose IDReservation equals doc.ID, including
        /// Type from IDType. If no row matches, the object is left exactly as passed in.
        /// </summary>
        public virtual void FillDocument(Document doc)
        {
            if (!(doc is Reservation))
                throw new ArgumentException("wrong doc type");
            Reservation rsv = (Reservation)doc;
            using (dbReader r = new dbReader(dbReaderTypes.Query, "SELECT * FROM [dbo].[Reservations] WHERE [IDReservation] = @ID",
                new SqlParameter("@ID", doc.ID)))
            {
                while (r.Read())
                {
                    rsv.Type = (RRM)r.ColumnInt("IDType");
                    rsv.Number = r.Column("Number");
                    rsv.Date = r.ColumnDate("Date");
                    rsv.EndDate = r.ColumnDate("EndDate");
                    rsv.ContractorID = r.ColumnInt("IDAccount");
                    rsv.UserID = r.ColumnInt("IDUser");
                    rsv.Operator = r.ColumnInt("Operator");
                    rsv.Remarks = r.Column("Remarks");
                    rsv.WarehouseID = r.ColumnInt("IDWarehouse");
                    rsv.CompanyID = r.ColumnInt("IDCompany");
                }
            }
        }

        public virtual void FillElement(DocumentElement element)
        {
            throw new Exception("not implemented");
        }

        public virtual int GetAccountID(int docID)
        {
            return SelectInt(Reservations, "IDAccount", IDReservation, docID);
        }

        /// <summary>
        /// ID and Type are set before FillDocument because it looks the row up by ID; if the row is
        /// missing, the Reservation comes back with only these two values set.
        /// </summary>
        public virtual Document GetDocument(DocumentID id)
        {
            Reservation reservation = new Reservation();
            reservation.ID = id.ID;
            reservation.Type = id.Type;
            FillDocument(reservation);
            return reservation;
        }

        public virtual string GetNumber(int docID)
        {
            return SelectString(Reservations, "Number", IDReservation, docID);
        }

        public virtual DateTime GetDocumentDate(int docID)
        {
            return SelectDate(Reservations, "Date", IDReservation, docID);
        }

        public virtual void SetDocumentDate(int docID, DateTime date)
        {
            Update(docID, "Date", date);
        }

        /// <summary>
        /// Counts the lines with an inline query (the Q-suffixed call) rather than a named script;
        /// a reservation with no lines gives 0.
        /// </summary>
        public virtual int GetElementsCount(int docID)
        {
            return db.SqlIntQ("SELECT COUNT(*) FROM [dbo].[ReservationLines] WHERE [IDReservation] = @ID",
                new SqlParameter("@ID", docID));
        }

        /// <summary>
        /// The script's scalar goes through db.ThrowIf before the comparison, and only a result of
        /// 1 means the line has delivery relations.
        /// </summary>
        internal bool ExistDeliveriesRelations(int elementID)
        {
            return db.ThrowIf(db.SqlInt("ReservationsDeliveriesRelations.Exists.sql",
                db.Par("@ID", elementID))) == 1;
        }

        internal void ClearDeliveries(int elementID)
        {
            db.ThrowIf(db.SqlNonQuery("ReservationsDeliveriesRelations.Clear.sql",
                db.Par("@ID", elementID)));
        }

        /// <summary>
        /// Replaces every delivery relation of one reservation line. The clear runs inside the same
        /// transaction as the inserts, so a failing insert also rolls back the clear and the old
        /// relations stay. The exception is rethrown after the rollback.
        /// </summary>
        internal void SaveDeliveries(int elementID, Dictionary<int, decimal> deliveriesMap)
        {
            try
            {
                db.BeginTransaction();

                ClearDeliveries(elementID);

                foreach (int id in deliveriesMap.Keys)
                    if(deliveriesMap[id] > 0)
                        db.ThrowIf(db.SqlNonQuery("ReservationsDeliveriesRelations.Insert.sql",
                           db.Pars("@DeliveryLineID", id, "@ReservationLineID", elementID, "@Quantity", deliveriesMap[id])));

                db.CommitTransaction();
            }
            catch
            {
                db.RollbackTransactionSafe();
                throw;
            }
        }

        /// <summary>
        /// docType is ignored. Acceptance is read from the Operator column, where 1 means accepted
        /// and a result of -1 is treated as a read failure.
        /// </summary>
        public virtual bool IsDocumentAccepted(int docID, RRM docType)
        {
            int r = GetDocumentOperator(docID);
            if (r == -1) ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return r == 1;
        }

        internal bool ExistSerialNumbers(int elementID)
        {
            return db.ThrowIf(db.SqlInt("ReservedSerialNumbers.Exists.sql", db.Par("@ID", elementID))) == 1;
        }

        internal void ClearSerialNumbers(int elementID)
        {
            db.ThrowIf(
            db.SqlNonQueryQ("DELETE FROM [dbo].[ReservedSerialNumbers] WHERE [IDReservationLine] = @ID",
                db.Par("@ID", elementID)));
        }

        /// <summary>
        /// Uses the same clear-then-insert transaction as SaveDeliveries. Each string in the list
        /// becomes one row, in list order and without de-duplication, and an empty list just
        /// removes all reserved serials of the line.
        /// </summary>
        internal void SaveSerialNumbers(int elementID, List<string> serials)
        {
            try
            {
                db.BeginTransaction();

                ClearSerialNumbers(elementID);

                foreach (string s in serials)
                    db.ThrowIf(db.SqlNonQuery("ReservedSerialNumbers.Insert.sql",
                        db.Pars("@ID", elementID, "@SN", s)));

                db.CommitTransaction();
            }
            catch
            {
                db.RollbackTransactionSafe();
                throw;
            }
        }

        public virtual int GetDocumentOperator(int docID)
        {
            return SelectInt(Reservations, "Operator", IDReservation, docID);
        }

        /// <summary>
        /// Writes 1 to Operator, the value IsDocumentAccepted checks for; RollbackDocument writes
        /// 0. docType is not used by either method.
        /// </summary>
        public virtual void AcceptDocument(int docID, RRM docType)
        {
            Update(docID, "Operator", 1);
        }

        public virtual void RollbackDocument(int docID, RRM docType)
        {
            Update(docID, "Operator", 0);
        }

        #endregion

        /// <summary>
        /// Generacja dokumentu przesunięcia magazynowego z istniejącego dokumentu rezerwacji
        /// </summary>
        /// <param name="reservationID">ID dokumentu rezerwacji</param>
        /// <param name="dstDocType">Typ dokumentu docelowego</param>
        /// <returns>ID utworzonego dokumentu</returns>
        public int GenerateWarehouseTransferFromReservation(int reservationID, RRM dstDocType)
        {
            // Only negative IDs are rejected here, so 0 still reaches the procedure.
            if (reservationID < 0) throw new ArgumentException("srcDocID");

            int docID = -1;

            // The output parameter starts at -1 and is InputOutput, so the procedure receives -1
            // and writes the new document's ID back into p1.Value.
            SqlParameter p1 = new SqlParameter("@DocumentID", docID);
            p1.Direction = System.Data.ParameterDirection.InputOutput;

            // The number is generated for the target type and the reservation's company before the
            // procedure runs, and is passed in as @Number.
            string number = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(reservationID));
                
            if (!db.SqlNonQueryQ("EXEC dbo.GenerateWarehouseTransferFromReservation @ReservationID, @Number, @DocumentType, @UserID, @DocumentID OUTPUT",
                new SqlParameter("@ReservationID", reservationID),
                new SqlParameter("@Number", number),
                new SqlParameter("@DocumentType", dstDocType),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                p1))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            // The returned value must be a boxed int of 0 or more. A DBNull, or the -1 left
            // unchanged, is reported as an invalid generated ID.
            if (!(p1.Value is int) || ((int)p1.Value) < 0)
                ExceptionHelper.ThrowLMExceptionSoft(T.R("Niepoprawne ID wygenerowanego dokumentu"));

            int newDocID = (int)p1.Value;
            // DocumentSaved is raised only after the new ID has passed the check above.
            magazyn.Logika.DocumentEvents.DocumentEventManager.Instance.DocumentSaved(newDocID, dstDocType);
            return newDocID;
        }

        /// <summary>
        /// Reads the Quantity column of one line, keyed by the line's own ID rather than the
        /// document's.
        /// </summary>
        internal decimal GetElementQty(int elementID)
        {
            return SelectDec(ReservationLines, "Quantity", IDReservationLine, elementID);
        }

        /// <summary>
        /// Generacja dokumentu wypożyczenia z istniejącego dokumentu rezerwacji
        /// </summary>
        /// <param name="reservationID">ID dokumentu rezerwacji</param>
        /// <returns>ID utworzonego dokumentu</returns>
        public int GenerateRentalDocumentFromReservation(int reservationID)
        {
            // Same flow as GenerateWarehouseTransferFromReservation, but the target type is fixed
            // to RRM.Wypozyczenie and the procedure takes no document-type parameter.
            if (reservationID < 0) throw new ArgumentException("srcDocID");

            int docID = -1;

            SqlParameter p1 = new SqlParameter("@DocumentID", docID);
            p1.Direction = System.Data.ParameterDirection.InputOutput;

            RRM dstDocType = RRM.Wypozyczenie;
            string number = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(reservationID));

            if (!db.SqlNonQueryQ("EXEC [dbo].[GenerateRentalDocFromReservation] @ReservationID, @Number, @UserID, @DocumentID OUTPUT",
                new SqlParameter("@ReservationID", reservationID),
                new SqlParameter("@Number", number),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                p1))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            if (!(p1.Value is int) || ((int)p1.Value) < 0)
                ExceptionHelper.ThrowLMExceptionSoft(T.R("Niepoprawne ID wygenerowanego dokumentu"));

            int newDocID = (int)p1.Value;
            magazyn.Logika.DocumentEvents.DocumentEventManager.Instance.DocumentSaved(newDocID, RRM.Wypozyczenie);
            return newDocID;
        }


        #region IDocumentDAO Members


        public virtual string GetTemplateQuery(int docID, RRM docType, int templateID)
        {
            string query = db.R("Szablony.17.Reservations.sql");
            query = query.Replace("@Lang", "'" + T.Language + "'");
            query = query.Replace("@ID", docID.ToString());

            if (templateID != -1)
            {
                query = query.Replace("@TemplateLang", SqlUtils.ToSQLString(TemplatesHelper.GetTemplateLanguage(templateID)));
            }

            return query;
        }

        /// <summary>
        /// Returns one subquery, "Pozycje dokumentu", whose script text is used as read, without
        /// the substitutions GetTemplateQuery applies.
        /// </summary>
        public virtual SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
        {
            List<SubQuery> subQueries = new List<SubQuery>();

            SubQuery query = new SubQuery("Pozycje dokumentu", db.R("Szablony.17.ReservationLines.sql"));
            subQueries.Add(query);

            return subQueries.ToArray();
        }

        internal List<string> GetItemsExceedingStock(int docID)
        {
            return db.SelectStringList("Reservations.ItemsExceedingStock.sql", "Nazwa",
                db.Par("@DocDate", DateTime.Now),
                db.Par("@DocID", docID));
        }

        internal DateTime GetEndDate(int docID)
        {
            return SelectDate(Reservations, "EndDate", IDReservation, docID);
        }


        #endregion


        #region IDocumentDAO Members


        /// <summary>
        /// The script returns the stored line ID, or -1 on failure. The returned ID is written back
        /// to el.ID, so after the call the element carries the ID under which it was saved.
        /// </summary>
        public virtual int SaveElement(DocumentElement element)
        {
            if (!(element is ReservationElement))
                throw new ArgumentException("element is not ReservationElement");

            ReservationElement el = (ReservationElement)element;

            int r = db.SqlInt("Reservations.SaveElement.sql",
                new SqlParameter("@ItemID", el.ArticleID),
                new SqlParameter("@ElementID", el.ID),
                new SqlParameter("@DocID", el.DocumentID),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@Amount", el.Amount),
                new SqlParameter("@Remarks", el.Comment.Nullable()));

            if (r == -1) ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            el.ID = r;

            return r;
        }

        #endregion

        public DocumentElement GetElement(int elementID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public RRM GetDocumentType(int docID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Document-level setters such as this one and SetDocumentNumber and SetDocumentAccount
        /// write one header column through Update.
        /// </summary>
        public void SetDocumentRemarks(int docID, string remarks)
        {
            Update(docID, "Remarks", remarks);
        }

        public void SetDocumentNumber(int docID, string number)
        {
            Update(docID, "Number", number);
        }

        public void SetDocumentAccount(int docID, int accountID)
        {
            Update(docID, "IDAccount", accountID);
        }

        public List<DocumentElement> GetElements(int docID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Every reservation reports the default currency from Ustawienia, whatever docID is given.
        /// </summary>
        public int GetCurrencyID(int docID)
        {
            return Ustawienia.DefaultCurrency.ID;
        }

        /// <summary>
        /// Returns -1 for every document, in line with IsForeignCurrencyDocument always reporting
        /// false.
        /// </summary>
        public int GetCurrencyRateID(int docID)
        {
            return -1;
        }

        public void RecalculateCurrencyPriceForElements(int docID, int rateID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int FindDocumentByName(string docNr)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ApplyDiscountForDocument(int docID, RRM docType, int discountID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool VerifyDocumentNumber(string docNr, int docID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetElementArticleID(int elementID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region IDocumentDAO Members


        public void DeleteStatus(int statusID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public int FindDocumentByNameExcludeID(string docNr, int excludeID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Uses the overridden table and key names, which give the same values as Reservations and
        /// IDReservation; docType is not used.
        /// </summary>
        public int GetDocumentUserID(int docID, RRM docType)
        {
            return SelectInt(GetTableName(), "IDUser", GetIDColumnName(), docID);
        }

        #region IDocumentDAO Members


        public void SetCurrencyID(int docID, int currID)
        {
            throw new Exception("not implemented");
        }

        public void SetCurrencyRateID(int docID, int rateID)
        {
            throw new Exception("not implemented");
        }

        public bool IsForeignCurrencyDocument(int docID, RRM docType)
        {
            return false;
        }

        #endregion


        #region IDocumentDAO Members

        public void SetTransportNr(int id, string transportNr)
        {
            throw new NotImplementedException();
        }

        public void SetTransportType(int id, int transportType)
        {
            throw new NotImplementedException();
        }

        public void SetPaymentType(int id, int paymentType)
        {
            throw new NotImplementedException();
        }

        public void SetGroupOfCosts(int id, int groupOfCostsID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IDocumentDAO Members


        /// <summary>
        /// Writes IDCompany, the column GetCompanyID reads when numbering generated documents.
        /// </summary>
        public void SetCompanyID(int id, int companyID)
        {
            Update(id, "IDCompany", companyID);
        }
        #endregion

        #region IDocumentDAO Members

        /// <summary>
        /// Unlike the header setters, this writes to a line row (IDOrderLine) through
        /// UpdateElement, keyed by the line ID.
        /// </summary>
        public void UpdateOrderLineID(int elementID, int orderLineID)
        {
            UpdateElement(elementID, "IDOrderLine", orderLineID);
        }

        #endregion

        public void UpdateDocumentStatus(int docID, string status)
        {
            throw new NotImplementedException();
        }

        public decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID)
        {
            return db.ThrowIf(
                db.SqlDec("Reservations.ItemQtyFromRelatedDocuments.sql", db.Pars("@DocID", docID, "@DocType", docType, "@RelatedDocType", relatedType, "@ItemID", articleID, "@ExclDocID", excludeDocID)));
        }

        /// <summary>
        /// Returns false for every call.
        /// </summary>
        public bool ExistArchivedDocuments()
        {
            return false;
        }
    }
}
