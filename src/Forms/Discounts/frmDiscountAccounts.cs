/*
 * Lists the active contractors with a tick that shows whether each one is linked to a single
 * discount, and writes every tick change to the database straight away. LoadList fills the grid
 * from one query and keeps each contractor's ID in the row Tag. The click handler reads that ID
 * back, adds or deletes the link through DiscountDAO, and only then changes the tick.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Discounts
{
    /// <summary>
    /// Chooses the contractors that a discount covers. Ticking or unticking a contractor writes
    /// item writes the link at once, so the discount editor reads the choice from the database.
    /// </summary>
    public partial class frmDiscountAccounts : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// The discount whose contractor links are shown and changed. It is set once in the
        /// constructor and used by the query and by every DAO call.
        /// </summary>
        private int m_discountID;

        public frmDiscountAccounts(int discountID)
        {
            InitializeComponent();
            T.Translate(this);

            m_discountID = discountID;
        }

        private void frmDiscountAccounts_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void LoadList()
        {
            dgvList.Rows.Clear();
            // The LEFT JOIN keeps contractors that have no link and sets InDiscount to 1 where a
            // link exists. An empty filter becomes "%%", which matches any contractor whose name
            // or NIP is not null.
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT k.IDKontrahenta, k.Nazwa, k.NIP, CAST(CASE WHEN da.IDDiscountAccount IS NULL THEN 0 ELSE 1 END AS bit) AS InDiscount " +
                "FROM Kontrahent k LEFT JOIN DiscountAccounts da ON da.IDAccount = k.IDKontrahenta AND da.IDDiscount = @IDDiscount " +
                "WHERE ISNULL(k.Archiwalny, 0) = 0 " +
                "AND (k.Nazwa LIKE @Filter OR k.NIP LIKE @Filter) ORDER BY k.Nazwa",
                new SqlParameter("@IDDiscount", m_discountID),
                new SqlParameter("@Filter", "%" + txtFilter.Text.Trim() + "%")))
            {
                while (r.Read())
                {
                    bool inDiscount = r.ColumnBool("InDiscount");
                    // The "only selected" option is applied here, not in SQL. A row unticked while
                    // this option is on stays visible until the grid is reloaded.
                    if (chkOnlySelected.Checked && !inDiscount)
                        continue;
                    int index = dgvList.Rows.Add(inDiscount, r.Column("Nazwa"), r.Column("NIP"));
                    dgvList.Rows[index].Tag = r.ColumnInt("IDKontrahenta");
                }
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            LoadList();
        }

        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != colSelected.Index)
                return;

            DataGridViewRow row = dgvList.Rows[e.RowIndex];
            int accountID = (int)row.Tag;
            // The cell still holds the value from before the click.
            bool add = !(bool)row.Cells[colSelected.Index].Value;
            try
            {
                if (add)
                {
                    // Checking first keeps a second add from creating a duplicate link. A removal
                    // is sent without any check.
                    if (!DiscountDAO.Instance.AccountPresentInDiscount(m_discountID, accountID))
                        DiscountDAO.Instance.AddAccountToDiscount(m_discountID, accountID);
                }
                else
                {
                    DiscountDAO.Instance.RemoveAccountFromDiscount(m_discountID, accountID);
                }
                // EndEdit commits the checkbox edit so the grid shows the stored choice. If the
                // DAO call throws, CancelEdit drops the pending toggle and the cell keeps its
                // earlier tick.
                row.Cells[colSelected.Index].Value = add;
                dgvList.EndEdit();
            }
            catch (Exception ex)
            {
                dgvList.CancelEdit();
                MsgBox.ShowError(ex, "Nie udało się zmienić kontrahentów rabatu: @1", ex.Message);
            }
        }
    }
}
