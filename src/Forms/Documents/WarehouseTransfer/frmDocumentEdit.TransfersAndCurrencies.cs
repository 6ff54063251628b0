/*
 * Handles the warehouse-transfer edit form's work of generating follow-on documents, choosing
 * element edit forms, managing the document currency and exchange rates, and running several
 * toolbar and menu actions. The generators share one path: save through SaveData, check with
 * ValidateDocumentGeneration, create the new document with Dao.GenerateWTFromWTDocument, then open
 * it in the main form, with exceptions shown in an error box. The currency handlers keep
 * cmbCurrencies, cmbCurrencyRates and pbtnRecalculatePrices in step. PostSaveCurrencies runs after
 * a save and records the last applied rate in m_recentCurrencyRateID. For PrzesuniecieMM,
 * acceptance and rollback act on the destination shift document rather than on this one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Helpers;
using magazyn.HintTextBoxNS;
using System.Data.SqlClient;
using magazyn.Logika.Managers.Documents;
using magazyn.Forms.Utils;
using magazyn.Forms.Articles;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Formy.EdycjaElementów;
using magazyn.Logika.Model;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.Base;
using magazyn.Forms.Currencies;
using magazyn.Commons.Utils;
using magazyn.Logika.DocumentEvents.EventArg;

namespace magazyn.Forms.Documents.WarehouseTransfer {
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm {
        #region AddRemainingArticlesStep
        /// <summary>
        /// Progress callback that advances m_frmProgress by one step per call and does nothing when
        /// no progress form is open. The step argument is not read.
        /// </summary>
        private void AddRemainingArticlesStep(int step, int total) {
            if(m_frmProgress == null)
                return;

            // The maximum comes from total only while it is still zero, on the first call; later
            // calls keep that value even if total differs.
            if(m_frmProgress.Maximum == 0)
                m_frmProgress.Maximum = total;

            m_frmProgress.DoStep();
            // DoEvents lets the progress dialog repaint between steps; other queued UI events may
            // also run here.
            Application.DoEvents();
        }
        #endregion

        #region GenerateAssembly
        /// <summary>
        /// Builds a Kompletacja document for a ZmianaLokalizacji document and opens it; every other
        /// type returns at once. Failures inside the try, including a missing linked document, end
        /// in an error box rather than propagating.
        /// </summary>
        private void GenerateAssembly() {
            if (this.DocType != RRM.ZmianaLokalizacji) return ;
            this.PreGenerateDocument(false, RRM.Kompletacja);

            try {
                // The source is the destination shift document linked to this one, not this
                // document; a result of -1 means there is none and becomes an exception for the
                // catch below.
                int dstShiftDocID = ((ArticleShiftDAO)this.Dao).GetDestinationShiftDocument(this.DocID);
                if (dstShiftDocID == -1) {
                    throw new Exception("No related document.");
                }

                // Passes SourceDocIssueOnly, as Generate_MM_ZL_ZNR does; GenerateWT passes None.
                int NewDocID = Dao.GenerateWTFromWTDocument(dstShiftDocID, this.DocType, RRM.Kompletacja, DocumentDAO.GenerateWTFromWTDocumentFlags.SourceDocIssueOnly);
                Program.g_FormaGlowna.OtworzDokument(NewDocID, RRM.Kompletacja);
                
            } catch (Exception x) {
                MsgBox.ShowError(x, "Błąd: @1", x.Message);
            }
        }
        #endregion

        #region GenerateWT
        /// <summary>
        /// Generates a document of type dstDocType from this one and opens it. Emission or
        /// correction targets throw before the try block, so that exception reaches the caller
        /// instead of the error box. Generation stops without a message if saving or validation
        /// fails.
        /// </summary>
        private void GenerateWT(RRM dstDocType) {
            if (DocHlpr.IsEmissionOrCorrection(dstDocType))
                throw new Exception("not implemented");

            try {
                // The document must be saved first so generation works from its stored state; a
                // false result ends the method.
                if (!SaveData(true, false)) return;

                if (!this.ValidateDocumentGeneration(this.DocID, this.DocType, dstDocType)) return;

                // Flags None: unlike the other generators, no SourceDocIssueOnly flag is
                // requested.
                int newDocID = Dao.GenerateWTFromWTDocument(this.DocID, this.DocType, dstDocType, DocumentDAO.GenerateWTFromWTDocumentFlags.None);
                Program.g_FormaGlowna.OtworzDokument(newDocID, dstDocType);
            } catch (Exception x) {
                MsgBox.ShowError(x, "Błąd: @1", x.Message);
            }
        }
        #endregion

        #region protected GenerateKM

        /// <summary>
        /// Only for Dostawa: saves, validates generation into dstDocType, then hands off to the
        /// base class GenerateAssembly overload with that type. Returns quietly if any check fails.
        /// </summary>
        private void GenerateKM(RRM dstDocType) {
            if (this.DocType != RRM.Dostawa) return;
            if (!SaveData(true, false)) return;

            if (!this.ValidateDocumentGeneration(this.DocID, this.DocType, dstDocType)) return;

            base.GenerateAssembly(dstDocType);
        }
        #endregion

        #region private void Generate_MM_ZL_ZNR
        /// <summary>
        /// Funkcja generująca dokument przesunięcia 
        /// Jeżeli doctype == MM to generuje ZL, w przeciwnym wypadku mamy do czynienia ze zmianą lokalizacji lub nr serii i generuje MM
        /// </summary>
        private void Generate_MM_ZL_ZNR(RRM dstDocType) {
            try {
                if (!SaveData(true, false)) return;

                if (!this.ValidateDocumentGeneration(this.DocID, this.DocType, dstDocType)) return;

                // SourceDocID starts as this document and may be redirected below; both the
                // related-document lookup and the generation use it.
                int SourceDocID = this.DocID;
                if (this.DocType == RRM.PrzesuniecieMM) {
                    // For an MM shift, generation needs IsInboundArticleShift to hold for this
                    // document; otherwise the user gets a warning and nothing is created.
                    if (!(this.Manager as ArticleShiftManager).IsInboundArticleShift(this.DocID)) {
                        MsgBox.ShowWarning("Generowanie ZL jest możliwe tylko dla przesunięć które wszystkie towary ściągają do bieżącego magazynu.");
                        return;
                    }
                    
                    // When this document is not the destination side of the shift, the destination
                    // shift document becomes the source.
                    if (!(this.Dao as ArticleShiftDAO).IsDestinationShiftDocument(this.DocID)) {
                        SourceDocID = (this.Dao as ArticleShiftDAO).GetDestinationShiftDocument(this.DocID);
                    }
                }

                // Szukamy powiązanego dokumentu, dla danego rodzaju przesunięcia
                int relatedDocID = this.Dao.FindRelatedDocument(SourceDocID, this.DocType, dstDocType);
                // FindRelatedDocument returned an ID, so a document of this kind already exists:
                // the user may open it, and in either case no second one is generated.
                if (relatedDocID != -1) {
                    if (MsgBox.ShowQuestion("Powiązany dokument @1 już istnieje. Czy chcesz go otworzyć?", this.Dao.GetNumber(relatedDocID)) == DialogResult.Yes) {
                        Program.g_FormaGlowna.OtworzDokument (relatedDocID, dstDocType);
                    }
                    return;
                }
                // variables definition for generating documents
                int DstWarehouseID = Magazyny.AktualnyMagazyn.Id;
                // The destination warehouse defaults to the current warehouse; only an MM target
                // lets the user pick another.
                int DstLocationID;

                // we need to select warehouse (in case of generating Przesuniecie MM)
                if (dstDocType == RRM.PrzesuniecieMM) {
                    var formWarehouseSelect = new magazyn.Forms.Warehouses.frmWarehouseSelect(false);
                    // Cancelling the warehouse picker aborts before anything is created.
                    if (formWarehouseSelect.ShowDialog(this) != DialogResult.OK) {
                        return;
                    }
                    DstWarehouseID = formWarehouseSelect.DstWarehouseID;
                }
                // we need to select location (in case of generating Zmiana lokalizacji
                DstLocationID = -1; // no location selected
                // The location picker lists locations of the chosen destination warehouse and
                // appears only when locations are enabled and the target is PrzesuniecieMM or
                // ZmianaLokalizacji; otherwise DstLocationID stays -1.
                if (Ustawienia.WarehouseLocations && DocHlpr.In(dstDocType, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji)) {
                    var formLocationSelect = new magazyn.Forms.Locations.frmLocationSelect(DstWarehouseID);
                    formLocationSelect.ShowRememeberChoiceCheckBox = false;

                    if (formLocationSelect.ShowDialog(this) != DialogResult.OK) {
                        return;
                    }
                    DstLocationID = formLocationSelect.SelectedLocationID;
                }
                // The new document is built from SourceDocID with the chosen warehouse and
                // location and the SourceDocIssueOnly flag.
                int NewID = Dao.GenerateWTFromWTDocument(SourceDocID, this.DocType, dstDocType, DocumentDAO.GenerateWTFromWTDocumentFlags.SourceDocIssueOnly, DstWarehouseID, DstLocationID);

                // Opened with DeleteIfCancel, the same flag btnCreateDocumentCopy_Click uses for
                // its copy.
                Program.g_FormaGlowna.OtworzDokument(NewID, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
            } catch (Exception x) {
                MsgBox.ShowError(x, "Błąd: @1", x.Message);
            }
        }
        #endregion

        /// <summary>
        /// Spradza czy brakujące na dok sa w ogóle na magazynie. Jeżeli nie to pyta się usera czy kontynuować
        /// </summary>
        protected override bool VerifyItemsExceedingStock() {
            // Names come from the ItemsExceedingStock script, filtered by the date picker value
            // and this document. An empty list returns true without asking; otherwise all names
            // appear in one question and only Yes lets the caller continue.
            List<string> itemNames = db.SelectStringList("RuchMagazynowy.ItemsExceedingStock.sql", "Nazwa", db.Par("@DocDate", DtpDateValue), db.Par("@DocID", DocID));

            if (itemNames.Count > 0) {
                if (MsgBox.ShowQuestion("UWAGA: Na wygenerowanym dokumencie nie zostaną dodane poniższe towary z powodu braku stanów magazynowych. Czy chcesz kontynuować? \n\n@1", ListHelper.ToString(itemNames)) != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the element editor by DocType.BaseTypeID and passes elementID only when isNew is
        /// false. Some base types share a class: 1, 7, 11, 12 and 4 use frmEdycjaElementuPZ, 3 and
        /// 10 use frmEdycjaElementuRozchodWewnetrzny, and 5 and 6 use frmEdycjaElementuKorekty. Any
        /// unlisted base type throws. Example: base type 9 with isNew false gives
        /// frmEdycjaElementuPrzesunieciaMM opened on elementID.
        /// </summary>
        frmDocumentElementEdit GetEditDocumentElementForm(int docID, int elementID, bool isNew) {
            // Forms that take a date receive m_documentDate, not the date picker value.
            DateTime docDate = m_documentDate;
            switch (DocType.BaseTypeID) {
                case 1:
                case 7:
                case 11:
                case 12:
                    return isNew
                        ? new frmEdycjaElementuPZ(DocType, docID)
                        : new frmEdycjaElementuPZ(DocType, docID, elementID);
                case 4:
                    {
                        frmDocumentElementEdit frm = isNew
                            ? new frmEdycjaElementuPZ(DocType, docID)
                            : new frmEdycjaElementuPZ(DocType, docID, elementID);

                        // Same editor as case 1, but base type 4 also gets the related document
                        // ID, as base type 3 does below.
                        frm.RelatedDocumentID = m_relatedDocumentID;
                        return frm;
                    }
                case 5:
                case 6:
                    // The correction editor has one constructor; it receives elementID 0 for a new
                    // element.
                    return new frmEdycjaElementuKorekty(docID, isNew ? 0 : elementID, docDate);
                case 8:
                    return isNew
                        ? new frmEdycjaElementuPrzeceny(docID, docDate)
                        : new frmEdycjaElementuPrzeceny(docID, docDate, elementID);
                case 9:
                    return isNew
                        ? new frmEdycjaElementuPrzesunieciaMM(DocumentTypeManager.Instance[DocType], docID)
                        : new frmEdycjaElementuPrzesunieciaMM(DocumentTypeManager.Instance[DocType], docID, elementID);
                case 27:
                    return isNew
                        ? new frmLocationShiftElementEdit(DocumentTypeManager.Instance[DocType], docID)
                        : new frmLocationShiftElementEdit(DocumentTypeManager.Instance[DocType], docID, elementID);
                case 33:
                    return isNew
                        ? new frmBatchNrChangeElementEdit(DocumentTypeManager.Instance[DocType], docID)
                        : new frmBatchNrChangeElementEdit(DocumentTypeManager.Instance[DocType], docID, elementID);
                case 3:
                    {
                        frmDocumentElementEdit frm = isNew
                            ? new frmEdycjaElementuRozchodWewnetrzny(DocumentTypeManager.Instance[DocType], docID, docDate)
                            : new frmEdycjaElementuRozchodWewnetrzny(DocumentTypeManager.Instance[DocType], docID, docDate, elementID);

                        frm.RelatedDocumentID = m_relatedDocumentID;
                        return frm;
                    }
                case 10:
                    return isNew
                        ? new frmEdycjaElementuRozchodWewnetrzny(DocumentTypeManager.Instance[DocType], docID, docDate)
                        : new frmEdycjaElementuRozchodWewnetrzny(DocumentTypeManager.Instance[DocType], docID, docDate, elementID);
                case 2:
                    return isNew
                        ? new frmEdycjaElementuWZ(DocumentTypeManager.Instance[DocType], docID, docDate)
                        : new frmEdycjaElementuWZ(DocumentTypeManager.Instance[DocType], docID, docDate, elementID);
                default:
                    throw new Exception("No edit form for document: " + DocType);
            }
        }

        #region Currencies
        /// <summary>
        /// Refreshes the currency panel, rebinds the rates for the new currency and reloads company
        /// accounts. Prompts appear only on an initialized, saved document that has elements.
        /// </summary>
        private void cmbCurrencies_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshCurrenciesControls();
            ReloadCurrencyRates();
            ReloadCompanyAccounts();

            // m_initialized gates the prompts, so changes made before initialization finishes
            // produce none.
            if (m_initialized && !IsNew) {
                if (Dao.GetElementsCount(DocID) > 0) {
                    // A switch back to the default currency, away from the currency stored in
                    // m_doc, only shows a notice. Any other change offers a recalculation through
                    // pbtnRecalculatePrices, and only when a rate is selected.
                    if (cmbCurrencies.SelectedValue is int && (int)cmbCurrencies.SelectedValue == Ustawienia.DefaultCurrency.ID && m_doc.CurrencyID != (int)cmbCurrencies.SelectedValue) {
                         MsgBox.ShowInfo("Uwaga: zmiana waluty na bazową spowoduje zmianę wartości pól 'cena w walucie obcej' dokumentu.");
                    }
                    else
                        if (cmbCurrencyRates.SelectedValue != null && 
                            MsgBox.ShowQuestion("Waluta dokumentu uległa zmianie. Czy chcesz przeliczyć ceny według wybranego kursu?") == DialogResult.Yes) {
                            pbtnRecalculatePrices.PerformClick();
                    }
                }
            }
        }

        private void cmbCurrencyRates_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshBtnRecalculatePrices();
        }

        /// <summary>
        /// Opens the currency editor and then rebinds cmbCurrencies, since the list may have
        /// changed there. The previous selection is put back; if the list no longer has it,
        /// SelectedValue stays null and the default currency is chosen.
        /// </summary>
        private void btnCurrencies_Click(object sender, EventArgs e) {
            object CurrencyValue = cmbCurrencies.SelectedValue; 

            frmCurrencies frm = new frmCurrencies();
            frm.ShowDialog();

            db.BindCombo(cmbCurrencies, "Currencies.SelectCurrencies.sql", "IDCurrency", "Kod waluty");

            // przywracanie poprzedniej waluty
            if (CurrencyValue != null)
                cmbCurrencies.SelectedValue = CurrencyValue;

            if (cmbCurrencies.SelectedValue == null)
                cmbCurrencies.SelectedValue = Ustawienia.DefaultCurrency.ID;
        }

        /// <summary>
        /// Opens the rate editor in select mode, preset to the current currency when one is chosen,
        /// then rebinds the rates. A rate picked in the dialog (SelectedRate not -1) wins;
        /// otherwise the previous rate is restored.
        /// </summary>
        private void btnCurrencyRates_Click(object sender, EventArgs e) {
            object CurrencyRateValue = cmbCurrencyRates.SelectedValue; 

            frmCurrencyRates frm = new frmCurrencyRates();
            frm.SelectMode = true;
            if (cmbCurrencies.SelectedValue != null)
                frm.DefaultCurrency = (int)cmbCurrencies.SelectedValue;
            frm.ShowDialog();

            this.ReloadCurrencyRates();

            if (frm.SelectedRate != -1)
                cmbCurrencyRates.SelectedValue = frm.SelectedRate;
            else if (CurrencyRateValue != null)
                cmbCurrencyRates.SelectedValue = CurrencyRateValue;
        }

        /// <summary>
        /// The recalculate button is enabled only when the selected rate value is an int; null or
        /// any other type disables it.
        /// </summary>
        private void RefreshBtnRecalculatePrices() {
            if (cmbCurrencyRates.SelectedValue == null || !(cmbCurrencyRates.SelectedValue is int)) {
                pbtnRecalculatePrices.Enabled = false;
                return;
            }

            pbtnRecalculatePrices.Enabled = true;
        }

        /// <summary>
        /// Binds the rates between the default currency and the selected one through
        /// RatesForCurrency.sql; without an int currency the list is cleared. It then syncs the
        /// recalculate button with the new selection.
        /// </summary>
        void ReloadCurrencyRates() {
            if (cmbCurrencies.SelectedValue == null || !(cmbCurrencies.SelectedValue is int)) {
                cmbCurrencyRates.DataSource = null;
                return;
            }

            int currID = (int)cmbCurrencies.SelectedValue;
            db.BindCombo(cmbCurrencyRates, "Currencies.RatesForCurrency.sql", "IDCurrencyRate", "Kurs", new SqlParameter("@IDBaseCurr", Ustawienia.DefaultCurrency.ID), new SqlParameter("@CurrID", currID));
            RefreshBtnRecalculatePrices();
        }

        /// <summary>
        /// With UseCurrencies on, shows the panel at PnlDateLowHeight; otherwise hides it and sets
        /// its height to 0 so it takes no space. Rate controls and pbtnNBP are enabled only for a
        /// selected currency other than the default; a null selection counts as the default.
        /// </summary>
        void RefreshCurrenciesControls() {
            if (UseCurrencies) {
                pnlCurrencies.Visible = true;
                pnlCurrencies.Height = PnlDateLowHeight;

                if (cmbCurrencies.SelectedValue == null || (cmbCurrencies.SelectedValue is int && (int)cmbCurrencies.SelectedValue == Ustawienia.DefaultCurrency.ID))
                    lblCurrencyRates.Enabled = cmbCurrencyRates.Enabled = btnCurrencyRates.Enabled = pbtnNBP.Enabled = false;
                else
                    lblCurrencyRates.Enabled = cmbCurrencyRates.Enabled = btnCurrencyRates.Enabled = pbtnNBP.Enabled = true;

                RefreshBtnRecalculatePrices();
            }
            else {
                pnlCurrencies.Visible = false;
                pnlCurrencies.Height = 0;
            }
        }

        /// <summary>
        /// Binds the currency list and presets the default currency; on saved documents the combo
        /// is locked when AllowCurrencyChangeOnlyOnNewDocs is set. With currencies off, both combos
        /// get BindingMode None. Every path ends by refreshing the panel.
        /// </summary>
        void InitCurrencies() {
            if (UseCurrencies) {
                db.BindCombo(cmbCurrencies, "Currencies.SelectCurrencies.sql", "IDCurrency", "Kod waluty");
                cmbCurrencies.SelectedValue = Ustawienia.DefaultCurrency.ID;

                if (!this.IsNew && Ustawienia.AllowCurrencyChangeOnlyOnNewDocs)
                    cmbCurrencies.Enabled = false;
            }
            else {
                cmbCurrencies.BindingMode = Logika.Binding.BindingModes.None;
                cmbCurrencyRates.BindingMode = Logika.Binding.BindingModes.None;
            }

            RefreshCurrenciesControls();
        }

        /// <summary>
        /// Recomputes element currency prices with the selected rate, in the direction given by
        /// baseToForeign as the two menu handlers below pass it. Does nothing without a rate or
        /// without elements. On success the rate goes into m_recentCurrencyRateID, so
        /// PostSaveCurrencies will not ask again for it, and the data is reloaded.
        /// </summary>
        void RecalculatePrices(bool baseToForeign) {
            if (cmbCurrencyRates.SelectedValue == null)
            {
                return;
            }

            if (Dao.GetElementsCount(DocID) == 0)
            {
                return;
            }

            try {
                // The cast is inside the try, so a non-int rate value is reported in the error
                // box.
                int currRateID = (int)cmbCurrencyRates.SelectedValue;
                
                Dao.RecalculateCurrencyPriceForElements(DocID, currRateID, baseToForeign);

                m_recentCurrencyRateID = currRateID;

                ReloadData();             
                
            }
            catch (Exception e) {
                MsgBox.ShowError(e, "Nie udało się przeliczyć cen na elementach dokumentu: @1", e.Message);
            }
        }

        private void mnuRecalculateForeignToBase_Click(object sender, EventArgs e) {
            RecalculatePrices(false);
        }

        private void mnuRecalculateBaseToForeign_Click(object sender, EventArgs e) {
            RecalculatePrices(true);
        }

        /// <summary>
        /// Runs after a save. Without elements it only records the selected rate. With the default
        /// currency it resets element currency prices. Otherwise it offers a recalculation when the
        /// rate differs from m_recentCurrencyRateID and then records the rate whatever the answer.
        /// Example: last applied rate 5, user picks 7, saves and answers No; the field becomes 7
        /// and the next save does not ask.
        /// </summary>
        void PostSaveCurrencies() {
            if (!UseCurrencies || cmbCurrencies.SelectedValue == null) return;
            if (Dao.GetElementsCount(DocID) == 0) {
                if (cmbCurrencyRates.SelectedValue != null)
                    m_recentCurrencyRateID = (int)cmbCurrencyRates.SelectedValue;
                return;
            }

            if ((int)cmbCurrencies.SelectedValue == Ustawienia.DefaultCurrency.ID) {
                Dao.ResetCurrencyPriceForElements(DocID);
            }
            else {
                
                // VerifyCurrencies requires a rate for any currency other than the default, which
                // is the only case that reaches here.
                if ((int)cmbCurrencyRates.SelectedValue != m_recentCurrencyRateID &&
                    MsgBox.ShowQuestion("Kurs waluty dokumentu uległ zmianie. Czy przeliczyć ceny na elementach dokumentu?") == DialogResult.Yes) {
                    Dao.RecalculateCurrencyPriceForElements(DocID, (int)cmbCurrencyRates.SelectedValue);                    
                }
                m_recentCurrencyRateID = (int)cmbCurrencyRates.SelectedValue;
            }
        }

        /// <summary>
        /// Passes when currencies are off. Otherwise it requires a currency, and also a rate for
        /// any currency other than the default; each failure marks the combo through errorProvider,
        /// warns and returns false.
        /// </summary>
        bool VerifyCurrencies() {
            if (!UseCurrencies) return true;

            if (cmbCurrencies.SelectedValue == null) {
                errorProvider.SetError(cmbCurrencies, T.R("Proszę wybrać walutę dokumentu."));
                MsgBox.ShowWarning("Proszę wybrać walutę dokumentu.");
                return false;
            }

            if ((int)cmbCurrencies.SelectedValue != Ustawienia.DefaultCurrency.ID && cmbCurrencyRates.SelectedValue == null) {
                errorProvider.SetError(cmbCurrencyRates, T.R("Proszę wybrać kurs waluty."));
                MsgBox.ShowWarning("Proszę wybrać kurs waluty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overload that shows messages, calling the main method with silentMode false.
        /// </summary>
        void FetchCurrencyRateFromNBP(DateTime date) {
            FetchCurrencyRateFromNBP(date, false);
        }

        /// <param name="silentMode">czy komunikaty generowac czy nie</param>
        void FetchCurrencyRateFromNBP(DateTime date, bool silentMode) {
            // Downloads the rate between the default and selected currency for date through
            // NBPproxy. A null result only warns. If ExistsCurrencyRate finds it, the rate passed
            // by ref has its ID selected and nothing is saved. A new rate is saved, the rates are
            // rebound and the new ID is selected. In silentMode warnings are skipped and errors go
            // to Trace.
            if (!this.UseCurrencies) return;
            if (!(cmbCurrencies.SelectedValue is int)) return;

            try {
                this.Cursor = Cursors.WaitCursor;

                int currID = (int)cmbCurrencies.SelectedValue;

                // get from web
                var proxy = new NBPproxy();
                
                CurrencyRate rate = proxy.GetCurrencyRate(Ustawienia.DefaultCurrency.ID, currID, date);
                // The cursor is reset right after the download; the finally block resets it again
                // for the early-return and exception paths.
                this.Cursor = Cursors.Default;
                // check for null
                if (rate == null) {
                    if (!silentMode) MsgBox.ShowWarning("Brak kursu dla wybranych walut.");
                    return;
                }

                // check for existence
                if (magazyn.Logika.DAO.CurrencyDAO.Instance.ExistsCurrencyRate(ref rate)) {
                    if (!silentMode) MsgBox.ShowWarning("Kurs z dnia @1 dla wskazanych walut już istnieje: @2", rate.Date.ToShortDateString(), CurrencyHelper.RateToString(rate));
                    cmbCurrencyRates.SelectedValue = rate.ID; // select it on the combo
                    return;
                }

                // save
                int id = magazyn.Logika.DAO.CurrencyDAO.Instance.SaveCurrencyRate(rate);

                // refresh combo
                db.BindCombo(cmbCurrencyRates, "Currencies.RatesForCurrency.sql", "IDCurrencyRate", "Kurs", new SqlParameter("@IDBaseCurr", Ustawienia.DefaultCurrency.ID), new SqlParameter("@CurrID", (int)cmbCurrencies.SelectedValue));
                cmbCurrencyRates.SelectedValue = id; // select it on the combo
            }
            catch (Exception e) {
                if (!silentMode)
                    MsgBox.ShowError(e, "Nie udało się pobrać kursu waluty: " + e.Message);
                else
                    Trace.TraceError("Nie udało się pobrać kursu waluty: " + e);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Uses the current system date, not the document date.
        /// </summary>
        private void mnuNBPCurrentDay_Click(object sender, EventArgs e) {
            FetchCurrencyRateFromNBP(DateTime.Now);
        }

        /// <summary>
        /// Takes the date picker value minus one day: a document dated on day N asks for the rate
        /// of day N-1.
        /// </summary>
        private void mnuNBPPrevDay_Click(object sender, EventArgs e) {
            DateTime yesterday = DtpDateValue;
            yesterday = yesterday.AddDays(-1);
            FetchCurrencyRateFromNBP(yesterday);
        }
        #endregion

        #region Events Handler
        private void cmbCompany_SelectedValueChanged(object sender, EventArgs e) {
            // The base class updates txtNumber when the company changes.
            base.UpdateNumberOnCmbCompanySelectedIndexChanged(cmbCompany, txtNumber);
        }

        private void cmbContractor_FocusLeave(object sender, EventArgs e) {
            // Passes the supplier, recipient and employee lists to OnLormenexAccountFocusLeave
            // when the contractor combo loses focus.
            OnLormenexAccountFocusLeave(cmbContractor, m_suppliers, m_recipents, m_emploees);
        }
            
        private void docStatusStrip_AcceptDocumentEventHandler(object sender, EventArgs e) {
            ModfiyMMStatus(true);
        }

        private void docStatusStrip_RollbackDocumentEventHandler(object sender, EventArgs e) {
            ModfiyMMStatus(false);
        }

        /// <summary>
        /// For PrzesuniecieMM only: accepts or rolls back the document returned by
        /// EnsureDestinationShiftDocument, not this one, then refreshes the status strip.
        /// </summary>
        private void ModfiyMMStatus(bool accept) {
            if (DocType != RRM.PrzesuniecieMM)
                return;
            int targetID = (Manager as ArticleShiftManager).EnsureDestinationShiftDocument(DocID);

            if (accept) {
                Dao.AcceptDocument(targetID, DocType);
            }
            else {
                Dao.RollbackDocument(targetID, DocType);
            }
            // refresh strip
            RefreshDocStatusStrip();
        }

        

        /// <summary>
        /// For MM shifts, reloads the strip and then checks whether the destination document is
        /// accepted. If it is, and both an acceptance date other than db.ERROR_DATE and a user
        /// other than -1 are stored, rollback is hidden and the label shows that date and user
        /// name.
        /// </summary>
        private void RefreshDocStatusStrip() {
            if (DocType != RRM.PrzesuniecieMM) return;
            docStatusStrip.RefreshStripControls();
            int dstShiftDocID = (Manager as ArticleShiftManager).EnsureDestinationShiftDocument(DocID);
            bool accepted = Manager.IsDocumentAccepted(dstShiftDocID, DocType);
            if (accepted) {
                Document doc = Dao.GetDocument(new DocumentID(dstShiftDocID, DocType));
                if (doc.AcceptanceDate != db.ERROR_DATE && doc.AcceptedUserID != -1) {
                    docStatusStrip.ShowBtnRollback = false;
                    docStatusStrip.LabelAcceptedText = Str.FormatMessage(T.R("Przesunięcie potwierdzone dnia @1 przez @2 - modyfikuje stany w magazynach docelowych."), doc.AcceptanceDate.ToShortDateString(), UserDAO.Instance.GetUserName(doc.AcceptedUserID));
                }
            }
        }

        private void btnAccountEdit_Click(object sender, EventArgs e) {
            if (!cmbContractor.NothingSelected) {
                FormDispatcher.OpenAccountForm(cmbContractor.SelectedID);
            }
        }        

        /// <summary>
        /// Dostawa only: asks for a decimal cost from -1000000 to 1000000 and spreads it over the
        /// elements through AddCostProportionally. Cancel or zero does nothing.
        /// </summary>
        private void btnAddCost_Click(object sender, EventArgs e) {
            if (DocType != RRM.Dostawa)
                return;
            var formCostValue = new frmTextInput(T.R("Dodaj koszt proporcjonalnie"), T.R("Kwota kosztu:"), "0", 10) { TextInputType = TextInputTypes.Decimal, MinValue = -1000000, MaxValue = 1000000 };
            if (formCostValue.ShowDialog() != DialogResult.OK || (decimal)formCostValue.Result == 0)
                return;
            decimal costValue = (decimal)formCostValue.Result;
            try {
                Dao.AddCostProportionally(DocID, costValue);

                // The cost note goes on a new line only when the comment already has text, so an
                // empty comment does not start with a blank line.
                if (!Str.IsEmpty(txtComment.Text))
                    txtComment.Text += Environment.NewLine;

                txtComment.Text += Str.FormatMessage(T.R("Dodatkowy koszt: @1"), costValue.ToString(Fmt.FormatCeny()));

                ReloadData();
            }
            catch (Exception x) {
                MsgBox.ShowError(x, "Błąd: @1", x.Message);
            }
        }        

        /// <summary>
        /// Opens frmPriceChange only when the document has elements. On OK, Calculate maps each
        /// selected element's current price to a new one, written per element. Unlike
        /// mnuChangeRemarks_Click, no transaction wraps these writes.
        /// </summary>
        private void btnPriceChange_Click(object sender, EventArgs e) {
            if (Dao.GetElementsCount(DocID) == 0)
                return;

            try {
                frmPriceChange frm = new frmPriceChange();
                if (frm.ShowDialog(this) == DialogResult.OK) {
                    foreach (int elementID in dgElements.GetSelectedRowsIDs()) {
                        Dao.UpdateElementPrice(elementID, frm.Calculate(Dao.GetElementPrice(elementID)));
                    }
                    ReloadData();
                }
            }
            catch (Exception x) {
                MsgBox.ShowError(x, "Nie udało się zmodyfikować cen zakupu: @1", x.Message);
            }
        }

        /// <summary>
        /// Collects article IDs from all grid rows, not only selected ones, for the update wizard;
        /// after OK the grid reloads, keeping the page and selection.
        /// </summary>
        private void btnItemChange_Click(object sender, EventArgs e) {
            List<object> articleIDs = new List<object>();
            foreach (int elementID in dgElements.FetchAllRowsIDs()) {
                articleIDs.Add(Dao.GetElementArticleID(elementID));
            }

            frmUpdateArticlesWizard frm = new frmUpdateArticlesWizard(articleIDs);
            if (frm.ShowDialog() == DialogResult.OK) {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Works only with warehouse locations enabled and for Dostawa, PrzychodWewnetrzny,
        /// PrzesuniecieMM, ZmianaLokalizacji or ZmianaNrSerii. The base class sets the location on
        /// the selected rows, and a true result triggers a reload.
        /// </summary>
        private void btnSetLocation_Click(object sender, EventArgs e) {
            if (!Ustawienia.WarehouseLocations)
                return;

            if (!DocHlpr.In(DocType, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji, RRM.ZmianaNrSerii))
                return;

            try {
                if (base.SetElementsLocation(dgElements.GetSelectedRowsIDsInt())) {
                    ReloadData();
                }
            }
            catch (Exception x) {
                // The message shows db.LastError rather than the exception text.
                MsgBox.ShowError(x, "Nie udało się ustawić lokalizacji: @1", db.LastError);
            }
        }

        /// <summary>
        /// Handles mnuChangeRemarks.Click
        /// </summary>
        private void mnuChangeRemarks_Click(object sender, EventArgs e) {
            // Writes the same remark, up to 2000 characters, to every selected element inside one
            // transaction. A failure rolls all of them back and is rethrown to the outer catch,
            // which shows it. A null result is stored as an empty string.
            try
            {
                var frm = new frmTextInput(T.R("Zmiana uwag elementów dokumentu"), T.R("Uwagi"), "", 2000);
                
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try {
                        db.BeginTransaction();
                        foreach (var elementID in dgElements.GetSelectedRowsIDsInt()) {
                            this.Dao.UpdateElement(elementID, "Uwagi", frm.Result?.ToString()??"");
                        }
                        db.CommitTransaction();

                    } catch {
                        db.RollbackTransaction();
                        throw;
                    }
                    dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);

                }
            }
            catch (Exception x) {
                MsgBox.ShowExceptionMonit(x);
            }
        }

        /// <summary>
        /// For Przecena documents with elements: the entered value is a total. Each selected
        /// element's child element, from GetElementForParentID with -1 meaning none, gets a unit
        /// price of value divided by its Amount. Example: 50 on an element with Amount 4 stores
        /// 12.5. Elements with Amount 0 are skipped, which avoids division by zero.
        /// </summary>
        private void mnuChangeDiscountedValue_Click(object sender, EventArgs e) {
            if (DocType != RRM.Przecena || Dao.GetElementsCount(DocID) == 0)
                return;

            try {
                var frm = new frmTextInput(T.R("Zmiana wartości przecenionej"), T.R("Podaj nową wartość przecenioną:"), "0", -1) { TextInputType = TextInputTypes.Decimal };
                if (frm.ShowDialog() == DialogResult.OK) {
                    foreach (int selectedElementID in dgElements.GetSelectedRowsIDsInt()) {
                        int relatedElementID = Dao.GetElementForParentID(selectedElementID);
                        if (relatedElementID != -1) {
                            DocumentElement element = Dao.GetElement(relatedElementID);
                            if (element != null && element.Amount != 0)
                                Dao.UpdateElementPrice(relatedElementID, (decimal)frm.Result / element.Amount);
                        }
                    }

                    ReloadData();
                }
            }
            catch (Exception x) {
                MsgBox.ShowError(x, "Nie udało się zmodyfikować wartości przecenionej: @1", x.Message);
            }
        }

        private void frmDocumentEdit_SizeChanged(object sender, EventArgs e) {
            // On resize, keeps the stretched contractor combo from covering btnAddContractor.
            EnsureSpannedControlDontHideNeighbours(cmbContractor, btnAddContractor);
        }
        
        private void btnAccountHistory_Click(object sender, EventArgs e) {
            // Opens the selected contractor's account history as an MDI child; with nothing
            // selected it does nothing.
            if (!cmbContractor.NothingSelected)
                Program.g_FormaGlowna.OtworzFormeMDI(new Forms.Accounts.frmAccountsHistory(cmbContractor.SelectedID));
        }
        #endregion        

        #region btnCreateDocumentCopy_Click
        /// <summary>
        /// Saves, then copies the document into the current warehouse for the current user and
        /// opens the copy with DeleteIfCancel. The items exceeding stock are read from the source
        /// at the current time before copying. After the copy opens, the user is warned about items
        /// needing serial numbers and about items exceeding stock.
        /// </summary>
        private void btnCreateDocumentCopy_Click(object sender, EventArgs e) {
            if (!SaveData(true, true)) return;

            try {
                List<int> itemsExceedingStock = Dao.GetItemsExceedingStock(DocID, DateTime.Now, true);
                int newDocID = Dao.CreateDocumentCopy(DocID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                Program.g_FormaGlowna.OtworzDokument(newDocID, DocType, frmMain.OpenDocumentFlags.DeleteIfCancel);

                if (Dao.ContainsItemsThatRequireSN(newDocID)) {
                    Forms.Utils.MsgBoxMonits.ShowDocumentItemsSnZeroMonit(Dao.GetNumber(newDocID));
                }

                if (itemsExceedingStock.Count > 0) {
                    Forms.Utils.MsgBoxMonits.ShowItemsExceedingStockMonit(itemsExceedingStock);
                }
            }
            catch (Exception ex) {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// When the Account field changed, reads the account from the database into the contractor
        /// combo, mapping -1 to int.MinValue. AddItemAfterAccountSelect is off while the selection
        /// is made and restored to its previous value afterwards.
        /// </summary>
        protected override void OnFieldChanged(DocumentFields fields, DocumentID docID) {
            if ((fields & DocumentFields.Account) != 0) {
                bool prevAddItemAfterAccountSelect = Ustawienia.AddItemAfterAccountSelect;
                Ustawienia.AddItemAfterAccountSelect = false;
                int accID = Dao.GetAccountID(docID.ID);
                cmbContractor.SelectedID = accID == -1 ? int.MinValue : accID;
                Ustawienia.AddItemAfterAccountSelect = prevAddItemAfterAccountSelect;
            }
        }

        private void cmbPayment_SelectedIndexChanged(object sender, EventArgs e) {

        }

        private void lblPayment_Click(object sender, EventArgs e) {

        }

        private void mnuUnblock_Click(object sender, EventArgs e) {
            // Clears the blocked flag only when it is set; the block button is refreshed either
            // way.
            if (Dao.IsBlockedFlagSet(DocID)) {
                Dao.SetBlockedFlag(DocID, false);
            }
            RefreshBlockadeButton();
        }

        private void mnuBlock_Click(object sender, EventArgs e) {
            // Sets the blocked flag only when it is clear; the block button is refreshed either
            // way.
            if (!Dao.IsBlockedFlagSet(DocID)) {
                Dao.SetBlockedFlag(DocID, true);
            }
            RefreshBlockadeButton();
        }
    }
}
