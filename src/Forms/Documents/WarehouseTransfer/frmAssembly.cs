/*
 * Edits one assembly document through two grids: dgcElements lists the raw materials consumed and
 * dgProducts the products made. The constructor creates or loads the Assembly kept in m_assembly.
 * frmAssembly_Load binds the grids, fills the header and takes an edit lock, and FormClosed gives
 * back the lock and the event subscriptions. Saving, printing, importing and adding rows first
 * call SaveData, which validates the header, copies it into m_assembly, stores it and reloads it.
 * In a two-step assembly, products stay as assembly lines until a finishing status chosen in
 * cmbState calls FinishAssembly. Adding a product can also add its library's materials, with
 * replacements, and price the product from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using magazyn.Commons.Extensions;
using magazyn.Commons.Model;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.Logika;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Forms.Utils;
using magazyn.Forms.Base;
using magazyn.MIRALIO.UI.Forms;
using magazyn.Logika.DataImport;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Relations;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;
using magazyn.GridToolbar.UI;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.HintTextBoxNS;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    /// <summary>
    /// Holds one document per window. m_assembly is the shared model: FillControls writes it into
    /// the controls and FillDataObject reads it back. DocDAO and Manager are chosen in Construct
    /// for DocType. IsNew, IsSaved, ViewerMode and Locked decide which checks SaveData, FormClosing
    /// and DeleteDocument apply.
    /// </summary>
    public class frmAssembly : SelvaRioWarehouseTransferDocForm
    {
        private const string CustomDateFormat = "yyyy-MM-dd HH:mm:ss";
        private const string EmptyDateFormat = " ";
        
        /// <summary>
        /// Week-based replacements for the three designer pickers. They are created only when
        /// Ustawienia.UseWeekBasedDateControl is set; otherwise they stay null and the Dtp*
        /// properties fall through to dtpDocDate, dtpStartTime and dtpEndTime.
        /// </summary>
        private LMWeekBasedDateTimePicker wbdtpDocDate;
        private LMWeekBasedDateTimePicker wbdtpStartTime;
        private LMWeekBasedDateTimePicker wbdtpEndTime;

        /// <summary>
        /// Dao is assigned in Construct from DocumentDAOFactory before anything reads it. The cast
        /// fails if the factory returns a DAO of another type for DocType.
        /// </summary>
        protected AssemblyDAO DocDAO { get { return (AssemblyDAO)Dao; } }

        /// <summary>
        /// Hides the base Manager with the assembly-specific type. The setter stores into
        /// base.Manager, so both views refer to the same object.
        /// </summary>
        protected new AssemblyManager Manager
        {
            get { return (AssemblyManager)base.Manager; }
            set { base.Manager = value; }
        }

        /// <summary>
        /// Stays null only when Construct returns early in permissions design mode, and DocumentID
        /// reports DocumentID.None in that case. Otherwise SaveData reloads it from the database
        /// with DocDAO.FillDocument after each successful save.
        /// </summary>
        protected Assembly m_assembly;
        public Assembly Assembly
        {
            get { return m_assembly; }
        }
        public override DocumentID DocumentID
        {
            get
            {
                return (m_assembly == null) ? DocumentID.None : new DocumentID(m_assembly.ID, DocType);
            }
        }
        private Size m_recentReloadSize = Size.Empty;

        private bool m_enableEdit = true;
        /// <summary>
        /// Turns the header and grid editing controls on or off together and leaves the print and
        /// label buttons alone. It is set false for a time blockade, viewer mode, a lock held
        /// elsewhere or a blocking status. cmbState_SelectedIndexChanged recomputes it on each
        /// status change, and AddElement, EditElement, DeleteElements and btnAddSN_Click read it as
        /// a guard.
        /// </summary>
        public bool EnableEdit
        {
            get { return m_enableEdit; }
            set
            {
                m_enableEdit = value;

                cmbState.Enabled = value;
                cmbWorders.Enabled = value;

                txtComment.ReadOnly = !value;
                txtDocumentNr.ReadOnly = !value;
                // Goes through the date properties, so it reaches whichever picker kind is in use.
                DtpDocDateEnabled = value;
                DtpEndTimeEnabled = value;
                DtpStartTimeEnabled = value;

                btnAddWorker.Enabled = value;
                btnSave.Enabled = value;
                btnSaveAndClose.Enabled = value;
                btnStatusEdit.Enabled = value;
                btnSetLocation.Enabled = value;

                btnExcelImport.Enabled = btnExcelProductImport.Enabled = value;

                uxDedicatedFields.Enabled = value;

                btnRecalculate.Enabled = value;

                gridToolbar.ShowBtnAddRow = value;
                gridToolbar.ShowBtnDeleteRow = value;
                gridToolbar.ShowBtnEditRow = value;
                gtcProducts.ShowBtnAddRow = value;
                gtcProducts.ShowBtnDeleteRow = value;
                gtcProducts.ShowBtnEditRow = value;

                stripDocStatus.Enabled = value;

                btnAddSN.Enabled = value;
            }
        }

        /// <summary>
        /// The permission setters are write-only and touch only the row buttons of both toolbars.
        /// The add permission also controls whether the serial-number add button is shown.
        /// </summary>
        protected override bool AddElementPermission
        {
            set
            {
                gridToolbar.ShowBtnAddRow = value;
                gtcProducts.ShowBtnAddRow = value;
                btnAddSN.Visible = value;
            }
        }

        protected override bool EditElementPermission
        {
            set
            {
                gridToolbar.ShowBtnEditRow = value;
                gtcProducts.ShowBtnEditRow = value;
            }
        }

        protected override bool DeleteElementPermission
        {
            set
            {
                gridToolbar.ShowBtnDeleteRow = value;
                gtcProducts.ShowBtnDeleteRow = value;
            }
        }

        /// <summary>
        /// Reads and writes the document date through the week-based picker when that mode is on
        /// and the picker exists, and through dtpDocDate otherwise. The five properties below
        /// repeat this routing for the enabled state and for the start and end times. Code
        /// elsewhere should use these properties rather than a picker directly, or it may read the
        /// picker that is not in use.
        /// </summary>
        protected DateTime DtpDocDateValue
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDocDate != null)
                {
                    return wbdtpDocDate.Value;
                }

                return dtpDocDate.Value;
            }

            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDocDate != null)
                {
                    wbdtpDocDate.Value = value;
                    return;
                }

                dtpDocDate.Value = value;
            }
        }

        /// <summary>
        /// SaveDocumentDate uses this as its test that the date may be written; EnableEdit sets it.
        /// </summary>
        protected bool DtpDocDateEnabled
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDocDate != null)
                {
                    return wbdtpDocDate.Enabled;
                }

                return dtpDocDate.Enabled;
            }

            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDocDate != null)
                {
                    wbdtpDocDate.Enabled = value;
                    return;
                }

                dtpDocDate.Enabled = value;
            }
        }

        protected DateTime DtpStartTimeValue
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpStartTime != null)
                {
                    return wbdtpStartTime.Value;
                }

                return dtpStartTime.Value;
            }

            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpStartTime != null)
                {
                    wbdtpStartTime.Value = value;
                    return;
                }

                dtpStartTime.Value = value;
            }
        }

        protected bool DtpStartTimeEnabled
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpStartTime != null)
                {
                    return wbdtpStartTime.Enabled;
                }

                return dtpStartTime.Enabled;
            }

            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpStartTime != null)
                {
                    wbdtpStartTime.Enabled = value;
                    return;
                }

                dtpStartTime.Enabled = value;
            }
        }

        protected DateTime DtpEndTimeValue
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpEndTime != null)
                {
                    return wbdtpEndTime.Value;
                }

                return dtpEndTime.Value;
            }

            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpEndTime != null)
                {
                    wbdtpEndTime.Value = value;
                    return;
                }

                dtpEndTime.Value = value;
            }
        }

        protected bool DtpEndTimeEnabled
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpEndTime != null)
                {
                    return wbdtpEndTime.Enabled;
                }

                return dtpEndTime.Enabled;
            }

            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpEndTime != null)
                {
                    wbdtpEndTime.Enabled = value;
                    return;
                }

                dtpEndTime.Enabled = value;
            }
        }

        /// <summary>
        /// New document. IsNew must be set before Construct, which then creates the database record
        /// and uses IsNew for the window title.
        /// </summary>
        public frmAssembly(RRM docType)
        {
            IsNew = true;
            Construct(-1, docType);
        }

        /// <summary>
        /// Existing document. IsSaved makes VerifyDocumentNr skip the duplicate-number check.
        /// </summary>
        public frmAssembly(int docID, RRM docType)
        {
            IsSaved = true;
            Construct(docID, docType);
        }

        /// <summary>
        /// IsArchive must be set before Construct, because it picks the DAO there and later the
        /// archived grid queries.
        /// </summary>
        public frmAssembly(int docID, RRM docType, bool isArchive)
        {
            IsSaved = true;
            IsArchive = isArchive;
            Construct(docID, docType);
        }

        /// <summary>
        /// The order matters. DocType, Dao and Manager are set before InitializeComponent.
        /// InitDateTimePickers runs after it because it builds on the designer pickers.
        /// </summary>
        private void Construct(int docID, RRM docType)
        {
            DocType = docType;
            
            Dao = DocumentDAOFactory.CreateDAO(DocType, IsArchive);
            Manager = (AssemblyManager)DocumentManagerFactory.CreateManager(DocType);

            InitializeComponent();

            InitDateTimePickers();

            //translacja wszystkich kontrolek formy
            T.Translate(this);

            // Returns before any document is created or loaded, so the form can be opened for
            // permission setup without touching a record.
            if (IsPermissionsDesignMode) { return; }

            // An existing ID is only stored here, and FillDocument below loads the rest. With -1 a
            // record is created at once for the current warehouse and user, so a new document
            // exists in the database until DeleteDocument removes it.
            if (docID != -1)
            {
                m_assembly = new Assembly();
                m_assembly.ID = docID;
                m_assembly.Type = DocType;
            }
            else
            {
                m_assembly = new Assembly();
                m_assembly.ID = DocDAO.CreateDocument(DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                m_assembly.Type = DocType;
            }

            //uzupelnienie obiektu elementami z DAO
            DocDAO.FillDocument(m_assembly);

            DocID = m_assembly.ID;

            Text = (IsNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") + T.R(DocumentTypeManager.Instance[DocType].Name);

            cmbWorders.HintTextBoxMode = HintTextBoxModes.ComboBox;

            uxDedicatedFields.DocumentType = DocType;

            // The location and print-grouping buttons appear only when their features are on in
            // Ustawienia. The grouping toggles restore their last state from saved settings, which
            // SaveData writes back.
            btnSetLocation.Visible = Ustawienia.WarehouseLocations;
            btnGroupProductsOnPrintouts.Visible = btnGroupItemsOnPrintouts.Visible = Ustawienia.SumowanieNaDokumentach;

            if (Ustawienia.SumowanieNaDokumentach)
            {
                btnGroupItemsOnPrintouts.Checked = LoadSettingBool("SumowanieNaDokumentach");
                btnGroupProductsOnPrintouts.Checked = LoadSettingBool("SumowanieProduktowNaDokumentach");
            }

            // Three cases. If rollback is allowed, the strip is shown normally. Otherwise a
            // document not yet accepted shows the strip with status changes off, and an accepted
            // document hides the strip.
            if (Ustawienia.AllowRollbackAssemblyDocuments)
            {
                stripDocStatus.RefreshStripControls();
            }
            else if (!DocDAO.IsDocumentAccepted(m_assembly.ID, m_assembly.Type))
            {
                stripDocStatus.AllowStatusChange = false;
                stripDocStatus.RefreshStripControls();
            }
            else
            {
                stripDocStatus.Visible = false;
            }

            // Runs after FillDocument, because the labels depend on IsTwoStepAssembly, IsFinished
            // and the accepted state read from the database.
            RefreshTwoStepAssemblyLabel();

            // Shows or hides worker selection from the setting. ShowWorkers also hides the
            // add-worker button for users without the matching permission.
            ShowWorkers(Ustawienia.KontrahenciPracownicy);
        }

        /// <summary>
        /// Hides both labels for a document that is not two-step, and also for a finished one when
        /// the two-step setting is off. Otherwise lblAssemblyNotFinished shows while the assembly
        /// is unfinished, and lblAssemblyFinished only once it is finished and accepted. Example:
        /// setting on, two-step, finished but not accepted gives neither label. Setting off,
        /// two-step, unfinished shows lblAssemblyNotFinished.
        /// </summary>
        private void RefreshTwoStepAssemblyLabel()
        {
            if (!Ustawienia.AllowTwoStepAssembly && (!m_assembly.IsTwoStepAssembly || m_assembly.IsFinished))
            {
                lblAssemblyFinished.Visible = lblAssemblyNotFinished.Visible = false;
                return;
            }
            else if (Ustawienia.AllowTwoStepAssembly && !m_assembly.IsTwoStepAssembly)
            {
                lblAssemblyFinished.Visible = lblAssemblyNotFinished.Visible = false;
                return;
            }

            lblAssemblyFinished.Visible = m_assembly.IsFinished && DocDAO.IsDocumentAccepted(m_assembly.ID, m_assembly.Type);
            lblAssemblyNotFinished.Visible = !m_assembly.IsFinished;
        }

        /// <summary>
        /// Acts only in week-based mode, where the base helper fills each field from its designer
        /// picker. Only the document date gets the Leave handler, so a changed date is written on
        /// leaving either picker; start and end times are stored only on save.
        /// </summary>
        private void InitDateTimePickers()
        {
            if (Ustawienia.UseWeekBasedDateControl)
            {
                InitWeekBasedDateTimePicker(ref wbdtpDocDate, dtpDocDate);
                InitWeekBasedDateTimePicker(ref wbdtpStartTime, dtpStartTime);
                InitWeekBasedDateTimePicker(ref wbdtpEndTime, dtpEndTime);

                wbdtpDocDate.Leave += dtpDocDate_Leave; 
            }
        }

        /// <summary>
        /// Called from frmAssembly_Load and again after each btnSave_Click, so grids, combos and
        /// column visibility follow the stored document. Columns are hidden by name, so these
        /// strings must match the captions the grid queries return.
        /// </summary>
        private void BindControls()
        {
            // Filters the worker list by the account kinds DocType accepts. The document's current
            // account ID and the language are passed as parameters.
            cmbWorders.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa", new SqlParameter("@Pracownicy", doctype.get(DocType).AccWorker),
                                            new SqlParameter("@Dostawcy", doctype.get(DocType).AccSupplier), new SqlParameter("@Odbiorcy", doctype.get(DocType).AccCustomer),
                                            new SqlParameter("@SelectedAccountID", m_assembly.ContractorID), new SqlParameter("@Lang", T.Language));

            db.BindCombo(cmbState, "AssemblyState.Combo.sql", "IDAssemblyState", "Status");

            dgcElements.HideColumn("IDRuchuMagazynowego");
            dgProducts.HideColumn("IDRuchuMagazynowego");

            if (!Ustawienia.NumerySeryjne)
            {
                dgcElements.HideColumn("Numery seryjne");
                dgProducts.HideColumn("Numery seryjne");
            }

            if (!Ustawienia.WarehouseLocations)
            {
                dgcElements.HideColumn("Lokalizacje");
                dgProducts.HideColumn("Lokalizacje");
            }

            if (!Ustawienia.Serie)
            {
                dgcElements.HideColumn("Seria i data ważności");
                dgcElements.HideColumn("Numer Serii");
                dgcElements.HideColumn("Data ważności");

                dgProducts.HideColumn("Seria i data ważności");
                dgProducts.HideColumn("Numer Serii");
                dgProducts.HideColumn("Data ważności");
            }

            // Handles the same ElementRuchuMagazynowego table for both grids: the materials grid
            // with Trilean.False and the products grid with Trilean.True.
            DedicatedColumnHelper.HideLimitedDedicatedColumns(dgcElements, DocType, "ElementRuchuMagazynowego", Commons.Enums.Trilean.False);
            DedicatedColumnHelper.HideLimitedDedicatedColumns(dgProducts, DocType, "ElementRuchuMagazynowego", Commons.Enums.Trilean.True);

            // Archived documents read both grids from one archived query, told apart by @IsProduct
            // (0 here, 1 in BindProducts). Live documents use separate materials and products
            // queries.
            if (IsArchive)
            {
                dgcElements.BindFromFile("ElementuRuchuMagazynowego.ArchivedAssemblyElements.sql", "IDElementuRuchuMagazynowego",
                                    new SqlParameter("@RuchMagazynowy", m_assembly.ID), db.Par("@IsProduct", 0));
            }
            else
            {
                dgcElements.BindFromFile("ElementuRuchuMagazynowego.AssemblyElements.sql", "IDElementuRuchuMagazynowego",
                                    new SqlParameter("@RuchMagazynowy", m_assembly.ID));
            }

            BindProducts();

            ReloadTemplates();
        }

        /// <summary>
        /// Picks the products source in this order: the archive query; the assembly lines of an
        /// unfinished two-step assembly, keyed by AssemblyID rather than the document ID; or the
        /// document's product movements. It is called again after FinishAssembly so the grid
        /// switches from lines to movements.
        /// </summary>
        protected virtual void BindProducts()
        {
            if (IsArchive)
            {
                dgProducts.BindFromFile("ElementuRuchuMagazynowego.ArchivedAssemblyElements.sql", "IDElementuRuchuMagazynowego",
                                    new SqlParameter("@RuchMagazynowy", m_assembly.ID), db.Par("@IsProduct", 1));
            }
            else
            {
                if (m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished)
                {
                    dgProducts.BindFromFile("AssemblyLines.AssemblyLines.sql", "IDElementuRuchuMagazynowego", new SqlParameter("@ID", m_assembly.AssemblyID));
                }
                else
                {
                    dgProducts.BindFromFile("ElementuRuchuMagazynowego.AssemblyProducts.sql", "IDElementuRuchuMagazynowego", new SqlParameter("@RuchMagazynowy", m_assembly.ID));
                }
            }
        }

        /// <summary>
        /// Runs once when the window is shown. Events are subscribed before binding and removed in
        /// frmAssembly_FormClosed. Time blockade or viewer mode may switch EnableEdit off before
        /// the lock step; the lock step is then skipped, so a read-only view does not take a lock.
        /// </summary>
        private void frmAssembly_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode) { return; }

            if (IsArchive)
            {
                // Archived documents open in viewer mode with the bottom button panel disabled.
                Tag = "Archived_RuchMagazynowy";
                ViewerMode = true;
                pnlButtons.Enabled = false;
            }

            Magazyny.ZmodyfikowanoDaneElementowEvent += new Magazyny.ZmodyfikowanoDaneElementowDelegate(Magazyny_ZmodyfikowanoDaneElementowEvent);
            Ustawienia.ZmodyfikowanoDaneUstawienEvent += new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent);
            DocumentEventManager.Instance.DocumentDeletedEvent += new EventHandler<DocumentChangedEventArgs>(DocumentEventManager_DocumentDeletedEvent);

            BindControls();
            FillControls();

            if (!IsNew)
            {
                // Loads the controls marked for binding for this document ID; txtDocumentNr and
                // cmbWorders are ReadAndWrite in the designer. New documents skip this step.
                Logika.Binding.MyBinding.Read(this, "IDRuchuMagazynowego=" + m_assembly.DocumentID.ID);
            }

            // Applies per-type control visibility. The last argument is true while the document
            // may still be deleted on cancel.
            WidocznoscKontrolek.UstawDlaObiektu(this, DocType, IsNew || DeleteIfCancel);

            // Hides the serial-number add button unless serials are on and unique per item,
            // matching the early return in btnAddSN_Click.
            if (!Ustawienia.NumerySeryjne || Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Item)
            {
                btnAddSN.Visible = false;
            }

            // A time blockade on the document date makes an existing document read-only. New
            // documents are not blocked here.
            if (!IsNew && DocDAO.IsTimeBlockadeForDocument(m_assembly.Type, m_assembly.Date))
            {
                EnableEdit = false;
            }

            if (ViewerMode)
            {
                gtcProducts.Enabled = gridToolbar.Enabled = false;
                EnableEdit = false;
            }

            // Locked records that the lock was taken, so FormClosed releases it. A LockException
            // from another user's lock turns the window into a viewer and names that user and
            // computer.
            if (EnableEdit)
            {
                try
                {
                    LocksDAO.Instance.AcquireLock(m_assembly.Type, m_assembly.ID);
                    Locked = true;
                }
                catch (LockException ex)
                {
                    EnableEdit = false;
                    ViewerMode = true;
                    MsgBox.ShowWarning("Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.", ex.User, ex.ComputerName);
                }
            }
        }

        /// <summary>
        /// Closes this window when the same document is deleted elsewhere. SkipCloseEvent makes
        /// FormClosing skip its save and delete prompts for a record that no longer exists.
        /// </summary>
        private void DocumentEventManager_DocumentDeletedEvent(object sender, DocumentChangedEventArgs e)
        {
            if (e.DocumentID.ID == DocID && e.DocumentID.Type == DocType)
            {
                SkipCloseEvent = true;
                Close();
            }
        }

        /// <summary>
        /// A settings change may switch workers on or off, so visibility is reapplied and the
        /// materials grid is rebound with the live materials query.
        /// </summary>
        private void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
            if (DesignMode) { return; }

            ShowWorkers(Ustawienia.KontrahenciPracownicy);

            dgcElements.BindFromFile("ElementuRuchuMagazynowego.AssemblyElements.sql", "IDElementuRuchuMagazynowego",
                                   new SqlParameter("@RuchMagazynowy", m_assembly.ID));
        }

        /// <summary>
        /// Reloads the materials grid when warehouse elements change, keeping the current page and
        /// selection. An unbound grid, as before BindControls, is skipped.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneElementowEvent(object sender, ZmodyfikowanoDaneElementowEventArgs e)
        {
            if (!DesignMode && dgcElements.IsBinded)
            {
                dgcElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Saves without the element warnings first so the export reads stored data. An early
        /// return when no template is chosen still passes through finally and resets the cursor;
        /// GetTemplateID has already marked cmbTemplate with an error. A non-empty result string
        /// from the export is shown as an error.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            if (!SaveData(false))
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                int templateID = GetTemplateID();

                if (templateID == -1)
                {
                    return;
                }

                string query = GetTemplateQuery(templateID);
                TemplateSettings templateSettings = new TemplateSettings(T.Language, true);
                TemplatePrinting miralioPrinting = new TemplatePrinting(txtDocumentNr.Text);
                string result = miralioPrinting.ExportToPDF(templateID, query, GenerateSubQuery(templateSettings), 1, new TemplatePrinting.FileName(txtDocumentNr.Text.ToProperFileName(), true), null, templateSettings);
                
                if (result != "")
                {
                    MsgBox.ShowError(result);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds two subqueries in a fixed order: index 0 is Surowce (materials) and index 1 is
        /// Produkty, and the code below addresses them by those indexes. Each side takes a summed
        /// query when grouping is on in settings and its toggle is checked. Products also switch to
        /// assembly-line queries for an unfinished two-step assembly, matching BindProducts.
        /// </summary>
        private SubQuery[] GenerateSubQuery(TemplateSettings templateSettings)
        {
            List<SubQuery> list = new List<SubQuery>();
            string sql;
            
            if (Ustawienia.SumowanieNaDokumentach && btnGroupItemsOnPrintouts.Checked)
			{
				sql = db.R("Szablony.3.KompletacjaPozycjeSuma.sql");
			}
			else
			{
	            sql = db.R("Szablony.3.KompletacjaPozycje.sql");
			}
			
			list.Add(new SubQuery("Surowce", sql));

            // Carries the grid filters into the printout so it lists the same rows as the grid.
            // For products, the grid column Nazwa is mapped to the query column Nazwa produktu.
            if (!dgcElements.Filter.IsEmpty())
            {
                templateSettings.SetFilteredColumns(list[0].Name, TemplatesHelper.FilterSubquery(list[0], dgcElements.Filter));
            }

            if (m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished)
            {
                if (Ustawienia.SumowanieNaDokumentach && btnGroupProductsOnPrintouts.Checked)
			    {
				    sql = db.R("Szablony.3.AssemblyLinesSum.sql");
			    }
			    else
			    {
	                sql = db.R("Szablony.3.AssemblyLines.sql");
			    }
            }
            else
            {
                if (Ustawienia.SumowanieNaDokumentach && btnGroupProductsOnPrintouts.Checked)
			    {
				    sql = db.R("Szablony.3.KompletacjaPozycjeProdSuma.sql");
			    }
			    else
			    {
	                sql = db.R("Szablony.3.KompletacjaPozycjeProd.sql");
			    }
            }

            list.Add(new SubQuery("Produkty", sql));

            if (!dgProducts.Filter.IsEmpty())
            {
                templateSettings.SetFilteredColumns(list[1].Name, TemplatesHelper.FilterSubquery(list[1], dgProducts.Filter, new Dictionary<string, string>() { {"Nazwa", "Nazwa produktu"} }, true));
            }

            // Copies the grid's sort order into a query only when that side is not grouped. A
            // grouped query is left as it came.
            if (!Ustawienia.SumowanieNaDokumentach || !btnGroupProductsOnPrintouts.Checked)
            {
                list[1].Query = TemplatesHelper.SetQueryOrderBy(list[1].Query, "Nazwa produktu", dgProducts.SortingInfo, new[] { "@ID" });
            }

            if (!Ustawienia.SumowanieNaDokumentach || !btnGroupItemsOnPrintouts.Checked)
            {
                list[0].Query = TemplatesHelper.SetQueryOrderBy(list[0].Query, dgcElements.SortingInfo, new[] { "@ID" });
            }

            return list.ToArray();
        }

        private string GetTemplateQuery(int templateID)
        {
            return
                db.R("Szablony.3.Kompletacja.sql").Replace("@IDRuchuMagazynowego", m_assembly.ID.ToString())
                .Replace("@TemplateLang", TemplatesHelper.GetTemplateLanguage(templateID).ToSQLString());
        }

        /// <summary>
        /// Same flow as btnPDF_Click, but prints. CheckAndFirePrinting also triggers it after an
        /// element dialog's save-and-print, so it goes through SaveData again.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!SaveData(false))
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                int templateID = GetTemplateID();

                if (templateID == -1)
                {
                    return;
                }

                string query = GetTemplateQuery(templateID);
                TemplateSettings templateSettings = new TemplateSettings(T.Language, true);
                TemplatePrinting miralioPrinting = new TemplatePrinting(txtDocumentNr.Text);
                string result = miralioPrinting.PrintTemplate(templateID, query, GenerateSubQuery(templateSettings), -1, null, templateSettings);

                if (result != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the template editor. A complex template is refused before the editor is
        /// initialized. With no template selected (-1), the editor opens without loading one. The
        /// combo is then reloaded with the previous ID so edits and new templates appear.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (!SaveData(false))
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                MIRALIOMainForm frm = new MIRALIOMainForm();
                int templateID = GetTemplateID();
                string query = GetTemplateQuery(templateID);
                if (TemplatesHelper.IsComplexTemplate(templateID))
                {
                    MsgBox.ShowWarning("Nie można edytować szablonów złożonych. Aby zmienić szablon złożony, należy edytować szablony składowe.");
                    return;
                }

                frm.Initialize(TemplateType.Kompletacja, db.GetConnection(), query, GenerateSubQuery(frm.TemplateSettings));
                if (templateID != -1)
                {
                    frm.Open(templateID);
                }

                frm.ShowDialog();

                ReloadTemplates(templateID);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves with the element checks. IsNew is cleared so FillControls shows the stored number
        /// instead of generating another; then the grids and header are rebound and the parent list
        /// refreshed. Exceptions not handled inside SaveData are logged with the last database
        /// error.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveData(true))
                {
                    IsNew = false;

                    //żeby po zapisie nie pojawił się kolejny dokument
                    DocDAO.FillDocument(m_assembly);

                    BindControls();
                    FillControls();

                    //odswieza dane na poprzedniej kontrolce
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);
                }
            }
            catch (Exception exc)
            {
                Trace.TraceError("Wyjątek podczas zapisywania dokumentu. DB: " + db.LastError + "\r\n EX: " + exc);
                MsgBox.ShowError(exc, "Nie udało się zapisać dokumentu: @1 \r\n Komunikat z bazy danych: @2", exc.Message, db.LastError);
            }
        }

        /// <summary>
        /// SkipCloseEvent stops FormClosing from running SaveData a second time after this
        /// successful save.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            if (SaveData(true))
            {
                SkipCloseEvent = true;

                //odswieza dane na poprzedniej kontrolce
                Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);

                Close();
            }
        }

        /// <summary>
        /// DeleteDocument returns false only when the user refuses to delete a document that has
        /// items, and then the window stays open. Otherwise the parent list is refreshed and the
        /// form closes with Cancel, skipping the closing prompts.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (DeleteDocument())
            {
                SkipCloseEvent = true;

                //odswieza dane na poprzedniej kontrolce
                Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);

                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Handles closes not marked by SkipCloseEvent; viewer mode closes without saving. An empty
        /// document that is new or delete-on-cancel asks whether to delete it: Yes deletes, any
        /// other answer saves without element warnings. Any other document is saved with the full
        /// checks. A failed save or a refused deletion cancels the close.
        /// </summary>
        private void frmAssembly_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SkipCloseEvent) { return; }

            if (ViewerMode) { return; }

            if (DocDAO.GetElementsCount(DocID) == 0 && (IsNew || DeleteIfCancel))
            {
                if (MsgBox.ShowQuestion("Dokument jest pusty. Czy chcesz go usunąć?") == DialogResult.Yes)
                {
                    e.Cancel = !DeleteDocument();
                }
                else
                {
                    e.Cancel = !SaveData(false);
                }

                return;
            }

            e.Cancel = !SaveData(true);
        }

        /// <summary>
        /// Releases the edit lock only if frmAssembly_Load took it. It then removes the three
        /// subscriptions added there, so the event sources stop calling into this closed form; a
        /// delegate built from the same method and target removes the earlier one. Errors from
        /// these removals are ignored.
        /// </summary>
        private void frmAssembly_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Locked)
            {
                LocksDAO.Instance.ReleaseLock(m_assembly.Type, m_assembly.ID);
            }

            try { Magazyny.ZmodyfikowanoDaneElementowEvent -= new Magazyny.ZmodyfikowanoDaneElementowDelegate(Magazyny_ZmodyfikowanoDaneElementowEvent); }
            catch { }

            try { Ustawienia.ZmodyfikowanoDaneUstawienEvent -= new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent); }
            catch { }

            try { DocumentEventManager.Instance.DocumentDeletedEvent -= new EventHandler<DocumentChangedEventArgs>(DocumentEventManager_DocumentDeletedEvent); }
            catch { }

            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        /// <summary>
        /// Opens the shared editor for the AssemblyState table with two extra flags, one for
        /// finishing and one for blocking, which drive cmbState_SelectedIndexChanged. With two-step
        /// assembly on, a missing finishing status leaves no way to finish, hence the warning.
        /// Rebinding cmbState drops its selection, so it is restored below.
        /// </summary>
        private void btnStatusEdit_Click(object sender, EventArgs e)
        {
            frmComboItemsEdit f = new frmComboItemsEdit(T.R("Statusy kompletacji"), T.R("Status kompletacji"),
                "AssemblyState", 100, "IDAssemblyState", "Name", "DefaultValue", null, Properties.Resources.KMstatus)
            {
                AdditionalColumns = 
                { 
                    new ComboItemsEditColumnData("IsFinishState", T.R("Kończy kompletację"), ComboItemsEditColumnDataTypes.Bool)
                    ,new ComboItemsEditColumnData("IsBlocking", T.R("Blokuje kompletację"), ComboItemsEditColumnDataTypes.Bool)
                }
            };
            f.ShowDialog(this);

            if (Ustawienia.AllowTwoStepAssembly && !DocDAO.ExistFinishState())
            {
                MsgBox.ShowWarning("Uwaga: Brak statusu kończącego kompletację spowoduje brak możliwości zakończenia kompletacji.");
            }
            
            //odswieżenie statusów
            db.BindCombo(cmbState, "AssemblyState.Combo.sql", "IDAssemblyState", "Status");

            // A status of 0 or less means none is stored. The default from
            // AssemblyState.Default.sql is then selected, unless that returns -1.
            if (m_assembly.State > 0)
            {
                cmbState.SelectedValue = m_assembly.State;
            }
            else
            {
                int defaultState = db.SqlInt("AssemblyState.Default.sql");
                if (defaultState != -1)
                {
                    cmbState.SelectedValue = defaultState;
                }
            }
        }

        /// <summary>
        /// Selects a worker created in the dialog at once. The dialog receives the same account
        /// kinds used to fill cmbWorders.
        /// </summary>
        private void btnAddWorker_Click(object sender, EventArgs e)
        {
            frmEdytujKontrahenta f = new frmEdytujKontrahenta(doctype.get(DocType).AccSupplier, doctype.get(DocType).AccCustomer, doctype.get(DocType).AccWorker);
            if (DialogResult.OK == f.ShowDialog())
            {
                cmbWorders.SelectedID = f.AccountID;
            }
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            AddElement(false, e);
        }

        /// <summary>
        /// Shared by both add buttons. The document is saved and its date stored first, so the
        /// element dialog works against the current header. The dialog repeats while it returns OK
        /// and the OtworzOknoDodawania setting is on, and stops after a print request. Each product
        /// ID goes through PostAddElement, which can add materials, so RawMaterialsChanged runs
        /// afterwards. Example: two products saved in the first dialog, then Cancel, gives
        /// addedCount 2 and one recalculation.
        /// </summary>
        private void AddElement(bool isProduct, GridToolbarEventArgs e)
        {
            if (!EnableEdit)
            {
                return;
            }

            if (!SaveData(false))
            {
                return;
            }

            SaveDocumentDate();

            int addedCount = 0;

            DialogResult dialogRes = DialogResult.OK;
            while (dialogRes == DialogResult.OK)
            {
                frmAssemblyElementEdit f = CreateAssemblyElementEditForm(m_assembly, -1, isProduct);
                dialogRes = f.ShowDialog(this);

                if (dialogRes == DialogResult.OK)
                {
                    addedCount += f.ElementsIDs.Count;
                    PostAddElement(f.ElementsIDs, isProduct);
                }

                // Reloads the grids after every pass, including cancelled ones. The print flags
                // are checked even when the dialog was cancelled.
                ReloadElements();

                if (CheckAndFirePrinting(f, isProduct))
			    {
				    break;
			    }
                else if (!Ustawienia.OtworzOknoDodawania)
                {
                    break;
                }
            }

            if (isProduct && addedCount > 0)
            {
                RawMaterialsChanged();
            }
        }

        /// <summary>
        /// Returns true when the dialog asked for printing, which ends the add loop. Document
        /// printing reuses btnPrint_Click. Label printing targets only the element IDs the dialog
        /// just saved, using the product or material label query.
        /// </summary>
        private bool CheckAndFirePrinting(frmAssemblyElementEdit frm, bool isProduct)
        {
            if (frm.SaveAndPrintClicked)
            {
                btnPrint.PerformClick();
                return true;
            }

            if (frm.SaveAndPrintLablesClicked)
            {
                if (isProduct)
                {
                    PrintMiralioSelectedProductsLabels(false, frm.ElementsIDs.ToArray());
                }
                else
                {
                    PrintLabels(db.R("Szablony.1.SurowceZkompletacji.sql"), false, dgcElements, false, frm.ElementsIDs.ToArray());
                }

                return true;
            }

            return false;
        }

        private void PostAddElement(List<int> elementsIDs, bool isProduct)
        {
            foreach (int id in elementsIDs)
            {
                PostAddElement(id, isProduct);
            }
        }

        /// <summary>
        /// Loads the saved element, from the assembly lines when it is an unfinished two-step
        /// product. For a product whose article has a material library, and only if the user
        /// agrees, it adds each library material scaled by the product amount. Shortages are filled
        /// from replacement articles, and the user may then set the product's unit price from the
        /// total value added.
        /// </summary>
        private void PostAddElement(int elementID, bool isProduct)
        {
            AssemblyElement ae = new AssemblyElement();
            ae.ID = elementID;

            if (isProduct && m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished)
            {
                DocDAO.FillAssemblyLineElement(ae);
            }
            else
            {
                DocDAO.FillElement(ae);
            }

            List<string> itemsWithSnUsed = new List<string>();

            if (isProduct)
            {
                int libID = ArticlesDAO.Instance.GetMaterialLibID(ae.ArticleID);
                // The block runs when the article has a library (libID is not -1) and the user
                // answers Yes; otherwise everything below is skipped.
                if (!(libID == -1 || MsgBox.ShowQuestion("Czy dodać surowce produktu @1?", ArticlesDAO.Instance.GetArticleName(ae.ArticleID)) != DialogResult.Yes))
                {
                    LMDataTable replacements = LMDataTable.Create(new[] { T.R("Surowiec"), T.R("Zamiennik"), T.R("Ilość") });

                    decimal overallValue = 0;

                    List<LibraryElement> elements = LibraryDAO.Instance.GetLibraryElements(libID);

                    foreach (LibraryElement el in elements)
                    {
                        // The required amount is the library amount per product times the product
                        // amount; for example, 2 per product and 5 products need 10.
                        decimal wymagane = el.Amount * ae.Amount;

                        // Articles that require serial numbers are added with amount 0 and named
                        // in a message at the end.
                        if (SerialNumbersDAO.Instance.RequireSerials(el.ArticleID))
                        {
                            wymagane = 0;
                            itemsWithSnUsed.Add(ArticlesDAO.Instance.GetArticleName(el.ArticleID));
                        }

                        decimal substitutesStock;

                        Dictionary<int, decimal> substitutes = LibraryDAO.Instance.GetReplacementsMap(el, m_assembly.Date,
                            out substitutesStock);

                        // For a non-service article whose substitutesStock for the document date
                        // is below the requirement, the user may continue with the smaller amount.
                        // No ends the whole materials loop. Materials already added stay, and the
                        // summary and price steps below still run.
                        if (!ArticlesDAO.Instance.IsService(el.ArticleID) && substitutesStock < wymagane)
                        {
                            if (MsgBox.ShowQuestion("Brak wystarczającej ilości towaru @1. Czy kontynuować ze zmniejszoną ilością?", magazyn.Logika.Accelerators.art.Name(el.ArticleID)) != DialogResult.Yes)
                            {
                                break;
                            }

                            wymagane = substitutesStock;
                        }

                        decimal required = wymagane;

                        // The candidates are the library article first, then its replacements in
                        // the order ReplacementsDesc gives from the map.
                        List<int> ids = new List<int>(el.ReplacementsDesc(substitutes));
                        ids.Insert(0, el.ArticleID);

                        foreach (int id in ids)
                        {
                            // The amount taken from each candidate comes from its stock at the
                            // document date and the amount still required. Services skip the stock
                            // check and take the whole remaining amount.
                            decimal substitutesAvailable = Commons.Utils.Csharp.Min(magazyn.Logika.Accelerators.art.Stock(id, m_assembly.Date), required, 0);

                            if (magazyn.Logika.Accelerators.art.IsService(id))
                            {
                                substitutesAvailable = required;
                            }

                            // A candidate with nothing to give is skipped only when there are
                            // other candidates; a lone article is still saved, with amount 0.
                            if (substitutesAvailable == 0 && ids.Count > 1)
                            {
                                continue;
                            }

                            try
                            {
                                AssemblyElement ae2 = new AssemblyElement();
                                ae2.Amount = substitutesAvailable;
                                ae2.ArticleID = id;
                                ae2.AssemblyID = m_assembly.AssemblyID;
                                ae2.DocumentID = m_assembly.DocumentID.ID;
                                ae2.Document = m_assembly;

                                // Each line is saved and announced through DocumentEventManager.
                                // Its value, the amount times the element price the DAO reports
                                // for the new line, is then added to overallValue. required
                                // shrinks by each amount: if the library article gives 6 of 10,
                                // the next replacement is asked for 4. Replacement use is recorded
                                // for the summary table.
                                DocDAO.SaveElement(ae2, null, false);
                                DocumentEventManager.Instance.DocumentLineSaved(m_assembly.ID, m_assembly.Type, null, ae2);

                                overallValue += substitutesAvailable * DocDAO.GetElementPrice(ae2.ID);
                                required -= substitutesAvailable;

                                if (id != el.ArticleID)
                                {
                                    replacements.AddRow(magazyn.Logika.Accelerators.art.Name(el.ArticleID),
                                        magazyn.Logika.Accelerators.art.Name(id), Fmt.Qty(substitutesAvailable));
                                }
                            }
                            catch (Exception exc)
                            {
                                // When a save fails, the user is asked whether to go on. No stops
                                // only the candidates of the current material, and the outer loop
                                // moves to the next material.
                                if (MsgBox.ShowQuestion("Nie udało się dodać towaru @1: @2 \n. Czy kontynuowac dodawanie pozostałych surowców?", magazyn.Logika.Accelerators.art.Name(id), exc.Message) != DialogResult.Yes)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // Lists which replacement articles stood in for which materials and in what
                    // quantity, only when at least one was used.
                    if (replacements.RowCount > 0)
                    {
                        MsgBoxDgv.ShowInfo("W trakcie kompletacji wykorzystano zamienniki dla następujących surowców:", replacements);
                    }

                    // Updates the price only for a nonzero product amount, which keeps the
                    // division defined. It does so without asking when the product has no price
                    // yet, and otherwise only after the user agrees. Unit price is overallValue
                    // divided by the amount; materials worth 120 for 5 products give 24.
                    if (ae.Amount != 0 && (ae.Price == 0 || (ae.Price != 0 && MsgBox.ShowQuestion("Czy zaktualizować cenę produtku na podstawie wartości surowców?") == DialogResult.Yes)))
                    {
                        Manager.UpdateElementPrice(m_assembly, true, ae.ID, overallValue / ae.Amount);
                    }

                    if (itemsWithSnUsed.Count > 0)
                    {
                        MsgBox.ShowInfo("Następujące towary ze względu na obsługę numerów seryjnych zostały dodane do dokumentu ze stanem 0:\n\n@1", ListHelper.ToString(itemsWithSnUsed));
                    }
                }
            }

        }

        /// <summary>
        /// Unfinished two-step products are edited as assembly lines through the derived dialog;
        /// everything else uses frmAssemblyElementEdit.
        /// </summary>
        private frmAssemblyElementEdit CreateAssemblyElementEditForm(Assembly assembly, int elementID, bool isProduct)
        {
            if (isProduct && m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished)
            {
                return new frmAssemblyLineElementEdit(assembly, elementID);
            }
            else
            {
                return new frmAssemblyElementEdit(m_assembly, elementID, isProduct);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            DeleteElements(e, dgcElements);
        }

        /// <summary>
        /// Works on either grid. A selected ID is deleted only if CheckElementRelations allows it.
        /// Blocked rows show the related documents and the loop continues, while an exception stops
        /// the remaining deletions. Product prices are recalculated only after material deletions,
        /// and both grids reload even after a failure.
        /// </summary>
        private void DeleteElements(GridToolbarEventArgs e, DynamicGridCtrl dgc)
        {
            if (!EnableEdit)
            {
                return;
            }

            List<object> selectedIds = dgc.GetSelectedRowsIDs();

            if (selectedIds == null || selectedIds.Count == 0)
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
            {
                return;
            }

            try
            {
                foreach (int id in selectedIds)
                {
                    string message = "";
                    if (DocDAO.CheckElementRelations(id, m_assembly.ID, ref message))
                    {
                        DocDAO.DeleteElement(id);
                    }
                    else
                    {
                        MsgBox.ShowWarning("Nie można usunąć elementu ze względu na powiązania z dokumentami: @1", message);
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.TraceError("Problem podczas usuwania elementów: " + exc);
                MsgBox.ShowError(exc, "Nie udało się usunąć elementów");
            }

            if (dgc == dgcElements)
            {
                RawMaterialsChanged();
            }

            ReloadElements();
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            EditElement(false, e);
        }

        /// <summary>
        /// int.MinValue in SelectedRowID means no row is selected. After OK on a material, product
        /// prices are recalculated; edited products trigger no recalculation. The print flags are
        /// honoured whatever the dialog returned.
        /// </summary>
        private void EditElement(bool isProduct, GridToolbarEventArgs e)
        {
            if (!EnableEdit)
            {
                return;
            }

            if (e.SelectedRowID != int.MinValue)
            {
                frmAssemblyElementEdit f = CreateAssemblyElementEditForm(m_assembly, e.SelectedRowID, isProduct);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    if (!isProduct)
                    {
                        RawMaterialsChanged();
                    }

                    ReloadElements();
                }

                CheckAndFirePrinting(f, isProduct);
            }
        }

        private void dgcElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmAssembly_RefreshView(object sender, EventArgs e)
        {
            ReloadElements();
        }

        /// <summary>
        /// Writes a changed and valid date straight to the database as soon as the picker loses
        /// focus, without a full save. SaveDocumentDate also updates m_assembly.Date, so leaving
        /// again with no change does nothing.
        /// </summary>
        private void dtpDocDate_Leave(object sender, EventArgs e)
        {
            if (m_assembly.Date == DtpDocDateValue)
            {
                return;
            }

            if (VerifyDocumentDate())
            {
                SaveDocumentDate();
            }
        }

        /// <summary>
        /// Skips grids that are not yet bound, so calls made before BindControls do nothing.
        /// </summary>
        private void ReloadElements()
        {
            if (dgcElements.IsBinded)
            {
                dgcElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }

            if (dgProducts.IsBinded)
            {
                dgProducts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Copies m_assembly into the header. While IsNew holds, each call asks
        /// DocumentNumberManager for a fresh number instead of showing the stored one.
        /// </summary>
        private void FillControls()
        {
            if (IsNew)
            {
                txtDocumentNr.Text = DocumentNumberManager.Instance.GenerateNumberMCA(m_assembly.Type);
            }
            else
            {
                txtDocumentNr.Text = m_assembly.Number;
            }

            DtpDocDateValue = m_assembly.Date;
            cmbWorders.SelectedID = m_assembly.ContractorID;

            if (m_assembly.State > 0)
            {
                cmbState.SelectedValue = m_assembly.State;
            }
            else
            {
                int defaultState = db.SqlInt("AssemblyState.Default.sql");
                if (defaultState != -1)
                {
                    cmbState.SelectedValue = defaultState;
                }
            }

            // Replaces unset, error-marker or too-early times with the current time, because
            // assigning a value below a DateTimePicker's MinDate throws
            // ArgumentOutOfRangeException.
            if (m_assembly.StartTime == DateTime.MinValue || m_assembly.StartTime == db.ERROR_DATE || m_assembly.StartTime < dtpStartTime.MinDate)
            {
                DtpStartTimeValue = DateTime.Now;
            }
            else
            {
                DtpStartTimeValue = m_assembly.StartTime;
            }

            if (m_assembly.EndTime == DateTime.MinValue || m_assembly.EndTime == db.ERROR_DATE || m_assembly.EndTime < dtpEndTime.MinDate)
            {
                DtpEndTimeValue = DateTime.Now;
            }
            else
            {
                DtpEndTimeValue = m_assembly.EndTime;
            }

            txtComment.Text = m_assembly.Remarks;
        }

        /// <summary>
        /// Reverse of FillControls. The cast of cmbState.SelectedValue needs a selection; SaveData
        /// calls VerifyControls first, which rejects an empty status.
        /// </summary>
        private void FillDataObject()
        {
            m_assembly.Date = DtpDocDateValue;
            m_assembly.Remarks = txtComment.Text;
            m_assembly.ContractorID = cmbWorders.SelectedID;
            m_assembly.EndTime = DtpEndTimeValue;
            m_assembly.Number = txtDocumentNr.Text;
            m_assembly.StartTime = DtpStartTimeValue;
            m_assembly.State = (int)cmbState.SelectedValue;
        }

        /// <summary>
        /// Stops at the first problem and marks that control. The end-time error goes on the
        /// week-based picker when it exists, and on the standard one otherwise. A worker is
        /// required only when the type demands one and the combo is visible; int.MinValue is the
        /// combo's empty value.
        /// </summary>
        private bool VerifyControls()
        {
            //czyszczenie bledow
            errorProvider.Clear();

            if (DtpEndTimeValue < DtpStartTimeValue)
            {
                errorProvider.SetError((Control)wbdtpEndTime ?? dtpEndTime, T.R("Czas zakończania nie może być wcześniejszy niż czas rozpoczęcia"));
                return false;
            }

            if (cmbState.SelectedItem == null)
            {
                errorProvider.SetError(cmbState, T.R("Wybierz status"));
                return false;
            }

            if (DocDAO.IsAccountMandatory(DocType) && cmbWorders.Visible && cmbWorders.SelectedID == int.MinValue)
            {
                errorProvider.SetError(cmbWorders, T.R("Proszę wybrać pracownika."));
                MsgBox.ShowWarning("Proszę wybrać pracownika.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks only unsaved documents. On a duplicate number, the user may take the next
        /// generated number, which replaces the text; on any other answer the typed number is kept.
        /// Saving continues either way.
        /// </summary>
        private bool VerifyDocumentNr()
        {
            if (IsSaved) return true;

            string docNumber = txtDocumentNr.Text;
            if (DocDAO.FindDocumentByNameExcludeID(docNumber, m_assembly.ID) != -1)
            {
                if (MsgBox.ShowQuestion("Dokument o numerze @1 już istnieje w bazie. Czy zapisać z kolejnym numerem dokumentu?", docNumber) 
                    != DialogResult.Yes)
                {                    
                    return true;
                }
                docNumber = DocumentNumberManager.Instance.GenerateNumberMCA(m_assembly.Type);
                txtDocumentNr.Text = docNumber;
            }
            return true;
        }

        /// <summary>
        /// Skipped when called with false. Only the first matching warning is asked: an empty
        /// document, then no products, then no materials. Declining it stops the save. The
        /// lacking-materials table only informs and does not stop the save; the lines query is used
        /// for unfinished two-step assemblies.
        /// </summary>
        private bool CheckElements(bool checkElements)
        {
            if (!checkElements)
            {
                return true;
            }

            if (DocDAO.GetElementsCount(DocID) == 0)
            {
                if (MsgBox.ShowQuestion("Uwaga: dokument jest pusty. Czy chcesz kontynuować?") != DialogResult.Yes)
                {
                    return false;
                }
            }
            else if (DocDAO.GetProductsCount(m_assembly) == 0)
            {
                if (MsgBox.ShowQuestion("Uwaga: nie dodano żadnych produktów. Czy chcesz kontynuować?") != DialogResult.Yes)
                {
                    return false;
                }
            }
            else if (DocDAO.GetMaterialCount(m_assembly.ID) == 0)
            {
                if (MsgBox.ShowQuestion("Uwaga: nie dodano żadnych surowców. Czy chcesz kontynuować?") != DialogResult.Yes)
                {
                    return false;
                }
            }

            if (Ustawienia.AllowAddLackingLibrariesOnAssembly && Manager.CheckForLackingMaterial(m_assembly).Rows.Count > 0)
            {
                string itemsSQL = "ElementuRuchuMagazynowego.AssemblyLackingMaterial.sql";
                
                if (m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished)
                {
                    itemsSQL = "AssemblyLines.AssemblyLackingMaterial.sql";
                }

                MsgBoxDgc.ShowWarning("Uwaga: do pełnej kompletacji brakuje następujących surowców:", itemsSQL, "IDTowaru", db.Par("@DocID", m_assembly.ID));
            }

            return true;
        }

        /// <summary>
        /// The gate for every save. It refreshes the edit lock, then runs the checks in order
        /// (date, number, element warnings, account, controls, value comparison) and stops at the
        /// first failure, before anything is written. On success it stores the header, saves the
        /// bound fields, reloads m_assembly and remembers the grouping toggles. It returns false on
        /// any failed check or caught exception.
        /// </summary>
        private bool SaveData(bool checkElements)
        {
            LocksDAO.Instance.RefreshLock(DocType, DocID);

            if (!VerifyDocumentDate())
            {
                return false;
            }

            if (!VerifyDocumentNr())
            {
                return false;
            }

            if (!CheckElements(checkElements))
            {
                return false;
            }

            if (!VerifyAccount(cmbWorders.SelectedID))
            {
                return false;
            }

            if (!VerifyControls())
            {
                MsgBox.ShowWarning("Wykryto błędy uniemożliwiające zapisanie dokumentu");
                return false;
            }

            // With element checks and the alert setting on, product and material values are
            // compared after rounding to the price decimals. With 2 decimals, 10.004 and 10.001
            // both become 10.00 and pass. Only an explicit No stops the save.
            if (checkElements && Ustawienia.AlertIfProductsAndMaterialsValsDiffer
                && Math.Round(Manager.GetProductsValue(m_assembly), Ustawienia.MiejscaCeny) != Math.Round(Manager.GetMaterialsValue(m_assembly), Ustawienia.MiejscaCeny)
                && MsgBox.ShowQuestion("Uwaga: Wartości surowców oraz produktów są różne! Czy na pewno chcesz kontynuować?") == DialogResult.No)
            {
                return false;
            }

            try
            {
                FillDataObject();
                DocDAO.SaveDocument(m_assembly);
                Logika.Binding.MyBinding.Save(this, "IDRuchuMagazynowego", m_assembly.DocumentID.ID);

                // Reloaded so m_assembly holds what the database now has before anything else
                // reads it.
                DocDAO.FillDocument(m_assembly);

                if (Ustawienia.SumowanieNaDokumentach)
                {
                    SaveSetting("SumowanieNaDokumentach", btnGroupItemsOnPrintouts.Checked);
                    SaveSetting("SumowanieProduktowNaDokumentach", btnGroupProductsOnPrintouts.Checked);
                }

                IsSaved = true;
                return true;
            }
            catch (Logika.Binding.Exceptions.LMBindingException EBindingExc)
            {
                if (EBindingExc.Control != null)
                {
                    errorProvider.SetError(EBindingExc.Control, EBindingExc.Message);
                }
                return false;
            }
            catch (Exception exc)
            {
                Trace.TraceError("Wyjątek podczas zapisywania dokumentu. DB: " + db.LastError + "\r\n EX: " + exc);
                MsgBox.ShowError(exc, "Nie udało się zapisać dokumentu: @1 \r\n Komunikat z bazy danych: @2", exc.Message, db.LastError);
            }

            return false;
        }

        /// <summary>
        /// The DAO check reports a problem by throwing, and its message is shown. Otherwise the
        /// base form's date rule for DocType decides.
        /// </summary>
        private bool VerifyDocumentDate()
        {
            try
            {
                DocDAO.VerifyDocumentDate(DocType, m_assembly.ID, DtpDocDateValue);
            }
            catch (Exception exc)
            {
                MsgBox.ShowWarning(exc.Message);
                return false;
            }

            return VerifyDocumentDate(DocType, DtpDocDateValue);
        }

        /// <summary>
        /// Acts only for new or delete-on-cancel documents, and returns true otherwise so the
        /// caller may close. With the blocking setting on, items present and no delete permission,
        /// it returns true without deleting. With items, the user must confirm, and No returns
        /// false. The lock is released before the record is deleted.
        /// </summary>
        private bool DeleteDocument()
        {
            if (IsNew || DeleteIfCancel)
            {
                int count = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql", new SqlParameter("@IDRuchuMagazynowego", m_assembly.ID));

                if (Ustawienia.BlockDeletingNewDocsIfNoPermissions && count > 0 && !PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetDeleteDocumentOperationName(m_assembly.Type)))
                {
                    return true;
                }

                if (count > 0)
                {
                    if (MsgBox.ShowQuestion("Czy usunąć dokument wraz z dodanymi towarami?") == DialogResult.No)
                    {
                        return false;
                    }
                }

                LocksDAO.Instance.ReleaseLock(m_assembly.Type, m_assembly.ID);


                DocDAO.DeleteDocument(m_assembly.ID);
            }
            return true;
        }

        /// <summary>
        /// Checks the permission on each call, so the add-worker button stays hidden for users
        /// without it even when workers are shown.
        /// </summary>
        private void ShowWorkers(bool show)
        {
            lblWorkers.Visible = cmbWorders.Visible = show;

            if (!PermissionsDAO.Instance.IsOperationAllowed("Dodaj kontrahenta", Ustawienia.IdUzytkownika))
            {
                btnAddWorker.Visible = false;
            }
        }

        /// <summary>
        /// Skipped while the date picker is disabled, so a document locked against editing keeps
        /// its stored date. Otherwise the date is written to the database and copied into
        /// m_assembly.
        /// </summary>
        private void SaveDocumentDate()
        {
            if (DtpDocDateEnabled)
            {
                DocDAO.SetDocumentDate(m_assembly.DocumentID.ID, DtpDocDateValue);

                m_assembly.Date = DtpDocDateValue;
            }
        }

        private void gtcProducts_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            AddElement(true, e);
        }

        private void gtcProducts_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            DeleteElements(e, dgProducts);
        }

        private void gtcProducts_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            EditElement(true, e);
        }

        /// <summary>
        /// Recalculates on request, like RawMaterialsChanged but without the auto-calculation
        /// setting; nothing happens without products. The flag decides whether linked issue
        /// documents are recalculated too.
        /// </summary>
        private void btnRecalculate_Click(object sender, EventArgs e)
        {
            if (DocDAO.GetProductsCount(m_assembly) > 0)
            {
                DocDAO.RecalculateProductsPrices(m_assembly, CheckIfRecalculateIssuesFlag());
                dgProducts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void ReloadTemplates(int templateID)
        {
            ReloadTemplates(cmbTemplate, templateID, TemplateType.Kompletacja);
        }

        private void ReloadTemplates()
        {
            ReloadTemplates(-1);
        }

        /// <summary>
        /// Clears the previous error on cmbTemplate. When no template is selected, it returns -1
        /// and marks the combo; print and PDF stop on -1.
        /// </summary>
        private int GetTemplateID()
        {
            errorProvider.SetError(cmbTemplate, "");
            int templateID = cmbTemplate.GetSelectedValueInt();
            if (templateID == -1)
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
            }

            return templateID;
        }

        private void btnExcelImport_Click(object sender, EventArgs e)
        {
            DoImport(false);
        }

        private void btnExcelProductImport_Click(object sender, EventArgs e)
        {
            DoImport(true);
        }

        /// <summary>
        /// Saves first so the importer works on a stored document. The import window opens as an
        /// MDI child rather than a modal dialog, so grid updates come later through the handler
        /// chosen here. Products go through PostAddElement, and materials trigger product
        /// recalculation. ArticleValueForAmount is passed as the price calculator.
        /// </summary>
        private void DoImport(bool productImport)
        {
            if (!SaveData(false))
            {
                return;
            }

            frmImportDokumentow f = new frmImportDokumentow(SzablonyImportu.Dokumenty(DocType, true, productImport ? Commons.Enums.Trilean.True : Commons.Enums.Trilean.False), m_assembly.ID, m_assembly.Type, new frmImportDokumentow.PriceCalculatorDelegate(ArticleValueForAmount));
            f.ImportAsSerials = false;
            f.IsAssemblyProductImport = productImport;

            if (productImport)
            {
                f.DocumentLoadedEventHandler += new EventHandler<ImportDocumentEventArgs>(importerProd_DocumentLoadedEventHandler);
            }
            else
            {
                f.DocumentLoadedEventHandler += new EventHandler<ImportDocumentEventArgs>(importer_DocumentLoadedEventHandler);
            }

            Program.g_FormaGlowna.OtworzFormeMDI(f);
        }

        private void importer_DocumentLoadedEventHandler(object sender, ImportDocumentEventArgs e)
        {
            RawMaterialsChanged();
            ReloadElements();
        }

        /// <summary>
        /// Treats each imported product like a hand-added one, which may ask about its materials
        /// once per product.
        /// </summary>
        private void importerProd_DocumentLoadedEventHandler(object sender, ImportDocumentEventArgs e)
        {
            foreach (int id in e.ImportedElementsIDs)
            {
                PostAddElement(id, true);
            }
            ReloadElements();
        }

        private decimal ArticleValueForAmount(int id, decimal ilosc)
        {
            return db.SqlDec
                (
                "Towar.WartoscDlaIlosci.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@Ilosc", ilosc),
                new SqlParameter("@DataMax", DtpDocDateValue)
                );
        }

        /// <summary>
        /// Recalculates product prices after the materials change, only when the auto-calculation
        /// setting is on and the document has products. The products grid then reloads.
        /// </summary>
        private void RawMaterialsChanged()
        {
            if (Ustawienia.AutoCalculateProductsPriceOnAssembly && DocDAO.GetProductsCount(m_assembly) > 0)
            {
                DocDAO.RecalculateProductsPrices(m_assembly, CheckIfRecalculateIssuesFlag());
                dgProducts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// The OBREREN setting always recalculates dependent issues. Otherwise the user is asked only
        /// if issue documents actually take stock from this one.
        /// </summary>
        private bool CheckIfRecalculateIssuesFlag()
        {
            if (Ustawienia.IsOBREREN)
            {
                return true;
            }

            if (!DocDAO.ExistIssuessFromDocument(m_assembly.ID))
            {
                return false;
            }

            if (MsgBox.ShowQuestion("Czy przeliczyć ceny na powiązanych dokumentach wydań?") == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepting may fail for lack of stock, shown with the item name, or for any other reason,
        /// shown with the exception message.
        /// </summary>
        private void stripDocStatus_AcceptDocumentEventHandler(object sender, EventArgs e)
        {
            try
            {
                DocDAO.AcceptDocument(m_assembly.ID, m_assembly.Type);
            }
            catch (StockException snex)
            {
                MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1 na stanie. Towar mógł zostać wydany innym dokumentem wydania. Zmodyfikuj wydawaną ilość wskazanego towaru.", snex.ItemName);
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Nie udało się zaakceptować dokumentu: @1", exc.Message);
            }
        }

        /// <summary>
        /// Rollback is refused with EmissionsException when later movements issue goods from this
        /// document.
        /// </summary>
        private void stripDocStatus_RollbackDocumentEventHandler(object sender, EventArgs e)
        {
            try
            {
                DocDAO.RollbackDocument(m_assembly.ID, m_assembly.Type);
            }
            catch (EmissionsException)
            {
                MsgBox.ShowWarning("Nie można wycofać dokumentu ze względu na istniejące ruchy magazynowe dokonujące wydań z bieżącego dokumentu.");
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Nie udało się wycofać dokumentu: @1", exc.Message);
            }
        }

        /// <summary>
        /// Grid rows are element IDs, but the wizard works on article IDs, so each row is mapped
        /// through the DAO. An article on several rows is added once per row.
        /// </summary>
        private void btnProductChange_Click(object sender, EventArgs e)
        {
            List<object> ids = new List<object>();
            foreach (int id in dgProducts.FetchAllRowsIDs())
            {
                ids.Add(DocDAO.GetElementArticleID(id));
            }

            magazyn.Forms.Articles.frmUpdateArticlesWizard f = new magazyn.Forms.Articles.frmUpdateArticlesWizard(ids);
            if (f.ShowDialog() == DialogResult.OK)
            {
                dgProducts.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void btnItemChange_Click(object sender, EventArgs e)
        {
            List<object> ids = new List<object>();
            foreach (int id in dgcElements.FetchAllRowsIDs())
            {
                ids.Add(DocDAO.GetElementArticleID(id));
            }

            magazyn.Forms.Articles.frmUpdateArticlesWizard f = new magazyn.Forms.Articles.frmUpdateArticlesWizard(ids);
            if (f.ShowDialog() == DialogResult.OK)
            {
                dgcElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Runs on every status change, including those made by code while filling the combo. Edit
        /// access is recomputed from viewer mode, time blockade and whether the status blocks. A
        /// blocking status still leaves cmbState and its edit button enabled so it can be changed
        /// back. A finishing status sets the end time to now; an unfinished two-step assembly is
        /// finished after the confirmations below.
        /// </summary>
        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            int stateID = cmbState.GetSelectedValueInt();

            bool isTimeBlockade = !IsNew && DocDAO.IsTimeBlockadeForDocument(m_assembly.Type, m_assembly.Date);
            bool isBlockingState = DocDAO.IsBlockingState(stateID);

            EnableEdit = !ViewerMode && !isTimeBlockade && !isBlockingState;

            if (isBlockingState && !ViewerMode && !isTimeBlockade)
            {
                cmbState.Enabled = btnStatusEdit.Enabled = true;
            }

            WidocznoscKontrolek.UstawDlaObiektu(this, DocType, IsNew || DeleteIfCancel);

            if (DocDAO.IsFinishState(stateID))
            {
                dtpEndTime.Value = DateTime.Now;

                if (m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished)
                {
                    // Each refusal or failure below reselects the stored status, so cmbState does
                    // not show a finishing status the database does not hold.
                    if (MsgBox.ShowQuestion("Kompletacja zostanie zakończona - produkty zostaną dodane na stan magazynu. Operacji nie będzie można cofnąć. Czy chcesz kontynuować?") == DialogResult.No)
                    {
                        cmbState.SelectItemWithValue(m_assembly.State);
                        return;
                    }

                    if (Ustawienia.AllowAddLackingLibrariesOnAssembly)
                    {
                        DataTable materials = Manager.CheckForLackingMaterial(m_assembly);
                        if (materials.Rows.Count > 0 && MsgBoxDgv.ShowQuestion("Uwaga: do pełnej kompletacji brakuje poniższych surowców. Czy chcesz kontynuować?", materials) == DialogResult.No)
                        {
                            cmbState.SelectItemWithValue(m_assembly.State);
                            return;
                        }
                    }

                    try
                    {
                        Dictionary<int, List<string>> snFromUser = null;
                        if (Ustawienia.NumerySeryjne)
                        {
                            // Reads a product-to-amount map from the lines. When it is not empty,
                            // the serial dialog must be confirmed and its numbers go to
                            // FinishAssembly. With serials off, snFromUser stays null.
                            Dictionary<int, decimal> productsMap = DocDAO.GetAssemblyLinesProductsToAmountMap(m_assembly.AssemblyID, true);
                            if (productsMap.Count > 0)
                            {
                                Forms.SerialNumbers.frmSerialNumbersPZ fSN = new Forms.SerialNumbers.frmSerialNumbersPZ(DocType, dtpDocDate.Value, -1, -1, productsMap, LMProcessingSerialFormMode.SaveSerialLines);
                                if (fSN.ShowDialog(this) != DialogResult.OK)
                                {
                                    cmbState.SelectItemWithValue(m_assembly.State);
                                    return;
                                }

                                snFromUser = fSN.SerialNumbers;
                            }
                        }

                        DocDAO.FinishAssembly(m_assembly, stateID, snFromUser);
                        // Sets the local flag directly so the label and the products grid switch
                        // to the finished view without reloading the document.
                        m_assembly.IsFinished = true;
                        RefreshTwoStepAssemblyLabel();
                        BindProducts();
                    }
                    catch (Exception ex)
                    {
                        cmbState.SelectItemWithValue(m_assembly.State);
                        MsgBox.ShowError(ex, "Nie udało się zakończyć kompletacji: @1", ex.Message);
                    }
                }
            }
        }

        private void btnTemplates_Click(object sender, EventArgs e)
        {
            frmTemplates frm = new frmTemplates(TemplateMode.View, TemplateType.Kompletacja);
            frm.ShowDialog(this);
            ReloadTemplates();
        }

        /// <summary>
        /// Applies to the selected product rows. The grids reload only when SetElementsLocation
        /// reports success.
        /// </summary>
        private void btnSetLocation_Click(object sender, EventArgs e)
        {
            try
            {
                bool isOK = SetElementsLocation(dgProducts.GetSelectedRowsIDsInt());
                if (isOK)
                {
                    ReloadElements();
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się ustawić lokalizacji: @1", db.LastError);
            }
        }

        private void mnuMiralioAllMaterials_Click(object sender, EventArgs e)
        {
            PrintLabels(db.R("Szablony.1.SurowceZkompletacji.sql"), true, dgcElements, true); 
        }

        private void mnuMiralioSelectedMaterials_Click(object sender, EventArgs e)
        {
            if (dgcElements.GetRowsCount() > 0)
            {
                PrintLabels(db.R("Szablony.1.SurowceZkompletacji.sql"), false, dgcElements, true); 
            }
        }

        /// <summary>
        /// StoredInAssemblyLinesTable picks the label query for line-based or movement-based
        /// products, mirroring the source choice in BindProducts.
        /// </summary>
        private void mnuMiralioAllProducts_Click(object sender, EventArgs e)
        {
            if (Manager.StoredInAssemblyLinesTable(m_assembly, true))
            {
                PrintLabels(db.R("Szablony.1.ProduktyZkompletacjiAL.sql"), true, dgProducts, true); 
            }
            else
            {
                PrintLabels(db.R("Szablony.1.ProduktyZkompletacji.sql"), true, dgProducts, true); 
            }
        }

        private void mnuMiralioSelectedProducts_Click(object sender, EventArgs e)
        {
            if (dgProducts.GetRowsCount() > 0)
            {
                PrintMiralioSelectedProductsLabels(true);
            }
        }

        /// <summary>
        /// itemsToBePrinted limits printing to those element IDs; when it is empty, PrintLabels
        /// uses the grid selection.
        /// </summary>
        private void PrintMiralioSelectedProductsLabels(bool showTemplateFormBeforePrinting, params int[] itemsToBePrinted)
        {
            if (Manager.StoredInAssemblyLinesTable(m_assembly, true))
            {
                PrintLabels(db.R("Szablony.1.ProduktyZkompletacjiAL.sql"), false, dgProducts, showTemplateFormBeforePrinting, itemsToBePrinted); 
            }
            else
            {
                PrintLabels(db.R("Szablony.1.ProduktyZkompletacji.sql"), false, dgProducts, showTemplateFormBeforePrinting, itemsToBePrinted); 
            }
        }

        private void mnuMiralioSerialNumbers_Click(object sender, EventArgs e)
        {
            // Serial-number labels use a query whose @DocID is replaced with this document's ID.
            new frmWydrukEtykiet((int)TemplateType.SerialNumberProductsFromAssembly, db.R("Szablony.13.NumerySeryjneKmProdukty.sql").Replace("@DocID", m_assembly.ID.ToString())).ShowDialog();
        }

        private void PrintLabels(string sql, bool allItems, DynamicGridCtrl grid, bool showTemplateFormBeforePrinting, params int[] itemsToBePrinted)
        {
            sql = sql.Replace("@IDRuchuMagazynowego", m_assembly.ID.ToString());

            if (allItems == true)
            {
                sql = sql.Replace("@AllItems", "1").Replace("@IDS", "0");
            }
            else if (itemsToBePrinted != null && itemsToBePrinted.Length > 0)
            {
                string selected = ListHelper.ToString<int>(itemsToBePrinted);
                sql = sql.Replace("@AllItems", "0").Replace("@IDS", selected);
            }
            else
            {
                string selected = ListHelper.ToString<int>(grid.GetSelectedRowsIDsInt());
                sql = sql.Replace("@AllItems", "0").Replace("@IDS", selected);
            }

            int templateID = TemplatesHelper.GetDefaultTemplate(TemplateType.Towary);

            if (showTemplateFormBeforePrinting || templateID == -1)
            {
                using (frmWydrukEtykiet frm = new frmWydrukEtykiet(TemplateType.Towary, sql))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                TemplatePrinting vp = new TemplatePrinting();
                string result = vp.PrintTemplate(templateID, sql, 1);
                if (result != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
                }
            }
        }

        private void btnAccountEdit_Click(object sender, EventArgs e)
        {
            if (!cmbWorders.NothingSelected)
            {
                FormDispatcher.OpenAccountForm(cmbWorders.SelectedID);
            }
        }

        private void btnAddSN_Click(object sender, EventArgs e)
        {
            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Item)
            {
                return;
            }

            if (!EnableEdit)
            {
                return;
            }

            if (!SaveData(false))
            {
                return;
            }

            try
            {
                Forms.SerialNumbers.frmSelectSerials f = new Forms.SerialNumbers.frmSelectSerials(DocType, DtpDocDateValue);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    Manager.AddItemsForSerials(DocID, DtpDocDateValue, -1, -1, f.SerialNumbers);

                    //przeladowanie tabeli z elementami
                    dgcElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Operacja nie powiodła się: @1", exc.Message);
            }
        }

        /// <summary>
        /// Rebuilds the menu on each click from the flow relations and the PZWZ relations, then
        /// opens it under the button.
        /// </summary>
        private void btnRelatedDocuments_Click(object sender, EventArgs e)
        {
            DocumentID docID = new DocumentID(DocID, DocType);

            ctxRelatedDocuments.Items.Clear();

            AddRelatedDocumentsToContextMenu(DocumentRelationsHelper.GetFlowRelatedDocuments(docID));
            AddRelatedDocumentsToContextMenu(DocumentRelationsHelper.GetPZWZRelatedDocuments(docID));

            ctxRelatedDocuments.Show(this.PointToScreen(new Point(btnRelatedDocuments.Left, btnRelatedDocuments.Bottom)));
        }

        /// <summary>
        /// Adds a separator only between non-empty groups. Each item shows the related document's
        /// number and keeps its DocumentID in Tag for Item_MouseDown.
        /// </summary>
        private void AddRelatedDocumentsToContextMenu(List<DocumentID> docs)
        {
            if (docs.Count == 0)
            {
                return;
            }

            if (ctxRelatedDocuments.Items.Count > 0)
            {
                ctxRelatedDocuments.Items.Add(new ToolStripSeparator());
            }

            foreach (DocumentID docId in docs)
            {
                ToolStripItem item = ctxRelatedDocuments.Items.Add(DocumentDAOFactory.CreateDAO(docId.Type).GetNumber(docId.ID));
                item.Tag = docId;
                Icon icon = magazyn.Commons.Utils.ResourcesUtils.GetIconForDocumentType(docId.Type);
                if (icon != null)
                {
                    item.Image = icon.ToBitmap();
                }
                item.MouseDown += new MouseEventHandler(Item_MouseDown);
            }
        }

        /// <summary>
        /// A left click opens the related document; a right click copies its number and shows a
        /// one-second tooltip.
        /// </summary>
        private void Item_MouseDown(object sender, MouseEventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                DocumentID docId = item.Tag as DocumentID;

                if (docId != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        Program.g_FormaGlowna.OtworzDokument(docId.ID, docId.Type);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        Clipboard.SetText(DocumentDAOFactory.CreateDAO(docId.Type).GetNumber(docId.ID));
                        toolTip.Show(T.R("Skopiowano nr do schowka"), this.btnRelatedDocuments, 1000);
                    }
                }
            }
        }

        private void cmbWorders_FocusLeave(object sender, EventArgs e)
        {
            OnLormenexAccountFocusLeave(cmbWorders, false, false, true);
        }

        private void btnAccountHistory_Click(object sender, EventArgs e)
        {
            if (!cmbWorders.NothingSelected)
            {
                Program.g_FormaGlowna.OtworzFormeMDI(new Forms.Accounts.frmAccountsHistory(cmbWorders.SelectedID));
            }
        }

        /// <summary>
        /// Follows account changes made to this document elsewhere. A -1 from the DAO becomes
        /// int.MinValue, the empty value of cmbWorders.
        /// </summary>
        protected override void OnFieldChanged(DocumentFields fields, DocumentID docID)
        {
            if ((fields & DocumentFields.Account) != 0)
            {
                int accountID = Dao.GetAccountID(docID.ID);
                cmbWorders.SelectedID = accountID == -1 ? int.MinValue : accountID;
            }
        }

        #region Kod wygenerowany przez Projektanta formularzy systemu Windows
        /// <summary>
        /// Disposes the designer components; the grid toolbar is disposed separately in FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides positions, it wires the form events used above (Load,
        /// FormClosing, FormClosed, RefreshView), the handlers of both grid toolbars and the status
        /// strip's accept and rollback handlers, and sets dgcElements as the base form's Grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssembly));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            magazyn.DalnoZa.Utils.Session session2 = new magazyn.DalnoZa.Utils.Session();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSaveAndClose = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblWorkers = new System.Windows.Forms.Label();
            this.txtDocumentNr = new magazyn.Controls.LMTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblAssemblyFinished = new System.Windows.Forms.Label();
            this.lblAssemblyNotFinished = new System.Windows.Forms.Label();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgProducts = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtcProducts = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnExcelProductImport = new System.Windows.Forms.ToolStripButton();
            this.btnMIRALIOProducts = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuMiralioAllProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMiralioSelectedProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMiralioSerialNumbers = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRecalculate = new System.Windows.Forms.ToolStripButton();
            this.btnProductChange = new System.Windows.Forms.ToolStripButton();
            this.btnSetLocation = new System.Windows.Forms.ToolStripButton();
            this.btnGroupProductsOnPrintouts = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgcElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.btnExcelImport = new System.Windows.Forms.ToolStripButton();
            this.btnMIRALIOItems = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuMiralioAllMaterials = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMiralioSelectedMaterials = new System.Windows.Forms.ToolStripMenuItem();
            this.btnItemChange = new System.Windows.Forms.ToolStripButton();
            this.btnAddSN = new System.Windows.Forms.ToolStripButton();
            this.btnGroupItemsOnPrintouts = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAccountHistory = new System.Windows.Forms.Button();
            this.btnRelatedDocuments = new System.Windows.Forms.Button();
            this.btnAccountEdit = new System.Windows.Forms.Button();
            this.btnTemplates = new System.Windows.Forms.Button();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.dtpDocDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.txtComment = new magazyn.Controls.PopupTextBox();
            this.btnAddWorker = new System.Windows.Forms.Button();
            this.btnStatusEdit = new System.Windows.Forms.Button();
            this.cmbWorders = new magazyn.HintTextBoxNS.HintTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.stripDocStatus = new magazyn.Controls.StatusStrips.DocStatusStrip();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctxRelatedDocuments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.groupBox1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gtcProducts.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(402, 78);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(182, 20);
            this.dtpEndTime.TabIndex = 120;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(114, 79);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(150, 20);
            this.dtpStartTime.TabIndex = 100;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(279, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 24);
            this.btnSave.TabIndex = 290;
            this.btnSave.Text = "Z&apisz";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(474, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 24);
            this.btnCancel.TabIndex = 320;
            this.btnCancel.Text = "&Anuluj i zamknij";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.Location = new System.Drawing.Point(241, 7);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 24);
            this.btnSettings.TabIndex = 280;
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSaveAndClose
            // 
            this.btnSaveAndClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSaveAndClose.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAndClose.Image")));
            this.btnSaveAndClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveAndClose.Location = new System.Drawing.Point(356, 7);
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            this.btnSaveAndClose.Size = new System.Drawing.Size(112, 24);
            this.btnSaveAndClose.TabIndex = 300;
            this.btnSaveAndClose.Text = "&Zapisz i zamknij";
            this.btnSaveAndClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveAndClose.UseVisualStyleBackColor = true;
            this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = ((System.Drawing.Image)(resources.GetObject("btnPDF.Image")));
            this.btnPDF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPDF.Location = new System.Drawing.Point(3, 7);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(113, 24);
            this.btnPDF.TabIndex = 260;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(121, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(116, 24);
            this.btnPrint.TabIndex = 270;
            this.btnPrint.Text = "Drukuj d&okument";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbState
            // 
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(114, 53);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(121, 21);
            this.cmbState.TabIndex = 50;
            this.cmbState.SelectedIndexChanged += new System.EventHandler(this.cmbState_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 108);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 13);
            this.label9.TabIndex = 130;
            this.label9.Text = "Uwagi:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(287, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(108, 13);
            this.label8.TabIndex = 110;
            this.label8.Text = "Czas zakończenia:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 13);
            this.label7.TabIndex = 90;
            this.label7.Text = "Czas rozpoczęcia:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 40;
            this.label6.Text = "Status:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWorkers
            // 
            this.lblWorkers.Location = new System.Drawing.Point(6, 9);
            this.lblWorkers.Name = "lblWorkers";
            this.lblWorkers.Size = new System.Drawing.Size(102, 13);
            this.lblWorkers.TabIndex = 10;
            this.lblWorkers.Text = "Pracownik:";
            this.lblWorkers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocumentNr
            // 
            this.txtDocumentNr.BackColor = System.Drawing.Color.MistyRose;
            this.txtDocumentNr.BindIfNotEnabled = true;
            this.txtDocumentNr.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDocumentNr.CustomBinder = null;
            this.txtDocumentNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtDocumentNr.FormatError = false;
            this.txtDocumentNr.Location = new System.Drawing.Point(402, 30);
            this.txtDocumentNr.Mandatory = true;
            this.txtDocumentNr.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDocumentNr.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtDocumentNr.Name = "txtDocumentNr";
            this.txtDocumentNr.Precision = 0;
            this.txtDocumentNr.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtDocumentNr.Size = new System.Drawing.Size(150, 20);
            this.txtDocumentNr.TabIndex = 80;
            this.txtDocumentNr.ToolTip = null;
            this.txtDocumentNr.ToolTipDuration = 3000;
            this.txtDocumentNr.Value = null;
            this.txtDocumentNr.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(284, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Numer dokumentu:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblAssemblyFinished);
            this.groupBox1.Controls.Add(this.lblAssemblyNotFinished);
            this.groupBox1.Controls.Add(this.toolStripContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 380);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(604, 168);
            this.groupBox1.TabIndex = 150;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Produkty";
            // 
            // lblAssemblyFinished
            // 
            this.lblAssemblyFinished.AutoSize = true;
            this.lblAssemblyFinished.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblAssemblyFinished.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblAssemblyFinished.ForeColor = System.Drawing.Color.Black;
            this.lblAssemblyFinished.Location = new System.Drawing.Point(111, 0);
            this.lblAssemblyFinished.Name = "lblAssemblyFinished";
            this.lblAssemblyFinished.Size = new System.Drawing.Size(379, 13);
            this.lblAssemblyFinished.TabIndex = 2;
            this.lblAssemblyFinished.Text = "Kompletacja zakończona - produkty zmieniają stany magazynowe.";
            this.lblAssemblyFinished.Visible = false;
            // 
            // lblAssemblyNotFinished
            // 
            this.lblAssemblyNotFinished.AutoSize = true;
            this.lblAssemblyNotFinished.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblAssemblyNotFinished.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblAssemblyNotFinished.ForeColor = System.Drawing.Color.White;
            this.lblAssemblyNotFinished.Location = new System.Drawing.Point(82, 0);
            this.lblAssemblyNotFinished.Name = "lblAssemblyNotFinished";
            this.lblAssemblyNotFinished.Size = new System.Drawing.Size(397, 13);
            this.lblAssemblyNotFinished.TabIndex = 1;
            this.lblAssemblyNotFinished.Text = "Kompletacja otwarta - produkty nie zmieniają stanów magazynowych.";
            this.lblAssemblyNotFinished.Visible = false;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgProducts);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(598, 124);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(598, 149);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gtcProducts);
            // 
            // dgProducts
            // 
            this.dgProducts.AllowDescriptionRows = false;
            this.dgProducts.AllowUpDownItemsOrdering = false;
            this.dgProducts.AutoLinkItemAndAccountColumns = false;
            this.dgProducts.BackColor = System.Drawing.SystemColors.Window;
            this.dgProducts.BlockDataReloading = false;
            this.dgProducts.BlockRowManipulation = false;
            this.dgProducts.BlockSaveSettings = false;
            this.dgProducts.BoldColumn = null;
            this.dgProducts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgProducts.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgProducts.ColumnsToHide")));
            this.dgProducts.ConnectionString = null;
            this.dgProducts.DescRowNrColumn = null;
            this.dgProducts.DescRowsNullColumn = null;
            this.dgProducts.DescRowTextColumn = null;
            this.dgProducts.DescRowTextMaxLength = 100;
            this.dgProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgProducts.FiltersTable = "Filters";
            this.dgProducts.GridSettingsTable = "GridSettings";
            this.dgProducts.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgProducts.HeavyColumns")));
            this.dgProducts.HiddenColumnsThreshold = 10;
            this.dgProducts.IsBinded = false;
            this.dgProducts.IsWarehouseIndependent = false;
            this.dgProducts.LinkAccountIDColumn = "IDKontrahenta";
            this.dgProducts.LinkAccountNameColumn = "Kontrahent";
            this.dgProducts.LinkItemIdColumn = "IDTowaru";
            this.dgProducts.LinkItemNameColumn = "Nazwa";
            this.dgProducts.Location = new System.Drawing.Point(0, 0);
            this.dgProducts.MultiSelect = true;
            this.dgProducts.Name = "dgProducts";
            this.dgProducts.NoLock = false;
            this.dgProducts.NoRowsLabel = "Brak pasujących wierszy";
            this.dgProducts.NoSelectionAtFirstLoad = false;
            this.dgProducts.PagingMode = true;
            this.dgProducts.PagingModeSwithingEnabled = true;
            this.dgProducts.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgProducts.Session = session1;
            this.dgProducts.SettingsLoaded = false;
            this.dgProducts.ShowCloseButton = false;
            this.dgProducts.Size = new System.Drawing.Size(598, 124);
            this.dgProducts.SortAscending = true;
            this.dgProducts.SortedColumn = null;
            this.dgProducts.SqlParameters = null;
            this.dgProducts.SqlQuery = null;
            this.dgProducts.TabIndex = 0;
            // 
            // gtcProducts
            // 
            this.gtcProducts.BtnAddRowName = "mnuDodajProdukt";
            this.gtcProducts.BtnDeleteRowRowName = "mnuUsunProdukt";
            this.gtcProducts.BtnEditRowName = "mnuEdytujProdukt";
            this.gtcProducts.BtnExportToExcelName = "mnuEksportDoExcela";
            this.gtcProducts.BtnHistoryName = "mnuHstoria";
            this.gtcProducts.BtnOpenName = "mnuOtworz";
            this.gtcProducts.BtnPrintName = "mnuDrukuj";
            this.gtcProducts.ClipboardSupport = false;
            this.gtcProducts.DeleteRowDelegateMethod = null;
            this.gtcProducts.Dock = System.Windows.Forms.DockStyle.None;
            this.gtcProducts.DynamicGrid = this.dgProducts;
            this.gtcProducts.EditOnDblClick = true;
            this.gtcProducts.IsPermissionsDesignMode = false;
            this.gtcProducts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcelProductImport,
            this.btnMIRALIOProducts,
            this.btnRecalculate,
            this.btnProductChange,
            this.btnSetLocation,
            this.btnGroupProductsOnPrintouts});
            this.gtcProducts.Location = new System.Drawing.Point(3, 0);
            this.gtcProducts.Name = "gtcProducts";
            this.gtcProducts.ShowBtnAddRow = true;
            this.gtcProducts.ShowBtnDeleteRow = true;
            this.gtcProducts.ShowBtnDropDownPrint = false;
            this.gtcProducts.ShowBtnEditRow = true;
            this.gtcProducts.ShowBtnExportToExcel = true;
            this.gtcProducts.ShowBtnHistory = false;
            this.gtcProducts.ShowBtnOpen = false;
            this.gtcProducts.ShowBtnPrint = true;
            this.gtcProducts.Size = new System.Drawing.Size(595, 25);
            this.gtcProducts.TabIndex = 0;
            this.gtcProducts.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcProducts_BtnDeleteRowClicked);
            this.gtcProducts.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcProducts_BtnEditRowClicked);
            this.gtcProducts.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcProducts_BtnAddRowClicked);
            // 
            // btnExcelProductImport
            // 
            this.btnExcelProductImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnExcelProductImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcelProductImport.Name = "btnExcelProductImport";
            this.btnExcelProductImport.Size = new System.Drawing.Size(63, 22);
            this.btnExcelProductImport.Text = "Import";
            this.btnExcelProductImport.Click += new System.EventHandler(this.btnExcelProductImport_Click);
            // 
            // btnMIRALIOProducts
            // 
            this.btnMIRALIOProducts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMiralioAllProducts,
            this.mnuMiralioSelectedProducts,
            this.mnuMiralioSerialNumbers});
            this.btnMIRALIOProducts.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnMIRALIOProducts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMIRALIOProducts.Name = "btnMIRALIOProducts";
            this.btnMIRALIOProducts.Size = new System.Drawing.Size(77, 22);
            this.btnMIRALIOProducts.Text = "Etykiety";
            // 
            // mnuMiralioAllProducts
            // 
            this.mnuMiralioAllProducts.Name = "mnuMiralioAllProducts";
            this.mnuMiralioAllProducts.Size = new System.Drawing.Size(176, 22);
            this.mnuMiralioAllProducts.Text = "Wszystkie produkty";
            this.mnuMiralioAllProducts.Click += new System.EventHandler(this.mnuMiralioAllProducts_Click);
            // 
            // mnuMiralioSelectedProducts
            // 
            this.mnuMiralioSelectedProducts.Name = "mnuMiralioSelectedProducts";
            this.mnuMiralioSelectedProducts.Size = new System.Drawing.Size(176, 22);
            this.mnuMiralioSelectedProducts.Text = "Wybrane produkty";
            this.mnuMiralioSelectedProducts.Click += new System.EventHandler(this.mnuMiralioSelectedProducts_Click);
            // 
            // mnuMiralioSerialNumbers
            // 
            this.mnuMiralioSerialNumbers.Name = "mnuMiralioSerialNumbers";
            this.mnuMiralioSerialNumbers.Size = new System.Drawing.Size(176, 22);
            this.mnuMiralioSerialNumbers.Text = "Numery seryjne";
            this.mnuMiralioSerialNumbers.Click += new System.EventHandler(this.mnuMiralioSerialNumbers_Click);
            // 
            // btnRecalculate
            // 
            this.btnRecalculate.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRecalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRecalculate.Name = "btnRecalculate";
            this.btnRecalculate.Size = new System.Drawing.Size(94, 22);
            this.btnRecalculate.Text = "Przelicz ceny";
            this.btnRecalculate.Click += new System.EventHandler(this.btnRecalculate_Click);
            // 
            // btnProductChange
            // 
            this.btnProductChange.Image = global::magazyn.Properties.Resources.discount;
            this.btnProductChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnProductChange.Name = "btnProductChange";
            this.btnProductChange.Size = new System.Drawing.Size(67, 22);
            this.btnProductChange.Text = "Zmiana";
            this.btnProductChange.Click += new System.EventHandler(this.btnProductChange_Click);
            // 
            // btnSetLocation
            // 
            this.btnSetLocation.Image = global::magazyn.Properties.Resources.WarehouseLocations;
            this.btnSetLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetLocation.Name = "btnSetLocation";
            this.btnSetLocation.Size = new System.Drawing.Size(116, 22);
            this.btnSetLocation.Text = "Ustaw lokalizację";
            this.btnSetLocation.Click += new System.EventHandler(this.btnSetLocation_Click);
            // 
            // btnGroupProductsOnPrintouts
            // 
            this.btnGroupProductsOnPrintouts.CheckOnClick = true;
            this.btnGroupProductsOnPrintouts.Image = global::magazyn.Properties.Resources.Print;
            this.btnGroupProductsOnPrintouts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGroupProductsOnPrintouts.Name = "btnGroupProductsOnPrintouts";
            this.btnGroupProductsOnPrintouts.Size = new System.Drawing.Size(128, 22);
            this.btnGroupProductsOnPrintouts.Text = "Grupuj na wydruku";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(604, 190);
            this.groupBox2.TabIndex = 330;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Surowce";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gridToolbar, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dgcElements, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(598, 171);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // gridToolbar
            // 
            this.gridToolbar.BtnAddRowName = "&Dodaj";
            this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
            this.gridToolbar.BtnEditRowName = "&Edytuj";
            this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
            this.gridToolbar.BtnHistoryName = "&Historia";
            this.gridToolbar.BtnOpenName = "&Otwórz";
            this.gridToolbar.BtnPrintName = "D&rukuj";
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.DeleteRowDelegateMethod = null;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridToolbar.DynamicGrid = this.dgcElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcelImport,
            this.btnMIRALIOItems,
            this.btnItemChange,
            this.btnAddSN,
            this.btnGroupItemsOnPrintouts});
            this.gridToolbar.Location = new System.Drawing.Point(0, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(598, 25);
            this.gridToolbar.TabIndex = 340;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // dgcElements
            // 
            this.dgcElements.AllowDescriptionRows = false;
            this.dgcElements.AllowUpDownItemsOrdering = false;
            this.dgcElements.AutoLinkItemAndAccountColumns = false;
            this.dgcElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgcElements.BlockDataReloading = false;
            this.dgcElements.BlockRowManipulation = false;
            this.dgcElements.BlockSaveSettings = false;
            this.dgcElements.BoldColumn = null;
            this.dgcElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcElements.ColumnsToHide")));
            this.dgcElements.ConnectionString = null;
            this.dgcElements.DescRowNrColumn = null;
            this.dgcElements.DescRowsNullColumn = null;
            this.dgcElements.DescRowTextColumn = null;
            this.dgcElements.DescRowTextMaxLength = 100;
            this.dgcElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcElements.FiltersTable = "Filters";
            this.dgcElements.GridSettingsTable = "GridSettings";
            this.dgcElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcElements.HeavyColumns")));
            this.dgcElements.HiddenColumnsThreshold = 10;
            this.dgcElements.IsBinded = false;
            this.dgcElements.IsWarehouseIndependent = false;
            this.dgcElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcElements.LinkAccountNameColumn = "Kontrahent";
            this.dgcElements.LinkItemIdColumn = "IDTowaru";
            this.dgcElements.LinkItemNameColumn = "Nazwa";
            this.dgcElements.Location = new System.Drawing.Point(3, 28);
            this.dgcElements.MultiSelect = true;
            this.dgcElements.Name = "dgcElements";
            this.dgcElements.NoLock = false;
            this.dgcElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcElements.NoSelectionAtFirstLoad = false;
            this.dgcElements.PagingMode = true;
            this.dgcElements.PagingModeSwithingEnabled = true;
            this.dgcElements.ResizeAllRows = true;
            session2.Key = "_DynamicGridCtrl";
            session2.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session2.UserID = -1;
            this.dgcElements.Session = session2;
            this.dgcElements.SettingsLoaded = false;
            this.dgcElements.ShowCloseButton = false;
            this.dgcElements.Size = new System.Drawing.Size(592, 140);
            this.dgcElements.SortAscending = true;
            this.dgcElements.SortedColumn = null;
            this.dgcElements.SqlParameters = null;
            this.dgcElements.SqlQuery = null;
            this.dgcElements.TabIndex = 350;
            this.dgcElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgcElements_SelvaRioExceptionEventHandler);
            // 
            // btnExcelImport
            // 
            this.btnExcelImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnExcelImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcelImport.Name = "btnExcelImport";
            this.btnExcelImport.Size = new System.Drawing.Size(63, 22);
            this.btnExcelImport.Text = "Import";
            this.btnExcelImport.Click += new System.EventHandler(this.btnExcelImport_Click);
            // 
            // btnMIRALIOItems
            // 
            this.btnMIRALIOItems.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMiralioAllMaterials,
            this.mnuMiralioSelectedMaterials});
            this.btnMIRALIOItems.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnMIRALIOItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMIRALIOItems.Name = "btnMIRALIOItems";
            this.btnMIRALIOItems.Size = new System.Drawing.Size(77, 22);
            this.btnMIRALIOItems.Text = "Etykiety";
            // 
            // mnuMiralioAllMaterials
            // 
            this.mnuMiralioAllMaterials.Name = "mnuMiralioAllMaterials";
            this.mnuMiralioAllMaterials.Size = new System.Drawing.Size(172, 22);
            this.mnuMiralioAllMaterials.Text = "Wszystkie surowce";
            this.mnuMiralioAllMaterials.Click += new System.EventHandler(this.mnuMiralioAllMaterials_Click);
            // 
            // mnuMiralioSelectedMaterials
            // 
            this.mnuMiralioSelectedMaterials.Name = "mnuMiralioSelectedMaterials";
            this.mnuMiralioSelectedMaterials.Size = new System.Drawing.Size(172, 22);
            this.mnuMiralioSelectedMaterials.Text = "Wybrane surowce";
            this.mnuMiralioSelectedMaterials.Click += new System.EventHandler(this.mnuMiralioSelectedMaterials_Click);
            // 
            // btnItemChange
            // 
            this.btnItemChange.Image = global::magazyn.Properties.Resources.discount;
            this.btnItemChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItemChange.Name = "btnItemChange";
            this.btnItemChange.Size = new System.Drawing.Size(67, 22);
            this.btnItemChange.Text = "Zmiana";
            this.btnItemChange.Click += new System.EventHandler(this.btnItemChange_Click);
            // 
            // btnAddSN
            // 
            this.btnAddSN.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddSN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSN.Name = "btnAddSN";
            this.btnAddSN.Size = new System.Drawing.Size(76, 20);
            this.btnAddSN.Text = "Dodaj SN";
            this.btnAddSN.Click += new System.EventHandler(this.btnAddSN_Click);
            // 
            // btnGroupItemsOnPrintouts
            // 
            this.btnGroupItemsOnPrintouts.CheckOnClick = true;
            this.btnGroupItemsOnPrintouts.Image = global::magazyn.Properties.Resources.Print;
            this.btnGroupItemsOnPrintouts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGroupItemsOnPrintouts.Name = "btnGroupItemsOnPrintouts";
            this.btnGroupItemsOnPrintouts.Size = new System.Drawing.Size(128, 20);
            this.btnGroupItemsOnPrintouts.Text = "Grupuj na wydruku";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.uxDedicatedFields, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.24324F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.75676F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(610, 551);
            this.tableLayoutPanel1.TabIndex = 228;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAccountHistory);
            this.panel1.Controls.Add(this.btnRelatedDocuments);
            this.panel1.Controls.Add(this.btnAccountEdit);
            this.panel1.Controls.Add(this.btnTemplates);
            this.panel1.Controls.Add(this.cmbTemplate);
            this.panel1.Controls.Add(this.lblTemplate);
            this.panel1.Controls.Add(this.dtpDocDate);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.txtComment);
            this.panel1.Controls.Add(this.btnAddWorker);
            this.panel1.Controls.Add(this.btnStatusEdit);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtDocumentNr);
            this.panel1.Controls.Add(this.dtpEndTime);
            this.panel1.Controls.Add(this.lblWorkers);
            this.panel1.Controls.Add(this.dtpStartTime);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.cmbWorders);
            this.panel1.Controls.Add(this.cmbState);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 128);
            this.panel1.TabIndex = 0;
            // 
            // btnAccountHistory
            // 
            this.btnAccountHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btnAccountHistory.Image = magazyn.Properties.Resources.History;
            this.btnAccountHistory.Location = new System.Drawing.Point(562, 4);
            this.btnAccountHistory.Name = "btnAccountHistory";
            this.btnAccountHistory.Size = new System.Drawing.Size(24, 24);
            this.btnAccountHistory.TabIndex = 196;
            this.btnAccountHistory.UseVisualStyleBackColor = true;
            this.btnAccountHistory.Click += new System.EventHandler(this.btnAccountHistory_Click);
            // 
            // btnRelatedDocuments
            // 
            this.btnRelatedDocuments.Image = magazyn.Properties.Resources.link;
            this.btnRelatedDocuments.Location = new System.Drawing.Point(558, 30);
            this.btnRelatedDocuments.Name = "btnRelatedDocuments";
            this.btnRelatedDocuments.Size = new System.Drawing.Size(28, 20);
            this.btnRelatedDocuments.TabIndex = 194;
            this.toolTip.SetToolTip(this.btnRelatedDocuments, "Powiązane dokumenty");
            this.btnRelatedDocuments.UseVisualStyleBackColor = true;
            this.btnRelatedDocuments.Click += new System.EventHandler(this.btnRelatedDocuments_Click);
            // 
            // btnAccountEdit
            // 
            this.btnAccountEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btnAccountEdit.Image = global::magazyn.Properties.Resources.Edit;
            this.btnAccountEdit.Location = new System.Drawing.Point(534, 4);
            this.btnAccountEdit.Name = "btnAccountEdit";
            this.btnAccountEdit.Size = new System.Drawing.Size(24, 24);
            this.btnAccountEdit.TabIndex = 193;
            this.btnAccountEdit.UseVisualStyleBackColor = true;
            this.btnAccountEdit.Click += new System.EventHandler(this.btnAccountEdit_Click);
            // 
            // btnTemplates
            // 
            this.btnTemplates.Image = ((System.Drawing.Image)(resources.GetObject("btnTemplates.Image")));
            this.btnTemplates.Location = new System.Drawing.Point(558, 53);
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Size = new System.Drawing.Size(28, 21);
            this.btnTemplates.TabIndex = 192;
            this.btnTemplates.UseVisualStyleBackColor = true;
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(402, 53);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(150, 21);
            this.cmbTemplate.TabIndex = 144;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(351, 57);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(44, 13);
            this.lblTemplate.TabIndex = 143;
            this.lblTemplate.Text = "Wydruk";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpDocDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDocDate.Location = new System.Drawing.Point(114, 30);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.Size = new System.Drawing.Size(150, 20);
            this.dtpDocDate.TabIndex = 142;
            this.dtpDocDate.Leave += new System.EventHandler(this.dtpDocDate_Leave);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(6, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(102, 13);
            this.label12.TabIndex = 141;
            this.label12.Text = "Data dokumentu:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtComment
            // 
            this.txtComment.BindIfNotEnabled = false;
            this.txtComment.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtComment.CustomBinder = this.txtComment;
            this.txtComment.Lines = new string[0];
            this.txtComment.Location = new System.Drawing.Point(114, 105);
            this.txtComment.Mandatory = false;
            this.txtComment.Name = "txtComment";
            this.txtComment.ReadOnly = false;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(470, 20);
            this.txtComment.TabIndex = 140;
            // 
            // btnAddWorker
            // 
            this.btnAddWorker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btnAddWorker.Image = global::magazyn.Properties.Resources.Dodaj;
            this.btnAddWorker.Location = new System.Drawing.Point(506, 4);
            this.btnAddWorker.Name = "btnAddWorker";
            this.btnAddWorker.Size = new System.Drawing.Size(24, 24);
            this.btnAddWorker.TabIndex = 30;
            this.btnAddWorker.Tag = "";
            this.toolTip.SetToolTip(this.btnAddWorker, "Nowy pracownik");
            this.btnAddWorker.UseVisualStyleBackColor = true;
            this.btnAddWorker.Click += new System.EventHandler(this.btnAddWorker_Click);
            // 
            // btnStatusEdit
            // 
            this.btnStatusEdit.Location = new System.Drawing.Point(241, 53);
            this.btnStatusEdit.Name = "btnStatusEdit";
            this.btnStatusEdit.Size = new System.Drawing.Size(25, 21);
            this.btnStatusEdit.TabIndex = 60;
            this.btnStatusEdit.Text = "...";
            this.btnStatusEdit.UseVisualStyleBackColor = true;
            this.btnStatusEdit.Click += new System.EventHandler(this.btnStatusEdit_Click);
            // 
            // cmbWorders
            // 
            this.cmbWorders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWorders.AutoLinkItemAndAccountColumns = false;
            this.cmbWorders.BindIfNotEnabled = true;
            this.cmbWorders.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbWorders.CustomBinder = null;
            this.cmbWorders.DynamicGrid = null;
            this.cmbWorders.FiltersTable = "Filters";
            this.cmbWorders.GridSettingsTable = "GridSettings";
            this.cmbWorders.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.cmbWorders.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.cmbWorders.IdColumn = null;
            this.cmbWorders.Location = new System.Drawing.Point(114, 6);
            this.cmbWorders.Mandatory = false;
            this.cmbWorders.Name = "cmbWorders";
            this.cmbWorders.NameColumn = null;
            this.cmbWorders.ReadOnly = false;
            this.cmbWorders.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.cmbWorders.SelectedID = int.MinValue;
            this.cmbWorders.Size = new System.Drawing.Size(387, 20);
            this.cmbWorders.SqlConnectionString = null;
            this.cmbWorders.SqlParameters = null;
            this.cmbWorders.SqlQuery = null;
            this.cmbWorders.TabIndex = 20;
            this.cmbWorders.FocusLeave += new System.EventHandler<System.EventArgs>(this.cmbWorders_FocusLeave);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 184);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(604, 190);
            this.panel3.TabIndex = 228;
            // 
            // uxDedicatedFields
            // 
            this.uxDedicatedFields.AllowMoveToTab = false;
            this.uxDedicatedFields.AllowResizeParentWindow = false;
            this.uxDedicatedFields.AutoLayoutParentForm = true;
            this.uxDedicatedFields.AutoScrollLayoutPanel = false;
            this.uxDedicatedFields.AutoSpan = false;
            this.uxDedicatedFields.BackColor = System.Drawing.SystemColors.Control;
            this.uxDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDedicatedFields.DocumentType = null;
            this.uxDedicatedFields.IsDedFieldsTabbed = false;
            this.uxDedicatedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.uxDedicatedFields.ItemGroup = null;
            this.uxDedicatedFields.Label = null;
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 137);
            this.uxDedicatedFields.MinLabelWidth = 100;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(604, 1);
            this.uxDedicatedFields.TabIndex = 229;
            this.uxDedicatedFields.Table = "RuchMagazynowy";
            this.uxDedicatedFields.UseTableLayout = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnPDF);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSaveAndClose);
            this.pnlButtons.Controls.Add(this.btnSettings);
            this.pnlButtons.Location = new System.Drawing.Point(3, 144);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(603, 34);
            this.pnlButtons.TabIndex = 228;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // stripDocStatus
            // 
            this.stripDocStatus.AllowStatusChange = true;
            this.stripDocStatus.BtnAcceptText = "Zaakceptuj Dokument";
            this.stripDocStatus.BtnRollbackText = "Wycofaj Dokument";
            this.stripDocStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.stripDocStatus.LabelAcceptedText = "Document zaakceptowany - modyfikuje stany magazynowe.";
            this.stripDocStatus.LabelNotAcceptedText = "Document niezaakceptowany - nie zmienia stanów magazynowych.";
            this.stripDocStatus.Location = new System.Drawing.Point(0, 0);
            this.stripDocStatus.Name = "stripDocStatus";
            this.stripDocStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.stripDocStatus.ShowBtnRollback = true;
            this.stripDocStatus.Size = new System.Drawing.Size(610, 22);
            this.stripDocStatus.TabIndex = 229;
            this.stripDocStatus.Text = "docStatusStrip1";
            this.stripDocStatus.AcceptDocumentEventHandler += new System.EventHandler<System.EventArgs>(this.stripDocStatus_AcceptDocumentEventHandler);
            this.stripDocStatus.RollbackDocumentEventHandler += new System.EventHandler<System.EventArgs>(this.stripDocStatus_RollbackDocumentEventHandler);
            // 
            // ctxRelatedDocuments
            // 
            this.ctxRelatedDocuments.Name = "ctxRelatedDocuments";
            this.ctxRelatedDocuments.Size = new System.Drawing.Size(61, 4);
            // 
            // frmAssembly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 573);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.stripDocStatus);
            this.Grid = this.dgcElements;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmAssembly";
            this.Tag = "RuchMagazynowy";
            this.Text = "Kompletacja";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmAssembly_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAssembly_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAssembly_FormClosed);
            this.Load += new System.EventHandler(this.frmAssembly_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gtcProducts.ResumeLayout(false);
            this.gtcProducts.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSaveAndClose;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cmbState;
        /// <summary>
        /// int.MinValue in SelectedID means no worker is chosen, which VerifyControls and
        /// OnFieldChanged rely on.
        /// </summary>
        private magazyn.HintTextBoxNS.HintTextBox cmbWorders;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblWorkers;
        private magazyn.Controls.LMTextBox txtDocumentNr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Disposed in frmAssembly_FormClosed unless it is already disposed.
        /// </summary>
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcElements;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnStatusEdit;
        private System.Windows.Forms.Button btnAddWorker;
        private magazyn.Controls.PopupTextBox txtComment;
        private System.Windows.Forms.DateTimePicker dtpDocDate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        /// <summary>
        /// Bound in BindProducts. Its row IDs are element IDs, used by the delete, edit, location
        /// and label actions.
        /// </summary>
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgProducts;
        private magazyn.GridToolbar.GridToolbarCtrl gtcProducts;
        private System.Windows.Forms.ToolStripButton btnRecalculate;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.ToolStripDropDownButton btnMIRALIOProducts;
        private System.Windows.Forms.ToolStripDropDownButton btnMIRALIOItems;
        private System.Windows.Forms.ToolStripButton btnExcelImport;
        private System.Windows.Forms.ToolStripButton btnExcelProductImport;
        private magazyn.Controls.StatusStrips.DocStatusStrip stripDocStatus;
        private System.Windows.Forms.ToolStripButton btnProductChange;
        private System.Windows.Forms.ToolStripButton btnItemChange;
        private System.Windows.Forms.Label lblAssemblyFinished;
        private System.Windows.Forms.Label lblAssemblyNotFinished;
        private System.Windows.Forms.Button btnTemplates;
        private System.Windows.Forms.ToolStripButton btnSetLocation;
        private System.Windows.Forms.ToolStripMenuItem mnuMiralioAllProducts;
        private System.Windows.Forms.ToolStripMenuItem mnuMiralioSelectedProducts;
        private System.Windows.Forms.ToolStripMenuItem mnuMiralioAllMaterials;
        private System.Windows.Forms.ToolStripMenuItem mnuMiralioSelectedMaterials;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnAccountEdit;
        private System.Windows.Forms.ToolStripButton btnAddSN;
        private System.Windows.Forms.ToolStripMenuItem mnuMiralioSerialNumbers;
        private System.Windows.Forms.ToolStripButton btnGroupItemsOnPrintouts;
        private System.Windows.Forms.ToolStripButton btnGroupProductsOnPrintouts;
        private System.Windows.Forms.Button btnRelatedDocuments;
        private System.Windows.Forms.ContextMenuStrip ctxRelatedDocuments;
        private System.Windows.Forms.Button btnAccountHistory;
        #endregion
    }
}
