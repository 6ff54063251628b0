/*
 * Reads and updates rows of the EMailTemplates table through one lazily created instance. Name
 * checks and deletion use named SQL scripts, while the logo, default flag and text fields use
 * inline parameterised queries. A write or check that fails through the shared db helper is turned
 * into a soft exception carrying db.LastError; the plain getters return whatever the helper yields
 * without such a check. Clearing IsDefault on all other rows with UnDefaultOthers leaves at most
 * the given template flagged, and GetDefaultTemplateID then reads the first flagged row.
 */
using System.Data.SqlClient;
using magazyn.Commons;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;

namespace magazyn.Logika.DAO
{
    class EMailTemplatesDAO : BaseDAO
    {
        /// <summary>
        /// Created on first access to Instance and reused afterwards; the private constructor keeps
        /// other code from making more instances.
        /// </summary>
        private static EMailTemplatesDAO m_instance;
        public static EMailTemplatesDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new EMailTemplatesDAO();
                return m_instance;
            }
        }

        private EMailTemplatesDAO() { }

        /// <summary>
        /// Runs the IsNameUnique script with the name and the ID of the template being edited. A
        /// result of -1 is treated as a database failure and raises a soft exception, 1 means
        /// unique, and any other value means the name is taken.
        /// </summary>
        internal bool IsNameUnique(string name, int id)
        {
            int ret = db.SqlInt("EMailTemplates.IsNameUnique.sql",
                new SqlParameter("@Name", name),
                new SqlParameter("@ID", id));
            if (ret == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return ret == 1;
        }

        internal void Delete(int id)
        {
            if (!db.SqlNonQuery("EMailTemplates.Delete.sql",
                new SqlParameter("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal void SaveLogo(int templateID, string logo)
        {
            if( !db.SqlNonQueryQ("UPDATE [dbo].[EMailTemplates] SET [Logo] = @Logo WHERE [IDeMailTemplate] = @ID",
                new SqlParameter("@Logo", logo),
                new SqlParameter("@ID", templateID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Sets IsDefault to 0 on every template except templateID; the given row itself is left
        /// untouched, so its own flag must be set separately.
        /// </summary>
        internal void UnDefaultOthers(int templateID)
        {
            if (!db.SqlNonQueryQ("UPDATE [dbo].[EMailTemplates] SET [IsDefault] = 0 WHERE [IDeMailTemplate] <> @ID",
                new SqlParameter("@ID", templateID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal string GetSubject(int id)
        {
            return db.SqlStringQ("SELECT [Subject] FROM [dbo].[EMailTemplates] WHERE [IDeMailTemplate] = @ID",
                new SqlParameter("@ID", id));
        }

        internal string GetBody(int id)
        {
            return db.SqlStringQ("SELECT [Body] FROM [dbo].[EMailTemplates] WHERE [IDeMailTemplate] = @ID",
                new SqlParameter("@ID", id));
        }

        /// <summary>
        /// TOP 1 without ORDER BY picks one flagged row when several exist, so the result is well
        /// defined only while at most one template is default.
        /// </summary>
        internal int GetDefaultTemplateID()
        {
            return db.SqlIntQ("SELECT TOP 1 [IDeMailTemplate] FROM [dbo].[EMailTemplates] WHERE [IsDefault] = 1");
        }

        /// <summary>
        /// Matches the name exactly and returns the first matching ID when names repeat.
        /// </summary>
        internal int GetTemplateIdByName(string name)
        {
            return db.SqlIntQ("SELECT TOP 1 [IDeMailTemplate] FROM [dbo].[EMailTemplates] WHERE [Name] = @Name", db.Par("@Name", name));
        }

        internal string GetLogo(int id)
        {
            return db.SqlStringQ("SELECT [Logo] FROM [dbo].[EMailTemplates] WHERE [IDeMailTemplate] = @ID",
                new SqlParameter("@ID", id));
        }

        /// <summary>
        /// Goes through the base class SelectString with table, column and key-column names rather
        /// than a hand-written query; GetBCC does the same for the BCC column.
        /// </summary>
        internal string GetCC(int id)
        {
            return SelectString("EMailTemplates", "CC", "IDeMailTemplate", id);
        }

        internal string GetBCC(int id)
        {
            return SelectString("EMailTemplates", "BCC", "IDeMailTemplate", id);
        }
    }
}
