/*
 * Measures elapsed wall-clock time between named points. Register stamps a label with the current
 * time, and Estimate or EstimateAndLog later returns or logs the milliseconds since that stamp,
 * optionally forgetting the label. One shared instance keeps all labels in a single dictionary.
 */
namespace magazyn.MIRALIO.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class Estimator
    {
        /// <summary>
        /// Singleton.
        /// </summary>
        public static Estimator Instance
        {
            get
            {
                // The lock covers only the creation of the shared instance; the label dictionary
                // is used without it.
                lock (lockObject)
                {
                    if (m_instance == null)
                    {
                        m_instance = new Estimator();
                    }

                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Rejestruje etykietę dla pomiaru czasu.
        /// </summary>
        public void Register(String label)
        {
            if (String.IsNullOrEmpty(label))
            {
                throw new ArgumentException("empty value", "label");
            }

            // Registering an existing label overwrites its start time, which restarts that
            // measurement.
            m_timeMap[label] = DateTime.Now;
        }

        /// <summary>
        /// Zwraca czas stoperowania dla danej etykiety.
        /// </summary>
        public int Estimate(String label, bool delete)
        {
            if (m_timeMap.ContainsKey(label) == false)
            {
                throw new Exception("No such a label");
            }

            TimeSpan estimation = DateTime.Now.Subtract(m_timeMap[label]);
            if (delete)
            {
                m_timeMap.Remove(label);
            }

            // Fractional milliseconds are truncated, so 1500.7 ms elapsed returns 1500; a label
            // kept with delete set to false can be measured again from the same start.
            return (int)estimation.TotalMilliseconds;
        }

        /// <summary>
        /// Stoperuje dla danej etykiety logując otrzymany wynik do trace'a.
        /// </summary>
        public void EstimateAndLog(String label, bool delete)
        {
            Trace.TraceInformation("ESTIMATOR [{0}] [{1} ms]", label, Estimate(label, delete));
        }

        /// <summary>
        /// Prywatny konstruktor.
        /// </summary>
        private Estimator() 
        { 
        }

        // Statyczna instancja.
        private static Estimator m_instance = null;
        private static Object lockObject = new Object();

        // Mapa z czasami.
        private Dictionary<String, DateTime> m_timeMap = new Dictionary<string, DateTime>();
    }
}
