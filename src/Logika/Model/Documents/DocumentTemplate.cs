/*
 * Holds a document template description: a RodzajRuchowMagazynowych value, a name, a short name, a
 * database name, an id and a name template, each readable and settable.
 */
namespace magazyn.Logika.Model.Documents
{
    public class DocumentTemplate
    {
        private RodzajRuchowMagazynowych m_type;
        private string m_name;
        private string m_shortName;
        private string m_dbName;
        private int m_id;
        private string m_nameTemplate;

        public RodzajRuchowMagazynowych Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        } 

        public string ShortName
        {
            get { return m_shortName; }
            set { m_shortName = value; }
        }

        public string DbName
        {
            get { return m_dbName; }
            set { m_dbName = value; }
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string NameTemplate
        {
            get { return m_nameTemplate; }
            set { m_nameTemplate = value; }
        }

        /// <summary>
        /// Uses name as both Name and DbName, so the two start equal. NameTemplate is not set by
        /// either constructor and stays null until assigned.
        /// </summary>
        public DocumentTemplate(RodzajRuchowMagazynowych type, string name, string shortName, int id)
        {
            m_shortName = shortName;
            m_type = type;
            m_name = m_dbName = name;
            m_id = id;
        }

        /// <summary>
        /// Takes DbName separately, so the stored name can differ from the Name shown.
        /// </summary>
        public DocumentTemplate(RodzajRuchowMagazynowych type, string name, string shortName, int id, string dbName)
        {
            m_shortName = shortName;
            m_type = type;
            m_name = name;
            m_dbName = dbName;
            m_id = id;
        }
    }
}
