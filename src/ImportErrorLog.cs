/*
 * Pairs a message with the import row number it concerns; ImportContext stores these and uses -1
 * when the row is unknown.
 */
namespace magazyn
{
    namespace Logika.DataImport
    {
        public class ImportErrorLog
        {
            private string m_message;
            private int m_rowNumber;

            public string Message
            {
                get { return m_message; }
                set { m_message = value; }
            }
            public int RowNumber
            {
                get { return m_rowNumber; }
                set { m_rowNumber = value; }
            }

            public ImportErrorLog(int nr, string msg)
            {
                m_message = msg;
                m_rowNumber = nr;
            }
        }
    }
}
