using magazyn.Forms.Base;
using System.Data.SqlClient;

namespace magazyn
{
    /// <summary>
    /// Klasa okna numerów seryjnych dla towaru.
    /// </summary>
    public partial class frmSerialNumbersStock : SelvaRioForm
    {
        /// <summary>
        /// ID towaru.
        /// </summary>
        private int m_idTowaru;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="idTowaru">ID towaru.</param>
        public frmSerialNumbersStock(int idTowaru)
        {
            m_idTowaru = idTowaru;
            InitializeComponent();
            T.Translate(this);
            // The item name, looked up by the same ID, is appended straight after the translated
            // prefix with no added space.
            Text = T.R("Numery seryjne dla towaru:") + db.SqlString("Towar.Nazwa.sql", new SqlParameter("@IDTowaru", idTowaru));

            dgcResults.BindFromFile("SerialNumbers.OnStockDC.sql", "IDSerialNumber", new SqlParameter("@IDTowaru", idTowaru));
        }
    }
}
