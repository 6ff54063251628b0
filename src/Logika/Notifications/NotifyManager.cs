/*
 * Turns a document-change event into a notification mail and sends it.
 * PrepareMessageAndSendNotification branches on the event. A line change gets a body and subject
 * about the one changed element, and any other change gets a body covering each element of the
 * document and a subject naming their articles. Both paths let an optional trigger rewrite the
 * body before DoNotify sends it asynchronously, and a failed send is reported only through a
 * warning once it completes. The body is built from HTML fragments, with article data read through
 * DAOs and one SQL query per article.
 */
using magazyn.Commons.DataStructures;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.DocumentEvents.Triggers.Notifications;
using magazyn.Logika.Helpers;
using magazyn.Logika.Mail;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Notifications;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Mail;
namespace magazyn.Logika.Notifications
{
    /// <summary>
    /// Klasa do przygotowania i dostarczenia powiadomień.
    /// </summary>
    class NotifyManager
    {
        /// <summary>
        /// Created on the first read of Instance and shared by all later callers; the class keeps
        /// no other state.
        /// </summary>
        private static NotifyManager m_instance = null;
        public static NotifyManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new NotifyManager();
                }
                return m_instance;
            }
        }
        public void PrepareMessageAndSendNotification(Notification n, DocumentChangedEventArgs e)
        {
            // Without a trigger the generated body is sent unchanged.
            PrepareMessageAndSendNotification(n, e, null);
        }
        public void PrepareMessageAndSendNotification(Notification n, DocumentChangedEventArgs e,
            NotificationTrigger callingTrigger)
        {
            var docId = e.DocumentID.ID;
            var docType = e.DocumentID.Type;
            var dao = DocumentDAOFactory.CreateDAO(docType);
            var warehouseId = dao.GetDocumentWarehouseID(docId);
            string message;
            string subject;

            // Only line-level events carry the changed element, so they get a single-article mail;
            // every other event type falls to the document-wide branch.
            if (e is DocumentLineChangedEventArgs)
            {
                var args = (DocumentLineChangedEventArgs)e;
                // The quantity reported is NewElement.Amount, the element's value after the
                // change.
                message = GenerateElementMessageBody(n, n.Type, args.DocumentID.ID, args.DocumentID.Type, args.NewElement.ID, args.NewElement.ArticleID, args.NewElement.Amount);
                if (callingTrigger != null)
                {
                    // The trigger receives the finished body and its return value replaces it, so
                    // it runs after generation and before sending.
                    message = callingTrigger.PrepareMessage(message);
                }

                // The subject names only the changed element's article.
                subject = PrepareSubjectSingle(n.Subject, ((DocumentLineChangedEventArgs)e).NewElement.ArticleID);
                DoNotify(n.Recipients, subject, message);
            }
            else
            {
                message = GenerateDocumentMessageBody(n, n.Type, e.DocumentID.ID, e.DocumentID.Type, e.Elements);
                if (callingTrigger != null)
                {
                    message = callingTrigger.PrepareMessage(message);
                }

                subject = PrepareSubjectMultiple(n.Subject, e.DocumentID.ID, e.DocumentID.Type, e.Elements);
                DoNotify(n.Recipients, subject, message);
            }
        }

        /// <summary>
        /// Podmienia podany szablon tematu wiadomości powiadomienia na wartość z nazwami towarów występującymi na dokumencie.
        /// </summary>
        private string PrepareSubjectMultiple(string subject, int docID, RRM docType, List<DocumentElement> items)
        {
            var dao = DocumentDAOFactory.CreateDAO(docType);
            var ids = new Set<int>();

            // Uses the event's elements when it carries any, otherwise reloads them by document
            // ID, so an event with an empty list still names the document's articles.
            foreach (var line in items != null && items.Count > 0 ? items : dao.GetElements(docID))
            {
                ids.Add(line.ArticleID);
            }

            // string.Replace substitutes every "@Towar" occurrence; a subject without it passes
            // through unchanged.
            return subject.Replace("@Towar", ArticlesHelper.Instance.GetItemNamesAsString(ids.ToList()));
        }

        /// <summary>
        /// Podmienia podany szablon tematu wiadomości powiadomienia na nazwę towaru podaną w parametrze.
        /// </summary>
        private string PrepareSubjectSingle(string subject, int itemID)
        {
            return subject.Replace("@Towar", ArticlesDAO.Instance.GetArticleName(itemID));
        }

        private string GenerateElementMessageBody(Notification notify, NotifyTypes notifyType,
            int docID, RRM docType, int elementID, int itemID, decimal amount)
        {
            var dao = DocumentDAOFactory.CreateDAO(docType);
            // Each field is a label, a bold value, <br> and a newline, so the text is meant to be
            // rendered as HTML.
            var message = String.Concat(T.R("Typ powiadomienia"), ": <b>", notify.Name, "</b><br>", Environment.NewLine);

            message += AddItemMessagePart(notify, itemID);

            message += T.R("Dokument") + ": ";
            message += "<b>" + dao.GetNumber(docID) + "</b><br>" + Environment.NewLine;

            message += T.R("Ilość na dokumencie") + ": ";
            message += "<b>" + amount.ToString(Fmt.FormatIlosci()) + "</b><br>" + Environment.NewLine;

            message += T.R("Ilość na stanie") + ": ";
            // Stock is taken as of the document's date, not the current day.
            message += "<b>" + ArticlesHelper.Instance.OnStock(itemID, dao.GetDocumentDate(docID)).ToString(Fmt.FormatIlosci()) + "</b><br>" + Environment.NewLine;

            // Only the AvailibilityMinimumReached type adds the total ordered quantity, read
            // through the DAO for RRM.ZamowienieOdOdbiorcy.
            if (notifyType == NotifyTypes.AvailibilityMinimumReached)
            {
                // The cast throws InvalidCastException if the factory returns anything other than
                // an OrderDAO for this type.
                var orderDAO = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieOdOdbiorcy);
                message += T.R("Łączna ilość zamówiona") + ": ";
                message += "<b>" + orderDAO.GetOrderedItemQuantity(itemID, -1).ToString(Fmt.FormatIlosci()) + "</b><br>" + Environment.NewLine;
            }

            message += T.R("Magazyn") + ": ";
            // The warehouse shown is the article's own warehouse, looked up by item ID, not the
            // document's.
            message += "<b>" + SelvaRioDAO.Instance.GetWarehouseName(ArticlesDAO.Instance.GetArticleWarehouseID(itemID)) + "</b><br>" + Environment.NewLine;

            return message;
        }

        private string GenerateDocumentMessageBody(Notification notify, NotifyTypes type, int docID, RRM docType, List<DocumentElement> items)
        {
            var dao = DocumentDAOFactory.CreateDAO(docType);
            var message = String.Concat(T.R("Typ powiadomienia"), ": <b>", notify.Name, "</b><br>", Environment.NewLine);

            message += T.R("DOKUMENT") + ": ";
            message += "<b>" + dao.GetNumber(docID) + "</b><br>" + Environment.NewLine;
            message += "---------------------<br>" + Environment.NewLine;

            // A null or empty list is replaced by the document's elements from the DAO; this
            // reassigns only the local parameter, not the caller's list.
            if (items == null || items.Count == 0)
            {
                items = dao.GetElements(docID);
            }

            // Each element gets its own block: article part, stock at the document date, the
            // ordered total when the type calls for it, then the quantity on the document, closed
            // by a dashed separator.
            foreach (var line in items)
            {
                message += AddItemMessagePart(notify, line.ArticleID);

                message += T.R("Ilość na stanie") + ": ";
                message += "<b>" + ArticlesHelper.Instance.OnStock(line.ArticleID,
                    dao.GetDocumentDate(docID)).ToString(Fmt.FormatIlosci()) + "</b><br>" + Environment.NewLine;

                if (type == NotifyTypes.AvailibilityMinimumReached)
                {
                    var orderDAO = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieOdOdbiorcy);
                    message += T.R("Łączna ilość zamówiona") + ": ";
                    message += "<b>" + orderDAO.GetOrderedItemQuantity(line.ArticleID, -1).ToString(Fmt.FormatIlosci()) + "</b><br>" + Environment.NewLine;
                }

                message += T.R("Ilość na dokumencie") + ": ";
                message += "<b>" + line.Amount.ToString(Fmt.FormatIlosci()) + "</b><br>" + Environment.NewLine;
                message += "---------------------<br>" + Environment.NewLine;
            }

            return message;
        }

        private string AddItemMessagePart(Notification notify, int itemID)
        {
            // Writes the article name first. It then adds one indented line per column from
            // notify.GetMessageBodyColumns(), read from the first row of
            // Towar.NotifyFieldsSelect.sql for this item ID. If that query returns no row, only
            // the name is written.
            var article = ArticlesDAO.Instance.GetArticle(itemID);
            var message = T.R("Towar") + ": ";

            message += "<b>" + article.Name + "</b><br>" + Environment.NewLine;

            using (var reader = new dbReader("Towar.NotifyFieldsSelect.sql",
                db.Par("@ID", itemID))
            )
            {
                if (reader.Read())
                {
                    foreach (var column in notify.GetMessageBodyColumns())
                    {
                        try
                        {
                            object value = reader.ColumnObj(column);

                            // Decimal values get the quantity format; any other value is
                            // concatenated in its default string form.
                            if (value is decimal)
                            {
                                value = ((decimal)value).ToString(Fmt.FormatIlosci());
                            }

                            // The label comes from Notification.NotifyCustomFields by column name
                            // inside the try, so a failed label lookup is handled the same way as
                            // a failed read.
                            message += "&emsp;" + Notification.NotifyCustomFields[column] + ": <b>" + value + "</b><br>" + Environment.NewLine;
                        }
                        catch (Exception ex)
                        {
                            // A failure on one column is traced and written into the mail in place
                            // of the value, so the remaining columns and the send still go ahead.
                            Trace.TraceError("Błąd pobierania wartości: " + ex);
                            message += "&emsp;" + column + ": <b>" + " Błąd pobierania wartości: " + ex.Message + "</b><br>" + Environment.NewLine;
                        }
                    }
                }
            }

            return message;
        }

        private void DoNotify(string recipients, string subject, string msg)
        {
            var sendMail = new SendMail(recipients, subject, msg);

            // The completion handler is attached before SendAsync starts the send; a fresh Guid is
            // passed as the user token for this one send.
            sendMail.mailSentHandler += new SendCompletedEventHandler(sendMail_mailSentHandler);
            sendMail.SendAsync(Guid.NewGuid().ToString());
        }
        
        private void sendMail_mailSentHandler(object sender, AsyncCompletedEventArgs e)
        {
            // Only a failed send is reported, through a warning with the error text as the
            // argument for @1; a successful send does nothing.
            if (e.Error != null)
            {
                MsgBox.ShowWarning("Nie udało się wysłać powiadomienia: @1", e.Error.Message);
                return;
            }
        }
    }
}
