/*
 * Raises the minimum-stock notification when an article's available quantity falls to the
 * configured minimum, counting stock at the document date less open ordered quantities and less
 * quantities reserved for assembly. It keeps its parent's document-type check and sending, and
 * replaces only the name and the stock calculation.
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
    class ItemAvailabilityLessAsmblReservMinStockReachedNotifyTrigger : ItemAvailabilityMinStockReachedNotifyTrigger
    {
        public ItemAvailabilityLessAsmblReservMinStockReachedNotifyTrigger(Notification n)
            : base (n)
        {

        }

        public override string GetName()
        {
            return T.R("osiągnięcie stanu minimalnego przez dostępną ilość towaru z uwzględnieniem rezerwacji kompletacji");
        }

        protected override bool VerifyItemMinimumStockReached(int docID, RRM docType, DocumentElement oldElement, DocumentElement newElement)
        {
            // Services are never checked.
            if (ArticlesDAO.Instance.IsService(newElement.ArticleID)) 
                return false;
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
            OrderDAO odao = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.Oferta);
            Document doc = dao.GetDocument(new DocumentID(docID, docType));

            // Orders whose status action marks them fully realized or cancelled do not raise the
            // alert.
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
            // The quantity to be withdrawn by assembly (Kompletacja) documents is the extra
            // reduction compared with the parent check.
            decimal assemblyReservedQuantity = ArticlesHelper.Instance.CalculateWithdrawAmount(newElement.ArticleID, RRM.Kompletacja);

            // A minimum of 0, or -1 from the lookup, means no threshold is set for the article.
            if (minStock == 0 || minStock == -1)
                return false;

            // For example, stock 50, ordered 20 and reserved 10 give 20, so a minimum of 25
            // matches, and so would a minimum of exactly 20.
            decimal newStock = onStock - orderedQuantity - assemblyReservedQuantity;

            return minStock >= newStock;
        }
    }
}
