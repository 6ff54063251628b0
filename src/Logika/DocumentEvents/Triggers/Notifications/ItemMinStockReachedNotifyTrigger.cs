/*
 * Decides whether a document event should raise a notification because an item's stock is at or
 * below its minimum, and sends that notification. IsMatch checks the document type first, then the
 * shared filters of the base trigger, then stock line by line. For a whole-document event, the
 * lines that pass are kept in m_minStockElements and handed on by ExecuteForDocument, so IsMatch
 * must run first on the same instance.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Notifications;
using magazyn.Logika.DAO.Documents;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DocumentEvents.Triggers.Notifications
{
    internal class ItemMinStockReachedNotifyTrigger : NotificationTrigger
    {
        protected List<DocumentElement> m_minStockElements = new List<DocumentElement>();

        public ItemMinStockReachedNotifyTrigger(Notification n)
            : base(n)
        {
        }

        public override string GetName()
        {
            return T.R("osiągnięcie stanu minimalnego");
        }

        /// <summary>
        /// Accepts only types for which DocHlpr.IsEmissionType returns true, and among those
        /// rejects RRM.ZmianaLokalizacji. Subclasses may override this to change the accepted
        /// types.
        /// </summary>
        protected virtual bool ValidateDocType(RRM docType)
        {
            if (DocHlpr.IsEmissionType(docType) == false)
                return false;

            if (docType == RRM.ZmianaLokalizacji)
                return false;

            return true;
        }

        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            if (!ValidateDocType(args.DocumentID.Type))
                return false;

            if (!base.IsMatch(args))
                return false;

            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(args.DocumentID.Type);

            m_minStockElements = null;

            if (args is DocumentLineChangedEventArgs)
            {
                DocumentLineChangedEventArgs newArgs = args as DocumentLineChangedEventArgs;
                return VerifyItemMinimumStockReached(args.DocumentID.ID, args.DocumentID.Type, newArgs.OldElement, newArgs.NewElement);
            }
            else
            {
                m_minStockElements = new List<DocumentElement>();
                // Uses args.Elements, which base.IsMatch may already have narrowed to lines of the
                // configured item group. It falls back to loading every line of the document only
                // when that list is null or empty.
                List<DocumentElement> elements = args.Elements;
                if (elements == null || elements.Count == 0)
                    elements = dao.GetElements(args.DocumentID.ID);

                foreach (DocumentElement el in elements)
                {
                    if (VerifyItemMinimumStockReached(args.DocumentID.ID, args.DocumentID.Type, null, el))
                        m_minStockElements.Add(el);
                }

                return m_minStockElements.Count > 0;
            }
        }

        public override void ExecuteForDocumentLine(DocumentLineChangedEventArgs args)
        {
            NotifyManager.Instance.PrepareMessageAndSendNotification(Notify, args);
        }

        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            args.Elements = m_minStockElements;
            NotifyManager.Instance.PrepareMessageAndSendNotification(Notify, args);
        }

        protected virtual bool VerifyItemMinimumStockReached(int docID, RRM docType, DocumentElement oldElement,
            DocumentElement newElement)
        {
            if (ArticlesDAO.Instance.IsService(newElement.ArticleID))
                return false;


            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
            DateTime docDate = dao.GetDocumentDate(docID);

            int itemID = newElement.ArticleID;
            decimal threshold = GetMinStockThreshold(itemID);
            // A threshold of -1 means no minimum is set, so the line never matches.
            if (threshold != -1)
            {
                decimal balance = ArticlesHelper.Instance.OnStock(itemID, docDate);
                if (balance <= threshold)
                {
                    // Example with threshold 10 and balance 8: a new line of 5 with no old line
                    // gives 8 + 5 - 0 = 13, which is above 10, so the line matches even with
                    // SendOnce set. With balance 4 the sum is 9, so with SendOnce set the line
                    // does not match. Without SendOnce it still matches, because the balance is at
                    // or below the threshold.
                    decimal oldAmount = 0;
                    if (oldElement != null)
                        oldAmount = oldElement.Amount;

                    // To send notification, let's verify if send once flag is active and amount is now greater than minStock on stock (limit to exceed)
                    // after edition of existing document (this is important that notifications take this into consideration)
                    if (!Notify.SendOnce || (balance + newElement.Amount - oldAmount > threshold))
                        return true;
                }
            }

            return false;
        }

        protected decimal GetMinStockThreshold(int itemID)
        {
            // When LimitItemColumn is set, the threshold is read as a decimal from that article
            // column instead of the article's default minimum stock.
            if (Str.IsEmpty(Notify.LimitItemColumn))
                return ArticlesDAO.Instance.GetMinStockThreshold(itemID);
            else
                return ArticlesDAO.Instance.SelectDec(Notify.LimitItemColumn, itemID);
        }
    }
}
