/*
 * Backs the articles, documents and contractors tabs of the search form. Every article filter
 * control and the refresh button route into OnArticlesTabParametersChanged, and the article
 * toolbar handlers act on the selected grid rows through ArticlesDAO, then reload the grid or open
 * editor forms. The documents tab is set up once by PrepareDocumentsTab, which sets
 * m_isDocumentsTabPrepared last. Until then OnDocumentsTabParametersChanged ignores filter events;
 * after that, each change rebuilds the SQL parameters with GenerateDocumentsParameters and pushes
 * them to both the hint text box and the grid. PrepareContractorsTab binds the contractors grid
 * the same way and sets its own prepared flag.
 */
namespace magazyn.Forms {
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;

    using magazyn.Commons.Utils;
    using magazyn.DynamicGrid.UI.Controls;
    using magazyn.Forms.Articles;
    using magazyn.HintTextBoxNS;
    using magazyn.Logika;
    using magazyn.Logika.Accelerators;
    using magazyn.Logika.DAO;
    using magazyn.Logika.DAO.Documents;
    using magazyn.Logika.DbUtils;
    using magazyn.Logika.Exceptions;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Model.Documents;
    using magazyn.Logika.Modules;

    public partial class frmSearch : magazyn.Forms.Base.SelvaRioForm {
        /// <summary>
        /// Walks the control tree depth first, handling a control's children before the control
        /// itself, so nested panels are reset too. Text boxes are emptied, check boxes go to their
        /// third (indeterminate) state, date pickers go to the current time and combo boxes lose
        /// their selection. Controls of any other type are left as they are.
        /// </summary>
        private void ResetDedicatedColumnsControls(Control.ControlCollection controlCollection) {
            foreach (Control ctrl in controlCollection) {
                if (ctrl.Controls.Count > 0) {
                    ResetDedicatedColumnsControls(ctrl.Controls);
                }

                if (ctrl is TextBox) {
                    (ctrl as TextBox).Text = "";
                }
                if (ctrl is CheckBox) {
                    (ctrl as CheckBox).CheckState = CheckState.Indeterminate;
                }
                if (ctrl is DateTimePicker) {
                    (ctrl as DateTimePicker).Value = DateTime.Now;
                }
                if (ctrl is ComboBox) {
                    (ctrl as ComboBox).SelectedIndex = -1;
                }
            }
        }

        #region Articles

        /// <summary>
        /// This and the following article filter handlers all call the same method, so any change
        /// to a filter on this tab re-runs the article search.
        /// </summary>
        private void chkProducts_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void txtArticleBarcode_TextChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void chkArticleAllRepositories_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void chkMinState_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void chkMaxState_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void chkArchive_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void chkServices_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void chkArticles_CheckedChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void cmbArticleGroup_SelectedValueChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void txtArticleState_TextChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void cmbOperator_SelectedValueChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        /// <summary>
        /// The refresh button takes the same path as a filter change rather than reloading the grid
        /// directly.
        /// </summary>
        private void btnRrefreshArticles_Click(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        private void txtArticleName_TextChanged(object sender, EventArgs e) {
            OnArticlesTabParametersChanged();
        }

        /// <summary>
        /// Opens an empty article editor. When the form is hosted in a frmMain MDI parent, the
        /// editor opens through that parent; otherwise it is shown modally. The grid is not
        /// reloaded here.
        /// </summary>
        private void toolBarArticles_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
            var form = new frmEdycjaTowaru();
            if (this.MdiParent != null && this.MdiParent is frmMain) {
                var mdiParentForm = this.MdiParent as frmMain;
                mdiParentForm.OtworzFormeElementowMagazynowych(form);
            } else {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Does nothing while the grid has no data bound.
        /// </summary>
        private void toolBarArticles_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
            if (!this.dgcArticles.IsBinded)
                return;

            // One confirmation covers the whole selection; later questions and errors are asked
            // per article.
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone towary?") == DialogResult.Yes) {
                foreach (var itemID in e.SelectedRowsIDs) {
                    // Selected IDs that are not boxed ints are skipped without any message.
                    if (itemID is int) {
                        var id = (int)itemID;

                        var deleteLibrary = false;
                        // Any result other than -1 counts as an assigned material library, and the
                        // user decides per article whether to delete it along with the article.
                        if (ArticlesDAO.Instance.GetMaterialLibID(id) != -1) {
                            deleteLibrary = MsgBox.ShowQuestion("Towar @1 ma przypisaną bibliotekę surowców. Czy ją również chcesz usunąć?", art.Name(id)) == DialogResult.Yes;
                        }
                        // When the delete fails, the message names the documents that use the
                        // article if there are any, and falls back to a generic dependency message
                        // otherwise.
                        if (!ArticlesDAO.Instance.Delete((int)itemID, true, deleteLibrary)) {
                            var documents = ArticlesDAO.Instance.GetDocumentNamesForArticle((int)itemID);

                            if (documents.Count > 0) {
                                MsgBox.ShowError("Nie można usunąć towaru, gdyż został on wykorzystany na dokumentach: @1", ListHelper.ToString(documents));
                            } else {
                                MsgBox.ShowError("Nie można usunąć towaru, ze względu na zależności w bazie. np. towar jest używany na dokumentach magazynowych.");
                            }
                        }
                    }
                }

                // Reloads only once, after every selected article has been processed, keeping the
                // current page and selection.
                this.dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void toolBarArticles_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
            if (!this.dgcArticles.IsBinded)
                return;

            // A negative ID means no row is selected, so no editor is opened.
            if (e.SelectedRowID < 0) {
                return;
            }

            var form = new frmEdycjaTowaru(e.SelectedRowID);
            if (this.MdiParent != null && this.MdiParent is frmMain) {
                var mdiParentForm = this.MdiParent as frmMain;
                mdiParentForm.OtworzFormeElementowMagazynowych(form);
            } else {
                form.ShowDialog();
            }
        }

        private void toolBarArticles_BtnHistoryClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
            if (!this.dgcArticles.IsBinded)
                return;

            if (e.SelectedRowID < 0) {
                return;
            }

            // Opens the article history for the selected row, in the MDI parent when it is frmMain
            // and modally otherwise, the same way as the editor.
            var form = new magazyn.Forms.Articles.frmArticlesHistory(e.SelectedRowID);
            if (this.MdiParent != null && this.MdiParent is frmMain) {
                var mdiParentForm = this.MdiParent as frmMain;
                mdiParentForm.OtworzFormeElementowMagazynowych(form);
            } else {
                form.ShowDialog();
            }
        }

        private void toolBarArticles_BtnChangeClicked(object sender, EventArgs e) {
            if (!this.dgcArticles.IsBinded)
                return;

            // The wizard receives the IDs of every row in the grid's result, not only the selected
            // ones. The grid is reloaded only when the wizard ends with OK.
            var wizard = new frmUpdateArticlesWizard(this.dgcArticles.FetchAllRowsIDs());
            if (wizard.ShowDialog() == DialogResult.OK) {
                this.dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void toolBarArticles_BtnLabelsEditorClick(object sender, EventArgs e) {
            if (!this.dgcArticles.IsBinded)
                return;

            // Label printing needs at least one selected row; a null or empty selection only shows
            // a hint.
            List<object> selectedRows = this.dgcArticles.GetSelectedRowsIDs();
            if (selectedRows == null || selectedRows.Count == 0) {
                MsgBox.ShowInfo("Zaznacz towary dla których chcesz wydrukować etykiety");
                return;
            }

            // The template's @WHERE_ID placeholder is replaced by the selected IDs as text. The
            // grid's current sort is then injected into the query, so labels come out in the order
            // the grid shows.
            var q = db.R("Szablony.1.Towary.sql").Replace("@WHERE_ID", ListHelper.ToString(selectedRows));
            q = db.InjectOrderBy(q, this.dgcArticles.SortedColumn, this.dgcArticles.SortAscending);

            // The label form is disposed when its dialog closes.
            using (var form = new frmWydrukEtykiet(1, q)) {
                form.ShowDialog();
            }
        }

        private void btnCopyArticle_Click(object sender, EventArgs e) {
            try {
                var list = dgcArticles.GetSelectedRowsIDs();

                // Copying only happens when exactly one row is selected; any other count does
                // nothing.
                if (list.Count == 1) {
                    var id = (int)list[0];
                    // The material library is copied by default, and the user is asked only for
                    // products that have a library assigned.
                    var copyMaterialLibrary = true;
                    if (art.IsProduct(id) && ArticlesDAO.Instance.GetMaterialLibID(id) != -1) {
                        copyMaterialLibrary = MsgBox.ShowQuestion("Czy skopiować również bibliotekę surowców?") == DialogResult.Yes;
                    }
                    // The copy is written to the database before the editor opens, so the editor
                    // works on a real record flagged to act like a new one.
                    var newID = ArticlesDAO.Instance.CreateCopy(id, copyMaterialLibrary);

                    var f = new frmEdycjaTowaru(newID) { ActLikeNew = true, VerifyItemUniqueness = true };
                    if (f.ShowDialog(this) == DialogResult.OK) {
                        dgcArticles.SelectRowWithID(newID);
                    } else {
                        // Cancelling the editor deletes the copy, so an abandoned copy leaves no
                        // article behind.
                        ArticlesDAO.Instance.Delete(newID);
                    }
                }
            } catch (Exception ex) {
                // Any failure in the copy, the editor or the cleanup ends here with the
                // exception's message.
                MsgBox.ShowError(ex, "Kopiowanie towaru nie powiodło się: @1", ex.Message);
            }
        }

        private void btnItemComponents_Click(object sender, EventArgs e) {
            var list = dgcArticles.GetSelectedRowsIDs();

            // Works on exactly one selected article. Articles that require serial numbers are
            // refused before the components form opens.
            if (list.Count == 1) {
                var id = (int)list[0];
                if (SerialNumbersDAO.Instance.RequireSerials(id)) {
                    MsgBox.ShowWarning("Towary obsługujące numery seryjne, nie mogą jednocześnie obsługiwać składowych towarów.");
                    return;
                }
                var frm = new frmComposedItems(id);
                // Opens through the global main form rather than this form's MDI parent.
                Program.g_FormaGlowna.OtworzFormeMDI(frm);
            }
        }

        private void toolBarArticles_newDocumentSubItemClick(object sender, EventArgs e) {
            // Only a menu item whose Tag holds a DocumentType creates a document; any other sender
            // or tag is ignored.
            if (!(sender is ToolStripMenuItem)) {
                return;
            }

            try {
                object tag = (sender as ToolStripMenuItem).Tag;

                if (tag is DocumentType) {
                    var docType = tag as DocumentType;

                    // The DAO is created up front because it is needed after saving, for the
                    // serial number check and the document number.
                    var docDAO = DocumentDAOFactory.CreateDAO(docType.Type);
                    var ids = new List<int>();

                    foreach (object row in dgcArticles.GetSelectedRowsIDs()) {
                        // Selected IDs are cast straight to int; a non-int ID throws and is
                        // reported by the catch below.
                        ids.Add((int)row);
                    }

                    var savedDocumentID = DocHlpr.CreateDocumentForItems(
                        docType.Type,
                        ids,
                        dgcArticles.GetSelectedData()
                    );

                    // -1 means no document was saved, so nothing is opened.
                    if (savedDocumentID != -1) {
                        // For warehouse transfers, items that need serial numbers were added with
                        // quantity 0, and the user is told which document to edit to supply them.
                        if (DocHlpr.IsWarehouseTransferType(docType.Type) &&
                            (docDAO as DocumentDAO).ContainsItemsThatRequireSN(savedDocumentID)
                        ) {
                            MsgBox.ShowInfo("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.", docDAO.GetNumber(savedDocumentID));
                        }

                        // The new document is opened with DeleteIfCancel, so cancelling the editor
                        // discards the generated document.
                        Program.g_FormaGlowna.OtworzDokument(savedDocumentID, docType.Type, frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }
            } catch (Exception ex) {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

        private void btnJoinItems_Click(object sender, EventArgs e) {
            var selectedIDs = dgcArticles.GetSelectedRowsIDsInt();

            // Joining needs at least two selected articles; with fewer, the button does nothing.
            if (selectedIDs.Count < 2) {
                return;
            }

            string wrongValueColumnName;
            List<string> warnings;

            // CanJoinItems separates blocking differences, which stop the join and name one
            // column, from warnings, which list columns the user may accept.
            if (!ArticlesDAO.Instance.CanJoinItems(selectedIDs, out wrongValueColumnName, out warnings)) {
                MsgBox.ShowWarning("Nie można połączyć towarów. Zaznaczone towary mają różne wartości w kolumnie @1", wrongValueColumnName);
                return;
            }

            if (warnings.Count > 0) {
                if (MsgBox.ShowQuestion("Zaznaczone towary mają różne wartości w kolumnach: @1. Czy na pewno chcesz kontynuować?", ListHelper.ToString(warnings)) != DialogResult.Yes) {
                    return;
                }
            }

            // The first article that needs serial numbers (checked only when serial numbers are
            // enabled) or is archived stops the whole join. Articles before it are not changed.
            foreach (var itemID in selectedIDs) {
                if (Ustawienia.NumerySeryjne && SerialNumbersDAO.Instance.RequireSerials(itemID)) {
                    MsgBox.ShowWarning("Nie można łączyć towarów obsługujących numery seryjne: @1", ArticlesDAO.Instance.GetArticleName(itemID));
                    return;
                }

                if (ArticlesDAO.Instance.IsArchive(itemID)) {
                    MsgBox.ShowWarning("Łączyć można tylko niearchiwalne towary.");
                    return;
                }
            }

            var f = new frmJoinItems(selectedIDs);
            if (f.ShowDialog(this) == DialogResult.OK) {
                // After a successful join, the grid selects the destination article reported by
                // the join form.
                dgcArticles.SelectRowWithID(f.DstItem);
            }
        }

        #endregion Articles

        #region Documents

        /// <summary>
        /// Runs once per form to set up the documents tab. It sets m_isDocumentsTabPrepared only at
        /// the very end, so filter events raised during setup return early.
        /// </summary>
        private void PrepareDocumentsTab() {
            lormenexDocumentText.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
            lormenexDocumentText.UserID = Ustawienia.IdUzytkownika;
            // Linking the text box to the grid makes its search drive the grid. With an empty
            // text, everything is shown.
            lormenexDocumentText.DynamicGrid = this.dgcDocuments;
            lormenexDocumentText.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowAll;
            lormenexDocumentText.TextChanged += new EventHandler(lormenexDocumentText_TextChanged);

            // The same price-visibility setting both hides the document value column and, further
            // down, controls whether that column gets a total.
            dgcDocuments.HideColumn("IDKontrahenta");
            if (!Ustawienia._WidocznoscCen()) {
                dgcDocuments.HideColumn("Wartość dokumentu");
            }

            // The search SQL's @AvailableDocumentTypes placeholder is filled with the document
            // types DocHlpr reports as available before the text box is bound.
            string docTypes = db.R("RuchMagazynowy.Search.sql");
            var availableTypesStr = DocHlpr.PrepareAvailableDocumentsParameter();
            docTypes = docTypes.Replace("@AvailableDocumentTypes", availableTypesStr);

            lormenexDocumentText.Bind(docTypes, "ID", "Numer Dokumentu");
            dgcDocuments.HiddenColumnsThreshold = 6;
            // Multi-select is allowed only when the form is not being used to pick an item, and
            // double-click editing follows the same rule.
            dgcDocuments.MultiSelect = m_selectMode == SearchFormSelectModes.None;
            if (Ustawienia._WidocznoscCen()) {
                dgcDocuments.AddSummedColumn("Wartość dokumentu", T.R("Suma wartości dokumentów:"));
            }
            // Sorts by date descending, so the newest documents come first.
            dgcDocuments.SortedColumn = "Data";
            dgcDocuments.SortAscending = false;

            // The dependency query registered for the grid is scoped to the current warehouse
            // through @MagID.
            dgcDocuments.DatabaseWatcherDataList.Add(
                new DatabaseWatcherData(db.R("RuchMagazynowy.DependencySelect.sql"),
                    new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id)
                )
            );

            // The article and contractor pickers use their own decrypted connection strings and
            // run in combo box mode. Only the article query is given the current warehouse ID.
            this.lormenexDocumentWithArticle.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
            this.lormenexDocumentWithArticle.UserID = Ustawienia.IdUzytkownika;
            this.lormenexDocumentWithArticle.HintTextBoxMode = HintTextBoxModes.ComboBox;

            this.lormenexDocumentWithArticle.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            this.lormenexDocumentForContractor.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
            this.lormenexDocumentForContractor.UserID = Ustawienia.IdUzytkownika;
            this.lormenexDocumentForContractor.HintTextBoxMode = HintTextBoxModes.ComboBox;
            this.lormenexDocumentForContractor.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            // The type combo is bound, adjusted by ModuleManager, and set to the item with value
            // 0. Parameters are then generated explicitly, because the prepared flag is still
            // false and the combo's change event did nothing.
            db.BindComboT(cmbDocumentType, "RodzajuRuchuMagazynowego.ComboNull.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            ModuleManager.SetUpDocumentsComboBox(cmbDocumentType);
            ComboHelper.SelectItemWithValue(cmbDocumentType, 0);
            lormenexDocumentText.SqlParameters = GenerateDocumentsParameters();

            db.BindComboAll(cmbDocCompanyAccount, "Kontrahent.SelectCompanyAccounts.sql", "IDKontrahenta", "NazwaKonta", T.R("Wszystkie konta"));

            toolBarDocuments.EditOnDblClick = (m_selectMode == SearchFormSelectModes.None);

            // In document selection mode, the combo is preselected with the requested default
            // type. Parameters are rebuilt because the selected type has changed.
            if (m_selectMode == SearchFormSelectModes.Documents) {
                // find and select matching document type
                foreach (ComboItem item in cmbDocumentType.Items) {
                    if (item.Value == (int)m_defaultDocumentType) {
                        cmbDocumentType.SelectedItem = item;
                        break;
                    }
                }
                lormenexDocumentText.SqlParameters = GenerateDocumentsParameters();
            }

            // The series filter is shown only when series are enabled, and the panel grows by the
            // text box height to make room for it.
            lblSeries.Visible = txtSeries.Visible = Ustawienia.Serie;
            if (Ustawienia.Serie) {
                pnlDocuments.Height += txtSeries.Height;
            }

            m_isDocumentsTabPrepared = true;
        }

        /// <summary>
        /// Builds a fresh parameter array from the current filter controls on every call. Pickers
        /// with no selection report int.MinValue, which is sent as 0.
        /// </summary>
        private SqlParameter[] GenerateDocumentsParameters() {
            var sqlParams = new List<SqlParameter>();

            int idKontrahenta = 0;
            if (lormenexDocumentForContractor.SelectedID != int.MinValue) {
                idKontrahenta = lormenexDocumentForContractor.SelectedID;
            }

            int idTowaru = 0;
            if (lormenexDocumentWithArticle.SelectedID != int.MinValue) {
                idTowaru = lormenexDocumentWithArticle.SelectedID;
            }

            // Non-empty notes and barcodes are wrapped for a LIKE match (for example "abc" becomes
            // "%abc%"). Empty text is sent as DBNull.
            sqlParams.Add(new SqlParameter("@Uwagi", txtDocumentNotes.Text != "" ? "%" + txtDocumentNotes.Text + "%" : (object)DBNull.Value));
            sqlParams.Add(new SqlParameter("@KodKreskowy", txtDocumentBarcode.Text != "" ? "%" + txtDocumentBarcode.Text + "%" : (object)DBNull.Value));
            sqlParams.Add(new SqlParameter("@IDKontrahenta", idKontrahenta));
            sqlParams.Add(new SqlParameter("@IDTowaru", idTowaru));
            // Name, barcode and unit are looked up for the article ID even when it is 0, and each
            // result goes through SqlUtils.Nullable before it is sent.
            sqlParams.Add(new SqlParameter("@ItemName", SqlUtils.Nullable(ArticlesDAO.Instance.GetArticleName(idTowaru))));
            sqlParams.Add(new SqlParameter("@ItemCode", SqlUtils.Nullable(ArticlesDAO.Instance.GetBarcode(idTowaru))));
            sqlParams.Add(new SqlParameter("@ItemUnit", SqlUtils.Nullable(ArticlesDAO.Instance.GetArticleUnitID(idTowaru))));
            // With no document type selected, 0 is sent.
            sqlParams.Add(new SqlParameter("@IDRodzajuRuchuMagazynowego", this.cmbDocumentType.SelectedItem == null ? 0 : (this.cmbDocumentType.SelectedItem as ComboItem).Value));
            sqlParams.Add(new SqlParameter("@IDCompany", ComboHelper.GetSelectedValueInt(this.cmbDocCompanyAccount)));
            // The all-warehouses checkbox is sent as 1 or 0, while the year and month checkboxes
            // are sent as booleans.
            sqlParams.Add(new SqlParameter("@Wszedzie", Convert.ToInt32(this.chkDocumentAllRepositories.Checked)));
            sqlParams.Add(new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            sqlParams.Add(new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            sqlParams.Add(new SqlParameter("@ThisYear", this.chkDocCurrentYear.Checked));
            sqlParams.Add(new SqlParameter("@ThisMonth", this.chkDocCurrentMonth.Checked));
            sqlParams.Add(new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));
            // Series uses Str.IsEmpty instead of comparing with "", but is otherwise wrapped like
            // notes.
            sqlParams.Add(new SqlParameter("@Series", !Str.IsEmpty(txtSeries.Text) ? "%" + txtSeries.Text + "%" : (object)DBNull.Value));

            // Global parameters are appended after the tab's own parameters.
            sqlParams.AddRange(db.GetGlobalSqlParams());

            return sqlParams.ToArray();
        }

        private void OnDocumentsTabParametersChanged() {
            OnDocumentsTabParametersChanged(true);
        }

        /// <summary>
        /// Ignored until the tab is prepared. The same array is given to the text box and the grid
        /// so both search with identical filters.
        /// </summary>
        private void OnDocumentsTabParametersChanged(bool reload) {
            if (!m_isDocumentsTabPrepared)
                return;

            var sqlParams = GenerateDocumentsParameters();
            lormenexDocumentText.SqlParameters = sqlParams;
            dgcDocuments.SqlParameters = sqlParams;

            // A bound grid reloads from its first page. Otherwise the text box runs its own
            // search, which fills the grid.
            if (reload) {
                if (dgcDocuments.IsBinded)
                    ReloadDocuments(ReloadDataType.LoadFirstPage);
                else
                    lormenexDocumentText.DoFindText();
            }
        }

        private void ReloadDocuments(ReloadDataType reloadType) {
            // Clears the deadlock flag, so an ordinary reload is not recorded as a retry.
            m_documentsReloadOnDeadlock = false;
            dgcDocuments.ReloadData(reloadType);
        }

        private void ReloadDocumentsAfterDeadlock(ReloadDataType reloadType) {
            // Sets the flag before reloading, so the reload is recorded as a retry after a
            // deadlock.
            m_documentsReloadOnDeadlock = true;
            dgcDocuments.ReloadData(reloadType);
        }

        // Parameters changed

        private void lormenexDocumentText_TextChanged(object sender, EventArgs e) {
            // Passes false, so typing only updates the parameters and does not start a reload from
            // here.
            OnDocumentsTabParametersChanged(false);
        }

        /// <summary>
        /// This and the handlers below it all refresh the parameters and reload the documents grid.
        /// </summary>
        private void cmdDocCompanyAccount_SelectedIndexChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void chkDocCurrentYEar_CheckedChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void chkDocCurrentMonth_CheckedChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void cmbDocumentType_SelectedValueChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void txtDocumentNotes_TextChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void txtDocumentBarcode_TextChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void txtSeries_TextChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void chkDocumentAllRepositories_CheckedChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void lormenexDocumentWithArticle_SelectedItemChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void lormenexDocumentForContractor_SelectedItemChanged(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void lormenexDocumentWithArticle_TextBoxCleared(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void lormenexDocumentForContractor_TextBoxCleared(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void btnRefreshDocuments_Click(object sender, EventArgs e) {
            OnDocumentsTabParametersChanged();
        }

        private void toolBarDocuments_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
            // Nothing happens when no row is selected or the grid has no data bound.
            if (e.SelectedRowsIDs.Count == 0 || !this.dgcDocuments.IsBinded) {
                return;
            }

            // Document rows are keyed by a long unique ID that encodes both the document ID and
            // its type. DocHlpr decodes the two parts.
            var id = e.SelectedRowIDLong;
            var docID = DocHlpr.GetDocumentIDFromUniqueID(id);
            var docType = DocHlpr.GetDocumentTypeFromUniqueID(id);

            // When the open call returns false, the grid is reloaded, keeping the page and
            // selection.
            if (!Program.g_FormaGlowna.OtworzDokument(docID, docType)) {
                ReloadDocuments(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void toolBarDocuments_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
            if (e.SelectedRowsIDs.Count == 0 || !this.dgcDocuments.IsBinded) {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes) {
                // Each document is handled on its own. Ones that no longer exist are skipped
                // silently; locked ones are skipped with a warning.
                foreach (var uniqueID in e.SelectedRowsIDs) {
                    var id = SafeConverter.ToLong(uniqueID);
                    var docID = DocHlpr.GetDocumentIDFromUniqueID(id);
                    var docType = DocHlpr.GetDocumentTypeFromUniqueID(id);
                    var docDAO = DocumentDAOFactory.CreateDAO(docType);

                    try {
                        if (!docDAO.Exists(docID)) {
                            continue;
                        }

                        if (LocksDAO.Instance.IsLocked(docID, docType)) {
                            MsgBox.ShowWarning("Dokument @1 jest zablokowany.", new object[] { docDAO.GetNumber(docID) });
                            continue;
                        }

                        // Documents with flow relations need a second confirmation. The list of
                        // related numbers is trimmed to 5000 characters so the message stays
                        // bounded.
                        if (docDAO.ExistRelatedDocuments(docID, docType, DocumentRelationTypes.FlowRelation)) {
                            if (MsgBox.ShowQuestion("Uwaga: dokument @1 jest powiązany z dokumentami: @2. Czy na pewno chcesz go usunąć?",
                                docDAO.GetNumber(docID),
                                Str.TrimLength(
                                    ListHelper.ToString(docDAO.GetRelatedDocumentNumbers(docID, docType, DocumentRelationTypes.FlowRelation)),
                                    5000
                                )) != DialogResult.Yes) {
                                continue;
                            }
                        }

                        if (!docDAO.DeleteDocument(docID)) {
                            // A failed delete reports db.LastError, and the loop moves on to the
                            // next document.
                            MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. np. towar został wydany na innym dokumencie. Szczegóły błędu: @1", db.LastError);
                        }
                    } catch (LMException lmex) {
                        MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", lmex.Message);
                    }
                }
                // Reloads once after the loop, keeping the current page and selection.
                ReloadDocuments(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        #endregion Documents

        #region Contractors

        /// <summary>
        /// Sets up the contractors tab. The account dedicated columns are initialised only while
        /// their dictionary is null or empty.
        /// </summary>
        private void PrepareContractorsTab() {
            if (m_dictAccountDC == null || m_dictAccountDC.Count == 0) {
                InitAccountDedicatedColumns();
            }

            var sqlParams = GenerateContractorsParameters();

            // The contractor query is passed through DedicatedColumnsDAO for the "Kontrahent"
            // table before it is bound to the text box.
            string q = db.R("Kontrahent.LORMENEXContractors.sql");
            q = DedicatedColumnsDAO.Instance.PrepareQueryWhereClause(q, "Kontrahent");

            // Unlike the documents grid, the contractors dependency query gets no warehouse
            // parameter.
            dgcContractors.DatabaseWatcherDataList.Add(
                new DatabaseWatcherData(db.R("Kontrahent.DependencySelect.sql")
                )
            );
            dgcContractors.MultiSelect = true;

            dgcContractors.ConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
            dgcContractors.UserID = Ustawienia.IdUzytkownika;
            if (!Ustawienia.RodzajeTransportu) {
                dgcContractors.HideColumn("Domyślny rodzaj transportu");
            }

            lormenexContractorsText.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
            lormenexContractorsText.UserID = Ustawienia.IdUzytkownika;
            lormenexContractorsText.DynamicGrid = this.dgcContractors;
            // As on the documents tab, the text box drives the grid, and empty text shows all
            // contractors.
            lormenexContractorsText.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowAll;

            lormenexContractorsText.Bind(q, "IDKontrahenta", "Nazwa");
            // Parameters are assigned after Bind, using the values generated at the start of the
            // method.
            lormenexContractorsText.SqlParameters = sqlParams;

            toolBarContractors.EditOnDblClick = (m_selectMode == SearchFormSelectModes.None);

            // When an operation is not allowed, its category checkbox is hidden and also
            // unchecked, so a hidden box never stays checked.
            if (!PermissionsDAO.Instance.IsOperationAllowed("Pracownicy", Ustawienia.IdUzytkownika)) {
                chkEmployees.Visible = chkEmployees.Checked = false;
            }
            if (!PermissionsDAO.Instance.IsOperationAllowed("Dostawcy", Ustawienia.IdUzytkownika)) {
                chkSupliers.Visible = chkSupliers.Checked = false;
            }
            if (!PermissionsDAO.Instance.IsOperationAllowed("Odbiorcy", Ustawienia.IdUzytkownika)) {
                chkRecipents.Visible = chkRecipents.Checked = false;
            }

            // The toolbar builds its strip through PrepareAccountToolStrip.
            toolBarContractors.PrepareToolStrip = PrepareAccountToolStrip;

            // Set last, after binding and the permission checks, like the documents tab flag.
            m_isContractorsTabPrepared = true;
        }

        #endregion Contractors
    }
}
