/*
 * Lets the user copy orders from one warehouse into another: choose an order type, a source and
 * destination warehouse and a date range, list the matching orders, then copy the checked ones.
 * The constructor fills the combos and sets the defaults. LoadOrders runs only when Show is
 * clicked and rebuilds the list from the source warehouse. btnCopy_Click validates the selections,
 * then passes each checked order ID to the DAO created for the selected order type.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model;

namespace magazyn
{
    /// <summary>
    /// Funkcja dedykowana: kopiowanie zamówień z jednego magazynu do drugiego. Zaznaczone
    /// zamówienia magazynu źródłowego z wybranego okresu dostają swoje kopie (OrderDAO
    /// CreateDocumentCopy) w magazynie docelowym.
    /// </summary>
    public partial class frmEntalpiaOrdersCopying : Form
    {
        /// <summary>
        /// Both warehouse combos use this query, with IDMagazynu as the value and Nazwa as the
        /// display text.
        /// </summary>
        private const string WarehousesQuery = "SELECT [IDMagazynu], [Nazwa] FROM [dbo].[Magazyn] ORDER BY [Nazwa]";

        public frmEntalpiaOrdersCopying()
        {
            InitializeComponent();
            T.Translate(this);

            cmbOrderType.Items.Add(new ComboItem(T.R("Zamówienia od odbiorców"), (int)RRM.ZamowienieOdOdbiorcy));
            cmbOrderType.Items.Add(new ComboItem(T.R("Zamówienia do dostawców"), (int)RRM.ZamowienieDoDostawcy));
            cmbOrderType.SelectedIndex = 0;

            db.BindComboFromSQL(cmbSrcWarehouse, WarehousesQuery, "IDMagazynu", "Nazwa");
            db.BindComboFromSQL(cmbDstWarehouse, WarehousesQuery, "IDMagazynu", "Nazwa");
            // Only the source combo gets a default, the current warehouse.
            cmbSrcWarehouse.SelectedValue = Magazyny.CurrentWarehouseID;

            dtpFrom.Value = DateTime.Today.AddDays(-7);
            dtpTo.Value = DateTime.Today;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            LoadOrders();
        }

        private void LoadOrders()
        {
            clbOrders.Items.Clear();
            // When no warehouse is selected, SelectedValue is not an int, so the list stays empty.
            if (!(cmbSrcWarehouse.SelectedValue is int))
                return;

            // The upper bound is the day after dtpTo and is exclusive, so orders at any time on
            // the last chosen day are included. The LEFT JOIN keeps orders that have no matching
            // contractor.
            using (dbReader dr = new dbReader(dbReaderTypes.Query,
                "SELECT o.[IDOrder], o.[Number], o.[Date], k.[Nazwa] AS [Kontrahent] FROM [dbo].[Orders] o LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount] " +
                "WHERE o.[IDWarehouse] = @WarehouseID AND o.[IDOrderType] = @OrderType AND o.[Date] >= @From AND o.[Date] < @To ORDER BY o.[Date], o.[Number]",
                new SqlParameter("@WarehouseID", (int)cmbSrcWarehouse.SelectedValue),
                new SqlParameter("@OrderType", ((ComboItem)cmbOrderType.SelectedItem).Value),
                new SqlParameter("@From", dtpFrom.Value.Date),
                new SqlParameter("@To", dtpTo.Value.Date.AddDays(1))))
            {
                while (dr.Read())
                {
                    string text = dr.Column("Number") + "  " + dr.ColumnDate("Date").ToShortDateString() + "  " + dr.Column("Kontrahent");
                    // Each order is added already checked and stores its ID as the item value.
                    clbOrders.Items.Add(new ComboItem(text, dr.ColumnInt("IDOrder")), true);
                }
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (!(cmbDstWarehouse.SelectedValue is int) || !(cmbSrcWarehouse.SelectedValue is int))
            {
                MsgBox.ShowWarning("Wybierz magazyn źródłowy i docelowy.");
                return;
            }
            int dstWarehouseID = (int)cmbDstWarehouse.SelectedValue;
            // Copying into the same warehouse is refused.
            if (dstWarehouseID == (int)cmbSrcWarehouse.SelectedValue)
            {
                MsgBox.ShowWarning("Magazyn docelowy musi być inny niż źródłowy.");
                return;
            }
            if (clbOrders.CheckedItems.Count == 0)
            {
                MsgBox.ShowWarning("Zaznacz zamówienia do skopiowania.");
                return;
            }

            // The factory is keyed by the selected order type, and the result is cast to OrderDAO
            // to reach CreateDocumentCopy.
            OrderDAO dao = (OrderDAO)DocumentDAOFactory.CreateDAO((RRM)((ComboItem)cmbOrderType.SelectedItem).Value);
            int copied = 0;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (ComboItem order in clbOrders.CheckedItems)
                {
                    // The loop stops at the first exception, and copied then reports how many
                    // calls had finished before it.
                    dao.CreateDocumentCopy(order.Value, dstWarehouseID, Ustawienia.IdUzytkownika);
                    copied++;
                }
                MsgBox.ShowInfo("Skopiowano zamówień: @1", copied.ToString());
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się skopiować zamówień (skopiowano: @1): @2", copied.ToString(), ex.Message);
            }
            finally
            {
                // Restores the cursor whether copying succeeded or failed.
                Cursor = Cursors.Default;
            }
        }
    }
}
