/*
 * Loads and removes notification definitions stored in the Notifications table, turning each row
 * into a Notification object. Both list methods read rows with a dbReader and pass each one to
 * CreateAndFillNotification. That method checks the Type column against NotifyTypes and fills
 * optional fields only when the result set has those columns. The full list first asks a script
 * whether any notifications exist and skips the query when none do; the filtered list asks a
 * script for one warehouse, document type and notify type.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Notifications;
using magazyn.Logika.Notifications;

namespace magazyn.Logika.DAO
{
    public class NotifyDAO : BaseDAO
    {
        private static NotifyDAO m_instance;
        protected override string GetTableName()
        {
            return "Notifications";
        }

        protected override string GetIDColumnName()
        {
            return "IDNotification";
        }

        public static NotifyDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new NotifyDAO();
                return m_instance;
            }
        }

        /// <summary>
        /// Reads Type for one notification. A value of -1 is reported as a database failure, and a
        /// value not defined in NotifyTypes is reported with that value in the message before the
        /// cast.
        /// </summary>
        internal NotifyTypes GetNotifyType(int id)
        {
            int intType = db.SqlIntQ("SELECT [Type] FROM [dbo].[Notifications] WHERE [IDNotification] = @ID",
                new SqlParameter("@ID", id));
            if (intType == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            
            if (!Enum.IsDefined(typeof(NotifyTypes), intType))
                ExceptionHelper.ThrowLMExceptionSoft("Notify type not defined: " + intType);

            return (NotifyTypes)intType;
        }

        /// <summary>
        /// Returns the raw IDDocumentType integer without any check.
        /// </summary>
        internal int GetDocTypeInt(int id)
        {
            return db.SqlIntQ("SELECT [IDDocumentType] FROM [dbo].[Notifications] WHERE [IDNotification] = @ID",
                new SqlParameter("@ID", id));
        }

        internal void Delete(int id)
        {
            bool ret = db.SqlNonQueryQ("DELETE FROM [dbo].[Notifications] WHERE IDNotification = @ID",
                new SqlParameter("@ID", id));
            if (ret == false)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Powiadomienia dla danego rodzaju dokumentu
        /// </summary>
        internal List<Notification> GetNotifications(NotifyTypes notifyTypes, RRM docType, int warehouseID)
        {
            List<Notification> notifies = new List<Notification>();
            // The enums are bound as SqlParameter values, and the using block disposes the reader
            // when the loop ends or a row fails to map.
            using( dbReader r = new dbReader("Notifications.SelectForType.sql",
                new SqlParameter("@WarehouseID", warehouseID),
                new SqlParameter("@DocType", docType),
                new SqlParameter("@Type", notifyTypes)))
            {
                while (r.Read())
                    notifies.Add(CreateAndFillNotification(r));
            }
            return notifies;
        }

        internal List<Notification> GetNotifications()
        {
            var notifs = new List<Notification>();
            // The existence script runs first, so the full SELECT is skipped on an empty table and
            // an empty list is returned.
            if( ExistNotifications() )
            {
                using (dbReader r = new dbReader("SELECT * FROM [dbo].[Notifications]"))
                {
                    while (r.Read())
                        notifs.Add(CreateAndFillNotification(r));
                }
            }
            return notifs;
        }

        private bool ExistNotifications()
        {
            return db.SqlBool("Notifications.Exist.sql");
        }

        /// <summary>
        /// The mandatory columns are read directly. MessageBodyFields, ItemGroup, DecParam1,
        /// LimitItemColumn and SendOnce are read only if ContainsColumn finds them, so result sets
        /// that lack them leave those properties as the Notification constructor set them.
        /// </summary>
        private Notification CreateAndFillNotification(dbReader r)
        {
            Notification notification = new Notification();
            notification.ID = r.ColumnInt("IDNotification");
            notification.Recipients = r.Column("Recipients");
            notification.Subject = r.Column("Subject");
            notification.WarehouseID = r.ColumnInt("IDWarehouse");
            notification.DocTypeInt = r.ColumnInt("IDDocumentType");
            // Type is checked with Enum.IsDefined before the cast, so a stored value with no
            // matching member is reported rather than silently cast.
            int type = r.ColumnInt("Type");
            if (!Enum.IsDefined(typeof(NotifyTypes), type))
                ExceptionHelper.ThrowLMExceptionSoft("No notify type defined for int value: " + type);
            notification.Type = (NotifyTypes)type;
            if( r.ContainsColumn("MessageBodyFields") )
                notification.MessageBodyFields = r.Column("MessageBodyFields");
            if( r.ContainsColumn("ItemGroup") )
                notification.ItemGroup = r.Column("ItemGroup");
            if( r.ContainsColumn("DecParam1") )
                notification.DecParam1 = r.ColumnDec("DecParam1");
            if (r.ContainsColumn("LimitItemColumn"))
                notification.LimitItemColumn = r.Column("LimitItemColumn");
            if (r.ContainsColumn("SendOnce"))
                notification.SendOnce = r.ColumnBool("SendOnce");
            return notification;
        }

        internal string GetMessageBodyFields(int id)
        {
            return db.SqlStringQ("SELECT [MessageBodyFields] FROM [dbo].[Notifications] WHERE [IDNotification] = @ID",
                new SqlParameter("@ID", id));
        }

        internal string GetItemGroup(int id)
        {
            // Passes the overridden table and key names, so the lookup reads the Notifications row
            // by IDNotification.
            return SelectString(GetTableName(), "ItemGroup", GetIDColumnName(), id);
        }
    }
}
