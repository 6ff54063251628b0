/*
 * Lists the cash documents of the current warehouse for the date range chosen in the date tree,
 * filtered by the checked points of sale, and shows the cash stock at the start and end of that
 * range. Load fills the point-of-sale list, applies the permission limit and then binds the grid
 * once through ReloadData. After that, the date tree, the list checks, the show-all box and
 * RefreshView each call ReloadData again, which rebuilds the query and recomputes both stock
 * boxes. Double-click or Open opens the selected document, and a toolbar button prints a daily
 * report on the active point of sale's fiscal printer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Controls.TreeDateSelectors;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Reports
{
    public partial class frmCashReport : SelvaRioReportForm
    {
        /// <summary>
        /// Evaluated on every access, so each read queries the user role and the permission setting
        /// again. Admins are never limited.
        /// </summary>
        protected bool LimitCashReportToPointOfSale =>
            !UserDAO.Instance.IsUserInAdminRole(Ustawienia.IdUzytkownika)
            && PermissionsDAO.Instance.IsSettingAllowed("CashReportsLimitedToPointOfSale");

        private readonly CashDocDAO m_dao;

        public frmCashReport()
        {
            // Created before InitializeComponent because ReloadData and GenerateFieldsMap read
            // cash stock through it.
            this.m_dao = (CashDocDAO)DocumentDAOFactory.CreateDAO(RRM.KasaPrzyjmie);
            InitializeComponent();
            T.Translate(this);

            gridToolbar.ShowHintTextBox("Numer dokumentu", 150);
        }

        private void frmCashReport_Load(object sender, EventArgs e)
        {
            btnPrintFiscalDailyReport.Visible = pnlPointsOfSale.Visible = PointOfSaleManager.Instance.IsActivePointOfSale;

            // The list is filled only when a point of sale is active, the same condition that
            // shows pnlPointsOfSale just above. Only the active point of sale starts checked.
            if (PointOfSaleManager.Instance.IsActivePointOfSale)
            {
                int activePointOfSaleID = PointOfSaleManager.Instance.ActivePointOfSaleID;
                using (dbReader dbR = new dbReader(dbReaderTypes.Query, "SELECT * FROM [dbo].[FiscalPrinters] WHERE [IsPointOfSale] = 1"))
                {
                    while (dbR.Read())
                    {
                        int pointOfSaleID = dbR.ColumnInt("IDFiscalPrinter");
                        int itemIdx = clbPointsOfSale.Items.Add(new ComboItem(dbR.Column("PointOfSaleName"), pointOfSaleID));
                        // SetItemChecked raises ItemCheck, but the handler returns early because
                        // the grid is still unbound at this point.
                        clbPointsOfSale.SetItemChecked(itemIdx, pointOfSaleID == activePointOfSaleID);
                    }
                }
            }

            if (LimitCashReportToPointOfSale)
            {
                // Both controls are locked, so the checked set stays as Load left it: only the
                // active point of sale.
                chkShowAllPOS.Enabled = clbPointsOfSale.Enabled = false;
            }

            dgElements.AddSummedColumn("Kwota", T.R("Bilans kasy:"));
            PreparePrintoutButtons(gridToolbar);
            // This is the first bind. Handlers that check IsBinded do nothing until it has run.
            ReloadData();
        }

        private void ReloadData()
        {
            if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
                dgElements.HideColumn("Waluta faktury");
            List<int> posIds = new List<int>();
            for (int i = 0; i < clbPointsOfSale.Items.Count; i++)
            {
                if (clbPointsOfSale.GetItemChecked(i))
                {
                    posIds.Add(((ComboItem) clbPointsOfSale.Items[i]).Value);
                }
            }

            // When nothing is checked, id 0 is used so the list put into the query is never empty.
            if (posIds.Count == 0)
            {
                posIds.Add(0);
            }

            var posIdsString = ListHelper.ToString(posIds);

            var sql = db.R("Raporty.CashReport.sql");
            // The ids are written into the SQL text in place of @POSIDS, not passed as a
            // SqlParameter.
            sql = sql.Replace("@POSIDS", posIdsString);
            dgElements.Bind(
                sql,
                "IDCashDocument",
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID),
                new SqlParameter("@IsPointOfSalesActive", PointOfSaleManager.Instance.IsActivePointOfSale && !chkShowAllPOS.Checked)
            );
            //kwoty beg. i koniec kasy:
            txtBeginCashStock.Text = m_dao.GetCashStock(treDates.DataOd, Magazyny.AktualnyMagazyn.Id, true).ToString(Fmt.FormatCeny());
            txtEndCashStock.Text = m_dao.GetCashStock(treDates.DataDo, Magazyny.AktualnyMagazyn.Id, true).ToString(Fmt.FormatCeny());
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // When e.Serverd is set after the base handling, the form closes instead of staying
            // open on a failed grid.
            if (e.Serverd)
                Close();
        }

        /// <summary>
        /// Feeds the printout header. Cash stock is read again from the DAO here rather than taken
        /// from the text boxes.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> fieldsMap = new Dictionary<string, string>
            {
                [T.R("Magazyn")] = Magazyny.AktualnyMagazyn.Nazwa,
                [T.R("Data od")] = treDates.DataOd.ToShortDateString(),
                [T.R("Data do")] = treDates.DataDo.ToShortDateString(),
                [T.R("Stan początkowy")] = m_dao
                    .GetCashStock(treDates.DataOd, Magazyny.AktualnyMagazyn.Id, true).ToString(Fmt.FormatCeny()),
                [T.R("Stan końcowy")] = m_dao.GetCashStock(treDates.DataDo, Magazyny.AktualnyMagazyn.Id, true)
                    .ToString(Fmt.FormatCeny())
            };
            return fieldsMap;
        }

        private void frmCashReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            OpenSelectedDocument();
        }

        private void OpenSelectedDocument()
        {
            int docID = dgElements.GetSelectedRowID();
            // -1 means no row is selected, so nothing opens.
            if (docID != -1)
            {
                CashDocDAO cashDAO = new CashDocDAO();
                // The document type is looked up by id and passed with it, since a cash report row
                // can belong to different cash document types.
                Program.g_FormaGlowna.OtworzDokument(docID, cashDAO.GetDocumentType(docID));
            }
        }

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OpenSelectedDocument();
        }

        private void clbPointsOfSale_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!dgElements.IsBinded)
                return;
            // ItemCheck fires before the item's checked state changes. Deferring ReloadData with
            // BeginInvoke lets it read the new state; a direct call would use the old one.
            BeginInvoke((MethodInvoker) ReloadData);
        }

        private void chkShowAllPOS_CheckedChanged(object sender, EventArgs e)
        {
            // With "show all" on, the list is disabled, because the query then ignores the
            // selection.
            clbPointsOfSale.Enabled = !chkShowAllPOS.Checked;
            if (dgElements.IsBinded) ReloadData();
        }

        private void btnPrintFiscalDailyReport_Click(object sender, EventArgs e)
        {
            int pointOfSaleId = PointOfSaleManager.Instance.ActivePointOfSaleID;
            // -1 means there is no active point of sale, so it returns without asking.
            if (pointOfSaleId == -1)
                return;
            
            if (MsgBox.ShowQuestion("Czy wydrukować raport dobowy na drukarce @1?", 
                    FiscalPrinterManager.Instance.GetPrinterName(pointOfSaleId)) != DialogResult.Yes)
                return;
            
            try
            {
                Cursor = Cursors.WaitCursor;
                // The using block disposes the printer after PrintDailyReport, whether it returns
                // normally or throws.
                using (IFiscalPrinter printer = FiscalPrinterFactory.CreatePrinter(pointOfSaleId))
                {
                    printer.PrintDailyReport(DateTime.Now);
                }
            }
            catch (TimeoutException)
            {
                Cursor = Cursors.Default;
                MsgBox.ShowWarning("Brak połączenia z drukarką. Upewnij się że drukarka jest włączona.");
            }
            catch (FPUnsupportedOperationException)
            {
                Cursor = Cursors.Default;
                MsgBox.ShowWarning("Wybrana drukarka nie obsługuje drukowanie raportów dobowych.");
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
