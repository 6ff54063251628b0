/*
 * Runs the edit window for a weighbridge ticket: a header with contractor, company, dates and
 * number, two weighing fields, and a grid of weighed goods lines. On load the document row is
 * created if new, lookups and the scales list are bound, the header is read through MyBinding, and
 * an edit lock is taken; SaveData writes the header back and is called before every action that
 * needs a saved document. The direction radio buttons decide which weighing comes first: an issue
 * starts from tare and finishes on gross, a receipt starts from gross and finishes on tare.
 * Finishing derives the missing weight from the lines' net total. A live scales object feeds the
 * red readout and is rebuilt whenever the selected machine changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;

using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.Managers;
using magazyn.Logika.Accelerators;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.Exceptions;
using magazyn.Forms.Base;
using magazyn.Forms.Settings;
using magazyn.MIRALIO;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.HintTextBoxNS;
using magazyn.Commons.Utils;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.Weighing;
using magazyn.Logika.Weighing.Exceptions;
using magazyn.Forms.Weighing;

namespace magazyn.Forms.Documents.WeightDocuments
{
    public partial class frmWeightDocEdit : SelvaRioDocForm
    {
        /// <summary>
        /// Typed view of the base form's Dao, which the constructor creates for the weight-ticket
        /// document type.
        /// </summary>
        private WeightDocDAO DocDAO
        {
            get { return (WeightDocDAO) Dao; }
        }

        /// <summary>
        /// Switching this off makes the whole form read-only: each input panel, the toolbar and
        /// grid row manipulation are disabled together, and SaveData and FormClosing then skip
        /// saving.
        /// </summary>
        public bool EnableEdit
        {
            get { return m_enableEdit; }
            set
            {
                m_enableEdit = value;

                pnlAccount.Enabled = value;
                pnlButtons.Enabled = value;
                pnlProperies.Enabled = value;

                gridToolbar.Enabled = value;
                dgElements.BlockRowManipulation = !value;

                pnlRemarks.Enabled = value;
                pnlWeight.Enabled = value;
            }
        }
        private bool m_enableEdit = true;

        protected bool IsIssue
        {
            get { return rbIssue.Checked; }
        }

        #region Konstruktory

        /// <summary>
        /// Opens a new document: chains with ID -1, so IsNew becomes true and the type comes from
        /// the other constructor.
        /// </summary>
        public frmWeightDocEdit(RRM docType)
            : this(-1)
        {
        }

        public frmWeightDocEdit(int docID)
        {
            // The document type is fixed here, so Dao, templates and numbering all work with
            // weight tickets.
            DocID = docID;
            DocType = RRM.KwitWagowy;
            Dao = (WeightDocDAO) DocumentDAOFactory.CreateDAO(DocType);
            IsNew = (DocID == -1);

            InitializeComponent();
            T.Translate(this, toolTip1);
        }

        #endregion

        #region Zdarzenia formy

        /// <summary>
        /// The order matters: the document row must exist before anything reads it by DocID, and
        /// m_initialized is set only near the end so that the radio, contractor and machine
        /// handlers fired by binding do nothing while loading.
        /// </summary>
        private void frmWeightDocEdit_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;

            try
            {
                Text = (IsNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") +
                       T.R(DocumentTypeManager.Instance[DocType].Name);
                Icon = ResourcesUtils.GetIconForDocumentType(DocType);

                if (IsNew)
                {
                    // A new ticket gets its database row immediately, so lines can be attached
                    // before the first save; -1 from CreateDocument means the insert failed.
                    DocID = DocDAO.CreateDocument(DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                    if (DocID == -1)
                        throw new Exception(Str.FormatMessage(T.R("Nie udało się utworzyć dokumentu: @1"), db.LastError));
                }

                ReloadTemplates(cmbTemplate, -1, TemplateType.KwitWagowy);

                // The contractor picker is filled only when contractors are enabled in settings;
                // the document type decides which kinds (customers, suppliers, workers) appear.
                if (Ustawienia.KontrahenciOdbiorcy || Ustawienia.KontrahenciDostawcy)
                {
                    lormenexAccount.SearchAlgorithm = LORMENEXSearchAlgorithms.OnlyLike;
                    lormenexAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                        new SqlParameter("@Odbiorcy", doctype.get(DocType).AccCustomer),
                        new SqlParameter("@Dostawcy", doctype.get(DocType).AccSupplier),
                        new SqlParameter("@Pracownicy", doctype.get(DocType).AccWorker),
                        new SqlParameter("@SelectedAccountID", DocDAO.GetAccountID(DocID)),
                        new SqlParameter("@Lang", T.Language));
                }
                else
                {
                    pnlAccount.Visible = false;
                }

                dgElements.Session.KeyMode = SessionKeyModes.Predefined;
                // Suffixing the grid's session key with the document type keeps this grid's saved
                // layout separate from other grids of the same control.
                dgElements.Session.Key = dgElements.GenerateSessionKey(SessionKeyModes.Strong) + "_" + DocType.ToString();

                ReloadCompanyAccounts(DocDAO.GetCompanyID(DocID), cmbCompany, lblCompany, Ustawienia.DefaultCurrency.ID);
                ReloadWeighingMachines();

                // Reads the header row into controls matched by their Tag values, including
                // rbIssue (Tag "Mode").
                MyBinding.Read(this, "[IDWeightDocument]=" + DocID);

                RecalculateWeightNet();

                // Only rbIssue is bound, so rbReceive is set from it; direction can be changed
                // only while the ticket has no lines.
                rbReceive.Checked = !rbIssue.Checked;
                rbIssue.Enabled = rbReceive.Enabled = Dao.GetElementsCount(DocID) == 0;

                if (IsNew)
                {
                    txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber(DocType,
                        ComboHelper.GetSelectedValueInt(cmbCompany));
                }

                ReloadElements();
                WidocznoscKontrolek.UstawDlaObiektu(this);
                WidocznoscKontrolek.UstawDlaObiektu(this, DocType, IsNew);

                if (!PermissionsDAO.Instance.IsOperationAllowed("Dodaj kontrahenta", Ustawienia.IdUzytkownika))
                {
                    btnAddContractor.Visible = false;
                }

                if (pbtnGenerate.Visible)
                    PrepareGenerateButton();

                // From here on the change handlers react to user actions.
                m_initialized = true;

                DocumentStateChanged();
                // Called by hand because the machine combo was filled while m_initialized was
                // false, so its handler skipped opening the scales.
                cmbWeighingMachine_SelectedValueChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                // Any load failure reports the error and closes the form.
                BeginClose(true);
                return;
            }

            // An existing ticket whose date falls inside a time blockade opens read-only, and then
            // no lock is taken.
            if ((IsNew == false) && (DocDAO.IsTimeBlockadeForDocument(DocType, DocDAO.GetDocumentDate(DocID))))
            {
                EnableEdit = false;
            }

            if (EnableEdit)
            {
                try
                {
                    // A lock held by another user raises LockException; the form then drops to
                    // read-only and tells who holds it.
                    LocksDAO.Instance.AcquireLock(DocType, DocID);
                    Locked = true;
                }
                catch (LockException lex)
                {
                    EnableEdit = false;
                    MsgBox.ShowWarning(
                        "Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.",
                        lex.User, lex.ComputerName);
                }
            }

            // With this setting a new ticket opens straight into adding its first line.
            if (Ustawienia.AddItemOnDocumentLoad && IsNew)
            {
                BringToFront();
                gridToolbar.BtnAddRow.PerformClick();
            }
        }

        /// <summary>
        /// Returns true when saved or when the form is read-only, false on validation or save
        /// errors. With checkElements set and lines present on an unfinished ticket, the user is
        /// first offered to finish weighing.
        /// </summary>
        protected override bool SaveData(bool checkElements, bool reloadDocuments)
        {
            if (!EnableEdit)
                return true;

            // The lock is refreshed on every save.
            LocksDAO.Instance.RefreshLock(DocType, DocID);
            if (!VerifyData(checkElements))
                return false;

            try
            {
                if (checkElements && !DocDAO.IsWeighingFinished(DocID) && (DocDAO.GetElementsCount(DocID) > 0))
                {
                    FinishWeighing();
                }

                // Writes the header controls back to the row and returns its ID.
                DocID = MyBinding.Save(this, "IDWeightDocument", DocID);

                // While a receipt has no lines, its typed gross weight is also stored as the last
                // weighing; an issue stores its tare the same way below. Once lines exist the
                // first weighing is no longer recorded here.
                if (!(IsIssue == true) && (txtWeightGross.DecValue > 0) &&
                    (txtWeightGross.ReadOnly == false) && DocDAO.GetElementsCount(DocID) == 0)
                {
                    DocDAO.SetLastWeighing(DocID, txtWeightGross.DecValue);
                }

                if ((IsIssue == true) && (txtWeightTare.DecValue > 0) &&
                    (txtWeightTare.ReadOnly == false) && DocDAO.GetElementsCount(DocID) == 0)
                {
                    DocDAO.SetLastWeighing(DocID, txtWeightTare.DecValue);
                }

                if (reloadDocuments)
                {
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);
                }
                return true;
            }
            catch (LMBindingException bex)
            {
                // Binding errors are shown next to the control that caused them instead of in a
                // message box.
                if (bex.Control != null)
                    errorProvider.SetError(bex.Control, bex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            return false;
        }

        private void FinishWeighing()
        {
            if (MsgBox.ShowQuestion("Czy chcesz zakończyć dokument ważenia i wyliczyć masę @1?",
                IsIssue == true ? T.R("BRUTTO") : T.R("TARA")) == DialogResult.Yes)
            {
                if (IsIssue == true)
                {
                    txtWeightGross.Value = txtWeightTare.DecValue + DocDAO.CalculateWeightNet(DocID);
                }
                else
                {
                    txtWeightTare.Value = txtWeightGross.DecValue - DocDAO.CalculateWeightNet(DocID);
                }

                dtpLeaveDate.Value = DateTime.Now;

                DocumentStateChanged();
            }
        }

        /// <summary>
        /// Only the contractor is checked.
        /// </summary>
        private bool VerifyData(object CheckElements)
        {
            errorProvider.Clear();
            if (!VerifyAccount(lormenexAccount.SelectedID))
                return false;

            return true;
        }

        /// <summary>
        /// Offers a sales document from an issue and a delivery from a receipt, each only with its
        /// permission; the button is disabled when neither applies. Rebuilt whenever the direction
        /// changes.
        /// </summary>
        private void PrepareGenerateButton()
        {
            ctxGenerate.Items.Clear();

            if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WZ") && IsIssue)
            {
                AddGenerateMenuItem(ctxGenerate, RRM.Sprzedaz, ctxGenerateWarehouseTransfer_Click);
            }
            if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj PZ") && !IsIssue)
            {
                AddGenerateMenuItem(ctxGenerate, RRM.Dostawa, ctxGenerateWarehouseTransfer_Click);
            }
            pbtnGenerate.Enabled = ctxGenerate.Items.Count > 0;
            pbtnGenerate.PrepareButton();
        }

        /// <summary>
        /// The ticket is saved, with the finish-weighing prompt, before the target document is
        /// generated from it; the new document is opened with DeleteIfCancel.
        /// </summary>
        private void ctxGenerateWarehouseTransfer_Click(object sender, EventArgs e)
        {
            // dokument docelowy
            RRM docDstTyp = GetMenuItemDstDocumentType(sender, RRM.RozchodWewnetrzny);
            try
            {
                if (!SaveData(true, false))
                    return;

                int iSDDocumentID = DocDAO.GenerateWarehouseTransferFromWeightDocument(DocID, docDstTyp);

                Program.g_FormaGlowna.OtworzDokument(iSDDocumentID, docDstTyp, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (StockException sex)
            {
                // A StockException means stock is too low for the issue and names the item.
                MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1 do dokonania wydania.", sex.ItemName);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }

        private void ReloadElements()
        {
            gridToolbar.ShowHintTextBox("Nazwa", 100);
            // Lines are loaded with this ticket's ID; the toolbar hint box searches the Nazwa
            // column.
            dgElements.BindFromFile("WeightDocuments.WeightDocumentLines.sql", "IDWeightDocumentLine",
                new SqlParameter("@DocID", DocID));
        }

        private void btnAddContractor_Click(object sender, EventArgs e)
        {
            frmEdytujKontrahenta frm = new frmEdytujKontrahenta(
                doctype.get(DocType).AccSupplier,
                doctype.get(DocType).AccCustomer,
                doctype.get(DocType).AccWorker);
            // A contractor created in the dialog becomes the selected one.
            if (frm.ShowDialog() == DialogResult.OK)
                lormenexAccount.SelectedID = frm.AccountID;
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            BtnContractorLabelClicked(lormenexAccount);
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            int templateID = GetTemplateID();
            if (templateID == -1)
                return;

            ExportToPdfMiralioTemplate(TemplateType.KwitWagowy, templateID);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing an unfinished ticket that has lines offers to finish weighing first, so the
            // printout shows both weights.
            if (EnableEdit && !DocDAO.IsWeighingFinished(DocID) && (DocDAO.GetElementsCount(DocID) > 0) && VerifyData(false))
            {
                FinishWeighing();
            }

            int templateID = GetTemplateID();
            if (templateID == -1)
                return;

            PrintMiralioTemplate(TemplateType.KwitWagowy, templateID);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            int templateID = GetTemplateID();

            if (ShowMiralioSettingsWindow(TemplateType.KwitWagowy, templateID))
            {
                ReloadTemplates(cmbTemplate, templateID, TemplateType.KwitWagowy);
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            int templateID = GetTemplateID();
            if (templateID == -1)
                return;

            ExportToPdfAndSendByEmail(TemplateType.KwitWagowy, templateID);
        }

        /// <summary>
        /// Returns -1 when no template is selected and marks the combo with an error; any earlier
        /// error mark is cleared first.
        /// </summary>
        private int GetTemplateID()
        {
            errorProvider.SetError(cmbTemplate, "");
            int templateID = ComboHelper.GetSelectedValueInt(cmbTemplate);
            if (templateID == -1)
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                return -1;
            }
            return templateID;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // SkipCloseEvent stops FormClosing from saving or deleting a second time; it is reset
            // when saving fails and the form stays open.
            SkipCloseEvent = true;
            if (SaveData(true, true))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                SkipCloseEvent = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SkipCloseEvent = true;
            // The form closes only when DeleteNewDocument returns true.
            if (DeleteNewDocument())
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Closing by other means saves a ticket that has lines and otherwise goes through
        /// DeleteNewDocument; a failed save or a false result keeps the form open.
        /// </summary>
        private void frmWeightDocEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SkipCloseEvent)
                return;

            if (!EnableEdit)
                return;

            if (DocDAO.GetElementsCount(DocID) > 0)
            {
                e.Cancel = !SaveData(true, true);
                return;
            }
            else
            {
                e.Cancel = !DeleteNewDocument();
                return;
            }
        }

        /// <summary>
        /// Releases the edit lock and disposes the scales, which frees their port.
        /// </summary>
        private void frmWeightDocEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ((gridToolbar != null) && (!gridToolbar.IsDisposed))
            {
                gridToolbar.Dispose();
            }

            if (Locked)
            {
                LocksDAO.Instance.ReleaseLock(DocType, DocID);
            }

            if (m_scales != null)
            {
                m_scales.Dispose();
            }
        }



        /// <summary>
        /// Grows the remarks box on Enter, Backspace or '.': 3 lines give 15 × 5 = 75 px, 5 lines
        /// give 105, capped to 100; the panel is kept 4 px taller.
        /// </summary>
        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                int newHeight = 15 * (txtRemarks.Lines.Length + 2);
                if (newHeight > 100)
                    newHeight = 100;
                txtRemarks.Height = newHeight;
                pnlRemarks.Height = txtRemarks.Height + 4;
            }
        }



        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // The header is saved first so the line editor works on a stored ticket.
            if (!SaveData(false, false))
                return;

            // The first weighing must exist before goods are added: tare for an issue, gross for a
            // receipt.
            if ((rbIssue.Checked && txtWeightTare.DecValue == 0) || (rbReceive.Checked && txtWeightGross.DecValue == 0))
            {
                MsgBox.ShowWarning("Przed dodaniem towarów należy wykonać wstępne ważenie pojazdu.");
                return;
            }

            frmWeightDocElementEdit frm;
            DialogResult res = DialogResult.OK;

            // Keeps opening the line editor while the user confirms and the setting for reopening
            // the add window is on.
            while (res == DialogResult.OK)
            {
                frm = new frmWeightDocElementEdit(DocID, -1, ComboHelper.GetSelectedValueInt(cmbWeighingMachine));
                res = frm.ShowDialog();
                if (res == DialogResult.OK)
                    dgElements.SelectRowWithID(frm.ElementID);

                if (!Ustawienia.OtworzOknoDodawania)
                    break;
            }
            DocumentElementsChanged();
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            List<object> ids = dgElements.GetSelectedRowsIDs();
            if (ids == null || ids.Count == 0)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            try
            {
                // Deletes one by one; an exception stops at the failing row, rows before it stay
                // deleted, and the grid is reloaded either way.
                foreach (int id in ids)
                    DocDAO.DeleteElement(id);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć wiersza: @1", ex.Message);
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            DocumentElementsChanged();
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            int id = e.SelectedRowID;
            // int.MinValue means no row is selected.
            if (id == int.MinValue)
            {
                return;
            }

            if (!SaveData(false, false))
                return;

            frmWeightDocElementEdit frm = new frmWeightDocElementEdit(DocID, id,
                ComboHelper.GetSelectedValueInt(cmbWeighingMachine));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void btnRelations_Click(object sender, EventArgs e)
        {
            Relations.frmRelationsVisualization frm = new Relations.frmRelationsVisualization(this.DocID, this.DocType);
            frm.FormClosed += new FormClosedEventHandler(frmRelationsVisualization_FormClosed);
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        void frmRelationsVisualization_FormClosed(object sender, FormClosedEventArgs e)
        {
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Only on user changes after load, and only when the setting is on, does choosing a
        /// contractor jump straight into adding a line; clearing the choice just removes its
        /// tooltip.
        /// </summary>
        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            if (!Ustawienia.AddItemAfterAccountSelect)
                return;

            if (lormenexAccount.SelectedID == int.MinValue)
            {
                lormenexAccount.ClearToolTip();
                return;
            }

            SetToolTipForAccount(lormenexAccount);

            gridToolbar.BtnAddRow.PerformClick();
        }

        private void btnTemplates_Click(object sender, EventArgs e)
        {
            int templateID = ComboHelper.GetSelectedValueInt(cmbTemplate);

            frmTemplates frm = new frmTemplates(TemplateMode.View, TemplateType.KwitWagowy);
            frm.ShowDialog(this);

            // Reloads templates after the dialog, keeping the previous selection, since templates
            // may have been edited there.
            ReloadTemplates(cmbTemplate, templateID, TemplateType.KwitWagowy);
        }

        private void cmbCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            // A different company can mean a different number, so the number is updated.
            UpdateNumberOnCmbCompanySelectedIndexChanged(cmbCompany, txtNumber);
        }

        private void lormenexAccount_FocusLeave(object sender, EventArgs e)
        {
            OnLormenexAccountFocusLeave(lormenexAccount, Ustawienia.KontrahenciDostawcy, Ustawienia.KontrahenciOdbiorcy, false);
        }

        private void btnAccountEdit_Click(object sender, EventArgs e)
        {
            if (!lormenexAccount.NothingSelected)
                FormDispatcher.OpenAccountForm(lormenexAccount.SelectedID);
        }

        #endregion

        #region Ważenie

        /// <summary>
        /// Live scales for the selected machine; null when none is selected or creating it failed.
        /// </summary>
        private IScales m_scales;
        private bool m_initialized;

        private void btnWeighingMachines_Click(object sender, EventArgs e)
        {
            frmWeighingMachines frm = new frmWeighingMachines();
            frm.ShowDialog(this);
            ReloadWeighingMachines();
        }

        /// <summary>
        /// Rebinding the combo keeps the previously selected machine if it still exists, otherwise
        /// falls back to the first one.
        /// </summary>
        private void ReloadWeighingMachines()
        {
            object oldSelectedItem = cmbWeighingMachine.SelectedItem;

            db.BindCombo(cmbWeighingMachine, "WeighingMachines.Select.sql", "IDWeighingMachine", "Nazwa");

            cmbWeighingMachine.SelectedItem = oldSelectedItem;
            if ((cmbWeighingMachine.SelectedItem == null) && (cmbWeighingMachine.Items.Count > 0))
                cmbWeighingMachine.SelectedIndex = 0;
        }

        private void btnWeighGross_Click(object sender, EventArgs e)
        {
            DoWeighing(true);
        }

        private void btnWeighTare_Click(object sender, EventArgs e)
        {
            DoWeighing(false);
        }

        /// <summary>
        /// Saves before reading, which may also prompt to finish weighing. The read weight is
        /// stored as the document's last weighing and then placed in the gross or tare field.
        /// </summary>
        private void DoWeighing(bool gross)
        {
            if (!SaveData(true, false))
                return;

            if (m_scales == null)
            {
                MsgBox.ShowWarning("Brak wybranej wagi.");
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                decimal weight = m_scales.ReadWeight();
                DocDAO.SetLastWeighing(DocID, weight);
                if (gross)
                {
                    txtWeightGross.Value = weight;
                }
                else
                {
                    txtWeightTare.Value = weight;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MsgBox.ShowError(ex, "Błąd podczas ważenia: @1", ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Switching to receipt moves the first weighing from tare to gross, since a receipt starts
        /// from gross: tare 8000 becomes gross 8000, tare 0.
        /// </summary>
        private void rbReceive_CheckedChanged(object sender, EventArgs e)
        {
            WeightRadioButtonsChanged();

            if (m_initialized && rbReceive.Checked)
            {
                txtWeightGross.Value = txtWeightTare.DecValue;
                txtWeightTare.Value = 0;
            }
        }

        /// <summary>
        /// Switching to issue moves gross into tare and clears gross, mirroring the receipt
        /// handler.
        /// </summary>
        private void rbIssue_CheckedChanged(object sender, EventArgs e)
        {
            WeightRadioButtonsChanged();

            if (m_initialized && rbIssue.Checked)
            {
                txtWeightTare.Value = txtWeightGross.DecValue;
                txtWeightGross.Value = 0;
            }
        }

        /// <summary>
        /// The assignments inside set the button state and make the field read-only when its button
        /// is disabled. The finishing field is always locked; the starting field is editable only
        /// while there are no lines.
        /// </summary>
        private void WeightRadioButtonsChanged()
        {
            if (rbIssue.Checked)
            {
                txtWeightGross.ReadOnly = !(btnWeighGross.Enabled = false);
                txtWeightTare.ReadOnly = !(btnWeighTare.Enabled = DocDAO.GetElementsCount(DocID) == 0);
            }
            else
            {
                txtWeightTare.ReadOnly = !(btnWeighTare.Enabled = false);
                txtWeightGross.ReadOnly = !(btnWeighGross.Enabled = DocDAO.GetElementsCount(DocID) == 0);
            }

            PrepareGenerateButton();
        }

        /// <summary>
        /// Adding or deleting lines changes which fields and directions are allowed and the net
        /// total, so all three are refreshed.
        /// </summary>
        private void DocumentElementsChanged()
        {
            rbIssue.Enabled = rbReceive.Enabled = Dao.GetElementsCount(DocID) == 0;
            WeightRadioButtonsChanged();
            RecalculateWeightNet();
        }

        private void RecalculateWeightNet()
        {
            txtWeightNet.Value = DocDAO.CalculateWeightNet(DocID);
        }

        private void DocumentStateChanged()
        {
            // Direction is read from the stored document here; once the finishing weight is
            // nonzero, the add, edit and delete row buttons are hidden.
            if (DocDAO.IsIssueWeighing(DocID))
            {
                gridToolbar.ShowBtnAddRow = gridToolbar.ShowBtnEditRow = gridToolbar.ShowBtnDeleteRow = txtWeightGross.DecValue == 0;
            }
            else
            {
                gridToolbar.ShowBtnAddRow = gridToolbar.ShowBtnEditRow = gridToolbar.ShowBtnDeleteRow = txtWeightTare.DecValue == 0;
            }
        }

        private void cmbWeighingMachine_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            // The unit label is cleared first so it stays empty when no machine is selected.
            lblScalesUnit.Text = "";
            int scalesID = ComboHelper.GetSelectedValueInt(cmbWeighingMachine);
            if (scalesID == -1)
                return;

            lblScalesUnit.Text = UnitOfMeasureDAO.Instance.GetUnitOfMeasure(WeighingMachineDAO.Instance.GetUnitID(scalesID));

            // The readout shows "_" until the new scales report a value.
            txtRTWeight.Text = "_";

            try
            {
                if (m_scales != null)
                {
                    // Niszczymy wagę, żeby zwolnić port com. Tworzymy ją jeszcze raz bo
                    // można wybrać w combo inną.
                    m_scales.Dispose();
                }
                m_scales = ScalesFactory.CreateScales(scalesID);
                // Live readings and errors arrive through these callbacks.
                m_scales.AddLiveWeighingListener(LiveScalesRead, LiveScalesReadError);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                // On failure m_scales is left null, so weighing shows "no scales selected" instead
                // of using a disposed device.
                m_scales = null;
                MsgBox.ShowError(ex, "Nie udało się utworzyć wagi: @1", ex.Message);
            }
        }

        private void LiveScalesRead(string strWeight)
        {
            // Live readings may come from a non-UI thread, so the call is marshalled to the form's
            // thread before touching the textbox.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(LiveScalesRead), strWeight);
                return;
            }

            txtRTWeight.Text = strWeight;
        }

        void LiveScalesReadError(Exception ex)
        {
            // Same marshalling as for readings, so the error box is shown on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<Exception>(LiveScalesReadError), ex);
                return;
            }

            MsgBox.ShowError(ex, "Błąd zdalnego wyświetlania wagi: @1", ex.Message);
        }

        private void btnSetScaleToZero_Click(object sender, EventArgs e)
        {
            try
            {
                m_scales.SetScaleToZero();
            }
            catch (WeighingLogicException wlex)
            {
                // A WeighingLogicException shows as a warning; any other exception shows as an
                // error.
                MsgBox.ShowWarning("Nie udało się wyzerować wagi: @1", wlex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }
        #endregion

    }
}
