using System;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;

namespace magazyn.Forms.Users
{
    /// <summary>
    /// Lista użytkowników programu (Użytkownicy › Lista użytkowników): dodawanie i edycja
    /// w frmEditUser.
    /// </summary>
    public partial class frmUsers : SelvaRioForm
    {
        private const string UsersQuery =
            "SELECT u.[IDUzytkownika], u.[NazwaUzytkownika] AS [Nazwa], u.[Login], r.[NazwaRoli] AS [Rola], u.[Aktywny] " +
            "FROM [dbo].[Uzytkownik] u LEFT JOIN [dbo].[Rola] r ON r.[IDRoli] = u.[IDRoli]";

        public frmUsers()
        {
            InitializeComponent();
            T.Translate(this);
            dgcUsers.BindFromSQL(UsersQuery, "IDUzytkownika");
        }

        private void mnuUsers_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            using (frmEditUser f = new frmEditUser(-1))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                    dgcUsers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void mnuUsers_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int userID = dgcUsers.GetSelectedRowID();
            if (userID == -1)
                return;
            try
            {
                using (frmEditUser f = new frmEditUser(userID))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        dgcUsers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                        dgcUsers.SelectRowWithID(userID);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void frmUsers_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuUsers != null && !mnuUsers.IsDisposed)
                mnuUsers.Dispose();
        }
    }
}
