/*
 * Runs a dialog that creates or edits one stock item. The constructors pick the item (or default
 * name, code and unit for a new one) and the warehouse. Load first checks that an existing item
 * still exists, then InicjalizujOkno fills the lists and tabs, reads the item's data through
 * MyBinding and shows or hides controls. PostSetupButtonsVisibility then applies further rules
 * from settings and opening balance permissions. ZapiszDane saves from either the save button or
 * Enter in the name box. The service checkbox handler checks whether the item may switch between
 * service and stock item before it adjusts the stock-related controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExcelLibrary;
using PdfSharp.Pdf.IO;
using magazyn.Controls;
using magazyn.Commons;
using magazyn.Commons.Enums;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Discounts;
using magazyn.Forms.Utils;
using magazyn.Forms.VatRates;
using magazyn.GridToolbar;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;
using magazyn.Logika.Synchronization;
using magazyn.Properties;
using ZXing;
using ZXing.Common;
using magazyn.Forms.PriceLists;
using magazyn.MIRALIO;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn
{
    public partial class frmEdycjaTowaru : magazyn.Forms.Base.SelvaRioForm
    {
        private const int WideWidth = 900;
        private const int NormalWidth = 442;
        /// <summary>
        /// Starts at 305, but the parameterless constructor replaces it with the cancel button's
        /// top edge after the controls are created and translated.
        /// </summary>
        private int m_initFormSize = 305;
        /// <summary>
        /// The default name, code and unit are used only for a new item, and only when they differ
        /// from these "not given" values (empty text, -1).
        /// </summary>
        private string m_DomyslnaNazwa = "";
        private string m_DomyslnyKod = "";
        private int m_DomyslnaJednostka = -1;
        /// <summary>
        /// Stays true unless the item-id constructor runs, so every other constructor produces a
        /// new item. It decides whether prices, materials and the service-change checks are read or
        /// run.
        /// </summary>
        private bool m_isNew = true;
        /// <summary>
        /// Holds 0 for a new item. The binding filter, the tab grids and the discount forms use
        /// this id, so a new item queries with 0.
        /// </summary>
        public int m_IDTowaru = 0;
        /// <summary>
        /// Defaults to the current warehouse. For an existing item, the item-id constructor
        /// replaces it with the warehouse returned by the Towar.IDMagazynu query.
        /// </summary>
        public int m_IDMagazynu = 0;
        private const int DLA_ZDJECIA = 610;
        private const int MAX_ROZMIAR = 800;
        private SerialNumbersDAO m_serialsDAO = SerialNumbersDAO.Instance;

        /// <summary>
        /// Used only to find the newest opening balance document in the current warehouse and to
        /// check whether its date is time-blocked.
        /// </summary>
        private OpeningBalanceDAO m_dao;
        /// <summary>
        /// Set only at the very end of Load, so chkUsluga_CheckedChanged skips its database checks
        /// and prompts while the form is still being filled.
        /// </summary>
        private bool m_isInitialized;

        private SizeF m_latestScaleFactor = new SizeF(1, 1);
        private List<string> m_notSavedAttachments = new List<string>();

        /// <summary>
        /// This is the form width that leaves a 200 pixel strip to the right of the cancel button.
        /// </summary>
        private int WidthWithPhoto
        {
            get { return btnAnuluj.Right + 200; }
        }

        /// <summary>
        /// Holds -1 for a new item and the item id otherwise. Each overloaded constructor replaces
        /// the instance created by the parameterless one.
        /// </summary>
        LMSynchronizedItem m_synchronizedItem;
        /// <summary>
        /// Stays -1 until the constructor measures it. The Resize handler resizes the tab control
        /// only once this is positive, so a resize before that point leaves the tabs alone.
        /// </summary>
        private int m_bottomButtonsPanelHeight = -1;

        #region Controls

        private ComboBox cmbOpakowanie;
        private Label lblOpakowanie;
        private TextBox txtStanMinimalny;
        private Label lblStanMinimalny;
        private GroupBox grpSugerowaneCeny;
        private LMTextBox txtDomylsnyNarzut;
        private Label lblDomyslnyNarzut;
        private LMTextBox txtCenaSprzedazy;
        private Label lblCenaSprzedazy;
        private LMTextBox txtCenaZakupu;
        private Label lblCenaZakupu;
        private TreeComboBox cmbGrupa;
        private Label lblGrupa;
        private Button btnAnuluj;
        private Button btnZapisz;
        private Label lblJednostka;
        private TextBox txtKod;
        private Label lblKod;
        private TextBox txtNazwa;
        private Label lblNazwa;
        private ComboBox cmbJednostka;
        private ErrorProvider errProvider;
        private PictureBox picZdjecie;
        private Button btnDodajZdjecie;
        private Button btnUsunZdjecie;
        private TextBox txtStanPoczatkowy;
        private Label lblStanPoczatkowy;
        private CheckBox chkArchiwum;
        private CheckBox chkUsluga;
        private LMTextBox txtCenaPoczatkowa;
        private Label lblCenaPoczatkowa;
        private TextBox txtStanMaksymalny;
        private Label lblStanMaksymalny;
        private LMTextBox txtDomyslnaMarza;
        private Label lblDomyslnaMarza;
        private Label lblMarzaProc;
        private Label lblNarzutProc;
        private Button btnGeneruj;
        private Button btnSerialNumbers;
        private GroupBox grpBO;
        private ToolTip toolTip;
        private CheckBox chkIsProduct;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private Button btnVAT;
        private ComboBox cmbVat;
        private Label lblDefExpiry;
        private LMTextBox txtDefExpiry;
        private Label lblDays;
        private TableLayoutPanel tlpMain;
        private Panel pnlName;
        private Panel pnlStock;
        private Panel pnlOptions;
        private Panel pnlContainer;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel pnlButtons;
        private Panel pnlVat;
        private Label lblVat;
        private CheckBox chkAllWarehouses;
        private Button btnAddMeasureUnit;
        private Button btnAddDiscount;
        private Button btnDiscounts;
        private Label label1;
        private SplitContainer splitContainer;
        private Panel pnlRemarks;
        private Label lblMinSellPrice;
        private TextBox txtMinSellPrice;
        private Panel pnlDefaultSupplier;
        private magazyn.HintTextBoxNS.HintTextBox lormenexDefaultSupplier;
        private Label lblDefSupplier;
        private RichTextBox txtRemarks;
        private Button btnItemComponents;
        private Label lblBuyPriceNet;
        private Label lblSellPriceGross;
        private Label lblBuyPriceGross;
        private LMTextBox txtSellPriceGross;
        private LMTextBox txtBuyPriceGross;
        private Label lblSellPriceNet;
        private TabControl tabControl;
        private TabPage tabMain;
        private TabPage tabRental;
        private Label lblRentalUnit;
        private ComboBox cmbRentalUnit;
        private Label label3;
        private Label label2;
        private LMTextBox txtRentPriceNet;
        private LMTextBox txtRentPriceGross;
        private LMTextBox txtRentDepositGross;
        private LMTextBox txtRentDepositNet;
        private Label lblRentDepositGross;
        private Label lblRentDepositNet;
        private TabPage tabPriceLists;
        private ToolStripContainer toolStripContainer1;
        private DynamicGridCtrl dgPriceList;
        private LMTextBox txtRentServiceName;
        private Label lblRentServiceName;
        private CheckBox chkAllowItemBlocking;
        private Button btnAddItemGroup;
        private Button btnAddDefaultSupplier;
        private GridToolbarCtrl gridToolbar;
        private TabPage tabMaterials;
        private ToolStripContainer toolStripContainer2;
        private DynamicGridCtrl dgMaterials;
        private GridToolbarCtrl gtMaterials;
        private GroupBox grpMaterials;
        private ToolStripButton btnLinkWithMaterialLibrary;
        private TabPage tabLibraries;
        private ToolStripContainer toolStripContainer3;
        private GroupBox grpLibraries;
        private DynamicGridCtrl dgLibraries;
        private GridToolbarCtrl gtLibraries;
        private LMCheckBox chkUseSerialNumbers;
        private ToolStripButton btnImport;
        private GroupBox groupBox1;
        private CheckBox chkBlockProductPriceCalculation;
        private TabPage tabDeliveries;
        private ToolStripContainer toolStripContainer4;
        private DynamicGridCtrl dgDeliveries;
        private GridToolbarCtrl gtcDeliveries;
        private ToolStripButton btnReplacements;
        private Button btnItemPrices;

        #endregion Controls

        #region Properties

        private bool m_verifyItemUniqueness;
        public bool VerifyItemUniqueness
        {
            get { return m_verifyItemUniqueness; }
            set { m_verifyItemUniqueness = value; }
        }

        /// <summary>
        /// This property can only be set. Setting true disables the main layout, the dedicated
        /// fields and the rental, price-list, materials and library tabs. Nothing happens if the
        /// layout or dedicated fields control does not exist yet.
        /// </summary>
        public bool Blocked
        {
            set
            {
                if (tlpMain != null && uxDedicatedFields != null)
                {
                    uxDedicatedFields.Enabled = tlpMain.Enabled = !value;
                    tabRental.Enabled = tabPriceLists.Enabled = tabMaterials.Enabled = tabLibraries.Enabled = !value;
                }
            }
        }

        /// <summary>
        /// Reads false when the checkbox has not been created. Setting the value is ignored in the
        /// designer, so the designer never toggles the checkbox.
        /// </summary>
        public bool IsProduct
        {
            get { return chkIsProduct != null && chkIsProduct.Checked; }
            set
            {
                if (DesignMode)
                {
                    return;
                }
                if (chkIsProduct != null)
                {
                    chkIsProduct.Checked = value;
                }
            }
        }

        public Dictionary<string, object> DedicatedFieldsInitValues
        {
            get
            {
                return uxDedicatedFields.ColumnInitValues;
            }
        }

        private bool m_actLikeNew;
        public bool ActLikeNew
        {
            get { return m_actLikeNew; }
            set { m_actLikeNew = value; }
        }

        /// <summary>
        /// The initial stock counts as editable only when the box is both enabled and writable.
        /// PostSetupButtonsVisibility can disable it when opening balances are blocked.
        /// </summary>
        bool IsStanPoczatkowyEnabled
        {
            get
            {
                return txtStanPoczatkowy.Enabled && !txtStanPoczatkowy.ReadOnly;
            }
        }

        #endregion

        #region Constructors

        public frmEdycjaTowaru()
        {
            SizePersistenceFlags = SPF_IGNORE_ALL;

            InitializeComponent();

            // Records the height of the strip below the tab control so that Resize can keep it
            // fixed. For example, with a form height of 600 and a tab bottom of 540, the strip is
            // 60. After resizing to 700, the tab height becomes 640.
            m_bottomButtonsPanelHeight = Height - tabControl.Bottom;

            toolTip.SetToolTip(btnDodajZdjecie, T.R("Dodaj zdjęcie"));
            toolTip.SetToolTip(btnUsunZdjecie, T.R("Usuń zdjęcie"));
            toolTip.SetToolTip(btnSerialNumbers, T.R("Numery seryjne"));
            toolTip.SetToolTip(btnAddDiscount, T.R("Utwórz nowy rabat"));
            toolTip.SetToolTip(btnDiscounts, T.R("Rabaty dla aktualnego towaru"));

            T.Translate(this);

            // Measured after T.Translate, so it reflects the layout after translated texts are
            // applied.
            m_initFormSize = btnAnuluj.Top;
            m_IDMagazynu = Magazyny.AktualnyMagazyn.Id;
            // The factory result for the opening balance document type is cast to
            // OpeningBalanceDAO, so the factory must return that type for this code.
            m_dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);

            // -1 means there is no saved item yet. Any constructor that takes an id or defaults
            // replaces this value afterwards.
            m_synchronizedItem = new LMSynchronizedItem(-1);
        }

        public frmEdycjaTowaru(int idTowaru)
            : this()
        {
            m_IDTowaru = idTowaru;
            // The warehouse is taken from the item itself, overriding the current warehouse set by
            // this().
            m_IDMagazynu = db.SqlInt("Towar.IDMagazynu.sql", new System.Data.SqlClient.SqlParameter("@IDTowaru", idTowaru));
            Text = T.R("Edycja danych");
            // Switching out of new mode enables reading prices and materials, the discount buttons
            // and the service-change checks.
            m_isNew = false;

            m_synchronizedItem = new LMSynchronizedItem(idTowaru);
        }

        public frmEdycjaTowaru(string nowyTowar, string nowyKod)
            : this()
        {
            // These values are only stored here. InicjalizujOkno copies them into the controls
            // after the binding has run, so they are not overwritten by the empty read.
            m_DomyslnaNazwa = nowyTowar;
            m_DomyslnyKod = nowyKod;
            m_synchronizedItem = new LMSynchronizedItem(-1);
        }

        public frmEdycjaTowaru(string nowyTowar, string nowyKod, int unitID)
            : this()
        {
            m_DomyslnaNazwa = nowyTowar;
            m_DomyslnyKod = nowyKod;
            // A unit id of -1 would mean "no default unit", and InicjalizujOkno then leaves the
            // unit combo as bound.
            m_DomyslnaJednostka = unitID;
            m_synchronizedItem = new LMSynchronizedItem(-1);
        }

        public frmEdycjaTowaru(bool product)
            : this()
        {
            // This is set before Load, so InitMaterialsTab sees a product and keeps the materials
            // tab.
            this.chkIsProduct.Checked = product;
            m_synchronizedItem = new LMSynchronizedItem(-1);
        }

        #endregion Constructors

        #region Events

        private void frmEdycjaTowaru_Load(object sender, System.EventArgs e)
        {
            // Handles an item that was deleted between opening and loading the dialog. BeginInvoke
            // defers Close until the Load handler has returned, and the early return skips all
            // initialisation.
            if (!m_isNew && !magazyn.Logika.DAO.ArticlesDAO.Instance.Exists(m_IDTowaru))
            {
                MsgBox.ShowWarning("Towar nie istnieje.");
                BeginInvoke((MethodInvoker)Close);
                return;
            }
            // Order matters here. InicjalizujOkno sets visibility from data, then
            // WidocznoscKontrolek and PostSetupButtonsVisibility can override it. For example,
            // PostSetupButtonsVisibility hides btnItemComponents for items that require serials
            // even when the setting shows it.
            InicjalizujOkno();
            WidocznoscKontrolek.UstawDlaObiektu(this, null, m_isNew);
            PostSetupButtonsVisibility();
            if (m_isNew && Ustawienia.AutoGenerateBarcode)
            {
                // Generates a barcode through the button's Click handler. PerformClick raises
                // Click only when the button can be selected, so when the Telrifen setting hides
                // the button, no code is generated.
                btnGeneruj.PerformClick();
            }
            txtNazwa.Select();
            m_isInitialized = true;
        }

        private void PostSetupButtonsVisibility()
        {
            // Discounts need a saved item id, so both discount buttons appear only for existing
            // items with discounts turned on.
            btnDiscounts.Visible = btnAddDiscount.Visible = !m_isNew && Ustawienia.UseDiscounts;

            if (!(Ustawienia.BlockItemsOnProformaInvoices || Ustawienia.BlockOrderedItems))
            {
                chkAllowItemBlocking.Visible = false;
            }

            btnItemComponents.Visible = Ustawienia.AllowItemComponents;

            // Items that require serial numbers never show the components button, whatever
            // AllowItemComponents says.
            if (!m_isNew && SerialNumbersDAO.Instance.RequireSerials(m_IDTowaru))
            {
                btnItemComponents.Visible = false;
            }

            // grpBO is hidden for services, so the opening balance check runs only for stock
            // items.
            if (grpBO.Visible)
            {
                int idBO = m_dao.GetMostRecentOB(DateTime.Now, Magazyny.AktualnyMagazyn.Id);
                // -1 means there is no opening balance up to now in the current warehouse. The
                // return also skips the Telrifen and currency checks below, so those buttons keep
                // their earlier visibility.
                if (idBO == -1)
                {
                    return;
                }
                DateTime boDate = m_dao.GetDocumentDate(idBO);
                // The initial price and stock become read-only if the user may not edit opening
                // balances, or if the date of the newest opening balance falls under a time
                // blockade.
                if (!PermissionsDAO.Instance.IsOperationAllowed("Edytuj BO") || m_dao.IsTimeBlockadeForDocument(RRM.BilansOtwarcia, boDate))
                {
                    txtCenaPoczatkowa.Enabled = txtStanPoczatkowy.Enabled = false;
                }
            }
            if (Ustawienia.IsTelrifen)
            {
                btnGeneruj.Visible = false;
            }

            if (!Ustawienia.UseCurrencies)
            {
                btnItemPrices.Visible = false;
            }
        }

        private void btnZapisz_Click(object sender, System.EventArgs e)
        {
            if (ZapiszDane())
            {
                // The dialog closes with OK only when ZapiszDane reports success. On failure it
                // stays open with the user's input intact.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void btnAnuluj_Click(object sender, System.EventArgs e)
        {
            AnulujZapis();
        }

        private void cmbGrupa_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The displayed group text is compared with the translated group name, so packaging
            // items cannot themselves have a package. The selection is cleared before the combo is
            // disabled, so no stale package remains.
            if (cmbGrupa.Text == T.R("Opakowania"))
            {
                cmbOpakowanie.SelectedIndex = -1;
                cmbOpakowanie.Enabled = false;
            }
            else
            {
                cmbOpakowanie.Enabled = true;
            }
        }

        private void cmbGrupa_SelectedValueChanged(object sender, System.EventArgs e)
        {
            int idItemGroup = ComboHelper.GetSelectedValueInt(cmbGrupa);
            // The dedicated fields show the controls for the selected group. The group is found by
            // id, and only its name is passed on.
            uxDedicatedFields.UpdateControlsForItemGroup(ItemGroupsDAO.Instance.GetGroupName(idItemGroup));
        }

        private void txtNazwa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the name box saves exactly like the save button, including closing with OK
            // on success.
            if (e.KeyChar == '\r')
            {
                if (ZapiszDane())
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            }
        }

        private void txtKod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // po enterze ustawiam focus na cmbGrupa
            if (e.KeyChar == '\r')
            {
                cmbGrupa.Focus();
            }
        }

        private void picZdjecie_Click(object sender, System.EventArgs e)
        {
            WybierzZdjecie();
        }

        private void btnDodajZdjecie_Click(object sender, System.EventArgs e)
        {
            WybierzZdjecie();
            // Clicking the picture itself also picks a photo but does not recalculate the width.
            // Only this button widens the form for the photo.
            UpdateFormWidth();
        }

        private void frmEdycjaTowaru_Resize(object sender, System.EventArgs e)
        {
            // The picture stretches to the right and bottom of the form, keeping margins of 15 and
            // 35 pixels.
            picZdjecie.Width = Width - picZdjecie.Left - 15;
            picZdjecie.Height = Height - picZdjecie.Top - 35;

            if (m_bottomButtonsPanelHeight > 0)
            {
                tabControl.Height = Height - m_bottomButtonsPanelHeight;
            }
        }

        private void btnUsunZdjecie_Click(object sender, System.EventArgs e)
        {
            // Only the image is cleared. The button text and the remove button keep the state set
            // in InicjalizujOkno.
            picZdjecie.Image = null;
        }

        private void chkUsluga_CheckedChanged(object sender, System.EventArgs e)
        {
            // These checks run only for an existing item, and only after Load has finished.
            if (m_isInitialized == true && m_isNew == false)
            {
                // This branch handles turning a saved service into a stock item. It is refused
                // while rental or rental-return documents use the item.
                if (ArticlesDAO.Instance.IsService(m_IDTowaru) == true && chkUsluga.Checked == false)
                {
                    if (ModuleManager.IsRentalActive() && (new RentalDocDAO()).ExistDocumentsWithItem(m_IDTowaru, new[] { RRM.Wypozyczenie, RRM.ZwrotWypozyczenia }))
                    {
                        // Resetting Checked raises this handler again. On re-entry the stored
                        // state matches the checkbox, so neither branch runs and only the
                        // visibility code below is applied. This is why the early returns here can
                        // skip it.
                        chkUsluga.Checked = true;
                        MsgBox.ShowWarning("Nie można zmienić usługi na towar dla której istnieją dokumenty wypożyczeń.");
                        return;
                    }

                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        // Any string result from the repair query blocks the change. The finally
                        // block restores the cursor even on that early return.
                        if (db.SqlObject("Naprawa.IsArticleRepairable.sql", new System.Data.SqlClient.SqlParameter("@ArticleID", m_IDTowaru)) is string)
                        {
                            chkUsluga.Checked = true;
                            MsgBox.ShowWarning("Tej usługi nie można zmienić na towar - ilość wydań przekracza ilość dostarczaną.");
                            return;
                        }
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
                // This branch handles turning a saved stock item into a service. It is refused
                // when serial numbers are required. It asks for confirmation only when stock on
                // hand right now is above zero, because the change clears stock levels.
                if (ArticlesDAO.Instance.IsService(m_IDTowaru) == false && chkUsluga.Checked == true)
                {
                    if (SerialNumbersDAO.Instance.RequireSerials(m_IDTowaru))
                    {
                        chkUsluga.Checked = false;
                        MsgBox.ShowWarning("Towaru nie można zmienić na usługę gdyż towar ten ma przypisane numery seryjne.");
                        return;
                    }
                    if (ArticlesHelper.Instance.OnStock(m_IDTowaru, DateTime.Now) > 0)
                    {
                        if (MsgBox.ShowQuestion(
                                                                  "UWAGA, zmiana towaru na usługę spowoduje WYZEROWANIE jego stanów magazynowych. Czy na pewno chcesz to zrobić?") ==
                            DialogResult.No)
                        {
                            chkUsluga.Checked = false;
                            return;
                        }
                    }
                }
            }

            // All stock-related controls follow the service flag, both for the user's clicks and
            // for the re-entry after a refused change.
            txtStanMinimalny.Visible = !chkUsluga.Checked;
            lblStanMinimalny.Visible = !chkUsluga.Checked;
            txtStanMaksymalny.Visible = !chkUsluga.Checked;
            lblStanMaksymalny.Visible = !chkUsluga.Checked;
            txtStanPoczatkowy.Visible = !chkUsluga.Checked;
            lblStanPoczatkowy.Visible = !chkUsluga.Checked;
            chkIsProduct.Visible = !chkUsluga.Checked;
            grpBO.Visible = !chkUsluga.Checked;

            chkAllowItemBlocking.Visible = !chkUsluga.Checked;
            if (chkUsluga.Checked)
            {
                // A service cannot keep item blocking or serial numbers, so hiding these
                // checkboxes also clears them and no hidden true value gets saved.
                chkAllowItemBlocking.Checked = false;
            }

            chkUseSerialNumbers.Visible = !chkUsluga.Checked;
            if (chkUsluga.Checked)
            {
                chkUseSerialNumbers.Checked = false;
            }
            // The initial price needs both a non-service item and visible prices. The suggested
            // price group depends only on price visibility.
            txtCenaPoczatkowa.Visible = !chkUsluga.Checked && Ustawienia._WidocznoscCen();
            lblCenaPoczatkowa.Visible = !chkUsluga.Checked && Ustawienia._WidocznoscCen();
            grpSugerowaneCeny.Visible = Ustawienia._WidocznoscCen();

            if (ModuleManager.IsRentalActive())
            {
                // Rental unit, deposit and service name apply only to stock items. When the rental
                // module is off, the tab has already been removed, so nothing changes here.
                lblRentalUnit.Visible = cmbRentalUnit.Visible = lblRentDepositGross.Visible = txtRentDepositGross.Visible =
                    lblRentServiceName.Visible = txtRentServiceName.Visible = lblRentDepositNet.Visible =
                    txtRentDepositNet.Visible = !chkUsluga.Checked;
            }
        }

        private void btnGeneruj_Click(object sender, System.EventArgs e)
        {
            // The generated code depends on whether the item is a product and on the selected
            // group id. See the tooltip set in InicjalizujOkno for how sequences and prefixes are
            // continued.
            txtKod.Text = ArticlesDAO.Instance.GenerateBarcode(chkIsProduct.Checked ? Trilean.True : Trilean.False,
                                                               ComboHelper.GetSelectedValueInt(cmbGrupa));

        }

        private void btnSerialNumbers_Click(object sender, System.EventArgs e)
        {
            var numeryForm = new frmSerialNumbersStock(m_IDTowaru);
            // Inside the main MDI window, the serials form opens through the main form's own
            // method. Otherwise it opens modally.
            if (MdiParent != null && MdiParent is frmMain)
            {
                ((frmMain)MdiParent).OtworzFormeElementowMagazynowych(numeryForm);
            }
            else
            {
                numeryForm.ShowDialog();
            }
        }

        private void btnVAT_Click(object sender, System.EventArgs e)
        {
            // The VAT rates editor is ignored when VAT is turned off.
            if (!Ustawienia.UseVat)
            {
                return;
            }
            frmVatRates vatRateForm = new frmVatRates();
            vatRateForm.ShowDialog();
            // The combo is rebound after the editor closes, so rates added or renamed there appear
            // at once.
            db.BindCombo(cmbVat, "VatRates.SelectWithNull.sql", "IDVatRate", "Name", new System.Data.SqlClient.SqlParameter("@Lang", T.Language));
        }

        private void txtStanPoczatkowy_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void btnAddMeasureUnit_Click(object sender, EventArgs e)
        {
            // The current unit is remembered because rebinding the combo below can lose its
            // selection.
            object oldVal = cmbJednostka.SelectedValue;

            frmComboItemsEdit itemsForm = new frmComboItemsEdit(T.R("Jednostki miary"),
                                                                T.R("Jednostka miary"), "JednostkaMiary",
                                                                20, "IDJednostkiMiary", "Nazwa", "CzyDomyslna", null,
                                                                Resources.JednostkiMiary);
            itemsForm.ShowDialog();

            db.BindCombo(cmbJednostka, "JednostkaMiary.Select.sql", "IDJednostkiMiary", "Nazwa");

            // After rebinding, the selection is restored in this priority: the unit just added in
            // the editor, else the previous unit, else the first list entry. For example, if the
            // previous unit was deleted in the editor and nothing was added, SelectedValue stays
            // null and index 0 is chosen.
            if (itemsForm.RecentlyAddedItemID != -1)
            {
                cmbJednostka.SelectedValue = itemsForm.RecentlyAddedItemID;
            }

            if (cmbJednostka.SelectedValue == null)
            {
                cmbJednostka.SelectedValue = oldVal;
            }

            if (cmbJednostka.SelectedValue == null && cmbJednostka.Items.Count > 0)
            {
                cmbJednostka.SelectedIndex = 0;
            }
        }

        private void btnAddDiscount_Click(object sender, EventArgs e)
        {
            // A discount needs a saved item id, so this does nothing for a new item.
            if (m_isNew)
            {
                return;
            }

            frmDiscountEdit discountForm = new frmDiscountEdit(-1, m_IDTowaru, -1);
            if (discountForm.ShowDialog() == DialogResult.OK)
            {
                MsgBox.ShowInfo("Pomyślnie utworzono nowy rabat.");
            }
        }

        private void btnDiscounts_Click(object sender, EventArgs e)
        {
            // As with adding a discount, listing discounts needs a saved item id.
            if (m_isNew)
            {
                return;
            }

            frmDiscounts discountForm = new frmDiscounts() { ArticleID = m_IDTowaru };
            discountForm.ShowDialog();
        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {
            // metoda powoduje rozszerznie się / zmniejszenie okna w doł o atktualną zmianę uwag

            // ustalanie wielkości okna dostosowanej do contentu : uwaga
            int remarksHeight = 20;
            using (Graphics gr = txtRemarks.CreateGraphics())
            {
                SizeF size = gr.MeasureString("X", txtRemarks.Font);
                // The height allows 1.2 line heights per line. With a line height of 15, 4 lines
                // give ceil(72) = 72. 10 lines give 180, clamped to 150 below. 1 line gives 18,
                // raised to 33.
                remarksHeight = (int)Math.Ceiling((1.2 * size.Height * txtRemarks.Lines.Length));
            }

            if (remarksHeight > 150)
            {
                remarksHeight = 150;
            }

            if (remarksHeight < 33)
            {
                remarksHeight = 33;
            }

            // obliczamy maksymalny dostepny rozmiar okna
            int maxSize = pnlName.Height +
                        pnlStock.Height +
                        grpBO.Height +
                        pnlOptions.Height +
                        pnlVat.Height +
                        pnlContainer.Height +
                        pnlDefaultSupplier.Height +
                        grpSugerowaneCeny.Height + 64;

            // When the form is maximized and the grown remarks would not fit in tlpMain, the box
            // keeps its size.
            if (WindowState == FormWindowState.Maximized && (maxSize + remarksHeight > tlpMain.Height))
            {
                return;
            }

            // skalowanie - musimy zadbac o to by okno nie wyszło poza okno
            // jest to mało skomplikowane ponieważ wszystkie komponenty mają określone
            // panel na którym się znajdują -> wszystkie komponenty przesuwają się poza dołem o toselo co panel Remarks
            int delta = remarksHeight - txtRemarks.Height;
            // The textbox and its panel grow by the same delta, so the panels below move down by
            // exactly the change. A negative delta shrinks both.
            txtRemarks.Height += delta;
            pnlRemarks.Height += delta;

            UpdateFormHeight();
        }

        #endregion Events

        #region Private methods

        /// <summary>
        /// Metoda, która inicjalizuje okno formularza
        /// </summary>
        private void InicjalizujOkno()
        {
            // Price visibility and the combo lists are set up before MyBinding.Read, so values
            // read into combo boxes have list items to select.
            UstawWidocznoscCen();
            WczytajListyRozwijane();

            InitRentalTab();
            InitPriceListTab();
            // This runs before MyBinding.Read, so IsProduct here reflects only the designer state
            // or the product constructor, not the stored item.
            InitMaterialsTab();

            // The filter uses the item id. A new item reads with IDTowaru=0.
            MyBinding.Read(this, "IDTowaru=" + m_IDTowaru);
            chkBlockProductPriceCalculation.Checked = ArticlesDAO.Instance.BlockProductPriceCalculation(m_IDTowaru);

            if (!m_isNew)
            {
                ReadPrices();
                if (IsProduct)
                    ReloadMaterials();

                // The margin box is derived from the stored markup rather than read itself.
                txtDomyslnaMarza.Value = ArticlesHelper.Instance.CalculateMargin(txtDomylsnyNarzut.DecValue);
            }
            UstawWidocznoscStanow();

            // For a new item, the constructor defaults override whatever the binding put into
            // name, code and unit.
            if (m_isNew)
            {
                if (m_DomyslnaNazwa != "")
                {
                    txtNazwa.Text = m_DomyslnaNazwa;
                }
                if (m_DomyslnyKod != "")
                {
                    txtKod.Text = m_DomyslnyKod;
                }
                if (m_DomyslnaJednostka != -1)
                {
                    cmbJednostka.SelectedValue = m_DomyslnaJednostka;
                }
            }

            // With fewer than two warehouses available to the user, there is nothing else to
            // update, so the checkbox is hidden. For existing items, its text changes to say the
            // other warehouses will be updated.
            if (SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika).Count < 2)
            {
                chkAllWarehouses.Visible = false;
            }
            else
            {
                if (!m_isNew)
                {
                    chkAllWarehouses.Text = T.R("Uaktualniaj w pozostałych magazynach.");
                }
            }

            if (picZdjecie.Image != null)
            {
                // The "&" marks an accelerator key in the button text. The remove button appears
                // only when a photo was read.
                btnDodajZdjecie.Text = "&" + T.R("Edytuj zdjęcie");
                btnUsunZdjecie.Visible = true;
            }
            else
            {
                btnUsunZdjecie.Visible = false;
            }
            lblDefExpiry.Visible = txtDefExpiry.Visible = lblDays.Visible = Ustawienia.Serie;
            chkUseSerialNumbers.Visible = btnSerialNumbers.Visible = Ustawienia.NumerySeryjne;
            toolTip.SetToolTip(btnGeneruj, T.R("Aby generować kolejne kody EAN nadaj dla wybranego towaru pierwszy wolny kod ręcznie.") + "\n"
                                                +
                                                T.R("Aby generować kody innej długości nadaj dla wybranego towaru kod o zadanej długości.") + "\n"
                                                +
                                                T.R("Można również używać prefiksów znakowych np. A100 -> A101, A102.. lub B2 -> B3,B4 ..")
                               );
            
            // ukrycie kontrolek, gdy moduł magazynu nie jest aktywny - wtedy nie ma sensu wpisywać stanów początkowych
            if (!ModuleManager.IsActive(ModuleCodes.Warehouse))
            {
                // Without the warehouse module, minimum and maximum stock are hidden, and the
                // initial stock and price boxes are relabelled. The price is called the purchase
                // price when invoices are on and orders are off, and the unit price otherwise.
                lblStanMaksymalny.Visible = txtStanMaksymalny.Visible = lblStanMinimalny.Visible = txtStanMinimalny.Visible = false;
                lblStanPoczatkowy.Text = T.R("Stan magazynu");

                if (ModuleManager.IsActive(ModuleCodes.Invoices) && !ModuleManager.IsActive(ModuleCodes.Orders))
                {
                    lblCenaZakupu.Visible = txtCenaZakupu.Visible = false;
                    lblCenaPoczatkowa.Text = T.R("Cena zakupu");
                }
                else
                {
                    lblCenaPoczatkowa.Text = T.R("Cena jednostkowa");
                }
            }

            // Dedicated fields are shown only when columns are defined for the "Towar" table.
            if (!DedicatedColumnsDAO.Instance.ExistForTable("Towar"))
            {
                uxDedicatedFields.Visible = false;
            }

            if (!LibraryDAO.Instance.ExistForItem(m_IDTowaru))
            {
                // The libraries tab is removed when the item has no library. A new item queries
                // with id 0.
                tabControl.TabPages.Remove(tabLibraries);
            }

            if (!PermissionsDAO.Instance.IsOperationAllowed("Dostawcy"))
            {
                // The supplier panel collapses to zero height rather than being hidden, so it adds
                // nothing to the remarks height sum in txtRemarks_TextChanged.
                pnlDefaultSupplier.Height = 0;
            }

            // The form size is recalculated only after every control that can be hidden or
            // collapsed has been handled above.
            UpdateFormHeight();
            UpdateFormWidth();
        }

        private void InitPriceListTab()
        {
            // The price list id column is hidden before binding. Rows are keyed by IDPriceListItem
            // and filtered by item id and interface language.
            dgPriceList.HideColumn("IDPriceList");
            dgPriceList.BindFromFile("PriceLists.SelectForItem.sql", "IDPriceListItem", new System.Data.SqlClient.SqlParameter("@ItemID", m_IDTowaru), new System.Data.SqlClient.SqlParameter("@Lang", T.Language));
        }

        private void InitRentalTab()
        {
            if (ModuleManager.IsRentalActive())
            {
                db.BindCombo(cmbRentalUnit, "RentalDocuments.SelectUnits.sql", "IDRentalUnit", "Name");
                // The default rental unit comes from the database. -1 means none is set, and then
                // the first unit in the list is selected, if any.
                int defUnit = db.SqlInt("RentalUnits.DefaultUnit.sql");
                if (defUnit != -1)
                {
                    cmbRentalUnit.SelectedValue = defUnit;
                }
                else
                {
                    if (cmbRentalUnit.Items.Count > 0)
                    {
                        cmbRentalUnit.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // Without the rental module, the whole rental tab is removed, so its controls are
                // never shown.
                tabControl.TabPages.Remove(tabRental);
            }
        }

        private void InitMaterialsTab()
        {
            // Materials apply only to products, so the tab is removed for anything else.
            if (!IsProduct)
            {
                tabControl.TabPages.Remove(tabMaterials);
            }

            // The template query is built by text replacement: @IDs becomes the item id, for
            // example "42", or "0" for a new item. This runs even when the tab was removed.
            gtMaterials.InitDropDownDedicatedPrintoutTemplates(TemplateType.Surowce, db.R("Towar.Select1.sql").Replace("@IDs", m_IDTowaru.ToString()));
        }

        #endregion Private methods
    }
}
