/*
 * Provides the default trigger behaviour and four concrete triggers that DocumentEventManager runs
 * on document saves. The triggers set an order status when a transport number is first entered,
 * update invoice status and paid date from payment documents, refresh linked order statuses after
 * stock documents, and copy purchase prices onto articles. DocumentTriggerBase matches nothing by
 * itself and, when line notification is requested, replays a document save as one line event per
 * element. Several triggers compute data in IsMatch and store it in fields that ExecuteForDocument
 * then reads, so the two calls must follow each other for the same save.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Notifications;
using magazyn.Logika.Modules;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Logika.DocumentEvents.Triggers.Notifications;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;
using magazyn.Logika;

namespace magazyn.Logika.DocumentEvents.Triggers
{
    /// <summary>
    /// Subclasses override IsMatch to opt in, and override either ExecuteForDocument or
    /// ExecuteForDocumentLine to act.
    /// </summary>
    class DocumentTriggerBase : IDocumentTrigger
    {
        /// <summary>
        /// Uses the elements already carried by the arguments, or loads them from the DAO for the
        /// document type when that list is null or empty; each element is passed on as a line with
        /// no old version.
        /// </summary>
        public virtual void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            // A save raised with NotifyDocumentLinesSaved set to false produces no line work.
            if (!args.NotifyDocumentLinesSaved)
                return;
            List<DocumentElement> elements = args.Elements;
            if (elements == null || elements.Count == 0)
                elements = DocumentDAOFactory.CreateDAO(args.DocumentID.Type).GetElements(args.DocumentID.ID);
            foreach (DocumentElement element in elements)
                this.ExecuteForDocumentLine(new DocumentLineChangedEventArgs(args.DocumentID.ID, args.DocumentID.Type, null, element));
        }

        public virtual bool IsMatch(DocumentChangedEventArgs args)
        {
            return false;
        }

        public virtual void ExecuteForDocumentLine(DocumentLineChangedEventArgs args)
        {
        }

        /// <summary>
        /// Returns false only for a document-level event whose line flag is off; line events always
        /// pass, whatever the flag says.
        /// </summary>
        protected bool ValidateDocumentElementsFlag(DocumentChangedEventArgs args)
        {
            if (!(args is DocumentLineChangedEventArgs) && 
                (!args.NotifyDocumentLinesSaved))
                return false;
            return true;
        }
    }

    /// <summary>
    /// Matches when a saved order goes from having no transport number to having one.
    /// </summary>
    class OrderTransportNrSetTrigger : DocumentTriggerBase
    {
        OrderDAO m_dao = new OrderDAO();
        /// <summary>
        /// A value of -1 means no order status is configured for the FireIfTransportNrSet action;
        /// IsMatch refreshes it on every check and ExecuteForDocument writes it to the order.
        /// </summary>
        int m_statusForTransportNrSet = -1;

        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            if (!Ustawienia.RodzajeTransportu)
                return false;
            if (!DocHlpr.IsOrderType(args.DocumentID.Type))
                return false;
            // Both versions of the document are needed, so only saves reported with old and new
            // documents can match.
            if (args.OldDocument == null || args.NewDocument == null)
                return false;
            if (Str.IsEmpty(args.NewDocument.TransportNr) ||
                !Str.IsEmpty(args.OldDocument.TransportNr))
                return false;
            m_statusForTransportNrSet = m_dao.GetOrderStatusIDForAction(OrderStatusSetUpActions.FireIfTransportNrSet, args.DocumentID.Type);
            if (m_statusForTransportNrSet == -1)
                return false;
            return true;
        }
        /// <summary>
        /// Replaces the base behaviour, so this trigger does no per-line work.
        /// </summary>
        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            m_dao.Update(args.DocumentID.ID, "IDOrderStatus", m_statusForTransportNrSet);
            DocumentEventManager.Instance.FireOrderStatusChanged(this, args.DocumentID);
        }
    }

    /// <summary>
    /// Matches payment document types while the setting is on, and works per invoice paid by the
    /// document rather than per line.
    /// </summary>
    class UpdateInvoicePaymentStatusTrigger : DocumentTriggerBase
    {
        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            return DocHlpr.IsPaymentType(args.DocumentID.Type) && 
                Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments;                
        }

        /// <summary>
        /// Left empty, so line saves of payment documents change nothing.
        /// </summary>
        public override void ExecuteForDocumentLine(DocumentLineChangedEventArgs args)
        {
        }

        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            InvoiceManager imanager = (InvoiceManager)DocumentManagerFactory.CreateManager(RRM.Faktura);
            InvoiceDAO idao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            // The payment document's DAO is cast to CashDocDAO, so every type accepted by IsMatch
            // must yield that DAO class.
            CashDocDAO edao = (CashDocDAO)DocumentDAOFactory.CreateDAO(args.DocumentID.Type);

            // Only the keys of this map, the IDs of the invoices linked to the payment, are read
            // below.
            Dictionary<int, decimal> invoices = edao.GetPaidInvoicesMap(args.DocumentID.ID);
            if (invoices == null || invoices.Count == 0)
                return;

            foreach (int fvID in invoices.Keys)
            {
                RRM invoiceType = idao.GetDocumentType(fvID);
                decimal paid = idao.GetInvoicePaymentRealization(fvID, invoiceType);
                InvoiceStatusSetUpActions action = imanager.GetStatusActionForPaymentRealizationAmount(fvID, paid);

                string status = db.SqlString("Invoices.MatchStatusNameForAction.sql",
                    new SqlParameter("@Action", action));
                // When no status name is found, the status is left as it is and the change event
                // fires only for a changed paid date.
                if (status == "")
                    Trace.TraceWarning("No status for invoice payment action " + action + ": " + db.LastError);

                // The flags collect what changed. A found status plus a newly set paid date gives
                // Status | PaidDate, and None means no event is raised.
                DocumentFields docFieldsChanged = status == "" ? DocumentFields.None : DocumentFields.Status;

                if (status != "")
                    idao.Update(fvID, "InvoiceStatus", status);
                // The paid date is only considered when the realization amount is zero or below.
                if (paid <= 0)
                {
                    DateTime invPaidDate = idao.GetPaidDate(fvID);
                    DateTime paymentDocDate = edao.GetDocumentDate(args.DocumentID.ID);

                    // An existing paid date on another day is overwritten only after the user
                    // confirms. A missing date (db.ERROR_DATE) is filled without asking, and a
                    // date on the same day is left alone.
                    if (invPaidDate != db.ERROR_DATE &&
                        !magazyn.Commons.Utils.DateUtils.IsDayTheSame(invPaidDate, paymentDocDate))
                    {
                        if (MsgBox.ShowQuestion("Czy ustawić datę opłacenia na powiązanej fakturze @1 na @2?",
                          idao.GetNumber(fvID), paymentDocDate.ToShortDateString()) == DialogResult.Yes)
                        {
                            idao.Update(fvID, "PaidDate", edao.GetDocumentDate(args.DocumentID.ID));
                            docFieldsChanged |= DocumentFields.PaidDate;
                        }
                    }
                    else if (invPaidDate == db.ERROR_DATE)
                    {
                        idao.Update(fvID, "PaidDate", edao.GetDocumentDate(args.DocumentID.ID));
                        docFieldsChanged |= DocumentFields.PaidDate;
                    }
                }
                // The invoice type is read again here for the event arguments.
                if (docFieldsChanged != DocumentFields.None)
                    DocumentEventManager.Instance.FireInvoiceFieldChanged(this, fvID, idao.GetDocumentType(fvID), docFieldsChanged);
            }
        }
    }

    /// <summary>
    /// Refreshes the status of orders linked to a sale, delivery, MM transfer or rental document.
    /// </summary>
    class UpdateOrderStatusOnPzWzSaveTrigger : DocumentTriggerBase
    {
        DocumentDAO m_dao = new DocumentDAO();
        List<int> m_relatedOrders;

        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            if (!DocHlpr.In(args.DocumentID.Type, RRM.Sprzedaz, RRM.Dostawa, RRM.PrzesuniecieMM, RRM.Wypozyczenie))
                return false;
            RRM orderType = RRM.ZamowienieOdOdbiorcy;
            // Deliveries are matched against supplier orders, and the other three types against
            // customer orders.
            if (args.DocumentID.Type == RRM.Dostawa)
                orderType = RRM.ZamowienieDoDostawcy;
            // The related order IDs are kept in m_relatedOrders for ExecuteForDocument; an empty
            // result means no match.
            m_relatedOrders = m_dao.SelectIntList("SELECT ID FROM [dbo].[RelatedDocumentsEx](@SrcDocID, @SrcDocType, @DstDocType, 0)",
                "ID",
                db.Par("@SrcDocID", args.DocumentID.ID),
                db.Par("@SrcDocType", args.DocumentID.Type),
                db.Par("@DstDocType", orderType));
            return m_relatedOrders.Count > 0;
        }

        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            OrderDAO dao = new OrderDAO();
            // Each order's type is read from the database before its status is updated.
            foreach (int id in m_relatedOrders)
                dao.UpdateOrderStatus(new DocumentID(id, dao.GetDocumentType(id)), OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);
        }
    }

    /// <summary>
    /// Copies the purchase price from delivery or purchase invoice lines onto the article, with a
    /// separate setting for each document type; it runs per line through the inherited
    /// ExecuteForDocument.
    /// </summary>
    class UpdateSuggestedPurchasePriceTrigger : DocumentTriggerBase
    {
        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            if (!DocHlpr.In(args.DocumentID.Type, RRM.Dostawa, RRM.FakturaZakupowa))
                return false;
            if (args.DocumentID.Type == RRM.FakturaZakupowa &&
                !Ustawienia.AutoUpdateSuggestedPurchasePriceOnFVZ)
                return false;
            if (args.DocumentID.Type == RRM.Dostawa &&
                !Ustawienia.AutoUpdateSuggestedPurchasePriceOnPZ)
                return false;
            return true;
        }

        public override void ExecuteForDocumentLine(DocumentLineChangedEventArgs args)
        {
            try
            {
                decimal suggestedPrice = args.NewElement.Price;
                // Invoice lines use the net or gross price to match the prices mode; other lines
                // use Price.
                if (args.NewElement is InvoiceElement)
                {
                    if (Ustawienia.PricesMode == PricesModes.Netto)
                        suggestedPrice = (args.NewElement as InvoiceElement).PriceNet;
                    else
                        suggestedPrice = (args.NewElement as InvoiceElement).PriceGross;
                }
                ArticlesDAO.Instance.Update("CenaZakupu", args.NewElement.ArticleID, suggestedPrice);
                // In margin mode the sales price follows from the new purchase price: 100 with a
                // margin of 25 gives 100 × 1.25 = 125.
                if (Ustawienia.CenaJakoMarza)
                {
                    decimal margin = ArticlesDAO.Instance.GetMargin(args.NewElement.ArticleID);
                    //update sales price based on margin
                    decimal salesPrice = suggestedPrice * (1m + (margin / 100m));


                    ArticlesDAO.Instance.Update("CenaSprzedazy", args.NewElement.ArticleID, salesPrice);
                }
                else if (Ustawienia.CenaBranaZKartoteki)
                {
                    decimal salesPrice = ArticlesDAO.Instance.SelectDec("CenaSprzedazy", args.NewElement.ArticleID);
                    // When the sales price comes from the article card, the margin is recomputed
                    // instead. Sales 150 and purchase 120 give (150 − 120) / 120 × 100 = 25, and a
                    // zero purchase price gives 0 rather than a division by zero.
                    decimal margin = suggestedPrice == 0 ? 0 : ((salesPrice - suggestedPrice) / suggestedPrice) * 100;
                    ArticlesDAO.Instance.Update("DomyslnaMarza", args.NewElement.ArticleID, margin);
                }
            }
            catch (Exception x)
            {
                // Errors are shown to the user and not rethrown, so the manager's trace logging
                // never sees them.
                MsgBox.ShowError("Błąd podczas automatycznej aktualizacji cen zakupu: @1", x.Message);
            }
        }
    }
}
