/*
 * Lists fiscal printers in a grid bound to an SQL file filtered by this machine's name, and lets
 * the user add, edit or delete them and print a daily report on one. Add and edit open
 * frmFiscalPrinterEdit as a modal dialog, while delete and the report go through
 * FiscalPrinterManager and FiscalPrinterFactory. Each add, edit or delete ends by reloading the
 * grid on its current page. A successful add also stores the new printer's Id in RecentlyAddedID.
 */
using System;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using System.Data.SqlClient;
using magazyn.Logika.Managers;

namespace magazyn.Forms.FiscalPrinters
{
    public partial class frmFiscalPrinters : Form
    {
        #region Public properties

        /// <summary>
        /// Id from the last add dialog closed with OK; stays -1 until one is, and a cancelled add
        /// keeps the previous value.
        /// </summary>
        public int RecentlyAddedID
        {
            get { return m_recentlyAddedID; }
            set { m_recentlyAddedID = value; }
        }

        #endregion

        #region Private fields


        private int m_recentlyAddedID = -1;

        #endregion

        #region Public methods

        public frmFiscalPrinters()
        {
            InitializeComponent();
            T.Translate(this);
        }

        #endregion

        #region Private methods

        // Dodaj
        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            frmFiscalPrinterEdit frm = new frmFiscalPrinterEdit();

            // Only an OK result records the Id, but the grid reloads below whatever the result.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.m_recentlyAddedID = frm.Id;
            }

            this.dgPrinters.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        // Usuń
        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            var ids = this.dgPrinters.GetSelectedRowsIDsInt();
            // With nothing selected, return before the confirmation question is shown.
            if (ids.Count == 0)
            {
                return;
            }
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") == DialogResult.No)
            {
                return;
            }

            // Read once before the loop and compared with each printer id, so a printer that is
            // the active point of sale is never deleted.
            var activePointOfSale = PointOfSaleManager.Instance.ActivePointOfSaleID;

            try
            {
                foreach (var id in ids)
                {
                    var printerName = FiscalPrinterManager.Instance.GetPrinterName(id);
                    // This question is asked per printer; any answer other than Yes skips only
                    // that printer. It comes before the active point of sale check, so a confirmed
                    // printer may still be refused below.
                    if (FiscalPrinterManager.Instance.ExistReceiptsPrintedOnPrinter(id))
                    {
                        if (
                            MsgBox.ShowQuestion(
                                "UWAGA: Usunięcie drukarki @1 spowoduje, że paragony które zostały na niej wydrukowane, stracą możliwość drukowania kopii. Czy na pewno chcesz kontynuować?",
                                printerName) != DialogResult.Yes)
                        {
                            continue;
                        }
                    }

                    if (activePointOfSale == id)
                    {
                        MsgBox.ShowWarning("Nie można usunąć drukarki @1 będącej aktywnym punktem kasowym @2.",
                            printerName, PointOfSaleManager.Instance.GetActivePointOfSaleName(activePointOfSale));
                        continue;
                    }

                    FiscalPrinterManager.Instance.Delete(id);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć drukarki: @1", ex.Message);
            }

            this.dgPrinters.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        // Edytuj
        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int id = this.dgPrinters.GetSelectedRowID();
            if (id == -1)
            {
                return;
            }
            frmFiscalPrinterEdit frm = new frmFiscalPrinterEdit(id);
            frm.ShowDialog(this);
            this.dgPrinters.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void frmFiscalPrinters_Load(object sender, EventArgs e)
        {
            // IDFiscalPrinter is the key column that GetSelectedRowID and GetSelectedRowsIDsInt
            // return values from.
            this.dgPrinters.BindFromFile("FiscalPrinters.SelectDGC.sql", "IDFiscalPrinter", 
                new SqlParameter("@ComputerName", FiscalPrinterManager.Instance.MachineName));
        }

        private void btnDailyReport_Click(object sender, EventArgs e)
        {
            int id = this.dgPrinters.GetSelectedRowID();
            // -1 means no row is selected.
            if (id == -1)
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy wydrukować raport dobowy na drukarce @1?", FiscalPrinterManager.Instance.GetPrinterName(id)) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The using block disposes the printer even when PrintDailyReport throws, before
                // the catch blocks run.
                using (var printer = FiscalPrinterFactory.CreatePrinter(id))
                {
                    printer.PrintDailyReport(DateTime.Now);
                }
            }
            catch (TimeoutException)
            {
                // The cursor is reset before each message box so it does not stay a wait cursor
                // while the message is open; finally resets it again on every path.
                this.Cursor = Cursors.Default;
                MsgBox.ShowWarning("Brak połączenia z drukarką. Upewnij się że drukarka jest włączona.");
            }
            catch (FPUnsupportedOperationException)
            {
                this.Cursor = Cursors.Default;
                MsgBox.ShowWarning("Wybrana drukarka nie obsługuje drukowanie raportów dobowych.");
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
