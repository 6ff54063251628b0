/*
 * Records which items can replace a library element, as rows in LibReplacements that link an item
 * ID to an element ID. Adding goes through a script whose failure codes become user-facing
 * messages. Deleting uses BaseDAO's SqlDelete on the IDLibReplacement key, and listing returns the
 * item IDs linked to one element.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Libraries;

namespace magazyn.Logika.DAO
{
    public class LibReplacementsDAO : BaseDAO
    {
        private static LibReplacementsDAO m_instance;

        protected override string GetIDColumnName()
        {
            return "IDLibReplacement";
        }

        protected override string GetTableName()
        {
            return "LibReplacements";
        }

        public static LibReplacementsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new LibReplacementsDAO();
                return m_instance;
            }
        }

        private LibReplacementsDAO() { }

        /// <summary>
        /// On failure, db.LastErrorCode picks the message: 3 means the item is already on the list
        /// and 4 means it comes from another warehouse. Both are raised as LMLogicException with
        /// text passed through T.R, and any other code goes to db.Throw.
        /// </summary>
        internal void Add(LibraryElement element, int itemID)
        {
            bool ok = db.SqlNonQuery("LibReplacements.Add.sql",
                db.Par("@ItemID", itemID),
                db.Par("@ElementID", element.ID));
            if (!ok)
            {
                if (db.LastErrorCode == 3)
                    throw new LMLogicException(T.R("Towar już jest na liście."));
                if (db.LastErrorCode == 4)
                    throw new LMLogicException(T.R("Towar pochodzi z innego magazynu."));
                db.Throw();
            }
        }

        internal bool Delete(int id)
        {
            return SqlDelete(id);
        }

        /// <summary>
        /// Returns the IDItem column of each row whose IDLibraryElement matches elementID.
        /// </summary>
        internal List<int> GetReplacements(int elementID)
        {
            return SelectIntList("SELECT IDItem FROM [dbo].[LibReplacements] WHERE IDLibraryElement = @ID",
                "IDItem",
                db.Par("@ID", elementID));
        }
    }
}
