/*
 * Logs sent e-mail messages in the MailMessages table together with document, document type, user,
 * warehouse and account context. It can also delete all of one user's entries or a single entry by
 * ID, and reads an entry's Vindication flag. Write and delete failures throw an Exception carrying
 * db.LastError.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using System;
using System.Data.SqlClient;
using System.Net.Mail;

namespace magazyn.Logika.DAO
{
    public class MailMessagesDAO : BaseDAO
    {
        static MailMessagesDAO m_instance;
        public static MailMessagesDAO Instance
        {
            get
            {
                if(m_instance == null)
                    m_instance = new MailMessagesDAO();
                return m_instance;
            }
        }
        private MailMessagesDAO() { }

        public void SaveMail(MailMessage mail, DateTime date, string serverName, int docID, int docTypeID, int userID, int warehouseID,
            bool isVindication, int accountID)
        {

            var attachments = "";
            // Each attachment name is followed by "; ", so two files give "a.pdf; b.pdf; " with
            // the trailing separator kept. The joined text is then cut by Str.TrimLength to 100.
            foreach(Attachment att in mail.Attachments)
            {
                attachments = attachments + att.Name + "; ";
            }

            attachments = Str.TrimLength(attachments, 100);

            // mail.Sender must be set, because its ToString is called directly. docTypeID and
            // accountID pass through the Nullable extension, while docID and warehouseID are sent
            // as they are.
            if(!db.SqlNonQuery("MailMessages.Insert.sql", 
                new SqlParameter("@Date", date),
                new SqlParameter("@IDWarehouse", warehouseID),
                new SqlParameter("@Recipents", mail.To.ToString()),
                new SqlParameter("@MessageSubject", mail.Subject), 
                new SqlParameter("@Attachment", attachments),
                new SqlParameter("@MessageBody", mail.Body), 
                new SqlParameter("@IDDocument", docID),
                new SqlParameter("@IDDocType", docTypeID.Nullable()), 
                new SqlParameter("@IDUser", userID),
                new SqlParameter("@Sender", mail.Sender.ToString()),
                new SqlParameter("@ServerName", serverName), 
                new SqlParameter("@IsVindication", isVindication),
                new SqlParameter("@AccountID", accountID.Nullable())
                ))
                throw new Exception(db.LastError);
        }

        internal void DeleteAll(int userID)
        {
            if(!db.SqlNonQuery("MailMessages.DeleteAll.sql", new SqlParameter("@UserID", userID)))
                throw new Exception(db.LastError);
        }

        internal void Delete(int id)
        {
            if(!db.SqlNonQuery("MailMessages.Delete.sql", new SqlParameter("@MailID", id)))
                throw new Exception(db.LastError);
        }

        internal bool IsVindication(int id)
        {
            // Reads the Vindication column of the row whose IDMailMessage equals id, using
            // BaseDAO's SelectBool.
            return SelectBool("[dbo].[MailMessages]", "[Vindication]", "[IDMailMessage]", id);
        }
    }
}
