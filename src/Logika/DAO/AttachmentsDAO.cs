/*
 * Reads the Attachments table through one lazily created instance, giving BaseDAO the table and
 * key column names through its two overrides.
 */
using System.Data.SqlClient;
using magazyn.Logika.Model;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.DAO
{
    class AttachmentsDAO : BaseDAO
    {
        #region Singleton
        static AttachmentsDAO m_instance = null;
        public static AttachmentsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new AttachmentsDAO();
                return m_instance;
            }
        }
        private AttachmentsDAO()
        {

        }
        #endregion


        protected override string GetTableName()
        {
            return "Attachments";
        }

        protected override string GetIDColumnName()
        {
            return "IDAttachment";
        }

        #region Get calls
        /// <summary>
        /// Returns the FileName stored for the attachment with this IDAttachment.
        /// </summary>
        internal string GetName(int id)
        {
            return SelectString(GetTableName(), "FileName", GetIDColumnName(), id);
        }
        #endregion
    }
}
