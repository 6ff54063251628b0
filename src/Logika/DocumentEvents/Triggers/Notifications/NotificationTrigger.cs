/*
 * Base notification trigger that tests whether a document event fits the filters of a stored
 * Notification and passes matching events to NotifyManager. IsMatch checks the document elements
 * flag, the document type, the warehouse and the item group in that order, and stops at the first
 * failure. The item group check can replace args.Elements with only the matching lines, so later
 * steps and the sent message see the narrowed list.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Notifications;
using magazyn.Logika.Model.Documents;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.DocumentEvents.Triggers.Notifications
{
    internal class NotificationTrigger : DocumentTriggerBase
    {
        private Notification m_notification;

        internal Notification Notify
        {
            get { return m_notification; }
            set { m_notification = value; }
        }

        /// <summary>
        /// GetName is virtual and the base version throws, so a subclass that does not override it
        /// cannot be constructed. The override runs here, before the body of the subclass
        /// constructor.
        /// </summary>
        public NotificationTrigger(Notification n)
        {
            m_notification = n;
            m_notification.Name = GetName();
        }

        protected bool ValidateItemGroup(DocumentChangedEventArgs args)
        {
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(args.DocumentID.Type);
            if (args is DocumentLineChangedEventArgs)
            {
                return ValidateElementGroup(((DocumentLineChangedEventArgs)args).NewElement, dao);
            }
            else
            {
                List<DocumentElement> elements = args.Elements;
                if (elements == null || elements.Count == 0)
                    elements = dao.GetElements(args.DocumentID.ID);
                List<DocumentElement> matchedItems = new List<DocumentElement>();

                foreach (DocumentElement el in elements)
                {
                    if (ValidateElementGroup(el, dao))
                    {
                        matchedItems.Add(el);
                    }
                }
                if (matchedItems.Count > 0)
                {
                    // Writes the filtered list back into the shared event arguments. Callers such
                    // as ItemMinStockReachedNotifyTrigger then read this list instead of the full
                    // document. When no line matches, args.Elements is left unchanged.
                    args.Elements = matchedItems;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// An empty ItemGroup matches every line. Otherwise the article is looked up from the line
        /// ID through the DAO, and its group name is compared with the setting, ignoring case.
        /// </summary>
        protected bool ValidateElementGroup(DocumentElement el, IDocumentDAO dao)
        {
            if (Str.IsEmpty(Notify.ItemGroup))
                return true;

            int itm_id = dao.GetElementArticleID(el.ID);
            string item_gr_name = ArticlesDAO.Instance.GetArticleGroupName(itm_id);
            if (string.Compare(Notify.ItemGroup, item_gr_name, true/*ignoreCase*/) == 0)
                return true;
            else
                return false;
        }

        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            if (!ValidateDocumentElementsFlag(args))
                return false;

            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(args.DocumentID.Type);
            // A value of -1 for DocTypeInt or WarehouseID means no restriction on that property.
            // The warehouse lookup runs only when a warehouse is set.
            if (Notify.DocTypeInt != -1 && args.DocumentID.Type != (RRM)Notify.DocTypeInt)
                return false;

            if (Notify.WarehouseID != -1 && dao.GetDocumentWarehouseID(args.DocumentID.ID) != Notify.WarehouseID)
                return false;

            // When an item group is set, the document must also have lines in that group.
            if (!Str.IsEmpty(Notify.ItemGroup))
            {
                return ValidateItemGroup(args);
            }

            return true;
        }

        /// <summary>
        /// Prepare notify and send through email
        /// </summary>
        /// <param name="args"></param>
        public override void ExecuteForDocument(DocumentChangedEventArgs args)
        {
            NotifyManager.Instance.PrepareMessageAndSendNotification(m_notification, args, this);
        }

        public override void ExecuteForDocumentLine(DocumentLineChangedEventArgs args)
        {
            NotifyManager.Instance.PrepareMessageAndSendNotification(m_notification, args, this);
        }

        public virtual string GetName()
        {
            throw new Exception("TODO: Implement GetName() in child class!");
        }

        /// <summary>
        /// Prepara aditional information about notification,
        /// which is also used while matching description AddOnConditionsPhrase
        /// </summary>
        public virtual string PrepareMessage(string message)
        {
            return message;
        }
    }
}
