/*
 * Shows the movement history of serial numbers. The constructor ties the search box to the results
 * grid, using the full-history query. Each key released in the serial field rebinds the grid to a
 * query filtered by the typed number, sorted by document date. Double-clicking a row opens the
 * document of that warehouse movement through the main form.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS;
using magazyn.DalnoZa.Utils;
using magazyn.Properties;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Klasa okna z historią numerów seryjnych.
    /// </summary>
    public partial class frmSerialHistory : SelvaRioForm
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public frmSerialHistory()
        {
            InitializeComponent();
            T.Translate(this);
            // The stored connection string has its password decrypted before the search box uses
            // it.
            lormenexSearch.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Settings.Default.firmaConnectionString);
            lormenexSearch.UserID = Ustawienia.IdUzytkownika;
            lormenexSearch.DynamicGrid = dgcResults;
            // This replaces the designer's ShowNone, so an empty search box lists every row.
            lormenexSearch.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowAll;
            lormenexSearch.BindFromFile("SerialNumbers.HistoryFull.sql", "IDSerialNumber", "Numer Seryjny");
        }

        /// <summary>
        /// Event zdarzenia puszczenia klawisza w polu numeru seryjnego.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSerial_KeyUp(object sender, KeyEventArgs e)
        {
            if (!Ustawienia.WarehouseLocations)
            {
                dgcResults.HideColumn("Lokalizacja");
            }
            // The query reruns on every released key, even keys that leave the text unchanged,
            // with the current text as @Number.
            dgcResults.BindFromFile("SerialNumbers.History.sql", "IDSerialNumber",
                new SqlParameter("@Number", txtSerial.Text));
            dgcResults.SortedColumn = "Data dokumentu";
            // The movement ID stays in the data for the double-click handler but is not shown.
            dgcResults.HideColumn("IDRuchuMagazynowego");
        }

        /// <summary>
        /// Event podwójnego kliknięcia w gridzie. Otwiera dokument wybranego ruchu magazynowego.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgcResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataTable selectedData = dgcResults.GetSelectedData();
            if (selectedData.Rows.Count>0)
            {
                // The document opens only when the first selected row holds an int ID. A null or
                // other value makes the double-click do nothing.
                if(selectedData.Rows[0]["IDRuchuMagazynowego"] is int)
                {
                    Program.g_FormaGlowna.OtworzDokument((int)selectedData.Rows[0]["IDRuchuMagazynowego"]);
                }
            }
        }
    }
}
