/*
 * Lists archived partner accounts in a grid bound on Load and lets the user take the selected one
 * out of the archive, then reloads the grid.
 */
using System;
using System.Data.SqlClient;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Accounts
{
  public partial class frmArchivedCompanyAccounts : magazyn.Forms.Base.SelvaRioForm
  {
    public frmArchivedCompanyAccounts()
    {
      InitializeComponent();

      T.Translate(this);
    }
   
    //--------------------------------------------------------
    private void btnUnarchive_Click(object sender, EventArgs e)
    {
      int selectedID = dgAccounts.GetSelectedRowID();

      // -1 means no row is selected; the reload runs either way and clears the selection.
      if (selectedID != -1)
      {
        ContractorDAO.Instance.SetArchive(selectedID, false);
      }
      
      dgAccounts.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
    }

    private void frmArchivedCompanyAccounts_Load(object sender, EventArgs e)
    {
      dgAccounts.BindFromFile("Kontrahent.CompanyAccountsArchive.sql", "IDKontrahenta");
    }

  }
}
