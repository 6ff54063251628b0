/*
 * Holds a warehouse location's database ID, name and code; the constructor sets all three, and the
 * setters let callers change them afterwards.
 */
using magazyn.Commons.Utils;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Lokalizacja magazynowa.
    /// </summary>
    public class WarehouseLocation
    {
        int m_ID;
        string m_name;
        string m_code;

        /// <summary>
        /// ID w bazie
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Kod, znacznik
        /// </summary>
        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public WarehouseLocation(int id, string name, string code)
        {
            // This is the class's only constructor, so every instance is created with all three
            // values supplied.
            m_ID = id;
            m_name = name;
            m_code = code;
        }
    }
}
