using System.Collections.Generic;

using Newtonsoft.Json;

using magazyn.DynamicGrid.UI.Controls;
using System.Windows.Forms;

namespace magazyn.Controls.DocUtils
{
    /// <summary>
    /// Serializowalny obiekt przechowujacy ustawienia kolumn grid-a w oknie Dostaw.
    /// </summary>
    public class DeliveriesGridSettings
    {
        /// <summary>
        /// Lista ukryatch kolumn
        /// </summary>
        public List<string> HiddenColumns
        {
            // Names of columns that are not shown.
            get { return m_hiddenColumns; }
            set { m_hiddenColumns = value; }
        }
        private List<string> m_hiddenColumns = new List<string>();
    }
}
