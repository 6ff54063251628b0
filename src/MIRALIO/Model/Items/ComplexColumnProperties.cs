namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Właściwości konfigurowalna kolumny złożonej w tabelaryzacji szablonu
    /// </summary>
    public class ComplexColumnProperties : ColumnProperties
    {

        private string m_body;

        /// <summary>
        /// Zawartość złożonej komórki tabeli
        /// </summary>
        public string Body
        {
            get { return m_body; }
            set { m_body = value; }
        }

        private ComplexColumnLayouts m_layout = default(ComplexColumnLayouts);

        /// <summary>
        /// Określa jak ma być wypisywana zawartośc komórki.
        ///     PlainText - komórka wypisywana jako zwykly tekst
        ///     Barcode   - komórka wypisywana jako kod kreskowy
        /// </summary>
        public ComplexColumnLayouts Layout
        {
            get { return m_layout; }
            set { m_layout = value; }
        }

        /// <summary>
        /// -1 is the initial value and marks that no tab stop has been set.
        /// </summary>
        private float m_tabStop = -1;

        /// <summary>
        /// Przesunięcie tekstu wewnątrz komórki
        /// </summary>
        public float TabStop
        {
            get { return m_tabStop; }
            set { m_tabStop = value; }
        }

        /// <summary>
        /// -1 means the width has not yet been captured by the designer.
        /// </summary>
        private int m_designTotalColumnsWidth = -1;

        /// <summary>
        /// Całkowita szerokość kolumny zaraz po dodaniu do tabeli w designerze
        /// </summary>
        public int DesignTotalColumnsWidth
        {
            get { return m_designTotalColumnsWidth; }
            set { m_designTotalColumnsWidth = value; }
        }

        /// <summary>
        /// Maksymalna szerokość obrazka w przypadku ścieżek.
        /// </summary>
        public int MaxImageWidth { get; set; } = 150;

        /// <summary>
        /// Starts true for every new complex column.
        /// </summary>
        public bool RowSpanImage { get; set; } = true;

    }
}
