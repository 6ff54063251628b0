/*
 * Shows currency rates in a paged grid, filtered by the currency combo and the date-range combo.
 * Reload rebinds the grid from an SQL file, with the chosen currency and a computed start date as
 * parameters. The add and edit toolbar buttons open frmCurrencyRateElementEdit and refresh the
 * grid on OK, and delete removes the selected ids through CurrencyDAO. In select mode the bottom
 * panel with the Wybierz button is shown, and picking exactly one row stores its id in
 * SelectedRate and closes the form with OK. Two extra toolbar buttons download a year of rates
 * through NBPproxy and merge duplicate rates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Currencies;
using magazyn.Commons.Utils;
using magazyn.Forms.Utils;
using System.Data.SqlClient;

namespace magazyn.Forms.Currencies
{
    public partial class frmCurrencyRates : Form
    {
        /// <summary>
        /// Each item's Value is a number of days counted back from now. Reload treats -1, or any
        /// value of zero or below, as "no lower bound". ItemThisYear counts back 365 days, not from
        /// January 1.
        /// </summary>
        private readonly ComboItem ItemLast7Days = new ComboItem(T.R("Ostatnie 7 dni"), 7);
        private readonly ComboItem ItemLast60Days = new ComboItem(T.R("Ostatnie 60 dni"), 60);
        private readonly ComboItem ItemThisYear = new ComboItem(T.R("Aktualny rok"), 365);
        private readonly ComboItem ItemAllDates = new ComboItem(T.R("Wszystkie daty"), -1);

        private CurrencyDAO m_dao = CurrencyDAO.Instance;
        /// <summary>
        /// m_selectedRate stays -1 until btnSelect_Click stores a chosen row id.
        /// </summary>
        bool m_selectMode = false;
        int m_selectedRate = -1;

        public bool SelectMode
        {
            get => m_selectMode;
            set
            {
                m_selectMode = value;
                // The constructor also applies m_selectMode to the panel once the controls exist.
                if (pnlSelect != null)
                    pnlSelect.Visible = m_selectMode;
            }
        }

        public int SelectedRate
        {
            get => m_selectedRate;
            set => m_selectedRate = value;
        }

        /// <summary>
        /// Write-only. Setting it selects the currency and rebinds at once. If the selection
        /// changes, cmbCurrencies_SelectedIndexChanged may already have reloaded the grid, so the
        /// grid can be bound twice.
        /// </summary>
        public int DefaultCurrency { set { cmbCurrencies.SelectedValue = value; Reload(); } }

        public frmCurrencyRates()
        {
            InitializeComponent();

            T.Translate(this);
            db.BindCombo(cmbCurrencies, "Currencies.SelectCurrenciesAll.sql", "IDCurrency", "ShortName");
            // The grid is not bound yet here, so cmbCurrencies_SelectedIndexChanged skips its
            // Reload.
            cmbCurrencies.SelectedValue = 0;

            cmbCurrencyDate.Items.Clear();
            cmbCurrencyDate.Items.Add(ItemLast7Days);
            cmbCurrencyDate.Items.Add(ItemLast60Days);
            cmbCurrencyDate.Items.Add(ItemThisYear);
            cmbCurrencyDate.Items.Add(ItemAllDates);
            // Selecting the item raises cmbCurrencyDate_SelectedIndexChanged, which calls Reload
            // unconditionally, so the grid is bound here as well as at the end of the constructor.
            cmbCurrencyDate.SelectedItem = ItemLast7Days;

            pnlSelect.Visible = m_selectMode;

            Reload();
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            var dlg = new frmCurrencyRateElementEdit();

            // Only a positive int currency id is passed on. Null or 0 leaves the dialog's own
            // default.
            if (cmbCurrencies.SelectedValue != null && cmbCurrencies.SelectedValue is int && ((int)cmbCurrencies.SelectedValue) > 0 )
            {
                dlg.DefaultCurrency = (int)cmbCurrencies.SelectedValue;
            }
            
            if (dlg.ShowDialog() == DialogResult.OK)
                dgcCurrencyRates.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0)
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") == DialogResult.Yes)
            {
                try
                {
                    // Rows are deleted one at a time. If one delete throws, the earlier ones stay
                    // deleted and the grid is not reloaded, because the reload sits inside the
                    // try.
                    foreach (int rateId in e.SelectedRowsIDs)
                    {
                        m_dao.DeleteCurrencyRate(rateId);
                    }

                    dgcCurrencyRates.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Usuwanie kursów nie powiodło się. Nie można usuwać kursów które są wykorzystywane na dokumentach magazynowych.");
                }
            }
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            // A negative id means no row is selected.
            if (e.SelectedRowID < 0)
            {
                return;
            }

            var dlg = new frmCurrencyRateElementEdit(e.SelectedRowID);
            if (dlg.ShowDialog() == DialogResult.OK)
                dgcCurrencyRates.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void frmCurrencyRates_ResizeEnd(object sender, EventArgs e)
        {
            if (dgcCurrencyRates.IsBinded)
                dgcCurrencyRates.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void Reload()
        {
            // 1900-01-01 serves as "all dates" whenever the range value is not positive.
            DateTime startDate = new DateTime(1900, 1, 1);

            if (cmbCurrencyDate.SelectedItem != null && cmbCurrencyDate.SelectedItem is ComboItem)
            {
                var value = ((ComboItem)cmbCurrencyDate.SelectedItem).Value;

                // For example, the 60-day item gives now minus 60 days, keeping the current time
                // of day.
                if (value > 0)
                    startDate = DateTime.Now.Subtract(TimeSpan.FromDays(value));
            }

            // IDCurrencyRate is the key column; its values come back from GetSelectedRowsIDs and
            // SelectedRowsIDs.
            dgcCurrencyRates.BindFromFile("Currencies.SelectCurrencyRates.sql", "IDCurrencyRate",
                new SqlParameter("@CurrID", SqlUtils.NullableObj(cmbCurrencies.SelectedValue)),
                new SqlParameter("@StartDate", startDate));
        }

        private void btnCurrencies_Click(object sender, EventArgs e)
        {
            // Rebinding the combo after frmCurrencies closes resets its selection, so the previous
            // id is saved here and restored afterwards.
            var currId = cmbCurrencies.SelectedValue;
            frmCurrencies frm = new frmCurrencies();
            frm.ShowDialog();
            db.BindCombo(cmbCurrencies, "Currencies.SelectCurrenciesAll.sql", "IDCurrency", "ShortName");
            cmbCurrencies.SelectedValue = currId;
            Reload();
        }

        private void cmbCurrencies_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dgcCurrencyRates.IsBinded)
            {
                Reload();
            }
        }

        private void cmbCurrencyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            Reload();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (!dgcCurrencyRates.IsBinded || !m_selectMode)
                return;

            List<object> ids = dgcCurrencyRates.GetSelectedRowsIDs();
            // With zero or several rows selected, nothing happens and the form stays open.
            if (ids.Count == 1)
            {
                SelectedRate = (int)ids[0];
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnDownloadAllRates_Click(object sender, EventArgs e)
        {
            // 0 means no currency is chosen.
            int selectedCurrency = ComboHelper.GetSelectedValueInt(cmbCurrencies);

            if (selectedCurrency == 0)
            {
                MsgBox.ShowWarning("Proszę wybrać walutę.");
                return;
            }

            // The download needs PLN on one side, either the selected currency or the default
            // currency. For example, a default of EUR with USD selected is refused here. PLN on
            // both sides is refused by the next check.
            if (!CurrencyHelper.IsPLN(selectedCurrency) && !CurrencyHelper.IsPLN(Ustawienia.DefaultCurrency.ID))
            {
                MsgBox.ShowWarning("Pobieranie walut ze strony NBP możliwe jest tylko dla waluty PLN.");
                return;
            }

            if (CurrencyHelper.IsPLN(selectedCurrency) && CurrencyHelper.IsPLN(Ustawienia.DefaultCurrency.ID))
            {
                MsgBox.ShowWarning("Proszę wybrać walutę inną niż Polski Złoty.");
                return;
            }

            // The year is limited to four digits and to the range from ten years ago up to the
            // current year.
            frmTextInput inputForm = new frmTextInput(
                    T.R("Proszę podać rok za który zostaną pobrane wszystkie kursy walut"),
                    T.R("Rok kursów walut"),
                    DateTime.Now.Year.ToString(),
                    4)
            {
                TextInputType = TextInputTypes.Int,
                MaxValue = DateTime.Now.Year,
                MinValue = DateTime.Now.Year - 10
            };

            if (inputForm.ShowDialog(this) != DialogResult.OK)
                return;

            int added = 0;
            int skipped = 0;

            try
            {
                // Both this form and the main form show a wait cursor. DoEvents lets the cursor
                // change appear before the blocking download starts.
                this.Cursor = Program.g_FormaGlowna.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                NBPproxy px = new NBPproxy();
                // skipped is filled by the proxy with the number of rates already stored in the
                // database.
                CurrencyRate[] rates = px.GetAllCurrencyRates(Ustawienia.DefaultCurrency.ID, selectedCurrency, (int)inputForm.Result, out skipped);

                foreach (CurrencyRate rate in rates)
                {
                    // Rates are saved one by one. If a save throws, added holds the count saved
                    // before the failure, and the summary below still reports it after the error
                    // message.
                    CurrencyDAO.Instance.SaveCurrencyRate(rate);
                    added++;
                }

                this.Cursor = Program.g_FormaGlowna.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Program.g_FormaGlowna.Cursor = Cursors.Default;
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            // The grid is reloaded after both success and failure.
            dgcCurrencyRates.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);

            if (skipped > 0)
                MsgBox.ShowInfo("Utworzono @1 kursów walut. Pominięto @2 kursów które były już zapisane w bazie danych.", added, skipped);
            else
                MsgBox.ShowInfo("Utworzono @1 kursów walut.", added);
        }

        private void btnJoinDuplicates_Click(object sender, EventArgs e)
        {
            try
            {
                // The result is the number of rates merged. The message uses the singular word
                // form only when it is 1.
                int joined = CurrencyHelper.MergeDuplicatedRates();

                if (joined == 0)
                    MsgBox.ShowInfo("Nie znaleziono żadnych duplikatów.");
                else
                    MsgBox.ShowInfo("Scalono duplikaty dla @1 @2.", joined, (joined == 1) ? T.R("kursu") : T.R("kursów"));

                dgcCurrencyRates.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
            catch (Exception ex)
            {
                MsgBox.ShowExceptionMonit(ex);
            }
        }
    }
}
