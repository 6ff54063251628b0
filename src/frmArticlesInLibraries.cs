/*
 * Lets the user pick an article from a combo-mode hint box, limited by a query run with the
 * current warehouse ID, and shows the libraries linked to that article in a grid. Each selection
 * rebinds the grid, passing the selected ID as @IDTowaru. RefreshView reloads the grid only after
 * a first selection has bound it. Grid errors go to the base form, and the form closes when
 * e.Serverd is set.
 */
using System;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.HintTextBoxNS;
using System.Data.SqlClient;
using magazyn.Forms.Base;
using magazyn.DalnoZa.Utils;
using magazyn.Logika;

namespace magazyn
{
    public partial class frmArticlesInLibraries : SelvaRioForm
    {
        public frmArticlesInLibraries()
        {
            InitializeComponent();
            T.Translate(this);
            lormenexArticles.SqlConnectionString = Properties.Settings.Default.firmaConnectionString;
            lormenexArticles.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowNone;
            string query = db.R("Towar.LORMENEXArticlesNoArchive.sql");
            lormenexArticles.Bind(query, "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
        }

        private void lormenexSearch_SelectedItemChanged(object sender, EventArgs e)
        {
            // Each change rebinds the whole grid rather than reloading it, with IDBiblioteki as
            // the row ID column.
            dgcResults.BindFromFile("Raporty.ArticlesInLibraries.sql", "IDBiblioteki", new SqlParameter("@IDTowaru", lormenexArticles.SelectedID));
        }

        private void dgcResults_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            base.OnSelvaRioException(sender, e);
            // Closing happens only after the base handling has run.
            if (e.Serverd)
            {
                this.Close();
            }
        }

        private void frmArticlesInLibraries_RefreshView(object sender, EventArgs e)
        {
            if (dgcResults.IsBinded)
            {
                dgcResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
    }
}
