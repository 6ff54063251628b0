/*
 * Holds the settings and results of one import run. Flags select what kind of data is imported,
 * while lists collect updated rows and imported element IDs, and an optional emission map can be
 * attached. Errors go through AddErrorLog, which formats the message with Str.FormatMessage and
 * stores it with a row number. ErrorLogToDataTable turns that log into a display table, and Clear
 * resets the log, the imported IDs and the emission map while leaving the flags alone.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using magazyn.Commons.Utils;

namespace magazyn
{
    namespace Logika.DataImport
    {
        /// <summary>
        /// Klasa opisujaca kontekst operacji importu.
        /// </summary>
        public class ImportContext
        {
            private bool m_locationColumnImport = false;
            private bool m_libraryElementImport = false;
            private bool m_isAssemblyProductImport = false;
            /// <summary>
            /// Null unless a caller sets it, and Clear returns it to null, so readers must handle a
            /// missing map.
            /// </summary>
            private Dictionary<int, decimal> m_emissionMap = null;
            
            /// <summary>
            /// Aktualizuj istniejace rekordy.
            /// </summary>
            public bool UpdateExistingRows { get; set; }


            /// <summary>
            /// Not touched by Clear, so updated row numbers accumulate across runs that reuse this
            /// context.
            /// </summary>
            public List<int> UpdatedRows { get; set; } = new List<int>();

            /// <summary>
            /// Wskaznik importu rekordow z lokalizacjami.
            /// </summary>
            public bool LocationColumnImport
            {
                get { return m_locationColumnImport; }
                set { m_locationColumnImport = value; }
            }

            /// <summary>
            /// Lista bledow wygenerowana w czasie odczytu pliku.
            /// </summary>
            internal List<ImportErrorLog> ErrorLog
            {
                get { return m_errorLog; }
                // Setting this list to null makes AddErrorLog, ErrorLogToDataTable and Clear
                // throw.
                set { m_errorLog = value; }
            }

            
            /// <summary>
            /// Defaults to true through its backing field.
            /// </summary>
            public bool OptimalizedSNPresenceCheck
            {
                get { return m_optimalizedSNPresenceCheck; }
                set { m_optimalizedSNPresenceCheck = value; }
            }
            
            /// <summary>
            /// Wskaznik importowania elementu biblioteki.
            /// </summary>
            public bool LibraryElementImport
            {
                get { return m_libraryElementImport; }
                set { m_libraryElementImport = value; }
            }

            /// <summary>
            /// Wskaznik importowania produktu zlozonego.
            /// </summary>
            public bool IsAssemblyProductImport
            {
                get { return m_isAssemblyProductImport; }
                set { m_isAssemblyProductImport = value; }
            }

            /// <summary>
            /// Defaults to true through its backing field.
            /// </summary>
            public bool AllowNotification
            {
                get { return m_allowNotification; }
                set { m_allowNotification = value; }
            }

            public Dictionary<int, decimal> EmissionMap
            {
                get { return m_emissionMap; }
                set { m_emissionMap = value; }
            }

            public bool LocationsSeparateLines { get; set; }

            public List<int> ImportedElementsIDs
            {
                get { return m_importedElementsIDs; }
                set { m_importedElementsIDs = value; }
            }

            public void AddErrorLog(int nr, string msg, params object[] parameters)
            {
                m_errorLog.Add(new ImportErrorLog(nr, Str.FormatMessage(msg, parameters)));
            }

            /// <summary>
            /// Logs with row number -1, which ErrorLogToDataTable shows as "--".
            /// </summary>
            public void AddErrorLog(string msg, params object[] parameters)
            {
                m_errorLog.Add(new ImportErrorLog(-1, Str.FormatMessage(msg, parameters)));
            }

            /// <summary>
            /// Produces two untyped text columns, row number then message, with one row per log
            /// entry in the order logged.
            /// </summary>
            internal DataTable ErrorLogToDataTable()
            {
                DataTable t = new DataTable();
                t.Columns.Add("Numer wiersza");
                t.Columns.Add("Komunikat");

                foreach(ImportErrorLog log in m_errorLog)
                {
                    // -1 oznacza, ze nie wiadomo, jaki to numer wiersza.
                    t.Rows.Add((log.RowNumber < 0) ? "--" : log.RowNumber.ToString(), log.Message);
                }
                return t;
            }
            /// <summary>
            /// Czysc Kontekst importu.
            /// </summary>
            internal void Clear()
            {
                // Flags and UpdatedRows keep their values; only the error log, the imported IDs
                // and the emission map are reset.
                m_errorLog.Clear();
                m_importedElementsIDs.Clear();
                m_emissionMap = null;

            }


            private List<ImportErrorLog> m_errorLog = new List<ImportErrorLog>();


            private bool m_optimalizedSNPresenceCheck = true;
            private bool m_allowNotification = true;
            private List<int> m_importedElementsIDs = new List<int>();

            public ImportContext()
            {
            }

            /// <summary>
            /// One shared mutable instance: anything logged or set through Empty is seen by every
            /// other user of it.
            /// </summary>
            public static ImportContext Empty = new ImportContext();
        }
    }
}
