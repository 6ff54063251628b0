/*
 * Reads payment types by ID, by name, by the default flag or by the cash flag, lists them for
 * combo boxes and creates new ones. GetName wraps GetNameC in a connection of its own, while
 * GetNameC lets a caller reuse an open connection across several lookups.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace magazyn.Logika.DAO
{
	public class PaymentTypesDAO : BaseDAO
    {
        private static PaymentTypesDAO m_instance;
        public static PaymentTypesDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new PaymentTypesDAO();
                return m_instance;
            }
        }

        private PaymentTypesDAO() { }

		public string GetName(int id)
		{
			// The connection is disposed when the using block ends, after GetNameC has returned.
			using (SqlConnection conn = db.GetConnection())
			{
				return GetNameC(conn, id);
			}
        }

		public string GetNameC(SqlConnection conn, int id)
		{
			object o = db.SqlObjectQC(conn, "SELECT Name FROM dbo.PaymentTypes WHERE IDPaymentType = @ID", new SqlParameter("@ID", id));

			// Any result that is not a string, such as a missing row or a database null, yields an
			// empty string.
			if (o is string)
				return (string)o;

			return "";
        }

		public int GetDefault()
		{
			return db.SqlInt("PaymentTypes.DefaultPayment.sql");
		}

		public int GetIdForName(string name)
		{
			// TOP 1 picks a single ID even when several types share the name.
			return db.SqlIntQ("SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [Name] = @Name", new SqlParameter("@Name", name));
		}

        internal List<ComboItem<int>> GetValuesAsComboItems()
        {
            List<ComboItem<int>> result = new List<ComboItem<int>>();

            string q = "SELECT * FROM [dbo].[PaymentTypes]";
            using (dbReader r = new dbReader(q))
            {
                while (r.Read())
                {
                    result.Add(new ComboItem<int>(r.Column("Name"), r.ColumnInt("IDPaymentType")));
                }
            }

            return result;
        }

        internal bool IsCash(int type)
		{
			return SelectBool("[dbo].[PaymentTypes]", "IsCash", "IDPaymentType", type);
		}

		internal int GetCashPaymentID()
		{
            // When several types are flagged as cash, whichever row the server returns first is
            // used.
            return db.SqlIntQ("select top 1 IDPaymentType from PaymentTypes where IsCash = 1");
		}

		internal int Create(string name)
		{
			// A new type is created as non-default, with 0 passed in @Days.
			int result = db.SqlInt("PaymentTypes.Insert.sql", db.Par("@Name", name), db.Par("@IsDefault", false), db.Par("@Days", 0));

			if (result == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return result;
		}
	}
}
