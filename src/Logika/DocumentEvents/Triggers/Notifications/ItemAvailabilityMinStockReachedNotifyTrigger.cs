/*
 * Raises a notification when an article's stock at the document date, less its ordered quantity,
 * falls to or below the configured minimum. Only customer orders and emission documents other than
 * location changes are checked. A line save sends the notification for that single line, while a
 * document save sends it for the elements held in m_minStockElements.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Notifications;

namespace magazyn.Logika.DocumentEvents.Triggers.Notifications
{
    class ItemAvailabilityMinStockReachedNotifyTrigger : ItemMinStockReachedNotifyTrigger
    {
        public ItemAvailabilityMinStockReachedNotifyTrigger(Notification n)
            : base(n)
        {

        }

        public override string GetName()
        {
            return T.R("osiągnięcie stanu minimalnego przez dostępną ilość towaru");
        }

        /// <summary>
        /// Location changes pass the emission-type test but are then excluded by the second check.
        /// </summary>
        protected override bool ValidateDocType(RRM docType)
        {
            if (docType != RRM.ZamowienieOdOdbiorcy && !DocHlpr.IsEmissionType(docType))
                return false;
            if (docType == RRM.ZmianaLokalizacji)
                return false;
            return true;
        }

        public override void ExecuteForDocumentLine(DocumentLineChangedEventArgs args)
        {
            // The line arguments are sent as document-level arguments, which works because
            // DocumentLineChangedEventArgs derives from DocumentChangedEventArgs.
            NotifyManager.Instance.PrepareMessageAndSendNotification(Notify, (DocumentChangedEventArgs)args);
        }

        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            // The argument's element list is overwritten, so the notification lists
            // m_minStockElements instead of the document's own elements.
            args.Elements = m_minStockElements;
            NotifyManager.Instance.PrepareMessageAndSendNotification(Notify, args);
        }

        protected override bool VerifyItemMinimumStockReached(int docID, RRM docType, DocumentElement oldElement, DocumentElement newElement)
        {
            if (ArticlesDAO.Instance.IsService(newElement.ArticleID))
                return false;
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
            OrderDAO odao = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.Oferta);
            Document doc = dao.GetDocument(new DocumentID(docID, docType));

            // Orders whose status action is fully realized or cancelled are skipped; the cast to
            // Order is made only for order types.
            if (DocHlpr.IsOrderType(docType))
            {
                OrderStatusSetUpActions action = odao.GetStatusAction(((Order)doc).OrderStatus);
                if (action == OrderStatusSetUpActions.FireIfFullyRealized ||
                    action == OrderStatusSetUpActions.FireIfCanceled)
                    return false;
            }

            decimal orderedQuantity = odao.GetOrderedItemQuantity(newElement.ArticleID, -1);
            decimal minStock = GetMinStockThreshold(newElement.ArticleID);

            decimal onStock = ArticlesHelper.Instance.OnStock(newElement.ArticleID, doc.Date);

            // Zero or the -1 marker is treated as no minimum being set, so the alert is never raised.
            if (minStock == 0 || minStock == -1)
                return false;

            // For example, stock 40 with 15 ordered leaves 25, so a minimum of 30, or of exactly
            // 25, raises the alert, while a minimum of 20 does not.
            decimal newStock = onStock - orderedQuantity;

            if (minStock >= newStock)
            {
                return true;
            }
            return false;
        }
    }
}
