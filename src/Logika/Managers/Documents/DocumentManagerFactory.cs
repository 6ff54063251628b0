/*
 * Chooses the DocumentManager subclass for a document type. Checks run in a fixed order and the
 * first match wins, so a type matched by no check gets the base DocumentManager.
 */
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Managers.Documents
{
    class DocumentManagerFactory
    {
        /// <summary>
        /// Paragon is tested before the invoice types. Within invoices, sell types get
        /// InvoiceManager and the rest get PurchaseInvoiceManager. PrzesuniecieMM and
        /// ZmianaLokalizacji are tested before the general warehouse-transfer check, so those two
        /// keep their own managers even if that check would also match them.
        /// </summary>
        public static DocumentManager CreateManager(RRM docType)
        {
            if (docType == RRM.Paragon)
            {
                return new ReceiptManager(docType);
            }
            else if (DocHlpr.IsInvoiceType(docType))
            {
                if (DocHlpr.IsSellType(docType))
                {
                    return new InvoiceManager(docType);
                }
                else
                {
                    return new PurchaseInvoiceManager(docType);
                }
            }
            else if (DocHlpr.IsOrderType(docType))
            {
                return new OrderManager(docType);
            }
            else if (DocHlpr.IsReservationType(docType))
            {
                return new ReservationManager(docType);
            }
            else if (docType == RRM.Kompletacja)
            {
                return new AssemblyManager(docType);
            }
            else if (DocHlpr.IsRentalType(docType))
            {
                return new RentalDocumentManager(docType);
            }
            else if (DocHlpr.IsPaymentType(docType))
            {
                return new PaymentDocumentManager(docType);
            }
            else if (docType == RRM.PrzesuniecieMM)
            {
                return new ArticleShiftManager(docType);
            }
            else if (docType == RRM.ZmianaLokalizacji)
            {
                return new LocationChangeManager(docType);
            }
            else if (DocHlpr.IsWarehouseTransferType(docType))
            {
                return new WarehouseTransferManager(docType);
            }
            else
            {
                return new DocumentManager(docType);
            }
        }
    }
}
