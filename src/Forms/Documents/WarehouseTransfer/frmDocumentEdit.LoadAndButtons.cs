/*
 * Edits one warehouse movement document and runs the actions its buttons and menu items trigger.
 * On load, a new document first gets a temporary ID. Values are then initialised and loaded, the
 * form subscribes to change events for document lines, articles and settings, and the lines grid
 * is set up and bound. The form then decides whether editing is allowed: it is not for a
 * destination shift document, a blocked document, or one whose lock another user holds. Almost
 * every print, export, e-mail, template and generate action first calls SaveData and stops when it
 * fails. On closing, the document is saved or deleted depending on its line count, and FormClosed
 * removes the subscriptions and releases any lock taken on load.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Commons.Events;
using magazyn.Forms.Base;
using magazyn.Forms.Articles;
using magazyn.DalnoZa.Utils;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.Helpers;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;
using magazyn.Logika.Modules;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.DAO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.UI;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    /// <summary>
    /// Template for documents supporting WarehouseTransfer. 
    /// </summary>
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm
    {
        #region Setup

        /// <summary>
        /// Builds the lines grid from scratch: session key, toolbar buttons, the SQL resource to
        /// read, column visibility and column totals, then binds the data. It runs on load and
        /// again from the settings-changed handler, so column visibility always follows the current
        /// settings.
        /// </summary>
        private void InitElementsList()
        {
            // With the Predefined key mode, the grid uses the key assigned on the next line rather
            // than making its own.
            dgElements.Session.KeyMode = SessionKeyModes.Predefined;

            // Adding "_" and the document type to the key means different document types get
            // different session keys even when the generated part is the same.
            dgElements.Session.Key = dgElements.GenerateSessionKey(SessionKeyModes.Strong) + "_" + this.DocType;

            // The copy button is hidden for shift, location change, series number change,
            // correction and discount documents.
            if (DocType == RRM.PrzesuniecieMM || DocType == RRM.ZmianaLokalizacji ||
                DocType == RRM.ZmianaNrSerii || DocType == RRM.Korekta ||
                DocType == RRM.Przecena)
            {
                btnCopy.Visible = false;
            }

            // Discount, location change and series number change documents also lose the collector
            // button; these three types overlap with the previous check.
            if (DocType == RRM.Przecena ||
                DocType == RRM.ZmianaLokalizacji ||
                DocType == RRM.ZmianaNrSerii)
            {
                btnCopy.Visible = btnCollector.Visible = false;
            }

            if (DocType == RRM.Przecena)
            {
                btnImport.Visible = false;
            }

            // The add-all button stays visible only for sales and internal issue documents.
            if (DocType != RRM.Sprzedaz && DocType != RRM.RozchodWewnetrzny)
            {
                btnAddAll.Visible = false;
            }

            mnuLabelsSN.Available = Ustawienia.NumerySeryjne;

            // The name of an embedded SQL resource, read by db.R when binding; every branch below
            // assigns it, with a generic lines query as the final fallback.
            string qry = "";

            // Archive is checked first, so an archived document uses the archived lines query
            // whatever its type and skips the type-specific column rules of this chain; the
            // general column rules after the chain still apply.
            if(IsArchive)
            {
                qry = "ElementuRuchuMagazynowego.ArchivedDocumentLines.sql";
            }
            else if (DocType == RRM.Przecena)
            {
                // The discount branch is the only one that explicitly shows its price columns when
                // prices are visible; the other branches only hide columns.
                qry = "ElementuRuchuMagazynowego.ElementyPrzeceny.sql";

                if (Ustawienia._WidocznoscCen())
                {
                    dgElements.ShowColumn("Cena");
                    dgElements.ShowColumn("Wartość");
                    dgElements.ShowColumn("Wartość Przeceniona");
                }
                else
                {
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                    dgElements.HideColumn("Wartość Przeceniona");
                }
            }
            else if (DocType == RRM.ZmianaNrSerii)
            {
                qry = "ElementuRuchuMagazynowego.ElementyZNS.sql";

                if (!Ustawienia._WidocznoscCen())
                {
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                }
            }
            else if (DocType == RRM.PrzesuniecieMM || DocType == RRM.ZmianaLokalizacji)
            {
                qry = "ElementuRuchuMagazynowego.ElementyPrzesunieciaMM.sql";

                dgElements.HiddenColumnsThreshold += 2;

                if (!Ustawienia.WarehouseLocations)
                {
                    dgElements.HideColumn("Lokalizacja docelowa");
                    dgElements.HideColumn("Lokalizacje źródłowe");
                }

                if (!Ustawienia._WidocznoscCen())
                {
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                }

                // The destination warehouse price column is shown only when price support on
                // interbranch transfer is enabled.
                if (!Ustawienia.PriceSupportOnInterbranchTransfer)
                {
                    dgElements.HideColumn("Cena w magazynie docelowym");
                }
            }
            else
            {
                // For the remaining types, sales and internal issue share one query; delivery and
                // inventory each have their own, and every other type uses the generic query.
                if (DocType == RRM.Sprzedaz || DocType == RRM.RozchodWewnetrzny)
                {
                    qry = "ElementuRuchuMagazynowego.ElementyWZ.sql";
                }
                else if (DocType == RRM.Dostawa)
                {
                    qry = "ElementuRuchuMagazynowego.ElementyDokumentuPZ.sql";
                }
                else if (DocType == RRM.Remanent)
                {
                    qry = "ElementuRuchuMagazynowego.ElementyDokumentuInv.sql";
                }
                else
                {
                    qry = "ElementuRuchuMagazynowego.ElementyDokumentu.sql";
                }

                if (!Ustawienia._WidocznoscCen())
                {
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                    dgElements.HideColumn("Sugerowana cena zakupu");
                    dgElements.HideColumn("Cena sprzedaży");
                    dgElements.HideColumn("Cena sprzedaży brutto");
                    dgElements.HideColumn("Cena w walucie obcej");
                    dgElements.HideColumn("Wartość w walucie obcej");
                }

                // Purchase price columns have their own visibility setting, so the suggested
                // purchase price column is hidden when either prices in general or purchase prices
                // are not visible.
                if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
                {
                    dgElements.HideColumn("Cena zakupu");
                    dgElements.HideColumn("Sugerowana cena zakupu");
                }
            }

            // Gross columns stay visible only when VAT is used, prices are in net mode and prices
            // are visible; for example, a gross prices mode hides them even when prices are
            // visible.
            if (!Ustawienia.UseVat || Ustawienia.PricesMode != PricesModes.Netto || !Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Wartość brutto");
                dgElements.HideColumn("Cena brutto");
            }

            // Source and destination warehouse columns appear only for shift documents; location
            // change documents hide them.
            if (DocType == RRM.PrzesuniecieMM)
            {
                dgElements.ShowColumn("Z Magazynu");
                dgElements.ShowColumn("Do Magazynu");
            }
            else
            {
                dgElements.HideColumn("Z Magazynu");
                dgElements.HideColumn("Do Magazynu");
            }

            // Without currencies, the currency name columns are hidden together with the foreign
            // value columns, which the price visibility rule may already have hidden.
            if(!UseCurrencies)
            {
                dgElements.HideColumn("Cena w walucie obcej");
                dgElements.HideColumn("Wartość w walucie obcej");
                dgElements.HideColumn("Waluta obca");
                dgElements.HideColumn("Waluta bazowa");
            }

            if(Ustawienia.WarehouseLocations)
            {
                dgElements.ShowColumn("Kod lokalizacji");
                dgElements.ShowColumn("Nazwa lokalizacji");
            }
            else
            {
                dgElements.HideColumn("Kod lokalizacji");
                dgElements.HideColumn("Nazwa lokalizacji");
            }

            // Series number and expiry date columns follow the series setting, and the serial
            // numbers column follows the separate serial numbers setting below.
            if (Ustawienia.Serie)
            {
                dgElements.ShowColumn("Seria i data ważności");
                dgElements.ShowColumn("Numer Serii");
                dgElements.ShowColumn("Data ważności");
            }
            else
            {
                dgElements.HideColumn("Seria i data ważności");
                dgElements.HideColumn("Numer Serii");
                dgElements.HideColumn("Data ważności");
            }

            if (Ustawienia.NumerySeryjne)
            {
                dgElements.ShowColumn("Numery seryjne");
            }
            else
            {
                dgElements.HideColumn("Numery seryjne");
            }

            if (!Ustawienia.AllowItemComponents)
            {
                dgElements.HideColumn("Ilość składowych");
            }
            if (!ModuleManager.IsOrdersActive())
            {
                dgElements.HideColumn("Realizowane zamówienie");
            }

            // Technical ID columns are always hidden; the element ID column is still used as the
            // row key in Bind.
            dgElements.HideColumn("IDElementuRuchuMagazynowego");
            dgElements.HideColumn("IDRuchuMagazynowego");
            dgElements.HideColumn("IDTowaru");
            dgElements.HideColumn("IDRodzic");

            // Further columns are hidden for this document type by the dedicated column helper,
            // which is given the element table name.
            DedicatedColumnHelper.HideLimitedDedicatedColumns(dgElements, DocType, "ElementRuchuMagazynowego");

            // A value total is added only when prices are visible, while the quantity total is
            // always added.
            if (Ustawienia._WidocznoscCen())
            {
                dgElements.AddSummedColumn("Wartość", T.R("Wartość razem:"));
            }

            dgElements.AddSummedColumn("Ilość", T.R("Ilość razem:"));
            

            // When currencies are off, the @BaseCurr parameter receives an empty string.
            string strBaseCurr = "";

            if(UseCurrencies)
            {
                strBaseCurr = Ustawienia.DefaultCurrency.ShortName;
            }

            gridToolbar.ShowHintTextBox("Nazwa", 100);

            bool reselectRow = false;
            if(SelectedRowID != -1)
            {
                reselectRow = true;
            }

            // reselectRow is true only when a row ID was requested (SelectedRowID is not -1); it
            // decides whether the bound grid keeps a row to reselect after loading.
            dgElements.Bind(db.R(qry), "IDElementuRuchuMagazynowego", reselectRow,
                new SqlParameter("@RuchMagazynowy", DocID),
                new SqlParameter("@IDMagazynu", m_warehouseID),
                new SqlParameter("@BaseCurr", strBaseCurr),
                new SqlParameter("@DocCurrID", magazyn.Commons.Utils.SqlUtils.NullableObj(cmbCurrencies.SelectedValue)),
                new SqlParameter("@CenaJakoMarza", Ustawienia.CenaJakoMarza));

            // After binding, the requested row is selected again by its element ID.
            if (reselectRow)
            {
                dgElements.SelectRowWithID(SelectedRowID);
            }
        }

        #endregion

        #region Edit form handlers

        /// <summary>
        /// Load order matters: a new document needs its temporary ID before InitValues, and the
        /// grid is bound only after values are loaded, because Bind reads DocID, m_warehouseID and
        /// the currency combo. Events are subscribed only after a successful load, so a load that
        /// fails closes the form before any subscription is made.
        /// </summary>
        private void frmDocumentEdit_Load(object sender, EventArgs e)
        {
            // In permissions design mode, loading stops before any database work or event
            // subscription.
            if (this.IsPermissionsDesignMode)
                return;

            // Archived documents open in viewer mode, which FormClosing also checks so that it
            // skips saving or deleting.
            if (IsArchive)
            {
                this.Tag = "Archived_RuchMagazynowy";
                this.ViewerMode = true;
            }

            if (IsNew)
            {
                // When no temporary ID can be created, the database error is shown and the form
                // begins closing without loading anything.
                if (CreateTemporaryID() == false)
                {
                    MsgBox.ShowError("Nie udało się utworzyć dokumentu: @1", db.LastError);
                    this.BeginClose(true);
                    return;
                }
            }

            // InitValues runs for every document and LoadValues only for existing ones; an
            // exception from either shows an error and closes the form.
            try
            {
              InitValues();

              if (!IsNew)
              {
                  LoadValues();
              }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                this.BeginClose(true);
                return;
            }

            // Hook into events
            Magazyny.ZmodyfikowanoDaneElementowEvent += new Magazyny.ZmodyfikowanoDaneElementowDelegate(this.Magazyny_ZmodyfikowanoDaneElementowEvent);

            Magazyny.ZmodyfikowanoDaneTowarowEvent += new Magazyny.ZmodyfikowanoDaneTowarowDelegate(Magazyny_ZmodyfikowanoDaneTowarowEvent);

            Ustawienia.ZmodyfikowanoDaneUstawienEvent += new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent);

            InitElementsList();

            RefreshDocStatusStrip();
            // Until this flag is set, template selection changes are not stored as defaults, and
            // Cancel closes through BeginClose instead of Close.
            m_initialized = true;

            // A destination document of a shift or location change is read-only, because only its
            // source document may be edited.
            if (Dao is ArticleShiftDAO && ((ArticleShiftDAO)Dao).IsDestinationShiftDocument(DocID))
            {
                MsgBox.ShowWarning("Nie można edytować dokumentów docelowych przesunięć / zmiany lokalizacji. Edycji poddane mogą być tylko dokumenty źródłowe.");
                EnableEdit = false;
                gridToolbar.ShowBtnAddRow = false;
            }

            if (!IsNew)
            {
                // An existing document that the DAO reports as blocked is also opened read-only
                // without the add-row button.
                if(Dao.IsDocumentBlocked(m_doc))
                {
                    EnableEdit = false;
                    gridToolbar.ShowBtnAddRow = false;
                }
            }

            // A lock is requested only if editing is still allowed; success sets Locked, which
            // FormClosed uses to release it, and a LockException switches to read-only and names
            // the user and computer holding the lock.
            if (EnableEdit)
            {
                try
                {
                    LocksDAO.Instance.AcquireLock(DocType, DocID);
                    Locked = true;
                }
                catch (LockException le)
                {
                    EnableEdit = false;
                    MsgBox.ShowWarning("Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.", le.User, le.ComputerName);
                }
            }

            // These steps run in every mode, including read-only.
            PostLoadDocumentInit();
            RefreshBlockadeButton();

            // With the add-item-on-load setting, a new document immediately clicks the add-row
            // button after the form is brought to the front.
            if (Ustawienia.AddItemOnDocumentLoad)
            {
                if (IsNew)
                {
                    this.BringToFront();
                    gridToolbar.BtnAddRow.PerformClick();
                }
            }
        }

        /// <summary>
        /// Only new correction-type returns (to a supplier or from a customer) created from a
        /// related document take part here. The contractor is copied from that document, and the
        /// user may then copy all of its lines.
        /// </summary>
        private void PostLoadDocumentInit()
        {
            if (IsNew)
            {
                if (DocType == RRM.ZwrotDoDostawcy || DocType == RRM.ZwrotOdOdbiorcy)
                {
                    if (m_relatedDocumentID != null)
                    {
                        // m_initialized is cleared while the contractor is set and restored
                        // afterwards, so code that tests the flag sees this assignment as part of
                        // initialization.
                        m_initialized = false;
                        cmbContractor.SelectedID = Dao.GetAccountID(m_relatedDocumentID.ID);
                        m_initialized = true;

                        if (MsgBox.ShowQuestion("Czy skopiować wszystkie towary z @1 na dokument korekty?",
                            Dao.GetNumber(m_relatedDocumentID.ID)) == DialogResult.Yes)
                        {
                            // The grid is reloaded only when the lines were copied successfully.
                            if (this.CopyDocumentLines(m_relatedDocumentID))
                            {
                                this.ReloadData();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole grid when settings change, because column visibility and the chosen
        /// query depend on settings.
        /// </summary>
        private void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
            // These handlers are attached to events raised through the type name, so they can run
            // for a form already disposed; the check stops any work on it.
            if (this.IsDisposed)
                return;

            InitElementsList();
        }

        private void Magazyny_ZmodyfikowanoDaneTowarowEvent(object sender, ZmodyfikowanoDaneTowarowEventArgs e)
        {
            if (this.IsDisposed)
                return;

            this.ReloadData();
        }

        /// <summary>
        /// Only change notifications for this document's ID and type trigger a reload; changes to
        /// other documents are ignored.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneElementowEvent(object sender, ZmodyfikowanoDaneElementowEventArgs e)
        {
            if (this.IsDisposed)
                return;

            if (e.DocID == DocID && e.RodzajRuchu == DocType)
            {
                this.ReloadData();
            }
        }

        /// <summary>
        /// After an import, m_updateRealization is set before the reload and a receipt or invoice
        /// is suggested from the document value; the account field change is then raised for this
        /// document.
        /// </summary>
        private void frmImportDokumentow_DocumentLoadedEventHandler(object sender, EventArgs e)
        {
            m_updateRealization = true;
            this.ReloadData();
            SuggestReceiptOrInvoiceGenerationBasedOnDocValue();

            OnFieldChanged(Logika.DocumentEvents.EventArg.DocumentFields.Account, this.DocumentID);
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        /// <summary>
        /// The date is verified only once the document has an ID, that is, when DocID is not -1.
        /// </summary>
        private void dtpDate_Leave(object sender, EventArgs e)
        {
            if (DocID != -1)
            {
                VerifyDate();
            }
        }

        #endregion

        #region GUI Event subscribers


        /// <summary>
        /// Opens the contractor editor with the supplier, customer and worker flags defined for
        /// this document type, and selects the new account when the dialog returns OK.
        /// </summary>
        private void btnAddContractor_Click(object sender, EventArgs e)
        {
            frmEdytujKontrahenta frm = new frmEdytujKontrahenta(magazyn.Logika.Accelerators.doctype.get(this.DocType).AccSupplier, 
                magazyn.Logika.Accelerators.doctype.get(this.DocType).AccCustomer, magazyn.Logika.Accelerators.doctype.get(this.DocType).AccWorker);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                cmbContractor.SelectedID = frm.AccountID;
            }
        }

        /// <summary>
        /// Saves the document, asks for a template, and exports a PDF named after the document
        /// number. ExportToPDF returns an empty string on success or error text otherwise, and
        /// IsPrinted is set only on success.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            int selectedTemplateID = this.GetSelectedTemplateID();
            if (selectedTemplateID == -1)
                return;

            this.Cursor = Cursors.WaitCursor;

            string query = GetTemplateQuery(selectedTemplateID);

            var settings = new TemplateSettings(T.Language);
            TemplatePrinting tp = new TemplatePrinting(txtNumber.Text);
            string output = tp.ExportToPDF(selectedTemplateID, query, GetSubQueries(settings), 1, 
                new TemplatePrinting.FileName(txtNumber.Text.ToProperFileName(), true), null, settings);
                
            if (output != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", output);
            }
            else
            {
                this.IsPrinted = true;
            }

            this.Cursor = Cursors.Default;
        }

        private string GetTemplateQuery(int templateID)
        {
            return db.R("Szablony.3.Dokumenty.sql")
                .Replace("@Lang", "'" + T.Language + "'")
                .Replace("@TemplateLang", TemplatesHelper.GetTemplateLanguage(templateID).ToSQLString())
                .Replace("@IDRuchuMagazynowego", DocID.ToString());
        }

        /// <summary>
        /// Writes the PDF to the temp folder under a path made from the document number, then opens
        /// the send dialog with the contractor's e-mail address. The PDF is created and IsPrinted
        /// is set before the check for the user's e-mail password, so an unconfigured mailbox still
        /// leaves the file behind.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            int selectedTemplateID = this.GetSelectedTemplateID();
            if (selectedTemplateID == -1)
                return;

            this.Cursor = Cursors.WaitCursor;
            
            string query = GetTemplateQuery(selectedTemplateID);

            var settings = new TemplateSettings(T.Language);
            string tmp = System.IO.Path.GetTempPath() + magazyn.Commons.Utils.FileUtils.CreateValidPath(txtNumber.Text) + ".pdf";
            TemplatePrinting tp = new TemplatePrinting(txtNumber.Text);
            string output = tp.ExportToPDF(selectedTemplateID, query, GetSubQueries(settings), 1, 
                new TemplatePrinting.FileName(tmp, false), null, settings);

            // On an export error the cursor is restored here, because this path returns before the
            // later reset.
            if(output != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", output);
                this.Cursor = Cursors.Default;
                return;
            }

            this.IsPrinted = true;

            this.Cursor = Cursors.Default;

            if (Ustawienia.CurrentUser.EmailPassword == "")
            {
                MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
                return;
            }

            string to = db.SqlString("Kontrahent.Email.sql", new SqlParameter("@IDKontrahenta", this.cmbContractor.SelectedID));

            magazyn.Forms.Mails.frmSendEmail frm = new magazyn.Forms.Mails.frmSendEmail(tmp, to, DocID, (int)DocType);
            frm.ShowDialog();
        }

        /// <summary>
        /// Sends the document to the printer with the same save, template and query steps as the
        /// PDF export; -1 is passed where the export passes 1.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            int selectedTemplateID = this.GetSelectedTemplateID();
            if (selectedTemplateID == -1)
                return;

            this.Cursor = Cursors.WaitCursor;

            string query = GetTemplateQuery(selectedTemplateID);

            var settings = new TemplateSettings(T.Language);
            TemplatePrinting tp = new TemplatePrinting(txtNumber.Text);
            string output = tp.PrintTemplate(selectedTemplateID, query, GetSubQueries(settings), -1, null, settings);
             
            if (output != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", output);
            }
            else
            {
                this.IsPrinted = true;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the selected template in the template editor with this document's query and
        /// reloads the template list afterwards, keeping the same template selected. Complex
        /// templates are refused because they can only be changed through their component
        /// templates.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            int selectedTemplateID = this.GetSelectedTemplateID();
            if (selectedTemplateID == -1)
                return;

            if (TemplatesHelper.IsComplexTemplate(selectedTemplateID))
            {
                MsgBox.ShowWarning("Nie można edytować szablonów złożonych. Aby zmienić szablon złożony, należy edytować szablony składowe.");
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            MIRALIOMainForm frm = new MIRALIOMainForm();

            string query = GetTemplateQuery(selectedTemplateID);

            errorProvider.SetError(cmbTemplate, "");
            // The combo value is checked again here, so a non-integer selection stops the editor
            // from opening; the cursor is reset on this path.
            if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                this.Cursor = Cursors.Default;
                return;
            }

            frm.Initialize(TemplateType.Dokumenty, db.GetConnection(), query, GetSubQueries(frm.TemplateSettings));
            frm.Open(selectedTemplateID, -1, T.R("Edytor szablonów dokumentów"));
            this.Cursor = Cursors.Default;
            frm.ShowDialog();
            
            ReloadTemplates(selectedTemplateID);
        }

        /// <summary>
        /// Returns the selected template ID or -1; the error marker is cleared first so a warning
        /// from an earlier attempt does not remain after a valid choice.
        /// </summary>
        private int GetSelectedTemplateID()
        {
            errorProvider.SetError(cmbTemplate, "");
            int templateID = this.cmbTemplate.GetSelectedValueInt();
            if (templateID == -1)
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                return -1;
            }
            return templateID;
        }

        /// <summary>
        /// SkipCloseEvent is set before Close so that FormClosing does not save or delete the
        /// document a second time; other views are told that article data changed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveData(true, true))
            {
                Dedicated_Telrifen_ClearDedicatedColumns();
                SkipCloseEvent = true;
                Magazyny.OdswiezDaneTowarow(this);
                this.Close();
            }
        }

        /// <summary>
        /// Cancel deletes the document first and closes only if that succeeds. A form that finished
        /// loading closes directly, otherwise it closes through BeginClose.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (DeleteDocument())
            {
                SkipCloseEvent = true;
                DialogResult = System.Windows.Forms.DialogResult.Cancel;

                if (m_initialized)
                {
                    this.Close();
                }
                else
                {
                    this.BeginClose(false);
                }
            }
        }

        /// <summary>
        /// Grows the comment box on Enter, Backspace or a dot: 15 pixels per line plus two spare
        /// lines, capped at 100, for example 3 lines give 75 and 6 lines give 120, which is cut to
        /// 100. KeyPress runs before the key changes the text, so the count does not include a line
        /// the Enter is about to add. The panel is kept 4 pixels taller than the box.
        /// </summary>
        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter, Backspace or dot
            if (e.KeyChar == 13 || e.KeyChar == 8 || e.KeyChar == 46)
            {
                int newHeight = 15 * (this.txtComment.Lines.Length + 2);

                if (newHeight > 100)
                {
                    newHeight = 100;
                }

                txtComment.Height = newHeight;
                pnlRemarks.Height = txtComment.Height + 4;
            }
        }

        /// <summary>
        /// Decides the document's fate when the form closes, unless the Save or Cancel handlers or
        /// viewer mode already took care of it. A new, unprinted document with lines asks the user
        /// to save or delete it. Any other document with lines is saved without asking, for example
        /// a new document printed once. A document with no lines is deleted. When the save or
        /// delete fails, e.Cancel keeps the form open.
        /// </summary>
        private void frmDocumentEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SkipCloseEvent || this.ViewerMode)
                return;

            int cnt = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql",
                new SqlParameter("@IDRuchuMagazynowego", DocID));

            if (IsNew && cnt > 0 && !IsPrinted)
            {
                if (MsgBox.ShowQuestion("Czy chcesz zapisać dokument @1?", 
                    txtNumber.Text) == DialogResult.Yes)
                {
                    e.Cancel = !SaveData(true, true);
                }
                else
                {
                    e.Cancel = !DeleteDocument(false);
                }
            }
            else if (cnt > 0)
            {
                e.Cancel = !SaveData(true, true);
            }
            else
            {
                e.Cancel = !DeleteDocument();
            }
        }

        /// <summary>
        /// Each subscription is removed in its own try block, so a failure in one does not skip the
        /// others. Removing through a new delegate works because delegates with the same target and
        /// method are equal. The lock is released only if Load acquired it.
        /// </summary>
        private void frmDocumentEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Magazyny.ZmodyfikowanoDaneElementowEvent -= new Magazyny.ZmodyfikowanoDaneElementowDelegate(this.Magazyny_ZmodyfikowanoDaneElementowEvent);
            }
            catch { }

            try
            {
                Magazyny.ZmodyfikowanoDaneTowarowEvent -= new Magazyny.ZmodyfikowanoDaneTowarowDelegate(Magazyny_ZmodyfikowanoDaneTowarowEvent);
            }
            catch { }

            try
            {
                Ustawienia.ZmodyfikowanoDaneUstawienEvent -= new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent);
            }
            catch { }

            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }

            if (this.Locked)
            {
                LocksDAO.Instance.ReleaseLock(DocType, DocID);
            }
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            int accID = cmbContractor.SelectedID;

            if (accID == int.MinValue)
            {
                MessageBox.Show(T.R("Wybierz kontrahenta"), T.R("Brak wybranego kontrahenta"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            string query = db.R("Szablony.2.Kontrahenci.sql");

            query = query.Replace("@Lang", "'" + T.Language + "'");
            query = query.Replace("@WHERE_ID", accID.ToString());

            using (frmWydrukEtykiet frm = new frmWydrukEtykiet(2, query))
            {
                frm.ShowDialog();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs only when the document has lines and the user confirms. Each line is deleted only
        /// if CheckRelations allows it, so related lines stay. An exception stops the loop with
        /// lines already deleted, and the grid is reloaded in every case.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (Dao.GetElementsCount(DocID) > 0 && MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wszystkie elementy dokumentu?") == DialogResult.Yes)
            {
                try
                {
                    foreach (int id in Dao.GetElementsIDs(DocID))
                    {
                        if (CheckRelations(id))
                        {
                            Dao.DeleteElement(id);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się usunąć towarów: @1", ex.Message);
                }
                this.ReloadData();
            }
        }

        private void frmDocumentEdit_RefreshView(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        /// <summary>
        /// Opens the related document by its ID and type when there is one.
        /// </summary>
        private void btnOpenRelatedDoc_Click(object sender, EventArgs e)
        {
            if(m_relatedDocumentID != null)
            {
                Program.g_FormaGlowna.OtworzDokument(m_relatedDocumentID.ID, m_relatedDocumentID.Type);
            }
        }

        /// <summary>
        /// Stores the chosen template as this user's default for the document type; changes made
        /// while the form is still loading are ignored, so filling the combo does not overwrite the
        /// default.
        /// </summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            if (cmbTemplate.SelectedValue != null && cmbTemplate.SelectedValue is int)
            {
                int templateID = (int)cmbTemplate.SelectedValue;
                Ustawienia.CurrentUser.UserSettings.SetDefaultTemplate(this.DocType, templateID);
            }
        }

        private void ctxApproveInventory_Click(object sender, EventArgs e)
        {
            if(!this.SaveData(false, false))
            {
                return;
            }

            ApproveInventory();
        }
        
        /// <summary>
        /// For opening balance documents only, the same menu item rolls back an approved balance
        /// and approves one that is not yet approved.
        /// </summary>
        private void ctxApproveOB_Click(object sender, EventArgs e)
        {
            if(!this.SaveData(false, false))
            {
                return;
            }

            if (DocType == RRM.BilansOtwarcia)
            {
                OpeningBalanceDAO dao = new OpeningBalanceDAO();

                if (dao.IsApproved(DocID))
                {
                    RollbackOpeningBalance();
                }
                else
                {
                    ApproveOpeningBalance();
                }
            }
        }

        /// <summary>
        /// Converts a sales document into the type stored in the menu item's Tag after saving and
        /// confirming. Converting to an internal issue sets the prices-to-issued-values flag. The
        /// same DocID is then reopened under the new type and this form begins closing.
        /// </summary>
        private void ctxChangeTypeToRWWZ_Click(object sender, EventArgs e)
        {
            if (DocType != RRM.Sprzedaz)
            {
                return;
            }

            if (!(sender is ToolStripMenuItem) || !(((ToolStripMenuItem)sender).Tag is RRM))
                return;

            RRM target = (RRM)((ToolStripMenuItem)sender).Tag;

            if (!SaveData(true, false))
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno chcesz zmień typ bieżącego dokumentu na @1? Uwaga - wartość dokumentu może ulec zmianie.",
                DocumentTypeManager.Instance[target].Name) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                DocumentDAO.ChangeDocumentTypeFlags flags = DocumentDAO.ChangeDocumentTypeFlags.None;

                if (target == RRM.RozchodWewnetrzny)
                {
                    flags = DocumentDAO.ChangeDocumentTypeFlags.PricesToIssuedValues;
                }

                Dao.ChangeDocumentType(DocID, DocType, target, flags);
                BeginClose(true);
                Program.g_FormaGlowna.BeginOpenDocument(DocID, target);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Creates a discount or a supplier return from this document, with the target type taken
        /// from the menu item's Tag. If a related document of that type already exists, the user is
        /// only offered to open it, so no second one is made. Any other target type throws, and the
        /// general catch reports it as an error, while LMException is shown as a warning.
        /// </summary>
        private void ctxGeneratePZCorrection_Click(object sender, EventArgs e)
        {
            if (!SaveData(true, false))
            {
                return;
            }

            if(!(sender is ToolStripMenuItem) || !(((ToolStripMenuItem)sender).Tag is RRM))
                return;

            RRM targetDocType = (RRM)((ToolStripMenuItem)sender).Tag;

            if(!ValidateDocumentGeneration(this.DocID, this.DocType, targetDocType))
            {
                return;
            }

            int otherID = Dao.FindRelatedDocument(this.DocID, this.DocType, targetDocType);

            if (otherID != -1)
            {
                if (MsgBox.ShowQuestion("Powiązany dokument @1 już istnieje. Czy chcesz go otworzyć?",
                    Dao.GetNumber(otherID)) == System.Windows.Forms.DialogResult.Yes)
                {
                    Program.g_FormaGlowna.OtworzDokument(otherID, targetDocType);
                }

                return;
            }

            try
            {
                if(targetDocType == RRM.Przecena)
                {
                    otherID = Dao.GenerateDiscountFromWT(this.DocID, this.DocType);
                }
                else if(targetDocType == RRM.ZwrotDoDostawcy)
                {
                    otherID = this.Dao.GenerateWTFromWTDocument(DocID, DocType, targetDocType,
                        DocumentDAO.GenerateWTFromWTDocumentFlags.SourceDocIssueOnly);

                    // Items that require serial numbers go into the generated return with quantity
                    // 0, and the warning gives the new document's number so the user can add the
                    // numbers.
                    if (this.Dao.ContainsItemsThatRequireSN(otherID))
                    {
                        MsgBox.ShowWarning("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. " + 
                            "Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.",
                             this.Dao.GetNumber(otherID));
                    }
                }
                else
                {
                    throw new DocumentTypeNotSupportedException(targetDocType);
                }

                Program.g_FormaGlowna.OtworzDokument(otherID, targetDocType);
            }
            catch (LMException ex)
            {
                MsgBox.ShowWarning("Błąd podczas generowania dokumentu: @1", ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// For location change documents, the issue or internal issue document is built from the
        /// destination document of the location change, not from this source document. A missing
        /// destination, reported as -1, gives a warning with the last database error.
        /// </summary>
        private void ctxGenerateDocumentWzRwFromZl_Click(object sender, EventArgs e)
        {
            if (DocType != RRM.ZmianaLokalizacji)
            {
                ExceptionHelper.ThrowLMExceptionSoft("Wrong src doc type");
            }

            if (!SaveData(true, false))
            {
                return;
            }

            int otherDocID = ((ArticleShiftDAO)Dao).GetDestinationShiftDocument(this.DocID);

            if (otherDocID == -1)
            {
                MsgBox.ShowWarning("Brak dokumentu docelowego Zmiany Lokalizacji: @1", db.LastError);
                return;
            }

            RRM targetType = (RRM)((ToolStripMenuItem)sender).Tag;

            GenerateRWWZ(otherDocID, targetType, DocumentDAO.GenerateWTFromWTDocumentFlags.SourceDocIssueOnly);
        }

        /// <summary>
        /// Generates an invoice after the document has been saved; the two boolean flags are passed
        /// to GenerateFV as they are.
        /// </summary>
        private void ctxGenerateFVSelectedRows_Click(object sender, EventArgs e)
        {
            if (!SaveData(true, false))
            {
                return;
            }

            GenerateFV(RRM.Faktura, false, true);
        }

        /// <summary>
        /// GenerateFVZ runs only when the sender is a menu item whose Tag holds a document type,
        /// although the Tag value itself is not passed on.
        /// </summary>
        private void ctxGenerateFVZfromSelectedRows_Click(object sender, EventArgs e)
        {
            if (!SaveData(true, false))
            {
                return;
            }

            if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is RRM)
            {
                GenerateFVZ(true);
            }
        }

        #endregion
    }
}
