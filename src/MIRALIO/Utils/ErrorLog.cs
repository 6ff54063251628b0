namespace magazyn.MIRALIO.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Collects error messages in memory until Clear is called; one shared instance, and the lazy
    /// creation below takes no lock.
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// Singleton.
        /// </summary>
        public static ErrorLog Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ErrorLog();
                }

                return m_instance;
            }
        }

        /// <summary>
        ///  Czyści listę błędów.
        /// </summary>
        public void Clear()
        {
            // Replaces the list rather than emptying it, so a list obtained earlier is left
            // unchanged.
            m_errorList = new List<string>();
        }

        /// <summary>
        /// Dodaje komunikat błędu.
        /// </summary>
        public void Add(string log)
        {
            m_errorList.Add(log);
        }

        /// <summary>
        /// Konwersja na string.
        /// </summary>
        public override string ToString()
        {
            // Capacity guesses about 50 characters per message; 4 messages reserve 200 characters.
            StringBuilder errorLog = new StringBuilder(m_errorList.Count * 50);
            foreach (string log in m_errorList)
            {
                // Each message ends with a newline, including the last; an empty log gives an
                // empty string.
                errorLog.Append(log).Append("\n");
            }

            return errorLog.ToString();
        }

        /// <summary>
        /// Sprawdza, czy lista jest pusta.
        /// </summary>
        public bool IsEmpty()
        {
            return m_errorList.Count == 0;
        }

        /// <summary>
        /// Prywatny konstruktor.
        /// </summary>
        private ErrorLog() { }

        // Statyczna instancja.
        private static ErrorLog m_instance = null;

        // Lista błędów.
        private List<String> m_errorList = new List<string>();
    }
}
