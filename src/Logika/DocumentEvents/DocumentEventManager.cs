/*
 * Dispatches document and document-line save notifications to a list of triggers. It also exposes
 * .NET events that the triggers raise when they change orders, invoices or rental documents, or
 * when a deletion is reported. ReloadTriggers rebuilds the list from settings, active modules and
 * stored notification definitions. Each DocumentSaved or DocumentLineSaved call builds event
 * arguments and, for every trigger in list order, runs IsMatch and, on a match, the matching
 * execute method. Trigger failures are written to the trace log and never reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.DocumentEvents.Triggers;
using magazyn.Logika.DocumentEvents.Triggers.Notifications;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Modules;
using magazyn.Logika.Notifications;

namespace magazyn.Logika.DocumentEvents
{
    public class DocumentEventManager
    {
        /// <summary>
        /// Created lazily on first access and kept in the static m_instance field; the private
        /// constructor leaves Instance as the only way to obtain the manager.
        /// </summary>
        public static DocumentEventManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new DocumentEventManager();
                return m_instance;
            }
        }
        /// <summary>
        /// Triggers are checked and run in the order ReloadTriggers adds them.
        /// </summary>
        List<IDocumentTrigger> m_triggers = new List<IDocumentTrigger>();

        private DocumentEventManager()
        {
        }

        /// <summary>
        /// The setter swaps the whole list, so later saves use the new list, and ReloadTriggers
        /// clears and refills whichever list is current.
        /// </summary>
        internal List<IDocumentTrigger> Triggers
        {
            get { return m_triggers; }
            set { m_triggers = value; }
        }

        public event EventHandler<DocumentChangedEventArgs> OrderStatusChanged;
        /// <summary>
        /// Raised by triggers after they change an order's status; when no handler is attached
        /// nothing is sent.
        /// </summary>
        public void FireOrderStatusChanged(object sender, DocumentID id)
        {
            if (OrderStatusChanged != null)
                OrderStatusChanged(sender, new DocumentChangedEventArgs(id));
        }
        public event EventHandler<DocumentFieldChangedEventArgs> InvoiceFieldChanged;
        public void FireInvoiceFieldChanged(object sender, int docID, RRM docType, DocumentFields fields)
        {
            if (InvoiceFieldChanged != null)
                InvoiceFieldChanged(sender, new DocumentFieldChangedEventArgs(docID, docType, fields));
        }
        public event EventHandler<DocumentChangedEventArgs> RentalDocumentStatusChanged;
        public void FireRentalDocumentStatusChanged(object sender, DocumentID id)
        {
            if (RentalDocumentStatusChanged != null)
                RentalDocumentStatusChanged(sender, new DocumentChangedEventArgs(id));
        }
        public event EventHandler<DocumentChangedEventArgs> DocumentDeletedEvent;
        /// <summary>
        /// Unlike the other Fire methods, this takes ready-made arguments from the caller instead
        /// of building them from an ID.
        /// </summary>
        public void FireDocumentDeletedEvent(object sender, DocumentChangedEventArgs args)
        {
            if (DocumentDeletedEvent != null)
                DocumentDeletedEvent(sender, args);
        }

        /// <summary>
        /// Passes null for both old and new documents, so triggers that compare the two versions,
        /// such as OrderTransportNrSetTrigger, never match through this overload.
        /// </summary>
        public void DocumentSaved(Document doc, bool notifyDocumentLinesSaved)
        {
            DocumentSaved(doc.ID, doc.Type, null, null, notifyDocumentLinesSaved);
        }
        /// <summary>
        /// The ID-only overloads always ask triggers to handle the document's lines as well.
        /// </summary>
        public void DocumentSaved(int docID, RRM docType)
        {
            DocumentSaved(docID, docType, null, null, true);
        }
        public void DocumentSaved(DocumentID doc)
        {
            DocumentSaved(doc.ID, doc.Type, null, null, true);
        }
        /// <summary>
        /// This is the only overload that carries both versions of the document; the ID and type
        /// are taken from newDoc.
        /// </summary>
        public void DocumentSaved(Document oldDoc, Document newDoc, bool notifyDocumentLinesSaved)
        {
            DocumentSaved(newDoc.ID, newDoc.Type, oldDoc, newDoc, notifyDocumentLinesSaved);
        }
        /// <summary>
        /// IsMatch and the execute call must stay paired within one iteration, because some
        /// triggers store values in IsMatch that the following ExecuteForDocument reads. The inner
        /// catch logs a failing trigger and lets the others still run; the outer catch covers
        /// building the arguments and walking the list.
        /// </summary>
        public void DocumentSaved(int docID, RRM docType, Document oldDoc, Document newDoc, bool notifyDocumentLinesSaved)
        {
            try
            {
                DocumentChangedEventArgs args = new DocumentChangedEventArgs(docID, docType, oldDoc, newDoc) { NotifyDocumentLinesSaved = notifyDocumentLinesSaved };
                foreach (IDocumentTrigger trigger in Triggers)
                {
                    try
                    {
                        if (trigger.IsMatch(args))
                        {
                            Trace.TraceInformation("Firing trigger: " + trigger);
                            trigger.ExecuteForDocument(args);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Błąd podczas wykonania triggera " + trigger + ": " + ex);
                    }
                }
            }
            catch (Exception x)
            {
                Trace.TraceError("Błąd podczas obsługi zdarzenia dokumentu: " + x);
            }
        }

        /// <summary>
        /// A negative itemID is turned into a library ID by negation, so -7 queries LibID 7. Every
        /// element the query returns for newElement's document is reported as a new line with no
        /// old element. Non-negative IDs go straight to the four-argument overload. On the negative
        /// path newElement is read for its DocumentID, so it must be set.
        /// </summary>
        public void DocumentLineSaved(int docID, RRM docType, DocumentElement oldElement, DocumentElement newElement, int itemID)
        {
            if (itemID < 0)
            {
                IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
                // The current time is passed to the query as @TimeStamp; the query file decides
                // which elements count as recently added.
                using (dbReader rdr = new dbReader("ElementuRuchuMagazynowego.RecentlyAddedLibElements.sql", new SqlParameter("@DocID", newElement.DocumentID), new SqlParameter("@LibID", -itemID), new SqlParameter("@TimeStamp", DateTime.Now)))
                    while (rdr.Read())
                    {
                        int elID = rdr.ColumnInt("IDElementuRuchuMagazynowego");
                        this.DocumentLineSaved(docID, docType, null, dao.GetElement(elID));
                    }
            }
            else
            {
                this.DocumentLineSaved(docID, docType, oldElement, newElement);
            }
        }

        /// <summary>
        /// Line arguments go through the same IsMatch as document saves, so each trigger must tell
        /// the two apart itself, for example with ValidateDocumentElementsFlag.
        /// </summary>
        public void DocumentLineSaved(int docID, RRM docType, DocumentElement oldElement, DocumentElement newElement)
        {
            try
            {
                DocumentLineChangedEventArgs args = new DocumentLineChangedEventArgs(docID, docType, oldElement, newElement);
                foreach (IDocumentTrigger trigger in Triggers)
                {
                    try
                    {
                        if (trigger.IsMatch(args))
                        {
                            Trace.TraceInformation("Firing trigger: " + trigger);
                            trigger.ExecuteForDocumentLine(args);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Błąd podczas wykonania triggera " + trigger + ": " + ex);
                    }
                }
            }
            catch (Exception x)
            {
                Trace.TraceError("Błąd podczas obsługi zdarzenia dokumentu: " + x);
            }
        }

        /// <summary>
        /// The list starts empty, so this must run before saves are dispatched, and again whenever
        /// the settings, modules or notifications it reads change.
        /// </summary>
        internal void ReloadTriggers()
        {
            // Clearing first stops a reload from adding duplicates of triggers already present.
            m_triggers.Clear();
            if (Ustawienia.RodzajeTransportu && ModuleManager.IsOrdersActive())
                m_triggers.Add(new OrderTransportNrSetTrigger());
            if (Ustawienia.AutoUpdateSuggestedPurchasePriceOnFVZ ||
                Ustawienia.AutoUpdateSuggestedPurchasePriceOnPZ)
                m_triggers.Add(new UpdateSuggestedPurchasePriceTrigger());
            if (Ustawienia.UpdateInvoiceStatusBasedOnPaymentDocuments)
                m_triggers.Add(new UpdateInvoicePaymentStatusTrigger());
            if (ModuleManager.IsOrdersActive() && ModuleManager.IsWarehouseActive())
                m_triggers.Add(new UpdateOrderStatusOnPzWzSaveTrigger());

            // Each stored notification becomes its own trigger object holding that notification; a
            // type with no case here throws out of the reload.
            foreach (magazyn.Logika.Notifications.Notification n in NotifyDAO.Instance.GetNotifications())
            {
                switch (n.Type)
                {
                    case magazyn.Logika.Model.Notifications.NotifyTypes.RWEmission:
                        m_triggers.Add(new RwEmittedNotifyTrigger(n));
                        break;
                    case magazyn.Logika.Model.Notifications.NotifyTypes.MinimalStock:
                        m_triggers.Add(new ItemMinStockReachedNotifyTrigger(n));
                        break;
                    case magazyn.Logika.Model.Notifications.NotifyTypes.AvailibilityMinimumReached:
                        m_triggers.Add(new ItemAvailabilityMinStockReachedNotifyTrigger(n));
                        break;
                    case magazyn.Logika.Model.Notifications.NotifyTypes.AvailibilityLessAssemblyReservedMinimumReached:
                        m_triggers.Add(new ItemAvailabilityLessAsmblReservMinStockReachedNotifyTrigger(n));
                        break;
                    case magazyn.Logika.Model.Notifications.NotifyTypes.MaxStockForItemGroup:
                        m_triggers.Add(new MaxStockForItemGroupNotifyTrigger(n));
                        break;
                    default:
                        throw new Exception("Unknown type of notification: " + n.Type.ToString());
                }
            }
        }

        private static DocumentEventManager m_instance;
    }
}
