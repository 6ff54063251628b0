/*
 * Runs the serial-number tab of the search form, and also creates documents from the deliveries
 * and serial-number grids, moves focus between tabs and opens several maintenance dialogs.
 * PrepareSNTab binds the tab's lookups and grid, then sets m_isSNTabPrepared. After that, each
 * filter control's change handler calls OnSNTabParametersChanged. That method rebuilds the
 * SqlParameter array with GetSNParameters and hands the same array to both lormenexSN and dgcSN
 * before searching or reloading. The two document-creation handlers read the selected grid rows,
 * turn them into per-item inputs, create the document and open it in the main form with the
 * DeleteIfCancel flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Accounts;
using magazyn.Forms.Articles;
using magazyn.Forms.Documents;
using magazyn.Forms.PriceLists;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Properties;

namespace magazyn.Forms
{
    public partial class frmSearch : magazyn.Forms.Base.SelvaRioForm
    {
        #region protected

        // Delivery

        private void gtcDeliveries_newDocumentSubItemClick(object sender, EventArgs e)
        {
            // Only a menu item can carry a DocumentType in its Tag, so any other sender is
            // ignored.
            if (!(sender is System.Windows.Forms.ToolStripMenuItem))
                return;

            // Any exception from the DAO, the manager or the dialog ends up as an error box
            // showing ex.Message, so the search form stays usable.
            try
            {
                object tag = (sender as System.Windows.Forms.ToolStripMenuItem).Tag;
                if (tag is DocumentType)
                {
                    DocumentType docType = tag as DocumentType;

                    // The DAO and the manager are both chosen by the type code; the manager is
                    // later cast to WarehouseTransferManager for CreateDocumentForDeliveries.
                    IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType.Type);
                    DocumentManager manager = DocumentManagerFactory.CreateManager(docType.Type);

                    // Only warehouse-transfer types go on; any other type shows a warning with the
                    // type's name and nothing is created.
                    if (!DocHlpr.IsWarehouseTransferType(docType.Type))
                    {
                        MsgBox.ShowWarning("Nieobsługiwany typ dokumentu: " + DocumentTypeManager.Instance[docType.Type].Name);
                        return;
                    }

                    // The ID list drives the loop below, and the data table from the same
                    // selection is used to look up per-row column values.
                    List<int> idElementuPZs = dgcDeliveries.GetSelectedRowsIDsInt();
                    DataTable dtElementyPZ = dgcDeliveries.GetSelectedData();
                    // The dialog picks one of three amount sources: the full stock of each item, a
                    // value from a chosen column of the selected rows, or a single fixed amount.
                    frmDocumentAmountSelect frmAmount = new frmDocumentAmountSelect(docType.Type, dtElementyPZ);
                    if (frmAmount.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // Maps each delivery item ID to the quantity to transfer; Dictionary.Add
                    // throws on a repeated ID, and that exception is reported by the catch below.
                    Dictionary<int, decimal> dict = new Dictionary<int, decimal>();
                    foreach (int idElementuPZ in idElementuPZs)
                    {
                        // Stock still left from this delivery item at the current time; it is the
                        // upper bound for the amount.
                        decimal stockMax = ArticlesHelper.Instance.OnStockFormDelivery(idElementuPZ, DateTime.Now);
                        decimal amount = 0M;

                        if (frmAmount.IsStockAmount)
                        {
                            amount = stockMax;
                        }
                        else if (frmAmount.IsColumnAmount)
                        {
                            // Linear scan for the row with the same IDElementuPZ; an empty or
                            // unparsable cell in the chosen column gives 0.
                            foreach (DataRow row in dtElementyPZ.Rows)
                            {
                                if (idElementuPZ == (int)row["IDElementuPZ"])
                                {
                                    if (!decimal.TryParse(row[frmAmount.Column.ColumnName].ToString(), out amount))
                                    {
                                        amount = 0M;
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            amount = frmAmount.Amount;
                        }
                        // The amount is capped by stock: a column value of 12 with 8 on stock
                        // stores 8, while a fixed amount of 5 with 8 on stock stores 5.
                        dict.Add(idElementuPZ, amount > stockMax ? stockMax : amount);
                    }

                    int idDoc = (manager as WarehouseTransferManager).CreateDocumentForDeliveries(dict);
                    // A result of -1 means no document was created, so nothing is opened or
                    // reported.
                    if (idDoc != -1)
                    {
                        // Items that need serial numbers are added with quantity 0, so the user is
                        // told to edit the document; @1 is replaced by the document number.
                        if (((DocumentDAO)dao).ContainsItemsThatRequireSN(idDoc))
                        {
                            MsgBox.ShowInfo("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.", new object[] { dao.GetNumber(idDoc) });
                        }

                        Program.g_FormaGlowna.OtworzDokument(idDoc, docType.Type, magazyn.frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", new object[] { ex.Message });
            }
        }

        /// <summary>
        /// Does nothing until PrepareSNTab has finished, so filter events raised before the tab is
        /// prepared run no query.
        /// </summary>
        private void OnSNTabParametersChanged()
        {
            if (!m_isSNTabPrepared)
                return;

            SqlParameter[] sqlParams = GetSNParameters();
            // The lookup and the grid get the same array so both query with identical filters.
            lormenexSN.SqlParameters = sqlParams;
            dgcSN.SqlParameters = sqlParams;

            // Before the grid is bound, the search runs through lormenexSN; after that, the grid
            // reloads in place and keeps its page and selection.
            if (!dgcSN.IsBinded)
            {
                lormenexSN.DoFindText();
            }
            else
            {
                dgcSN.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Every value is read from the current state of the tab's controls and from settings, so
        /// the result changes whenever a filter changes.
        /// </summary>
        private SqlParameter[] GetSNParameters()
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            int id = this.lormenexSNItem.SelectedID;
            string name = ArticlesDAO.Instance.GetArticleName(id);
            string barcode = ArticlesDAO.Instance.GetBarcode(id);
            // A missing barcode becomes an empty string, so @ArticleCode always gets a string
            // value.
            if (barcode == null)
                barcode = "";

            parameters.Add(new SqlParameter("@ArticleID", SqlUtils.NullableLORMENEX(id)));
            parameters.Add(new SqlParameter("@ArticleName", name));
            parameters.Add(new SqlParameter("@ArticleCode", barcode));
            parameters.Add(new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexSNAccount.SelectedID)));
            parameters.Add(new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));

            string group = null;
            // A group name is looked up only for a positive combo value; zero or anything
            // non-numeric leaves group null, which goes to SqlUtils.Nullable.
            if (db.ToInt0(cmbSNGroup.SelectedValue) > 0)
            {
                group = ItemGroupsDAO.Instance.GetGroupName(db.ToInt0(cmbSNGroup.SelectedValue));
            }
            parameters.Add(new SqlParameter("@ItemGroup", SqlUtils.Nullable(group)));
            parameters.Add(new SqlParameter("@DocID", SqlUtils.NullableLORMENEX(lormenexSNDoc.SelectedID)));
            parameters.Add(new SqlParameter("@OnStock", chkOnStock.Checked));
            parameters.Add(new SqlParameter("@AllWarehouses", this.chkSNAllWarehouse.Checked));
            // Passed as 1 or 0; the label printing below substitutes the same setting into its SQL
            // text.
            parameters.Add(new SqlParameter("@IsGlobalUniqieness", Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Global ? 1 : 0));

            return parameters.ToArray();
        }

        /// <summary>
        /// Must run before the filter handlers have any effect; the document, article and group
        /// lookups are all bound with the current warehouse ID.
        /// </summary>
        private void PrepareSNTab()
        {
            // Bindowanie i ustawianie kontrolek na SN 
            lormenexSNDoc.BindFromFile("RuchMagazynowy.DostawySN.sql", "IDRuchuMagazynowego", "Dostawa", new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
            lormenexSNItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexSNAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
            db.BindComboAll(cmbSNGroup, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            // Registers a dependency query for the current warehouse with the grid's database
            // watcher list.
            dgcSN.DatabaseWatcherDataList.Add(new DatabaseWatcherData(db.R("SerialNumbers.DependencySelect.sql"),
                                                                           new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id)));

            // The ID column is always hidden; the series and location columns are hidden when
            // their settings are off.
            dgcSN.HideColumn("IDRuchuMagazynowego");

            if (!Ustawienia.Serie) dgcSN.HideColumn("Numer serii");

            if (!Ustawienia.WarehouseLocations)
            {
                dgcSN.HideColumn("Kod lokalizacji dostawy");
                dgcSN.HideColumn("Nazwa lokalizacji dostawy");
            }

            // The update button is hidden when no dedicated columns exist for the SerialNumbersDC
            // table.
            if (!DedicatedColumnsDAO.Instance.ExistForTable("SerialNumbersDC"))
                this.btnUpdateSN.Visible = false;
            // Binds the main search with parameters built from the controls as they are now, keyed
            // by IDSerialNumber.
            lormenexSN.BindFromFile("SerialNumbers.Search.sql", "IDSerialNumber", "Numer seryjny", GetSNParameters());

            // Fills the create-document drop-down; a click on any of its items goes to
            // newDocumentForSNSubItem_Click.
            DocHlpr.FillCreateDocumentDropDownMenuForSerialNumbers(this.btnCreateDocForSerialNumbers, new DocHlpr.MenuItemClickedDelegate(newDocumentForSNSubItem_Click));

            // Set last so that OnSNTabParametersChanged stays a no-op until every control above is
            // bound.
            m_isSNTabPrepared = true;
        }

        /// <summary>
        /// This and the following filter handlers only re-run the search through
        /// OnSNTabParametersChanged.
        /// </summary>
        private void lormenexSNItem_SelectedItemChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void lormenexSNAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void lormenexSNDoc_SelectedItemChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void lormenexSNLocation_SelectedItemChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void txtSNSeries_TextChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void cmbSNGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void chkOnStock_CheckedChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void chkSNAllWarehouse_CheckedChanged(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void gtSN_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            Dictionary<string, object> row = dgcSN.GetFirstSelectedRow();
            // The document is found by its name from the first-receipt column; a missing column, a
            // null row or a lookup result of -1 opens nothing.
            if (row != null && row.ContainsKey("Nr pierwszego przyjęcia"))
            {
                string docName = (string)row["Nr pierwszego przyjęcia"];
                int idDoc = new DocumentDAO().FindDocumentByName(docName);
                if (idDoc != -1)
                {
                    Program.g_FormaGlowna.OtworzDokument(idDoc);
                }
            }
        }

        private void btnSNRefresh_Click(object sender, EventArgs e)
        {
            OnSNTabParametersChanged();
        }

        private void tsbSNLabels_Click(object sender, EventArgs e)
        {
            // Label printing needs a bound grid and at least one selected row; with no selection
            // the user gets a prompt instead.
            if (!dgcSN.IsBinded)
                return;

            List<object> ids = dgcSN.GetSelectedRowsIDs();
            if (ids == null || ids.Count == 0)
            {
                MsgBox.ShowInfo("Zaznacz towary dla których chcesz wydrukować etykiety");
                return;
            }
            // The selected IDs, the warehouse ID and the uniqueness flag are written into the
            // template as text, not passed as SQL parameters.
            string sqlParamId = ListHelper.ToString(ids);
            string sql = db.R("Szablony.13.NumerySeryjne2.sql").Replace("@WHERE_ID", sqlParamId).
                                                                    Replace("@WarehouseID", Magazyny.AktualnyMagazyn.Id.ToString()).
                                                                    Replace("@IsGlobalUniqieness", SqlUtils.ToSQLString(Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Global));
                                                                    
            // The printed order follows the grid's current sort column and direction.
            sql = db.InjectOrderBy(sql, dgcSN.SortedColumn, dgcSN.SortAscending);
            using (frmWydrukEtykiet frmEtykiety = new frmWydrukEtykiet(13, sql))
                frmEtykiety.ShowDialog();
        }

        private void gtSN_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Editing runs only when serial numbers are enabled, the grid is bound and a row is
            // selected.
            if (!Ustawienia.NumerySeryjne || !dgcSN.IsBinded)
                return;
            int idSN = dgcSN.GetSelectedRowID();
            if (idSN == -1)
                return;
            // Two lookups by serial ID fetch the article ID and the number; -1 or an empty number
            // stops the edit.
            int idArt = db.SqlIntQ("select e.IDTowaru from serialnumbers s inner join elementruchumagazynowego e on e.IDElementuRuchuMagazynowego = s.IDElementuRuchuMagazynowego where IDSerialNumber = @ID", new SqlParameter("@ID", idSN));
            if (idArt == -1)
                return;
            string number = db.SqlStringQ("select Number from serialnumbers s inner join elementruchumagazynowego e on e.IDElementuRuchuMagazynowego = s.IDElementuRuchuMagazynowego where IDSerialNumber = @ID", new SqlParameter("@ID", idSN));
            if (number == "")
                return;

            frmSerialNumberEdit frm = new frmSerialNumberEdit(number, idArt);
            frm.ShowDialog(this);
            // The grid reloads after the dialog closes, whatever the dialog's result.
            dgcSN.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void dgcSN_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }


        private void btnCreateDocForSerialNumbers_DropDownOpening(object sender, EventArgs e)
        {

        }

        private void newDocumentForSNSubItem_Click(object sender, EventArgs e)
        {

            if (!(sender is System.Windows.Forms.ToolStripMenuItem))
                return;

            try
            {
                object tag = (sender as System.Windows.Forms.ToolStripMenuItem).Tag;
                if (tag is DocumentType)
                {
                    DocumentType docType = tag as DocumentType;

                    List<object> selectedIds = dgcSN.GetSelectedRowsIDs();

                    // An empty selection does nothing; each selected ID is read back from the
                    // database below.
                    if (selectedIds.Count == 0)
                        return;
                    
                    List<ComboItem> numberArticleList = new List<ComboItem>();

                    
                    foreach (int idElementuRuchu in selectedIds)
                    {
                        // A serial ID with no matching row is skipped, so the list can be shorter
                        // than the selection.
                        using (dbReader dr = new dbReader("SerialNumbers.NumberAndItemForID.sql", new SqlParameter("@ID", idElementuRuchu)))
                            if (dr.Read())
                            {
                                // Each ComboItem pairs the serial number text with its article ID,
                                // which DocHlpr.CreateDocumentForSerialNumbers takes as input.
                                ComboItem item = new ComboItem(dr.Column("Number"), dr.ColumnInt("IDTowaru"));
                                numberArticleList.Add(item);
                            }

                    }

                    int idDoc = DocHlpr.CreateDocumentForSerialNumbers(docType.Type, numberArticleList);
                    // A result of -1 means no document was created, and nothing is opened.
                    if (idDoc != -1)
                    {
                        Program.g_FormaGlowna.OtworzDokument(idDoc, docType.Type, magazyn.frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                } 
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", new object[] { ex.Message });
            }
        }
        #endregion

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFocusOnFirstControlInTab();
        }

        /// <summary>
        /// Moves focus to the main search control of whichever of the five tabs is selected; any
        /// other tab leaves focus unchanged.
        /// </summary>
        private void SetFocusOnFirstControlInTab()
        {
            if (this.tabControl.SelectedTab == this.tabArticles)
            {
                txtArticleName.Focus();
            }
            else if (this.tabControl.SelectedTab == this.tabDocuments)
            {
                lormenexDocumentText.Focus();
            }
            else if (this.tabControl.SelectedTab == this.tabSN)
            {
                lormenexSN.Focus();
            }
            else if (this.tabControl.SelectedTab == this.tabDeliveries)
            {
                lormenexDeliveries.Focus();
            }
            else if (this.tabControl.SelectedTab == this.tabContractors)
            {
                lormenexContractorsText.Focus();
            }
        }

        private void frmSearch_Shown(object sender, EventArgs e)
        {
            SetFocusOnFirstControlInTab();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Program.g_FormaGlowna.OtworzFormeMDI(new frmImportArticlesWizard());
        }

        /// <summary>
        /// Handles only SQL Server deadlock errors (number 1205) on the documents grid; every other
        /// exception is left as it is.
        /// </summary>
        private void dgcDocuments_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            if (e.Exception == null)
                return;

            // obsłuż deadlock
            if (e.Exception is SqlException && ((e.Exception as SqlException).Number == 1205) && !m_documentsReloadOnDeadlock)
            {
                // A short pause on the UI thread before the documents are reloaded, keeping the
                // current page and selection.
                Thread.Sleep(100);
                ReloadDocumentsAfterDeadlock(ReloadDataType.LeaveCurrentPageWithSelection);
                // Serverd is set only on this retry path.
                e.Serverd = true;
            }

        }

        private void chkHide_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility is toggled on each change rather than copied from Checked, while the icon
            // follows Checked.
            pnlDedicatedColumns.Visible = !pnlDedicatedColumns.Visible;
            if (chkHide.Checked)
                chkHide.Image = Resources.minus;
            else
                chkHide.Image = Resources.plus;
        }

        private void btnUpdateSN_Click(object sender, EventArgs e)
        {
            frmUpdateSerials frm = new frmUpdateSerials();
            frm.ShowDialog(this);

            // Reloads only a bound grid and drops the current selection.
            if (dgcSN.IsBinded)
                dgcSN.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void btnAccountChange_Click(object sender, EventArgs e)
        {
            if (!dgcContractors.IsBinded)
                return;

            // Every row ID in the contractors grid goes to the wizard, not just the selected rows;
            // the grid reloads only when the wizard returns OK.
            var ids = this.dgcContractors.FetchAllRowsIDs();

            frmUpdateAccountsWizard frm = new frmUpdateAccountsWizard(ids);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgcContractors.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components container, if any, before the base form disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
