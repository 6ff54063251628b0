/*
 * Looks up, adds and describes units of measure. The default lookups chain: GetDefaultUnit asks
 * GetDefaultUnitID for an ID and then fetches that unit's name through GetUnitOfMeasure.
 */
using System.Data.SqlClient;

namespace magazyn.Logika.DAO
{
	internal class UnitOfMeasureDAO : BaseDAO
	{
        private static UnitOfMeasureDAO m_instance;
        public static UnitOfMeasureDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new UnitOfMeasureDAO();
                return m_instance;
            }
        }

        private UnitOfMeasureDAO() { }

		public string GetUnitOfMeasure(int unitID)
		{
			return db.SqlString("JednostkaMiary.Name.sql", new SqlParameter("@ID", unitID));
		}

		public int GetDefaultUnitID()
		{
            int id = db.SqlIntQ("SELECT TOP 1 IDJednostkiMiary FROM dbo.JednostkaMiary WHERE CzyDomyslna = 1");
			// With no unit flagged as default, the first unit the server returns is used, and -1
			// can remain when no unit exists at all.
			if (id == -1) id = db.SqlIntQ("SELECT TOP 1 IDJednostkiMiary FROM dbo.JednostkaMiary");
			return id;
		}

		internal int GetUnitID(string name)
		{
			return db.SqlIntQ("SELECT TOP 1 IDJednostkiMiary FROM dbo.JednostkaMiary WHERE Nazwa = @Name", new SqlParameter("@Name", name));
		}

		internal int AddUnit(string unit)
		{
			return db.SqlInt("JednostkaMiary.Insert.sql", new SqlParameter("@Nazwa", unit));
		}

		internal string GetDefaultUnit()
		{
			int defaultUnitID = GetDefaultUnitID();
			return GetUnitOfMeasure(defaultUnitID);
		}

        internal int GetOrCreate(string unit)
        {
            return db.SqlInt("JednostkaMiary.IfNotExists.sql", db.Par("@Value", unit));
        }

        internal bool IsWholeNumber(int unitID)
        {
            // Reads the IsWholeNumber flag of this unit from JednostkaMiary through the inherited
            // SelectBool.
            return SelectBool("JednostkaMiary", "IsWholeNumber", "IDJednostkiMiary", unitID);
        }
    }
}
