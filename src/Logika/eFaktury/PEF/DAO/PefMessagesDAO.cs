using System;
using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.eFaktury.PEF.Model;

namespace magazyn.Logika.eFaktury.PEF.DAO
{
    /// <summary>
    /// Messages received from the e-invoicing platform, kept in the PefMessages table until the
    /// user reads them (IsConsumed) or deletes them.
    /// </summary>
    internal class PefMessagesDAO : BaseDAO
    {
        private static PefMessagesDAO m_instance;

        public static PefMessagesDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new PefMessagesDAO();
                return m_instance;
            }
        }

        private PefMessagesDAO() { }

        protected override string GetTableName()
        {
            return "[dbo].[PefMessages]";
        }

        protected override string GetIDColumnName()
        {
            return "IDPefMessage";
        }

        /// <summary>
        /// Stores a new, not yet consumed message and sets its local Id.
        /// </summary>
        public void SaveMessage(PefMessage message)
        {
            int id = db.SqlInt("PefMessages.Insert.sql",
                db.Par("@MessageType", (int)message.MessageType),
                db.Par("@Message", message.Message ?? ""),
                db.Par("@PefMessageID", message.PefMessageId ?? ""),
                db.Par("@PefDocumentID", (object)message.PefDocumentId ?? DBNull.Value),
                db.Par("@Date", DateTime.Now));
            if (id == -1)
                throw new Exception(db.LastError);
            message.Id = id;
            message.IsRead = false;
        }

        /// <summary>
        /// Messages of one type that the user has not consumed yet, oldest first.
        /// </summary>
        public List<PefMessage> GetNotConsumedMessages(PefMessageTypes messageType)
        {
            List<PefMessage> messages = new List<PefMessage>();
            using (dbReader rdr = new dbReader(dbReaderTypes.FileWithQuery, "PefMessages.SelectNotConsumed.sql",
                db.Par("@MessageType", (int)messageType)))
            {
                while (rdr.Read())
                {
                    messages.Add(new PefMessage
                    {
                        Id = rdr.ColumnInt("IDPefMessage"),
                        MessageType = (PefMessageTypes)rdr.ColumnInt("MessageType"),
                        Message = rdr.Column("Message"),
                        PefMessageId = rdr.Column("PefMessageID"),
                        PefDocumentId = rdr.Column("PefDocumentID"),
                        IsRead = rdr.ColumnBool("IsConsumed")
                    });
                }
            }
            return messages;
        }

        public void SetMessageAsConsumed(int id)
        {
            if (!db.SqlNonQuery("PefMessages.SetConsumed.sql", db.Par("@ID", id)))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// Marks every message of the given type about one PEF document as consumed (e.g. when the
        /// document has been downloaded).
        /// </summary>
        public void SetMessageAsConsumed(string pefDocumentId, PefMessageTypes messageType)
        {
            if (!db.SqlNonQuery("PefMessages.SetConsumedForDocument.sql",
                db.Par("@PefDocumentID", pefDocumentId),
                db.Par("@MessageType", (int)messageType)))
                throw new Exception(db.LastError);
        }

        public PefMessageTypes GetMessageType(int id)
        {
            return (PefMessageTypes)SelectInt("MessageType", id);
        }

        public bool IsConsumed(int id)
        {
            return SelectBool(GetTableName(), "IsConsumed", GetIDColumnName(), id);
        }

        /// <summary>
        /// Deletes the given messages; the ids go through the parameter table.
        /// </summary>
        public void Delete(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return;
            string guid = null;
            try
            {
                guid = CopyParametersToDB(ids);
                if (!db.SqlNonQuery("PefMessages.Delete.sql", db.Par("@Guid", guid)))
                    throw new Exception(db.LastError);
            }
            finally
            {
                if (guid != null)
                    ClearParametersTable(guid);
            }
        }
    }
}
