/*
 * Raises a notification when the combined stock of an article group in a document's warehouse
 * rises above the threshold in DecParam1. IsMatch computes that total and keeps it in m_sum, which
 * PrepareMessage appends to the message text. ExecuteForDocument then sends the notification with
 * only those document lines that belong to the group.
 */
using System;
using System.Collections.Generic;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Notifications;

namespace magazyn.Logika.DocumentEvents.Triggers.Notifications
{
    class MaxStockForItemGroupNotifyTrigger : NotificationTrigger
    {
        public MaxStockForItemGroupNotifyTrigger(Notification n)
            : base(n)
        {
        }

        /// <summary>
        /// Holds -1 until IsMatch has run.
        /// </summary>
        decimal m_sum = -1;
        public override string GetName()
        {
            return Str.FormatMessage(T.R("osiągnięcie stanu @1 łącznie przez wszystkie towary z grupy"), Notify.DecParam1.ToString(Fmt.FormatIlosci()));
        }

        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            // Only stock-increasing document types and assembly documents are checked.
            if (!DocHlpr.IsPositiveType(args.DocumentID.Type) && args.DocumentID.Type != RRM.Kompletacja) 
                return false;
            if (!base.IsMatch(args))
                return false;
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(args.DocumentID.Type);
            m_sum = ItemGroupsDAO.Instance.StockForGroup(Notify.ItemGroup, dao.GetDocumentWarehouseID(args.DocumentID.ID));
            // The test is strictly greater: with a threshold of 100, a total of 100 does not match
            // and 101 does.
            return (m_sum > Notify.DecParam1);
        }

        public override string PrepareMessage(string message)
        {
            message += T.R("Łączny stan dla grupy towarów") + ": ";
            // The total is set in bold HTML and ended with a line break.
            message += @"<b>" + m_sum.ToString(Fmt.FormatIlosci()) + @"</b><br>" + Environment.NewLine;

            return message;
        }

        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(args.DocumentID.Type);
            List<DocumentElement> m_minStockElements = new List<DocumentElement>();

            // The lines are loaded from the database when the arguments carry none.
            List<DocumentElement> elementsToValidate = args.Elements;
            if (elementsToValidate == null ||
                elementsToValidate.Count == 0)
                elementsToValidate = dao.GetElements(args.DocumentID.ID);
            foreach (DocumentElement element in elementsToValidate)
            {
                if (this.ValidateElementGroup(element, dao))
                    m_minStockElements.Add(element);
            }

            args.Elements = m_minStockElements;
            // The trigger passes itself to the notification manager together with the filtered
            // lines.
            NotifyManager.Instance.PrepareMessageAndSendNotification(Notify, args, this);
        }
    }
}
