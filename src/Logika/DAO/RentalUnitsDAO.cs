/*
 * Loads rental units by ID or by name. The name lookup first resolves the ID with a single-value
 * query and then reuses the ID lookup. It therefore runs two queries and returns null when either
 * one finds nothing.
 */
using magazyn.Logika.Model;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO
{
    public class RentalUnitsDAO
	{
        private static RentalUnitsDAO m_instance;
        public static RentalUnitsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new RentalUnitsDAO();
                return m_instance;
            }
        }

		public RentalUnit GetRentalUnit(int id)
		{
            using (dbReader r = new dbReader(dbReaderTypes.Query, "SELECT * FROM dbo.RentalUnits WHERE IDRentalUnit = @ID",
                new SqlParameter("@ID", id)))
            {
                if (r.Read())
                    return new RentalUnit()
                    {
                        ID = id,
                        Name = r.Column("Name"),
                        Minutes = r.ColumnInt("Minutes"),
                        FullUnits = r.ColumnBool("FullUnits")
                    };
            }

			// This is reached only when no row matches the ID.
			return null;
		}

		public int GetRentalUnitID(string unitName)
		{
			return db.SqlIntQ("SELECT IDRentalUnit FROM dbo.RentalUnits WHERE [Name] = @Name", new SqlParameter("@Name", unitName));
		}

		public RentalUnit GetRentalUnit(string unitName)
		{
			int id = GetRentalUnitID(unitName);
			// -1 from the ID query means no unit has that name, so the second query is skipped.
			if (id == -1)
				return null;

			return GetRentalUnit(id);
		}
	}
}
