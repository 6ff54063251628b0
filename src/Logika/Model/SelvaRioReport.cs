using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using System.IO;
using System.IO.Compression;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Raport
    /// </summary>
    public class SelvaRioReport
    {
        /// <summary>
        /// Serialized to XML through ToXML and FromXML.
        /// </summary>
        int m_ID;
        string m_name;
        string m_preQueryStatement;
        string m_createTempTableStatement;
        SelvaRioReportQuery m_query;
        /// <summary>
        /// The lists start empty, so a new report has non-null collections; deserialization may
        /// replace them.
        /// </summary>
        List<SelvaRioReportField> m_fields = new List<SelvaRioReportField>();
        List<SelvaRioHeaderReportField> m_headerFields = new List<SelvaRioHeaderReportField>();
        List<SelvaRioReportFunction> m_sqlFunctions = new List<SelvaRioReportFunction>();

        /// <summary>
        /// The database ID is left out of the XML, so after FromXML it is 0 and must be assigned
        /// separately.
        /// </summary>
        [XmlIgnore] 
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
        /// Statement wykonywany jako pierwszy. 
        /// Jeżeli używane są tabele tymczasowe, należy dodać 'set nocount on' na początku zapytania.
        /// </summary>
        public string PreQueryStatement
        {
            get { return m_preQueryStatement; }
            set { m_preQueryStatement = value; }
        }
        
        /// <summary>
        /// Statement tworzący tabelę temp wykorzystywaną przez raport.
        /// </summary>
        public string CreateTempTableStatement
        {
            get { return m_createTempTableStatement; }
            set { m_createTempTableStatement = value; }
        }
        
        public SelvaRioReportQuery Query
        {
            get { return m_query; }
            set { m_query = value; }
        }
        
        public List<SelvaRioReportField> Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        /// <summary>
        /// Pola nagłówka raportu.
        /// </summary>
        public List<SelvaRioHeaderReportField> HeaderFields
        {
            get { return m_headerFields; }
            set { m_headerFields = value; }
        }

        /// <summary>
        /// Funkcje SQL wykorzystywane w zapytaniu raportu.
        /// </summary>
        public List<SelvaRioReportFunction> SqlFunctions
        {
            get { return m_sqlFunctions; }
            set { m_sqlFunctions = value; }
        }

        public SelvaRioReport() { }

        /// <summary>
        /// Throws if the XML does not match the SelvaRioReport shape.
        /// </summary>
        public static SelvaRioReport FromXML(string xml)
        {
            XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(SelvaRioReport));
            using (StringReader reader = new StringReader(xml))
            {
                return (SelvaRioReport)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// The serializer is made by SelvaRioSerializerFactory, the same as in FromXML, so the output
        /// can be read back by it.
        /// </summary>
        public string ToXML()
        {
            XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(SelvaRioReport));
            StringBuilder sb = new StringBuilder();

            using (StringWriter writer = new StringWriter(sb))
            {
                // The string is taken inside the using block, after the whole object has been
                // written.
                serializer.Serialize(writer, this);
                return sb.ToString();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
