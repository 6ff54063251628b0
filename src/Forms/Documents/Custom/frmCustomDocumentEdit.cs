/*
 * Edits a custom document: header fields are read and saved through MyBinding against the row with
 * the document ID, and the document's lines are shown in a grid loaded from an SQL file filtered
 * by that ID. A docID of -1 marks a new document, which is created in the database and given a
 * generated number on load before anything is read. Load then may turn editing off because of a
 * time blockade, and it takes a database lock that FormClosed releases. Adding or editing a line
 * first saves the header. Closing by any route other than Save or Cancel either saves or deletes
 * the document, depending on whether it has lines.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Binding;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Properties;
using magazyn.MIRALIO;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Documents.Custom
{
    public partial class frmCustomDocumentEdit : Base.SelvaRioDocForm
    {
        /// <summary>
        /// Dao is set in the constructor through an explicit cast, so a factory result of another
        /// type fails there, not at each use of this property.
        /// </summary>
        CustomDocDAO DocDAO
        {
            get { return (CustomDocDAO)Dao; }
        }

        #region Constructor

        /// <summary>
        /// IsNew is fixed here from the incoming ID; Load later replaces DocID with the real ID but
        /// leaves IsNew true.
        /// </summary>
        public frmCustomDocumentEdit(int docID, RRM docType)
        {
            DocID = docID;
            DocType = docType;
            Dao = (CustomDocDAO)DocumentDAOFactory.CreateDAO(DocType);
            IsNew = (DocID == -1);
            InitializeComponent();
            T.Translate(this);

            // Must follow InitializeComponent, because uxDedicatedFields is created there.
            uxDedicatedFields.DocumentType = DocType;
        }

        #endregion

        #region Events

        #region Form Events

        private void frmCustomDocumentEdit_Load(object sender, EventArgs e)
        {
            // In permissions design mode nothing is created, read or locked.
            if (IsPermissionsDesignMode)
                return;

            try
            {
                Text = (IsNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") +
                       T.R(DocumentTypeManager.Instance[DocType].Name);

                Icon = Commons.Utils.ResourcesUtils.GetIconForDocumentType(DocType);

                // -----------------------------
                // Tworzenie nowego dokumentu
                // -----------------------------
                if (IsNew)
                {
                    // The row is created before MyBinding.Read, so the read below finds a record,
                    // and DocID switches from -1 to the new ID.
                    DocID = DocDAO.CreateDocument(DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                    if (DocID == -1)
                        throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Nie udało się utworzyć dokumentu: @1"), db.LastError));

                    // Generowanie numeru dokumentu (tej opcji nie da się zmienić na kontrolce, numery są generowane zawsze)
                    string docNumber = DocumentNumberManager.Instance.GenerateNumberMCA(DocType);
                    DocDAO.SetDocumentNumber(DocID, docNumber);
                }

                // -1 is passed as the selection, so no template is chosen yet.
                ReloadTemplates(cmbTemplate, -1, TemplateType.CustomDocument);

                // Przypisanie sesji dla listy elementów dokumentu
                dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
                // Appending DocType gives each document type its own grid session key instead of
                // one shared strong key.
                dgElements.Session.Key = dgElements.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + DocType.ToString();

                // Wczytanie danych do kontrolek
                MyBinding.Read(this, "IDCustomDocument=" + DocID);

                // Runs after DocID is final, so the SQL parameter points at the created or
                // existing document.
                ReloadElements();

                WidocznoscKontrolek.UstawDlaObiektu(this);
                WidocznoscKontrolek.UstawDlaObiektu(this, DocType, IsNew);
            }
            catch (Exception exc)
            {
                // Any failure while setting up closes the form; the early return skips the time
                // check, the lock and the auto-add below.
                MsgBox.ShowError(exc, "Błąd: @1", exc.Message);
                BeginClose(true);
                return;
            }

            if (!IsNew)
            {
                // Jeżeli dokument jest nowy, to nie należy sprawdzać, czy odblokować edycję, bo dokument ten
                //   nigdy nie został zapisany. W tym wypadku zblokowana edycja jest błędem, prowadzącym do utraty
                //   nowo utworzonego dokumentu, na którym pracuje użytkownik.
                if (DocDAO.IsTimeBlockadeForDocument(DocType, DocDAO.GetDocumentDate(DocID)))
                    EnableEdit = false;
            }

            // Blokowanie dokumentu w bazie
            if (EnableEdit)
            {
                try
                {
                    // Locked is set only after AcquireLock returns, so FormClosed releases only a
                    // lock this form really holds; on LockException the form stays open read-only.
                    LocksDAO.Instance.AcquireLock(DocType, DocID);
                    Locked = true;
                }
                catch (LockException exc)
                {
                    EnableEdit = false;
                    MsgBox.ShowWarning("Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.", exc.User, exc.ComputerName);
                }
            }

            // For a new document, opens the add-line dialog right away when that setting is on.
            if (Ustawienia.AddItemOnDocumentLoad && IsNew)
            {
                this.BringToFront();
                gridToolbar.BtnAddRow.PerformClick();
            }
        }

        /// <summary>
        /// In read-only mode this reports success without writing, so closing and adding lines go
        /// on normally.
        /// </summary>
        protected override bool SaveData(bool checkElements, bool reloadDocuments)
        {
            if (!EnableEdit)
                return true;

            // Odświeżenie blokowania dokumentu
            LocksDAO.Instance.RefreshLock(DocType, DocID);

            // The lock is refreshed before validation, so it is renewed even when validation then
            // stops the save.
            if (!VerifyData(checkElements))
                return false;

            try
            {
                // Save returns the row ID, which is stored back into DocID.
                DocID = MyBinding.Save(this, "IDCustomDocument", DocID);

                if (reloadDocuments)
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);

                return true;
            }
            catch (Logika.Binding.Exceptions.LMBindingException exc)
            {
                // Binding errors are shown beside the control that caused them; both catch paths
                // end in a false return.
                if (exc.Control != null)
                    errorProvider.SetError(exc.Control, exc.Message);
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Błąd: @1", exc.Message);
            }

            return false;
        }

        private bool VerifyData(bool CheckElements)
        {
            // Clearing first removes error marks left from an earlier attempt.
            errorProvider.Clear();

            // Sprawdzamy wypełnienie pól
            if (!ValidateControls(errorProvider))
            {
                MsgBox.ShowWarning("Znaleziono błędy, które uniemożliwiają zapis.");
                return false;
            }

            return true;
        }

        private void ReloadElements()
        {
            gridToolbar.ShowHintTextBox("Nr", 100);
            // Lines are keyed by IDCustomDocumentLine and filtered by @DocID.
            dgElements.BindFromFile("CustomDocumentLines.Select.sql", "IDCustomDocumentLine", new SqlParameter("@DocID", DocID));
            magazyn.Logika.Helpers.DedicatedColumnHelper.HideLimitedDedicatedColumns(dgElements, this.DocType, "CustomDocumentLines");
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            // GetTemplateID has already marked the combo when nothing is selected.
            int templateID = GetTemplateID();
            if (templateID == -1) return;

            ExportToPdfMiralioTemplate(TemplateType.CustomDocument, templateID);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            int templateID = GetTemplateID();
            if (templateID == -1) return;

            PrintMiralioTemplate(TemplateType.CustomDocument, templateID);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Unlike the other template buttons, this one goes ahead with -1; the list is reloaded
            // only when the settings window returns true.
            int templateID = GetTemplateID();
            if (ShowMiralioSettingsWindow(TemplateType.CustomDocument, templateID))
                ReloadTemplates(cmbTemplate, templateID, TemplateType.CustomDocument);
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            int templateID = GetTemplateID();
            if (templateID == -1) return;

            ExportToPdfAndSendByEmail(TemplateType.CustomDocument, templateID);
        }

        private int GetTemplateID()
        {
            // Setting an empty string clears the mark from a previous click.
            errorProvider.SetError(cmbTemplate, "");
            int templateID = ComboHelper.GetSelectedValueInt(cmbTemplate);

            if (templateID == -1)
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));

            return templateID;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Set before saving so FormClosing does not save a second time; it is reset on failure
            // so a later close still runs the save-or-delete check.
            SkipCloseEvent = true;
            if (SaveData(true, true))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                SkipCloseEvent = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SkipCloseEvent = true; // ustawiamy, ponieważ i tak usuniemy dokument
            // The form closes only when DeleteNewDocument returns true.
            if (DeleteNewDocument())
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void frmCustomDocumentEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read-only forms and closes started by Save or Cancel skip the save-or-delete step.
            if (SkipCloseEvent || !EnableEdit)
                return;

            // A document with 3 lines is saved; one with 0 lines goes to DeleteNewDocument; false
            // from either cancels the close.
            if (DocDAO.GetElementsCount(DocID) > 0)
                e.Cancel = !SaveData(true, true);
            else
                e.Cancel = !DeleteNewDocument();
        }

        private void frmCustomDocumentEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();

            // Released only when Load acquired the lock.
            if (Locked)
                LocksDAO.Instance.ReleaseLock(DocType, DocID);
        }

        #endregion

        #region Grid Toolbar Events

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Saves the header first, without checking lines or refreshing warehouse data; if that
            // fails, no line dialog opens.
            if (!SaveData(false, false))
                return;

            frmCustomDocumentElementEdit f;
            DialogResult dr = DialogResult.OK;
            // Each OK reopens an empty dialog while OtworzOknoDodawania is set; Cancel ends the
            // loop, and with the setting off only one dialog is shown.
            while (dr == DialogResult.OK)
            {
                f = new frmCustomDocumentElementEdit(DocID, -1);
                dr = f.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    dgElements.SelectRowWithID(f.ElementID);
                }
                if (!Ustawienia.OtworzOknoDodawania) break;
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Returns without changes when nothing is selected or the user does not answer Yes.
            List<object> IDs = dgElements.GetSelectedRowsIDs();

            if (IDs == null || IDs.Count == 0)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            try
            {
                // Each ID is cast to int; the first exception ends the loop, so later IDs stay
                // undeleted, but the grid is still reloaded below.
                foreach (int ID in IDs)
                    DocDAO.DeleteElement(ID);
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc , "Nie udało się usunąć wiersza: @1", exc.Message);
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int ID = e.SelectedRowID;
            // int.MinValue is the toolbar's value for no selected row.
            if (ID == int.MinValue)
                return;

            if (!SaveData(false, false))
                return;

            frmCustomDocumentElementEdit f = new frmCustomDocumentElementEdit(DocID, ID);
            if (f.ShowDialog() == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        #endregion

        private void btnTemplates_Click(object sender, EventArgs e)
        {
            // The selection is read before the dialog opens and passed back to ReloadTemplates
            // after it closes.
            int templateID = ComboHelper.GetSelectedValueInt(cmbTemplate);
            frmTemplates f = new frmTemplates(TemplateMode.View, TemplateType.CustomDocument);
			f.ShowDialog(this);

			ReloadTemplates(cmbTemplate, templateID, TemplateType.CustomDocument);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Turning editing off disables the header panel, dedicated fields, Save button and
        /// toolbar; the grid stays usable but blocks row manipulation; SaveData and FormClosing
        /// also check this flag.
        /// </summary>
        public bool EnableEdit
        {
            get { return m_enableEdit; }
            set
            {
                m_enableEdit = value;
                uxDedicatedFields.Enabled = value;
                btnSave.Enabled = value;
                pnlProperies.Enabled = value;
                gridToolbar.Enabled = value;
                // Wiersze dokumentu
                dgElements.BlockRowManipulation = !value;
            }
        }
        /// <summary>
        /// Editing starts allowed; Load can turn it off.
        /// </summary>
        private bool m_enableEdit = true;

        #endregion
    }
}
