/*
 * Declares the data-access contract for documents and their element lines. It covers reading and
 * setting header fields, creating, copying, numbering and deleting documents, currency and
 * discount handling, and relations between documents. Most calls identify a document by an int ID,
 * and many also take its RRM type. The interface extends IBaseDAO, and the file also defines the
 * InvoiceValueTypes enum.
 */
using System;

using magazyn.MIRALIO.Model.DAO;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using System.Collections.Generic;

namespace magazyn.Logika.DAO.Documents
{
    public interface IDocumentDAO : IBaseDAO
    {
        DocumentElement GetElement(int elementID);
        int GetCompanyID(int docID);
        RRM GetDocumentType(int docID);
        int GetDocumentWarehouseID(int docID);
        string GetNumber(int docID);
        int GetAccountID(int documentID);
        DateTime GetDocumentDate(int docID);
        void SetDocumentRemarks(int docID, string remarks);

        void SetDocumentNumber(int docID, string number);
        void SetDocumentAccount(int docID, int accountID);
        bool Exists(int docID);
        bool DeleteDocument(int docID);
        void DeleteElement(int id);
        void FillDocument(Document doc);
        Document GetDocument(DocumentID id);
        List<DocumentElement> GetElements(int docID);
        int GetCurrencyID(int docID);
        void SetCurrencyID(int docID, int currID);
        int GetCurrencyRateID(int docID);
        void SetCurrencyRateID(int docID, int rateID);
        bool IsForeignCurrencyDocument(int docID, RRM docType);
        void RecalculateCurrencyPriceForElements(int docID, int rateID);
        int GetElementsCount(int docID);
        int FindDocumentByName(string docNr);
        /// <summary>
        /// Takes the source document, the target warehouse and the user, and returns an int for the
        /// new copy.
        /// </summary>
        int CreateDocumentCopy(int srcDocID, int warehouseID, int userID);
        void ApplyDiscountForDocument(int docID, RRM docType, int discountID);
        /// <summary>
        /// Both VerifyDocumentNumber and FindDocumentByNameExcludeID take a document ID next to the
        /// number, so the document's own number can be told apart from the same number on another
        /// document.
        /// </summary>
        bool VerifyDocumentNumber(string docNr, int docID);
        int GetElementArticleID(int elementID);
        void DeleteStatus(int statusID);
        int SaveElement(DocumentElement element);
        /// <summary>
        /// There are two overloads: this one has no date, and the next one takes an explicit
        /// document date. Both return an int.
        /// </summary>
        int CreateDocument(RRM docKind, int warehouseID, int userID);
        int CreateDocument(RRM docKind, DateTime docDate, int warehouseID, int userID);
        int FindDocumentByNameExcludeID(string docNr, int excludeID);
        int GetDocumentUserID(int docID, RRM docType);
        void UpdateDocumentStatus(int docID, string status);
        void DropRelations(int docID, RRM type);
        /// <summary>
        /// DropRelation names both sides by ID and RRM type, in the same argument order as
        /// CreateRelation. DropRelations takes only one document and its type.
        /// </summary>
        void DropRelation(int doc1ID, RRM doc1Type, int doc2ID, RRM doc2Type);
        void CreateRelation(int docID1, RRM type1, int docID2, RRM type2);
        int FindRelatedDocument(int docID, RRM docType, RRM searchedDocType);
        List<string> GetRelatedDocumentNumbers(int docID, RRM type, DocumentRelationTypes documentRelationTypes);
        bool ExistRelatedDocuments(int docID, RRM docType, DocumentRelationTypes relation);
        void SetDocumentDate(int docID, DateTime date);
        string GetTemplateQuery(int docID, RRM docType, int templateID);
        SubQuery[] GetTemplateSubQueries(int docID, RRM docType);
        bool IsAccountMandatory(RRM docType);
        DateTime GetBlockDateForDocument(RRM docType);
        bool IsDocumentAccepted(int docID, RRM docType);
        DocumentElement CreateDocumentElement();
        int FindDocumentByColumnValue(RRM docType, string customColumnIdent, string custColValue);

        void SetTransportNr(int id, string transportNr);
        void SetTransportType(int id, int transportType);
        void SetPaymentType(int id, int paymentType);
        void SetGroupOfCosts(int id, int groupOfCostsID);
        void SetCompanyID(int id, int companyID);
        void UpdateOrderLineID(int elementID, int orderLineID);
        decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID);
        bool ExistArchivedDocuments();
    }

    /// <summary>
    /// The int values are implicit: Absolut is 0, Diff is 1 and DiffAllAdvances is 2, so reordering
    /// the members changes the stored numbers.
    /// </summary>
    public enum InvoiceValueTypes : int
    {
        Absolut,
        Diff,
        DiffAllAdvances,
    }
}
