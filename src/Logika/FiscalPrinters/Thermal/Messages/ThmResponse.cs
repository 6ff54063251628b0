/*
 * Wraps one raw printer reply framed as ESC 'P' … ESC '\' and splits it into a header, a
 * two-character answer code starting with '#', and a body of fields. Parse must run before the
 * getters: until then m_fields is null, so GetFieldsCount returns 0 and the other field getters
 * throw. Header and body are both split on ';' and '/'. The numeric getters return -1 when a field
 * does not parse instead of throwing, and only an out-of-range index or missing array throws.
 */
using System;
using System.Text;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Commons.Encodings;
using System.Globalization;

namespace magazyn.Logika.FiscalPrinters.Thermal.Messages
{
    /// <summary>
    /// Odpowiedź drukarki
    /// </summary>
    public class ThmResponse : FPResponse
    {
        /// <summary>
        /// pusta odpowiedź "OK"
        /// </summary>
        public static ThmResponse ResponseOK = new ThmResponse();

        /// <summary>
        /// Set only by Parse. The header is the text after ESC 'P' up to the first '#', the answer
        /// code is the two characters starting at that '#', and the body is the rest up to the
        /// closing ESC '\'.
        /// </summary>
        private string m_header;
        private string m_answerCode;
        private string m_body;

        private string[] m_fields;
        /// <summary>
        /// Stays null when the header is empty, so GetHeaderFieldAsInt throws for such replies
        /// rather than returning -1.
        /// </summary>
        private string[] m_headerFields;

        /// <summary>
        /// Kod odpowiedzi
        /// </summary>
        public string AnswerCode
        {
            get { return m_answerCode; }
            set { m_answerCode = value; }
        }

        /// <summary>
        /// Komenda polecenia na którą jest to odpowiedź
        /// </summary>
        public string CommandID
        {
            // Alias of AnswerCode, so a reply's command ID is its code such as "#C" or "#Z".
            get { return AnswerCode; }
            set { AnswerCode = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        public ThmResponse()
        {
            Encoding = new MazoviaEncoding();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="data">dane</param>
        public ThmResponse(byte[] data)
            : base(data)
        {
            Encoding = new MazoviaEncoding();
        }

        /// <summary>
        /// parsuj dane z RawBytes pakierując je na pola
        /// </summary>
        public override void Parse()
        {
            byte[] buffer = RawBytes;
            int count = buffer == null ? 0 : buffer.Length;

            if (buffer == null || buffer.Length < 3)
            {
                throw new Exception("incorrect data error");
            }

            if (buffer[0] != ThmCommons.ESC || buffer[1] != ThmCommons.P)
            {
                throw new Exception("incorrect data error");
            }

            if (buffer[count - 1] != ThmCommons.BACKSLASH || buffer[count - 2] != ThmCommons.ESC)
            {
                throw new Exception("incorrect data error");
            }

            // ASCII decoding keeps one character per byte, so string offsets match byte offsets
            // and count can be used on s; bytes above 127 come out as '?'.
            string s = System.Text.Encoding.ASCII.GetString(buffer);

            int p = s.IndexOf('#');

            if (p < 0)
            {
                throw new Exception("incorrect data error");
            }

            try
            {
                // Example: ESC P "1#C24;5;7;12;30" ESC \ has count 19 and p 3, so the header is
                // "1", the code is "#C" and the body is Substring(5, 19-3-4 = 12) =
                // "24;5;7;12;30"; the 4 skips the code and the two trailer bytes.
                m_header = s.Substring(2, p - 2);
                m_answerCode = s.Substring(p, 2);
                m_body = s.Substring(p + 2, count - p - 4);

                m_fields = m_body.Split(';', '/');

                if (!string.IsNullOrEmpty(m_header))
                {
                    m_headerFields = m_header.Split(';', '/');
                }
            }
            catch (Exception e)
            {
                // Range errors from Substring, for example a '#' within the last three bytes
                // giving a negative body length, surface as the same generic error with the cause
                // attached.
                throw new Exception("incorrect data error", e);
            }
        }
        #region public
        /// <summary>
        /// pobiera pole z nagłówka odpowiedzi jako int
        /// </summary>
        /// <param name="index">indeks pola</param>
        /// <returns>zawartość pola jako int</returns>
        public int GetHeaderFieldAsInt(int index)
        {
            if (m_headerFields == null)
            {
                throw new Exception("no answer header fields array");
            }

            if (index >= m_headerFields.Length)
            {
                throw new Exception("index (" + index + ") exceed header fields array (" + m_headerFields.Length + ")");
            }

            string s = m_headerFields[index];
            int res = -1;

            // A field that is not an integer yields -1, which reads the same as a field holding
            // -1.
            if (int.TryParse(s, out res))
            {
                return res;
            }

            return -1;
        }

        /// <summary>
        /// pobiera zawartość pola w postaci stringa
        /// </summary>
        /// <param name="index">indeks pola</param>
        /// <returns>zawartość</returns>
        public string GetFieldAsString(int index)
        {
            if (m_fields == null)
            {
                throw new Exception("no answer param array");
            }

            if (index >= m_fields.Length)
            {
                throw new Exception("index (" + index + ") exceed param array (" + m_fields.Length + ")");
            }

            return m_fields[index];
        }

        /// <summary>
        /// pobiera zawartość pola w postaci Integer z odpowiedzi
        /// </summary>
        /// <param name="index">indeks pola</param>
        /// <returns>zwratość pola jako int</returns>
        public int GetFieldAsInt(int index)
        {
            if (m_fields == null)
            {
                throw new Exception("no answer param array");
            }

            if (index >= m_fields.Length)
            {
                throw new Exception("index (" + index + ") exceed param array (" + m_fields.Length + ")");
            }

            string s = m_fields[index];
            int res = -1;

            if (int.TryParse(s, out res))
            {
                return res;
            }

            return -1;
        }

        /// <summary>
        /// pobiera zawartość pola w postaci Decimal
        /// </summary>
        /// <param name="index">indeks pola</param>
        /// <returns>zawartość pola</returns>
        public decimal GetFieldAsDec(int index)
        {
            if (m_fields == null)
            {
                throw new Exception("no answer param array");
            }

            if (index >= m_fields.Length)
            {
                throw new Exception("index (" + index + ") exceed param array (" + m_fields.Length + ")");
            }

            string s = m_fields[index];
            decimal res = decimal.MinusOne;

            // Only digits and a decimal point are accepted, in the invariant culture: "12.50"
            // gives 12.50, while "-3", "1,5", " 7" or an empty field give -1, so -1 here always
            // means a parse failure.
            if (decimal.TryParse(s, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out res))
            {
                return res;
            }

            return decimal.MinusOne;
        }

        /// <summary>
        /// pobiera ilość wszystkich pól
        /// </summary>
        /// <returns>ilość pól</returns>
        public int GetFieldsCount()
        {
            // Returns 0 before Parse, so callers can test a minimum count without a separate null
            // check.
            if (m_fields == null)
            {
                return 0;
            }

            return m_fields.Length;
        }
        #endregion public
    }
}
