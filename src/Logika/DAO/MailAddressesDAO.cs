/*
 * Adds and deletes stored e-mail addresses by running one SQL script each through the db helper.
 * When a script reports failure, it throws a plain Exception carrying db.LastError.
 */
using System;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO
{
    public class MailAddressesDAO
    {
        private static MailAddressesDAO m_instance;
        public static MailAddressesDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new MailAddressesDAO();
                return m_instance;
            }
        }

        private MailAddressesDAO() { }

		internal void Add(string address)
		{
            bool result = db.SqlNonQuery("eMailAddresses.Add.sql",
                new SqlParameter("@Address", address));

            if (!result)
                throw new Exception(db.LastError);
		}

		internal void Delete(int id)
		{
			// Rows are removed by their ID, not by the address text.
			bool result = db.SqlNonQuery("eMailAddresses.Delete.sql",
				new SqlParameter("@ID", id));

			if (!result)
				throw new Exception(db.LastError);
		}
    }
}
