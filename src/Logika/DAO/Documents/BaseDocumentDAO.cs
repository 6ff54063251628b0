/*
 * Base data-access layer for documents that reads and changes relations between documents, decides
 * whether a document may still be edited, creates new document rows and builds shared SQL
 * parameters for derived DAOs. Most queries run named SQL scripts or stored procedures with
 * SqlParameter values. Where a list of type IDs is needed, the list is spliced into the script
 * text instead. Derived classes override the virtual members and supply their own table and ID
 * column through GetTableName and GetIDColumnName, which SelectBool, SelectString and
 * FindDocumentByColumnValue rely on. IsArchive and GetSqlConnection are per-instance settings that
 * callers set before using the connection and query helpers.
 */
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO.Documents
{
    /// <summary>
    /// Parent for other DAO classes that work with a Document and its elements
    /// Implements logic of creating documents and their relations and other parental actions
    /// </summary>
    public class BaseDocumentDAO : BaseDAO
    {
        /// <summary>
        /// Optional connection source. When it is set, CreateSqlConnection tries it first.
        /// </summary>
        public db.GetSqlConnectionDelegate GetSqlConnection;
        /// <summary>
        /// When true, PrepareQueryQ passes every query through db.Arch. When false (the default),
        /// the query text is returned unchanged.
        /// </summary>
        public bool IsArchive { get; set; }

        /// <summary>
        /// Uses the delegate if present. It falls back to db.GetConnection both when no delegate is
        /// set and when the delegate returns null, so a delegate can decline by returning null.
        /// </summary>
        protected SqlConnection CreateSqlConnection()
        {
            SqlConnection conn = null;
            if (GetSqlConnection != null)
            {
                conn = GetSqlConnection();
            }
            if (conn == null)
            {
                conn = db.GetConnection();
            }
            return conn;
        }

        /// <summary>
        /// Virtual so derived DAOs can change how query text is adapted. PrepareQuery routes the
        /// result of db.R through here, so both entry points share the archive switch.
        /// </summary>
        protected virtual string PrepareQueryQ(string sqlQuery)
        {
            if (IsArchive)
            {
                return db.Arch(sqlQuery);
            }
            else
            {
                return sqlQuery;
            }
        }

        protected virtual string PrepareQuery(string fileWithQuery)
        {
            return PrepareQueryQ(db.R(fileWithQuery));
        }

        #region Relacje dokumentów

        /// <summary>
        /// Function finds related documents to the one given
        /// </summary>
        /// <param name="doc">DocumentID, whose related documents we search for</param>
        public List<DocumentID> FindRelatedDocuments(DocumentID doc)
        {
            // Collects every row of the relation script as an ID and type pair, with no filtering
            // by type. It returns an empty list when nothing is related, and keeps duplicate rows
            // if the script yields any.
            List<DocumentID> result = new List<DocumentID>();
            SqlParameter[] parameters = new SqlParameter[]{
                     new SqlParameter("@DocID", doc.ID), new SqlParameter("@DocType", doc.Type)
                };

            using (dbReader dbReader = new dbReader("DocumentRelations.RelatedDocuments.sql", parameters))
            {
                while (dbReader.Read())
                {
                    int type = dbReader.ColumnInt("Type");
                    int id = dbReader.ColumnInt("ID");
                    result.Add(new DocumentID(id, (RRM)type));
                }
            }

            return result;
        }

        /// <summary>
        /// Function finds related document to the one given
        /// </summary>
        /// <param name="doc">DocumentID, whose related documents we search for</param>
        /// <param name="docType">Document type, we search for</param>
        /// <returns></returns>
        public List<DocumentID> FindRelatedDocuments(DocumentID doc, RRM docType)
        {
            List<DocumentID> result = new List<DocumentID>();

            // Runs the same script as the unfiltered overload but drops rows whose type differs
            // from docType on the client side. A call with a single RRM argument binds to this
            // overload rather than the params one, because C# prefers the non-expanded form.
            SqlParameter[] parameters = new SqlParameter[]{
                     new SqlParameter("@DocID", doc.ID), new SqlParameter("@DocType", doc.Type)
                };

            using (dbReader dbReader = new dbReader("DocumentRelations.RelatedDocuments.sql", parameters))
            {
                while (dbReader.Read())
                {
                    int type = dbReader.ColumnInt("Type");
                    int id = dbReader.ColumnInt("ID");

                    if ((RRM)type != docType)
                    {
                        continue;
                    }

                    result.Add(new DocumentID(id, (RRM)type));
                }
            }

            return result;
        }

        public List<DocumentID> FindRelatedDocumentsEx(int docID, RRM docType, params RRM[] dstTypes)
        {
            // The script has exactly four type slots, so one to four target types are accepted.
            // Unused slots are sent as -1. For example, {A, B} gives @RelatedType1 = A,
            // @RelatedType2 = B, and -1 for slots 3 and 4.
            if (dstTypes.Length == 0 || dstTypes.Length > 4)
            {
                throw new ArgumentException("dstTypes params length min = 1 max = 4!");
            }

            List<DocumentID> result = new List<DocumentID>();

            SqlParameter[] parameters = new SqlParameter[]{
                db.Par("@DocID", docID),
                db.Par("@DocType", docType),
                db.Par("@RelatedType1", dstTypes[0]),
                db.Par("@RelatedType2", dstTypes.Length > 1 ? (int)dstTypes[1] : -1),
                db.Par("@RelatedType3", dstTypes.Length > 2 ? (int)dstTypes[2] : -1),
                db.Par("@RelatedType4", dstTypes.Length > 3 ? (int)dstTypes[3] : -1)
            };

            using (dbReader dbReader = new dbReader("DocumentRelations.RelatedDocumentsEx.sql", parameters))
            {
                while (dbReader.Read())
                {
                    // This script names the type column TypeID, whereas RelatedDocuments.sql names
                    // it Type.
                    result.Add(new DocumentID(dbReader.ColumnInt("ID"), (RRM)dbReader.ColumnInt("TypeID")));
                }
            }

            return result;
        }

        /// <summary>
        /// Function finds related document to the one given
        /// </summary>
        /// <param name="doc">DocumentID, whose related documents we search for</param>
        /// <param name="dstTypes">Document types, we search for</param>
        /// <returns></returns>
        public List<DocumentID> FindRelatedDocuments(DocumentID doc, params RRM[] dstTypes)
        {
            // Loads all related documents and keeps those whose type matches any entry in
            // dstTypes, preserving the query's row order. An empty dstTypes gives an empty list. A
            // type listed twice adds the matching document twice, since the inner loop does not
            // stop at the first match.
            List<DocumentID> docs = FindRelatedDocuments(doc);
            List<DocumentID> result = new List<DocumentID>();
            foreach (DocumentID relatedDoc in docs)
            {
                foreach (RRM type in dstTypes)
                {
                    if (relatedDoc.Type == type)
                    {
                        result.Add(relatedDoc);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Function creates a relation between documents
        /// </summary>
        /// <param name="docID1">Document number</param>
        /// <param name="type1">Document type</param>
        /// <param name="docID2">Related document number</param>
        /// <param name="type2">Document related type</param>
        public virtual void CreateRelation(int docID1, RRM type1, int docID2, RRM type2)
        {
            SqlParameter[] pars = new SqlParameter[]
            {
                new SqlParameter("@ID1", (object)docID1), new SqlParameter("@IDType1", (object)type1),
                new SqlParameter("@ID2", (object)docID2), new SqlParameter("@IDType2", (object)type2)
            };

            // The existence check runs before the procedure, so an existing relation raises an
            // Exception with the message from T.R instead of reaching dbo.CreateRelation.
            if (db.SqlInt("DocumentRelations.RelationExists.sql", pars) == 1)
            {
                throw new Exception(T.R("Powiązanie już istnieje"));
            }

            // A new parameter array is built for the procedure call. A false result raises an
            // Exception carrying db.LastError.
            if (!db.SqlNonQueryQ("EXEC dbo.CreateRelation @ID1, @IDType1, @ID2, @IDType2", new SqlParameter[]
                {
                    new SqlParameter("@ID1", (object)docID1), new SqlParameter("@IDType1", (object)type1),
                    new SqlParameter("@ID2", (object)docID2), new SqlParameter("@IDType2", (object)type2)
                }))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Function removes relations of the following document
        /// </summary>
        /// <param name="docID">Document number</param>
        /// <param name="type">Document type</param>
        public virtual void DropRelations(int docID, RRM type)
        {
            // Removes the relations of one document through dbo.DropRelation. DropRelation below
            // removes only the link between one specific pair.
            if (!db.SqlNonQueryQ("EXEC dbo.DropRelation @ID, @IDType", new SqlParameter("@ID", docID), new SqlParameter("@IDType", type)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Function removes relations between documents
        /// </summary>
        /// <param name="doc1ID">Document number1</param>
        /// <param name="doc1Type">Document type1</param>
        /// <param name="doc2ID">Document id2</param>
        /// <param name="doc2Type">Document type 2</param>
        public void DropRelation(int doc1ID, RRM doc1Type, int doc2ID, RRM doc2Type)
        {
            // Removes the single link between the two given documents. A false result from the
            // script raises an Exception with db.LastError.
            if (!db.SqlNonQuery("DocumentRelations.DropRelation.sql", new SqlParameter("@IDDoc1", doc1ID), new SqlParameter("@IDType1", doc1Type), new SqlParameter("@IDDoc2", doc2ID), new SqlParameter("@IDType2", doc2Type)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Function checks whether relation between documents exists
        /// </summary>
        /// <param name="id1">Document number</param>
        /// <param name="type1">Document type</param>
        /// <param name="id2">Related document number</param>
        /// <param name="type2">Document related type</param>
        /// <returns>Returns true, if rleation exists</returns>
        public bool ExistsRelation(int id1, RRM type1, int id2, RRM type2)
        {
            // A result of -1 is treated as a failure and passed to
            // ExceptionHelper.ThrowLMExceptionSoft. If that call returns, the method reports
            // false, because only exactly 1 counts as an existing relation.
            int res = db.SqlInt("DocumentRelations.RelationExists.sql", new SqlParameter("@ID1", id1), new SqlParameter("@IDType1", type1), new SqlParameter("@ID2", id2), new SqlParameter("@IDType2", type2));

            if (res == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            return res == 1;
        }

        public bool ExistsRelation(int docID, RRM docType, RRM searchedDocType)
        {
            // Any result other than -1, including 0, counts as "a related document exists", so
            // this relies on FindRelatedDocument using -1 for "none".
            return FindRelatedDocument(docID, docType, searchedDocType) != -1;
        }

        public virtual int FindRelatedDocument(int docID, RRM docType, RRM searchedDocType)
        {
            return db.SqlInt("DocumentRelations.RelatedDocument.sql", new SqlParameter("@DocID", docID)
                , new SqlParameter("@DocType", docType), new SqlParameter("@SearchedDocType", searchedDocType));
        }

        public virtual int FindRelatedDocument(int docID, RRM docType, params RRM[] searchedDocTypes)
        {
            if (searchedDocTypes.Length == 0)
            {
                throw new ArgumentException("searchedDocTypes must contain at least 1 element.");
            }
            string types = "";
            foreach (var docSearchType in searchedDocTypes)
            {
                types = types + docSearchType.TypeID + ",";
            }
            types = types.TrimEnd(',');

            return db.SqlIntQ(db.R("DocumentRelations.RelatedDocument2.sql")
                .Replace("@SearchedDocTypes", types),
                 new SqlParameter[] {
                     new SqlParameter("@DocID", docID),
                     new SqlParameter("@DocType", docType)
                 }
            );
        }

        /// <summary>
        /// Same inputs as the single-type FindRelatedDocument, but uses the LatestRelatedDocument
        /// script and returns its single integer result directly.
        /// </summary>
        public virtual int FindLatestRelatedDocument(int docID, RRM docType, RRM searchedDocType)
        {
            return db.SqlInt("DocumentRelations.LatestRelatedDocument.sql", new SqlParameter("@DocID", docID), new SqlParameter("@DocType", docType), new SqlParameter("@SearchedDocType", searchedDocType));
        }

        /// <summary>
        /// Finds date of the closest document from or to the docDate date
        /// Works only with types of document with column "Data" defined
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="docType"></param>
        /// <param name="docDate"></param>
        /// <param name="before">true == searches for earlier doc; false == searches for later doc</param>
        /// <param name="docTypes"></param>
        /// <returns>Date of related document and number</returns>
        public virtual KeyValuePair<DateTime, string> GetClosestRelatedDocumentDate(int docID, RRM docType, DateTime docDate, bool before, params RRM[] docTypes)
        {
            // At least one type is required, because the type list is spliced into the script text
            // as the @Types placeholder.
            if (docTypes.Length == 0)
            {
                throw new ArgumentException("docTypes cannot be empty");
            }

            string types = "";
            foreach (var docSearchType in docTypes)
            {
                types = types + docSearchType.TypeID + ",";
            }
            types = types.Trim(',');

            string scr = db.R("DocumentRelations.RelatedDocumentDates.sql");
            if (before)
            {
                // The script's ascending date order is flipped to descending when searching
                // backwards, so the first row read is the nearest earlier date. This only takes
                // effect if the script contains exactly "ORDER BY Date ASC".
                scr = scr.Replace("ORDER BY Date ASC", "ORDER BY Date DESC");
            }
            scr = scr.Replace("@Types", types);

            // This reader is given the already rewritten script text together with the remaining
            // parameters, including @Before.
            using (dbReader r = new dbReader(dbReaderTypes.Query, scr,
                new SqlParameter("@Before", before)
                , new SqlParameter("@DocID", docID)
                , new SqlParameter("@DocType", docType)
                , new SqlParameter("@DocDate", docDate)))
            {
                // Only the first row is used. With no rows, the result is DateTime.MinValue paired
                // with a null number.
                if (r.Read())
                {
                    return new KeyValuePair<DateTime, string>(r.ColumnDate("Date"), r.Column("Number"));
                }
            }

            return new KeyValuePair<DateTime, string>(DateTime.MinValue, null);
        }

        /// <summary>
        /// Sprawdza czy znajdują się dokumenty połączone do dokumentu@docID przepływem towarów
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="relation"></param>
        /// <returns></returns>
        public virtual bool ExistRelatedDocuments(int docID, RRM docType, DocumentRelationTypes relation)
        {
            // Only the FlowRelation flag is handled. Because it is tested bitwise, a combined
            // value that includes FlowRelation takes this branch and ignores its other flags,
            // while any value without it throws.
            if ((relation & DocumentRelationTypes.FlowRelation) != 0)
            {
                int result = db.SqlInt("DocumentRelations.AnyFlowRelationExists.sql", new SqlParameter("@ID1", docID), new SqlParameter("@IDType1", (object)docType));

                // -1 from the script raises an Exception with db.LastError. Otherwise only 1 means
                // a flow relation exists.
                if (result == -1) { throw new Exception(db.LastError); }

                return result == 1;
            }

            throw new Exception("Relation search not implemented: " + relation.ToString());
        }

        /// <summary>
        /// Finds documents related to the docID and returns their numbers
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="type"></param>
        /// <param name="documentRelationTypes"></param>
        /// <returns></returns>
        public List<string> GetRelatedDocumentNumbers(int docID, RRM type, DocumentRelationTypes documentRelationTypes)
        {
            List<string> result = new List<string>();

            // Every related document, of any type, gets a DAO for its own type from
            // DocumentDAOFactory and a separate GetNumber call. The list follows the order of
            // FindRelatedDocuments.
            foreach (DocumentID doc in FindRelatedDocuments(new DocumentID(docID, type)))
            {
                IDocumentDAO DAO = DocumentDAOFactory.CreateDAO(doc.Type);
                result.Add(DAO.GetNumber(doc.ID));
            }

            return result;
        }

        #endregion Relacje dokumentów

        #region Blokada czasowa dokumentów

        /// <summary>
        /// Function returns date, after which the document can be changed
        /// </summary>
        /// <param name="docType"></param>
        public virtual DateTime GetBlockDateForDocument(RRM docType)
        {
            // db.ERROR_DATE is the "no time blockade" result, returned when the type has no
            // blockade or its BlockadeValue is -1. IsTimeBlockadeForDocument checks for exactly
            // this value.
            if (DocumentTypeManager.Instance[docType].BlockadeType == BlockadeDocumentTypes.None)
            {
                return db.ERROR_DATE;
            }

            int value = DocumentTypeManager.Instance[docType].BlockadeValue;
            if (value == -1)
            {
                return db.ERROR_DATE;
            }

            if (DocumentTypeManager.Instance[docType].BlockadeType == BlockadeDocumentTypes.DayOfMonth)
            {
                DateTime blockDate = DateTime.Now;
                int day = value;
                // The configured day is clamped to the current month's length. For example, 31 in
                // a 30-day month becomes the 30th.
                if (DateTime.DaysInMonth(blockDate.Year, blockDate.Month) < value)
                {
                    day = DateTime.DaysInMonth(blockDate.Year, blockDate.Month);
                }

                DateTime dt = new DateTime(blockDate.Year, blockDate.Month, day, 0, 0, 0);
                // Once this month's blockade day has started (midnight of that day is before now),
                // documents before the 1st of this month are blocked. Until then the boundary is
                // the 1st of the previous month. With value 10: on the 15th it is the 1st of this
                // month; on the 5th it is the 1st of last month.
                if (dt < blockDate)
                {
                    dt = new DateTime(blockDate.Year, blockDate.Month, 1, 0, 0, 0);
                }
                else
                {
                    dt = new DateTime(blockDate.Year, blockDate.Month, 1, 0, 0, 0);
                    dt = dt.AddMonths(-1);
                }

                return dt;
            }

            if (DocumentTypeManager.Instance[docType].BlockadeType == BlockadeDocumentTypes.Days)
            {
                // Counts back from the current moment including the time of day. For example, a
                // value of 7 gives exactly seven times 24 hours before now.
                DateTime dt = DateTime.Now;
                dt = dt.AddDays(-value);
                return dt;
            }

            // Any other BlockadeType raises an Exception.
            throw new Exception("Unsupported type of BlockadeDocumentType");
        }

        /// <summary>
        /// Function checks whether document is blocked from editing
        /// </summary>
        public virtual bool IsDocumentBlocked(Document doc)
        {
            return IsDocumentBlocked(doc.ID, doc.Type, doc.Date);
        }

        /// <summary>
        /// Function checks whether document is blocked from editing
        /// </summary>
        /// <param name="docID">ID of the document</param>
        /// <param name="docType">The type of document</param>
        /// <param name="docDate">Document date</param>
        public virtual bool IsDocumentBlocked(int docID, RRM docType, DateTime docDate)
        {
            // Admin roles bypass both checks unless BlockDocumentsForAdmins is set. Next comes the
            // IsBlocked column of this DAO's table, and only then the age-based blockade.
            if (!Ustawienia.BlockDocumentsForAdmins && UserDAO.Instance.IsAdminRole(Ustawienia.CurrentUser.RoleID))
                return false;

            if (SelectBool("IsBlocked", docID))
            {
                return true;
            }

            if (IsTimeBlockadeForDocument(docType, docDate))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether document is blocked based on document age
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="docDate"></param>
        public virtual bool IsTimeBlockadeForDocument(RRM docType, DateTime docDate)
        {
            // A document is blocked only when its date is strictly earlier than the block date. A
            // document dated exactly at the boundary, such as the 1st at midnight for DayOfMonth,
            // remains editable.
            DateTime blockDate = GetBlockDateForDocument(docType);
            if (blockDate == db.ERROR_DATE)
            {
                return false;
            }

            if (docDate < blockDate)
            {
                return true;
            }

            return false;
        }

        #endregion

        public bool IsAccountMandatory(RRM docType)
        {
            // Only a boxed bool equal to true counts. Null, DBNull or any other type of value
            // gives false.
            object result = db.SqlObject("RodzajuRuchuMagazynowego.IsAccountMandatory.sql", new SqlParameter("@ID", (object)docType));

            if (result is bool && (bool)result) { return true; }

            return false;
        }

        public virtual int CreateDocument(RRM docKind, int warehouseID, int userID)
        {
            // Uses the current moment as the document date.
            return CreateDocument(docKind, DateTime.Now, warehouseID, userID);
        }

        /// <summary>
        /// Tworzenie dokumentu i nadanie mu numeru kilkoma sposobami
        /// </summary>
        /// <param name="docKind">Typ dokumentu</param>
        /// <param name="docDate">Data dokumentu</param>
        /// <param name="warehouseID">Magazyn dokumentu</param>
        /// <param name="userID">Id użytkownika</param>
        /// <exception cref="Exception">Wyjątek rzucany w przypadku niepowodzenia</exception>
        public virtual int CreateDocument(RRM docKind, DateTime docDate, int warehouseID, int userID)
        {
            try
            {
                int initialValue = 0;
                // Passing 0 through an int variable selects the SqlParameter(string, object)
                // constructor. A literal 0 would bind to the SqlDbType overload. The parameter
                // receives the new document's ID.
                SqlParameter retValParam = new SqlParameter("@ID", initialValue) { Direction = ParameterDirection.Output };

                const string sql = @"EXECUTE [dbo].[CreateDocument] @Date,@Remarks,@DocTypeID,@WarehouseID,@Number,@AccountID,@UserID,@Algorithm,@SrcInvoiceID,@ID OUTPUT";

                // Remarks is sent as an empty string. Number, AccountID, Algorithm and
                // SrcInvoiceID are sent as DBNull, so this path supplies none of them.
                if (!db.SqlNonQueryQ(sql, new SqlParameter("@Date", docDate),
                    new SqlParameter("@Remarks", ""),
                    new SqlParameter("@DocTypeID", docKind),
                    new SqlParameter("@WarehouseID", warehouseID),
                    new SqlParameter("@Number", DBNull.Value),
                    new SqlParameter("@AccountID", DBNull.Value),
                    new SqlParameter("@UserID", userID),
                    new SqlParameter("@Algorithm", DBNull.Value),
                    new SqlParameter("@SrcInvoiceID", DBNull.Value),
                    retValParam))
                {
                    throw new Exception(db.LastError);
                }
                // Only a boxed int is accepted as the new ID. Any other value, including null,
                // raises an Exception whose message includes that value's text.
                if (retValParam.Value is int)
                {
                    return (int)retValParam.Value;
                }
                throw new Exception("Sql procedure CreateDocument returned wrong value: " + retValParam.Value?.ToString());
            }
            catch (Exception e)
            {
                // Every failure in the try block, including the exceptions thrown inside it, is
                // rewrapped with the document kind in the message and the original kept as the
                // inner exception.
                throw new Exception(T.R("Wyjątek podczas tworzenia dokumentu (typ") + ": " + docKind + "): " + e.Message, e);
            }
        }

        /// <summary>
        /// Virtual hook so derived DAOs can return their own element type.
        /// </summary>
        public virtual DocumentElement CreateDocumentElement()
        {
            return new DocumentElement();
        }

        #region Metody SELECT

        /// <summary>
        /// Hides the inherited SelectBool and fills in this DAO's table and ID column.
        /// IsDocumentBlocked uses it to read the IsBlocked column.
        /// </summary>
        public new bool SelectBool(string column, int id)
        {
            return base.SelectBool(GetTableName(), column, GetIDColumnName(), id);
        }

        /// <summary>
        /// Like SelectBool, delegates to the four-argument overload with this DAO's table and ID
        /// column.
        /// </summary>
        public string SelectString(string column, int id)
        {
            return SelectString(GetTableName(), column, GetIDColumnName(), id);
        }

        protected SqlParameter GetReturnIdSqlParam(string paramName)
        {
            // Same int-variable trick as in CreateDocument, but marked InputOutput rather than
            // Output.
            int initialValue = 0;
            return new SqlParameter(paramName, initialValue) { Direction = ParameterDirection.InputOutput };
        }

        protected SqlParameter GetDocNrSqlParam(string paramName, RRM docType, int companyID)
        {
            // The number is requested from DocumentNumberManager when the parameter is built, not
            // when the command later runs.
            return new SqlParameter(paramName, DocumentNumberManager.Instance.GenerateNumber(docType, companyID));
        }

        protected SqlParameter GetInvoiceAlgorithmSqlParam(string paramName, RRM docType)
        {
            // Defaults to Brutto. Netto is chosen only when the setting for the sales or non-sales
            // side is Netto and DocHlpr does not classify the type as a receipt. For example, a
            // receipt type with a Netto sales setting still gets Brutto.
            InvoiceAlgorithms algorithm = InvoiceAlgorithms.Brutto;

            if (Ustawienia.GetInvoiceAlgorithm(docType.IsSalesRecord()) == InvoiceAlgorithms.Netto
                && !DocHlpr.IsReceiptType(docType))
            {
                algorithm = InvoiceAlgorithms.Netto;
            }

            return new SqlParameter(paramName, algorithm);
        }

        #endregion

        internal virtual int GenerateAssembly(int docID, RRM dstDocType, Trilean generateProducts)
        {
            // The base class has no assembly logic and always throws
            // ImplementInChildClassException, so only derived DAOs that override this can generate
            // assemblies.
            throw new ImplementInChildClassException("GenerateAssembly");
        }

        #region Znajdywanie

        public virtual int FindDocumentByColumnValue(RRM docType, string customColumnIdent, string custColValue)
        {
            // Uses "IDMagazynu" as the warehouse column name.
            return FindDocumentByColumnValue(docType, customColumnIdent, custColValue, "IDMagazynu");
        }

        public int FindDocumentByColumnValue(RRM docType, string customColumnIdent, string custColValue, string warehouseIDColumn)
        {
            // The four arguments fill the @1 to @4 slots in order. The table and ID column are
            // inserted as returned, and the two caller-supplied column names are quoted first. The
            // value and Magazyny.CurrentWarehouseID are passed as parameters. There is no ORDER
            // BY, so with several matches any one of them may be returned.
            return db.SqlIntQ(Str.Fmt("SELECT TOP 1 @1 FROM @2 WHERE @3 = @Val AND @4 = @MagID"
                , GetIDColumnName()
                , GetTableName()
                , QuoteColumnName(customColumnIdent)
                , QuoteColumnName(warehouseIDColumn))
                , db.Par("@Val", custColValue)
                , db.Par("@MagID", Magazyny.CurrentWarehouseID));
        }

        private static string QuoteColumnName(string columnName)
        {
            // Null or empty names are returned unchanged. Otherwise leading and trailing brackets
            // are stripped, inner ] characters are doubled, and the result is bracketed. For
            // example, "[Col]" becomes "[Col]" and "a]b" becomes "[a]]b]".
            if (string.IsNullOrEmpty(columnName))
            {
                return columnName;
            }
            return "[" + columnName.Trim('[', ']').Replace("]", "]]") + "]";
        }

        #endregion Znajdywanie
    }
}
