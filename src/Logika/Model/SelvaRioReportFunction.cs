/*
 * Pairs a report function's name with its body text.
 */
namespace magazyn.Logika.Model
{
    public class SelvaRioReportFunction
    {
        string m_name;
        string m_body;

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

        public string Body
        {
            get
            {
                return m_body;
            }
            set
            {
                m_body = value;
            }
        }
    }
}
