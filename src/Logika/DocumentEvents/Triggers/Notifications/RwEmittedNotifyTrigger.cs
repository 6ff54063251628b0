/*
 * Trigger that matches only events for RRM.RozchodWewnetrzny documents, then applies the shared
 * filters of NotificationTrigger.
 */
using System;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Notifications;

namespace magazyn.Logika.DocumentEvents.Triggers.Notifications
{
    internal class RwEmittedNotifyTrigger : NotificationTrigger
    {
        public RwEmittedNotifyTrigger(Notification n)
            : base(n)
        {
        }

        public override string GetName()
        {
            return T.R("wydanie dokumentem RW");
        }

        public override bool IsMatch(DocumentChangedEventArgs args)
        {
            // The type check runs first, so events for other document types skip the base DAO
            // lookups.
            if (args.DocumentID.Type != RRM.RozchodWewnetrzny)
                return false;

            return base.IsMatch(args);
        }
    }
}
