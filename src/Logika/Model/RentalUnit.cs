/*
 * Defines a rental time unit by name and length in minutes, with a FullUnits flag.
 */
namespace magazyn.Logika.Model
{
    public class RentalUnit
    {
        int m_ID;
        string m_name;
        /// <summary>
        /// Minutes starts at -1 until set; ID, name and FullUnits take the language defaults.
        /// </summary>
        int m_minutes = -1;
        bool m_fullUnits;

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public int Minutes
        {
            get
            {
                return m_minutes;
            }
            set
            {
                m_minutes = value;
            }
        }

        public bool FullUnits
        {
            get
            {
                return m_fullUnits;
            }
            set
            {
                m_fullUnits = value;
            }
        }
    }
}
