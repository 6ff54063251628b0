/*
 * Dialog that creates or edits one price list entry, aimed at either a single article or an
 * article group, priced as a fixed amount or a percentage. The constructor fixes new-versus-edit
 * mode and sets captions. Load binds both lookups to the current warehouse and, when editing,
 * reads the stored record. OK validates the input, blanks the unused target, saves through
 * MyBinding with extra column values, and can then copy a new article entry into the user's other
 * warehouses inside a transaction. The barcode box and the search button both set the article
 * lookup, whose change event fills in the barcode and purchase price.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Prices;

namespace magazyn.Forms.PriceLists {
    public class frmPriceListItemEdit : SelvaRioForm {
        /// <summary>
        /// Owning price list, passed as IDPriceList on save and used for the duplicate check and
        /// the price list type lookup.
        /// </summary>
        int m_priceListID = -1;
        /// <summary>
        /// -1 means no record yet; after OK it holds the ID returned by MyBinding.Save.
        /// </summary>
        int m_elementID = -1;
        /// <summary>
        /// Fixed in the constructor; it decides whether Load reads a record, whether duplicates are
        /// checked and whether the warehouse copy is offered.
        /// </summary>
        bool m_isNew = false;

        public frmPriceListItemEdit(int priceListID,int elementID,bool isNet,int currID,string name,PriceListTypes type) {
            m_priceListID = priceListID;
            m_elementID = elementID;
            if (m_elementID == -1)
                m_isNew = true;
            InitializeComponent();
            T.Translate(this, toolTip1);
            // VerifyInput compares this symbol with lblPurchasePriceCurrency, and warns about
            // margin only when the two match.
            lblCurrency.Text = CurrencyDAO.Instance.GetCurrencySymbol(currID);
            grpPrice.Text = isNet ? T.R("Cena netto:") : T.R("Cena brutto:");
            if (m_isNew)
                Text = T.R("Nowy element cennika") + " " + name;
            else
                Text = T.R("Edycja elementu cennika") + " " + name;
            // Sets the base the percentage refers to: rental lists use the rental price,
            // Warehouse_Buy uses the purchase price, and every other type uses the sales price.
            if(type==PriceListTypes.Rental)
                lblPercentPriceDesc.Text = T.R("ceny wypożyczenia");
            else if(type==PriceListTypes.Warehouse_Buy)
                lblPercentPriceDesc.Text = T.R("ceny zakupu");
            else
                lblPercentPriceDesc.Text = T.R("ceny sprzedaży");

        }

        /// <summary>
        /// After a successful OK this is the ID of the saved record.
        /// </summary>
        public int ElementID {
            get { return m_elementID; }
            set { m_elementID = value; }
        }

        /// <summary>
        /// Both lookups are filtered by the current warehouse and are bound before MyBinding.Read
        /// runs.
        /// </summary>
        private void frmPriceListItemEdit_Load(object sender,EventArgs e) {
            lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru","Nazwa",new SqlParameter("@IDMagazynu",Magazyny.AktualnyMagazyn.Id));

            lormenexItemGroup.BindFromFile("GrupyTowarow.ComboLORMENEX.sql",
                "IDGrupyTowarow","Nazwa",db.Par("@IDMagazynu",Magazyny.AktualnyMagazyn.Id));

            if(!m_isNew) {
                // After the read, the target controls are disabled, so an existing entry cannot
                // switch its article or group.
                MyBinding.Read(this,"IDPriceListItem = " + m_elementID.ToString());
                rbItem.Enabled = rbItemGroup.Enabled = lormenexItemGroup.Enabled = lormenexArticles.Enabled =
                    btnSelectArticle.Enabled = txtBarcode.Enabled = false;
            }
            UpdateAllWarehousesCheck();
        }

        /// <summary>
        /// Returns true only when the barcode matches an article in the current warehouse. Blank
        /// text returns false. If there is no match, a user with permission can confirm to open the
        /// article editor, with the barcode passed as both arguments. The new article is then
        /// selected, but the method still returns false.
        /// </summary>
        bool FindByBarcode() {
            if(txtBarcode.Text.Trim() != "") {
                int id = db.SqlInt("Towar.ZnajdzPoKodzie.sql",new SqlParameter("@Kod",txtBarcode.Text),
                    new SqlParameter("@IDMagazynu",Magazyny.AktualnyMagazyn.Id));
                if(id != 0) {
                    lormenexArticles.SelectedID = id;
                    return true;
                }
                else {
                    if(PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar",Ustawienia.IdUzytkownika) &&
                        MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?",
                        txtBarcode.Text) == DialogResult.Yes) {
                        var edit = new frmEdycjaTowaru(txtBarcode.Text,txtBarcode.Text);
                        edit.ShowDialog();
                        lormenexArticles.SelectedID = edit.m_IDTowaru;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The result is ignored here; leaving the box only tries to select the article.
        /// </summary>
        private void txtBarcode_Leave(object sender,EventArgs e) {
            FindByBarcode();
        }

        private void txtBarcode_KeyPress(object sender,KeyPressEventArgs e) {
            // Enter moves focus to the price only when the barcode matched, so an unknown code
            // keeps the cursor in the barcode box.
            if(e.KeyChar == '\r' && FindByBarcode()) {
                txtPrice.Focus();
            }
        }

        private void btnOK_Click(object sender,EventArgs e) {
            try {
                if(!VerifyInput())
                    return;
                // Int32.MinValue is the "nothing selected" value, so the target that was not
                // chosen is saved empty.
                if(rbItem.Checked)
                    lormenexItemGroup.SelectedID = Int32.MinValue;
                else
                    lormenexArticles.SelectedID = Int32.MinValue;

                // Extra pairs are column/value literals. Only the active price mode gets a value;
                // for example, amount mode with 12.50 writes Price as a SQL literal and Discount
                // as NULL.
                m_elementID = MyBinding.Save(this,"IDPriceListItem",m_elementID,new string[] {
                    "IDPriceList",m_priceListID.ToString(),
                    "IDUser",Ustawienia.IdUzytkownika.ToString(),
                    "Price",rbPriceValue.Checked ? SqlUtils.ToSQLString(txtPrice.DecValue) : "NULL",
                    "Discount",rbPricePercent.Checked ? SqlUtils.ToSQLString(numPercent.Value) : "NULL"
                });

                // The copy runs only for a new single-article entry with the box ticked. The main
                // record is already saved at this point.
                if(chkAllWarehouses.Checked && m_isNew && rbItem.Checked) {
                    int articleId = lormenexArticles.SelectedID;
                    try {
                        var warehouses = SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika);
                        db.BeginTransaction();
                        foreach(int warehouseID in warehouses) {
                            // The current warehouse is skipped because the save above already
                            // covers it.
                            if(warehouseID != Magazyny.CurrentWarehouseID) {
                                int itemID = ArticlesDAO.Instance.GetItemIdInWarehouse(articleId,warehouseID);
                                // A positive ID means a matching item exists in that warehouse;
                                // other warehouses are silently skipped. -1 marks the unused price
                                // part.
                                if(itemID > 0) {
                                    PriceListsDAO.Instance.Insert(m_priceListID,itemID,
                                        rbPriceValue.Checked ? txtPrice.DecValue : -1,
                                        rbPricePercent.Checked ? numPercent.Value : -1,
                                        rbPricePercent.Checked,txtRemarks.Text);
                                }
                            }
                        }
                        db.CommitTransaction();
                    }
                    catch(Exception ex) {
                        // The rollback undoes only the copies. Because the error is not rethrown,
                        // the dialog still closes with OK and the main entry stays saved.
                        db.RollbackTransaction();
                        MsgBox.ShowError(ex,"Nie udało się dodać towarów z pozostałych magazynów: @1",
                            ex.Message);
                    }
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch(Exception ex) {
                MsgBox.ShowError(ex,"Błąd: @1",ex.Message);
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. A percentage entry gets only the
        /// target checks.
        /// </summary>
        bool VerifyInput() {
            // proszę podać grupę jeżeli wybrana pod spodem
            errorProvider.Clear();
            if(rbItemGroup.Checked && lormenexItemGroup.NothingSelected) {
                errorProvider.SetError(lormenexItemGroup,T.R("Proszę wybrać grupę towarową."));
                MsgBox.ShowWarning("Proszę wybrać grupę towarową.");
                return false;
            }
            // proszę podać towar jeżeli wybrany element pod spodem
            if(rbItem.Checked) {
                int itemID = lormenexArticles.SelectedID;
                if(itemID == Int32.MinValue) {
                    errorProvider.SetError(lormenexArticles,T.R("Proszę wybrać towar."));
                    MsgBox.ShowWarning("Proszę wybrać towar.");
                    return false;
                }
                else if(m_isNew && PriceListsDAO.Instance.ExistsItemOnList(m_priceListID,itemID)) { // element nie może powtarzać się w cenniku
                    errorProvider.SetError(lormenexArticles,T.R("Wybrany towar już istnieje w tym cenniku."));
                    MsgBox.ShowWarning("Wybrany towar już istnieje w tym cenniku.");
                    return false;
                }
            }
            // The type is read from the database by price list ID, not taken from the constructor
            // argument.
            int type = (int)PriceListsDAO.Instance.GetPriceListType(m_priceListID);
            if(rbPriceValue.Checked && type == (int)magazyn.Logika.Model.Prices.PriceListTypes.Warehouse_Sell) {
                // This is a warning only, shown when amount mode is used on a sales list and both
                // currency symbols match. For example, purchase 10 and price 8 asks the user, and
                // any answer but Yes cancels the save. Until an article is chosen the purchase
                // price stays 0, so there is no warning.
                if(lblCurrency.Text == lblPurchasePriceCurrency.Text && txtPurchasePrice.DecValue > txtPrice.DecValue) {
                    if(MsgBox.ShowQuestion("Uwaga: wprowadzona cena jest mniejsza niż cena zakupu. Czy chcesz kontynuować?")!=DialogResult.Yes)
                        return false;
                }
            }
            return true;
        }

        private void btnSelectArticle_Click(object sender,EventArgs e) {
            var sf = new frmSearch(MdiParent as frmMain,SearchFormSelectModes.Items);
            // Cancelling the search leaves the current selection unchanged.
            if(sf.ShowDialog() != DialogResult.OK)
                return;
            lormenexArticles.SelectedID = sf.SelectedElement;
        }

        HintTextBox lormenexItemGroup;
        GroupBox grpItem;
        RadioButton rbItem;
        RadioButton rbItemGroup;
        HintTextBox lormenexArticles;
        Button btnSelectArticle;

        /// <summary>
        /// A cleared selection leaves the previous barcode and purchase price in place. A real
        /// selection loads the real purchase price as of now, shown in the default currency.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender,EventArgs e) {
            int id = lormenexArticles.SelectedID;
            if(id != Int32.MinValue) {
                txtBarcode.Text = ArticlesDAO.Instance.GetBarcode(id);
                txtPurchasePrice.Value = ArticlesHelper.Instance.GetArticlePrice(id,PriceTypes.RealPurchasePrice,DateTime.Now);
                lblPurchasePriceCurrency.Text = Ustawienia.DefaultCurrency.Symbol;
            }
        }

        /// <summary>
        /// The two target radios toggle together, so both handlers apply the same enabling.
        /// </summary>
        private void rbItemGroup_CheckedChanged(object sender,EventArgs e) {
            grpItem.Enabled = rbItem.Checked;
            lormenexItemGroup.Enabled = rbItemGroup.Checked;
        }

        private void rbItem_CheckedChanged(object sender,EventArgs e) {
            grpItem.Enabled = rbItem.Checked;
            lormenexItemGroup.Enabled = rbItemGroup.Checked;
            // Only this handler refreshes the checkbox, which is enough because every switch fires
            // it.
            UpdateAllWarehousesCheck();
        }

        /// <summary>
        /// Shown only for new article entries when the user has access to more than one warehouse;
        /// it queries the warehouse list on each call.
        /// </summary>
        private void UpdateAllWarehousesCheck()
        {
            chkAllWarehouses.Visible = rbItem.Checked && m_isNew &&
                SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika).Count > 1;
        }

        private void rbPriceValue_CheckedChanged(object sender,EventArgs e) {
            // Only the active price input is editable; btnOK picks the saved value from the same
            // radios.
            txtPrice.Enabled = rbPriceValue.Checked;
            numPercent.Enabled = rbPricePercent.Checked;
        }

        private void rbPricePercent_CheckedChanged(object sender,EventArgs e) {
            txtPrice.Enabled = rbPriceValue.Checked;
            numPercent.Enabled = rbPricePercent.Checked;
        }

        #region Metody i pola generowane automatycznie przez designera
        System.Windows.Forms.Label lblBarcode;
        System.Windows.Forms.Label lblArticle;
        System.Windows.Forms.Label label1;
        TextBox txtBarcode;
        LMTextBox txtPrice;
        Label lblCurrency;
        Button btnCancel;
        Button btnOK;
        System.ComponentModel.IContainer components;
        ErrorProvider errorProvider;
        TextBox txtRemarks;
        Label lblPurchasePriceCurrency;
        Label label3;
        LMTextBox txtPurchasePrice;
        GroupBox grpPrice;
        RadioButton rbPricePercent;
        RadioButton rbPriceValue;
        Label lblPercentPriceDesc;
        LMNumericUpDown numPercent;
        Label label2;
        CheckBox chkAllWarehouses;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wymagana metoda dla obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriceListItemEdit));
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnSelectArticle = new System.Windows.Forms.Button();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.lblArticle = new System.Windows.Forms.Label();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.txtPrice = new magazyn.Controls.LMTextBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPurchasePriceCurrency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPurchasePrice = new magazyn.Controls.LMTextBox();
            this.rbItemGroup = new System.Windows.Forms.RadioButton();
            this.grpItem = new System.Windows.Forms.GroupBox();
            this.rbItem = new System.Windows.Forms.RadioButton();
            this.lormenexItemGroup = new magazyn.HintTextBoxNS.HintTextBox();
            this.grpPrice = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numPercent = new magazyn.Controls.LMNumericUpDown();
            this.lblPercentPriceDesc = new System.Windows.Forms.Label();
            this.rbPricePercent = new System.Windows.Forms.RadioButton();
            this.rbPriceValue = new System.Windows.Forms.RadioButton();
            this.chkAllWarehouses = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpItem.SuspendLayout();
            this.grpPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(98, 21);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(249, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.Tag = "IDItem";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // btnSelectArticle
            // 
            this.btnSelectArticle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectArticle.Location = new System.Drawing.Point(353, 21);
            this.btnSelectArticle.Name = "btnSelectArticle";
            this.btnSelectArticle.Size = new System.Drawing.Size(29, 23);
            this.btnSelectArticle.TabIndex = 1;
            this.btnSelectArticle.Text = "...";
            this.btnSelectArticle.UseVisualStyleBackColor = true;
            this.btnSelectArticle.Click += new System.EventHandler(this.btnSelectArticle_Click);
            // 
            // lblBarcode
            // 
            this.lblBarcode.Location = new System.Drawing.Point(15, 55);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(77, 13);
            this.lblBarcode.TabIndex = 55;
            this.lblBarcode.Text = "&Kod kreskowy:";
            this.lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArticle
            // 
            this.lblArticle.Location = new System.Drawing.Point(15, 23);
            this.lblArticle.Name = "lblArticle";
            this.lblArticle.Size = new System.Drawing.Size(77, 13);
            this.lblArticle.TabIndex = 54;
            this.lblArticle.Text = "&Nazwa:";
            this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBarcode
            // 
            this.txtBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBarcode.Location = new System.Drawing.Point(98, 52);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(249, 20);
            this.txtBarcode.TabIndex = 2;
            this.txtBarcode.Tag = "";
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            this.txtBarcode.Leave += new System.EventHandler(this.txtBarcode_Leave);
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrice.BindIfNotEnabled = true;
            this.txtPrice.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtPrice.CustomBinder = null;
            this.txtPrice.FormatError = false;
            this.txtPrice.Location = new System.Drawing.Point(98, 18);
            this.txtPrice.Mandatory = false;
            this.txtPrice.MaxValue = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.txtPrice.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Precision = 0;
            this.txtPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPrice.Size = new System.Drawing.Size(100, 20);
            this.txtPrice.TabIndex = 3;
            this.txtPrice.Tag = "Price";
            this.txtPrice.ToolTip = null;
            this.txtPrice.ToolTipDuration = 3000;
            this.txtPrice.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new System.Drawing.Point(204, 158);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(10, 13);
            this.lblCurrency.TabIndex = 58;
            this.lblCurrency.Text = ".";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 313);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(244, 313);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemarks.Location = new System.Drawing.Point(108, 242);
            this.txtRemarks.MaxLength = 1000;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(259, 64);
            this.txtRemarks.TabIndex = 59;
            this.txtRemarks.Tag = "Remarks";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 242);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 60;
            this.label1.Text = "&Uwagi:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPurchasePriceCurrency
            // 
            this.lblPurchasePriceCurrency.AutoSize = true;
            this.lblPurchasePriceCurrency.Location = new System.Drawing.Point(204, 132);
            this.lblPurchasePriceCurrency.Name = "lblPurchasePriceCurrency";
            this.lblPurchasePriceCurrency.Size = new System.Drawing.Size(10, 13);
            this.lblPurchasePriceCurrency.TabIndex = 63;
            this.lblPurchasePriceCurrency.Text = ".";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(25, 219);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 62;
            this.label3.Text = "Cena zakupu:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPurchasePrice
            // 
            this.txtPurchasePrice.BackColor = System.Drawing.SystemColors.Control;
            this.txtPurchasePrice.BindIfNotEnabled = true;
            this.txtPurchasePrice.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPurchasePrice.CustomBinder = null;
            this.txtPurchasePrice.Enabled = false;
            this.txtPurchasePrice.FormatError = false;
            this.txtPurchasePrice.Location = new System.Drawing.Point(108, 216);
            this.txtPurchasePrice.Mandatory = false;
            this.txtPurchasePrice.MaxValue = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.txtPurchasePrice.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPurchasePrice.Name = "txtPurchasePrice";
            this.txtPurchasePrice.Precision = 0;
            this.txtPurchasePrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPurchasePrice.ReadOnly = true;
            this.txtPurchasePrice.Size = new System.Drawing.Size(100, 20);
            this.txtPurchasePrice.TabIndex = 61;
            this.txtPurchasePrice.Tag = "";
            this.txtPurchasePrice.ToolTip = null;
            this.txtPurchasePrice.ToolTipDuration = 3000;
            this.txtPurchasePrice.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPurchasePrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // rbItemGroup
            // 
            this.rbItemGroup.AutoSize = true;
            this.rbItemGroup.Location = new System.Drawing.Point(10, 103);
            this.rbItemGroup.Name = "rbItemGroup";
            this.rbItemGroup.Size = new System.Drawing.Size(97, 17);
            this.rbItemGroup.TabIndex = 64;
            this.rbItemGroup.TabStop = true;
            this.rbItemGroup.Tag = "IsItemGroup";
            this.rbItemGroup.Text = "Grupa towarów";
            this.rbItemGroup.UseVisualStyleBackColor = true;
            this.rbItemGroup.CheckedChanged += new System.EventHandler(this.rbItemGroup_CheckedChanged);
            // 
            // grpItem
            // 
            this.grpItem.Controls.Add(this.lormenexArticles);
            this.grpItem.Controls.Add(this.txtBarcode);
            this.grpItem.Controls.Add(this.lblArticle);
            this.grpItem.Controls.Add(this.lblBarcode);
            this.grpItem.Controls.Add(this.btnSelectArticle);
            this.grpItem.Location = new System.Drawing.Point(10, 17);
            this.grpItem.Name = "grpItem";
            this.grpItem.Size = new System.Drawing.Size(390, 80);
            this.grpItem.TabIndex = 65;
            this.grpItem.TabStop = false;
            // 
            // rbItem
            // 
            this.rbItem.AutoSize = true;
            this.rbItem.Checked = true;
            this.rbItem.Location = new System.Drawing.Point(10, 12);
            this.rbItem.Name = "rbItem";
            this.rbItem.Size = new System.Drawing.Size(55, 17);
            this.rbItem.TabIndex = 66;
            this.rbItem.TabStop = true;
            this.rbItem.Text = "Towar";
            this.rbItem.UseVisualStyleBackColor = true;
            this.rbItem.CheckedChanged += new System.EventHandler(this.rbItem_CheckedChanged);
            // 
            // lormenexItemGroup
            // 
            this.lormenexItemGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lormenexItemGroup.AutoLinkItemAndAccountColumns = false;
            this.lormenexItemGroup.BindIfNotEnabled = true;
            this.lormenexItemGroup.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexItemGroup.CustomBinder = null;
            this.lormenexItemGroup.DynamicGrid = null;
            this.lormenexItemGroup.Enabled = false;
            this.lormenexItemGroup.FiltersTable = "Filters";
            this.lormenexItemGroup.GridSettingsTable = "GridSettings";
            this.lormenexItemGroup.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexItemGroup.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexItemGroup.IdColumn = null;
            this.lormenexItemGroup.Location = new System.Drawing.Point(108, 103);
            this.lormenexItemGroup.Mandatory = false;
            this.lormenexItemGroup.Name = "lormenexItemGroup";
            this.lormenexItemGroup.NameColumn = null;
            this.lormenexItemGroup.ReadOnly = false;
            this.lormenexItemGroup.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItemGroup.SelectedID = int.MinValue;
            this.lormenexItemGroup.Size = new System.Drawing.Size(249, 20);
            this.lormenexItemGroup.SqlConnectionString = null;
            this.lormenexItemGroup.SqlParameters = null;
            this.lormenexItemGroup.SqlQuery = null;
            this.lormenexItemGroup.TabIndex = 66;
            this.lormenexItemGroup.Tag = "IDItemGroup";
            // 
            // grpPrice
            // 
            this.grpPrice.Controls.Add(this.label2);
            this.grpPrice.Controls.Add(this.numPercent);
            this.grpPrice.Controls.Add(this.lblPercentPriceDesc);
            this.grpPrice.Controls.Add(this.rbPricePercent);
            this.grpPrice.Controls.Add(this.rbPriceValue);
            this.grpPrice.Controls.Add(this.txtPrice);
            this.grpPrice.Location = new System.Drawing.Point(10, 132);
            this.grpPrice.Name = "grpPrice";
            this.grpPrice.Size = new System.Drawing.Size(390, 78);
            this.grpPrice.TabIndex = 67;
            this.grpPrice.TabStop = false;
            this.grpPrice.Text = "Cena";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 73;
            this.label2.Text = "%";
            // 
            // numPercent
            // 
            this.numPercent.BindIfNotEnabled = true;
            this.numPercent.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.numPercent.CustomBinder = null;
            this.numPercent.Enabled = false;
            this.numPercent.Location = new System.Drawing.Point(98, 44);
            this.numPercent.Mandatory = false;
            this.numPercent.Name = "numPercent";
            this.numPercent.NumericType = magazyn.Controls.NumericTypes.Decimal;
            this.numPercent.Prefix = null;
            this.numPercent.Size = new System.Drawing.Size(100, 20);
            this.numPercent.TabIndex = 72;
            this.numPercent.Tag = "Discount";
            // 
            // lblPercentPriceDesc
            // 
            this.lblPercentPriceDesc.AutoSize = true;
            this.lblPercentPriceDesc.Location = new System.Drawing.Point(231, 47);
            this.lblPercentPriceDesc.Name = "lblPercentPriceDesc";
            this.lblPercentPriceDesc.Size = new System.Drawing.Size(120, 13);
            this.lblPercentPriceDesc.TabIndex = 71;
            this.lblPercentPriceDesc.Text = "ceny zakupu/sprzedazy";
            // 
            // rbPricePercent
            // 
            this.rbPricePercent.AutoSize = true;
            this.rbPricePercent.Location = new System.Drawing.Point(18, 45);
            this.rbPricePercent.Name = "rbPricePercent";
            this.rbPricePercent.Size = new System.Drawing.Size(65, 17);
            this.rbPricePercent.TabIndex = 70;
            this.rbPricePercent.Tag = "PriceAsDiscount";
            this.rbPricePercent.Text = "Procent:";
            this.rbPricePercent.UseVisualStyleBackColor = true;
            this.rbPricePercent.CheckedChanged += new System.EventHandler(this.rbPricePercent_CheckedChanged);
            // 
            // rbPriceValue
            // 
            this.rbPriceValue.AutoSize = true;
            this.rbPriceValue.Checked = true;
            this.rbPriceValue.Location = new System.Drawing.Point(18, 19);
            this.rbPriceValue.Name = "rbPriceValue";
            this.rbPriceValue.Size = new System.Drawing.Size(58, 17);
            this.rbPriceValue.TabIndex = 68;
            this.rbPriceValue.TabStop = true;
            this.rbPriceValue.Text = "Kwota:";
            this.rbPriceValue.UseVisualStyleBackColor = true;
            this.rbPriceValue.CheckedChanged += new System.EventHandler(this.rbPriceValue_CheckedChanged);
            // 
            // chkAllWarehouses
            // 
            this.chkAllWarehouses.AutoSize = true;
            this.chkAllWarehouses.Location = new System.Drawing.Point(13, 317);
            this.chkAllWarehouses.Name = "chkAllWarehouses";
            this.chkAllWarehouses.Size = new System.Drawing.Size(216, 17);
            this.chkAllWarehouses.TabIndex = 68;
            this.chkAllWarehouses.Text = "Dodaj towary z pozostałych magazynów";
            this.toolTip1.SetToolTip(this.chkAllWarehouses, "Doda do cennika towary o tej samej nazwie, kodzie i jednostce z pozostałych magaz" +
        "ynów");
            this.chkAllWarehouses.UseVisualStyleBackColor = true;
            // 
            // frmPriceListItemEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 348);
            this.Controls.Add(this.chkAllWarehouses);
            this.Controls.Add(this.rbItem);
            this.Controls.Add(this.txtPurchasePrice);
            this.Controls.Add(this.grpPrice);
            this.Controls.Add(this.lormenexItemGroup);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.grpItem);
            this.Controls.Add(this.rbItemGroup);
            this.Controls.Add(this.lblPurchasePriceCurrency);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCurrency);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPriceListItemEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "PriceListItems";
            this.Text = "Edycja ceny z cennika";
            this.Load += new System.EventHandler(this.frmPriceListItemEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpItem.ResumeLayout(false);
            this.grpItem.PerformLayout();
            this.grpPrice.ResumeLayout(false);
            this.grpPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPercent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
