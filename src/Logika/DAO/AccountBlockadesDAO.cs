/*
 * Reads and deletes rows of the AccountBlockades table through one lazily created shared instance.
 * GetBlockade and GetBlockades run queries through dbReader and turn each row into an
 * AccountBlockade with CreateFromReader, so both readers share one column mapping. Delete runs a
 * parameterised statement and turns a false result from the database helper into an LMException
 * that carries db.LastError.
 */
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using System.Collections.Generic;

namespace magazyn.Logika.DAO
{
    class AccountBlockadesDAO
    {
        /// <summary>
        /// Holds the shared instance; it stays null until Instance is first read.
        /// </summary>
        private static AccountBlockadesDAO m_instance = null;

        public static AccountBlockadesDAO Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new AccountBlockadesDAO();
                }
                return m_instance;
            }
        }

        internal AccountBlockade GetBlockade(int blockadeID)
        {
            // The using block disposes the reader, including when CreateFromReader returns from
            // inside it.
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT * FROM [dbo].[AccountBlockades] WHERE [IDAccountBlockade] = @ID",
                db.Par("@ID", blockadeID)))
            {
                if (r.Read())
                {
                    return CreateFromReader(r);
                }
            }
            // Reached when no row has the given ID, so callers must handle a null result.
            return null;
        }

        internal List<AccountBlockade> GetBlockades()
        {
            // An empty table gives an empty list, not null.
            List<AccountBlockade> result = new List<AccountBlockade>();
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT * FROM [dbo].[AccountBlockades]"))
            {
                while (r.Read())
                {
                    result.Add(CreateFromReader(r));
                }
            }
            return result;
        }

        private AccountBlockade CreateFromReader(dbReader r)
        {
            AccountBlockade result = new AccountBlockade();

            // Only the ID is read as an integer; the other columns are read as text, and the
            // DocumentTypes column is stored in Types.
            result.ID = r.ColumnInt("IDAccountBlockade");
            result.AccountField = r.Column("AccountField");
            result.Message = r.Column("Message");
            result.AccountFieldValue = r.Column("AccountFieldValue");
            result.Types = r.Column("DocumentTypes");
            result.Name = r.Column("Name");
            return result;
        }

        internal void Delete(int id)
        {
            // SqlNonQueryQ reports failure with a false result, which this method turns into an
            // exception.
            if (!db.SqlNonQueryQ(
                "DELETE FROM [dbo].[AccountBlockades] WHERE [IDAccountBlockade] = @ID",
                db.Par("@ID", id)))
            {
                throw new LMException(db.LastError);
            }
        }
    }
}
