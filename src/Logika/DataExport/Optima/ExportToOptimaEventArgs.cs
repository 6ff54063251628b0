using System;

namespace magazyn.Logika.DataExport.Optima
{
    /// <summary>
    /// Carries progress for an Optima export: how many items have been exported out of the total.
    /// </summary>
    public class ExportToOptimaEventArgs : EventArgs
    {
        private int m_itemCount;
        private int m_itemsImported;


        /// <summary>
        /// Pobierz lub ustaw ilosc artykolow do wyeksportowania
        /// </summary>
        public int ItemCount
        {
            get { return m_itemCount; }
            set { m_itemCount = value; }
        }

        /// <summary>
        /// Pobierz lub ustaw ilosc wyeksportowanych artykulow
        /// </summary>
        public int ItemsImported
        {
            get { return m_itemsImported; }
            set { m_itemsImported = value; }
        }

        /// <summary>
        /// Buduj obiekt i przekaż mu ilosc artykulow do wyeksportowania
        /// </summary>
        public ExportToOptimaEventArgs(int imported, int count)
        {
            m_itemCount = count;
            m_itemsImported = imported;
        }

    }
}
