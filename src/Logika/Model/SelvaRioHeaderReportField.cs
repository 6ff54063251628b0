/*
 * Pairs a report header field's name with the SQL query text stored for it.
 */
namespace magazyn.Logika.Model
{
    public class SelvaRioHeaderReportField
    {
        string m_name;
        string m_sqlQuery;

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

        public string SqlQuery
        {
            get
            {
                return m_sqlQuery;
            }
            set
            {
                m_sqlQuery = value;
            }
        }
    }
}
