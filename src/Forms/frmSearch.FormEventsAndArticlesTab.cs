/*
 * Holds the event handlers and helpers of the search form that restore and save the article
 * filters, build the article grid's SQL query and parameters, and return the user's pick of an
 * item, contractor or document. The form's mode (m_selectMode) decides which tab's settings are
 * loaded and saved and which select button, double click or Enter key can close the dialog. A
 * filter change goes through OnArticlesTabParametersChanged, which rebuilds the query and
 * parameters from the controls and reloads the grid. m_isArticlesTabPrepared blocks that rebuild
 * while controls are filled in code. m_canClose lets a select handler veto the next close;
 * FormClosing applies the veto and then resets it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.Warehouses;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Modules;
using magazyn.Forms.DedicatedColumns;

namespace magazyn.Forms
{
    /// <summary>
    /// Formularz wyszukiwania.
    /// </summary>
    public partial class frmSearch : SelvaRioForm
    {
        /// <summary>
        /// Ładuje domyślne ustawienia z poprzedniego wyszukiwania.
        /// </summary>
        private void LoadDefaultValues()
        {
            // The operator index saved per form is applied first. It is used only when it lies
            // within the combo's item count, so a stale setting cannot throw.
            int operatorIndex = LoadSettingInt("cmbArticleOperator");
            if (operatorIndex >= 0 && operatorIndex < cmbArticleOperator.Items.Count)
            {
                cmbArticleOperator.SelectedIndex = operatorIndex;
            }

            // In item mode m_isArticlesTabPrepared is cleared while the saved filters are applied,
            // so OnArticlesTabParametersChanged returns at once instead of reloading the grid
            // after every control change. It is set again at the end.
            if (m_selectMode == SearchFormSelectModes.Items)
            {
                m_isArticlesTabPrepared = false;

                // A name passed in through SelectedItemName takes priority, so the saved name is
                // restored only when none was given.
                if (Str.IsEmpty(SelectedItemName))
                {
                    txtArticleName.Text = UstawieniaWyszukiwania.Nazwa;
                }
                
                txtArticleBarcode.Text = UstawieniaWyszukiwania.KodKreskowy;

                // When the form blocks searching all warehouses, the saved checkbox state is
                // ignored and the box keeps the value set before.
                if (!m_blockAllWarehouses)
                {
                    chkArticleAllRepositories.Checked = UstawieniaWyszukiwania.SzukajWszedzie;
                }

                // The operator saved with the search settings overrides the per-form index above,
                // but only when it is in range and the combo does not already show ">".
                if (UstawieniaWyszukiwania.OperatorIndex >= 0 && UstawieniaWyszukiwania.OperatorIndex < cmbArticleOperator.Items.Count
                    && cmbArticleOperator.Text != ">")
                {
                    cmbArticleOperator.SelectedIndex = UstawieniaWyszukiwania.OperatorIndex;
                }
                
                txtArticleState.Text = UstawieniaWyszukiwania.Stan;

                chkMinState.Checked = UstawieniaWyszukiwania.Minimum;
                chkMaxState.Checked = UstawieniaWyszukiwania.Maksimum;
                chkArticles.Checked = UstawieniaWyszukiwania.Towary;
                chkServices.Checked = UstawieniaWyszukiwania.Uslugi;
                chkArchive.Checked = UstawieniaWyszukiwania.Archiwum;

                // When a group was saved (GrupaIndex is not -1), it is restored by its ID, not by
                // position, so the right group is selected even if the order of the list has
                // changed.
                if (cmbArticleGroup != null && UstawieniaWyszukiwania.GrupaIndex != -1)
                {
                    cmbArticleGroup.SelectedValue = UstawieniaWyszukiwania.GrupaID;
                }
                else if (cmbArticleGroup == null && UstawieniaWyszukiwania.GrupaIndex < cmbArticleGroup.Items.Count)
                {
                    cmbArticleGroup.SelectedIndex = UstawieniaWyszukiwania.GrupaIndex;
                }

                m_isArticlesTabPrepared = true;
            }
            else if (m_selectMode == SearchFormSelectModes.Documents)
            {
                chkDocCurrentYear.Checked = UstawieniaWyszukiwania.DocsFromCurrentYear;
                chkDocCurrentMonth.Checked = UstawieniaWyszukiwania.DocsFromCurrentMonth;
            }
            else if (m_selectMode == SearchFormSelectModes.None)
            {
                chkDocCurrentYear.Checked = UstawieniaWyszukiwania.DocsFromCurrentYear;
                chkDocCurrentMonth.Checked = UstawieniaWyszukiwania.DocsFromCurrentMonth;
            }
        }
        /// <summary>
        /// Wywoływane gdy zmodyfikowano dane kontrahentów w sklepie.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneKontrahentowEvent(object sender, ZmodyfikowanoDaneKontrahentowEventArgs e)
        {
            // Nothing happens until the contractor grid has been bound.
            if (!dgcContractors.IsBinded)
            {
                return;
            }

            // A newly added contractor is selected by its ID. Any other change reloads the grid
            // but keeps the current page and selection.
            if (e.CzyDodanoKontrahenta)
            {
                dgcContractors.SelectRowWithID(e.DodanyKontrahent);
            }
            else
            {
                dgcContractors.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        /// <summary>
        /// Wywoływane gdy zmodyfikowano dane towarów w sklepie.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneTowarowEvent(object sender, ZmodyfikowanoDaneTowarowEventArgs e)
        {
            if (!dgcArticles.IsBinded)
            {
                return;
            }

            // With OptimizeSelvaRio set, item changes do not refresh this grid.
            if (Ustawienia.OptimizeSelvaRio)
                return;
                
            // A newly added item is selected by its ID. Any other change reloads the grid on the
            // current page and keeps the selection.
            if (e.CzyDodanoTowar)
            {
                dgcArticles.SelectRowWithID(e.IdDodanyTowar);
            }
            else
            {
                dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        /// <summary>
        /// Wywoływane gdy uzytkownik zmienia ustawienia programu.
        /// </summary>
        void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
            // Columns and tabs are rebuilt only for the modes that show them (None shows
            // everything). The database watchers of the other grids are refreshed only if those
            // grids are already bound.
            SetUpColumnsVisibility();

            if (m_selectMode == SearchFormSelectModes.None || m_selectMode == SearchFormSelectModes.Items)
            {
                PrepareArticlesTab();
                dgcArticles.UpdateDatabaseWatcher();
            }

            if (m_selectMode == SearchFormSelectModes.None || m_selectMode == SearchFormSelectModes.Accounts)
            {
                SetUpContractorsVisibility();
                PrepareContractorsTab();
                dgcContractors.UpdateDatabaseWatcher();
            }

            if (dgcSN.IsBinded)
            {
                dgcSN.UpdateDatabaseWatcher();
            }

            if (dgcDocuments.IsBinded)
            {
                dgcDocuments.UpdateDatabaseWatcher();
            }

            if (dgcDeliveries.IsBinded)
            {
                dgcDeliveries.UpdateDatabaseWatcher();
            }
        }
        /// <summary>
        /// Wywoływane gdy zmodyfikowano dane ruchów.
        /// </summary>
        void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            if (!dgcDocuments.IsBinded)
            {
                return;
            }

            // When movements were added, only the first added ID is selected. Otherwise the
            // documents grid is reloaded on its current page.
            if (e.IdDodanychWierszy != null && e.IdDodanychWierszy.Length > 0)
            {
                dgcDocuments.SelectRowWithID(e.IdDodanychWierszy[0]);
            }
            else
            {
                ReloadDocuments(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        /// <summary>
        /// Obsługuje kliknięcie na przycisk wyboru towaru.
        /// </summary>
        private void btnSelectItem_Click(object sender, EventArgs e)
        {
            // The button works only in item mode with a bound grid.
            if (m_selectMode != SearchFormSelectModes.Items || !dgcArticles.IsBinded)
            {
                return;
            }

            List<object> selection = dgcArticles.GetSelectedRowsIDs();
            // Exactly one selected row is required. Setting m_canClose to false makes the next
            // FormClosing cancel the close; FormClosing then resets the flag to true.
            if (selection == null || selection.Count != 1)
            {
                m_canClose = false;
                MsgBox.ShowInfo("Zaznacz wiersz który chcesz wybrać.");
                return;
            }

            int idTowaru = (int)selection[0];

            // With OnlyItemsOnStock set, goods whose stock at OnlyItemsOnStockDate is zero or
            // negative are refused. Services skip the stock check.
            if (OnlyItemsOnStock && !ArticlesDAO.Instance.IsService(idTowaru) && ArticlesDAO.Instance.OnStock(idTowaru, OnlyItemsOnStockDate) <= 0)
            {
                m_canClose = false;
                MsgBox.ShowWarning("Brak towaru na stanie. Proszę wybrać inny towar.");
                return;
            }
            
            // The chosen ID is returned both as m_selectedElement and as a one-element
            // m_selectedElements list.
            m_selectedElement = idTowaru;
            m_selectedElements = new List<int>();
            m_selectedElements.Add(m_selectedElement);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Obsługuje kliknięcie na przycisk wyboru wszystkich towarów widocznych w gridzie.
        /// </summary>
        private void btnSelectAllItems_Click(object sender, EventArgs e)
        {
            if (m_selectMode != SearchFormSelectModes.Items || !dgcArticles.IsBinded)
            {
                return;
            }

            // Takes every row visible in the grid, not the selected rows. m_selectedElement is not
            // touched. An empty grid still closes with OK and an empty list.
            List<object> selection = dgcArticles.GetVisibleRowsIDs();

            m_selectedElements = new List<int>();

            foreach (var idTowaru in selection)
            {
                m_selectedElements.Add((int) idTowaru);
            }
            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Obsługuje kliknięcie na przycisk wyboru wszystkich kontrahentów widocznych w gridzie.
        /// </summary>
        private void btnSelectAllAccounts_Click(object sender, EventArgs e)
        {
            if (m_selectMode != SearchFormSelectModes.Accounts || !dgcContractors.IsBinded)
            {
                return;
            }

            // Same as for items: every visible contractor row is returned and m_selectedElement is
            // left unchanged.
            List<object> selection = dgcContractors.GetVisibleRowsIDs();

            m_selectedElements = new List<int>();

            foreach (var idKontrahenta in selection)
            {
                m_selectedElements.Add((int)idKontrahenta);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Obsługuje kliknięcie na przycisk wyboru kontrahenta.
        /// </summary>
        private void btnSelectAccount_Click(object sender, EventArgs e)
        {
            if (m_selectMode != SearchFormSelectModes.Accounts || !dgcContractors.IsBinded)
            {
                return;
            }

            List<int> selection = dgcContractors.GetSelectedRowsIDsInt();

            // Without multiselect exactly one row must be selected. With multiselect at least one
            // is enough.
            if (!m_multiselect)
            {
                if (selection == null || selection.Count != 1)
                {
                    m_canClose = false;
                    MsgBox.ShowInfo("Zaznacz wiersz który chcesz wybrać.");
                    return;
                }
            }
            else if (selection == null || selection.Count == 0)
            {
                m_canClose = false;
                MsgBox.ShowInfo("Zaznacz wiersz który chcesz wybrać.");
                return;
            }
            
            // The first selected ID becomes m_selectedElement. The whole list from the grid is
            // returned as m_selectedElements.
            m_selectedElement = selection[0];
            m_selectedElements = selection;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Obsługuje kliknięcie na przycisk wyboru dokumentu.
        /// </summary>
        private void btnSelectDocument_Click(object sender, EventArgs e)
        {
            if (m_selectMode != SearchFormSelectModes.Documents || !dgcDocuments.IsBinded)
            {
                return;
            }

            List<object> selection = dgcDocuments.GetSelectedRowsIDs();
            if (selection == null || selection.Count != 1)
            {
                m_canClose = false;
                MsgBox.ShowInfo("Zaznacz wiersz który chcesz wybrać.");
                return;
            }
            
            // The grid's row ID is converted to long and turned into a DocumentID through
            // FormUniqueID. That DocumentID is the dialog's result.
            m_selectedDocumentID = DocumentID.FormUniqueID(SafeConverter.ToLong(selection[0]));

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Wywoływane gdy użytkownik podwójnie kliknie na komórkę w gridzie towarów.
        /// </summary>
        private void dgcArticles_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Outside item mode a double click is left to the grid and toolbar (see EditOnDblClick
            // in PrepareArticlesTab).
            if (m_selectMode != SearchFormSelectModes.Items)
            {
                return;
            }

            btnSelectItem.PerformClick();
        }
        /// <summary>
        /// Wywoływane gdy użytkownik podwójnie kliknie na komórkę w gridzie kontrahentów.
        /// </summary>
        private void dgcContractors_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sprawdzam czy otworzony w trybie wyszukiwania
            if (m_selectMode != SearchFormSelectModes.Accounts)
            {
                return;
            }

            // The select handler is called directly, and the form is always closed afterwards. If
            // the selection was rejected, m_canClose is false, so FormClosing cancels this close
            // and resets the flag.
            this.btnSelectAccount_Click(this, new System.EventArgs());
            if (m_canClose)
                this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Wywoływane gdy użytkownik podwójnie kliknie na komórkę w gridzie dokumentów.
        /// </summary>
        private void dgcDocuments_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (m_selectMode != SearchFormSelectModes.Documents)
            {
                return;
            }

            // Same pattern as for contractors: a rejected selection leaves m_canClose false, which
            // cancels the close that follows.
            this.btnSelectDocument_Click(this, new System.EventArgs());
            if (m_canClose)
                this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Wywoływane przed zamknięciem formularza;
        /// </summary>
        private void frmSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The veto applies to one close attempt only. The flag is reset right away, so the
            // next attempt can close. The settings below are saved even when the close is
            // cancelled.
            e.Cancel = !m_canClose;
            m_canClose = true;

            if (m_selectMode == SearchFormSelectModes.Items)
            {
                UstawieniaWyszukiwania.Nazwa = txtArticleName.Text;
                UstawieniaWyszukiwania.KodKreskowy = txtArticleBarcode.Text;
                UstawieniaWyszukiwania.SzukajWszedzie = chkArticleAllRepositories.Checked;
                UstawieniaWyszukiwania.OperatorIndex = cmbArticleOperator.SelectedIndex;
                UstawieniaWyszukiwania.Stan = txtArticleState.Text;
                UstawieniaWyszukiwania.GrupaIndex = cmbArticleGroup.SelectedIndex;
                // The group ID is stored only when the selected value is an int. Otherwise -1 is
                // stored, and LoadDefaultValues treats -1 as "no group".
                UstawieniaWyszukiwania.GrupaID = (cmbArticleGroup.SelectedValue is int) ? (int)cmbArticleGroup.SelectedValue : -1;
                UstawieniaWyszukiwania.Minimum = chkMinState.Checked;
                UstawieniaWyszukiwania.Maksimum = chkMaxState.Checked;
                UstawieniaWyszukiwania.Towary = chkArticles.Checked;
                UstawieniaWyszukiwania.Uslugi = chkServices.Checked;
                UstawieniaWyszukiwania.Archiwum = chkArchive.Checked;
            }
            else if (m_selectMode == SearchFormSelectModes.None)
            {
                UstawieniaWyszukiwania.DocsFromCurrentYear = chkDocCurrentYear.Checked;
                UstawieniaWyszukiwania.DocsFromCurrentMonth = chkDocCurrentMonth.Checked;
            }
            else if (m_selectMode == SearchFormSelectModes.Documents)
            {
                UstawieniaWyszukiwania.DocsFromCurrentYear = chkDocCurrentYear.Checked;
                UstawieniaWyszukiwania.DocsFromCurrentMonth = chkDocCurrentMonth.Checked;
            }

            // The operator index is saved in every mode, not only in item mode.
            SaveSettingInt("cmbArticleOperator", cmbArticleOperator.SelectedIndex);
            // No user is logged in after the connection settings change (IdUzytkownika -1): no one's tab to keep.
            if (Ustawienia.CurrentUser != null)
                Ustawienia.CurrentUser.UserSettings.SearchTabIndex = tabControl.SelectedIndex;
        }

        /// <summary>
        /// Wywoływane po zamknięciu formularza;
        /// </summary>
        private void frmSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each handler is removed from the events it was added to. Removing a new delegate
            // with the same target and method removes the subscription, because delegates are
            // compared by target and method. Each removal is wrapped on its own, so one failure
            // does not skip the rest.
            try { Ustawienia.ZmodyfikowanoDaneUstawienEvent -= new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent); }
            catch {/* Na wszelki wypadek */}

            try { Magazyny.ZmodyfikowanoDaneTowarowEvent -= new Magazyny.ZmodyfikowanoDaneTowarowDelegate(Magazyny_ZmodyfikowanoDaneTowarowEvent); }
            catch {/* Na wszelki wypadek */}

            try { Magazyny.ZmodyfikowanoDaneKontrahentowEvent -= new Magazyny.ZmodyfikowanoDaneKontrahentowDelegate(Magazyny_ZmodyfikowanoDaneKontrahentowEvent); }
            catch {/* Na wszelki wypadek */}

            try { Magazyny.ZmodyfikowanoDaneRuchowEvent -= new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent); }
            catch {/* Na wszelki wypadek */}

            // The toolbars are disposed only if they exist and are not disposed yet, so running
            // this twice does nothing more.
            if (toolBarArticles != null && !toolBarArticles.IsDisposed)
            {
                toolBarArticles.Dispose();
            }
            if (toolBarDocuments != null && !toolBarDocuments.IsDisposed)
            {
                toolBarDocuments.Dispose();
            }
            if (toolBarContractors != null && !toolBarContractors.IsDisposed)
            {
                toolBarContractors.Dispose();
            }
        }

        /// <summary>
        /// Odświeża widok formularza dla aktualnie wybranej zakładki.
        /// </summary>
        private void frmSearch_RefreshView(object sender, EventArgs e)
        {
            // Only the visible tab's parameters are rebuilt and its grid reloaded. The other tabs
            // are not touched.
            if (tabControl.SelectedTab == tabArticles)
            {
                OnArticlesTabParametersChanged();
            }
            else if (tabControl.SelectedTab == tabContractors)
            {
                OnContractorsTabParametersChanged();
            }
            else if (tabControl.SelectedTab == tabDocuments)
            {
                OnDocumentsTabParametersChanged();
            }
            else if (tabControl.SelectedTab == tabDeliveries)
            {
                OnDeliveriesTabParametersChanged();
            }
        }

        /// <summary>
        /// Wywoływane po wciśnięciu przycisku na klawiaturze w czasie gdy edytowany jest formularz.
        /// </summary>
        private void frmSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. It triggers the select button of the current mode, so Enter
            // works like a double click on the grid.
            if (e.KeyChar == (char)13)
            {
                if (m_selectMode == SearchFormSelectModes.Documents)
                {
                    btnSelectDocument.PerformClick();
                }
                if (m_selectMode == SearchFormSelectModes.Accounts)
                {
                    btnSelectAccount.PerformClick();
                }
                if (m_selectMode == SearchFormSelectModes.Items)
                {
                    btnSelectItem.PerformClick();
                }
            }
        }
        /// <summary>
        /// Uaktualnia dedykowane kontrolki po zmianie rozmiaru panelu.
        /// </summary>
        private void pnlDedicatedColumns_SizeChanged(object sender, EventArgs e)
        {
            UpdateDedicatedColumnsPanel();
        }

        /// <summary>
        /// Wywoływane na początku zmiany rozmiaru formularza.
        /// </summary>
        private void frmSearch_ResizeBegin(object sender, EventArgs e)
        {
            // While the user drags the border, SizeChanged is ignored. The dedicated-columns panel
            // is laid out once in ResizeEnd, not on every step.
            m_isResizeLoop = true;
        }

        /// <summary>
        /// Wywoływane po zmianie rozmiaru formularza.
        /// </summary>
        private void frmSearch_SizeChanged(object sender, EventArgs e)
        {
            // Size changes without a drag, such as maximize or restore, are not wrapped in
            // ResizeBegin and ResizeEnd, so they update the layout here.
            if (m_isResizeLoop)
            {
                return;
            }

            FormSizeChanged();
        }
        /// <summary>
        /// Wywyoływane po zakończeniu zmiany rozmiaru formularza.
        /// </summary>
        private void frmSearch_ResizeEnd(object sender, EventArgs e)
        {
            m_isResizeLoop = false;
            FormSizeChanged();
        }

        /// <summary>
        /// Wykonuje operacje po zmianie rozmiaru formularza.
        /// </summary>
        private void FormSizeChanged()
        {
            UpdateDedicatedColumnsPanel();
        }

        /// <summary>
        /// Przygotowuje zdefiniowaną przez użytkownika zawartość zakładki towarów
        /// </summary>
        private void PrepareArticlesTab()
        {
            // Joining items is offered only to users who may delete items.
            btnJoinItems.Visible = PermissionsDAO.Instance.IsOperationAllowed("Usuń Towar");

            // The parameters come from the current controls. FillWhereStatement reads the same
            // name box, so its @NazwaCzesc placeholders match the parameters by index.
            SqlParameter[] parameters = GenerateArticlesParameters();

            // Uzupełniam where statement
            string sqlQuery = FillWhereStatement(db.R("Towar.Search.sql"), "Towar.Nazwa");
            sqlQuery = DedicatedColumnsDAO.Instance.PrepareQueryWhereClause(sqlQuery, "Towar");

            // The watcher uses its own dependency query for the current warehouse. Each call adds
            // another entry to the list.
            dgcArticles.DatabaseWatcherDataList.Add(new DatabaseWatcherData(
                db.R("Towar.DependencySelect.sql"), new SqlParameter[] { new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id) }));
            dgcArticles.ConnectionString = SqlUtils.DecryptPasswordInConnectionString(magazyn.Properties.Settings.Default.firmaConnectionString);
            dgcArticles.HiddenColumnsThreshold = 8;
            dgcArticles.UserID = Ustawienia.IdUzytkownika;
            // The key column "IDTowaru" passed to Bind supplies the IDs that the select buttons
            // and SelectRowWithID use.
            dgcArticles.SortedColumn = "Nazwa";

            // Bindowanie danych do grida.
            dgcArticles.Bind(sqlQuery, "IDTowaru", true, parameters);
            // Several rows can be selected only when the form is not used to pick one item.
            dgcArticles.MultiSelect = m_selectMode == SearchFormSelectModes.None;

            // Totals of stock and value are shown only when browsing (mode None), and the value
            // total only when prices may be shown.
            if (m_selectMode == SearchFormSelectModes.None)
            {
                dgcArticles.AddSummedColumn("Stan", T.R("Łączna ilość na stanie: "));
            }

            // The columns hidden below depend on settings, modules and permissions. A column
            // hidden by any of the conditions stays hidden.
            if (Ustawienia._WidocznoscCen())
            {
                if (m_selectMode == SearchFormSelectModes.None)
                {
                    dgcArticles.AddSummedColumn("Wartość", T.R("Suma wartości magazynu: "));
                }
            }
            else
            {
                dgcArticles.HideColumn("Wartość");
                dgcArticles.HideColumn("Cena Zakupu");
                dgcArticles.HideColumn("Cena Sprzedaży");
                dgcArticles.HideColumn("Cena sprzedaży brutto");
                dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                dgcArticles.HideColumn("Sugerowana cena zakupu netto");
                dgcArticles.HideColumn("Cena sprzedaży brutto");
                dgcArticles.HideColumn("Cena sprzedaży netto");
            }

            if (!Ustawienia.NumerySeryjne)
            {
                dgcArticles.HideColumn("Obsługa numerów seryjnych");
            }

            if (!ModuleManager.IsActive(ModuleCodes.Warehouse))
            {
                dgcArticles.HideColumn("Stan Minimalny");
                dgcArticles.HideColumn("Stan Maksymalny");
            }

            if (!ModuleManager.IsReservationsActive())
            {
                dgcArticles.HideColumn("Zarezerwowano");
            }

            if (!Ustawienia.UseVat)
            {
                dgcArticles.HideColumn("Stawka VAT");
                dgcArticles.HideColumn("Cena sprzedaży brutto");
                dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                dgcArticles.HideColumn("Sugerowana cena zakupu netto");
                dgcArticles.HideColumn("Cena sprzedaży brutto");
                dgcArticles.HideColumn("Cena sprzedaży netto");
            }

            if (ModuleManager.IsActive(ModuleCodes.Invoices) && !ModuleManager.IsActive(ModuleCodes.Warehouse) && !ModuleManager.IsActive(ModuleCodes.Orders))
            {
                dgcArticles.HideColumn("Sugerowana cena zakupu");
                dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                dgcArticles.HideColumn("Sugerowana cena zakupu netto");
            }
            
            if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
            {
                dgcArticles.HideColumn("Wartość");
                dgcArticles.HideColumn("Domyślna marża");
                dgcArticles.HideColumn("Domyślny narzut");
            }

            if (!Ustawienia.AllowItemComponents)
            {
                dgcArticles.HideColumn("Ilość składowych");
            }

            if (!ModuleManager.IsOrdersActive())
            {
                dgcArticles.HideColumn("Zamówione");
                dgcArticles.HideColumn("Dostępne");
            }

            if (!ModuleManager.IsRentalActive())
            {
                dgcArticles.HideColumn("Domyślna cena netto wypożyczenia");
                dgcArticles.HideColumn("Domyślna cena brutto wypożyczenia");
                dgcArticles.HideColumn("Domyślna kaucja netto wypożyczenia");
                dgcArticles.HideColumn("Domyślna kaucja brutto wypożyczenia");
                dgcArticles.HideColumn("Domyślna jednostka wypożyczenia");
                dgcArticles.HideColumn("Nazwa usługi na fakturze");                
            }

            if (!PermissionsDAO.Instance.IsOperationAllowed("Dostawcy"))
            {
                dgcArticles.HideColumn("Domyślny dostawca");
            }

            DocHlpr.FillCreateDocumentDropDownMenuForItems(btnCreateDocument, new DocHlpr.MenuItemClickedDelegate(toolBarArticles_newDocumentSubItemClick));
            // In browse mode a double click edits the item. In item mode it selects the item
            // through dgcArticles_CellMouseDoubleClick.
            toolBarArticles.EditOnDblClick = m_selectMode == SearchFormSelectModes.None;

            if (m_selectMode == SearchFormSelectModes.Items)
            {
                toolBarArticles.ShowBtnDeleteRow = false;
            }

            toolBarArticles.ShowHintTextBox("Nazwa", 100);

            // Grupy towarów            
            if (Ustawienia.HierarchicalItemGroups)
			{
				cmbArticleGroup.ActivateTreeViewDropDown();
				db.BindTreeCombo(cmbArticleGroup, "GrupyTowarow.TreeCombo.sql", "IDGrupyTowarow", "Nazwa", "IDRodzic", T.R("Wszystkie grupy"), 
					db.Par("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
			}
			else
			{
				db.BindComboAll(cmbArticleGroup, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"), 
					db.Par("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
			}			

            // Group value 0 is the default, which GenerateArticlesParameters treats as no group
            // filter. The tab is then marked ready, so filter changes reload the grid from now on.
            cmbArticleGroup.SelectedValue = 0;
            m_isArticlesTabPrepared = true;
        }
        /// <summary>
        /// Wywoływane po załadowaniu danych do grida.
        /// </summary>
        private void DgcArticles_DataLoaded(object sender, System.EventArgs e)
        {
            // The grid's load event is passed on to subscribers of ArticlesGridDataLoaded, if
            // there are any.
            if (ArticlesGridDataLoaded != null)
                ArticlesGridDataLoaded(this, new System.EventArgs());
        }
        /// <summary>
        /// Generuje parameters do grida z towarami.
        /// </summary>
        private SqlParameter[] GenerateArticlesParameters()
        {
            List<SqlParameter> parameters = new List<SqlParameter>();

            string grupa = cmbArticleGroup.Text;
            // A null selection or the value 0 sends an empty group name, which means no group
            // filter. Otherwise the combo's text is sent.
            if (cmbArticleGroup.SelectedValue == null || cmbArticleGroup.SelectedValue.ToString() == "0")
            {
                grupa = "";
            }

            // @GroupID carries a real ID only with hierarchical groups and an int value. Otherwise
            // it stays -1.
            int groupID = -1;
            if (Ustawienia.HierarchicalItemGroups && cmbArticleGroup.SelectedValue is int)
            {
                groupID = (int)cmbArticleGroup.SelectedValue;
            }

            object filtrBarcode = DBNull.Value;

            // The barcode filter matches by prefix: "590" is sent as "590%". An empty box sends
            // DBNull.
            if (txtArticleBarcode.Text.Length > 0)
            {
                filtrBarcode = txtArticleBarcode.Text + "%";
            }
            // Text that is not a number, including an empty box, silently leaves the stock value
            // at 0. The text is parsed with the current culture.
            decimal stan = 0;
            try
            {
                stan = Convert.ToDecimal(txtArticleState.Text);
            }
            catch { }

            // The minimum and maximum checkboxes become the flags 1 (on) or -1 (off), not
            // booleans.
            int minimum = -1;
            if (chkMinState.Checked)
            {
                minimum = 1;
            }

            int maksimum = -1;
            if (chkMaxState.Checked)
            {
                maksimum = 1;
            }

            parameters.Add(new SqlParameter("@Grupa", grupa));
            parameters.Add(new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            parameters.Add(new SqlParameter("@FiltrNumeru", filtrBarcode));
            parameters.Add(new SqlParameter("@Wszedzie", Convert.ToInt32(this.chkArticleAllRepositories.Checked)));
            parameters.Add(new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            parameters.Add(new SqlParameter("@Towary", Convert.ToInt32(this.chkArticles.Checked)));
            parameters.Add(new SqlParameter("@Uslugi", Convert.ToInt32(this.chkServices.Checked)));
            parameters.Add(new SqlParameter("@Archiwum", Convert.ToInt32(this.chkArchive.Checked)));
            parameters.Add(new SqlParameter("@Product", Convert.ToInt32(chkProducts.Checked)));
            parameters.Add(new SqlParameter("@StanMagOper", SqlUtils.NullableObj(this.cmbArticleOperator.SelectedItem)));
            parameters.Add(new SqlParameter("@StanMag", stan));
            parameters.Add(new SqlParameter("@StanMin", minimum));
            parameters.Add(new SqlParameter("@StanMax", maksimum));
            parameters.Add(new SqlParameter("@Lang", T.Language));
            parameters.Add(new SqlParameter("@GroupID", SqlUtils.Nullable(groupID)));
            parameters.Add(new SqlParameter("@CenaJakoMarza", Ustawienia.CenaJakoMarza));

            // Parametry słów wprowadzonych w filtrze nazwy
            string[] nameParts = GetArticleNameParts();
            for (int i = 0; i < nameParts.Length; i++)
            {
                // Each word must occur somewhere in the name. "[" is replaced with "[[]" because
                // SQL Server LIKE treats brackets as a character class. For example, "pin [A]"
                // gives @NazwaCzesc0 = "%pin%" and @NazwaCzesc1 = "%[[]A]%".
                parameters.Add(new SqlParameter("@NazwaCzesc" + i, "%" + nameParts[i].Replace("[", "[[]") + "%"));
            }

            // Dodanie parametrów dedykowanych kolumn
            List<DedicatedColumn> cols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);

            foreach (DedicatedColumn col in cols)
            {
                object control = null;
                if (m_dictDedicatedControls.TryGetValue(col.Column, out control))
                {
                    // Number and expression filters use an operator combo (Key) and a value box
                    // (Value). With an empty box the operator is DBNull and the value 0. Text that
                    // cannot be parsed keeps 0 but still sends the operator.
                    if (col.Type == "Decimal" || col.Type == "Expression")
                    {
                        object oper = DBNull.Value;
                        decimal val = 0;

                        KeyValuePair<ComboBox, TextBox> ctrl = (KeyValuePair<ComboBox, TextBox>)control;

                        if (!string.IsNullOrEmpty(ctrl.Value.Text))
                        {
                            oper = ctrl.Key.SelectedItem;
                            try
                            {
                                val = Convert.ToDecimal(ctrl.Value.Text);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // The names are "@" plus the column name, and the same plus "oper". A
                        // column named Waga gives @Waga and @Wagaoper.
                        parameters.Add(new SqlParameter("@" + col.Column, val));
                        parameters.Add(new SqlParameter("@" + col.Column + "oper", oper));
                    }
                    else if (col.Type == "Date")
                    {
                        // A date filter is a picker and an operator combo. It is active only when
                        // an operator is selected; otherwise both parameters are DBNull.
                        DateTimePicker dtp = ((KeyValuePair<DateTimePicker, ComboBox>)control).Key;
                        ComboBox cmb = ((KeyValuePair<DateTimePicker, ComboBox>)control).Value;

                        object oper = DBNull.Value;
                        object value = DBNull.Value;

                        if (cmb.SelectedItem != null)
                        {
                            value = dtp.Value;
                            oper = cmb.SelectedItem;
                        }                        

                        parameters.Add(new SqlParameter("@" + col.Column, value));
                        parameters.Add(new SqlParameter("@" + col.Column + "oper", oper));
                    }
                    else if (col.Type == "Bool")
                    {
                        CheckBox chkBx = (CheckBox)control;

                        object value = DBNull.Value;

                        // Three-state checkbox: checked sends 1, unchecked sends 0, and
                        // indeterminate sends DBNull.
                        if (chkBx.CheckState == CheckState.Checked)
                        {
                            value = 1;
                        }
                        else if (chkBx.CheckState == CheckState.Unchecked)
                        {
                            value = 0;
                        }

                        parameters.Add(new SqlParameter("@" + col.Column, value));
                    }
                    else if (col.Type == "ComboDef" || col.Type == "Combo")
                    {
                        ComboBox cbBx = (ComboBox)control;
                        // Combo and text filters match anywhere in the value ("%text%"). An empty
                        // control sends DBNull.
                        parameters.Add(new SqlParameter("@" + col.Column, (!string.IsNullOrEmpty(cbBx.Text) ? "%" + cbBx.Text + "%" : (object)DBNull.Value)));
                    }
                    else
                    {
                        TextBox txt = (TextBox)control;
                        parameters.Add(new SqlParameter("@" + col.Column, (!string.IsNullOrEmpty(txt.Text) ? "%" + txt.Text + "%" : (object)DBNull.Value)));
                    }
                }
                else
                {
                    // With no control, the value is DBNull. The operator parameter is added only
                    // for the types that have one, matching the branches above.
                    parameters.Add(new SqlParameter("@" + col.Column, DBNull.Value));

                    if (col.Type == "Expression"
                        || col.Type == "Decimal"
                        || col.Type == "Date")
                    {
                        parameters.Add(new SqlParameter("@" + col.Column + "oper", DBNull.Value));
                    }
                }
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Obsługuje zdarzenie gdy zmieniano opcje wyszukiwania w zakładce towarów.
        /// </summary>
        private void OnArticlesTabParametersChanged()
        {
            // Does nothing while the tab is being prepared, filled or cleared, because the grid's
            // query and parameters are not valid then.
            if (!m_isArticlesTabPrepared)
            {
                return;
            }

            // Both the parameters and the query are rebuilt, because the number of name words
            // changes both the LIKE clauses and the @NazwaCzesc parameters.
            dgcArticles.SqlParameters = GenerateArticlesParameters();
            string sqlQuery = db.R("Towar.Search.sql");
            sqlQuery = DedicatedColumnsDAO.Instance.PrepareQueryWhereClause(sqlQuery, "Towar");
            dgcArticles.SqlQuery = FillWhereStatement(sqlQuery, "Towar.Nazwa");
            
            // The warehouse column is shown only when searching all warehouses, because otherwise
            // every row comes from the current one.
            if (this.chkArticleAllRepositories.Checked)
            {
                dgcArticles.DataGridSettings.SetColumnVisibility("Magazyn", true);
            }
            else
            {
                dgcArticles.DataGridSettings.SetColumnVisibility("Magazyn", false);
            }
            // The results change, so the grid goes back to the first page.
            dgcArticles.ReloadData(ReloadDataType.LoadFirstPage);
        }
        /// <summary>
        /// Uzupełnia where stement o słowa wprowadzone w filtrze.
        /// </summary>
        private string FillWhereStatement(string query, string columnName)
        {
            // The query must contain the placeholder. Without it the name filter cannot be added,
            // so an ArgumentException is thrown.
            if (!query.Contains("@WHERE_SUBCLAUSE"))
            {
                throw new ArgumentException("SQL Query does not contain @WHERE_SUBCLAUSE string!");
            }

            string[] parts = GetArticleNameParts();

            string whereClause = "";
            for (int i = 0; i < parts.Length; i++)
            {
                // Each word adds "(col LIKE @NazwaCzesci) AND". Two words give "(Towar.Nazwa LIKE
                // @NazwaCzesc0) AND(Towar.Nazwa LIKE @NazwaCzesc1) AND", so the query text after
                // the placeholder must start another condition. No words replace the placeholder
                // with nothing.
                whereClause += "(" + columnName + " LIKE @NazwaCzesc" + i + ") AND";
            }

            return query.Replace("@WHERE_SUBCLAUSE", whereClause);
        }
        /// <summary>
        /// Zwraca niepuste słowa wprowadzone w filtrze nazwy.
        /// </summary>
        private string[] GetArticleNameParts()
        {
            // Splits on spaces, tabs and line breaks and drops empty pieces, so "  a  b " gives
            // ["a","b"] and a blank box gives an empty array.
            return this.txtArticleName.Text
                .Split(new char[] { ' ', '\t', '\r', '\n' })
                .Where(p => !string.IsNullOrEmpty(p))
                .ToArray();
        }
        /// <summary>
        /// Obsługuje zdarzenie wystąpienia wyjątku w gridzie.
        /// </summary>
        private void dgcArticles_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            // Grid exceptions are handled by the form's shared OnSelvaRioException.
            OnSelvaRioException(sender, e);
        }
        /// <summary>
        /// Inicjuje kontrolki na wartości domyślne.
        /// </summary>
        private void btnClearArticles_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads are blocked while the controls are reset. The finally block turns them
                // back on even if a reset step throws.
                this.m_isArticlesTabPrepared = false;

                txtArticleBarcode.Text = txtArticleName.Text = "";
                cmbArticleOperator.SelectedIndex = 0;
                txtArticleState.Text = "0";
                // Value 0 is the group default, the same as set by PrepareArticlesTab, and means
                // no group filter.
                cmbArticleGroup.SelectItemWithValue(0);
                chkArchive.Checked = chkProducts.Checked = chkMinState.Checked = chkMaxState.Checked = chkArticleAllRepositories.Checked = false;
                // After clearing, both goods and services are included again, and the other flags
                // and the dedicated-column filters are off or empty.
                chkServices.Checked = chkArticles.Checked = true;

                ResetDedicatedColumnsControls(pnlDedicatedColumns.Controls);
            }
            finally
            {
                this.m_isArticlesTabPrepared = true;
            }
        }
    }
}
