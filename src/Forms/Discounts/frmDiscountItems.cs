/*
 * Lists the items of the current warehouse that are not archived, with a tick showing whether each
 * one belongs to a single discount, and writes each tick change to the database at once. LoadList
 * builds the grid from one query and stores each item's ID in the row Tag. The click handler reads
 * that ID, adds or removes the link through DiscountDAO, and then sets the tick to match.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Discounts
{
    /// <summary>
    /// Chooses the items of the current warehouse that a discount covers. Ticking or unticking an
    /// item writes the link at once, so the discount editor reads the choice from the database.
    /// </summary>
    public partial class frmDiscountItems : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// The discount whose item links this form edits. It is fixed at construction and passed to
        /// the query and to every DAO call.
        /// </summary>
        private int m_discountID;

        public frmDiscountItems(int discountID)
        {
            InitializeComponent();
            T.Translate(this);

            m_discountID = discountID;
        }

        private void frmDiscountItems_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void LoadList()
        {
            dgvList.Rows.Clear();
            // Only items whose IDMagazynu equals the current warehouse are listed. The LEFT JOIN
            // keeps unlinked items and sets InDiscount to 1 for linked ones. The filter matches
            // the name or the barcode, and an empty filter ("%%") matches any non-null value.
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT t.IDTowaru, t.Nazwa, t.KodKreskowy, CAST(CASE WHEN di.IDDiscountItem IS NULL THEN 0 ELSE 1 END AS bit) AS InDiscount " +
                "FROM Towar t LEFT JOIN DiscountItems di ON di.IDItem = t.IDTowaru AND di.IDDiscount = @IDDiscount " +
                "WHERE t.IDMagazynu = @IDMagazynu AND ISNULL(t.Archiwalny, 0) = 0 " +
                "AND (t.Nazwa LIKE @Filter OR t.KodKreskowy LIKE @Filter) ORDER BY t.Nazwa",
                new SqlParameter("@IDDiscount", m_discountID),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Filter", "%" + txtFilter.Text.Trim() + "%")))
            {
                while (r.Read())
                {
                    bool inDiscount = r.ColumnBool("InDiscount");
                    // The "only selected" option filters rows on the client side, so an item
                    // unticked while it is on stays in the grid until the next reload.
                    if (chkOnlySelected.Checked && !inDiscount)
                        continue;
                    int index = dgvList.Rows.Add(inDiscount, r.Column("Nazwa"), r.Column("KodKreskowy"));
                    dgvList.Rows[index].Tag = r.ColumnInt("IDTowaru");
                }
            }
        }

        /// <summary>
        /// The designer also wires the "only selected" checkbox to this handler. Every keystroke
        /// and every toggle reruns the whole query.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            LoadList();
        }

        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != colSelected.Index)
                return;

            DataGridViewRow row = dgvList.Rows[e.RowIndex];
            int itemID = (int)row.Tag;
            // The cell still holds the value from before the click.
            bool add = !(bool)row.Cells[colSelected.Index].Value;
            try
            {
                if (add)
                {
                    // The presence check stops a repeated add from inserting a duplicate link. A
                    // removal is sent unconditionally.
                    if (!DiscountDAO.Instance.ItemPresentInDiscount(m_discountID, itemID))
                        DiscountDAO.Instance.AddItemToDiscount(m_discountID, itemID);
                }
                else
                {
                    DiscountDAO.Instance.RemoveItemFromDiscount(m_discountID, itemID);
                }
                // The new value is written and committed only after the DAO call succeeds. On an
                // exception, CancelEdit discards the pending toggle.
                row.Cells[colSelected.Index].Value = add;
                dgvList.EndEdit();
            }
            catch (Exception ex)
            {
                dgvList.CancelEdit();
                MsgBox.ShowError(ex, "Nie udało się zmienić towarów rabatu: @1", ex.Message);
            }
        }
    }
}
