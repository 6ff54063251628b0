/*
 * Shows a rental history report in a grid, filtered by item group, rental status, item and account
 * for the current warehouse. The constructor fills the filter controls, Load applies an optional
 * initial account and runs the first query, and every later filter change or RefreshView rebuilds
 * the query through ReloadData. Rows can be opened as rental documents from the toolbar or by
 * double-click.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Reports.RentalReports
{
    public partial class frmRentalHistoryReport : SelvaRioReportForm
    {
        public int InitAccountID
        {
            get { return m_initAccountID; }
            set { m_initAccountID = value; }
        }

        /// <summary>
        /// -1 means no initial account; set it before the form loads so Load can preselect that
        /// account.
        /// </summary>
        private int m_initAccountID = -1;

        public frmRentalHistoryReport()
        {
            InitializeComponent();
            T.Translate(this);

            db.BindCombo(
                cmbGroup,
                "GrupyTowarow.ComboEmpty.sql",
                "IDGrupyTowarow",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            db.BindCombo(
                cmbRentalStatus,
                "RentalStatus.ComboEmpty.sql",
                "IDRentalStatus",
                "Name");

            lormenexItem.BindFromFile(
                "Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru",
                "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexAccount.BindFromFile(
                "Kontrahent.Select.sql",
                "IDKontrahenta",
                "Nazwa",
                new SqlParameter("@Lang", T.Language));

            cmbGroup.SelectedValue = -1;

            gridToolbar.ShowHintTextBox("Towar", 100);
       }

        private void frmRentalHistoryReport_Load(object sender, EventArgs e)
        {
            // Setting the account here, before ReloadData, puts it into the first query;
            // ctrl_ValueChanged ignores the change because the grid is not bound yet.
            if (m_initAccountID != -1)
            {
                lormenexAccount.SelectedID = m_initAccountID;
            }

            PreparePrintoutButtons(gridToolbar);

            ReloadData();
        }

        private void ReloadData()
        {
            // With UseVat the single deposit column is hidden and the net and gross ones stay;
            // without it the reverse. When prices are hidden, all three deposit columns are hidden
            // whatever the VAT mode.
            dgElements.HideColumn("IDRuchuMagazynowego");

            if(Ustawienia.UseVat)
            {
                dgElements.HideColumn("Kaucja");
            }
            else
            {
                dgElements.HideColumn("Kaucja netto");
                dgElements.HideColumn("Kaucja brutto");
            }

            // Ukryj kaucje gdy nie ma dostepu do cen
            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Kaucja");
                dgElements.HideColumn("Kaucja netto");
                dgElements.HideColumn("Kaucja brutto");
            }

            // Rows are keyed by IDElementuRuchuMagazynowego, the element ID that the double-click
            // handler turns into a document ID.
            dgElements.BindFromFile(
                "Raporty.RentalHistoryReport.sql",
                "IDElementuRuchuMagazynowego",
                new SqlParameter("@GroupID", SqlUtils.Nullable(ComboHelper.GetSelectedValueInt(cmbGroup))),
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@StatusID", SqlUtils.Nullable(ComboHelper.GetSelectedValueInt(cmbRentalStatus))),
                new SqlParameter("@IsPricesModeNetto", Ustawienia.PricesMode == PricesModes.Netto)
                );
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // The designer starts the grid unbound, so changes raised while the constructor fills
            // the combos and lookups do not run the report query before Load.
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Empty lookup text is shown as the matching all-items or all-accounts label in the
            // printout header; the group uses the combo text as it is.
            return new Dictionary<string, string>
            {
                { T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
                { T.R("Grupa towarów"), cmbGroup.Text }
            };
        }

        private void frmRentalHistoryReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            var row = dgElements.GetFirstSelectedRow();

            // The open button reads the document ID straight from the row and does nothing when no
            // row is selected or the row lacks that column.
            if (row != null && row.ContainsKey("IDRuchuMagazynowego"))
            {
                Program.g_FormaGlowna.OtworzDokument((int) row["IDRuchuMagazynowego"], RRM.Wypozyczenie);
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);

            // When the exception args report Serverd, the form closes after the base handler has
            // run.
            if (e.Serverd)
            {
                this.Close();
                return;
            }
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int id = dgElements.GetSelectedRowID();
            if (id == -1)
                return;
            
            // The grid gives an element ID, so the document ID is looked up from
            // ElementRuchuMagazynowego; a result of -1 skips opening.
            int docId = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID",
                new SqlParameter("@ID",id));

            if (docId == -1)
                return;

            Program.g_FormaGlowna.OtworzDokument(docId, RRM.Wypozyczenie);
        }
    }
}
