/*
 * Edits one ItemComponents row for the composed item m_itemID. A positive componentRowID loads
 * that row and later updates it; otherwise OK adds a new component through ItemComponentDAO. The
 * picker lists articles for the current warehouse, and the choice and amount are validated before
 * anything is written.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Dodanie (componentRowID -1) albo edycja składnika towaru złożonego: towar składowy i ilość.
    /// </summary>
    public partial class frmComposedItemEdit : Form
    {
        private readonly int m_itemID;
        /// <summary>
        /// Positive means an existing row, while zero or negative means a new component.
        /// </summary>
        private readonly int m_componentRowID;

        public frmComposedItemEdit(int itemID, int componentRowID)
        {
            InitializeComponent();
            T.Translate(this);
            m_itemID = itemID;
            m_componentRowID = componentRowID;

            lormenexComponent.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            if (componentRowID > 0)
            {
                using (dbReader r = new dbReader(dbReaderTypes.Query,
                    "SELECT [IDComponent], [Amount] FROM [dbo].[ItemComponents] WHERE [IDItemComponent] = @ID",
                    new SqlParameter("@ID", componentRowID)))
                {
                    // If no row is found, the picker stays empty and the amount stays 1, yet OK
                    // still takes the update path for this ID.
                    if (r.Read())
                    {
                        lormenexComponent.SelectedID = r.ColumnInt("IDComponent");
                        // Setting Value outside Minimum..Maximum throws, so the stored amount is
                        // clamped first. Example: a stored -2 shows as 0, which OK then rejects.
                        numAmount.Value = Math.Max(numAmount.Minimum, Math.Min(numAmount.Maximum, r.ColumnDec("Amount")));
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lormenexComponent.NothingSelected)
            {
                MsgBox.ShowWarning("Wybierz towar składowy.");
                return;
            }
            int componentID = lormenexComponent.SelectedID;
            // Only a direct self-reference is caught, since the check compares the two IDs.
            if (componentID == m_itemID)
            {
                MsgBox.ShowWarning("Towar nie może być swoim własnym składnikiem.");
                return;
            }
            // With the control's minimum of 0, zero is the only non-positive value that can reach
            // this check.
            if (numAmount.Value <= 0)
            {
                MsgBox.ShowWarning("Ilość musi być większa od zera.");
                return;
            }

            try
            {
                // The same positive-row test as in the constructor picks an UPDATE of the loaded
                // row.
                if (m_componentRowID > 0)
                {
                    if (!db.SqlNonQueryQ("UPDATE [dbo].[ItemComponents] SET [IDComponent] = @ComponentID, [Amount] = @Amount WHERE [IDItemComponent] = @ID",
                        new SqlParameter[] { new SqlParameter("@ComponentID", componentID), new SqlParameter("@Amount", numAmount.Value), new SqlParameter("@ID", m_componentRowID) }))
                        throw new Exception(db.LastError);
                }
                else
                {
                    ItemComponentDAO.Instance.AddComponent(m_itemID, componentID, numAmount.Value);
                }
                // Reached only after the write succeeded. A thrown error skips it and leaves the
                // dialog open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać składnika: @1", ex.Message);
            }
        }
    }
}
