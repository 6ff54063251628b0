/*
 * Drives the application's WinForms editors end to end, so tests can create articles, warehouse
 * documents, invoices, rental documents and orders through the real dialogs and then check stock,
 * values and serial numbers in the database. Each public Add method copies its arguments into
 * fields, hooks the editor's Load event and calls ShowDialog. The Load handler clicks a button
 * through FormTester and passes a watcher that polls Application.OpenForms for the next modal
 * window, then marshals a fill method onto that window's thread with Invoke. Because watchers and
 * fill methods read the shared fields, Add calls must run one after another. SetUp snapshots
 * Ustawienia settings; TearDown restores them and, when m_clear is true, deletes the documents,
 * libraries, articles and locations recorded during the test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;
using magazyn.Forms;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Formy.EdycjaElementów;
using System.Diagnostics;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika.Model;
using magazyn.Forms.Documents.RentalDocuments;
using magazyn.Forms.Documents.Orders;
using magazyn.Forms.Documents;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Reports;

namespace magazyn.Tests.Base
{
    /// <summary>
    /// Base class for GUI tests built on TestCase; db and DELAY, used throughout, are not declared
    /// here. All per-call parameters live in instance fields that the background watchers read, so
    /// one instance must not run two Add calls at the same time.
    /// </summary>
    public class GUITestCase : TestCase
    {
        #region vars

        /// <summary>
        /// When true, which is the default, TearDown deletes every recorded document, library,
        /// article and location; a derived test sets it to false to keep its data after the run.
        /// </summary>
        protected bool m_clear = true;
        /// <summary>
        /// Tester and form for the document editor opened by AddDocumentElement; watcher and fill
        /// methods read both after ShowDialog has started.
        /// </summary>
        FormTester m_testDocEdit;
        frmDocumentEdit m_frmDocEdit;
        /// <summary>
        /// Article parameters are stored here because the Load handler of frmEdycjaTowaru runs only
        /// after ShowDialog is called and reads them from these fields.
        /// </summary>
        string m_articleName;
        int m_articleID;
        /// <summary>
        /// m_amount and m_price are reused by every element fill method; a negative m_price makes
        /// those methods skip typing a price.
        /// </summary>
        decimal m_amount;
        decimal m_price;
        bool m_service;
        bool m_product;
        /// <summary>
        /// Decides which element editor EditElementWatch accepts and, through its TypeID, which
        /// fill routine frmEdycjaElementu_Opened runs.
        /// </summary>
        RRM m_docType;
        /// <summary>
        /// -1 means not set: the location is typed only when it is 0 or more and warehouse
        /// locations are enabled in the settings.
        /// </summary>
        private int m_locationID = -1;
        private int m_srcWarehouseID = -1;
        private int m_dstWarehouseID = -1;
        /// <summary>
        /// FillDiscountWindow types the destination article, amount and value as they stand, so a
        /// value left at -1 is typed as -1.
        /// </summary>
        private int m_dstArticleID = -1;
        private decimal m_dstAmount = -1;
        private decimal m_dstValue = -1;
        /// <summary>
        /// Typed into the invoice advance field only when it is not -1 and the document type is an
        /// advance one.
        /// </summary>
        private decimal m_advance = -1;
        /// <summary>
        /// IDs created during the test; TearDown deletes documents, libraries and articles newest
        /// first by walking each list backwards.
        /// </summary>
        protected List<DocumentID> m_documents = new List<DocumentID>();
        protected List<int> m_articles = new List<int>();
        protected List<int> m_libraries = new List<int>();
        protected List<int> m_locations = new List<int>();
        /// <summary>
        /// Serial numbers for the current call; null means the call gives no serial numbers, and
        /// the serial dialogs then behave differently in each fill method.
        /// </summary>
        private IEnumerable<string> m_serials = null;
        /// <summary>
        /// Maps a delivery ID to the amount written into the second column of the deliveries grid
        /// row whose first cell holds that ID.
        /// </summary>
        Dictionary<int, decimal> m_deliveries = null;
        /// <summary>
        /// Snapshot fields: SetUp copies the current settings into them and TearDown writes them
        /// back, so a test may change settings freely.
        /// </summary>
        bool m_otworzOknoDodawania;
        private int m_miejscaCeny = 2;
        private bool m_useVat = true;
        private PricesModes m_pricesMode = PricesModes.Netto;
        /// <summary>
        /// These two initializers read the settings when the object is built; SetUp overwrites them
        /// again before each test.
        /// </summary>
        private bool m_selectBestDiscount = Ustawienia.SelectBestDiscount;
        private bool m_series = Ustawienia.Serie;
        FormTester m_testEdycjaTowaru;
        frmEdycjaTowaru m_frmEdycjaTowaru;
        /// <summary>
        /// Read only by InventoryApproveWatcher to decide how to answer the question about articles
        /// missing from an inventory.
        /// </summary>
        InventoryTestModes m_inventoryTestMode;
        /// <summary>
        /// Holds the GUID that the last AddArticle used as the article code; it stays empty until
        /// an article is added.
        /// </summary>
        private string m_barcode = "";

        private bool m_serialNumbers;
        private bool m_sumDuplicates;
        private bool m_useLocation;
        private bool m_cenaJakoMarza;
        private CalculatingMode m_calcMode;

        /// <summary>
        /// VAT rate looked up by value in dbo.VatRates by the invoice, rental and order fill
        /// methods; -1 means not set.
        /// </summary>
        private decimal m_vatRate = -1.0m;

        private frmRentalDocEdit m_frmRentalDocEdit;
        FormTester m_testRentalEdit;

        /// <summary>
        /// Set by FillCorrWindow, and by FillPZWZWindow only for a PZ editor; nothing resets it, so
        /// after a WZ element it still holds the earlier ID.
        /// </summary>
        int m_latelyAddedElementID = -1;

        private frmOrderEdit m_frmOrderEdit;
        FormTester m_testOrderEdit;

        /// <summary>
        /// Chooses whether the question raised while an invoice is saved is answered with btnTak or
        /// btnNie.
        /// </summary>
        bool m_generateWZ = false;

        frmInvoiceEdit m_frmInvoiceEdit;
        FormTester m_testInvoiceEdit;

        /// <summary>
        /// Both currency fields must differ from -1 before the order editor's Load handler selects
        /// a currency and a rate.
        /// </summary>
        protected int m_currencyID = -1;
        protected int m_currencyRateID = -1;

        #endregion

        #region props
        /// <summary>
        /// Serial numbers used by the next AddArticle or AddDocumentElement call; those calls also
        /// overwrite it with their own argument.
        /// </summary>
        protected IEnumerable<string> Serials
        {
            get { return m_serials; }
            set { m_serials = value; }
        }

        /// <summary>
        /// Location chosen in element editors; it is ignored while negative or when the
        /// WarehouseLocations setting is off.
        /// </summary>
        public int LocationID
        {
            get { return m_locationID; }
            set { m_locationID = value; }
        }

        /// <summary>
        /// Source warehouse typed by FillMMWindow; nothing else reads it.
        /// </summary>
        public int SrcWarehouseID
        {
            get { return m_srcWarehouseID; }
            set { m_srcWarehouseID = value; }
        }

        /// <summary>
        /// Destination warehouse typed by FillMMWindow next to the source one.
        /// </summary>
        public int DstWarehouseID
        {
            get { return m_dstWarehouseID; }
            set { m_dstWarehouseID = value; }
        }

        /// <summary>
        /// Second article of a discount element, typed into cmbArticle2 by FillDiscountWindow.
        /// </summary>
        public int DstArticleID
        {
            get { return m_dstArticleID; }
            set { m_dstArticleID = value; }
        }

        /// <summary>
        /// Amount for the second article of a discount element, typed into txtAmount2.
        /// </summary>
        public decimal DstAmount
        {
            get { return m_dstAmount; }
            set { m_dstAmount = value; }
        }

        /// <summary>
        /// Value for the second article of a discount element, typed into txtValue2.
        /// </summary>
        public decimal DstValue
        {
            get { return m_dstValue; }
            set { m_dstValue = value; }
        }
        /// <summary>
        /// Invoice advance; leave it at -1 to keep txtAdvance untouched.
        /// </summary>
        public decimal Advance
        {
            get { return m_advance; }
            set { m_advance = value; }
        }

        /// <summary>
        /// Read-only: only the Load handler of the article editor assigns it, so tests can find the
        /// new article by its code.
        /// </summary>
        public string Barcode
        {
            get { return m_barcode; }
        }

        /// <summary>
        /// The ID of the element saved by the last PZ or correction fill; a test may also reset it
        /// itself.
        /// </summary>
        public int LatelyAddedElementID
        {
            get { return m_latelyAddedElementID; }
            set { m_latelyAddedElementID = value; }
        }

        /// <summary>
        /// Mode that InventoryApproveWatcher uses to answer the prompt about articles left out of
        /// an inventory.
        /// </summary>
        protected InventoryTestModes InventoryTestMode
        {
            get { return m_inventoryTestMode; }
            set { m_inventoryTestMode = value; }
        }


        #endregion

        #region overrides

        /// <summary>
        /// Calls the base setup first, then records every setting that TearDown restores, including
        /// the calculating mode kept by SelvaRioDAO.
        /// </summary>
        public override void SetUp()
        {
            base.SetUp();
            m_serialNumbers = Ustawienia.NumerySeryjne;
            m_sumDuplicates = Ustawienia.SumDuplicatesAtImport;
            m_useLocation   = Ustawienia.WarehouseLocations;
            m_cenaJakoMarza = Ustawienia.CenaJakoMarza;
            m_miejscaCeny = Ustawienia.MiejscaCeny;
            m_useVat = Ustawienia.UseVat;
            m_otworzOknoDodawania = Ustawienia.OtworzOknoDodawania;
            m_selectBestDiscount = Ustawienia.SelectBestDiscount;
            m_series = Ustawienia.Serie;
            m_pricesMode = Ustawienia.PricesMode;
            m_calcMode = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            // Turned off for the whole test; TearDown puts the stored value back.
            Ustawienia.OtworzOknoDodawania = false;           
        }


        /// <summary>
        /// Restores the settings saved by SetUp, then optionally deletes test data in this order:
        /// documents, libraries, articles, locations.
        /// </summary>
        public override void TearDown()
        {
            base.TearDown();
            Ustawienia.NumerySeryjne = m_serialNumbers;
            Ustawienia.SumDuplicatesAtImport = m_sumDuplicates;
            Ustawienia.WarehouseLocations = m_useLocation;
            Ustawienia.MiejscaCeny = m_miejscaCeny;
            Ustawienia.CenaJakoMarza = m_cenaJakoMarza;
            Ustawienia.UseVat = m_useVat;
            Ustawienia.PricesMode = m_pricesMode;
            // PricesMode is assigned and also saved with ZapiszUstawienie under the name
            // "PricesMode"; the other settings here are only assigned.
            Ustawienia.ZapiszUstawienie(m_pricesMode.ToString(), "PricesMode");
            Ustawienia.OtworzOknoDodawania = m_otworzOknoDodawania;
            Ustawienia.SelectBestDiscount = m_selectBestDiscount;
            Ustawienia.Serie = m_series;
            SelvaRioDAO.Instance.SetCalculatingMode(m_calcMode);
            // Documents are removed before libraries and articles, and locations last; each list
            // except locations is walked from its last entry to its first.
            if (m_clear)
            {
                ArticlesDAO artDao = new ArticlesDAO();
                for (int i = m_documents.Count - 1; i >= 0; i--)
                {
                    DocumentDAO.DeleteDocument(m_documents[i]);
                }
                for (int i = m_libraries.Count - 1; i >= 0; i--)
                {
                    // Libraries are deleted through the script Biblioteka.Delete.sql rather than a
                    // DAO, with the library ID passed as @IDBiblioteki.
                    db.SqlNonQuery("Biblioteka.Delete.sql",
                        new SqlParameter("@IDBiblioteki", m_libraries[i]));
                }
                for (int i = m_articles.Count - 1; i >= 0; i--)
                {
                    artDao.Delete(m_articles[i]);
                }
                foreach (int skrytkaID in m_locations)
                {
                    LocationDAO.Instance.Delete(skrytkaID);
                }
            }
        }

        /// <summary>
        /// The shorter overloads all end in the six-argument one, with service and product false
        /// and serials null unless they are given.
        /// </summary>
        public int AddArticle(string baseName, decimal amount, decimal price)
        {
            return AddArticle(baseName, amount, price, false, false, null);
        }
        public int AddArticle(string baseName, decimal amount, decimal price, bool service)
        {
            return AddArticle(baseName, amount, price, service, false, null);
        }
        public int AddArticle(string baseName, decimal amount, decimal price, bool service, bool product)
        {
            return AddArticle(baseName, amount, price, service, product, null);
        }
        public int AddArticle(string baseName, decimal amount, decimal price, bool service, IEnumerable<string> serials)
        {
            return AddArticle(baseName, amount, price, service, false, serials);
        }
        /// <summary>
        /// Stores the arguments for the Load handler, shows the article editor modally and, after
        /// it closes, records and returns m_IDTowaru so TearDown can delete the article.
        /// </summary>
        public int AddArticle(string baseName, decimal amount, decimal price, bool service, bool product,
            IEnumerable<string> serials)
        {
            m_amount = amount;
            m_articleName = baseName;
            m_price = price;
            m_service = service;
            m_serials = serials;
            m_product = product;
            m_frmEdycjaTowaru = new frmEdycjaTowaru();
            m_testEdycjaTowaru = new FormTester(m_frmEdycjaTowaru);
            // The Load handler has to be attached before ShowDialog, because it is what fills and
            // saves the form.
            m_frmEdycjaTowaru.Load += m_frmEdycjaTowaru_Load;
            m_frmEdycjaTowaru.ShowDialog();
            m_articles.Add(m_frmEdycjaTowaru.m_IDTowaru);
            return m_frmEdycjaTowaru.m_IDTowaru;
        }

        /// <summary>
        /// Fills the new article form and clicks save; throws at once if no base name was given,
        /// before any control is touched.
        /// </summary>
        void m_frmEdycjaTowaru_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_articleName))
                throw new Exception("Nazwa towaru jest pusta!");
            // A fresh GUID per call keeps both the name and the code unique, for example "Towar"
            // becomes "Towar_" plus the GUID; AddArticle resets m_articleName each time, so
            // suffixes never pile up.
            m_barcode = Guid.NewGuid().ToString();
            m_articleName += "_" + m_barcode;
            m_testEdycjaTowaru.TextBoxType("txtNazwa", m_articleName, true);
            m_testEdycjaTowaru.TextBoxType("txtKod", m_barcode, true);
            // decimal.ToString() uses the current culture, so amounts and prices are typed in the
            // same format the running application uses.
            m_testEdycjaTowaru.TextBoxType("txtStanPoczatkowy", m_amount.ToString(), true);
            m_testEdycjaTowaru.TextBoxType("txtCenaPoczatkowa", m_price.ToString(), true);
            m_testEdycjaTowaru.CheckBoxCheck("chkUsluga", m_service, true);
            m_testEdycjaTowaru.CheckBoxCheck("chkIsProduct", m_product, true);
            // Serial numbers are enabled for the article only when a list was passed, even an
            // empty one.
            if (m_serials != null)
            {
                m_testEdycjaTowaru.CheckBoxCheck("chkUseSerialNumbers", true, true);                
            }
            // WindowObserver is handed to the save click so it can answer a serial number dialog
            // opened during saving.
            m_testEdycjaTowaru.ButtonClickW("btnZapisz", false, WindowObserver);
        }

        /// <summary>
        /// Polls, while the article form exists, for a visible modal frmSerialNumbersPZ that
        /// belongs to another thread, fills the first one found and stops.
        /// </summary>
        private void WindowObserver()
        {
            while (!m_frmEdycjaTowaru.IsDisposed)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f;
                    // The open forms collection can shrink between reading Count and indexing it;
                    // any failure just ends this pass over the list.
                    try { f = Application.OpenForms[i]; }
                    catch { break; }
                    if (f.Visible && f is frmSerialNumbersPZ && f.Modal && f.InvokeRequired)
                    {
                        FillSerialNumbersForm((frmSerialNumbersPZ)f);
                        return;
                    }
                }
                Thread.Sleep(DELAY);
                // Stops once the article form has no handle any more, for example after it was
                // closed without being disposed.
                if (!this.m_frmEdycjaTowaru.IsHandleCreated) return;
            }
        }


        private delegate void FillSerialNumbersFormDelegate(frmSerialNumbersPZ form);
        /// <summary>
        /// Runs itself again on the dialog's own thread through Invoke, waits until the dialog is
        /// visible, then types each serial and clicks OK.
        /// </summary>
        private void FillSerialNumbersForm(frmSerialNumbersPZ form)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new FillSerialNumbersFormDelegate(FillSerialNumbersForm), form);
                return;
            }
            while (!form.Visible) Thread.Sleep(DELAY);
            FormTester fTest = new FormTester(form);
            // With serial numbers off in the settings or no list given, the dialog is skipped with
            // btnOmit instead of failing.
            if (Ustawienia.NumerySeryjne && m_serials != null)
            {
                foreach (string serial in m_serials)
                {
                    fTest.TextBoxType("txtSerialNumber", serial, true);
                    fTest.ButtonClick("btnAddSerialNumber", true);
                }
                fTest.ButtonClick("btnOK", true);
            }
            else
            {
                fTest.ButtonClick("btnOmit", true);
            }
        }

        /// <summary>
        /// Overloads taking docID open an existing document; the two shorter ones pass null for
        /// serials and deliveries.
        /// </summary>
        public int AddDocumentElement(int docID, int articleID, decimal amount, decimal price)
        {
            return AddDocumentElement(docID, articleID, amount, price, null, null);
        }

        public int AddDocumentElement(int docID, int articleID, decimal amount, decimal price,
            IEnumerable<string> serials)
        {
            return AddDocumentElement(docID, articleID, amount, price, serials, null);
        }

        /// <summary>
        /// Reads the document type through the DAO for docID so the watcher knows which element
        /// editor to expect; the document is not added to m_documents, so TearDown leaves it alone.
        /// </summary>
        public int AddDocumentElement(int docID, int articleID, decimal amount, decimal price,
            IEnumerable<string> serials, Dictionary<int, decimal> deliveries)
        {
            // Fails before any window opens when serials are given but serial numbers are turned
            // off.
            if (serials != null && !Ustawienia.NumerySeryjne)
                throw new Exception("Wyłączona obsługa numerów seryjnych!");
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_serials = serials;
            m_deliveries = deliveries;
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docID);
            m_docType = dao.GetDocumentType(docID);
            m_frmDocEdit = new frmDocumentEdit(docID);
            m_testDocEdit = new FormTester(m_frmDocEdit);
            m_frmDocEdit.Load += frmDocEdit_Load;
            m_frmDocEdit.ShowDialog();
            return m_frmDocEdit.DocumentID.ID;
        }

        /// <summary>
        /// Overloads taking an RRM create a new document of that type; the shorter ones pass null
        /// for serials and deliveries.
        /// </summary>
        public int AddDocumentElement(RRM docType, int articleID, decimal amount, decimal price)
        {
            return AddDocumentElement(docType, articleID, amount, price, null, null);
        }

        public int AddDocumentElement(RRM docType, int articleID, decimal amount, decimal price,
            IEnumerable<string> serials)
        {
            return AddDocumentElement(docType, articleID, amount, price, serials, null);
        }

        /// <summary>
        /// Creates a new document of docType through the editor, records its DocumentID for
        /// TearDown and returns the numeric ID once the dialog has closed.
        /// </summary>
        public int AddDocumentElement(RRM docType, int articleID, decimal amount, decimal price,
            IEnumerable<string> serials, Dictionary<int, decimal> deliveries)
        {
            if (serials != null && !Ustawienia.NumerySeryjne)
                throw new Exception("Wyłączona obsługa numerów seryjnych!");
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_docType = docType;
            m_serials = serials;
            m_deliveries = deliveries;
            m_frmDocEdit = new frmDocumentEdit(docType);
            m_testDocEdit = new FormTester(m_frmDocEdit);
            m_frmDocEdit.Load += frmDocEdit_Load;
            m_frmDocEdit.ShowDialog();
            m_documents.Add(m_frmDocEdit.DocumentID);
            return m_frmDocEdit.DocumentID.ID;
        }

        /// <summary>
        /// Clicks "Dodaj" and lets EditElementWatch handle the element editor that the click opens.
        /// </summary>
        void frmDocEdit_Load(object sender, EventArgs e)
        {
            m_testDocEdit.ButtonClickW("Dodaj", true, EditElementWatch);
        }

        /// <summary>
        /// Polls, while the document editor exists, for the element editor that matches m_docType
        /// and hands only that form to frmEdycjaElementu_Opened; for example a Sprzedaz document
        /// accepts only frmEdycjaElementuWZ. It returns after one element.
        /// </summary>
        void EditElementWatch()
        {
            while (!m_frmDocEdit.IsDisposed)
            {
                // przegladamy otwarte okna w poszukiwaniu okna edycji elementu (usual:
                // [frmEdycjaElementuPZ, frmEdycjaElementuWZ, frmEdycjaElementuMM, frmEdycjaElementuKorekty)

                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    // No try block here, unlike WindowObserver and SNWindowObserver, so a form
                    // closing between Count and the indexer ends the watcher with an exception.
                    Form f = Application.OpenForms[i];
                    // Mono marks a dialog Modal, and its handle created, before CreateHandle sets its
                    // thread; only then is InvokeRequired true here, so this and the other watchers
                    // fill a window on its own thread.
                    if (f.Modal && f.InvokeRequired)
                    {
                        // przypadki
                        if ((m_docType == RRM.Dostawa && f is frmEdycjaElementuPZ) ||
                            (m_docType == RRM.ArkuszSpisowy && f is frmEdycjaElementuPZ) ||
                            (m_docType == RRM.ZwrotOdOdbiorcy && f is frmEdycjaElementuPZ) ||
                            (m_docType == RRM.PrzychodWewnetrzny && f is frmEdycjaElementuPZ) ||
                            (m_docType == RRM.BilansOtwarcia && f is frmEdycjaElementuPZ) ||
                            (m_docType == RRM.Sprzedaz && f is frmEdycjaElementuWZ) ||
                            (m_docType == RRM.ZwrotDoDostawcy && f is frmEdycjaElementuWZ) ||
                            (m_docType == RRM.RozchodWewnetrzny && f is frmEdycjaElementuRozchodWewnetrzny) ||
                            (m_docType == RRM.Korekta && f is frmEdycjaElementuKorekty) ||
                            (m_docType == RRM.Remanent && f is frmEdycjaElementuKorekty) ||
                            (m_docType == RRM.PrzesuniecieMM && f is frmEdycjaElementuPrzesunieciaMM) ||
                            (m_docType == RRM.Przecena && f is frmEdycjaElementuPrzeceny))
                        {
                            frmEdycjaElementu_Opened(f);
                            return;
                        }
                    }
                }
                Thread.Sleep(DELAY);
            }
        }

        public delegate void OpenedDelegate(Form frm);
        /// <summary>
        /// Re-enters on the element editor's thread, waits until the form is visible, then picks a
        /// fill routine from m_docType.TypeID; any TypeID not listed fills nothing.
        /// </summary>
        private void frmEdycjaElementu_Opened(Form frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new OpenedDelegate(frmEdycjaElementu_Opened), frm);
                return;
            }
            while (!frm.Visible) Thread.Sleep(DELAY);
            switch (m_docType.TypeID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 7:
                case 10:
                case 11:
                case 12:
                    this.FillPZWZWindow(frm);
                    break;
                case 5:
                case 6:
                    this.FillCorrWindow(frm);
                    break;
                case 9:
                    this.FillMMWindow(frm);
                    break;
                case 8:
                    this.FillDiscountWindow(frm);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills a discount element: source article and amount, second article with its amount and
        /// value, optional location and per-delivery amounts, then confirms with SNWindowObserver
        /// watching for serial dialogs and saves the document.
        /// </summary>
        private void FillDiscountWindow(Form frm)
        {
            FormTester fTest = new FormTester(frm);
            fTest.LORMENEXType("cmbArticle1", m_articleID, true);
            fTest.LORMENEXType("cmbArticle2", m_dstArticleID, true);
            fTest.TextBoxType("txtAmount1", m_amount.ToString(), true);
            fTest.TextBoxType("txtAmount2", m_dstAmount.ToString(), true);
            fTest.TextBoxType("txtValue2", m_dstValue.ToString(), true);
            if (Ustawienia.WarehouseLocations && (m_locationID >= 0))
            {
                fTest.LORMENEXType("lormenexLocation", m_locationID, true);
            }
            if (m_deliveries != null)
            {
                // The grid has to exist once deliveries are given; cell 0 of each row must hold a
                // boxed int, or the cast fails.
                DataGridView dataGridView =
                    (DataGridView)fTest.FindControlWithName("dgvSupplies", frm.Controls);
                if (dataGridView == null)
                    throw new Exception("Brak kontrolki 'dgvDostawy'");
                dataGridView.Focus();
                // Each delivery writes into the first row with the same ID, e.g. {17: 2.5} puts
                // 2.5 into cell 1 of the row whose cell 0 is 17; an ID with no row is skipped.
                // DoEvents lets the grid handle the edit before the next one.
                foreach (int IDDelivery in m_deliveries.Keys)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if ((int)row.Cells[0].Value == IDDelivery)
                        {
                            row.Cells[1].Value = m_deliveries[IDDelivery];
                            Application.DoEvents();
                            break;
                        }
                    }
                }
            }
            fTest.ButtonClickW("btnOK", true, SNWindowObserver);
            // The document is saved right after the element is confirmed, so each call adds
            // exactly one element and closes the editor.
            m_testDocEdit.ButtonClick("btnSave", true);
        }

        /// <summary>
        /// Fills a warehouse transfer element with article, amount, source and destination
        /// warehouse, optional location and delivery amounts, then confirms and saves like the
        /// other fill routines.
        /// </summary>
        private void FillMMWindow(Form frm)
        {
            FormTester fTest = new FormTester(frm);
            fTest.LORMENEXType("lormenexArticles", m_articleID, true);
            fTest.TextBoxType("txtIlosc", m_amount.ToString(), true);
            fTest.LORMENEXType("lormenexSrcWarehouse", m_srcWarehouseID, true);
            fTest.LORMENEXType("lormenexDstWarehouse", m_dstWarehouseID, true);
            if (Ustawienia.WarehouseLocations && (m_locationID >= 0))
            {
                fTest.LORMENEXType("lormenexLocation", m_locationID, true);
            }
            if (m_deliveries != null)
            {
                DataGridView dataGridView =
                    (DataGridView)fTest.FindControlWithName("dgvSupplies", frm.Controls);
                if (dataGridView == null)
                    throw new Exception("Brak kontrolki 'dgvDostawy'");
                dataGridView.Focus();
                foreach (int IDDelivery in m_deliveries.Keys)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if ((int)row.Cells[0].Value == IDDelivery)
                        {
                            row.Cells[1].Value = m_deliveries[IDDelivery];
                            Application.DoEvents();
                            break;
                        }
                    }
                }
            }
            fTest.ButtonClickW("btnOK", true, SNWindowObserver);
            m_testDocEdit.ButtonClick("btnSave", true);
        }

        /// <summary>
        /// Fills a correction or inventory element with the article and the new amount, and a price
        /// only when m_price is not negative, then confirms and saves.
        /// </summary>
        private void FillCorrWindow(Form frm)
        {
            FormTester fTest      = new FormTester(frm);
            fTest.LORMENEXType("lormenexArticles", m_articleID, true);
            fTest.TextBoxType("txtNewAmount", m_amount.ToString(), true);
            if (m_price >= 0)
                fTest.TextBoxType("txtPrice", m_price.ToString(), true);
            if (m_deliveries != null)
            {
                DataGridView dataGridView =
                    (DataGridView)fTest.FindControlWithName("dgvSupplies", frm.Controls);
                if (dataGridView == null)
                    throw new Exception("Brak kontrolki 'dgvDostawy'");
                dataGridView.Focus();
                foreach (int IDDelivery in m_deliveries.Keys)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if ((int)row.Cells[0].Value == IDDelivery)
                        {
                            row.Cells[1].Value = m_deliveries[IDDelivery];
                            Application.DoEvents();
                            break;
                        }
                    }
                }
            }
            fTest.ButtonClickW("btnOK", true, SNWindowObserver);
            // The cast holds because EditElementWatch sends only frmEdycjaElementuKorekty windows
            // to this routine.
            m_latelyAddedElementID = ((frmEdycjaElementuKorekty)frm).ElementID;
            // For an inventory, approval goes straight through InventoryDAO with the editor's
            // document ID, before the editor's save button is clicked.
            if (m_docType == RRM.Remanent)
            {
                InventoryDAO dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);
                dao.ApproveInventory(m_frmDocEdit.DocumentID.ID);
            }
            m_testDocEdit.ButtonClick("btnSave", true);
        }


        /// <summary>
        /// Fills an element of a receipt or issue document: article, amount, optional price and
        /// location, optional delivery amounts, then confirms and saves.
        /// </summary>
        private void FillPZWZWindow(Form frm)
        {
            FormTester fTest = new FormTester(frm);
            fTest.LORMENEXType("lormenexArticles", m_articleID, true);
            fTest.TextBoxType("txtIlosc", m_amount.ToString(), true);
            if (m_price >= 0)
            {
                fTest.TextBoxType("txtCenaJednostkowa", m_price.ToString(), true);
                // After the price text is set, a WZ editor also gets its price key-up event raised
                // through FireTxtCenaJednostkowaKeyUpEvent.
                if (frm is frmEdycjaElementuWZ)
                    ((frmEdycjaElementuWZ)frm).FireTxtCenaJednostkowaKeyUpEvent();
            }

            // A location is chosen only in the PZ editor; in other editors LocationID is ignored.
            if (Ustawienia.WarehouseLocations && (m_locationID >= 0) && (frm is frmEdycjaElementuPZ))
            {
                fTest.LORMENEXType("lormenexLocation", m_locationID, true);
            }
            if (m_deliveries != null)
            {
                // Delivery amounts are accepted only for WZ and correction editors; any other
                // editor makes the call throw.
                if (!(frm is frmEdycjaElementuWZ) && !(frm is frmEdycjaElementuKorekty))
                    throw new Exception("wydania są obsługiwane tylko w przypadku dokumentów wydań (WZ, RW, Remanent, Korekta itp.)!");
                // The grid is looked up first as "dgvDostawy", then as "dgvDeliveries".
                DataGridView dataGridView =
                    (DataGridView)fTest.FindControlWithName("dgvDostawy", frm.Controls);
                if (dataGridView == null)
                    dataGridView = (DataGridView)fTest.FindControlWithName("dgvDeliveries", frm.Controls);
                if (dataGridView == null)
                    throw new Exception("Brak kontrolki 'dgvDostawy'");
                dataGridView.Focus();
                foreach (int IDDelivery in m_deliveries.Keys)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if ((int)row.Cells[0].Value == IDDelivery)
                        {
                            row.Cells[1].Value = m_deliveries[IDDelivery];
                            Application.DoEvents();
                            break;
                        }
                    }
                }
            }
            fTest.ButtonClickW("btnOK", true, SNWindowObserver);
            if(frm is frmEdycjaElementuPZ)
                m_latelyAddedElementID = ((frmEdycjaElementuPZ)frm).ElementID;
            m_testDocEdit.ButtonClick("btnSave", true);
        }

        protected delegate void FillSNWZFormDelegate(frmSerialNumbersWZ frm);

        /// <summary>
        /// Polls, while the document editor exists, for a visible modal PZ or WZ serial number
        /// dialog owned by another thread, fills the first one found and returns; it also stops
        /// once the editor has no handle.
        /// </summary>
        protected void SNWindowObserver()
        {
            while (!m_frmDocEdit.IsDisposed)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f;
                    // A form missing from the changing list skips only that index, while
                    // WindowObserver ends the whole pass in that case.
                    try { f = Application.OpenForms[i]; }
                    catch { continue; }
                    if (f.Visible && !f.IsDisposed)
                    {
                        if (f is frmSerialNumbersPZ && f.Modal && f.InvokeRequired)
                        {
                            FillSNPZForm((frmSerialNumbersPZ)f);
                            return;
                        }
                        else if (f is frmSerialNumbersWZ && f.Modal && f.InvokeRequired)
                        {
                            FillSNWZForm((frmSerialNumbersWZ)f);
                            return;
                        }
                    }
                }
                Thread.Sleep(DELAY);
                if (!this.m_frmDocEdit.IsHandleCreated) return;
            }
        }

        /// <summary>
        /// Moves the requested serial numbers from the available list to the document list; both
        /// list views must exist, and serials must be set with the feature on, or it throws.
        /// </summary>
        protected void FillSNWZForm(frmSerialNumbersWZ frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new FillSNWZFormDelegate(FillSNWZForm), frm);
                return;
            }
            FormTester fTest = new FormTester(frm);
            Control ctrlSrcList =
                fTest.FindControlWithName("lvAvailableSN", frm.Controls);
            if (ctrlSrcList == null || !(ctrlSrcList is ListView))
                throw new Exception("Brak kontrolki o nazwie 'ctrlSrcList' lub nie jest ona typu ListView");
            Control ctrlDstList =
                fTest.FindControlWithName("lvDocumentSN", frm.Controls);
            if (ctrlDstList == null || !(ctrlDstList is ListView))
                throw new Exception("Brak kontrolki o nazwie 'ctrlDstList' lub nie jest ona typu ListView");
            ListView srcListView = (ListView)ctrlSrcList;
            ListView dstListView = (ListView)ctrlDstList;
            if (!Ustawienia.NumerySeryjne || m_serials == null)
                throw new Exception("Obsługa numerów seryjnych wyłączona lub brak numerów seryjnych");
            // Starts from an empty selection; each serial is then selected by its text and added
            // with btnAdd, one at a time.
            srcListView.SelectedItems.Clear();
            foreach (string serial in m_serials)
            {
                fTest.SelectItemWithText(srcListView, serial, true);
                fTest.ButtonClick("btnAdd", true);
            }
            fTest.ButtonClick("btnOK", true);
        }
        protected delegate void FillSNPZFormDelegate(frmSerialNumbersPZ frm);

        /// <summary>
        /// Types each serial into the receipt dialog and clicks OK; unlike FillSerialNumbersForm it
        /// throws instead of pressing btnOmit when no serials are set.
        /// </summary>
        protected void FillSNPZForm(frmSerialNumbersPZ frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new FillSNPZFormDelegate(FillSNPZForm), frm);
                return;
            }
            FormTester fTest = new FormTester(frm);
            if (Ustawienia.NumerySeryjne && m_serials != null)
            {
                foreach (string serial in m_serials)
                {
                    fTest.TextBoxType("txtSerialNumber", serial, true);
                    fTest.ButtonClick("btnAddSerialNumber", true);
                }
                fTest.ButtonClick("btnOK", true);
            }
            else
                throw new Exception("Obsługa numerów seryjnych wyłączona lub brak numerów seryjnych");
        }

        /// <summary>
        /// Only AddRemainingArticlesAndApprove changes behaviour here: it answers yes to the
        /// question about articles left out, and every other mode answers no.
        /// </summary>
        protected enum InventoryTestModes { NotApproved, OnlyApprove, AddRemainingArticlesAndApprove };
        
        #endregion overrides

        #region inventory test
        /// <summary>
        /// Answers inventory prompts while the document editor exists: yes to the approval
        /// question, OK to information boxes, and the left-out articles question by mode; it closes
        /// the inventory report once one opens and then returns.
        /// </summary>
        private void InventoryApproveWatcher()
        {
            while (!m_frmDocEdit.IsDisposed)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f = Application.OpenForms[i];
                    if (f is MsgBox && f.Modal && f.InvokeRequired)
                    {
                        MsgBox box = (MsgBox)f;
                        FormTester fTest = new FormTester(box);
                        // Boxes are told apart only by type and by a fragment of their message, so
                        // different wording in a prompt would leave it unanswered.
                        if (box.Type == MsgBoxTypes.Question && box.Message.Contains("zatwierdzić remanent"))
                        {
                            fTest.ButtonClick("btnTak", true);
                        }
                        if (box.Type == MsgBoxTypes.Information)
                        {
                            fTest.ButtonClick("btnOK", true);
                        }
                        if (box.Type == MsgBoxTypes.Question && box.Message.Contains("remanent nie uwzględnia"))
                        {
                            if (this.InventoryTestMode == InventoryTestModes.AddRemainingArticlesAndApprove)
                                fTest.ButtonClick("btnTak", true);
                            else
                                fTest.ButtonClick("btnNie", true);
                        }
                    }
                    if (f is frmInventoryReport)
                    {
                        ((frmInventoryReport)f).Close();
                        return;
                    }
                }
                Thread.Sleep(DELAY);
            }
        }
        #endregion InventoryTest
        
        #region invoices
        /// <summary>
        /// Creates a new invoice of docType with one element, records it for TearDown and returns
        /// its ID; vat must match a rate in dbo.VatRates.
        /// </summary>
        public int AddInvoiceElement(RRM docType, int articleID, decimal amount, decimal price, decimal vat, bool generateWZ)
        {
            m_docType = docType;
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_vatRate = vat;
            m_generateWZ = generateWZ;
            m_frmInvoiceEdit = new frmInvoiceEdit(docType, -1, true);
            m_testInvoiceEdit = new FormTester(m_frmInvoiceEdit);
            m_frmInvoiceEdit.Load += m_frmInvoiceEdit_Load;
            m_frmInvoiceEdit.ShowDialog();
            m_documents.Add(m_frmInvoiceEdit.DocumentID);
            return m_frmInvoiceEdit.DocumentID.ID;
        }

        /// <summary>
        /// Opens an existing invoice, taking its type from the Invoices table; a result of -1 is
        /// treated as no such invoice and throws. The invoice is not added to m_documents.
        /// </summary>
        public int AddInvoiceElement(int docID, int articleID, decimal amount, decimal price, decimal vat, bool generateWZ)
        {
            int docTypeID = db.SqlIntQ("SELECT IDInvoiceType FROM Invoices WHERE IDInvoice = @IDInvoice",
                new SqlParameter("@IDInvoice", docID));
            if (docTypeID == -1)
                throw new Exception("Niewłaściwy typ dokumentu dla ID: " + docID);
            m_docType = (RRM)docTypeID;
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_vatRate = vat;
            m_generateWZ = generateWZ;
            m_frmInvoiceEdit = new frmInvoiceEdit(m_docType, docID, false);
            m_testInvoiceEdit = new FormTester(m_frmInvoiceEdit);
            m_frmInvoiceEdit.Load += m_frmInvoiceEdit_Load;
            m_frmInvoiceEdit.ShowDialog();
            return m_frmInvoiceEdit.DocumentID.ID;
        }

        /// <summary>
        /// Types the advance with the invoice format only for advance documents that have Advance
        /// set, then clicks "Dodaj" with InvoiceEditElementWatch watching.
        /// </summary>
        void m_frmInvoiceEdit_Load(object sender, EventArgs e)
        {
            if (DocHlpr.IsAdvance(m_docType) && m_advance != -1)
                m_testInvoiceEdit.TextBoxType("txtAdvance", m_advance.ToString(Fmt.FormatInvoice()), true);
            m_testInvoiceEdit.ButtonClickW("Dodaj", true, InvoiceEditElementWatch);
        }

        /// <summary>
        /// Polls, while the invoice editor exists, for a modal frmInvoiceElementEdit on another
        /// thread and fills the first one found.
        /// </summary>
        void InvoiceEditElementWatch()
        {
            while (!m_frmInvoiceEdit.IsDisposed)
            {
                // przegladamy otwarte okna w poszukiwaniu okna edycji elementu faktury
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f = Application.OpenForms[i];
                    if (f.Modal && f.InvokeRequired)
                    {
                        if (f is magazyn.Forms.Documents.Invoices.frmInvoiceElementEdit)
                        {
                            frmInvoiceElementEdit_Opened(f);
                            return;
                        }
                    }
                }
                Thread.Sleep(DELAY);
            }
        }

        /// <summary>
        /// Fills the invoice element on its own thread: article, amount, the VAT entry looked up by
        /// rate, and both net and gross prices, then confirms and saves while
        /// frmInvoiceEditSaveWait watches.
        /// </summary>
        private void frmInvoiceElementEdit_Opened(Form frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new OpenedDelegate(frmInvoiceElementEdit_Opened), frm);
                return;
            }
            while (!frm.Visible) Thread.Sleep(DELAY);
            FormTester fTest = new FormTester(frm);
            fTest.LORMENEXType("lormenexArticles", m_articleID, true);
            fTest.TextBoxType("txtAmount", m_amount.ToString(), true);
            // The rate is looked up by value, so m_vatRate must equal a stored Rate exactly; no
            // match gives -1 and throws.
            int vatId = db.SqlIntQ("SELECT IDVatRate FROM dbo.VatRates WHERE Rate = @Rate",
                new SqlParameter("@Rate", m_vatRate));
            if (vatId == -1)
                throw new Exception("Brak stawki VAT: " + m_vatRate);
            fTest.ComboBoxSelectValue("cmbVat", vatId, true);
            if (m_price >= 0)
            {
                fTest.TextBoxType("txtPriceNet", m_price.ToString(), true);
                // The gross field gets the net price converted by VatHelper with the same rate, so
                // both price fields hold the same value.
                decimal brutto = VatHelper.Instance.ToGross(m_price, m_vatRate);
                fTest.TextBoxType("txtPriceGross", brutto.ToString(), true);
            }
            fTest.ButtonClick("btnOK", true);
            m_testInvoiceEdit.ButtonClickW("btnSave", true, frmInvoiceEditSaveWait);
        }

        /// <summary>
        /// Runs until the invoice editor is disposed or has lost its handle, answering the question
        /// about creating a document with m_generateWZ; it keeps polling after answering.
        /// </summary>
        private void frmInvoiceEditSaveWait()
        {
            while (!m_frmInvoiceEdit.IsDisposed && this.m_frmInvoiceEdit.IsHandleCreated)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f = Application.OpenForms[i];
                    if (f is MsgBox && f.Modal && f.InvokeRequired)
                    {
                        MsgBox box = (MsgBox)f;
                        if (box.Type == MsgBoxTypes.Question && box.Message.Contains("chcesz utworzyć dokument"))
                        {
                            FormTester tb = new FormTester(box);
                            tb.ButtonClick(this.m_generateWZ? "btnTak" : "btnNie", true);
                        }
                    }
                    // The pause sits inside the loop over open forms, so each pass waits DELAY
                    // once for every open form.
                    Thread.Sleep(DELAY);
                }
            }
        }
        #endregion invoices
        
        #region rental
        /// <summary>
        /// Opens the rental editor for docType and docID, adds one element and records the
        /// resulting DocumentID in m_documents whatever docID was.
        /// </summary>
        public int AddRentalElement(int docID, RRM docType, int articleID, decimal amount, decimal price, decimal vat)
        {
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_docType = docType;
            m_vatRate = vat;
            m_frmRentalDocEdit = new frmRentalDocEdit(docType, docID);
            m_testRentalEdit = new FormTester(m_frmRentalDocEdit);
            m_frmRentalDocEdit.Load += frmRentalDocEdit_Load;
            m_frmRentalDocEdit.ShowDialog();
            m_documents.Add(m_frmRentalDocEdit.DocumentID);
            return m_frmRentalDocEdit.DocumentID.ID;
        }

        /// <summary>
        /// Clicks "Dodaj" and lets RentalEditElementWatch fill the element editor that the click
        /// opens.
        /// </summary>
        void frmRentalDocEdit_Load(object sender, EventArgs e)
        {
            m_testRentalEdit.ButtonClickW("Dodaj", true, RentalEditElementWatch);
        }

        /// <summary>
        /// Polls, while the rental editor exists, for a modal frmRentalElementEdit on another
        /// thread and fills the first one found.
        /// </summary>
        void RentalEditElementWatch()
        {
            while (!m_frmRentalDocEdit.IsDisposed)
            {
                // przegladamy otwarte okna w poszukiwaniu okna edycji elementu wypożyczenia
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f = Application.OpenForms[i];
                    if (f.Modal && f.InvokeRequired)
                    {
                        // przypadki
                        if (f is magazyn.Forms.Documents.RentalDocuments.frmRentalElementEdit)
                        {
                            frmRentalElementEdit_Opened(f);
                            return;
                        }
                    }
                }
                Thread.Sleep(DELAY);
            }
        }

        /// <summary>
        /// Fills the rental element on its own thread; any exception is traced and rethrown with
        /// its original stack.
        /// </summary>
        private void frmRentalElementEdit_Opened(Form frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new OpenedDelegate(frmRentalElementEdit_Opened), frm);
                return;
            }
            try
            {
                while (!frm.Visible) Thread.Sleep(DELAY);
                FormTester fTest = new FormTester(frm);
                fTest.LORMENEXType("lormenexArticles", m_articleID, true);
                fTest.TextBoxType("txtAmount", m_amount.ToString(), true);
                if (m_price >= 0)
                {
                    // A price goes into the net field in Netto mode or when VAT is off, and into
                    // the gross field otherwise; m_price itself is never converted.
                    if (Ustawienia.PricesMode == PricesModes.Netto || !Ustawienia.UseVat)
                    {
                        fTest.TextBoxType("txtPriceNet", m_price.ToString(), true);
                    }
                    else
                    {
                        fTest.TextBoxType("txtPriceGross", m_price.ToString(), true);
                    }
                }
                int vatId = db.SqlIntQ("SELECT IDVatRate FROM dbo.VatRates WHERE Rate = @Rate",
                    new SqlParameter("@Rate", m_vatRate));
                if (vatId == -1)
                    throw new Exception("Brak stawki VAT: " + m_vatRate);
                // cmbVat is set to -1 before vatId, so the final selection is always made from a
                // different value.
                fTest.ComboBoxSelectValue("cmbVat", -1, true);
                fTest.ComboBoxSelectValue("cmbVat", vatId, true);
                fTest.ButtonClick("btnOK", true);
                m_testRentalEdit.ButtonClick("btnSave", true);
            }
            catch (Exception ex)
            {
                Trace.TraceError("frmOrderElementEdit_Opened EXCEPTION: " + ex);
                throw;
            }
        }

        #endregion rental

        #region orders
        /// <summary>
        /// Creates a new order of docType with one element, records it for TearDown and returns its
        /// ID.
        /// </summary>
        public int AddOrderElement(RRM docType, int articleID, decimal amount, decimal price, decimal vat)
        {
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_docType = docType;
            m_vatRate = vat;
            m_frmOrderEdit = new frmOrderEdit(docType);
            m_testOrderEdit = new FormTester(m_frmOrderEdit);
            m_frmOrderEdit.Load += m_frmOrderEdit_Load;
            m_frmOrderEdit.ShowDialog();
            m_documents.Add(m_frmOrderEdit.DocumentID);
            return m_frmOrderEdit.DocumentID.ID;
        }

        /// <summary>
        /// Adds one element to an existing order whose type is read through OrderDAO; the order is
        /// not added to m_documents.
        /// </summary>
        public int AddOrderElement(int docID, int articleID, decimal amount, decimal price, decimal vat)
        {
            OrderDAO dao = new OrderDAO();
            m_articleID = articleID;
            m_amount = amount;
            m_price = price;
            m_docType = dao.GetDocumentType(docID);
            m_vatRate = vat;
            m_frmOrderEdit = new frmOrderEdit(m_docType, docID);
            m_testOrderEdit = new FormTester(m_frmOrderEdit);
            m_frmOrderEdit.Load += m_frmOrderEdit_Load;
            m_frmOrderEdit.ShowDialog();
            return m_frmOrderEdit.DocumentID.ID;
        }

        /// <summary>
        /// Selects currency and rate straight on the combo boxes when both IDs are set; each combo
        /// must exist, be a ComboBox and be visible, otherwise it throws before "Dodaj" is clicked.
        /// </summary>
        void m_frmOrderEdit_Load(object sender, EventArgs e)
        {
            if(m_currencyRateID != -1 && m_currencyID != -1)
            {
                Control ctrl = m_testOrderEdit.FindControlWithName("cmbCurrency", m_frmOrderEdit.Controls);
                if(ctrl == null || !(ctrl is ComboBox) || !ctrl.Visible) throw new Exception("Brak kontrolki cmbCurrency lub kontrolka niewidoczna.");
                ((ComboBox)ctrl).SelectedValue = m_currencyID;
                ctrl = m_testOrderEdit.FindControlWithName("cmbCurrencyRates", m_frmOrderEdit.Controls);
                if(ctrl == null || !(ctrl is ComboBox) || !ctrl.Visible) throw new Exception("Brak kontrolki cmbCurrencyRates lub kontrolka niewidoczna.");
                ((ComboBox)ctrl).SelectedValue = m_currencyRateID;
            }
            m_testOrderEdit.ButtonClickW("Dodaj", true, OrderEditElementWatch);
        }

        /// <summary>
        /// Polls, while the order editor exists, for a modal frmOrderElementEdit on another thread
        /// and fills the first one found.
        /// </summary>
        void OrderEditElementWatch()
        {
            while (!m_frmOrderEdit.IsDisposed)
            {
                // przegladamy otwarte okna w poszukiwaniu okna edycji elementu zamówienia
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form f = Application.OpenForms[i];
                    if (f.Modal && f.InvokeRequired)
                    {
                        // przypadki
                        if (f is magazyn.Forms.Documents.Orders.frmOrderElementEdit)
                        {
                            frmOrderElementEdit_Opened(f);
                            return;
                        }
                    }
                }
                Thread.Sleep(DELAY);
            }
        }

        /// <summary>
        /// Fills the order element the same way as a rental element: article, amount, net or gross
        /// price by settings, VAT entry, then OK and save; errors are traced and rethrown.
        /// </summary>
        private void frmOrderElementEdit_Opened(Form frm)
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new OpenedDelegate(frmOrderElementEdit_Opened), frm);
                return;
            }
            try
            {
                while (!frm.Visible) Thread.Sleep(DELAY);
                FormTester fTest = new FormTester(frm);
                fTest.LORMENEXType("lormenexArticles", m_articleID, true);
                fTest.TextBoxType("txtAmount", m_amount.ToString(), true);
                if (m_price >= 0)
                {
                    if (Ustawienia.PricesMode == PricesModes.Netto || !Ustawienia.UseVat)
                    {
                        fTest.TextBoxType("txtPriceNet", m_price.ToString(), true);
                    }
                    else
                    {
                        fTest.TextBoxType("txtPriceGross", m_price.ToString(), true);
                    }
                }
                int vatId = db.SqlIntQ("SELECT IDVatRate FROM dbo.VatRates WHERE Rate = @Rate",
                    new SqlParameter("@Rate", m_vatRate));
                if (vatId == -1)
                    throw new Exception("Brak stawki VAT: " + m_vatRate);
                fTest.ComboBoxSelectValue("cmbVat", -1, true);
                fTest.ComboBoxSelectValue("cmbVat", vatId, true);
                fTest.ButtonClick("btnOK", true);
                m_testOrderEdit.ButtonClick("btnSave", true);
            }
            catch (Exception ex)
            {
                Trace.TraceError("frmOrderElementEdit_Opened EXCEPTION: " + ex);
                throw;
            }
        }
        #endregion orders




        /// <summary>
        /// Tworzy bibliotekę.
        /// </summary>
        /// <param name="articles">lista towarów do włączenia do biblioteki</param>
        /// <param name="amountPerArticle">ilość towaru</param>
        /// <returns>ID utworzonej biblioteki</returns>
        protected int CreateLibrary(int[] articles, int amountPerArticle)
        {
            // The GUID makes the name unique, so the following lookup by name returns exactly the
            // row just inserted; the library belongs to the current warehouse.
            string libCode = Guid.NewGuid().ToString();
            string libName = "Biblioteka_Testowa_" + libCode;
            db.SqlNonQueryQ("INSERT INTO [dbo].[Biblioteka] ([NazwaBiblioteki],[KodBiblioteki],[IDMagazynu]) " +
                "VALUES (@Nazwa, @Kod, @IDMag)",
                new SqlParameter("@Nazwa", libName), new SqlParameter("@Kod", libCode),
                new SqlParameter("@IDMag", Magazyny.AktualnyMagazyn.Id));
            int libID = db.SqlIntQ("SELECT IDBiblioteki FROM [dbo].[Biblioteka] WHERE NazwaBiblioteki = @Nazwa",
                new SqlParameter("@Nazwa", libName));
            // Each article gets one element row with the same amount; an empty array leaves the
            // library with no elements.
            foreach(int art in articles)
            {
                db.SqlNonQueryQ("INSERT INTO dbo.ElementBiblioteki " +
                    "(IDBiblioteki, IDTowaru, Ilosc) VALUES (@LibID, @ArticleID, @Amount)",
                    new SqlParameter("@LibID", libID), new SqlParameter("@ArticleID", art),
                    new SqlParameter("@Amount",amountPerArticle));
            }
            // Recorded so TearDown deletes it through Biblioteka.Delete.sql.
            this.m_libraries.Add(libID);
            return libID;
        }
        /// <summary>
        /// Sprawdza liczbę dostaw towaru (wykorzystuje funkcję stanyszczegolowo).
        /// </summary>
        /// <param name="articleID">ID towaru</param>
        /// <param name="desiredAmount">oczekiwana liczba dostaw</param>
        protected void CheckDeliveries(int articleID, int desiredAmount)
        {
            // Counts the rows that stanyszczegolowo returns for the article as of now, for example
            // expected 2 against a count of 3 throws.
            int count = db.SqlIntQ("select count(*) " +
                "from stanyszczegolowo(getdate()) where IdTowaru = @ArticleID",
                new SqlParameter("@ArticleID", articleID));
            // A -1 result is accepted only when no deliveries are expected.
            if (desiredAmount == 0 && count == -1)
                return;
            if (count != desiredAmount)
                throw new Exception("Niewłaściwa liczba dostaw. Oczekiwana: " + desiredAmount +
                    ", Aktualna: " + count);
        }

        /// <summary>
        /// Compares the current quantity from stanywdniu with the expected one; decimal equality
        /// ignores scale, so 5 and 5.00 match.
        /// </summary>
        protected void CheckAmount(int articleID, decimal desiredAmount)
        {
            decimal amount = db.SqlDecQ("select ilosc " +
                "from stanywdniu(getdate()) where IdTowaru = @ArticleID",
                new SqlParameter("@ArticleID", articleID));
            if (desiredAmount == 0 && amount == -1)
                return;
            // A result of -1 is accepted only when zero is expected; with any other expectation
            // it fails as a mismatch.
            if (amount != desiredAmount)
                throw new Exception("Niewłaściwa ilość towaru. Oczekiwana: " + desiredAmount +
                   ", Aktualna: " + amount);
        }

        /// <summary>
        /// Compares the current stock value exactly, so rounding has to agree: 10.005 against 10.01
        /// throws. A -1 result passes only when 0 is expected.
        /// </summary>
        protected void CheckValue(int articleID, decimal desiredValue)
        {
            decimal value = db.SqlDecQ("select wartosc from stanywdniu(getdate()) where IdTowaru = @ArticleID",
                new SqlParameter("@ArticleID", articleID));
            if (desiredValue == 0 && value == -1)
                return;
            if(value != desiredValue)
                throw new Exception("Niewłaściwa wartość towaru. Oczekiwana: " + desiredValue +
                   ", Aktualna: " + value);
        }

        /// <summary>
        /// Reads WartoscDokumentu of the given movement document; a -1 result passes only when 0 is
        /// expected, any other mismatch throws.
        /// </summary>
        protected void CheckDocumentValue(int docID, decimal desiredValue)
        {
            decimal value = db.SqlDecQ("SELECT WartoscDokumentu FROM dbo.RuchMagazynowy " +
                "WHERE IDRuchuMagazynowego = @IDDoc", new SqlParameter("@IDDoc", docID));
            if (desiredValue == 0 && value == -1)
                return;
            if (value != desiredValue)
                throw new Exception("Niewłaściwa wartość dokumentu. Oczekiwana: " + desiredValue +
                   ", Aktualna: " + value);
        }

        protected void CheckSerials(int articleID, params string[] serialNumbers)
        {
            // The cast to IEnumerable<string> picks the list overload, so this call does not
            // resolve back to itself.
            CheckSerials(articleID, (IEnumerable<string>)serialNumbers);
        }

        /// <summary>
        /// Compares serials as a multiset: each expected serial must be present and is removed
        /// once, and anything left over fails. For example, actual {A, B, C} against expected {A,
        /// B} leaves C and throws.
        /// </summary>
        protected void CheckSerials(int articleID, IEnumerable<string> serialNumbers)
        {
            List<string> serials = new List<string>(serialNumbers);
            List<string> articleSeials = SerialNumbersDAO.Instance.GetSerialNumbersForArticle(articleID);
            // No serial numbers on the article passes only when none are expected.
            if (articleSeials == null || articleSeials.Count == 0)
            {
                if (serials.Count == 0)
                    return;
                else
                    throw new Exception("Brak numerów seryjnych dla towaru!");
            }
            foreach (string serial in serials)
            {
                if(!articleSeials.Contains(serial))
                    throw new Exception("Brak numeru seryjnego " + serial + " dla towaru " + articleID);
                articleSeials.Remove(serial);
            }
            if (articleSeials.Count > 0)
                throw new Exception("Towar posiada jeszcze dodatkowe - nieuwzględnione numery seryjne: "
                    + ListHelper.ToString(articleSeials));
        }

        /// <summary>
        /// Reads the order value through dbo.OrderValue; unlike the stock checks, -1 gets no
        /// special treatment.
        /// </summary>
        protected void CheckOrderValue(int docID, decimal desiredValue)
        {
            decimal value = db.SqlDecQ("SELECT [dbo].[OrderValue] (@IDOrder, 0)",
                new SqlParameter("@IDOrder", docID));
            if (value != desiredValue)
                throw new Exception("Niewłaściwa wartość dokumentu. Oczekiwana: " + desiredValue +
                   ", Aktualna: " + value);
        }

        /// <summary>
        /// Reads the invoice value through dbo.InvoiceValue and requires an exact match.
        /// </summary>
        protected void CheckInvoiceValue(int docID, decimal desiredValue)
        {
            decimal value = db.SqlDecQ("SELECT [dbo].[InvoiceValue] (@ID, 0, 0)",
                new SqlParameter("@ID", docID));
            if (value != desiredValue)
                throw new Exception("Niewłaściwa wartość dokumentu. Oczekiwana: " + desiredValue +
                   ", Aktualna: " + value);
        }

        protected void CheckInvoiceGrossValue(int docID, decimal desiredValue, bool diff)
        {
            decimal value = db.SqlDecQ("SELECT [dbo].[InvoiceGrossValue] (@ID, @Diff, 0)",
                new SqlParameter("@ID", docID),
                new SqlParameter("@Diff", diff));
            if (value != desiredValue)
                throw new Exception("Niewłaściwa wartość dokumentu. Oczekiwana: " + desiredValue +
                   ", Aktualna: " + value);
        }
    }
}
